using System;
using System.Xml;

namespace System.Windows.Controls
{
	/// <summary>
	/// XAML preprocessing of a <see cref="Grid"/>: its rows and columns. (The grid itself is an
	/// object element, its children's cells come from <see cref="Grid.PreprocessChildConstraints"/>.)
	/// </summary>
	public static class GridExtensions
	{
		/// <summary>
		/// Preprocessor parsing: generate the code that adds the rows of a 'Grid.RowDefinitions'
		/// element (each 'RowDefinition' with its 'Height', "*" if it has none) or the columns of a
		/// 'Grid.ColumnDefinitions' element (each 'ColumnDefinition' with its 'Width') to the grid.
		/// </summary>
		/// <param name="instanceName">The name of the grid instance.</param>
		/// <param name="definitionCode">Receives the generated statements.</param>
		/// <param name="definitionCodeIndent">The indent of the generated statements.</param>
		/// <param name="definitionsNode">The 'Grid.RowDefinitions' or 'Grid.ColumnDefinitions' element.</param>
		public static void PreprocessorParseDefinitions (string instanceName, ref string definitionCode, string definitionCodeIndent, XmlNode definitionsNode)
		{
			if (String.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (GridExtensions).Name + "::PreprocessorParseDefinitions (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (definitionsNode == null)
			{
				Console.WriteLine ("ERROR: " + typeof (GridExtensions).Name + "::PreprocessorParseDefinitions (): Argument 'definitionsNode' is null. Skip processing!");
				return;
			}

			bool rows = definitionsNode.LocalName.EndsWith (".RowDefinitions");
			definitionCode += "\n" + definitionCodeIndent + "// Initialize the " + (rows ? "rows" : "columns") + " of Grid '" + instanceName + "'.\n";
			definitionCode += definitionCodeIndent + "if (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			foreach (XmlNode definitionNode in definitionsNode.ChildNodes)
			{
				if (definitionNode.NodeType != XmlNodeType.Element)
					continue;

				if (definitionNode.LocalName == (rows ? "RowDefinition" : "ColumnDefinition"))
				{
					string size = definitionNode.AttributeValue (rows ? "Height" : "Width", "*").Trim ();
					definitionCode += definitionCodeIndent + "\t" + instanceName + (rows ? ".AddRow (\"" : ".AddColumn (\"") + size.Replace ("\"", "") + "\");\n";
				}
				else
				{
					Console.WriteLine ("ERROR: " + typeof (GridExtensions).Name + "::PreprocessorParseDefinitions (): Unexpected element <" + definitionNode.Name +
					                   "> in <" + definitionsNode.Name + "> of '" + instanceName + "'. Skip processing!");
				}
			}
			definitionCode += definitionCodeIndent + "}\n";
		}
	}
}
