/*
 * Walks a folder tree and turns every .xaml file into a C# partial class source written next to
 * it. Main picks the start folder from a path= argument or the current directory,
 * PreProcessXamlFolder recurses depth first, and PreProcessXamlFile does the generation.
 * PreProcessXamlFile reads the class and namespace from the root's x:Class, the prefixes from its
 * xmlns attributes and the resources from a *.Resources child, then has the XrwXAML.Application
 * preprocessor methods fill code fragments. The fragments are joined in a fixed order into one
 * string. Problems are printed to the console, and the file is then skipped without output.
 */
using System;
using System.IO;
using System.Text;

using System.Xml;
using System.Collections.Generic;

using Xrw;
using XrwXAML;

namespace XamlPreprozessor
{
	class MainClass
	{
		///<summary>Commandline parameters.
		///
		/// path= : Starting path, that should be preprocessed.
		///</summary>
		public static void Main (string [] args)
		{
			// Stays null until an argument starting with path= is seen; if several arguments carry
			// it, the last one wins.
			string sourcePath = null;

			if (args.Length > 0)
			{
				foreach (string arg in args)
				{
					// Starting path, that should be preprocessed.
					if (arg.Trim().StartsWith("path=")) {
						// Replace strips every occurrence of "path=", so "path=/src" gives "/src".
						sourcePath = arg.Trim().Replace("path=","");
					}
				}

				// The usage text is printed only when arguments exist but none gives a non-empty
				// path; execution still continues with the current directory.
				if (string.IsNullOrEmpty(sourcePath)) {
					Console.WriteLine ("USAGE: XamlPreprocessor.exe path=<folder-path to preprocess contained XAML files>");
				}
			}
			if (string.IsNullOrEmpty(sourcePath)) {
				sourcePath = Directory.GetCurrentDirectory();
			}

			// A missing folder only prints an error, and nothing is processed.
			if (!Directory.Exists(sourcePath))
			{
			Console.WriteLine ("ERROR: XamlPreprocessor: Folder '" + sourcePath + "' doesn't exist!");
			} else {
				PreProcessXamlFolder(sourcePath);
			}
		}
		
		
		///<summary>XAML pre-processing the complete givn folder and subfolders.
		///
		/// folderPath: Folder to precprocess with all XAML files contained (including subfolders).
		///</summary>
		public static void PreProcessXamlFolder(string folderPath)
		{
			Console.WriteLine("VERBOSE: XamlPreprocessor: Processing folder '" + folderPath + "'.");
			
			// Files of this folder are handled before any subfolder, giving a depth-first walk.
			DirectoryInfo rootDir = new DirectoryInfo (folderPath);
			FileInfo[] files = rootDir.GetFiles ();
			foreach (FileInfo potentialFile in files) {
				// Precrocess XAML files only.
				if (potentialFile.Name.EndsWith (".xaml")) {
					PreProcessXamlFile (potentialFile);
				}
			}
			{
				// Process subdirectories.
				DirectoryInfo[] dirs = rootDir.GetDirectories();
				foreach (DirectoryInfo dir in dirs) {
					// Each subdirectory is recursed by its full path with no depth limit.
					PreProcessXamlFolder (dir.FullName);
				}
			}
		}
		
