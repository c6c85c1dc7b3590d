using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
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
			if (string.IsNullOrEmpty(parentInstanceName)) {
				Console.WriteLine ("ERROR: " + typeof(Rectangle).Name + "::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName)) {
				Console.WriteLine ("ERROR: " + typeof(Rectangle).Name + "::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (geometryNode == null) {
				Console.WriteLine ("ERROR: " + typeof(Rectangle).Name + "::PreprocessorParseControl (): Argument 'rectanglegeometryNode' is null. Skip processing!");
				return;
			}
			
			// Parse XML node
			string rectangleName = geometryNode.AttributeValue("x:Name", "");
			// Size and radii are written as the raw trimmed attribute text; a missing attribute
			// writes nothing.
			string[] sizeNames = new string[] { "Width", "Height", "RadiusX", "RadiusY" };
			
			// Create initialisation code parts
			
			declarationCode += "\t\t" + declarationCodeIndent + "public System.Windows.Shapes.Rectangle " + instanceName + ";\n";
			
			definitionCode += "\n" + definitionCodeIndent + "// Initialize Rectangle '" + instanceName + "'.\n";
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new System.Windows.Shapes.Rectangle ();\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\t// Register to parent (as child). This includes (re-)parenting for the rectangle.\n";
			definitionCode += definitionCodeIndent + "\t\tif ((" + parentInstanceName + " as System.Windows.Markup.IAddChild) != null)\n";
			definitionCode += definitionCodeIndent + "\t\t{\n";
			definitionCode += definitionCodeIndent + "\t\t\t((System.Windows.Markup.IAddChild)" + parentInstanceName + ").AddChild (" + instanceName + ");\n";
			definitionCode += definitionCodeIndent + "\t\t}\n";
			// Falls back to instanceName when x:Name is missing or whitespace.
			definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Name = \"" + (string.IsNullOrEmpty(rectangleName.Trim()) ? instanceName : rectangleName.Trim()) + "\";\n";
			foreach (string sizeName in sizeNames) {
				string sizeValue = geometryNode.AttributeValue(sizeName, "").Trim();
				if (!string.IsNullOrEmpty(sizeValue)) {
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + "." + sizeName + " = " + sizeValue + ";\n";
				}
			}

			// Get shape properties
			string rectangleRenderTransformOrigin = geometryNode.AttributeValue("RenderTransformOrigin", "");
			if (!string.IsNullOrEmpty(rectangleRenderTransformOrigin)) {
				definitionCode += definitionCodeIndent + "\t\tTypeConverter renderTransformOriginTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Point));\n";
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".RenderTransformOrigin = (System.Windows.Point)renderTransformOriginTypeConverter_" + instanceName + ".ConvertFrom (\"" + rectangleRenderTransformOrigin + "\");\n";
			}
			
			// Fit child into Canvas
			string childReplacementCodeIndent = definitionCodeIndent + "\t\t";
			string childCanvasAlignment = null;
			if (geometryNode.ParentNode.Name == "Canvas") {
				childCanvasAlignment = System.Windows.Controls.Canvas.PreprocessChildConstraints (childReplacementCodeIndent, parentInstanceName, instanceName, geometryNode);
				definitionCode += (!string.IsNullOrEmpty(childCanvasAlignment) ? childCanvasAlignment + "\n" : "");
			}
			
			// Process Shape properties
			string rectangleStroke = geometryNode.AttributeValue("Stroke", "");
			if (!string.IsNullOrEmpty(rectangleStroke)) {
				string hexStroke;
				if (XrwXAML.XamlPreprocessorHelper.TryParseHtmlColor (rectangleStroke, out hexStroke)) {
					definitionCode += definitionCodeIndent + "\t\tTypeConverter strokeBrushTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Media.Brush));\n";
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Stroke = (System.Windows.Media.Brush)strokeBrushTypeConverter_" + instanceName + ".ConvertFrom (\"" + hexStroke + "\");\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(Rectangle).Name + "::PreprocessorParseControl (): Argument 'Stroke' with value '" + rectangleStroke + "' can't be parsed. Skip processing!");
				}
			}
			
			string rectangleStrokeThickness = geometryNode.AttributeValue("StrokeThickness", "");
			if (!string.IsNullOrEmpty(rectangleStrokeThickness)) {
				double localStrokeThickness;
				if (Double.TryParse (rectangleStrokeThickness, NumberStyles.Any, CultureInfo.InvariantCulture, out localStrokeThickness)) {
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeThickness = " + localStrokeThickness.ToString(CultureInfo.InvariantCulture) + ";\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(Rectangle).Name + "::PreprocessorParseControl (): Argument 'StrokeThickness' with value '" + rectangleStrokeThickness + "' can't be parsed. Skip processing!");
				}
			}
			
			string rectangleStrokeLineJoin = geometryNode.AttributeValue("StrokeLineJoin", "");
			if (!string.IsNullOrEmpty(rectangleStrokeLineJoin)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeLineJoin = System.Windows.Media.LineJoinConverter.FromString(\"" + rectangleStrokeLineJoin + "\");\n";
			}
			
			string rectangleStrokeDashArray = geometryNode.AttributeValue("StrokeDashArray", "");
			if (!string.IsNullOrEmpty(rectangleStrokeDashArray)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeDashArray = System.Windows.Media.DoubleCollection.FromString (\"" + rectangleStrokeDashArray + "\");\n";
			}
			
			string rectangleFill = geometryNode.AttributeValue("Fill", "");
			if (!string.IsNullOrEmpty(rectangleFill)) {
				definitionCode += XrwXAML.XamlPreprocessorHelper.ParseBindableElementPropertyValue (definitionCodeIndent + "\t\t", instanceName, typeof(Rectangle).Name, "Fill", rectangleFill, namespaceDictionary) + "\n";
			}
			
			string rectangleMargin = geometryNode.AttributeValue("Margin", "");
			if (!string.IsNullOrEmpty(rectangleMargin)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Margin = (System.Windows.Thickness)((new System.Windows.ThicknessConverter ()).ConvertFrom (null, null, \"" + rectangleMargin + "\"));\n";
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
