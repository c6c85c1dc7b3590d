/*
 * Emits C# source that creates an ImageBrush and assigns it directly to the expression named by
 * parentInstanceName, so that name must be assignable, for example a field or property path. It
 * then emits optional assignments for ImageSource, Stretch, TileMode and Viewport, each only if
 * its attribute is non-empty. Every assignment is wrapped in its own null check of the brush. All
 * of this sits inside a branch that runs only when the parent expression is already non-null. No
 * child nodes are parsed, so nested elements under the brush produce no code.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using XrwXAML;

namespace System.Windows.Media
{
	public static class ImageBrushExtensions
	{
		public static void PreprocessorParseBrush (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode, ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode brushNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			if (string.IsNullOrEmpty(parentInstanceName)) {
				Console.WriteLine ("ERROR: " + typeof(ImageBrushExtensions).Name + "::PreprocessorParseBrush (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName)) {
				Console.WriteLine ("ERROR: " + typeof(ImageBrushExtensions).Name + "::PreprocessorParseBrush (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (brushNode == null ) {
				Console.WriteLine ("ERROR: " + typeof(ImageBrushExtensions).Name + "::PreprocessorParseBrush (): Argument 'brushNode' is null. Skip processing!");
				return;
			}

			// The extra tab is put before the given indent here, while the sibling generators
			// start with the indent itself.
			declarationCode += "\t" + declarationCodeIndent + "public System.Windows.Media.ImageBrush " + instanceName + ";\n";

			definitionCode += "\n" + definitionCodeIndent + "// Initialize ImageBrush '" + instanceName + "' - typically by an image path.\n";

			string attrImageSource = brushNode.AttributeValue ("ImageSource", "");
			string attrStretch     = brushNode.AttributeValue ("Stretch", "");
			string attrTileMode    = brushNode.AttributeValue ("TileMode", "");
			string attrViewport    = brushNode.AttributeValue ("Viewport", "");

			// Initialize ImageBrush by its main parameter: An image to be firnly used.
			definitionCode += "\n" + definitionCodeIndent + "// Initialize ImageBrush '" + instanceName + "'.\n";
			// The generated code replaces the parent's value only when that value is already
			// non-null. A parent that is still null falls through to the logged error at the end.
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new System.Windows.Media.ImageBrush ();\n";
			definitionCode += definitionCodeIndent + "\t" + parentInstanceName + " = " + instanceName + ";\n";

			// The image path is built at run time from the executing assembly's directory, a
			// separator and the attribute text. For example, an assembly in /app with ImageSource
			// "img/a.png" gives "/app/img/a.png", which is wrapped in a Uri and loaded as a
			// BitmapImage. Local names append instanceName directly, without a separator.
			if (!string.IsNullOrEmpty(attrImageSource)) {
				definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
				definitionCode += definitionCodeIndent + "\t{\n";
				definitionCode += definitionCodeIndent + "\t\tstring sourceImagePath" + instanceName + " = System.IO.Path.GetDirectoryName (System.Reflection.Assembly.GetExecutingAssembly().Location);\n";
				definitionCode += definitionCodeIndent + "\t\tsourceImagePath" + instanceName + " += System.IO.Path.DirectorySeparatorChar + \"" + attrImageSource + "\";\n";
				definitionCode += definitionCodeIndent + "\t\tSystem.Windows.Media.ImageSource sourceImage" + instanceName + " = new System.Windows.Media.Imaging.BitmapImage (new System.Uri (sourceImagePath" + instanceName + "));\n";
				definitionCode += definitionCodeIndent + "\t\tif (sourceImage" + instanceName + " != null)\n";
				definitionCode += definitionCodeIndent + "\t\t{\n";
				definitionCode += definitionCodeIndent + "\t\t\t" + instanceName + ".ImageSource = sourceImage" + instanceName + ";\n";
				definitionCode += definitionCodeIndent + "\t\t}\n";
				definitionCode += definitionCodeIndent + "\t}\n";
			}
			// Stretch receives the attribute text as a quoted string literal, with no converter
			// applied.
			if (!string.IsNullOrEmpty(attrStretch)) {
				definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
				definitionCode += definitionCodeIndent + "\t{\n";
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Stretch = \"" + attrStretch + "\";\n";
				definitionCode += definitionCodeIndent + "\t}\n";
			}
			// The TileMode text is parsed by TileModeConverter when the generated program runs,
			// not during preprocessing, so an unknown value fails only at run time.
			if (!string.IsNullOrEmpty(attrTileMode)) {
				definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
				definitionCode += definitionCodeIndent + "\t{\n";
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".TileMode = (System.Windows.Media.TileMode)(new System.Windows.Media.TileModeConverter()).ConvertFrom(\"" + attrTileMode + "\");\n";
				definitionCode += definitionCodeIndent + "\t}\n";
			}
			// The Viewport text, for example "0,0,1,1", is converted to a Rect by RectConverter at
			// run time.
			if (!string.IsNullOrEmpty(attrViewport)) {
				definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
				definitionCode += definitionCodeIndent + "\t{\n";
				definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".Viewport = (System.Windows.Rect)(new System.Windows.RectConverter()).ConvertFrom(\"" + attrViewport + "\");\n";
				definitionCode += definitionCodeIndent + "\t}\n";
			}
			definitionCode += definitionCodeIndent + "}\n";
			// This else pairs with the parent null check. Its message puts the parent's name where
			// a type name would go.
			definitionCode += definitionCodeIndent + "else\n";
			definitionCode += definitionCodeIndent + "\tSimpleLog.LogLine (TraceEventType.Error, \"ImageBrushExtensions.PreprocessorParseBrush (): \" +\n";
			definitionCode += definitionCodeIndent + "\t                   \"Expected a valid parent but found an unitialized parent of type '" + parentInstanceName + "'.\");\n";
		}
	}
}
