/*
 * Turns one Path element of a parsed XAML tree into C# source text, appending a public field
 * declaration and a guarded definition block to caller-owned strings. After the same precondition
 * checks as the ellipse preprocessor, it emits code that constructs the path from its parent,
 * attaches it, names it and applies the Data attribute to the path's geometry when the generated
 * code runs. Further attributes become assignments: some are validated now and some are passed to
 * runtime converters. Child elements are preprocessed into the inner block before it is closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using X11;

namespace System.Windows.Shapes {
	
	/// <summary>
	/// Provides XAML preprocessing for a <see cref="System.Windows.Shapes.Path"/>,
	/// which draws a series of connected lines and curves.
	/// </summary>
	public class PathExtensions {
			
		#region Construction
		
		/// <summary>
		/// Default construction
		/// </summary>
		public PathExtensions() {}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Preprocesses a parsed XAML instance of 'Path'.
		/// </summary>
		/// <param name="parentInstanceName">
		/// Name of the parent instance.
		/// </param>
		/// <param name="instanceName">
		/// Name of the instance of 'Path'.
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
		/// XML node for parse of the Path.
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
				// A failed precondition is only logged, and the method returns before any of the
				// code strings are changed.
				Console.WriteLine ("ERROR: " + typeof(Path).Name + "::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName)) {
				Console.WriteLine ("ERROR: " + typeof(Path).Name + "::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (geometryNode == null) {
				Console.WriteLine ("ERROR: " + typeof(Path).Name + "::PreprocessorParseControl (): Argument 'pathgeometryNode' is null. Skip processing!");
				return;
			}
			
			// Parse XML node
			string pathName = geometryNode.AttributeValue("x:Name", "");
			string pathWidth = geometryNode.AttributeValue("Width", "");
			string pathHeight = geometryNode.AttributeValue("Height", "");
			// Data is kept as raw text; it is not checked here but placed in the emitted
			// TryParsePathData call.
			string pathData = geometryNode.AttributeValue("Data", "");
			
			// Create initialisation code parts
			
			declarationCode += "\t\t" + declarationCodeIndent + "public System.Windows.Shapes.Path " + instanceName + ";\n";
			
			definitionCode += "\n" + definitionCodeIndent + "// Initialize Path '" + instanceName + "'.\n";
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			// The constructor receives the parent instance and no size; any size comes only from
			// the Width and Height assignments below.
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new System.Windows.Shapes.Path (" + parentInstanceName + ");\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			// Attachment as a child happens in the emitted code only when the parent implements
			// IAddChild.
			definitionCode += definitionCodeIndent + "\t\tif ((" + parentInstanceName + " as System.Windows.Markup.IAddChild) != null)\n";
			definitionCode += definitionCodeIndent + "\t\t{\n";
			definitionCode += definitionCodeIndent + "\t\t\t((System.Windows.Markup.IAddChild)" + parentInstanceName + ").AddChild (" + instanceName + ");\n";
			definitionCode += definitionCodeIndent + "\t\t}\n";
			// The emitted Name is the trimmed x:Name, or the instance name when x:Name is missing
			// or blank.
			definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Name = \"" + (string.IsNullOrEmpty(pathName.Trim()) ? instanceName : pathName.Trim()) + "\";\n";
			// The emitted code takes the path's current Geometry as a PathGeometry and lets
			// TryParsePathData fill it through the ref argument; Geometry is reassigned only when
			// parsing reports success, so an unparsable Data string leaves Geometry unchanged.
			definitionCode += definitionCodeIndent + "\t\tSystem.Windows.Media.PathGeometry " + instanceName + "_PathGeometry = " + instanceName + ".Geometry as System.Windows.Media.PathGeometry;\n";
			definitionCode += definitionCodeIndent + "\t\tif (System.Windows.Media.PathGeometry.TryParsePathData (\"" + pathData + "\", ref " + instanceName + "_PathGeometry) == true)\n";
			definitionCode += definitionCodeIndent + "\t\t\t" + instanceName + ".Geometry = " + instanceName + "_PathGeometry;\n";
			// Width and Height that parse are emitted in invariant form.
			if (Double.TryParse (pathWidth, NumberStyles.Any, CultureInfo.InvariantCulture, out double realPathWidth)) {
				// A missing or non-numeric Width emits no line at all, so the generated code never
				// sets Width; Width="80" gives ".Width = 80;".
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Width = " + realPathWidth.ToString(CultureInfo.InvariantCulture) + ";\n";
			}
			if (Double.TryParse (pathHeight, NumberStyles.Any, CultureInfo.InvariantCulture, out double realPathHeight)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Height = " + realPathHeight.ToString(CultureInfo.InvariantCulture) + ";\n";
			}

			// Get shape properties
			string pathRenderTransformOrigin = geometryNode.AttributeValue("RenderTransformOrigin", "");
			if (!string.IsNullOrEmpty(pathRenderTransformOrigin)) {
				// The converter local is suffixed with the instance name so several shapes in one
				// block declare distinct names; the origin text is converted to a Point only when
				// the generated code runs.
				definitionCode += definitionCodeIndent + "\t\tTypeConverter renderTransformOriginTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Point));\n";
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".RenderTransformOrigin = (System.Windows.Point)renderTransformOriginTypeConverter_" + instanceName + ".ConvertFrom (\"" + pathRenderTransformOrigin + "\");\n";
			}
			
			// Fit child into Canvas
			string childReplacementCodeIndent = definitionCodeIndent + "\t\t";
			string childCanvasAlignment = null;
			// Canvas placement code is added only when the XML parent element is named exactly
			// Canvas, and only when PreprocessChildConstraints returns non-empty text.
			if (geometryNode.ParentNode.Name == "Canvas") {
				childCanvasAlignment = System.Windows.Controls.Canvas.PreprocessChildConstraints (childReplacementCodeIndent, parentInstanceName, instanceName, geometryNode);
				definitionCode += (!string.IsNullOrEmpty(childCanvasAlignment) ? childCanvasAlignment + "\n" : "");
			}
			
			// Process Shape properties
			string pathStroke = geometryNode.AttributeValue("Stroke", "");
			if (!string.IsNullOrEmpty(pathStroke)) {
				string hexStroke;
				// The colour is converted now; if it cannot be parsed, the error is logged, no
				// Stroke line is emitted, and processing continues with the next attribute.
				if (XrwXAML.XamlPreprocessorHelper.TryParseHtmlColor (pathStroke, out hexStroke)) {
					definitionCode += definitionCodeIndent + "\t\tTypeConverter strokeBrushTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Media.Brush));\n";
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Stroke = (System.Windows.Media.Brush)strokeBrushTypeConverter_" + instanceName + ".ConvertFrom (\"" + hexStroke + "\");\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(Path).Name + "::PreprocessorParseControl (): Argument 'Stroke' with value '" + pathStroke + "' can't be parsed. Skip processing!");
				}
			}
			
			string pathStrokeThickness = geometryNode.AttributeValue("StrokeThickness", "");
			if (!string.IsNullOrEmpty(pathStrokeThickness)) {
				double localStrokeThickness;
				// StrokeThickness is validated now and written in invariant form, e.g. "1.50"
				// becomes 1.5; an invalid value is logged and skipped.
				if (Double.TryParse (pathStrokeThickness, NumberStyles.Any, CultureInfo.InvariantCulture, out localStrokeThickness)) {
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeThickness = " + localStrokeThickness.ToString(CultureInfo.InvariantCulture) + ";\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(Path).Name + "::PreprocessorParseControl (): Argument 'StrokeThickness' with value '" + pathStrokeThickness + "' can't be parsed. Skip processing!");
				}
			}
			
			string pathStrokeLineJoin = geometryNode.AttributeValue("StrokeLineJoin", "");
			if (!string.IsNullOrEmpty(pathStrokeLineJoin)) {
				// Line join and dash array text is emitted unchecked and parsed by FromString only
				// when the generated code runs.
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeLineJoin = System.Windows.Media.LineJoinConverter.FromString(\"" + pathStrokeLineJoin + "\");\n";
			}
			
			string pathStrokeDashArray= geometryNode.AttributeValue("StrokeDashArray", "");
			if (!string.IsNullOrEmpty(pathStrokeDashArray)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeDashArray = System.Windows.Media.DoubleCollection.FromString (\"" + pathStrokeDashArray + "\");\n";
			}
			
			string pathFill = geometryNode.AttributeValue("Fill", "");
			if (!string.IsNullOrEmpty(pathFill)) {
				// The helper returns the complete Fill code for this instance, resolved with the
				// namespace dictionary; a newline is appended after it.
				definitionCode += XrwXAML.XamlPreprocessorHelper.ParseBindableElementPropertyValue (definitionCodeIndent + "\t\t", instanceName, typeof(Path).Name, "Fill", pathFill, namespaceDictionary) + "\n";
			}
			
			string pathMargin = geometryNode.AttributeValue("Margin", "");
			if (!string.IsNullOrEmpty(pathMargin)) {
				// The margin text is handed to a ThicknessConverter in the emitted code, so it is
				// converted only at run time.
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Margin = (System.Windows.Thickness)((new System.Windows.ThicknessConverter ()).ConvertFrom (null, null, \"" + pathMargin + "\"));\n";
			}
			
			// Process child class instances (Control)
			XrwXAML.Application.PreprocessorParseChildClassInstances (instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent + "\t\t", geometryNode, namespaceDictionary, resourceDictionary);
			
			// Finish initialisation code parts
			definitionCode += definitionCodeIndent + "\t}\n";
			// These braces close the two guards opened at the start; they come after the child
			// preprocessing so the children's code, indented two extra tabs, stays inside the
			// instance guard.
			definitionCode += definitionCodeIndent + "}\n";
		}
		
		#endregion
	}
}