		///<summary>XAML pre-processing the given file.
		///
		/// potentialFile: XAML file to preprocess.
		///</summary>
		public static void PreProcessXamlFile (FileInfo potentialFile)
		{
			Console.WriteLine ("VERBOSE: " + typeof(MainClass).Name + "::PreProcessXamlFile (): Found XAML file '" + potentialFile.Name + "' to preprocess.");

			XmlDocument xmlDocument = new XmlDocument ();
			// Load throws on malformed XML, and nothing here catches it, so the exception leaves
			// Main and stops the whole run.
			xmlDocument.Load (potentialFile.FullName);
			// Accumulates the generated source; the namespace line, the classes and the method
			// bodies are appended below in output order.
			string use = @"// Generated partial class file.
// Generator: XamlPreprozessor V. 0.1
// ATTENTION:Any manual change will be overridden!

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using Microsoft.Win32;

using X11;
using Xrw;
using XrwXAML;

";
			// Collects the closing braces, each prepended as nesting grows, and is written after
			// use so the braces close innermost first.
			string classEnds = "";
			// The last child of the document is taken as the root, which skips a leading XML
			// declaration or comment; a node after the root element would be taken instead.
			XmlNode xamlRoot = xmlDocument.ChildNodes [xmlDocument.ChildNodes.Count - 1];
			if (xamlRoot != null) {
				XmlAttribute classAttribute = xamlRoot.Attributes == null || xamlRoot.Attributes["x:Class"] == null ? null : xamlRoot.Attributes ["x:Class"];
				if (classAttribute == null || string.IsNullOrEmpty(classAttribute.Value)) {
					Console.WriteLine ("ERROR: " + typeof(MainClass).Name + "::PreProcessXamlFile (): XAML file '" + potentialFile.Name + "' is missing the root node's class name in attribute 'x:Class'.");
					return;
				}
				string className = classAttribute.Value;
				string namespaceName = "";
				// Splits at the last dot, e.g. "My.App.MainWindow" gives namespace "My.App" and
				// class "MainWindow"; without a dot the namespace stays empty and the file is
				// rejected below.
				if (className.LastIndexOf ('.') > 0) {
					namespaceName = className.Substring (0, className.LastIndexOf ('.'));
					className = className.Substring (className.LastIndexOf ('.') + 1);
				}
				if (!string.IsNullOrEmpty(namespaceName)) {
					use += "namespace " + namespaceName + "\n";
					use += "{\n";
					classEnds = "\n}" + classEnds;
				} else {
					Console.WriteLine ("ERROR: " + typeof(MainClass).Name + "::PreProcessXamlFile (): XAML file '" + potentialFile.Name + "' is missing the root node's namespace name in attribute 'x:Class'.");
					return;
				}
			
				if (string.IsNullOrEmpty(namespaceName)) {
					Console.WriteLine ("ERROR: " + typeof(MainClass).Name + "::PreProcessXamlFile (): XAML file '" + potentialFile.Name + "' is missing the root node's class name in attribute 'x:Class'.");
					return;
				} 
				// Find all namespaces
				Dictionary<string, string> declaredNamespaces = new Dictionary<string, string>();
				foreach (XmlAttribute attribute in xamlRoot.Attributes) {
					if (!string.IsNullOrEmpty(attribute.Name)  &&
					    attribute.Name.StartsWith("xmlns") &&
					    !string.IsNullOrEmpty(attribute.Value)) {
						// "xmlns" alone has 5 characters, while any prefixed form such as
						// "xmlns:x" has at least 7; Substring(6) then yields the prefix "x".
						if (attribute.Name.Length < 7) {
							// Default namespace.
							if (declaredNamespaces.ContainsKey ("")) {
								// On a duplicate the first value is kept, an error is printed and
								// processing continues.
								Console.WriteLine ("ERROR: " + typeof(MainClass).Name + "::PreProcessXamlFile (): Root node has multiple '" + attribute.Name + "' attributes!");
							} else if (attribute.Value.Trim ().StartsWith ("clr-namespace:")) {
								// The clr-namespace: marker is removed, e.g.
								// "clr-namespace:My.Controls" becomes "My.Controls"; other values
								// such as URIs are stored trimmed but otherwise unchanged.
								string value = attribute.Value.Trim().Replace ("clr-namespace:", "").Trim();
								declaredNamespaces.Add ("", value);
								Console.WriteLine ("INFORMATION: " + typeof(MainClass).Name + "::PreProcessXamlFile (): Found default namespace '" + value + "'.");
							} else {
								declaredNamespaces.Add ("", attribute.Value.Trim());
							}
						} else {
							// Arbitrary namespace.
							string key = attribute.Name.Substring(6);
							if (declaredNamespaces.ContainsKey (key)) {
								Console.WriteLine ("ERROR: " + typeof(MainClass).Name + "::PreProcessXamlFile (): Root node has multiple '" + attribute.Name + "' attributes!");
							} else if (attribute.Value.Trim ().StartsWith ("clr-namespace:")) {
								string value = attribute.Value.Trim().Replace ("clr-namespace:", "").Trim();
								declaredNamespaces.Add (key, value);
								Console.WriteLine ("INFORMATION: " + typeof(MainClass).Name + "::PreProcessXamlFile (): Found namespace '" + key + "'='" + value + "'.");
							} else {
								declaredNamespaces.Add (key, attribute.Value.Trim());
							}
						}
					}
				}
				Console.WriteLine ("INFORMATION: " + typeof(MainClass).Name + "::PreProcessXamlFile (): Found " + declaredNamespaces.Count + " namespaces.");
				string resourceDefinitions = "";
				// All resources contained in the XAML file.
				Dictionary<string, string> allResources = new Dictionary<string, string> ();
				{
					// Each matching child replaces allResources with the dictionary it returns, so
					// if several children match, only the last one's entries remain in it.
					foreach (XmlNode node in xamlRoot.ChildNodes) {
						if (node != null && !string.IsNullOrEmpty(node.Name) && node.Name.EndsWith (".Resources")) {
							// Root node resources.
							allResources = XamlPreprocessorHelper.ParseResourceDictionary("this", node, ref resourceDefinitions, declaredNamespaces);
						}
					}
				}
                               
				// Empty string.
				string applicationManifest = "";
				// Empty string.
				string xamlPropertyDefinitions = "";
				// Empty string.
				string xamlParseDefinitions = "";
				// Empty string.
				string xamlStartup = "";
				// Empty string.
				string xamlApplicationInitializingExecution = "";
				// Empty string.
				string xamlClassInitializingExecution = "";
				// Application roots get an extra pass that fills the manifest and start-execution
				// fragments. Then every root goes through PreprocessorParseClassInstance with
				// "this" as the instance name, receiving the same ref strings.
				if (xamlRoot.Name == "Application") {
					XrwXAML.Application.PreprocessorParseXamlRoot ("this", ref applicationManifest, ref xamlPropertyDefinitions, ref xamlParseDefinitions, ref xamlApplicationInitializingExecution, "", potentialFile.Directory.FullName, xamlRoot, declaredNamespaces, allResources);
				}

				XrwXAML.Application.PreprocessorParseClassInstance ("this", ref xamlPropertyDefinitions, ref xamlParseDefinitions, ref xamlStartup, "", "			", xamlRoot, ref xamlClassInitializingExecution, true, declaredNamespaces, allResources);

				// The ApplicationManifest class is emitted ahead of the partial class, and only
				// for Application roots.
				if (xamlRoot != null && !string.IsNullOrEmpty (xamlRoot.Name) && xamlRoot.Name == "Application") {
					use += @"	///<summary>This generated class connects the main view class to the application class.</summary>
	public class ApplicationManifest
	{

";
					use += applicationManifest;
					use += @"	}

";
				}

				use += "	///<summary>This generated class represents the root node of the XAML file '" + potentialFile.Name + "'.</summary>\n";
				// Connect is generated empty; InitializeComponent holds all the generated
				// construction code.
				use += "	public partial class " + className + " : System.Windows.Markup.IComponentConnector\n";
				use += @"	{

		// ###############################################################################
		// ### A T T R I B U T E S
		// ###############################################################################

		#region Control attributes

";
				use += xamlPropertyDefinitions;
				use += @"
		#endregion Control attributes

		// ###############################################################################
		// ### M E T H O D S
		// ###############################################################################

		#region IComponentConnector methods

		public void Connect(int connectionId, object target)
		{;}

		public void InitializeComponent ()
		{
";
				// The resources block is emitted only if the dictionary is non-empty: first the
				// instance declarations, then one Add call per entry.
				if (allResources.Count > 0) {
					use += "			// Resources\n";
					use += "			// =========\n";
					if (!string.IsNullOrEmpty (resourceDefinitions)) {
						use += "\n			// Resource class instances declaration\n";
						use += "			// ------------------------------------\n";
						use += resourceDefinitions;
						use += "\n			// Resource dictionary creation\n";
						use += "			// ----------------------------\n";
					}
					foreach (KeyValuePair<string, string> entry in allResources) {
						// A key such as "{x:Type Button}" becomes "Button" and is registered under
						// typeof(Button); any other key is written inside quotes as a string key.
						if (entry.Key.StartsWith("{x:Type") && entry.Key.EndsWith("}")) {
							// Preprozessor replacement for type declared resources.
							string resourceType = entry.Key.Replace("{x:Type", "").Replace("}", "").Trim();
							use += "			this.Resources.Add(DependencyObjectType.FromClrType(typeof(" + resourceType + ")), " + entry.Value + ");	// The resource key is not set to an alias but to the type of '" + resourceType + "'.\n";
						} else {
							use += "			this.Resources.Add(\"" + entry.Key + "\", " + entry.Value + ");\n";
						}
					}
					use += "\n";
				}
				use += "			// Controls\n";
				use += "			// ========\n";
				use += xamlParseDefinitions;
				// For roots other than Application, the Loaded event is raised and arrange/render
				// is invoked after the controls are created.
				if (xamlRoot.Name != "Application") {
					use += "\n";
					use += "			RoutedEventArgs routedEventArgs = new RoutedEventArgs (FrameworkElement.LoadedEvent, this);\n";
					use += "			RaiseEvent (routedEventArgs);\n";
					use += "\n			// Apply template.\n";
					use += "			// ===============\n";
					use += "			// FrameworkElementExtension.PropagateMeasureToChildren (this);\n";
					use += "			FrameworkElementExtension.InvokeArrangeAndRender (this);\n";
				}

				use += "\n			// Initialize controls.\n";
				use += "			// ====================\n";
				use += xamlStartup;
				// This section appears only when the Application pass produced start code.
				if (!string.IsNullOrEmpty(xamlApplicationInitializingExecution)) {
					use += "\n			// Start execution.\n";
					use += "			// ================\n";
					use += xamlApplicationInitializingExecution;
				}
				use += "		}\n";
				use += "\n		#endregion IComponentConnector methods\n\n";
				
				// After this, classEnds is the class brace followed by the namespace brace, so the
				// file ends with both closed.
				classEnds = "	}" + classEnds;
			} else {
				Console.WriteLine ("ERROR: " + typeof(MainClass).Name + "::PreProcessXamlFile (): XAML file '" + potentialFile.Name + "' is missing the root node! The generated file is empty.");
				return;
			}
			// Generate preprozessed files.
			{
				// "MainWindow.xaml" becomes "MainWindow.generated.cs".
				string generatedFilePath = Path.ChangeExtension (potentialFile.FullName, "generated.cs");
				{
					// FileMode.Create overwrites an earlier generated file.
					FileStream fileStream = new FileStream (generatedFilePath, FileMode.Create);
					{
						// Encoding.UTF8 makes the StreamWriter write a byte order mark before the
						// text.
						TextWriter tw = new StreamWriter (fileStream, Encoding.UTF8);
						tw.Write (use);
						// The closing braces must follow the body, so they are written last.
						tw.Write (classEnds);
						tw.Close();
						fileStream.Close();

						Console.WriteLine ("VERBOSE: " + typeof(MainClass).Name + "::PreProcessXamlFile (): Have generated file '" + generatedFilePath + "'.");
					}
				}
			}
		}
	}
}
