/*
 * Models one node of a documentation tree: an assembly, a namespace or a type, with its nested
 * child nodes and separate lists of fields, properties, methods and events. FindOrCreateDocerNode
 * walks a dotted path down the children, creating namespace nodes for the middle segments and a
 * node of the requested kind for the last one. FindTypeDocerNode walks the same path without
 * creating anything. The reflected type's flags and each member's binding flags drive the Is*
 * checks and the exported counts, and path helpers build file names and indented HTML breadcrumb
 * links.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.AccessControl;
namespace XamlDocer
{
	public class DocerNode
	{
		/// <summary>
		/// IsEnum, IsImport, IsInterface and IsStruct dereference this without a null check, so
		/// they need it set. IsExported, IsAbstract and IsSealed treat null as false.
		/// </summary>
		public Type DeterminedType;
		public string Name = "";
		public string FullName = "";
		public DocerNodeType NodeType;
		public string Code;
		public string Attributes;
		public string Summary;
		public string Interfaces = "";
		/// <summary>
		/// IsClass and IsProbablyTypeDefinition test this and RootType by a lower-cased substring
		/// of the name, not by type identity.
		/// </summary>
		public Type BaseType = null;
		public Type RootType = null;
		public List<string> Examples = new List<string>();
		public List<string> Remarks = new List<string>();
		public DocerNode ParentType;
		public List<DocerNode> ChildTypes = new List<DocerNode>();
		public List<TypeMemberDocerNode> FieldMember = new List<TypeMemberDocerNode>();
		public List<TypeMemberDocerNode> PropertyMember = new List<TypeMemberDocerNode>();
		public List<TypeMemberDocerNode> MethodMember = new List<TypeMemberDocerNode>();
		public List<TypeMemberDocerNode> EventMember = new List<TypeMemberDocerNode>();
		/// <summary>
		/// Private, so outside code must supply a name, a full name and a kind.
		/// </summary>
		DocerNode() { }
		public DocerNode(string name, string fullPath, DocerNodeType nodeType)
		{
			Name = name;
			FullName = fullPath;
			NodeType = nodeType;
		}
		public bool IsExported
		{
			// Assembly and namespace nodes always count as exported. Type nodes count only when
			// the reflected type is public or nested public.
			get {
				if(NodeType == DocerNodeType.Assembly || NodeType == DocerNodeType.Namespace)
					return true;
				if(DeterminedType == null)
					return false;
				if(DeterminedType.IsPublic || DeterminedType.IsNestedPublic)
					return true;
				return false;
			}
		}
		public bool IsAbstract 
		{
			get {
				if(DeterminedType == null)
					return false;
				if(DeterminedType.IsAbstract)
					return true;
				return false;
			}
		}
		public bool IsClass
		{
			get {
				// Any name containing "object" matches. So a base named "Object" gives true, and
				// so would a name like "MyObjectBase".
				if((BaseType != null && BaseType.Name.ToLower().Contains("object")) ||
				   (RootType != null && RootType.Name.ToLower().Contains("object")))
					return true;
				return false;
			}
		}
		public bool IsEnum
		{
			get {
				if(DeterminedType.IsEnum)
					return true;
				return false;
			}
		}
		public bool IsImport
		{
			get {
				if(DeterminedType.IsImport)
					return true;
				return false;
			}
		}
		public bool IsInterface
		{
			get {
				if(DeterminedType.IsInterface)
					return true;
				return false;
			}
		}
		public bool IsSealed
		{
			get {
				if(DeterminedType == null)
					return false;
				if(DeterminedType.IsSealed)
					return true;
				return false;
			}
		}
		public bool IsProbablyTypeDefinition
		{
			get {
				// The || operators short-circuit, so a "typedef" match returns true before
				// IsStruct and the others dereference DeterminedType. The fallback holds when none
				// of struct, interface, import, enum or class applies.
				if((BaseType != null && BaseType.Name.ToLower().Contains("typedef") ||
				    RootType != null && RootType.Name.ToLower().Contains("typedef")) ||
				   !this.IsStruct && !this.IsInterface && !this.IsImport && !this.IsEnum && !this.IsClass) {
					return true;
				}
				return false;
			}
		}
		public bool IsStatic
		{
			get {
				// True only when every member in all four lists carries the Static flag. A node
				// with no members at all also reports true.
				foreach(var item in FieldMember) {
					if((item.BindingFlags & BindingFlags.Static) != BindingFlags.Static)
						return false;
				}
				foreach(var item in PropertyMember) {
					if((item.BindingFlags & BindingFlags.Static) != BindingFlags.Static)
						return false;
				}
				foreach(var item in MethodMember) {
					if((item.BindingFlags & BindingFlags.Static) != BindingFlags.Static)
						return false;
				}
				foreach(var item in EventMember) {
					if((item.BindingFlags & BindingFlags.Static) != BindingFlags.Static)
						return false;
				}
				return true;
			}
		}
		public bool IsStruct
		{
			get {
				return DeterminedType.IsStruct();
			}
		}
		public int CountPublicChildTypes {
			get {
				int count = 0;
				// Counts direct children only, not deeper nested types.
				foreach(var t in ChildTypes) {
					if(t.IsExported)
						count++;
				}
				return count;
			}
		}
		public List<DocerNode> ChildTypesAsFlatList()
		{
			List<DocerNode> ret = new List<DocerNode>();
			// Depth-first pre-order: each child is followed at once by its own descendants. For
			// children B (which holds C) and D, the list is B, C, D.
			foreach(var t in ChildTypes) {
				ret.Add(t);
				ret.AddRange(t.ChildTypesAsFlatList());
			}
			return ret;
		}
		public string GetSafeFileName()
		{
			var nameParts = FullName.Split('.');
			string safeName = "";
			// Each dot segment has /, \ and : replaced with ~ and is rejoined with dots. For
			// example, "Ns.A:B" becomes "Ns.A~B".
			for(int i = 0; i < nameParts.Length; i++) {
				if(safeName != "")
					safeName += ".";
				nameParts[i] = nameParts[i]
					.Replace("/", "~")
					.Replace("\\", "~")
					.Replace(":", "~");
				safeName += nameParts[i];
			}
			return safeName;
		}
		public static string ToDisplayFriendlyTypeName(string text)
		{
			if(string.IsNullOrEmpty(text))
				return text;
			// Every "System." is removed wherever it occurs, and nested-type "+" becomes ".".
			// Arity markers `1 to `6 then become HTML-escaped parameter lists. For example,
			// "System.Collections.Generic.List`1" becomes "Collections.Generic.List&lt;T&gt;".
			text = text
				.Replace(
					"System.", "")
				.Replace(
					"+", ".");
			return text.Replace(
				"`1", "&lt;T&gt;")
				.Replace(
					"`2", "&lt;T1, T2&gt;")
				.Replace(
					"`3", "&lt;T1, T2, T3&gt;")
				.Replace(
					"`4", "&lt;T1, T2, T3, T4&gt;")
				.Replace(
					"`5", "&lt;T1, T2, T3, T4, T5&gt;")
				.Replace(
					"`6", "&lt;T1, T2, T3, T4, T5, T6&gt;");

		}
		public string GetDisplayNamespace()
		{
			// namespaces are "special" nodes..
			if(NodeType == DocerNodeType.Namespace)
				return FullName;
			// Drops the last dot segment, so "A.B.C" gives "A.B" and a single-segment name gives
			// "".
			var nameParts = FullName.Split('.');
			string fullNamespace = "";
			for(int i = 0; i < (nameParts.Length - 1); i++) {
				if(fullNamespace != "")
					fullNamespace += ".";
				fullNamespace += nameParts[i];
			}
			return fullNamespace;
		}
		public DocerNode FindOrCreateTypeDocerNode(string remainingPath)
		{
			return FindOrCreateDocerNode(remainingPath, DocerNodeType.Type);
		}
		public DocerNode FindOrCreateDocerNode(string remainingPath, DocerNodeType nodeType)
		{
			// The first child whose name equals the first segment is followed. If that segment is
			// the last one but the kind differs, RemoveFirstPart returns the path unchanged, so
			// the search repeats inside that child and creates a same-named node of the requested
			// kind there.
			var nameParts = remainingPath.Split('.');
			foreach(var t in ChildTypes) {
				if(t.Name == nameParts[0]) {
					if(nameParts.Length == 1 && t.NodeType == nodeType)
						return t;
					return t.FindOrCreateDocerNode(RemoveFirstPart(remainingPath, nameParts[0]), nodeType);
				}
			}
			// Middle segments become Namespace nodes and only the last takes the requested kind.
			// FullName extends this node's FullName: on node "Asm", the path "Ns.T" creates
			// "Asm.Ns" and then "Asm.Ns.T".
			var childTypeNode = new DocerNode(nameParts[0],
				FullName + "." + nameParts[0],
				nameParts.Length > 1 ? DocerNodeType.Namespace : nodeType) {
				ParentType	= this
			};
			ChildTypes.Add(childTypeNode);
			if(nameParts.Length == 1)
				return childTypeNode;
			return childTypeNode.FindOrCreateDocerNode(RemoveFirstPart(remainingPath, nameParts[0]), nodeType);
		}
		internal static string RemoveFirstPart(string path, string firstPart)
		{
			// Ordinal prefix test that includes the dot. ("A.B.C", "A") gives "B.C". When there is
			// no such prefix, the path comes back unchanged.
			if(path.StartsWith(firstPart + ".", StringComparison.Ordinal))
				return path.Substring(firstPart.Length + 1);
			return path;
		}
		public DocerNode FindTypeDocerNode(string remainingPath)
		{
			// Unlike the creating variant, this ignores node kind and returns null as soon as a
			// segment is not found.
			var nameParts = remainingPath.Split('.');
			foreach(var t in ChildTypes) {
				if(t.Name == nameParts[0]) {
					if(nameParts.Length == 1)
						return t;
					return t.FindTypeDocerNode(RemoveFirstPart(remainingPath, nameParts[0]));
				}
			}
			return null;
		}
		public TypeMemberDocerNode FindOrCreateTypeMember(string typeMemberName, TypeMemberDocerNodeType memberType)
		{
			// The exact name, including any parameter list, is searched in the list for that kind.
			// A new member is appended only when none matches, which keeps names unique per list.
			// An unknown kind yields null.
			if(memberType == TypeMemberDocerNodeType.Field) {
				foreach(var f in FieldMember) {
					if(f.Name == typeMemberName)
						return f;
				}
				var addedMember = new TypeMemberDocerNode(typeMemberName,
					memberType);
				FieldMember.Add(addedMember);
				return addedMember;
			}
			if(memberType == TypeMemberDocerNodeType.Property) {
				foreach(var p in PropertyMember) {
					if(p.Name == typeMemberName)
						return p;
				}
				var addedMember = new TypeMemberDocerNode(typeMemberName,
					memberType);
				PropertyMember.Add(addedMember);
				return addedMember;
			}
			if(memberType == TypeMemberDocerNodeType.Method) {
				foreach(var m in MethodMember) {
					if(m.Name == typeMemberName)
						return m;
				}
				var addedMember = new TypeMemberDocerNode(typeMemberName,
					memberType);
				MethodMember.Add(addedMember);
				return addedMember;
			}
			if(memberType == TypeMemberDocerNodeType.Event) {
				foreach(var e in EventMember) {
					if(e.Name == typeMemberName)
						return e;
				}
				var addedMember = new TypeMemberDocerNode(typeMemberName,
					memberType);
				EventMember.Add(addedMember);
				return addedMember;
			}
			return null;
		}
		public TypeMemberDocerNode FindTypeMember(string typeMemberName, TypeMemberDocerNodeType memberType)
		{
			if(memberType == TypeMemberDocerNodeType.Field) {
				foreach(var f in FieldMember) {
					if(f.Name == typeMemberName)
						return f;
				}
			} else if(memberType == TypeMemberDocerNodeType.Property) {
				foreach(var p in PropertyMember) {
					if(p.Name == typeMemberName)
						return p;
				}
			} else if(memberType == TypeMemberDocerNodeType.Method) {
				foreach(var m in MethodMember) {
					if(m.Name == typeMemberName)
						return m;
				}
			} else if(memberType == TypeMemberDocerNodeType.Event) {
				foreach(var e in EventMember) {
					if(e.Name == typeMemberName)
						return e;
				}
			}
			return null;
		}
		public int CountExportedFieldMember()
		{
			int count = 0;
			foreach(var f in FieldMember) {
				if(f.IsExported)
					count++;
			}
			return count;
		}
		public int CountExportedPropertyMember()
		{
			int count = 0;
			foreach(var p in PropertyMember) {
				if(p.IsExported)
					count++;
			}
			return count;
		}
		public int CountExportedMethodMember()
		{
			int count = 0;
			foreach(var m in MethodMember) {
				if(m.IsExported)
					count++;
			}
			return count;
		}
		public int CountExportedCreatorMethodMember()
		{
			int count = 0;
			foreach(var m in MethodMember) {
				// Constructors are recognised by "#ctor" in the member name.
				if(m.IsExported && m.Name != null && m.Name.Contains("#ctor"))
					count++;
			}
			return count;
		}
		public int CountExportedNonCreatorMethodMember()
		{
			// Valid as a subtraction because every creator counted is also an exported method.
			return CountExportedMethodMember() - CountExportedCreatorMethodMember();
		}
		public int CountExportedEventMember()
		{
			int count = 0;
			foreach(var m in EventMember) {
				if(m.IsExported)
					count++;
			}
			return count;
		}
		public string WriteLinkToParentType(bool thisAsLink, ref string indent)
		{
			string txt = "";
			if(ParentType != null && ParentType.NodeType != DocerNodeType.Assembly) {
				// Ancestors render first, each as a link on its own line, and the walk stops below
				// an assembly node. indent is read before the recursive call grows it. For type T
				// under namespace N, the result is "&nbsp;&nbsp;" plus the N link plus "<br />\n",
				// then four &nbsp; and "T".
				txt += indent + ParentType.WriteLinkToParentType(true, ref indent) + "<br />\n";
			}
			// Two non-breaking spaces per level, passed by ref, so the caller's variable ends at
			// this node's depth.
			indent += "&nbsp;&nbsp;";
			txt += indent + (this.IsExported && thisAsLink ?
				"<a href=\"./"+GetSafeFileName()+".html\">" + Name + "</a>" : Name);

			return txt;
		}
	}
}
