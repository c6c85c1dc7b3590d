/*
 * Emits C# source that creates a RectangleGeometry and attaches it to the parent. If the parent is
 * a GeometryDrawing the geometry becomes its Geometry, and if the parent is a GeometryGroup it is
 * added as a child. Type tests use only the part of the parent name before the first dot. The Rect
 * attribute is optionally applied through RectConverter. Fallback branches log an unexpected
 * parent type or a null parent. No child nodes are parsed.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using XrwXAML;

namespace System.Windows.Media
{
	public static class RectangleGeometryExtensions
	{
		public static void PreprocessorParseGeometry (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode, ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode geometryNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			if (string.IsNullOrEmpty(parentInstanceName)) {
				Console.WriteLine ("ERROR: " + typeof(RectangleGeometryExtensions).Name + "::PreprocessorParseGeometry (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName)) {
				Console.WriteLine ("ERROR: " + typeof(RectangleGeometryExtensions).Name + "::PreprocessorParseGeometry (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (geometryNode == null ) {
				Console.WriteLine ("ERROR: " + typeof(RectangleGeometryExtensions).Name + "::PreprocessorParseGeometry (): Argument 'geometryNode' is null. Skip processing!");
				return;
			}

			declarationCode += declarationCodeIndent + "public RectangleGeometry " + instanceName + ";\n";

			// Initialize RectangleGeometry by general paramters.
			definitionCode += "\n" + definitionCodeIndent + "// Initialize RectangleGeometry '" + instanceName + "'.\n";
			// Only the first dot-separated segment is tested. For example, "drawing1.Geometry"
			// yields "drawing1", and a name without a dot is used whole. The emitted casts go
			// through object so that the as-tests compile whatever the parent's declared type is.
			string[] strParentInstanceName = parentInstanceName.Split('.');
			definitionCode += definitionCodeIndent + "if (" + strParentInstanceName[0] + " != null &&\n";
			definitionCode += definitionCodeIndent + "\t(((object)" + strParentInstanceName[0] + ") as GeometryDrawing != null ||\n";
			definitionCode += definitionCodeIndent + "\t ((object)" + strParentInstanceName[0] + ") as GeometryGroup   != null))\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new RectangleGeometry ();\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			// A GeometryDrawing parent has its Geometry replaced, so a later rectangle overwrites
			// an earlier one. A GeometryGroup parent gets AddChild, so several rectangles
			// accumulate.
			definitionCode += definitionCodeIndent + "\t\tif (((object)" + strParentInstanceName[0] + ") as GeometryDrawing != null)\n";
			definitionCode += definitionCodeIndent + "\t\t\t(((object)" + strParentInstanceName[0] + ") as GeometryDrawing).Geometry = " + instanceName + ";\n";
			definitionCode += definitionCodeIndent + "\t\telse if (((object)" + strParentInstanceName[0] + ") as GeometryGroup != null)\n";
			definitionCode += definitionCodeIndent + "\t\t\t(((object)" + strParentInstanceName[0] + ") as GeometryGroup).AddChild (" + instanceName + ");\n";
			definitionCode += definitionCodeIndent + "\t}\n";

			string attrRect = geometryNode.AttributeValue ("Rect", "");

			// The Rect text, for example "0,0,100,50", is converted by RectConverter when the
			// generated program runs.
			if (!string.IsNullOrEmpty(attrRect)) {
				definitionCode += "\n" + definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
				definitionCode += definitionCodeIndent + "\t{\n";
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Rect = (System.Windows.Rect)(new System.Windows.RectConverter()).ConvertFrom(\"" + attrRect + "\");\n";
				definitionCode += definitionCodeIndent + "\t}\n";
			}

			// The fallback branches use the full parent name, not its first segment. For a dotted
			// name they therefore test and describe the member rather than the object the type
			// test looked at.
			definitionCode += definitionCodeIndent + "}\n";
			definitionCode += definitionCodeIndent + "else if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\tSimpleLog.LogLine (TraceEventType.Error, \"RectangleGeometryExtensions.PreprocessorParseGeometry (): \" +\n";
			definitionCode += definitionCodeIndent + "\t                   \"Expected a parent of type 'GeometryDrawing' or 'GeometryGroup' but found a parent of type '\" + " + parentInstanceName + ".GetType().Name + \"'.\");\n";
			definitionCode += definitionCodeIndent + "else\n";
			definitionCode += definitionCodeIndent + "\tSimpleLog.LogLine (TraceEventType.Error, \"RectangleGeometryExtensions.PreprocessorParseGeometry (): \" +\n";
			definitionCode += definitionCodeIndent + "\t                   \"Expected a parent of type 'GeometryDrawing' or 'GeometryGroup' but found an unitialized parent '" + parentInstanceName + "'.\");\n";
		}
	}
}
