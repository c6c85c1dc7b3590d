using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace XrwXAML
{
	/// <summary>
	/// XAML preprocessing of a <see cref="GridView"/>, the view of a <see cref="ListView"/>
	/// ('ListView.View'), and of its columns.
	/// </summary>
	public static class GridViewExtensions
	{
		/// <summary>
		/// Preprocessor parsing: generate the code that takes the view of the list view (the parent
		/// 'listView.View') as the grid view instance and defines its columns: each
		/// 'GridViewColumn' with its 'Header', its 'Width' (pixels; none or "Auto": as wide as the
		/// cells) and its 'DisplayMemberBinding' ("{Binding Path=Name}": the property of an item the
		/// column shows). The first column is the one every list has.
		/// </summary>
		/// <param name="parentInstanceName">The view property of the list view ('listView.View').</param>
		/// <param name="instanceName">The name of the grid view instance.</param>
		/// <param name="declarationCode">Receives the field declarations.</param>
		/// <param name="definitionCode">Receives the code that builds the elements.</param>
		/// <param name="initializationCode">Receives the code that runs after the elements are arranged and rendered.</param>
		/// <param name="declarationCodeIndent">The additional indent of the field declarations.</param>
		/// <param name="definitionCodeIndent">The indent of the generated statements.</param>
		/// <param name="gridViewNode">The 'GridView' element.</param>
		/// <param name="namespaceDictionary">The namespaces of the XAML file.</param>
		/// <param name="resourceDictionary">The resources of the XAML file.</param>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode,
		                                             ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode gridViewNode,
		                                             Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			if (String.IsNullOrEmpty (parentInstanceName) || String.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (GridViewExtensions).Name + "::PreprocessorParseControl (): Argument 'parentInstanceName' or 'instanceName' is null. Skip processing!");
				return;
			}
			if (gridViewNode == null)
			{
				Console.WriteLine ("ERROR: " + typeof (GridViewExtensions).Name + "::PreprocessorParseControl (): Argument 'gridViewNode' is null. Skip processing!");
				return;
			}
			if (!parentInstanceName.EndsWith (".View"))
			{
				Console.WriteLine ("ERROR: " + typeof (GridViewExtensions).Name + "::PreprocessorParseControl (): The GridView '" + instanceName + "' is not the 'View' of a ListView. Skip processing!");
				return;
			}

			declarationCode += "\t\t" + declarationCodeIndent + "public XrwXAML.GridView " + instanceName + ";\n";

			definitionCode += "\n" + definitionCodeIndent + "// Initialize GridView '" + instanceName + "'.\n";
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName.Split ('.')[0] + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = " + parentInstanceName + ";\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Name = \"" + instanceName + "\";\n";

			int columnIndex = 0;
			foreach (XmlNode columnNode in gridViewNode.ChildNodes)
			{
				if (columnNode.NodeType != XmlNodeType.Element)
					continue;
				if (columnNode.LocalName != "GridViewColumn")
				{
					Console.WriteLine ("ERROR: " + typeof (GridViewExtensions).Name + "::PreprocessorParseControl (): Unexpected element <" + columnNode.Name +
					                   "> in the GridView '" + instanceName + "'. Skip processing!");
					continue;
				}

				string columnName = instanceName + "Column" + columnIndex.ToString (CultureInfo.InvariantCulture);
				string indent = definitionCodeIndent + "\t\t";
				definitionCode += "\n" + indent + "// GridViewColumn " + columnIndex.ToString (CultureInfo.InvariantCulture) + ".\n";
				if (columnIndex == 0)
				{
					definitionCode += indent + "Xrw.XrwGridViewColumn " + columnName + " = " + instanceName + ".Columns[0];\n";
				}
				else
				{
					definitionCode += indent + "Xrw.XrwGridViewColumn " + columnName + " = new Xrw.XrwGridViewColumn (" + instanceName + ".UnderlayingGridView, " +
					                  "Xrw.XrwList.MeasureCommonCell, Xrw.XrwList.MeasureCommonCellEditorOffset, Xrw.XrwList.DrawCommonCell);\n";
					definitionCode += indent + instanceName + ".Columns.Add (" + columnName + ");\n";
				}

				string header = columnNode.AttributeValue ("Header");
				if (header != null)
					definitionCode += indent + columnName + ".Header = new Xrw.XrwGridViewColumnHeader (\"" + XamlPreprocessorHelper.EscapeString (header) + "\");\n";

				double width;
				if (Double.TryParse (columnNode.AttributeValue ("Width", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out width))
					definitionCode += indent + columnName + ".Width = " + width.ToString (CultureInfo.InvariantCulture) + ";\n";

				string binding = columnNode.AttributeValue ("DisplayMemberBinding");
				string extension;
				string arguments;
				if (binding != null && XamlPreprocessorHelper.TryParseMarkupExtension (binding, out extension, out arguments) && extension == "Binding")
				{
					string path = XamlPreprocessorHelper.BindingPathOf (XamlPreprocessorHelper.SplitMarkupArguments (arguments));
					definitionCode += indent + columnName + ".DisplayMemberBinding = new Xrw.XrwBinding (" +
					                  (path != null ? "\"" + XamlPreprocessorHelper.EscapeString (path) + "\"" : "null") + ");\n";
				}
				else if (binding != null)
				{
					Console.WriteLine ("ERROR: " + typeof (GridViewExtensions).Name + "::PreprocessorParseControl (): The display member binding '" + binding +
					                   "' of the GridView '" + instanceName + "' is no binding. Skip processing!");
				}
				columnIndex++;
			}

			definitionCode += definitionCodeIndent + "\t}\n";
			definitionCode += definitionCodeIndent + "}\n";
		}
	}
}
