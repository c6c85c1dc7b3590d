using System;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using System.Linq;

using X11;

namespace System.Windows.Shapes {
	/// <summary>
	/// Provides XAML preprocessing and point parsing for a <see cref="System.Windows.Shapes.Polygon"/>,
	/// which consists of connected straight line segments that form a closed shape.
	/// </summary>
	public class PolygonExtensions {
			
		#region Construction
		
		/// <summary>
		/// Default construction
		/// </summary>
		public PolygonExtensions() {}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Preprocesses a parsed XAML instance of 'Polygon'.
		/// </summary>
		/// <param name="parentInstanceName">
		/// Name of the parent instance.
		/// </param>
		/// <param name="instanceName">
		/// Name of the instance of 'Polygon'.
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
		/// XML node for parse of the Polygon.
		/// </param>
		/// <param name="namespaceDictionary">
		/// Dictionary of XAML namespaces.
		/// </param>
		/// <param name="resourceDictionary">
		/// Dictionary of XAML resources.
		/// </param>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode, ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode geometryNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary) {
			// Check preconditions
			if (string.IsNullOrEmpty(parentInstanceName)) {
				// Each precondition check logs and returns before anything is appended, so a
				// rejected node leaves all three code strings unchanged. An empty name is rejected
				// the same way as a null one.
				Console.WriteLine ("ERROR: " + typeof(Polygon).Name + "::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName)) {
				Console.WriteLine ("ERROR: " + typeof(Polygon).Name + "::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (geometryNode == null) {
				Console.WriteLine ("ERROR: " + typeof(Polygon).Name + "::PreprocessorParseControl (): Argument 'polygongeometryNode' is null. Skip processing!");
				return;
			}
			
			// Parse XML node
			string polygonName = geometryNode.AttributeValue("x:Name", "");
			// Absent attributes come back as empty strings, so the later emptiness checks treat a
			// missing attribute and an empty one alike.
			string polygonWidth = geometryNode.AttributeValue("Width", "");
			string polygonHeight = geometryNode.AttributeValue("Height", "");
			string polygonpoints = geometryNode.AttributeValue("Points", "");
			
			// Create initialisation code parts
			
			declarationCode += "\t\t" + declarationCodeIndent + "public System.Windows.Shapes.Polygon " + instanceName + ";\n";
			
			// The generated block nests two ifs, one on the parent and one on the new instance.
			// The two closing braces appended at the end of this method must match them.
			definitionCode += "\n" + definitionCodeIndent + "// Initialize Polygon '" + instanceName + "'.\n";
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new System.Windows.Shapes.Polygon ();\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\t// Register to parent (as child). This includes (re-)parenting for the polygon.\n";
			// The 'as' test makes the generated code skip AddChild for a parent that does not
			// implement IAddChild, instead of failing on the cast.
			definitionCode += definitionCodeIndent + "\t\tif ((" + parentInstanceName + " as System.Windows.Markup.IAddChild) != null)\n";
			definitionCode += definitionCodeIndent + "\t\t{\n";
			definitionCode += definitionCodeIndent + "\t\t\t((System.Windows.Markup.IAddChild)" + parentInstanceName + ").AddChild (" + instanceName + ");\n";
			definitionCode += definitionCodeIndent + "\t\t}\n";
			// Falls back to instanceName when x:Name is missing or only whitespace.
			definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Name = \"" + (string.IsNullOrEmpty(polygonName.Trim()) ? instanceName : polygonName.Trim()) + "\";\n";
			// The Points text is copied verbatim into the generated call, so point parsing happens
			// when the generated code runs, not during preprocessing.
			definitionCode += definitionCodeIndent + "\t\tPolygonExtensions.ParsePolygonPoints (\"" + polygonpoints + "\", " + instanceName + ");\n";
			// Width and Height that parse are emitted in invariant form. For example, Width="100"
			// emits ".Width = 100;".
			if (Double.TryParse (polygonWidth, NumberStyles.Any, CultureInfo.InvariantCulture, out double realPolygonWidth)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Width = " + realPolygonWidth.ToString(CultureInfo.InvariantCulture) + ";\n";
			}
			if (Double.TryParse (polygonHeight, NumberStyles.Any, CultureInfo.InvariantCulture, out double realPolygonHeight)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Height = " + realPolygonHeight.ToString(CultureInfo.InvariantCulture) + ";\n";
			}

			// Get shape properties
			string polygonRenderTransformOrigin = geometryNode.AttributeValue("RenderTransformOrigin", "");
			if (!string.IsNullOrEmpty(polygonRenderTransformOrigin)) {
				// The converter local carries the instance name as a suffix, so several shapes
				// generated into the same method do not declare the same local twice.
				definitionCode += definitionCodeIndent + "\t\tTypeConverter renderTransformOriginTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Point));\n";
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".RenderTransformOrigin = (System.Windows.Point)renderTransformOriginTypeConverter_" + instanceName + ".ConvertFrom (\"" + polygonRenderTransformOrigin + "\");\n";
			}
			
			// Fit child into Canvas
			string childReplacementCodeIndent = definitionCodeIndent + "\t\t";
			string childCanvasAlignment = null;
			// Canvas constraints are generated only when the direct XML parent is a Canvas. An
			// empty result from the helper appends nothing.
			if (geometryNode.ParentNode.Name == "Canvas") {
				childCanvasAlignment = System.Windows.Controls.Canvas.PreprocessChildConstraints (childReplacementCodeIndent, parentInstanceName, instanceName, geometryNode);
				definitionCode += (!string.IsNullOrEmpty(childCanvasAlignment) ? childCanvasAlignment + "\n" : "");
			}
			
			// Process Shape properties
			string polygonStroke = geometryNode.AttributeValue("Stroke", "");
			if (!string.IsNullOrEmpty(polygonStroke)) {
				string hexStroke;
				// If Stroke cannot be turned into hex form, only an error is logged and Stroke
				// stays unset. Processing of the other properties continues.
				if (XrwXAML.XamlPreprocessorHelper.TryParseHtmlColor (polygonStroke, out hexStroke)) {
					definitionCode += definitionCodeIndent + "\t\tTypeConverter strokeBrushTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Media.Brush));\n";
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Stroke = (System.Windows.Media.Brush)strokeBrushTypeConverter_" + instanceName + ".ConvertFrom (\"" + hexStroke + "\");\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(Polygon).Name + "::PreprocessorParseControl (): Argument 'Stroke' with value '" + polygonStroke + "' can't be parsed. Skip processing!");
				}
			}
			
			string polygonStrokeThickness = geometryNode.AttributeValue("StrokeThickness", "");
			if (!string.IsNullOrEmpty(polygonStrokeThickness)) {
				double localStrokeThickness;
				// Parsing and printing both use the invariant culture, so "1.5" is emitted as 1.5
				// on any machine. A comma decimal separator would not be valid source.
				if (Double.TryParse (polygonStrokeThickness, NumberStyles.Any, CultureInfo.InvariantCulture, out localStrokeThickness)) {
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeThickness = " + localStrokeThickness.ToString(CultureInfo.InvariantCulture) + ";\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(Polygon).Name + "::PreprocessorParseControl (): Argument 'StrokeThickness' with value '" + polygonStrokeThickness + "' can't be parsed. Skip processing!");
				}
			}
			
			string polygonStrokeLineJoin = geometryNode.AttributeValue("StrokeLineJoin", "");
			if (!string.IsNullOrEmpty(polygonStrokeLineJoin)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeLineJoin = System.Windows.Media.LineJoinConverter.FromString(\"" + polygonStrokeLineJoin + "\");\n";
			}
			
			string polygonStrokeDashArray= geometryNode.AttributeValue("StrokeDashArray", "");
			if (!string.IsNullOrEmpty(polygonStrokeDashArray)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeDashArray = System.Windows.Media.DoubleCollection.FromString (\"" + polygonStrokeDashArray + "\");\n";
			}
			
			string polygonFill = geometryNode.AttributeValue("Fill", "");
			if (!string.IsNullOrEmpty(polygonFill)) {
				// Fill is handed to the shared helper together with the namespace dictionary, and
				// the helper returns the whole statement text; only the newline is added here.
				definitionCode += XrwXAML.XamlPreprocessorHelper.ParseBindableElementPropertyValue (definitionCodeIndent + "\t\t", instanceName, typeof(Polygon).Name, "Fill", polygonFill, namespaceDictionary) + "\n";
			}
			
			string polygonMargin = geometryNode.AttributeValue("Margin", "");
			if (!string.IsNullOrEmpty(polygonMargin)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Margin = (System.Windows.Thickness)((new System.Windows.ThicknessConverter ()).ConvertFrom (null, null, \"" + polygonMargin + "\"));\n";
			}
			
			// Process child class instances (Control)
			XrwXAML.Application.PreprocessorParseChildClassInstances (instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent + "\t\t", geometryNode, namespaceDictionary, resourceDictionary);
			
			// Finish initialisation code parts
			definitionCode += definitionCodeIndent + "\t}\n";
			// Child instances were emitted two tabs deeper than the indent, inside the instance
			// block that is closed here.
			definitionCode += definitionCodeIndent + "}\n";
		}
		
		/// <summary>
		/// Parses the polygon points.
		/// </summary>
		/// <param name="polygonData">
		/// Polygon data.
		/// </param>
		/// <param name="polygon">
		/// Polygon instance to set Data Geometry on.
		/// </param>
		public static void ParsePolygonPoints (string polygonData, Polygon polygon) {
			// With empty data or a null polygon, the existing geometry is left untouched.
			if (string.IsNullOrEmpty(polygonData)) {
				return;
			}
			if (polygon == null) {
				return;
			}
			
			// Parse polygon points
			polygonData = polygonData.Replace ("\t", " ");
			// Normalises the separators so that each point becomes one token. For example, "10,
			// 20\t 30,40" becomes "10,20 30,40", which splits into "10,20" and "30,40".
			polygonData = polygonData.Replace ("\n", " ");
			polygonData = polygonData.Replace ("\r", " ");
			while (polygonData.Contains ("  ")) {
				polygonData = polygonData.Replace ("  ", " ");
			}
			while (polygonData.Contains (", ")) {
				polygonData = polygonData.Replace (", ", ",");
			}
			string[] polygonPoints = polygonData.Trim ().Split (' ');
			// At least three tokens are needed for a closed outline. With fewer, the existing
			// geometry is kept.
			if (polygonPoints.Length > 2) {
				// Only a PathGeometry is rebuilt. Clearing its figures makes a repeated call
				// replace the outline instead of appending to it.
				System.Windows.Media.PathGeometry polygonGeometry = polygon.DefiningGeometry as System.Windows.Media.PathGeometry;
				if (polygonGeometry != null) {
					polygonGeometry.Figures.Clear ();
					System.Windows.Media.PathFigure polygonPathFigure = new System.Windows.Media.PathFigure ();
					polygonGeometry.Figures.Add (polygonPathFigure);
					
					Point startPoint = new Point (0.0, 0.0);
					Point nextPoint = new Point (0.0, 0.0);
					
					// Arrange polygon's first point
					if (Point.TryParse (polygonPoints[0], out nextPoint)) {
						// If the first token does not parse, the outline starts and closes at
						// (0,0).
						polygonPathFigure.StartPoint = nextPoint;
						startPoint = nextPoint;
					}
					
					// Arrange polygon's next points
					System.Windows.Media.PolyLineSegment nextPolyLineSegment = new System.Windows.Media.PolyLineSegment ();
					polygonPathFigure.Segments.Add (nextPolyLineSegment);
					// One closed segment holds every remaining point, so the figure consists of a
					// single segment.
					nextPolyLineSegment.Closed = true;
					for (int i = 1; i < polygonPoints.Length; i++) {
						Point polygonPoint;
						// Tokens that do not parse are skipped one by one without aborting the
						// rest.
						if (Point.TryParse (polygonPoints[i], out polygonPoint)) {								
							nextPoint = polygonPoint;
							nextPolyLineSegment.Points.Add (nextPoint);
						}
					}
					
					// Arrange polygon's last my closeing the polygon to it's starting point
					nextPolyLineSegment.Points.Add (startPoint);
					
					// Preset properties related to shape's width and hight from polygon data directly
					// This is required here as XAML shape size does not fit polygon's geometry during XAMLPreprocessor.ParseControl () and needs an update
					Rect geometryBounds = polygonGeometry.GeometryBounds;
					// The bounds are taken after the closing point has been added. For example,
					// "0,0 100,0 50,80" gives an intended width of 100 and an intended height of
					// 80.
					polygon.UnderlayingPolygonFigure.IntendedWidth = geometryBounds.Width;
					polygon.UnderlayingPolygonFigure.IntendedHeight = geometryBounds.Height;
				}
			}
		}
		
		#endregion
	}
}
