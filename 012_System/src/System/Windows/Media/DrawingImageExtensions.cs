/*
 * Produces C# source text, not objects, for a DrawingImage element of a XAML tree. It appends a
 * public field declaration to declarationCode and a construction statement to definitionCode. It
 * then passes the element's children to XrwXAML.Application.PreprocessorParseChildClassInstances
 * with the new instance as their parent. The order matters because the children's code is appended
 * after the construction statement.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace System.Windows.Media
{
	public static class DrawingImageExtensions
	{
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode, ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode drawingimageNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			// Each guard prints to the console and returns before anything is appended, so on bad
			// input all three ref strings stay unchanged. parentInstanceName is checked here but
			// never written into the emitted code.
			if (string.IsNullOrEmpty(parentInstanceName)) {
				Console.WriteLine ("ERROR: " + typeof(DrawingImageExtensions).Name + "::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName)) {
				Console.WriteLine ("ERROR: " + typeof(DrawingImageExtensions).Name + "::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (drawingimageNode == null ) {
				Console.WriteLine ("ERROR: " + typeof(DrawingImageExtensions).Name + "::PreprocessorParseControl (): Argument 'drawingimageNode' is null. Skip processing!");
				return;
			}

			declarationCode += declarationCodeIndent + "public DrawingImage " + instanceName + ";\n";

			definitionCode += definitionCodeIndent + "\t// From: DrawingImage.PreprocessorParseControl (...)\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new DrawingImage ();\n";

			// Children get the declaration indent one tab deeper but the same definition indent,
			// and they receive instanceName as their parent name.
			XrwXAML.Application.PreprocessorParseChildClassInstances (instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent + "\t", definitionCodeIndent, drawingimageNode, namespaceDictionary, resourceDictionary);
		}
	}
}
