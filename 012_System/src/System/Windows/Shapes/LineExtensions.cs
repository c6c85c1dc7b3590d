using System;
using System.Collections.Generic;
using System.ComponentModel;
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
			if (string.IsNullOrEmpty(parentInstanceName)) {
				Console.WriteLine ("ERROR: " + typeof(Line).Name + "::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName)) {
				Console.WriteLine ("ERROR: " + typeof(Line).Name + "::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (geometryNode == null) {
				Console.WriteLine ("ERROR: " + typeof(Line).Name + "::PreprocessorParseControl (): Argument 'linegeometryNode' is null. Skip processing!");
				return;
			}
			
			// Parse XML node
			string lineName = geometryNode.AttributeValue("x:Name", "");
			// The end points go into the constructor, which also sizes the line to their span. A
			// missing or unparseable coordinate gives 0.
			string[] coordinateNames = new string[] { "X1", "Y1", "X2", "Y2" };
			double[] coordinates = new double[4];
			for (int i = 0; i < coordinateNames.Length; i++) {
				Double.TryParse (geometryNode.AttributeValue(coordinateNames[i], ""), NumberStyles.Any, CultureInfo.InvariantCulture, out coordinates[i]);
			}
			
			// Create initialisation code parts
			
			declarationCode += "\t\t" + declarationCodeIndent + "public System.Windows.Shapes.Line " + instanceName + ";\n";
			
			definitionCode += "\n" + definitionCodeIndent + "// Initialize Line '" + instanceName + "'.\n";
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new System.Windows.Shapes.Line (" + coordinates[0].ToString(CultureInfo.InvariantCulture) + ", " + coordinates[1].ToString(CultureInfo.InvariantCulture) + ", " + coordinates[2].ToString(CultureInfo.InvariantCulture) + ", " + coordinates[3].ToString(CultureInfo.InvariantCulture) + ");\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\t// Register to parent (as child). This includes (re-)parenting for the line.\n";
			definitionCode += definitionCodeIndent + "\t\tif ((" + parentInstanceName + " as System.Windows.Markup.IAddChild) != null)\n";
			definitionCode += definitionCodeIndent + "\t\t{\n";
			definitionCode += definitionCodeIndent + "\t\t\t((System.Windows.Markup.IAddChild)" + parentInstanceName + ").AddChild (" + instanceName + ");\n";
			definitionCode += definitionCodeIndent + "\t\t}\n";
			// Falls back to instanceName when x:Name is missing or whitespace.
			definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Name = \"" + (string.IsNullOrEmpty(lineName.Trim()) ? instanceName : lineName.Trim()) + "\";\n";

			// Get shape properties
			string lineRenderTransformOrigin = geometryNode.AttributeValue("RenderTransformOrigin", "");
			if (!string.IsNullOrEmpty(lineRenderTransformOrigin)) {
				definitionCode += definitionCodeIndent + "\t\tTypeConverter renderTransformOriginTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Point));\n";
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".RenderTransformOrigin = (System.Windows.Point)renderTransformOriginTypeConverter_" + instanceName + ".ConvertFrom (\"" + lineRenderTransformOrigin + "\");\n";
			}
			
			// Fit child into Canvas
			string childReplacementCodeIndent = definitionCodeIndent + "\t\t";
			string childCanvasAlignment = null;
			if (geometryNode.ParentNode.Name == "Canvas") {
				childCanvasAlignment = System.Windows.Controls.Canvas.PreprocessChildConstraints (childReplacementCodeIndent, parentInstanceName, instanceName, geometryNode);
				definitionCode += (!string.IsNullOrEmpty(childCanvasAlignment) ? childCanvasAlignment + "\n" : "");
			}
			
			// Process Shape properties
			string lineStroke = geometryNode.AttributeValue("Stroke", "");
			if (!string.IsNullOrEmpty(lineStroke)) {
				string hexStroke;
				if (XrwXAML.XamlPreprocessorHelper.TryParseHtmlColor (lineStroke, out hexStroke)) {
					definitionCode += definitionCodeIndent + "\t\tTypeConverter strokeBrushTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Media.Brush));\n";
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Stroke = (System.Windows.Media.Brush)strokeBrushTypeConverter_" + instanceName + ".ConvertFrom (\"" + hexStroke + "\");\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(Line).Name + "::PreprocessorParseControl (): Argument 'Stroke' with value '" + lineStroke + "' can't be parsed. Skip processing!");
				}
			}
			
			string lineStrokeThickness = geometryNode.AttributeValue("StrokeThickness", "");
			if (!string.IsNullOrEmpty(lineStrokeThickness)) {
				double localStrokeThickness;
				if (Double.TryParse (lineStrokeThickness, NumberStyles.Any, CultureInfo.InvariantCulture, out localStrokeThickness)) {
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeThickness = " + localStrokeThickness.ToString(CultureInfo.InvariantCulture) + ";\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(Line).Name + "::PreprocessorParseControl (): Argument 'StrokeThickness' with value '" + lineStrokeThickness + "' can't be parsed. Skip processing!");
				}
			}
			
			string lineStrokeLineJoin = geometryNode.AttributeValue("StrokeLineJoin", "");
			if (!string.IsNullOrEmpty(lineStrokeLineJoin)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeLineJoin = System.Windows.Media.LineJoinConverter.FromString(\"" + lineStrokeLineJoin + "\");\n";
			}
			
			string lineStrokeDashArray = geometryNode.AttributeValue("StrokeDashArray", "");
			if (!string.IsNullOrEmpty(lineStrokeDashArray)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeDashArray = System.Windows.Media.DoubleCollection.FromString (\"" + lineStrokeDashArray + "\");\n";
			}
			
			string lineFill = geometryNode.AttributeValue("Fill", "");
			if (!string.IsNullOrEmpty(lineFill)) {
				definitionCode += XrwXAML.XamlPreprocessorHelper.ParseBindableElementPropertyValue (definitionCodeIndent + "\t\t", instanceName, typeof(Line).Name, "Fill", lineFill, namespaceDictionary) + "\n";
			}
			
			string lineMargin = geometryNode.AttributeValue("Margin", "");
			if (!string.IsNullOrEmpty(lineMargin)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Margin = (System.Windows.Thickness)((new System.Windows.ThicknessConverter ()).ConvertFrom (null, null, \"" + lineMargin + "\"));\n";
			}
			
			// Process child class instances (Control)
			XrwXAML.Application.PreprocessorParseChildClassInstances (instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent + "\t\t", geometryNode, namespaceDictionary, resourceDictionary);
			
			// Finish initialisation code parts
			definitionCode += definitionCodeIndent + "\t}\n";
			definitionCode += definitionCodeIndent + "}\n";
		}
		
		#endregion
	}
}
