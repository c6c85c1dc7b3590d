/*
 * Reads XML attributes and children without throwing on absent data: attribute lookups return the
 * caller's fallback when the node, its attribute collection or the attribute is missing.
 */
using System.Xml;

namespace System.Xml
{
    public static class XmlNodeExtensions
    {
        public static string AttributeValue(this XmlNode thisNode, string name, string fallbackValue = null)
        {
            if (thisNode == null || thisNode.Attributes == null) return fallbackValue;
            return (thisNode.Attributes[name] != null) ? thisNode.Attributes[name].Value : fallbackValue;
        }

        public static string AttributeValueLocal(this XmlNode thisNode, string localName, string fallbackValue)
        {
            if (thisNode == null || thisNode.Attributes == null) return fallbackValue;
            // Ignores any prefix, so 'Key' matches x:Key; the first match in document order wins.
            foreach (XmlAttribute att in thisNode.Attributes)
                if (att.LocalName == localName) return att.Value;
            return fallbackValue;
        }

        public static XmlNode FirstChildOfTypeName(this XmlNode thisNode, string typeName)
        {
            // Searches direct children only, matching the full qualified name, and returns null
            // when none matches.
            foreach (XmlNode node in thisNode.ChildNodes)
                if (node.Name == typeName) return node;
            return null;
        }
    }
}
