using System;
using System.Collections.Generic;
using System.Xml;

namespace System.Windows.Controls
{
	/// <summary>
	/// XAML preprocessing of an <see cref="Image"/>: an object element whose 'Source' may name an
	/// image file, which is loaded from the folder of the program.
	/// </summary>
	public static class ImageExtensions
	{
		/// <summary>
		/// Preprocessor parsing: parse an 'Image' element as an object element; a 'Source' that is
		/// a path ("Images/exit16.bmp", relative to the folder of the program's assembly) becomes a
		/// bitmap image loaded at run time, a resource ("{DynamicResource Untouched}") is set as
		/// every other attribute.
		/// </summary>
		/// <param name="parentInstanceName">The name of the parent instance (or parent property).</param>
		/// <param name="instanceName">The name of the image instance.</param>
		/// <param name="declarationCode">Receives the field declarations.</param>
		/// <param name="definitionCode">Receives the code that builds the elements.</param>
		/// <param name="initializationCode">Receives the code that runs after the elements are arranged and rendered.</param>
		/// <param name="declarationCodeIndent">The additional indent of the field declarations.</param>
		/// <param name="definitionCodeIndent">The indent of the generated statements.</param>
		/// <param name="imageNode">The 'Image' element.</param>
		/// <param name="namespaceDictionary">The namespaces of the XAML file.</param>
		/// <param name="resourceDictionary">The resources of the XAML file.</param>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode,
		                                             ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode imageNode,
		                                             Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			if (String.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: " + typeof (ImageExtensions).Name + "::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (imageNode == null)
			{
				Console.WriteLine ("ERROR: " + typeof (ImageExtensions).Name + "::PreprocessorParseControl (): Argument 'imageNode' is null. Skip processing!");
				return;
			}

			string source = imageNode.AttributeValue ("Source", "").Trim ();
			bool sourceIsPath = (source.Length > 0 && !source.StartsWith ("{"));
			XrwXAML.Application.PreprocessorParseObjectElement (parentInstanceName, instanceName, "System.Windows.Controls.Image", ref declarationCode, ref definitionCode,
			                                                    ref initializationCode, declarationCodeIndent, definitionCodeIndent, imageNode, namespaceDictionary,
			                                                    resourceDictionary, (sourceIsPath ? new string[] { "Source" } : null));
			if (!sourceIsPath)
				return;

			string escapedSource = XrwXAML.XamlPreprocessorHelper.EscapeString (source);
			definitionCode += "\n" + definitionCodeIndent + "// Load the source '" + escapedSource + "' of Image '" + instanceName + "'.\n";
			definitionCode += definitionCodeIndent + "if (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += XrwXAML.XamlPreprocessorHelper.TryCode (definitionCodeIndent + "\t", null, null, "imageException",
			                                                          "Can't load the source '" + escapedSource + "' of Image '" + instanceName + "'",
			                                                          "string " + instanceName + "SourcePath = System.IO.Path.Combine (System.IO.Path.GetDirectoryName (" +
			                                                          "System.Reflection.Assembly.GetExecutingAssembly ().Location), \"" + escapedSource + "\")",
			                                                          instanceName + ".Source = new System.Windows.Media.Imaging.BitmapImage (new System.Uri (" + instanceName + "SourcePath))") + "\n";
			definitionCode += definitionCodeIndent + "}\n";
		}
	}
}
