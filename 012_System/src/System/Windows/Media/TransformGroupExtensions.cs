/*
 * Emits C# source that creates a TransformGroup and stores it into the parent expression, but only
 * when the parent already holds a non-null Transform at run time. The nested transform elements
 * are then parsed inside that same branch. They receive the parent's name rather than the group's,
 * so their generated code addresses the parent expression, which by then refers to the new group.
 * Fallback branches log a wrong parent type or a null parent. The brace opened before the children
 * is closed only after they are parsed, so the order of appends must stay as it is.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace System.Windows.Media
{
	public static class TransformGroupExtensions
	{
		public static void PreprocessorParseTransformGroup (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode, ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode transformGroupNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			if (string.IsNullOrEmpty(parentInstanceName)) {
				Console.WriteLine ("ERROR: " + typeof(TransformGroupExtensions).Name + "::PreprocessorParseTransformGroup (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty(instanceName)) {
				Console.WriteLine ("ERROR: " + typeof(TransformGroupExtensions).Name + "::PreprocessorParseTransformGroup (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (transformGroupNode == null ) {
				Console.WriteLine ("ERROR: " + typeof(TransformGroupExtensions).Name + "::PreprocessorParseTransformGroup (): Argument 'transformGroupNode' is null. Skip processing!");
				return;
			}

			// Simple solution by intemediate variable and simultaneous deeper transformation localy in children.
			// Asymetric TransformGroup implementation declares and defines intermediately stored simple transformations here and nested transformations are declared and defined in children.
			declarationCode += declarationCodeIndent + "public TransformGroup " + instanceName + ";\n";

			// The emitted comment names the parent, not the new group instance.
			definitionCode += "\n" + definitionCodeIndent + "// Initialize TransformGroup '" + parentInstanceName + "' by a group of simple transformations.\n";
			// The test passes only for a non-null value that is a Transform. A null parent goes to
			// the final else branch, and any other type goes to the else-if branch.
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " as System.Windows.Media.Transform != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new System.Windows.Media.TransformGroup ();\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += definitionCodeIndent + "\t\t" + parentInstanceName + " = " + instanceName + ";\n";
			definitionCode += definitionCodeIndent + "\t}\n";

			// Recursively process child items.
			XrwXAML.Application.PreprocessorParseChildClassInstances (parentInstanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent + "\t", definitionCodeIndent + "\t", transformGroupNode, namespaceDictionary, resourceDictionary);

			// This brace closes the Transform branch after all child code. The else-if reads the
			// parent's run-time type name, while the final else embeds only its name as text.
			definitionCode += definitionCodeIndent + "}\n";
			definitionCode += definitionCodeIndent + "else if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\tSimpleLog.LogLine (TraceEventType.Error, \"TransformGroup.PreprocessorParseTransformGroup (): \" +\n";
			definitionCode += definitionCodeIndent + "\t                   \"Expected a parent of type 'Transform' but found a parent of type '\" + " + parentInstanceName + ".GetType().Name + \"'.\");\n";
			definitionCode += definitionCodeIndent + "else\n";
			definitionCode += definitionCodeIndent + "\tSimpleLog.LogLine (TraceEventType.Error, \"TransformGroup.PreprocessorParseTransformGroup (): \" +\n";
			definitionCode += definitionCodeIndent + "\t                   \"Expected a parent of type 'Transform' but found an unitialized parent '" + parentInstanceName + "'.\");\n";
		}
	}
}
