using System;
using System.Collections.Generic;
using System.Xml;

namespace System.Windows.Shapes {
	
	/// <summary>
	/// Provides XAML preprocessing for a <see cref="System.Windows.Shapes.Polyline"/>,
	/// which consists of connected straight line segments that do not need to be closed.
	/// </summary>
	public class PolylineExtensions {
			
		#region Construction
		
		/// <summary>
		/// Default construction
		/// </summary>
		public PolylineExtensions() {}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Preprocesses a parsed XAML instance of 'Polyline'.
		/// </summary>
		/// <param name="parentInstanceName">
		/// Name of the parent instance.
		/// </param>
		/// <param name="instanceName">
		/// Name of the instance of 'Polyline'.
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
		/// XML node for parse of the Polyline.
		/// </param>
		/// <param name="namespaceDictionary">
		/// Dictionary of XAML namespaces.
		/// </param>
		/// <param name="resourceDictionary">
		/// Dictionary of XAML resources.
		/// </param>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode, ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode geometryNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary) {
			// Check preconditions
			if (!XrwXAML.XamlPreprocessorHelper.CheckShapeArguments (typeof(Polyline).Name, parentInstanceName, instanceName, geometryNode)) {
				return;
			}
			
			// The Points text is copied verbatim into the generated call and parsed when the
			// generated code runs.
			string pointsCode = definitionCodeIndent + "\t\tSystem.Windows.Shapes.PolylineExtensions.ParsePolylinePoints (\"" + geometryNode.AttributeValue("Points", "") + "\", " + instanceName + ");\n";
			XrwXAML.XamlPreprocessorHelper.PreprocessShape (parentInstanceName, instanceName, typeof(Polyline).Name, "", pointsCode, new string[] { "Width", "Height" },
			                                                ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent,
			                                                geometryNode, namespaceDictionary, resourceDictionary);
		}
		
		/// <summary>
		/// Parses the polyline points, e.g. "10,20 30,40 50,20", and gives them to the polyline.
		/// </summary>
		/// <param name="polylineData">
		/// Polyline data: points "x,y" separated by white space.
		/// </param>
		/// <param name="polyline">
		/// Polyline instance to set the points on.
		/// </param>
		public static void ParsePolylinePoints (string polylineData, Polyline polyline) {
			// With empty data or a null polyline, the existing points are left untouched.
			if (string.IsNullOrEmpty(polylineData) || polyline == null) {
				return;
			}
			
			System.Windows.Media.PointCollection points = new System.Windows.Media.PointCollection ();
			string[] tokens = polylineData.Replace (", ", ",").Split (new char[] { ' ', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string token in tokens) {
				Point point;
				// Tokens that do not parse are skipped one by one without aborting the rest.
				if (Point.TryParse (token, out point)) {
					points.Add (point);
				} else {
					Console.WriteLine ("ERROR: " + typeof(Polyline).Name + "::ParsePolylinePoints (): Point '" + token + "' can't be parsed. Skip processing!");
				}
			}
			// Setting the points also sets the polyline's intended size to their extent.
			polyline.Points = points;
		}
		
		#endregion
	}
}
