/*
 * Holds documentation data for one type member. Name keeps the member name with its raw argument
 * list, as found by DockerTree. CalculateDisplayFriendlyName makes display text in steps: it
 * escapes generic placeholders, shows indexers with brackets, optionally adds "()", puts the
 * element name in place of "#ctor", marks '@' parameters as ref, and rejoins the parameters with
 * ", ". GetSafeFileName gives a file-system name.
 */
using System;
using System.Collections.Generic;

namespace XamlDocer
{
    public class TypeMemberDockerNode
    {
        public string Code;

        public List<string> Exceptions = new List<string>();

        public List<string> Examples = new List<string>();

        public string Name;

        public string FriendlyDisplayName = "";

        public List<StringAssociation> Parameters = new List<StringAssociation>();

        public TypeMemberDockerNodeType MemberType;

        public string Permission;

        public List<string> Remarks = new List<string>();

        public string Returns;

        public string Summary;

        public string Term;

        public string Value;

        private TypeMemberDockerNode() { }

        public TypeMemberDockerNode(string name, TypeMemberDockerNodeType memberType)
        {
            this.Name = name;
            this.MemberType = memberType;
        }

        /// <summary>
        /// ensureParentheses applies only when the text has no "Item(".
        /// </summary>
        private static string ToDisplayFriendlyName(string text, bool ensureParentheses)
        {
            if (text == null || string.IsNullOrEmpty(text))
            {
                return text;
            }
            else
            {
                // Escapes method-level generic placeholders after '{', '(' or ','. "`0" after a
                // comma is also handled for positions 1 to 5, and every placeholder is shown as
                // &lt;T&gt;.
                string newText = text.Replace("{`0", "{&lt;T&gt;").Replace("(`0", "(&lt;T&gt;").Replace(",`0", ",&lt;T&gt;").Replace(",`1", ",&lt;T&gt;").Replace(",`2", ",&lt;T&gt;").Replace(",`3", ",&lt;T&gt;").Replace(",`4", ",&lt;T&gt;").Replace(",`5", ",&lt;T&gt;");
                // Indexers are shown with brackets: "Item(System.Int32)" becomes
                // "Item[System.Int32]". Every ')' in the text is replaced, not just the last one.
                if (newText.Contains("Item("))
                {
                    newText = newText.Replace("Item(", "Item[").Replace(")", "]");
                }
                else
                {
                    if (ensureParentheses)
                    {
                        // Only names with no closing parenthesis get "()": "Foo" becomes "Foo()",
                        // while "Foo(X)" is left as is.
                        if (!newText.EndsWith(")"))
                        {
                            newText += "()";
                        }
                    }
                }
                return newText;
            }
        }

        /// <summary>
        /// Returns the name followed by its parameter pieces. The first part keeps the "(" and the
        /// last piece keeps the ")". Parameters are split out only when exactly one '(' exists.
        /// Example: "M(A,B@)" gives "M(", "A", "ref B)".
        /// </summary>
        private static List<string> GetNamePartsOfMethod(string displayName)
        {
            if (string.IsNullOrEmpty(displayName))
            {
                return new List<string>();
            }

            string[] arg = displayName.Split('(');
            string[] parameters = (arg.Length == 2 ? arg[1].Split(',') : new string[0]);

            List<string> nameParts = new List<string>();

            if (displayName.Contains("("))
            {
                nameParts.Add(arg[0] + "(");
            }
            else
            {
                nameParts.Add(arg[0]);
            }

            for (int i = 0; i < parameters.Length; i++)
            {
                // '@' marks a by-reference parameter. It is removed and "ref " is put in front.
                if (parameters[i].Contains("@"))
                {
                    parameters[i] = "ref " + parameters[i].Replace("@", "");
                }
                nameParts.Add(parameters[i]);
            }

            return nameParts;
        }

        /// <summary>
        /// Converts a name (first part) into a friendly name format.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string CalculateDisplayFriendlyName(string text, string elementName, bool ensureParentheses)
        {
            // Null text comes back null from ToDisplayFriendlyName, so the Replace call here
            // throws NullReferenceException.
            string result = ToDisplayFriendlyName(text, ensureParentheses).Replace("#ctor", elementName);

            //split display name by '(' and ','
            List<string> nameParts = GetNamePartsOfMethod(result);

            result = "";
            if (nameParts.Count > 0)
            {
                for (int i = 0; i < nameParts.Count; i++)
                {
                    // Only middle parts get ", " after them. Example: "M(", "A", "ref B)" joins to
                    // "M(A, ref B)", and "M(", "A)" joins to "M(A)".
                    if (i > 0 && i < nameParts.Count - 1)
                    {
                        result += nameParts[i] + ", ";
                    }
                    else
                    {
                        result += nameParts[i];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces the forbidden path characters with '~' and "#ctor" with creatorName. Dots and
        /// other characters are kept.
        /// </summary>
        public string GetSafeFileName(string creatorName)
        {
            return this.Name.Replace("/", "~").Replace("\\", "~").Replace(":", "~").Replace("#ctor", creatorName);
        }
    }
}
