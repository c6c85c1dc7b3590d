/*
 * Turns one Ellipse element of a parsed XAML tree into C# source text for a generated class,
 * appending to three caller-owned strings rather than building an object. PreprocessorParseControl
 * first rejects an empty parent name, an empty instance name or a null node. It then adds a public
 * field declaration and a definition block that constructs the ellipse, attaches it to its parent
 * and sets properties read from the node's attributes. Some values are converted now (numbers,
 * stroke colour) and others are left to converters in the emitted code (origin, line join, dash
 * array, margin). Child elements go to the application-level preprocessor, so their code nests
 * inside this block before its braces close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using X11;

using XrwXAML;

namespace System.Windows.Shapes {
	
	/// <summary>
	/// Provides XAML preprocessing for a <see cref="System.Windows.Shapes.Ellipse"/>,
	/// which draws an ellipse.
	/// </summary>
	public class EllipseExtensions {
			
		#region Construction
		
		/// <summary>
		/// Default construction
		/// </summary>
		public EllipseExtensions() {}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Preprocesses a parsed XAML instance of 'Ellipse'.
		/// </summary>
		/// <param name="parentInstanceName">
		/// Name of the parent instance.
		/// </param>
		/// <param name="instanceName">
		/// Name of the instance of 'Ellipse'.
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
		/// XML node for parse of the Ellipse.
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
				// A failed precondition is only reported on the console, and the method returns
				// before touching any of the code strings, so the caller's output stays unchanged.
				Console.WriteLine ("ERROR: " + typeof(Ellipse).Name + "::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName)) {
				Console.WriteLine ("ERROR: " + typeof(Ellipse).Name + "::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (geometryNode == null) {
				Console.WriteLine ("ERROR: " + typeof(Ellipse).Name + "::PreprocessorParseControl (): Argument 'ellipsegeometryNode' is null. Skip processing!");
				return;
			}
			
			// Parse XML node
			string ellipseName = geometryNode.AttributeValue("x:Name", "");
			// A missing attribute reads as an empty string, which the following TryParse calls
			// reject.
			string ellipseWidth = geometryNode.AttributeValue("Width", "");
			string ellipseHeight = geometryNode.AttributeValue("Height", "");
			double realEllipseWidth = 0;
			// On a failed parse TryParse leaves 0, so a missing or non-numeric Width reaches the
			// emitted constructor as 0: Width="12.5" gives 12.5, Width="abc" gives 0.
			Double.TryParse (ellipseWidth, NumberStyles.Any, CultureInfo.InvariantCulture, out realEllipseWidth);
			double realEllipseHeight = 0;
			Double.TryParse (ellipseHeight, NumberStyles.Any, CultureInfo.InvariantCulture, out realEllipseHeight);
			
			// Create initialisation code parts
			
			declarationCode += "\t\t" + declarationCodeIndent + "public System.Windows.Shapes.Ellipse " + instanceName + ";\n";
			
			// The emitted code is wrapped in two guards, parent not null and new instance not
			// null; every later line up to the closing braces is written inside the inner guard,
			// which is why those lines carry two extra tabs.
			definitionCode += "\n" + definitionCodeIndent + "// Initialize Ellipse '" + instanceName + "'.\n";
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			// Sizes are formatted with the invariant culture, so the emitted literal always uses a
			// dot as decimal separator (12.5, never 12,5).
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new System.Windows.Shapes.Ellipse (" + realEllipseWidth.ToString(CultureInfo.InvariantCulture) + ", " + realEllipseHeight.ToString(CultureInfo.InvariantCulture) + ");\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\t// Register to parent (as child). This includes (re-)parenting for the ellipse.\n";
			// The emitted code attaches the ellipse only when the parent implements IAddChild;
			// otherwise the ellipse is still created but not added as a child.
			definitionCode += definitionCodeIndent + "\t\tif ((" + parentInstanceName + " as System.Windows.Markup.IAddChild) != null)\n";
			definitionCode += definitionCodeIndent + "\t\t{\n";
			definitionCode += definitionCodeIndent + "\t\t\t((System.Windows.Markup.IAddChild)" + parentInstanceName + ").AddChild (" + instanceName + ");\n";
			definitionCode += definitionCodeIndent + "\t\t}\n";
			// The emitted Name is the trimmed x:Name, or the instance name when x:Name is missing
			// or only white space; x:Name=" Dot " yields Name = "Dot".
			definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Name = \"" + (string.IsNullOrEmpty(ellipseName.Trim()) ? instanceName : ellipseName.Trim()) + "\";\n";
			// When the text does not parse, no assignment is emitted and the 0 passed to the
			// constructor is the only size given.
			if (Double.TryParse (ellipseWidth, NumberStyles.Any, CultureInfo.InvariantCulture, out realEllipseWidth)) {
				// After construction, Width and Height that parse are also assigned in invariant
				// form.
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Width = " + realEllipseWidth.ToString(CultureInfo.InvariantCulture) + ";\n";
			}
			if (Double.TryParse (ellipseHeight, NumberStyles.Any, CultureInfo.InvariantCulture, out realEllipseHeight)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Height = " + realEllipseHeight.ToString(CultureInfo.InvariantCulture) + ";\n";
			}

			// Get shape properties
			string ellipseRenderTransformOrigin = geometryNode.AttributeValue("RenderTransformOrigin", "");
			if (!string.IsNullOrEmpty(ellipseRenderTransformOrigin)) {
				// The converter variable is suffixed with the instance name so several shapes
				// emitting into one block declare distinct locals; the attribute text goes into
				// the emitted string literal unchanged and becomes a Point only when the generated
				// code runs.
				definitionCode += definitionCodeIndent + "\t\tTypeConverter renderTransformOriginTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Point));\n";
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".RenderTransformOrigin = (System.Windows.Point)renderTransformOriginTypeConverter_" + instanceName + ".ConvertFrom (\"" + ellipseRenderTransformOrigin + "\");\n";
			}
			
			// Fit child into Canvas
			string childReplacementCodeIndent = definitionCodeIndent + "\t\t";
			string childCanvasAlignment = null;
			// Canvas placement code is produced only when the XML parent element is named exactly
			// Canvas; PreprocessChildConstraints returns that code as text, and an empty result
			// adds nothing.
			if (geometryNode.ParentNode.Name == "Canvas") {
				childCanvasAlignment = System.Windows.Controls.Canvas.PreprocessChildConstraints (childReplacementCodeIndent, parentInstanceName, instanceName, geometryNode);
				definitionCode += (!string.IsNullOrEmpty(childCanvasAlignment) ? childCanvasAlignment + "\n" : "");
			}
			
			// Process Shape properties
			string ellipseStroke = geometryNode.AttributeValue("Stroke", "");
			if (!string.IsNullOrEmpty(ellipseStroke)) {
				string hexStroke;
				// The colour is converted now and only the converted text is emitted; an
				// unparsable colour is just logged, so no Stroke line appears while the remaining
				// attributes are still processed.
				if (XrwXAML.XamlPreprocessorHelper.TryParseHtmlColor (ellipseStroke, out hexStroke)) {
					definitionCode += definitionCodeIndent + "\t\tTypeConverter strokeBrushTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Media.Brush));\n";
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Stroke = (System.Windows.Media.Brush)strokeBrushTypeConverter_" + instanceName + ".ConvertFrom (\"" + hexStroke + "\");\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(Ellipse).Name + "::PreprocessorParseControl (): Argument 'Stroke' with value '" + ellipseStroke + "' can't be parsed. Skip processing!");
				}
			}
			
			string ellipseStrokeThickness = geometryNode.AttributeValue("StrokeThickness", "");
			if (!string.IsNullOrEmpty(ellipseStrokeThickness)) {
				double localStrokeThickness;
				// StrokeThickness is validated now and written as an invariant literal, e.g.
				// "2.50" becomes 2.5; a bad value is logged and skipped like Stroke.
				if (Double.TryParse (ellipseStrokeThickness, NumberStyles.Any, CultureInfo.InvariantCulture, out localStrokeThickness)) {
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeThickness = " + localStrokeThickness.ToString(CultureInfo.InvariantCulture) + ";\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(Ellipse).Name + "::PreprocessorParseControl (): Argument 'StrokeThickness' with value '" + ellipseStrokeThickness + "' can't be parsed. Skip processing!");
				}
			}
			
			string ellipseStrokeLineJoin = geometryNode.AttributeValue("StrokeLineJoin", "");
			if (!string.IsNullOrEmpty(ellipseStrokeLineJoin)) {
				// Line join and dash array are not checked here: their text is placed in the
				// emitted code and parsed by FromString only when the generated code runs.
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeLineJoin = System.Windows.Media.LineJoinConverter.FromString(\"" + ellipseStrokeLineJoin + "\");\n";
			}
			
			string ellipseStrokeDashArray= geometryNode.AttributeValue("StrokeDashArray", "");
			if (!string.IsNullOrEmpty(ellipseStrokeDashArray)) {
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".StrokeDashArray = System.Windows.Media.DoubleCollection.FromString (\"" + ellipseStrokeDashArray + "\");\n";
			}
			
			string ellipseFill = geometryNode.AttributeValue("Fill", "");
			if (!string.IsNullOrEmpty(ellipseFill)) {
				// Building the Fill code is left to the helper, which receives the namespace
				// dictionary and returns the code text; a newline is appended after it.
				definitionCode += XrwXAML.XamlPreprocessorHelper.ParseBindableElementPropertyValue (definitionCodeIndent + "\t\t", instanceName, typeof(Ellipse).Name, "Fill", ellipseFill, namespaceDictionary) + "\n";
			}
			
			string ellipseMargin = geometryNode.AttributeValue("Margin", "");
			if (!string.IsNullOrEmpty(ellipseMargin)) {
				// Like the origin, Margin is converted by a ThicknessConverter only when the
				// generated code runs.
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Margin = (System.Windows.Thickness)((new System.Windows.ThicknessConverter ()).ConvertFrom (null, null, \"" + ellipseMargin + "\"));\n";
			}
			
			// Process child class instances (Control)
			XrwXAML.Application.PreprocessorParseChildClassInstances (instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent + "\t\t", geometryNode, namespaceDictionary, resourceDictionary);
			
			// Finish initialisation code parts
			definitionCode += definitionCodeIndent + "\t}\n";
			// These braces close the two guards opened at the start; closing them after the child
			// preprocessing, which runs with this instance as parent and two extra tabs, keeps the
			// children's code inside the instance guard.
			definitionCode += definitionCodeIndent + "}\n";
		}
		
		#endregion
	}
}
