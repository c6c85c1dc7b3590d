using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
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
			if (string.IsNullOrEmpty(parentInstanceName)) {
				Console.WriteLine ("ERROR: " + typeof(Polyline).Name + "::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName)) {
				Console.WriteLine ("ERROR: " + typeof(Polyline).Name + "::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (geometryNode == null) {
				Console.WriteLine ("ERROR: " + typeof(Polyline).Name + "::PreprocessorParseControl (): Argument 'polylinegeometryNode' is null. Skip processing!");
				return;
			}
			
			// Parse XML node
			string polylineName = geometryNode.AttributeValue("x:Name", "");
			string polylineWidth = geometryNode.AttributeValue("Width", "");
			string polylineHeight = geometryNode.AttributeValue("Height", "");
			string polylinePoints = geometryNode.AttributeValue("Points", "");
			
			// Create initialisation code parts
			
			declarationCode += "\t\t" + declarationCodeIndent + "public System.Windows.Shapes.Polyline " + instanceName + ";\n";
			
			definitionCode += "\n" + definitionCodeIndent + "// Initialize Polyline '" + instanceName + "'.\n";
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new System.Windows.Shapes.Polyline ();\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\t// Register to parent (as child). This includes (re-)parenting for the polyline.\n";
			definitionCode += definitionCodeIndent + "\t\tif ((" + parentInstanceName + " as System.Windows.Markup.IAddChild) != null)\n";
			definitionCode += definitionCodeIndent + "\t\t{\n";
			definitionCode += definitionCodeIndent + "\t\t\t((System.Windows.Markup.IAddChild)" + parentInstanceName + ").AddChild (" + instanceName + ");\n";
			definitionCode += definitionCodeIndent + "\t\t}\n";
			// Falls back to instanceName when x:Name is missing or whitespace.
			definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Name = \"" + (string.IsNullOrEmpty(polylineName.Trim()) ? instanceName : polylineName.Trim()) + "\";\n";
			// The Points text is copied verbatim into the generated call and parsed when the
			// generated code runs.
			definitionCode += definitionCodeIndent + "\t\tSystem.Windows.Shapes.PolylineExtensions.ParsePolylinePoints (\"" + polylinePoints + "\", " + instanceName + ");\n";
			if (!string.IsNullOrEmpty(polylineWidth.Trim())) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Width = " + polylineWidth.Trim() + ";\n";
			}
			if (!string.IsNullOrEmpty(polylineHeight.Trim())) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Height = " + polylineHeight.Trim() + ";\n";
			}

			// Get shape properties
			string polylineRenderTransformOrigin = geometryNode.AttributeValue("RenderTransformOrigin", "");
			if (!string.IsNullOrEmpty(polylineRenderTransformOrigin)) {
				definitionCode += definitionCodeIndent + "\t\tTypeConverter renderTransformOriginTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Point));\n";
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".RenderTransformOrigin = (System.Windows.Point)renderTransformOriginTypeConverter_" + instanceName + ".ConvertFrom (\"" + polylineRenderTransformOrigin + "\");\n";
			}
			
			// Fit child into Canvas
			string childReplacementCodeIndent = definitionCodeIndent + "\t\t";
			string childCanvasAlignment = null;
			if (geometryNode.ParentNode.Name == "Canvas") {
				childCanvasAlignment = System.Windows.Controls.Canvas.PreprocessChildConstraints (childReplacementCodeIndent, parentInstanceName, instanceName, geometryNode);
				definitionCode += (!string.IsNullOrEmpty(childCanvasAlignment) ? childCanvasAlignment + "\n" : "");
			}
			
			// Process Shape properties
			string polylineStroke = geometryNode.AttributeValue("Stroke", "");
			if (!string.IsNullOrEmpty(polylineStroke)) {
				string hexStroke;
				if (XrwXAML.XamlPreprocessorHelper.TryParseHtmlColor (polylineStroke, out hexStroke)) {
					definitionCode += definitionCodeIndent + "\t\tTypeConverter strokeBrushTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Media.Brush));\n";
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Stroke = (System.Windows.Media.Brush)strokeBrushTypeConverter_" + instanceName + ".ConvertFrom (\"" + hexStroke + "\");\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(Polyline).Name + "::PreprocessorParseControl (): Argument 'Stroke' with value '" + polylineStroke + "' can't be parsed. Skip processing!");
				}
			}
			
			string polylineStrokeThickness = geometryNode.AttributeValue("StrokeThickness", "");
			if (!string.IsNullOrEmpty(polylineStrokeThickness)) {
				double localStrokeThickness;
				if (Double.TryParse (polylineStrokeThickness, NumberStyles.Any, CultureInfo.InvariantCulture, out localStrokeThickness)) {
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeThickness = " + localStrokeThickness.ToString(CultureInfo.InvariantCulture) + ";\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(Polyline).Name + "::PreprocessorParseControl (): Argument 'StrokeThickness' with value '" + polylineStrokeThickness + "' can't be parsed. Skip processing!");
				}
			}
			
			string polylineStrokeLineJoin = geometryNode.AttributeValue("StrokeLineJoin", "");
			if (!string.IsNullOrEmpty(polylineStrokeLineJoin)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeLineJoin = System.Windows.Media.LineJoinConverter.FromString(\"" + polylineStrokeLineJoin + "\");\n";
			}
			
			string polylineStrokeDashArray = geometryNode.AttributeValue("StrokeDashArray", "");
			if (!string.IsNullOrEmpty(polylineStrokeDashArray)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeDashArray = System.Windows.Media.DoubleCollection.FromString (\"" + polylineStrokeDashArray + "\");\n";
			}
			
			string polylineFill = geometryNode.AttributeValue("Fill", "");
			if (!string.IsNullOrEmpty(polylineFill)) {
				definitionCode += XrwXAML.XamlPreprocessorHelper.ParseBindableElementPropertyValue (definitionCodeIndent + "\t\t", instanceName, typeof(Polyline).Name, "Fill", polylineFill, namespaceDictionary) + "\n";
			}
			
			string polylineMargin = geometryNode.AttributeValue("Margin", "");
			if (!string.IsNullOrEmpty(polylineMargin)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Margin = (System.Windows.Thickness)((new System.Windows.ThicknessConverter ()).ConvertFrom (null, null, \"" + polylineMargin + "\"));\n";
			}
			
			// Process child class instances (Control)
			XrwXAML.Application.PreprocessorParseChildClassInstances (instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent + "\t\t", geometryNode, namespaceDictionary, resourceDictionary);
			
			// Finish initialisation code parts
			definitionCode += definitionCodeIndent + "\t}\n";
			definitionCode += definitionCodeIndent + "}\n";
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
