/*
 * Holds the documentation of one field, property, method or event, with reflection binding flags
 * deciding whether it is exported. Static helpers turn raw member identifiers into display text.
 * UnqualifyParameters strips namespaces from parameter types. ToDisplayFriendlyName and
 * CalculateDisplayFriendlyName add HTML-escaped generic markers, indexer brackets, "ref" markers
 * and constructor names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
namespace XamlDocer
{
	public class TypeMemberDocerNode
	{
		public TypeMemberDocerNodeType MemberType;
		public string Code;
		public string DataType;
		public string DeclaringType;
		public string Name;
		public string Attributes;
		/// <summary>
		/// IsExported tests the Public flag here, and DocerNode.IsStatic tests the Static flag.
		/// </summary>
		public BindingFlags BindingFlags;
		public string Returns;
		public string Summary;
		public string Value;
		public List<string> Exceptions = new List<string>();
		public List<string> Examples = new List<string>();
		public List<StringAssociation> Parameters = new List<StringAssociation>();
		public List<string> Remarks = new List<string>();
		TypeMemberDocerNode() { }
		public TypeMemberDocerNode(string name, TypeMemberDocerNodeType memberType)
		{
			Name = name;
			MemberType = memberType;
		}
		public bool IsExported
		{
			get {
				if(BindingFlags.HasFlag(BindingFlags.Public))
					return true;
				return false;
			}
		}
		public static string UnqualifyParameters(string typeMemberName, bool ensureParentheses)
		{
			// "M(System.Int32,System.String@)" becomes "M(Int32, String ByRef)". A name without
			// "(" is returned as is, or with "()" appended when ensureParentheses is set.
			var typeMemberNameComps = typeMemberName.Split('(');
			if(typeMemberNameComps.Length == 1) {
				if(ensureParentheses)
					return typeMemberNameComps[0] + "()";
				return typeMemberNameComps[0];
			}
			var paramList = typeMemberNameComps[1].Split(',');
			string ret = "";
			for(int i = 0; i < paramList.Length; i++) {
				// Each brace-separated piece loses its namespace, so
				// "System.Collections.Generic.Dictionary`2{System.String@" becomes
				// "Dictionary`2{String@".
				if(paramList[i].Contains("{")) {
					// System.Collections.Generic.Dictionary`2{System.String@, System.Int32@}
					var genericComps = paramList[i].Split('{');
					for(int j = 0; j < genericComps.Length; j++) {
						int lastDot = genericComps[j].LastIndexOf('.');
						// A dot at the start or end is left in place, so only text following an
						// inner dot is kept.
						if(lastDot > 0 && lastDot < genericComps[j].Length - 1)
							genericComps[j] = genericComps[j].Substring(lastDot + 1);
					}
					paramList[i] = string.Join("{", genericComps);
				}
				int dotIdx = paramList[i].LastIndexOf('.');
				if(dotIdx > 0 && dotIdx < paramList[i].Length - 1)
					paramList[i] = paramList[i].Substring(dotIdx + 1);
				if(paramList[i].Contains("@") || paramList[i].Contains("&")) {
					paramList[i] = paramList[i]
						.Replace("@", " ByRef")
						.Replace("&", " ByRef");
				}
				// Nested types keep only the part after the last "+".
				if(paramList[i].Contains("+")) {
					var paramTypeComp = paramList[i].Split('+');
					paramList[i] = paramTypeComp[paramTypeComp.Length - 1];
				}
				if(ret != "")
					ret += ", ";
				ret += paramList[i].Trim();
			}
			// The original closing parenthesis stays attached to the last parameter, so one is
			// added only when missing.
			return typeMemberNameComps[0] + "(" + ret + (ret.EndsWith(")") ? "" : ")");
		}
		public static string ToDisplayFriendlyName(string typeMemberName, bool ensureParentheses)
		{
			if(string.IsNullOrEmpty(typeMemberName))
				return typeMemberName;
			var nameParts = typeMemberName.Split('.');
			var ns = "";
			for(int i = 0; i < (nameParts.Length - 1); i++) {
				if(ns != "")
					ns += ".";
				ns += nameParts[i];
			}
			if(!string.IsNullOrEmpty(ns))
				ns = DocerNode.ToDisplayFriendlyTypeName(ns);
			// Generic parameter markers after "{", "(" or "," become an escaped T placeholder. The
			// segments before the last dot go through ToDisplayFriendlyTypeName instead.
			string afterns = nameParts[nameParts.Length - 1]
				.Replace("{`0", "{&lt;T&gt;")
				.Replace("(`0", "(&lt;T&gt;")
				.Replace(",`0", ",&lt;T&gt;")
				.Replace(",`1", ",&lt;T&gt;")
				.Replace(",`2", ",&lt;T&gt;")
				.Replace(",`3", ",&lt;T&gt;")
				.Replace(",`4", ",&lt;T&gt;")
				.Replace(",`5", ",&lt;T&gt;");
			// An indexer shows with brackets, and every ")" becomes "]": "Item(Int32)" gives
			// "Item[Int32]".
			if(afterns.Contains("Item(")) {
				afterns = afterns.Replace("Item(", "Item[")
					.Replace(")", "]");
			} else if(ensureParentheses && !afterns.EndsWith(")")) {
				afterns = afterns + "()";
			}
			return (string.IsNullOrEmpty(ns) ? "" : ns + ".") + afterns;
		}
		static List<string> GetNamePartsOfMethod(string displayName)
		{
			if(string.IsNullOrEmpty(displayName))
				return new List<string>();
			// "M(Int32,String@)" gives "M(", "Int32" and "ref String)". Text with more than one
			// "(" keeps no parameters.
			var parts = displayName.Split('(');
			var paramList = parts.Length == 2 ? parts[1].Split(',') : new string[0];
			List<string> ret = new List<string>();
			if(displayName.Contains("(")) {
				ret.Add(parts[0] + "(");
			} else {
				ret.Add(parts[0]);
			}
			for(int i = 0; i < paramList.Length; i++) {
				if(paramList[i].Contains("@")) {
					paramList[i] = "ref " + paramList[i].Replace("@", "");
				}
				ret.Add(paramList[i]);
			}
			return ret;
		}
		public static string CalculateDisplayFriendlyName(string text, string elementName, bool ensureParentheses)
		{
			// The parts are rejoined so that the first parameter follows "(" directly, middle ones
			// get ", " and the last keeps its ")". ["M(", "Int32", "ref String)"] gives "M(Int32,
			// ref String)", and ["M(", "Int32)"] gives "M(Int32)".
			string ret = ToDisplayFriendlyName(text, ensureParentheses)
				.Replace("#ctor", elementName);
			var parts = GetNamePartsOfMethod(ret);
			ret = "";
			if(parts.Count > 0) {
				for(int i = 0; i < parts.Count; i++) {
					if(i > 0 && i < (parts.Count - 1)) {
						ret = ret + parts[i] + ", ";
					} else {
						ret += parts[i];
					}
				}
			}
			return ret;
		}
		public string GetSafeFileName(string creatorName)
		{
			// Besides replacing /, \ and : with ~, "#ctor" becomes the given name, so
			// "#ctor(Int32)" with "Foo" gives "Foo(Int32)".
			return Name
				.Replace("/", "~")
				.Replace("\\", "~")
				.Replace(":", "~")
				.Replace("#ctor", creatorName);
		}
	}
}
