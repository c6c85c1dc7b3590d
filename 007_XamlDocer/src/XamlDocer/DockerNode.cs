/*
 * Builds a documentation tree. Each DockerNode is a namespace or a type, identified by a dotted
 * Path. Child namespaces and types go in ChildTypes, and members go in four lists by kind.
 * FindOrCreateType walks a dotted path one segment at a time and creates missing nodes, while
 * FindType walks the same way but only reads. The count methods treat a member as exported unless
 * its Term names private or internal access. The remaining helpers derive display names and file
 * names from Name and Path.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace XamlDocer
{
    /// <summary>
    /// A plain name/value pair, used for the entries of TypeMemberDockerNode.Parameters.
    /// </summary>
    public struct StringAssociation
    {
        public string Name;

        public string Value;

        public StringAssociation(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }
    }
    
    public class DockerNode
    {
        /// <summary>
        /// Name is one path segment. Path is the full dotted path: for nodes made by
        /// FindOrCreateType it is the parent's Path plus "." plus Name, and for roots made by
        /// DockerTree it equals Name.
        /// </summary>
        public string Name = "";
        public string FriendlyDisplayName = "";
        public string Path = "";
        public DockerNodeType NodeType;

        public List<string> Examples = new List<string>();

        public string Code;

        public string Permission;

        public List<string> Remarks = new List<string>();

        public string Summary;

        /// <summary>
        /// The Count methods read Term as access text: a Term containing "private" or "internal"
        /// excludes the member, and a null Term counts it as exported.
        /// </summary>
        public string Term;

        /// <summary>
        /// Holds nested namespaces and types together. Lookups match on Name and take the first
        /// match, so names are expected to be unique among siblings.
        /// </summary>
        public List<DockerNode> ChildTypes = new List<DockerNode>();

        /// <summary>
        /// Members are split by kind. A name is unique within one list but may appear in more than
        /// one list.
        /// </summary>
        public List<TypeMemberDockerNode> FieldMember = new List<TypeMemberDockerNode>();
        public List<TypeMemberDockerNode> PropertyMember = new List<TypeMemberDockerNode>();
        public List<TypeMemberDockerNode> MethodMember = new List<TypeMemberDockerNode>();
        public List<TypeMemberDockerNode> EventMember = new List<TypeMemberDockerNode>();

        /// <summary>
        /// Prevents outside code from creating a node without a name, path and kind.
        /// </summary>
        private DockerNode() { }

        public DockerNode(string name, string fullPath, DockerNodeType nodeType)
        {
            this.Name = name;
            this.Path = fullPath;
            this.NodeType = nodeType; ;
        }

        /// <summary>
        /// Returns the path of this node in an saveable way for a file system.
        /// </summary>
        /// <remarks>
        /// Because paths could contain forbidden file characters /,\,:
        /// the / is replaced with ~
        /// the \ is replaced with ~
        /// the : is replaced with ~
        /// </remarks>
        /// <returns></returns>
        public string GetSafeFileName()
        {
            // Splits on '.', replaces the forbidden characters in each segment, then rejoins the
            // segments. Example: "A.B/C:D" becomes "A.B~C~D". The dot is added only once sPath is
            // non-empty, so leading empty segments are dropped (".a" becomes "a"), while inner
            // empty segments keep their dots.
            string[] splitPath = this.Path.Split('.');
            string sPath = "";
            for (int i = 0; i < splitPath.Length; i++)
            {
                if (sPath != "")
                {
                    sPath += ".";
                }

                splitPath[i] = splitPath[i].Replace("/", "~").Replace("\\", "~").Replace(":", "~");

                sPath += splitPath[i];
            }

            return sPath;
        }

        private static string ToDisplayFriendlyName(string text)
        {
            // Null and empty text are returned unchanged.
            if (text == null || string.IsNullOrEmpty(text))
            {
                return text;
            }
            else
            {
                // Rewrites generic arity markers as HTML-escaped parameter lists, e.g. "List`1"
                // becomes "List&lt;T&gt;". Only arities 1 to 6 are covered. "`1" is replaced
                // first, so "`10" would become "&lt;T&gt;0".
                return text.Replace("`1", "&lt;T&gt;").Replace("`2", "&lt;T1, T2&gt;").Replace("`3", "&lt;T1, T2, T3&gt;").Replace("`4", "&lt;T1, T2, T3, T4&gt;").Replace("`5", "&lt;T1, T2, T3, T4, T5&gt;").Replace("`6", "&lt;T1, T2, T3, T4, T5, T6&gt;");
            }
        }

        /// <summary>
        /// Maps null to "", and ToDisplayFriendlyName returns "" for "", so the result is never
        /// null.
        /// </summary>
        public static string CalculateDisplayFriendlyName(string name)
        {
            if (name == null)
            {
                return "";
            }
            return ToDisplayFriendlyName(name);
        }

        /// <summary>
        /// Stores the result in FriendlyDisplayName, which stays "" until this is called. Call it
        /// again after Name changes.
        /// </summary>
        public void CalculateDisplayFriendlyName()
        {
            this.FriendlyDisplayName = CalculateDisplayFriendlyName(this.Name);
        }

        /// <summary>
        /// Returns a displayable namespace (that is usefull for the namespace view pane).
        /// </summary>
        /// <returns></returns>
        public string GetDisplayNamespace()
        {
            // Namespace nodes return their whole Path. Any other node drops its last segment:
            // "System.Collections.List`1" gives "System.Collections", and a root type with no dot
            // gives "".
            if (this.NodeType == DockerNodeType.Namespace)
            {
                return this.Path;
            }

            string[] splitPath = this.Path.Split('.');
            string sPath = "";
            for (int i = 0; i < splitPath.Length - 1; i++)
            {
                if (sPath != "")
                {
                    sPath += ".";
                }

                sPath += splitPath[i];
            }

            return sPath;
        }

        /// <summary>
        /// remainingPath is relative to this node. The first segment is matched against ChildTypes,
        /// and the remainder is handled recursively. Missing segments are created: intermediate
        /// ones as Namespace and only the last as nodeType. An existing node keeps its earlier
        /// kind. Example: on node "System", "Collections.List`1" with Type creates "Collections"
        /// (Namespace, Path "System.Collections") and then "List`1" (Type, Path
        /// "System.Collections.List`1").
        /// </summary>
        public DockerNode FindOrCreateType(string remainingPath, DockerNodeType nodeType)
        {
            string[] splitParts = remainingPath.Split('.');
            foreach (DockerNode tn in this.ChildTypes)
            {
                if (tn.Name == splitParts[0])
                {
                    if (splitParts.Length == 1)
                    {
                        return tn;
                    }
                    else
                    {
                        // Skips the matched segment and its following dot.
                        return tn.FindOrCreateType(remainingPath.Substring(splitParts[0].Length + 1), nodeType);
                    }
                }
            }
            DockerNode newTn = new DockerNode(splitParts[0], this.Path + "." + splitParts[0], (splitParts.Length > 1 ? DockerNodeType.Namespace : nodeType));

            this.ChildTypes.Add(newTn);

            if (splitParts.Length == 1)
            {
                return newTn;
            }
            else
            {
                return newTn.FindOrCreateType(remainingPath.Substring(splitParts[0].Length + 1), nodeType);
            }
        }

        /// <summary>
        /// Uses the same walk as FindOrCreateType but creates nothing. It returns null as soon as
        /// any segment has no matching child.
        /// </summary>
        public DockerNode FindType(string remainingPath)
        {
            string[] splitParts = remainingPath.Split('.');
            foreach (DockerNode tn in this.ChildTypes)
            {
                if (tn.Name == splitParts[0])
                {
                    if (splitParts.Length == 1)
                    {
                        return tn;
                    }
                    else
                    {
                        return tn.FindType(remainingPath.Substring(splitParts[0].Length + 1));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The member kind selects the list. Names are compared exactly and case-sensitively, and a
        /// new member is appended only when none matches, so repeated calls return the same
        /// instance.
        /// </summary>
        public TypeMemberDockerNode FindOrCreateTypeMember(string typeMemberName, TypeMemberDockerNodeType memberType)
        {
            if (memberType == XamlDocer.TypeMemberDockerNodeType.Field)
            {
                foreach (TypeMemberDockerNode tn in this.FieldMember)
                {
                    if (tn.Name == typeMemberName)
                    {
                        return tn;
                    }
                }
                TypeMemberDockerNode ntn = new TypeMemberDockerNode(typeMemberName, memberType);
                this.FieldMember.Add(ntn);
                return ntn;
            }
            else if (memberType == XamlDocer.TypeMemberDockerNodeType.Property)
            {
                foreach (TypeMemberDockerNode tn in this.PropertyMember)
                {
                    if (tn.Name == typeMemberName)
                    {
                        return tn;
                    }
                }
                TypeMemberDockerNode ntn = new TypeMemberDockerNode(typeMemberName, memberType);
                this.PropertyMember.Add(ntn);
                return ntn;
            }
            else if (memberType == XamlDocer.TypeMemberDockerNodeType.Method)
            {
                foreach (TypeMemberDockerNode tn in this.MethodMember)
                {
                    if (tn.Name == typeMemberName)
                    {
                        return tn;
                    }
                }
                TypeMemberDockerNode ntn = new TypeMemberDockerNode(typeMemberName, memberType);
                this.MethodMember.Add(ntn);
                return ntn;
            }
            else if (memberType == XamlDocer.TypeMemberDockerNodeType.Event)
            {
                foreach (TypeMemberDockerNode tn in this.EventMember)
                {
                    if (tn.Name == typeMemberName)
                    {
                        return tn;
                    }
                }
                TypeMemberDockerNode ntn = new TypeMemberDockerNode(typeMemberName, memberType);
                this.EventMember.Add(ntn);
                return ntn;
            }
            // Reached only for a value outside the four named kinds.
            return null;
        }

        /// <summary>
        /// Searches fields, properties, methods and events in that order and returns the first name
        /// match. A name present in two lists therefore resolves to the earlier kind.
        /// </summary>
        public TypeMemberDockerNode FindTypeMember(string typeMemberName)
        {
            foreach (TypeMemberDockerNode tn in this.FieldMember)
            {
                if (tn.Name == typeMemberName)
                {
                    return tn;
                }
            }
            foreach (TypeMemberDockerNode tn in this.PropertyMember)
            {
                if (tn.Name == typeMemberName)
                {
                    return tn;
                }
            }
            foreach (TypeMemberDockerNode tn in this.MethodMember)
            {
                if (tn.Name == typeMemberName)
                {
                    return tn;
                }
            }
            foreach (TypeMemberDockerNode tn in this.EventMember)
            {
                if (tn.Name == typeMemberName)
                {
                    return tn;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses substring tests, so any Term containing "internal" (for example "protected
        /// internal") is excluded as well.
        /// </summary>
        public int CountExportedFieldMember()
        {
            int cnt = 0;
            foreach (TypeMemberDockerNode tn in this.FieldMember)
            {
                if (tn.Term == null || !(tn.Term.Contains("private") || tn.Term.Contains("internal")))
                {
                    cnt++;
                }
            }
            return cnt;
        }

        public int CountExportedPropertyMember()
        {
            int cnt = 0;
            foreach (TypeMemberDockerNode tn in this.PropertyMember)
            {
                if (tn.Term == null || !(tn.Term.Contains("private") || tn.Term.Contains("internal")))
                {
                    cnt++;
                }
            }
            return cnt;
        }

        public int CountExportedMethodMember()
        {
            int cnt = 0;
            foreach (TypeMemberDockerNode tn in this.MethodMember)
            {
                if (tn.Term == null || !(tn.Term.Contains("private") || tn.Term.Contains("internal")))
                {
                    cnt++;
                }
            }
            return cnt;
        }

        /// <summary>
        /// A creator is an exported method whose Name contains "#ctor", the constructor marker that
        /// TypeMemberDockerNode replaces with the element name.
        /// </summary>
        public int CountExportedCreatorMethodMember()
        {
            int cnt = 0;
            foreach (TypeMemberDockerNode tn in this.MethodMember)
            {
                if (tn.Term == null || !(tn.Term.Contains("private") || tn.Term.Contains("internal")))
                {
                    if (tn.Name != null && tn.Name.Contains("#ctor"))
                    {
                        cnt++;
                    }
                }
            }
            return cnt;
        }

        /// <summary>
        /// Both counts apply the same access filter, and creators are a subset of methods, so the
        /// difference cannot be negative.
        /// </summary>
        public int CountExportedNonCreatorMethodMember()
        {
            return this.CountExportedMethodMember() - this.CountExportedCreatorMethodMember();
        }

        public int CountExportedEventMember()
        {
            int cnt = 0;
            foreach (TypeMemberDockerNode tn in this.EventMember)
            {
                if (tn.Term == null || !(tn.Term.Contains("private") || tn.Term.Contains("internal")))
                {
                    cnt++;
                }
            }
            return cnt;
        }
    }
}
