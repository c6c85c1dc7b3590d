/*
 * Keeps the top-level documentation nodes behind a shared instance created on first access, and
 * resolves dotted names into nodes. For a non-assembly kind, a search reaching an assembly root
 * before any name match hands the whole name to that assembly node. Member names are split at "("
 * and at the last dot before it into a type path and a member name with its parameter list. The
 * type is resolved first, then the member is looked up or added on it.
 */
using System;
using System.Collections.Generic;
namespace XamlDocer
{
	public class DocerTree
	{
		public List<DocerNode> RootNodes = new List<DocerNode>();
		public DocerTree() { }
		static DocerTree _instance = null;
		public static DocerTree Instance {
			get {
				if(_instance == null)
					_instance = new DocerTree();
				return _instance;
			}
		}
		public void Clear()
		{
			// Empties the shared tree in place; the instance itself is kept.
			RootNodes.Clear();
		}
		public DocerNode FindOrCreateDocerNode(string qualifiedName, DocerNodeType nodeType)
		{
			string[] nameParts;
			// Assembly names are not split, so a name like "My.Lib" stays a single root node.
			if(nodeType == DocerNodeType.Assembly)
				nameParts = new string[] { qualifiedName };
			else
				nameParts = qualifiedName.Split('.');
			foreach(var t in RootNodes) {
				// When an assembly root comes first in the loop, every type or namespace lookup
				// descends into it, even if its name differs.
				if(t.NodeType == DocerNodeType.Assembly && t.NodeType != nodeType)
					return t.FindOrCreateDocerNode(qualifiedName, nodeType);
				if(t.Name == nameParts[0]) {
					if(nameParts.Length == 1 && t.NodeType == nodeType)
						return t;
					return t.FindOrCreateDocerNode(DocerNode.RemoveFirstPart(qualifiedName, nameParts[0]), nodeType);
				}
			}
			// Root FullName is just the first segment, so descendants' full names start with it.
			var ret = new DocerNode(nameParts[0], nameParts[0], nameParts.Length > 1 ? DocerNodeType.Namespace : nodeType);
			RootNodes.Add(ret);
			if(nameParts.Length == 1)
				return ret;
			return ret.FindOrCreateDocerNode(DocerNode.RemoveFirstPart(qualifiedName, nameParts[0]), nodeType);
		}
		public DocerNode FindDocerNode(string type, DocerNodeType nodeType)
		{
			var comps = type.Split('.');
			foreach(var t in RootNodes) {
				if(t.NodeType == DocerNodeType.Assembly && t.NodeType != nodeType)
					return t.FindTypeDocerNode(type);
				if(t.Name == comps[0]) {
					if(comps.Length == 1 && t.NodeType == nodeType)
						return t;
					return t.FindTypeDocerNode(DocerNode.RemoveFirstPart(type, comps[0]));
				}
			}
			return null;
		}
		public DocerNode FindOrCreateAssemblyDocerNode(string assemblyName)
		{
			return FindOrCreateDocerNode(assemblyName, DocerNodeType.Assembly);
		}
		public TypeMemberDocerNode FindOrCreateTypeMemberDocerNode(string typeMemberName, TypeMemberDocerNodeType memberType)
		{
			// Splitting at "(" keeps dots inside parameter types out of the path split.
			// "Ns.T.M(System.Int32)" yields type path "Ns.T" and member "M(System.Int32)".
			var typeMemberNameComps = typeMemberName.Split('(');
			if(typeMemberNameComps.Length > 1)
				typeMemberNameComps[1] = "(" + typeMemberNameComps[1];
			var nameParts = typeMemberNameComps[0].Split('.');
			string completeTypeName = "";
			for(int i = 0; i < (nameParts.Length - 1); i++) {
				if(completeTypeName != "")
					completeTypeName += ".";
				completeTypeName += nameParts[i];
			}
			var docerNode = FindOrCreateDocerNode(completeTypeName, DocerNodeType.Type);
			if(docerNode == null)
				return null;
			return docerNode.FindOrCreateTypeMember(nameParts[nameParts.Length - 1]
				+ (typeMemberNameComps.Length > 1 ? typeMemberNameComps[1] : ""),
				memberType);
		}
		public TypeMemberDocerNode FindTypeMemberDocerNode(string typeMemberName, TypeMemberDocerNodeType memberType)
		{
			var typeMemberNameComps = typeMemberName.Split('(');
			if(typeMemberNameComps.Length > 1)
				typeMemberNameComps[1] = "(" + typeMemberNameComps[1];
			var nameParts = typeMemberNameComps[0].Split('.');
			string completeTypeName = "";
			for(int i = 0; i < (nameParts.Length - 1); i++) {
				if(completeTypeName != "")
					completeTypeName += ".";
				completeTypeName += nameParts[i];
			}
			var classNode = FindDocerNode(completeTypeName, DocerNodeType.Type);
			if(classNode == null)
				return null;
			var member = nameParts[nameParts.Length - 1];
			// Only the name before "(" is normalised: "System." and "System#" are removed, and
			// other "#" become "." except in constructors. So "Ifc#Do" is looked up as "Ifc.Do".
			member = member.Replace("System.", "").Replace("System#", "");
			if(!member.Contains("#ctor"))
				member = member.Replace("#", ".");
			return classNode.FindTypeMember(member
				+ (typeMemberNameComps.Length > 1 ? typeMemberNameComps[1] : ""),
				memberType);
		}
	}
}
