using System;
using System.Collections.Generic;
using System.Xml;

namespace System.Windows.Shapes {
	
	/// <summary>
	/// Provides XAML preprocessing for a <see cref="System.Windows.Shapes.Rectangle"/>,
	/// which draws a rectangle with optionally rounded corners.
	/// </summary>
	public class RectangleExtensions {
			
		#region Construction
		
		/// <summary>
		/// Default construction
		/// </summary>
		public RectangleExtensions() {}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Preprocesses a parsed XAML instance of 'Rectangle'.
		/// </summary>
		/// <param name="parentInstanceName">
		/// Name of the parent instance.
		/// </param>
		/// <param name="instanceName">
		/// Name of the instance of 'Rectangle'.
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
		/// XML node for parse of the Rectangle.
		/// </param>
		/// <param name="namespaceDictionary">
		/// Dictionary of XAML namespaces.
		/// </param>
		/// <param name="resourceDictionary">
		/// Dictionary of XAML resources.
		/// </param>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode, ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode geometryNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary) {
			// Check preconditions
			if (!XrwXAML.XamlPreprocessorHelper.CheckShapeArguments (typeof(Rectangle).Name, parentInstanceName, instanceName, geometryNode)) {
				return;
			}
			
			// Size and radii are written as the raw trimmed attribute text; a missing attribute
			// writes nothing.
			XrwXAML.XamlPreprocessorHelper.PreprocessShape (parentInstanceName, instanceName, typeof(Rectangle).Name, "", "", new string[] { "Width", "Height", "RadiusX", "RadiusY" },
			                                                ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent,
			                                                geometryNode, namespaceDictionary, resourceDictionary);
		}
		
		#endregion
	}
}
