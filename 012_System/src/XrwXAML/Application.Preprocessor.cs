using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;

namespace XrwXAML
{
	/// <summary>
	/// The XAML preprocessing of the application: it turns the elements of a XAML file into the C#
	/// code of the generated 'InitializeComponent ()' (the XAML preprocessor, 001, calls it for the
	/// root of every file). Each element goes to the parser of its element name; an element without
	/// a parser of its own is created with 'new T ()' and gets its attributes through the run time
	/// conversion of the framework.
	/// </summary>
	public partial class Application
	{
		#region Preprocessor fields

		/// <summary>The XAML document the generated instance names are made for.</summary>
		private static XmlDocument _preprocessorDocument = null;

		/// <summary>The element names ('x:Name', 'Name') of that document; generated names avoid them.</summary>
		private static HashSet<string> _preprocessorDocumentNames = null;

		/// <summary>The number of the next generated instance name of that document.</summary>
		private static int _preprocessorUnnamedCount = 0;

		/// <summary>
		/// The namespaces an element of the WPF XAML namespace is looked up in, in this order: the
		/// first class of the element's name that has a parameterless constructor is created.
		/// </summary>
		private static readonly string[] _preprocessorFrameworkNamespaces = new string[]
		{
			"System.Windows.Controls", "System.Windows.Controls.Primitives", "System.Windows.Controls.Ribbon",
			"System.Windows.Shapes", "System.Windows.Media", "System.Windows.Media.Imaging", "System.Windows.Documents",
			"System.Windows", "XrwXAML"
		};

		/// <summary>
		/// The attributes of a window or user control root that have code of their own (the others
		/// are set as those of any element): those the window's parser sets, and the title, icon,
		/// name and data context.
		/// </summary>
		private static readonly string[] _preprocessorRootAttributes = new string[]
		{
			"MinWidth", "MinHeight", "MaxWidth", "MaxHeight", "Width", "Height", "Background", "BorderBrush", "BorderThickness",
			"Title", "Icon", "Name", "DataContext"
		};

		/// <summary>The types whose events an attribute of an element of unknown type may name.</summary>
		private static readonly string[] _preprocessorEventOwnerTypes = new string[]
		{
			"System.Windows.FrameworkElement", "System.Windows.Controls.Control",
			"System.Windows.Controls.Primitives.ButtonBase", "System.Windows.Controls.MenuItem"
		};

		/// <summary>A parser of an element of its own (the code that runs after arranging and rendering goes to 'initializationCode').</summary>
		private delegate void PreprocessorElementParser (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode,
		                                                 ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent, XmlNode childNode,
		                                                 Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary);

		/// <summary>A parser of an element of its own that has no code that runs after arranging and rendering (a panel, the border, the slider).</summary>
		private delegate void PreprocessorPanelParser (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode,
		                                               string declarationCodeIndent, string definitionCodeIndent, XmlNode childNode,
		                                               Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary);

		/// <summary>The element names (of the WPF XAML namespace) whose parser is a <see cref="PreprocessorPanelParser"/>.</summary>
		private static readonly Dictionary<string, PreprocessorPanelParser> _preprocessorPanelParsers = new Dictionary<string, PreprocessorPanelParser>
		{
			{ "DockPanel", DockPanel.PreprocessorParseControl }, { "StackPanel", StackPanel.PreprocessorParseControl },
			{ "UniformGrid", UniformGrid.PreprocessorParseControl }, { "Border", Border.PreprocessorParseControl },
			{ "Canvas", Canvas.PreprocessorParseControl }, { "Slider", Slider.PreprocessorParseControl }
		};

		/// <summary>The element names (of the WPF XAML namespace) whose parser is a <see cref="PreprocessorElementParser"/>.</summary>
		private static readonly Dictionary<string, PreprocessorElementParser> _preprocessorElementParsers = new Dictionary<string, PreprocessorElementParser>
		{
			{ "ListView", ListView.PreprocessorParseControl }, { "Menu", Menu.PreprocessorParseControl },
			{ "Line", Shape.PreprocessorParseShape }, { "Rectangle", Shape.PreprocessorParseShape }, { "Ellipse", Shape.PreprocessorParseShape },
			{ "Polyline", Shape.PreprocessorParseShape }, { "Polygon", Shape.PreprocessorParseShape }, { "Path", Shape.PreprocessorParseShape },
			{ "TransformGroup", TransformExtensions.PreprocessorParseTransform }, { "TranslateTransform", TransformExtensions.PreprocessorParseTransform },
			{ "ScaleTransform", TransformExtensions.PreprocessorParseTransform }, { "RotateTransform", TransformExtensions.PreprocessorParseTransform },
			{ "MatrixTransform", TransformExtensions.PreprocessorParseTransform }, { "RadialGradientBrush", RadialGradientBrush.PreprocessorParseBrush },
			{ "ImageBrush", ImageBrushExtensions.PreprocessorParseBrush }, { "DrawingImage", DrawingImageExtensions.PreprocessorParseControl },
			{ "GeometryDrawing", GeometryDrawingExtensions.PreprocessorParseGeometryDrawing }, { "RectangleGeometry", RectangleGeometryExtensions.PreprocessorParseGeometry },
			{ "Image", ImageExtensions.PreprocessorParseControl }, { "GridView", GridViewExtensions.PreprocessorParseControl }
		};

