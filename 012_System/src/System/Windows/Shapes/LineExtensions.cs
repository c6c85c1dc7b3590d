using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace System.Windows.Shapes {
	
	/// <summary>
	/// Provides XAML preprocessing for a <see cref="System.Windows.Shapes.Line"/>,
	/// which draws a straight line between two points.
	/// </summary>
	public class LineExtensions {
			
		#region Construction
		
		/// <summary>
		/// Default construction
		/// </summary>
		public LineExtensions() {}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Preprocesses a parsed XAML instance of 'Line'.
		/// </summary>
		/// <param name="parentInstanceName">
		/// Name of the parent instance.
		/// </param>
		/// <param name="instanceName">
		/// Name of the instance of 'Line'.
		/// </param>
		/// <param name="declarationCode">
		/// Additional (external) code for declaration block from preprocessing call.
		/// </param>
		/// <param name="definitionCode">
		/// Additional (external) code for definition block from preprocessing call.
		/// </param>
		/// <param name="initializationCode">
		/// Additional (external) code for initialization block from preprocessing call.
		/// </param>
		/// <param name="declarationCodeIndent">
		/// Indent (white space) for declaration block.
		/// </param>
		/// <param name="definitionCodeIndent">
		/// Indent (white space) for definition and initialization block.
		/// </param>
		/// <param name="geometryNode">
		/// XML node for parse of the Line.
		/// </param>
		/// <param name="namespaceDictionary">
		/// Dictionary of XAML namespaces.
		/// </param>
		/// <param name="resourceDictionary">
		/// Dictionary of XAML resources.
		/// </param>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode, ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode geometryNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary) {
			// Check preconditions
			if (!XrwXAML.XamlPreprocessorHelper.CheckShapeArguments (typeof(Line).Name, parentInstanceName, instanceName, geometryNode)) {
				return;
			}
			
			// The end points go into the constructor, which also sizes the line to their span. A
			// missing or unparseable coordinate gives 0.
			string[] coordinateNames = new string[] { "X1", "Y1", "X2", "Y2" };
			string[] coordinates = new string[4];
			for (int i = 0; i < coordinateNames.Length; i++) {
				double coordinate;
				Double.TryParse (geometryNode.AttributeValue(coordinateNames[i], ""), NumberStyles.Any, CultureInfo.InvariantCulture, out coordinate);
				coordinates[i] = coordinate.ToString(CultureInfo.InvariantCulture);
			}
			
			XrwXAML.XamlPreprocessorHelper.PreprocessShape (parentInstanceName, instanceName, typeof(Line).Name, string.Join (", ", coordinates), "", new string[0],
			                                                ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent,
			                                                geometryNode, namespaceDictionary, resourceDictionary);
		}
		
		#endregion
	}
}
