/*
 * Routes a transform element to the generator for its kind. It compares the node's Name, which is
 * case-sensitive and includes any namespace prefix, with five fixed element names. TransformGroup
 * goes to TransformGroupExtensions, and the four simple transforms each go to their own method on
 * MatrixTransform. Every argument is passed through unchanged, so the chosen generator decides how
 * the parent is used and where code is appended. Any other element name falls through the switch
 * without output or message, leaving the ref strings as they were.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace System.Windows.Media
{
	public static class TransformExtensions
	{
		public static void PreprocessorParseTransform (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode, ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode transformNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			// The guards print to the console and return before dispatching, so no generator is
			// called on empty names or a null node.
			if (string.IsNullOrEmpty(parentInstanceName)) {
				Console.WriteLine ("ERROR: " + typeof(TransformExtensions).Name + "::PreprocessorParseTransformGroup (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName)) {
				Console.WriteLine ("ERROR: " + typeof(TransformExtensions).Name + "::PreprocessorParseTransformGroup (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (transformNode == null ) {
				Console.WriteLine ("ERROR: " + typeof(TransformExtensions).Name + "::PreprocessorParseTransformGroup (): Argument 'transformNode' is null. Skip processing!");
				return;
			}

			// A prefixed name such as "x:TranslateTransform" matches no case and is silently
			// skipped.
			switch (transformNode.Name) {
				case "TransformGroup":
					TransformGroupExtensions.PreprocessorParseTransformGroup (parentInstanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent, transformNode, namespaceDictionary, resourceDictionary);
					break;
				case "TranslateTransform":
					MatrixTransform.PreprocessorParseTranslate (parentInstanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent, transformNode, namespaceDictionary, resourceDictionary);
					break;
				case "ScaleTransform":
					MatrixTransform.PreprocessorParseScale (parentInstanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent, transformNode, namespaceDictionary, resourceDictionary);
					break;
				case "RotateTransform":
					MatrixTransform.PreprocessorParseRotate (parentInstanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent, transformNode, namespaceDictionary, resourceDictionary);
					break;
				case "MatrixTransform":
					MatrixTransform.PreprocessorParseMatrix (parentInstanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent, transformNode, namespaceDictionary, resourceDictionary);
					break;
			}
		}
	}
}
