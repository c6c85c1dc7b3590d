/*
 * Keeps the root nodes of the documentation tree and a lazily created shared instance. Type paths
 * are resolved segment by segment: the first segment here, the rest through DockerNode. Member
 * names such as "A.B.C.M(X,Y)" are split at the first '(': the dotted part before it names the
 * type plus the member, and the argument list is re-attached to the member name.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace XamlDocer
{
    public class DockerTree
    {
        /// <summary>
        /// Root nodes. Their Path equals their Name.
        /// </summary>
        public List<DockerNode> Types = new List<DockerNode>();

        public DockerTree()
        {

        }

        private static DockerTree _instance = null;

        /// <summary>
        /// Gets the DockerTree singleton of this application
        /// </summary>
        public static DockerTree Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DockerTree();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Removes only the roots. The shared instance itself is kept.
        /// </summary>
        public void Clear()
        {
            this.Types.Clear();
        }

        /// <summary>
        /// Works like DockerNode.FindOrCreateType, but at root level, so a new root's Path is just
        /// its segment. Intermediate segments become Namespace nodes and only the last gets
        /// nodeType.
        /// </summary>
        public DockerNode FindOrCreateDockerNode(string type, DockerNodeType nodeType)
        {
            string[] splitParts = type.Split('.');
            foreach (DockerNode tn in this.Types)
            {
                if (tn.Name == splitParts[0])
                {
                    if (splitParts.Length == 1)
                    {
                        return tn;
                    }
                    else
                    {
                        return tn.FindOrCreateType(type.Substring(splitParts[0].Length + 1), nodeType);
                    }
                }
            }
            DockerNode newTn = new DockerNode(splitParts[0], splitParts[0], (splitParts.Length > 1 ? DockerNodeType.Namespace : nodeType));

            this.Types.Add(newTn);

            if (splitParts.Length == 1)
            {
                return newTn;
            }
            else
            {
                return newTn.FindOrCreateType(type.Substring(splitParts[0].Length + 1), nodeType);
            }
        }

        /// <summary>
        /// Read-only counterpart. It returns null when the first segment or any later one is
        /// missing.
        /// </summary>
        public DockerNode FindDockerNode(string type)
        {
            string[] splitParts = type.Split('.');
            foreach (DockerNode tn in this.Types)
            {
                if (tn.Name == splitParts[0])
                {
                    if (splitParts.Length == 1)
                    {
                        return tn;
                    }
                    else
                    {
                        return tn.FindType(type.Substring(splitParts[0].Length + 1));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Example: "A.B.C.M(X,Y)" splits into "A.B.C.M" and "X,Y)". The '(' is restored, the type
        /// path becomes "A.B.C", and the member name becomes "M(X,Y)". Pieces after a second '('
        /// are not re-attached. Dots inside the arguments do not affect the type path.
        /// </summary>
        public TypeMemberDockerNode FindOrCreateTypeMemberDockerNode(string typeMemberName, TypeMemberDockerNodeType memberType)
        {
            #region Calculate type
            string[] t = typeMemberName.Split('(');
            if (t.Length > 1)
            {
                t[1] = "(" + t[1]; //fix
            }
            string[] splitParts = t[0].Split('.');
            string type = "";
            // Joins every segment except the last. A name with no dot gives an empty type path,
            // which matches or creates a root whose Name is "".
            for (int i = 0; i < splitParts.Length - 1; i++)
            {
                if (type != "")
                {
                    type += ".";
                }
                type += splitParts[i];
            }
            #endregion

            DockerNode tn = this.FindOrCreateDockerNode(type, DockerNodeType.Type);
            if (tn == null)
                return null;
            return tn.FindOrCreateTypeMember(splitParts[splitParts.Length - 1] + (t.Length <= 1 ? "" : t[1]), memberType);
        }

        /// <summary>
        /// Same split as FindOrCreateTypeMemberDockerNode. It returns null if the type path is
        /// missing, and otherwise searches all four member kinds.
        /// </summary>
        public TypeMemberDockerNode FindTypeMemberDockerNode(string typeMemberName)
        {

            #region Calculate type
            string[] t = typeMemberName.Split('(');
            if (t.Length > 1)
            {
                t[1] = "(" + t[1]; //fix
            }
            string[] splitParts = t[0].Split('.');
            string type = "";
            for (int i = 0; i < splitParts.Length - 1; i++)
            {
                if (type != "")
                {
                    type += ".";
                }
                type += splitParts[i];
            }
            #endregion

            DockerNode tn = this.FindDockerNode(type);
            if (tn == null)
                return null;
            return tn.FindTypeMember(splitParts[splitParts.Length - 1] + (t.Length <= 1 ? "" : t[1]));
        }
    }
}
