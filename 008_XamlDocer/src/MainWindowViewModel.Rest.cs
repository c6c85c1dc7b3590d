using System;
using System.Reflection;

namespace XamlDocer
{
    /// <summary>
    /// The rest of the main viewmodel: the detail page of a single type member.
    /// </summary>
    public partial class MainWindowViewModel
    {
        //-----------------------------------------------------------------------------------------
        // WriteTypeMemberNode
        //-----------------------------------------------------------------------------------------
        /// <summary>
        /// Writes the detail page of one constructor, property, method, field or event: its
        /// signature, summary, parameters, return value, remarks and examples. The page title is
        /// the member's display friendly name, with "#ctor" shown as the type name.
        /// </summary>
        /// <param name="tm">The member to write; null writes nothing.</param>
        /// <param name="outputFilePathAndName">The page file to write (overwritten).</param>
        /// <param name="typeDescription">The kind of member shown before its name, for example "Method".</param>
        /// <param name="docerNodeName">The name of the type the member belongs to.</param>
        /// <param name="docerNodeNameSpace">The namespace of that type.</param>
        /// <param name="assemblyNode">The assembly node; its name is shown as the assembly.</param>
        private void WriteTypeMemberNode(TypeMemberDocerNode tm, string outputFilePathAndName, string typeDescription, string docerNodeName, string docerNodeNameSpace, DocerNode assemblyNode)
        {
            // A null member writes nothing. Any exception while writing is reported, and the page
            // may be left partly written.
            if (tm == null)
            {
                return;
            }
            string libraryName = (assemblyNode != null ? assemblyNode.Name : "");
            try
            {
                // Methods and constructors always show a parameter list, the other members show
                // their plain name.
                string friendlyDisplayName = TypeMemberDocerNode.CalculateDisplayFriendlyName(tm.Name, docerNodeName,
                    tm.MemberType == TypeMemberDocerNodeType.Method);
                bool isStatic = (tm.BindingFlags & BindingFlags.Static) == BindingFlags.Static;
                // A static member shows the static icon before its title and its signature.
                string staticImg = (isStatic ? "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\"></img>" : "");
                using (System.IO.StreamWriter file3 = new System.IO.StreamWriter(outputFilePathAndName))
                {
                    file3.WriteLine("<html>");
                    file3.WriteLine("  <header>");
                    file3.WriteLine("    <title>Auto generated library help for library element: " + friendlyDisplayName + "</title>");
                    file3.WriteLine(HtmlStyle());
                    file3.WriteLine("  </header>");
                    file3.WriteLine("  <body>");
                    file3.WriteLine("    " + (isStatic ? staticImg + " " : "") + "<font size=\"+2\">" + typeDescription + ": " + friendlyDisplayName + "</font><br/>");
                    file3.WriteLine("    <h4>Summary</h4>");
                    string formattedSummary = FormatText(tm.Summary);
                    if (String.IsNullOrEmpty(formattedSummary) == false)
                    {
                        file3.WriteLine("    <p>" + formattedSummary + "</p>");
                    }
                    else
                    {
                        file3.WriteLine("    <p>-</p>");
                    }
                    file3.WriteLine("    <p><b>Namespace:</b> " + docerNodeNameSpace + "</p>");
                    file3.WriteLine("    <p><b>Assembly:</b> " + libraryName + "</p>");
                    file3.WriteLine("    <h4>Signature</h4>");
                    if (String.IsNullOrEmpty(tm.Name) == false)
                    {
                        file3.WriteLine("    <table class=\"typemembertable\"><tr><td><span class=\"code\">" + staticImg + friendlyDisplayName + "</span></td></tr></table>");
                    }
                    file3.WriteLine("    <h4>Parameters</h4>");
                    foreach (StringAssociation sa in tm.Parameters)
                    {
                        file3.WriteLine("<p><span class=\"code\">" + (sa.Name == null || String.IsNullOrEmpty(sa.Name) ? "" : sa.Name) + "</span><br>" + (sa.Value == null || String.IsNullOrEmpty(sa.Value) ? "" : FormatText(sa.Value)) + "</p>");
                    }
                    // The "-" line is written only when there are no parameters. Otherwise each
                    // parameter gets one paragraph.
                    if (tm.Parameters.Count == 0)
                    {
                        file3.WriteLine("    <p>-</p>");
                    }
                    file3.WriteLine("    <h4>Return value</h4>");
                    if (tm.Returns != null && String.IsNullOrEmpty(tm.Returns) == false)
                    {
                        file3.WriteLine("    <p>" + FormatText(tm.Returns) + "</p>");
                    }
                    else
                    {
                        file3.WriteLine("    <p>-</p>");
                    }
                    file3.WriteLine("    <h4>Remarks</h4>");
                    if (tm.Remarks.Count > 0)
                    {
                        foreach (string s in tm.Remarks)
                        {
                            string formattedText = FormatText(s);
                            if (String.IsNullOrEmpty(formattedText) == false)
                            {
                                file3.WriteLine("    <p>" + formattedText + "</p>");
                            }
                            else
                            {
                                file3.WriteLine("    <p>-</p>");
                            }
                        }
                    }
                    else
                    {
                        file3.WriteLine("    <p>-</p>");
                    }
                    file3.WriteLine("    <h4>Examples</h4>");
                    if (tm.Examples.Count > 0)
                    {
                        foreach (string msg in tm.Examples)
                        {
                            string msg2 = msg;
                            string code = ExtractCode(ref msg2);
                            if (String.IsNullOrEmpty(msg2) == false)
                            {
                                file3.WriteLine("    <p>" + FormatText(msg2) + "</p>");
                            }
                            else
                            {
                                file3.WriteLine("    <p>-</p>");
                            }
                            if (String.IsNullOrEmpty(code) == false)
                            {
                                file3.WriteLine("    <table class=\"typemembertable\"><tr><td><span class=\"code\">" + FormatCode(code) + "</span></td></tr></table>");
                            }
                        }
                    }
                    else
                    {
                        file3.WriteLine("    <p>-</p>");
                    }
                    file3.WriteLine("  </body>");
                    file3.WriteLine("</html>");
                }
            }
            catch (Exception e)
            {
                if (!String.IsNullOrEmpty(Output))
                {
                    Output = Output + "\nERROR " + e.Message;
                }
                else
                {
                    Output = "ERROR " + e.Message;
                }
                Console.WriteLine(e.Message);
            }
        }
    }
}
