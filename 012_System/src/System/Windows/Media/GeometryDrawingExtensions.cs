/*
 * Emits C# source that creates a GeometryDrawing only when the parent is a DrawingGroup at run
 * time, and adds the drawing to the parent's Children. Inside that branch it emits code that sets
 * Geometry from path data and Brush from a color, using the node's attributes. Next the child
 * nodes are parsed into the same branch, and the branch is closed. Two fallback branches are then
 * emitted that log whether the parent had the wrong type or was null. The appends form one nested
 * if/else structure in the generated code, so their order cannot be changed without unbalancing
 * its braces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using XrwXAML;

namespace System.Windows.Media
{
	public static class GeometryDrawingExtensions
	{
		public static void PreprocessorParseGeometryDrawing (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode, ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode geometrydrawingNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			if (string.IsNullOrEmpty(parentInstanceName)) {
				Console.WriteLine ("ERROR: " + typeof(GeometryDrawingExtensions).Name + "::PreprocessorParseGeometryDrawing (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName)) {
				Console.WriteLine ("ERROR: " + typeof(GeometryDrawingExtensions).Name + "::PreprocessorParseGeometryDrawing (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (geometrydrawingNode == null ) {
				Console.WriteLine ("ERROR: " + typeof(GeometryDrawingExtensions).Name + "::PreprocessorParseGeometryDrawing (): Argument 'geometrydrawingNode' is null. Skip processing!");
				return;
			}

			declarationCode += declarationCodeIndent + "public GeometryDrawing " + instanceName + ";\n";

			// Initialize GeometryDrawing by general paramters.
			definitionCode += "\n" + definitionCodeIndent + "// Initialize GeometryDrawing '" + instanceName + "'.\n";
			// The brace opened after this test is closed only after the children are parsed, so
			// the children's generated code also runs only for a DrawingGroup parent.
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " as DrawingGroup != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new GeometryDrawing ();\n";
			// This inner block holds the attribute-driven assignments. It is closed just before
			// the children are parsed, so those assignments come before any child code.
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\t" + parentInstanceName + ".Children.Add (" + instanceName + ");\n";

			// Each attribute is read with an empty default. A missing or empty attribute fails the
			// IsNullOrEmpty tests below, and its emitted code is skipped.
			string attrGeometry   = geometrydrawingNode.AttributeValue ("Geometry", "");
			string attrPen        = geometrydrawingNode.AttributeValue ("Pen", "");
			string attrBrush      = geometrydrawingNode.AttributeValue ("Brush", "");

			// The emitted code wraps one empty PathFigure in a PathGeometry, assigns that geometry
			// to Geometry, and then lets TryParsePathData fill it through ref from the raw
			// attribute text, which is embedded as a string literal. Local names carry
			// instanceName as a suffix, so several drawings in one generated scope do not collide.
			if (!string.IsNullOrEmpty(attrGeometry)) {
				definitionCode += "\n" + definitionCodeIndent + "\t\tSystem.Windows.Media.PathFigure   drawingPathFigure_" + instanceName + " = new System.Windows.Media.PathFigure ();\n";
				definitionCode += definitionCodeIndent + "\t\tSystem.Windows.Media.PathGeometry drawingPathGeometry_" + instanceName + " = new System.Windows.Media.PathGeometry (new System.Windows.Media.PathFigure[] {drawingPathFigure_" + instanceName + "});\n";
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Geometry = drawingPathGeometry_" + instanceName + ";\n";
				definitionCode += definitionCodeIndent + "\t\tSystem.Windows.Media.PathGeometry.TryParsePathData (\"" + attrGeometry + "\", ref drawingPathGeometry_" + instanceName + ");\n";
			}

			if (string.IsNullOrEmpty(attrPen))
				attrPen = "null";
			else
				attrPen = "new System.Windows.Media.Pen ()";

			// Brush code is emitted only if TryParseHtmlColor succeeds. The generated converter
			// call then receives the parsed HtmlColor, not the raw attribute. If parsing fails,
			// only a console error is written, no Brush assignment is emitted, and generation
			// continues.
			if (!string.IsNullOrEmpty(attrBrush)) {
				string HtmlColor;
				if (XamlPreprocessorHelper.TryParseHtmlColor (attrBrush, out HtmlColor)) {
					definitionCode += "\n" + definitionCodeIndent + "\t\tTypeConverter drawingBrushTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Media.Brush));\n";
					definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Brush = (System.Windows.Media.Brush)drawingBrushTypeConverter_" + instanceName + ".ConvertFrom (\"" + HtmlColor + "\");\n";
				} else {
					Console.WriteLine ("ERROR: " + typeof(GeometryDrawingExtensions).Name + "::PreprocessorParseControl (): Argument 'Brush' with value '" + attrBrush + "' can't be parsed. Skip processing!");
				}
			}

			definitionCode += definitionCodeIndent + "\t}\n";

			// Children receive instanceName as their parent, with both indents one tab deeper.
			// Their code lands inside the DrawingGroup branch but after the inner null-check
			// block.
			XrwXAML.Application.PreprocessorParseChildClassInstances (instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent + "\t", definitionCodeIndent + "\t", geometrydrawingNode, namespaceDictionary, resourceDictionary);

			definitionCode += definitionCodeIndent + "}\n";
			// If the parent is non-null but not a DrawingGroup, the generated log reads its
			// run-time type name. The final else covers a null parent, so the message embeds only
			// the parent's name as literal text.
			definitionCode += definitionCodeIndent + "else if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\tSimpleLog.LogLine (TraceEventType.Error, \"GeometryDrawingExtensions.PreprocessorParseGeometryDrawing (): \" +\n";
			definitionCode += definitionCodeIndent + "\t                   \"Expected a parent of type 'DrawingGroup' but found a parent of type '\" + " + parentInstanceName + ".GetType().Name + \"'.\");\n";
			definitionCode += definitionCodeIndent + "else\n";
			definitionCode += definitionCodeIndent + "\tSimpleLog.LogLine (TraceEventType.Error, \"GeometryDrawingExtensions.PreprocessorParseGeometryDrawing (): \" +\n";
			definitionCode += definitionCodeIndent + "\t                   \"Expected a parent of type 'DrawingGroup' but found an unitialized parent '" + parentInstanceName + "'.\");\n";
		}
	}
}
