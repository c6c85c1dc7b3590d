using System.Collections.Generic;
using System.Xml;

namespace System.Windows
{
    /// <summary>
    /// Holds the template for a <see cref="System.Windows.Controls.Control"/>. This is the contents the user could enter between 
    /// <see cref="System.Windows.Controls.ControlTemplate.Template"/> block in one of the parsed Xaml-Files.
    /// </summary>
    public class TemplateContent
    {
        #region Constructor, creation

        private TemplateContent()
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="TemplateContent"/>.
        /// </summary>
        /// <param name="xaml">Xaml string.</param>
        public TemplateContent(string xaml)
        {
            // Entities "&quot;" are turned back into quotes before parsing, so markup embedded
            // with escaped attribute quotes can be loaded.
            _xaml = xaml.Replace("&quot;", "\"");
            Parse();
        }

        #endregion


        #region Properties, interface

        /// <summary>
        /// Root node.
        /// </summary>
        public Node Root
        {
            get
            {
                return _root;
            }
        }

        #endregion


        #region Internal.

        private void Parse()
        {
            _root = null;

            if (String.IsNullOrEmpty(_xaml))
            {
                return;
            }

            var defXmlDoc = new System.Xml.XmlDocument();
            // With no resolver, external DTDs and entities are never fetched during parsing.
            defXmlDoc.XmlResolver = null;
            defXmlDoc.LoadXml(_xaml);

            foreach (XmlNode xmlNode in defXmlDoc.ChildNodes)
            {
                // Every top-level node that is not a comment (an XML declaration, for example)
                // overwrites _root, so the last one wins.
                if (xmlNode.Name != "#comment")
                {
                    _root = new Node();

                    _root.TargetType = xmlNode.Name;

                    if (xmlNode.Attributes != null)
                    {
                        foreach (XmlAttribute attribute in xmlNode.Attributes)
                        {
                            // A duplicate attribute name would throw in Dictionary.Add;
                            // XmlDocument already rejects duplicates in well-formed XML.
                            _root.Attributes.Add(attribute.Name, attribute.Value);
                        }
                    }

                    foreach (XmlNode reqNode in xmlNode.ChildNodes)
                    {
                        ParseSub(_root, reqNode);
                    }
                }
            }
        }

        private void ParseSub(Node parent, XmlNode node)
        {
            if (parent == null || node == null)
            {
                return;
            }

            // Only comments are skipped; text and whitespace nodes become child nodes named
            // "#text" and so on, and building those later throws NotSupportedException.
            if (node.Name != "#comment")
            {
                var childNode = new Node();
                parent.Children.Add(childNode);

                childNode.TargetType = node.Name;

                if (node.Attributes != null)
                {
                    foreach (XmlAttribute attribute in node.Attributes)
                    {
                        childNode.Attributes.Add(attribute.Name, attribute.Value);
                    }
                }

                foreach (XmlNode childNodeSub in node.ChildNodes)
                {
                    ParseSub(childNode, childNodeSub);
                }
            }
        }

        /// <summary>
        /// Represents a node in <see cref="TemplateContent"/>.
        /// </summary>
        public class Node
        {
            /// <summary>
            /// Class of item to be created.
            /// </summary>
            public string TargetType;

            /// <summary>
            /// List of child-items.
            /// </summary>
            public List<Node> Children = new List<Node>();

            /// <summary>
            /// A list of items settings (key, value pairs).
            /// </summary>
            public Dictionary<string, string> Attributes = new Dictionary<string, string>();
        }



        /// <summary>
        /// Null only when the private constructor was used; the public one throws on null xaml.
        /// </summary>
        private string _xaml;
        private Node _root;

        #endregion
    }
}