		#endregion

		#region Preprocessor parsing

		/// <summary>
		/// Preprocessor parsing: parse the root of an application's XAML file ('&lt;Application&gt;'):
		/// generate the body of the class 'ApplicationManifest' (start-up XAML file, start-up class,
		/// theme) and the start code of the application, which creates the main window of the
		/// 'StartupUri' (the class its XAML file names in 'x:Class', sized as its 'Width' and
		/// 'Height' say) and runs the application.
		/// </summary>
		/// <param name="instanceName">The name of the application instance ("this").</param>
		/// <param name="applicationManifest">Receives the members of the class 'ApplicationManifest'.</param>
		/// <param name="declarationCode">Receives the field declarations.</param>
		/// <param name="definitionCode">Receives the code that builds the elements.</param>
		/// <param name="initializationCode">Receives the start code of the application.</param>
		/// <param name="indent">The additional indent of the generated code.</param>
		/// <param name="directory">The folder of the XAML file (the 'StartupUri' is relative to it).</param>
		/// <param name="rootNode">The root node.</param>
		/// <param name="namespaceDictionary">The namespaces of the XAML file.</param>
		/// <param name="resourceDictionary">The resources of the XAML file.</param>
		public static void PreprocessorParseXamlRoot (string instanceName, ref string applicationManifest, ref string declarationCode,
		                                              ref string definitionCode, ref string initializationCode, string indent, string directory,
		                                              XmlNode rootNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			if (String.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: Application::PreprocessorParseXamlRoot (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (rootNode == null)
			{
				Console.WriteLine ("ERROR: Application::PreprocessorParseXamlRoot (): Argument 'rootNode' is null. Skip processing!");
				return;
			}

			string startupUri = rootNode.AttributeValue ("StartupUri", "");
			string startupClass = rootNode.AttributeValue ("x:Class", "");

			string memberIndent = "\t\t" + indent;
			applicationManifest += memberIndent + "private string _startupUri = \"" + XamlPreprocessorHelper.EscapeString (startupUri) + "\";\n";
			applicationManifest += memberIndent + "private string _startupClass = \"" + XamlPreprocessorHelper.EscapeString (startupClass) + "\";\n";
			applicationManifest += memberIndent + "private string _startupTheme = \"\";\n\n";
			foreach (string property in new string[] { "StartupUri", "StartupClass", "StartupTheme" })
			{
				applicationManifest += memberIndent + "public string " + property + "\n";
				applicationManifest += memberIndent + "{\n";
				applicationManifest += memberIndent + "\tget { return _" + Char.ToLowerInvariant (property[0]) + property.Substring (1) + "; }\n";
				applicationManifest += memberIndent + "}\n\n";
			}

			string codeIndent = "\t\t\t" + indent;
			XmlNode windowNode = PreprocessorLoadXamlRoot (directory, startupUri);
			string windowClass = (windowNode != null ? windowNode.AttributeValue ("x:Class", "") : "");
			if (String.IsNullOrEmpty (windowClass))
			{
				Console.WriteLine ("ERROR: Application::PreprocessorParseXamlRoot (): The startup URI '" + startupUri + "' names no XAML file with a class name in attribute 'x:Class' in folder '" + directory + "'. The application has no main window!");
			}
			else
			{
				initializationCode += codeIndent + "// Create the main window of '" + startupUri + "'.\n";
				initializationCode += codeIndent + instanceName + ".MainWindow = new " + windowClass + " ();\n";
				double width;
				double height;
				if (Double.TryParse (windowNode.AttributeValue ("Width", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out width) &&
				    Double.TryParse (windowNode.AttributeValue ("Height", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out height))
				{
					initializationCode += codeIndent + instanceName + ".MainWindow.SetAssignedSize (new System.Windows.Size (" +
					                      width.ToString (CultureInfo.InvariantCulture) + ", " + height.ToString (CultureInfo.InvariantCulture) + "));\n";
				}
			}
			initializationCode += codeIndent + instanceName + ".Run ();\n";
		}

		/// <summary>
		/// Preprocessor parsing: parse an element that is an instance of its own: the root of a XAML
		/// file (the instance is the class the file generates, "this"), or an element that no other
		/// element holds (a resource), which is created.
		/// </summary>
		/// <param name="instanceName">The name of the instance.</param>
		/// <param name="declarationCode">Receives the field declarations.</param>
		/// <param name="definitionCode">Receives the code that builds the elements.</param>
		/// <param name="initializationCode">Receives the code that runs after the elements are arranged and rendered.</param>
		/// <param name="declarationCodeIndent">The additional indent of the field declarations.</param>
		/// <param name="definitionCodeIndent">The indent of the generated statements.</param>
		/// <param name="classNode">The element.</param>
		/// <param name="classInitializingExecution">Code that initializes the class (none is needed).</param>
		/// <param name="isRoot">Whether the element is the root of the XAML file.</param>
		/// <param name="namespaceDictionary">The namespaces of the XAML file.</param>
		/// <param name="resourceDictionary">The resources of the XAML file.</param>
		public static void PreprocessorParseClassInstance (string instanceName, ref string declarationCode, ref string definitionCode, ref string initializationCode,
		                                                   string declarationCodeIndent, string definitionCodeIndent, XmlNode classNode, ref string classInitializingExecution,
		                                                   bool isRoot, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			if (String.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: Application::PreprocessorParseClassInstance (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (classNode == null)
			{
				Console.WriteLine ("ERROR: Application::PreprocessorParseClassInstance (): Argument 'classNode' is null. Skip processing!");
				return;
			}

			if (!isRoot)
			{
				PreprocessorParseObjectElement (null, instanceName, PreprocessorTypeName (classNode, namespaceDictionary), ref declarationCode, ref definitionCode,
				                                ref initializationCode, declarationCodeIndent, definitionCodeIndent, classNode, namespaceDictionary, resourceDictionary, null);
				return;
			}

			switch (classNode.LocalName)
			{
			case "Application":
				PreprocessorParseChildClassInstances (instanceName, ref declarationCode, ref definitionCode, ref initializationCode,
				                                      declarationCodeIndent, definitionCodeIndent, classNode, namespaceDictionary, resourceDictionary);
				break;
			case "Window":
			case "RibbonWindow":
			case "UserControl":
				if (classNode.LocalName != "UserControl")
				{
					string title = classNode.AttributeValue ("Title");
					if (title != null)
						definitionCode += definitionCodeIndent + instanceName + ".Title = \"" + XamlPreprocessorHelper.EscapeString (title) + "\";\n";
					string icon = classNode.AttributeValue ("Icon");
					if (!String.IsNullOrEmpty (icon))
						definitionCode += definitionCodeIndent + instanceName + ".SetWmShellIcon (\"" + XamlPreprocessorHelper.EscapeString (icon) + "\");\n";
				}
				string name = classNode.AttributeValue ("x:Name") ?? classNode.AttributeValue ("Name");
				if (!String.IsNullOrEmpty (name))
					definitionCode += definitionCodeIndent + instanceName + ".Name = \"" + XamlPreprocessorHelper.EscapeString (name) + "\";\n";
				string dataContext = classNode.AttributeValue ("DataContext");
				if (!String.IsNullOrEmpty (dataContext))
					definitionCode += XamlPreprocessorHelper.ParseDataContext (definitionCodeIndent, dataContext, instanceName, namespaceDictionary, resourceDictionary);
				// The attributes the window's parser does not set are set as those of any element.
				Type rootType = PreprocessorFindType (classNode.LocalName);
				foreach (XmlAttribute attribute in classNode.Attributes)
				{
					if (String.IsNullOrEmpty (attribute.Prefix) && !attribute.Name.StartsWith ("xmlns") && attribute.Name.IndexOf ('.') < 0 &&
					    Array.IndexOf (_preprocessorRootAttributes, attribute.Name) < 0 && !PreprocessorIsEvent (rootType, attribute))
						definitionCode += XamlPreprocessorHelper.ParseBindableElementPropertyValue (definitionCodeIndent, instanceName, classNode.LocalName,
						                                                                            attribute.Name, attribute.Value, namespaceDictionary) + "\n";
				}
				Window.PreprocessorParseControl (instanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode,
				                                 declarationCodeIndent, definitionCodeIndent, classNode, namespaceDictionary, resourceDictionary);
				break;
			default:
				string typeName = PreprocessorTypeName (classNode, namespaceDictionary);
				definitionCode += "\n" + definitionCodeIndent + "// Initialize " + classNode.LocalName + " '" + instanceName + "'.\n";
				definitionCode += definitionCodeIndent + "if (" + instanceName + " != null)\n";
				definitionCode += definitionCodeIndent + "{\n";
				PreprocessorParseObjectMembers (instanceName, typeName, ref definitionCode, definitionCodeIndent, classNode, namespaceDictionary, resourceDictionary, null);
				definitionCode += definitionCodeIndent + "}\n";
				PreprocessorParseChildClassInstances (instanceName, ref declarationCode, ref definitionCode, ref initializationCode,
				                                      declarationCodeIndent + "\t", definitionCodeIndent, classNode, namespaceDictionary, resourceDictionary);
				break;
			}
		}

		/// <summary>
		/// Preprocessor parsing: parse the child elements of an element (the parsers of the panels,
		/// the border and the canvas call this form; the code that runs after arranging and rendering
		/// goes after the code that builds the children).
		/// </summary>
		/// <param name="instanceName">The name of the element instance, the parent of the children.</param>
		/// <param name="attributesCode">Receives the field declarations.</param>
		/// <param name="initializationCode">Receives the code that builds the children.</param>
		/// <param name="attributesCodeIndent">The additional indent of the field declarations.</param>
		/// <param name="initializationCodeIndent">The indent of the generated statements.</param>
		/// <param name="parentNode">The element.</param>
		/// <param name="namespaceDictionary">The namespaces of the XAML file.</param>
		/// <param name="resourceDictionary">The resources of the XAML file.</param>
		public static void PreprocessorParseChildClassInstances (string instanceName, ref string attributesCode, ref string initializationCode,
		                                                         string attributesCodeIndent, string initializationCodeIndent, XmlNode parentNode,
		                                                         Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			string laterCode = "";
			PreprocessorParseChildClassInstances (instanceName, ref attributesCode, ref initializationCode, ref laterCode,
			                                      attributesCodeIndent, initializationCodeIndent, parentNode, namespaceDictionary, resourceDictionary);
			initializationCode += laterCode;
		}

		/// <summary>
		/// Preprocessor parsing: parse the child elements of an element. Every child element goes
		/// to the parser of its element name; a property element ('Owner.Property') sets the
		/// property of the element to its children (or defines the resources, rows or columns, or
		/// the render transform of the element).
		/// </summary>
		/// <param name="instanceName">The name of the element instance, the parent of the children.</param>
		/// <param name="declarationCode">Receives the field declarations.</param>
		/// <param name="definitionCode">Receives the code that builds the children.</param>
		/// <param name="initializationCode">Receives the code that runs after the elements are arranged and rendered.</param>
		/// <param name="declarationCodeIndent">The additional indent of the field declarations.</param>
		/// <param name="definitionCodeIndent">The indent of the generated statements.</param>
		/// <param name="parentNode">The element.</param>
		/// <param name="namespaceDictionary">The namespaces of the XAML file.</param>
		/// <param name="resourceDictionary">The resources of the XAML file.</param>
		public static void PreprocessorParseChildClassInstances (string instanceName, ref string declarationCode, ref string definitionCode,
		                                                         ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent,
		                                                         XmlNode parentNode, Dictionary<string, string> namespaceDictionary,
		                                                         Dictionary<string, string> resourceDictionary)
		{
			if (String.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: Application::PreprocessorParseChildClassInstances (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (parentNode == null)
			{
				Console.WriteLine ("ERROR: Application::PreprocessorParseChildClassInstances (): Argument 'parentNode' is null. Skip processing!");
				return;
			}

			foreach (XmlNode childNode in parentNode.ChildNodes)
			{
				if (childNode.NodeType != XmlNodeType.Element)
					continue;

				if (childNode.LocalName.IndexOf ('.') > 0)
					PreprocessorParsePropertyElement (instanceName, ref declarationCode, ref definitionCode, ref initializationCode,
					                                  declarationCodeIndent, definitionCodeIndent, childNode, namespaceDictionary, resourceDictionary);
				else
					PreprocessorParseChildClassInstance (instanceName, PreprocessorInstanceName (childNode), ref declarationCode, ref definitionCode,
					                                     ref initializationCode, declarationCodeIndent, definitionCodeIndent, childNode, namespaceDictionary, resourceDictionary);
			}
		}

		/// <summary>
		/// Preprocessor parsing: generate the code that connects the event attributes of an element
		/// (e.g. 'Click="HandleClick"') to the handlers of the class the XAML file generates; the
		/// attributes that name an event of the element's type (of the framework types, if the
		/// type is not known now) are the event attributes.
		/// </summary>
		/// <param name="instanceName">The name of the element instance.</param>
		/// <param name="definitionCode">Receives the generated statements.</param>
		/// <param name="indent">The indent of the block the statements go into (they are indented once more).</param>
		/// <param name="controlNode">The element.</param>
		public static void PreprocessorParseControlEvents (string instanceName, ref string definitionCode, string indent, XmlNode controlNode)
		{
			if (String.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: Application::PreprocessorParseControlEvents (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (controlNode == null || controlNode.Attributes == null)
				return;

			Type type = (String.IsNullOrEmpty (controlNode.Prefix) ? PreprocessorFindType (controlNode.LocalName) : null);
			foreach (XmlAttribute attribute in controlNode.Attributes)
			{
				if (PreprocessorIsEvent (type, attribute) && !String.IsNullOrEmpty (attribute.Value))
					definitionCode += indent + "\t" + instanceName + "." + attribute.Name + " += " + attribute.Value.Trim () + ";\n";
			}
		}

		/// <summary>
		/// Preprocessor parsing: parse an element that has no parser of its own (a control, a
		/// panel, a custom element of a 'clr-namespace'): declare its field, create it with
		/// 'new T ()', add it to its parent (or set the parent's property to it, if the parent is a
		/// property 'instance.Property'; no parent: it stands alone), then set its name, its
		/// attributes, its content text, its data context, its command and its events, place it in
		/// its parent panel and parse its children.
		/// </summary>
		/// <param name="parentInstanceName">The name of the parent instance (or parent property), null for none.</param>
		/// <param name="instanceName">The name of the element instance.</param>
		/// <param name="typeName">The full name of the element's type.</param>
		/// <param name="declarationCode">Receives the field declarations.</param>
		/// <param name="definitionCode">Receives the code that builds the elements.</param>
		/// <param name="initializationCode">Receives the code that runs after the elements are arranged and rendered.</param>
		/// <param name="declarationCodeIndent">The additional indent of the field declarations.</param>
		/// <param name="definitionCodeIndent">The indent of the generated statements.</param>
		/// <param name="elementNode">The element.</param>
		/// <param name="namespaceDictionary">The namespaces of the XAML file.</param>
		/// <param name="resourceDictionary">The resources of the XAML file.</param>
		/// <param name="handledAttributes">The attributes the caller sets itself, or null.</param>
		public static void PreprocessorParseObjectElement (string parentInstanceName, string instanceName, string typeName, ref string declarationCode,
		                                                   ref string definitionCode, ref string initializationCode, string declarationCodeIndent,
		                                                   string definitionCodeIndent, XmlNode elementNode, Dictionary<string, string> namespaceDictionary,
		                                                   Dictionary<string, string> resourceDictionary, ICollection<string> handledAttributes)
		{
			if (String.IsNullOrEmpty (instanceName) || String.IsNullOrEmpty (typeName))
			{
				Console.WriteLine ("ERROR: Application::PreprocessorParseObjectElement (): Argument 'instanceName' or 'typeName' is null. Skip processing!");
				return;
			}
			if (elementNode == null)
			{
				Console.WriteLine ("ERROR: Application::PreprocessorParseObjectElement (): Argument 'elementNode' is null. Skip processing!");
				return;
			}

			declarationCode += "\t\t" + declarationCodeIndent + "public " + typeName + " " + instanceName + ";\n";

			definitionCode += "\n" + definitionCodeIndent + "// Initialize " + elementNode.LocalName + " '" + instanceName + "'.\n";
			string blockIndent = definitionCodeIndent;
			if (!String.IsNullOrEmpty (parentInstanceName))
			{
				definitionCode += definitionCodeIndent + "if (" + parentInstanceName.Split ('.')[0] + " != null)\n";
				definitionCode += definitionCodeIndent + "{\n";
				blockIndent = definitionCodeIndent + "\t";
			}
			definitionCode += blockIndent + instanceName + " = new " + typeName + " ();\n";
			definitionCode += blockIndent + "if (" + instanceName + " != null)\n";
			definitionCode += blockIndent + "{\n";
			bool inPanel = false;
			if (!String.IsNullOrEmpty (parentInstanceName))
			{
				// A parent 'instance.Property' is the property element of the instance.
				inPanel = (parentInstanceName.IndexOf ('.') < 0);
				if (inPanel)
					definitionCode += blockIndent + "\tSystem.Windows.FrameworkElementExtension.RegisterToParent (" + parentInstanceName + ", " + instanceName + ");\n";
				else
					definitionCode += blockIndent + "\t" + parentInstanceName + " = " + instanceName + ";\n";
			}

			PreprocessorParseObjectMembers (instanceName, typeName, ref definitionCode, blockIndent, elementNode, namespaceDictionary, resourceDictionary, handledAttributes);

			if (inPanel && elementNode.ParentNode != null)
			{
				string constraints = null;
				switch (elementNode.ParentNode.LocalName)
				{
				case "Grid":
					constraints = Grid.PreprocessChildConstraints (blockIndent + "\t", parentInstanceName, instanceName, elementNode);
					break;
				case "DockPanel":
					constraints = DockPanel.PreprocessChildConstraints (blockIndent + "\t", parentInstanceName, instanceName, elementNode);
					break;
				case "Canvas":
					constraints = Canvas.PreprocessChildConstraints (blockIndent + "\t", parentInstanceName, instanceName, elementNode);
					break;
				}
				if (!String.IsNullOrEmpty (constraints))
					definitionCode += constraints + "\n";
			}

			definitionCode += blockIndent + "}\n";
			if (!String.IsNullOrEmpty (parentInstanceName))
				definitionCode += definitionCodeIndent + "}\n";

			PreprocessorParseChildClassInstances (instanceName, ref declarationCode, ref definitionCode, ref initializationCode,
			                                      declarationCodeIndent + "\t", definitionCodeIndent, elementNode, namespaceDictionary, resourceDictionary);
		}

		#endregion

		#region Preprocessor helpers

		/// <summary>
		/// The instance name of an element: its 'x:Name' or 'Name', else a generated name
		/// ("ZZUnnamed00000", counting up within a XAML document, avoiding the names the document
		/// uses). Each call gives an element without a name a new name.
		/// </summary>
		/// <param name="elementNode">The element.</param>
		internal static string PreprocessorInstanceName (XmlNode elementNode)
		{
			string name = elementNode.AttributeValue ("x:Name") ?? elementNode.AttributeValue ("Name");
			if (!String.IsNullOrEmpty (name))
				return name.Trim ();

			XmlDocument document = elementNode.OwnerDocument;
			if (document != _preprocessorDocument || _preprocessorDocumentNames == null)
			{
				_preprocessorDocument = document;
				_preprocessorDocumentNames = new HashSet<string> ();
				_preprocessorUnnamedCount = 0;
				if (document != null)
				{
					foreach (XmlNode node in document.GetElementsByTagName ("*"))
					{
						string nodeName = node.AttributeValue ("x:Name") ?? node.AttributeValue ("Name");
						if (!String.IsNullOrEmpty (nodeName))
							_preprocessorDocumentNames.Add (nodeName.Trim ());
					}
				}
			}

			string generated;
			do
			{
				generated = "ZZUnnamed" + _preprocessorUnnamedCount.ToString ("D5", CultureInfo.InvariantCulture);
				_preprocessorUnnamedCount++;
			} while (_preprocessorDocumentNames.Contains (generated));
			return generated;
		}

		/// <summary>
		/// The full name of the type of an element: for an element of a 'clr-namespace' its CLR
		/// namespace and name, for an element of the WPF namespace the framework class of its name
		/// (see <see cref="_preprocessorFrameworkNamespaces"/>), 'System.Windows.Controls' if there is none.
		/// </summary>
		/// <param name="elementNode">The element.</param>
		/// <param name="namespaceDictionary">The namespaces of the XAML file (prefix to namespace).</param>
		internal static string PreprocessorTypeName (XmlNode elementNode, Dictionary<string, string> namespaceDictionary)
		{
			string clrNamespace = PreprocessorClrNamespace (elementNode.Prefix, namespaceDictionary);
			if (clrNamespace != null)
				return clrNamespace + "." + elementNode.LocalName;
			// The types of the XAML language namespace ('x:String', 'x:Double' ...) are those of the CLR.
			if (elementNode.NamespaceURI == "http://schemas.microsoft.com/winfx/2006/xaml")
				return "System." + elementNode.LocalName;

			Type type = PreprocessorFindType (elementNode.LocalName);
			return (type != null ? type.FullName.Replace ('+', '.') : "System.Windows.Controls." + elementNode.LocalName);
		}

		/// <summary>
		/// Find a type now: by its full name in the framework or the base class library, or by its
		/// short name in the framework namespaces of the WPF XAML namespace (preferring a class with
		/// a parameterless constructor).
		/// </summary>
		/// <param name="typeName">The full or short type name.</param>
		/// <returns>The type, null if it is not found (e.g. a class of the program).</returns>
		internal static Type PreprocessorFindType (string typeName)
		{
			if (String.IsNullOrEmpty (typeName))
				return null;

			Assembly framework = typeof (Application).Assembly;
			if (typeName.IndexOf ('.') >= 0)
				return framework.GetType (typeName) ?? Type.GetType (typeName);

			Type found = null;
			foreach (string frameworkNamespace in _preprocessorFrameworkNamespaces)
			{
				Type type = framework.GetType (frameworkNamespace + "." + typeName);
				if (type == null)
					continue;
				if (!type.IsAbstract && type.GetConstructor (Type.EmptyTypes) != null)
					return type;
				if (found == null)
					found = type;
			}
			return found;
		}

		/// <summary>
		/// The public instance property of a type (the one of the most derived class, if a derived
		/// class hides the property of its base), null if the type is null or has none.
		/// </summary>
		internal static PropertyInfo PreprocessorFindProperty (Type type, string propertyName)
		{
			for (; type != null; type = type.BaseType)
			{
				PropertyInfo property = type.GetProperty (propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (property != null)
					return property;
			}
			return null;
		}

		/// <summary>
		/// The public instance event of a type (the one of the most derived class, if a derived
		/// class hides the event of its base), null if the type is null or has none.
		/// </summary>
		private static EventInfo PreprocessorFindEvent (Type type, string eventName)
		{
			for (; type != null; type = type.BaseType)
			{
				EventInfo eventInfo = type.GetEvent (eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (eventInfo != null)
					return eventInfo;
			}
			return null;
		}

		/// <summary>
		/// The CLR namespace of a namespace prefix of the XAML file, null if the prefix stands for a
		/// XAML namespace (e.g. the WPF namespace) or is not declared.
		/// </summary>
		private static string PreprocessorClrNamespace (string prefix, Dictionary<string, string> namespaceDictionary)
		{
			string value;
			if (namespaceDictionary == null || !namespaceDictionary.TryGetValue (prefix ?? "", out value) || String.IsNullOrEmpty (value))
			{
				if (!String.IsNullOrEmpty (prefix))
					Console.WriteLine ("ERROR: Application::PreprocessorTypeName (): The namespace prefix '" + prefix + "' is not declared.");
				return null;
			}
			if (value.IndexOf ("://") >= 0)
				return null;
			return value.Replace ("clr-namespace:", "").Split (';')[0].Trim ();
		}

		/// <summary>
		/// Whether an attribute of an element names an event: of the element's type, or (type not
		/// known now) of one of the framework types (<see cref="_preprocessorEventOwnerTypes"/>).
		/// </summary>
		private static bool PreprocessorIsEvent (Type type, XmlAttribute attribute)
		{
			if (!String.IsNullOrEmpty (attribute.Prefix) || attribute.Name.IndexOf ('.') >= 0 || attribute.Name.StartsWith ("xmlns"))
				return false;
			if (type != null)
				return (PreprocessorFindEvent (type, attribute.Name) != null);

			foreach (string ownerTypeName in _preprocessorEventOwnerTypes)
			{
				Type ownerType = typeof (Application).Assembly.GetType (ownerTypeName);
				if (PreprocessorFindEvent (ownerType, attribute.Name) != null)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Load the root of a XAML file (relative to a folder), null if it does not exist or can
		/// not be read.
		/// </summary>
		private static XmlNode PreprocessorLoadXamlRoot (string directory, string relativePath)
		{
			if (String.IsNullOrEmpty (relativePath))
				return null;
			string path = System.IO.Path.Combine (directory ?? "", relativePath);
			if (!System.IO.File.Exists (path))
				return null;
			try
			{
				XmlDocument document = new XmlDocument ();
				document.Load (path);
				return document.ChildNodes[document.ChildNodes.Count - 1];
			}
			catch (XmlException e)
			{
				Console.WriteLine ("ERROR: Application::PreprocessorParseXamlRoot (): Can't read the XAML file '" + path + "': " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Parse one child element: hand it to the parser of its element name, or parse it as an
		/// object element (<see cref="PreprocessorParseObjectElement"/>) if it has none or is an
		/// element of a 'clr-namespace'.
		/// </summary>
		private static void PreprocessorParseChildClassInstance (string parentInstanceName, string instanceName, ref string declarationCode, ref string definitionCode,
		                                                         ref string initializationCode, string declarationCodeIndent, string definitionCodeIndent,
		                                                         XmlNode childNode, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			string elementName = (PreprocessorClrNamespace (childNode.Prefix, namespaceDictionary) == null ? childNode.LocalName : "");
			PreprocessorPanelParser panelParser;
			PreprocessorElementParser elementParser;
			if (_preprocessorPanelParsers.TryGetValue (elementName, out panelParser))
				panelParser (parentInstanceName, instanceName, ref declarationCode, ref definitionCode,
				             declarationCodeIndent, definitionCodeIndent, childNode, namespaceDictionary, resourceDictionary);
			else if (_preprocessorElementParsers.TryGetValue (elementName, out elementParser))
				elementParser (parentInstanceName, instanceName, ref declarationCode, ref definitionCode, ref initializationCode,
				               declarationCodeIndent, definitionCodeIndent, childNode, namespaceDictionary, resourceDictionary);
			else
				PreprocessorParseObjectElement (parentInstanceName, instanceName, PreprocessorTypeName (childNode, namespaceDictionary), ref declarationCode,
				                                ref definitionCode, ref initializationCode, declarationCodeIndent, definitionCodeIndent, childNode,
				                                namespaceDictionary, resourceDictionary, null);
		}

		/// <summary>
		/// Parse a property element ('Owner.Property'): the resources of an element (those of the
		/// root are generated by the preprocessor itself), the rows and columns of a grid, the
		/// render transform of an element, or any other property, which is set to the element the
		/// property element holds.
		/// </summary>
		private static void PreprocessorParsePropertyElement (string instanceName, ref string declarationCode, ref string definitionCode, ref string initializationCode,
		                                                      string declarationCodeIndent, string definitionCodeIndent, XmlNode propertyNode,
		                                                      Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			string propertyName = propertyNode.LocalName.Substring (propertyNode.LocalName.LastIndexOf ('.') + 1);
			switch (propertyName)
			{
			case "Resources":
				if (propertyNode.ParentNode.ParentNode is XmlDocument)
					break;
				string resourceDefinitions = "";
				Dictionary<string, string> resources = XamlPreprocessorHelper.ParseResourceDictionary (instanceName, propertyNode, ref resourceDefinitions, namespaceDictionary);
				definitionCode += "\n" + definitionCodeIndent + "// Resources of '" + instanceName + "'.\n" + resourceDefinitions;
				foreach (KeyValuePair<string, string> resource in resources)
				{
					string key = (resource.Key.StartsWith ("{x:Type") ?
					              "DependencyObjectType.FromClrType (typeof (" + resource.Key.Replace ("{x:Type", "").Replace ("}", "").Trim () + "))" :
					              "\"" + XamlPreprocessorHelper.EscapeString (resource.Key) + "\"");
					definitionCode += definitionCodeIndent + instanceName + ".Resources.Add (" + key + ", " + resource.Value + ");\n";
				}
				break;
			case "RowDefinitions":
			case "ColumnDefinitions":
				GridExtensions.PreprocessorParseDefinitions (instanceName, ref definitionCode, definitionCodeIndent, propertyNode);
				break;
			case "RenderTransform":
				Shape.PreprocessorParseRenderTransform (instanceName, instanceName + "_RenderTransform", ref declarationCode, ref definitionCode, ref initializationCode,
				                                        declarationCodeIndent, definitionCodeIndent, propertyNode, namespaceDictionary, resourceDictionary);
				break;
			default:
				PreprocessorParseChildClassInstances (instanceName + "." + propertyName, ref declarationCode, ref definitionCode, ref initializationCode,
				                                      declarationCodeIndent, definitionCodeIndent, propertyNode, namespaceDictionary, resourceDictionary);
				break;
			}
		}

		/// <summary>
		/// Generate the statements that set the members of an element from its XAML: its name, its
		/// data context (first, the bindings need it), its attributes (values, resources, bindings),
		/// its command, its content text and its events. The statements go into the block that
		/// starts at the indent (they are indented once more).
		/// </summary>
		private static void PreprocessorParseObjectMembers (string instanceName, string typeName, ref string definitionCode, string indent, XmlNode elementNode,
		                                                    Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary,
		                                                    ICollection<string> handledAttributes)
		{
			string statementIndent = indent + "\t";
			Type type = PreprocessorFindType (typeName);

			// An element without a name of its own gets its generated name if its type is known now to have a name.
			string name = elementNode.AttributeValue ("x:Name") ?? elementNode.AttributeValue ("Name");
			if (String.IsNullOrEmpty (name) && instanceName != "this" && PreprocessorFindProperty (type, "Name") != null)
				name = instanceName;
			if (!String.IsNullOrEmpty (name) && (type == null || PreprocessorFindProperty (type, "Name") != null))
				definitionCode += statementIndent + "System.Windows.FrameworkElementExtension.SetInstancePropertyToValue (" + instanceName + ", \"Name\", \"" +
				                  XamlPreprocessorHelper.EscapeString (name) + "\");\n";

			string dataContext = elementNode.AttributeValue ("DataContext");
			if (!String.IsNullOrEmpty (dataContext))
				definitionCode += XamlPreprocessorHelper.ParseDataContext (statementIndent, dataContext, instanceName, namespaceDictionary, resourceDictionary);

			foreach (XmlAttribute attribute in elementNode.Attributes)
			{
				string attributeName = attribute.Name;
				if (!String.IsNullOrEmpty (attribute.Prefix) || attributeName.StartsWith ("xmlns") || attributeName.IndexOf ('.') >= 0 ||
				    attributeName == "Name" || attributeName == "DataContext" || attributeName == "CommandParameter" ||
				    (handledAttributes != null && handledAttributes.Contains (attributeName)) || PreprocessorIsEvent (type, attribute))
					continue;

				if (attributeName == "Command")
					definitionCode += PreprocessorParseCommand (statementIndent, instanceName, type, attribute.Value, elementNode.AttributeValue ("CommandParameter"));
				else
					definitionCode += XamlPreprocessorHelper.ParseBindableElementPropertyValue (statementIndent, instanceName, typeName, attributeName,
					                                                                            attribute.Value, namespaceDictionary) + "\n";
			}

			string content = "";
			foreach (XmlNode node in elementNode.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA)
					content += node.Value;
			}
			if (!String.IsNullOrEmpty (content.Trim ()))
			{
				string contentProperty = (PreprocessorFindProperty (type, "Content") == null && PreprocessorFindProperty (type, "Text") != null ? "Text" : "Content");
				definitionCode += statementIndent + "System.Windows.FrameworkElementExtension.SetInstancePropertyToValue (" + instanceName + ", \"" +
				                  contentProperty + "\", \"" + XamlPreprocessorHelper.EscapeString (content.Trim ()) + "\");\n";
			}

			PreprocessorParseControlEvents (instanceName, ref definitionCode, indent, elementNode);
		}

		/// <summary>
		/// Generate the statements that give an element the command its 'Command' attribute binds
		/// ("{Binding Name}": the command property of the data context), with its
		/// 'CommandParameter' text; while the element has no data context the command is looked up
		/// when it is executed.
		/// </summary>
		private static string PreprocessorParseCommand (string indent, string instanceName, Type type, string command, string commandParameter)
		{
			string extension;
			string arguments;
			string commandName = null;
			if (XamlPreprocessorHelper.TryParseMarkupExtension (command, out extension, out arguments) && extension == "Binding")
				commandName = XamlPreprocessorHelper.BindingPathOf (XamlPreprocessorHelper.SplitMarkupArguments (arguments));
			if (String.IsNullOrEmpty (commandName) || (type != null && !Array.Exists (type.GetMethods (), (MethodInfo method) => method.Name == "SetCommand")))
			{
				Console.WriteLine ("ERROR: Application::PreprocessorParseCommand (): The command '" + command + "' of '" + instanceName + "' is no binding to a command property of the data context or the element can't take it. Skip processing!");
				return "";
			}

			string parameter = "null";
			if (commandParameter != null && !commandParameter.Trim ().StartsWith ("{"))
				parameter = "\"" + XamlPreprocessorHelper.EscapeString (commandParameter) + "\"";
			else if (commandParameter != null)
				Console.WriteLine ("WARNING: Application::PreprocessorParseCommand (): The command parameter '" + commandParameter + "' of '" + instanceName + "' is not supported and ignored.");

			string code = "";
			code += indent + "if (" + instanceName + ".DataContext != null)\n";
			code += indent + "\t" + instanceName + ".SetCommand (" + instanceName + ".DataContext, \"" + commandName + "\", " + parameter + ");\n";
			code += indent + "else\n";
			code += indent + "\t" + instanceName + ".SetDeferredCommand (" + instanceName + ", \"" + commandName + "\", " + parameter + ");\n";
			return code;
		}

		#endregion
	}
}
