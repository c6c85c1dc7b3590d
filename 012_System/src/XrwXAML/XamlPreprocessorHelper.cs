using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml;

using X11;

namespace XrwXAML
{
	/// <summary>
	/// The parts of the XAML preprocessing that the element parsers share: the resources of an
	/// element, the values of attributes (literals, resources and bindings), the data context and
	/// the items source, and the colours.
	/// The results are C# source text for the generated 'InitializeComponent ()'.
	/// </summary>
	public static class XamlPreprocessorHelper
	{
		#region Colours

		/// <summary>
		/// The colour names of the WPF 'Colors' class that X11 (rgb.txt) does not know or knows with
		/// another value, as #AARRGGBB. Every other WPF colour name is the X11 name of the same colour.
		/// </summary>
		private static readonly Dictionary<string, string> _wpfOnlyColors = new Dictionary<string, string> (StringComparer.OrdinalIgnoreCase)
		{
			{ "Aqua",        "#FF00FFFF" },
			{ "Crimson",     "#FFDC143C" },
			{ "Fuchsia",     "#FFFF00FF" },
			{ "Gray",        "#FF808080" },
			{ "Green",       "#FF008000" },
			{ "Indigo",      "#FF4B0082" },
			{ "Lime",        "#FF00FF00" },
			{ "Maroon",      "#FF800000" },
			{ "Olive",       "#FF808000" },
			{ "Purple",      "#FF800080" },
			{ "Silver",      "#FFC0C0C0" },
			{ "Teal",        "#FF008080" },
			{ "Transparent", "#00FFFFFF" }
		};

		/// <summary>
		/// Parse a colour of the XAML ("#RGB", "#ARGB", "#RRGGBB", "#AARRGGBB" or a colour name such
		/// as "Coral") into the colour string the generated code hands to the brushes and colour
		/// converters: "#RRGGBB" for an opaque colour, "#AARRGGBB" otherwise.
		/// </summary>
		/// <param name="value">The colour of the XAML.</param>
		/// <param name="htmlColor">The colour string, null if the value is no colour.</param>
		/// <returns>True if the value is a colour.</returns>
		public static bool TryParseHtmlColor (string value, out string htmlColor)
		{
			htmlColor = null;
			if (string.IsNullOrEmpty (value))
				return false;

			string spec = value.Trim ();
			if (!spec.StartsWith ("#"))
				return TryDetermineNamedColor (spec, out htmlColor);

			string hex = spec.Substring (1);
			uint number;
			if (!uint.TryParse (hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out number))
				return false;

			string argb;
			switch (hex.Length)
			{
			case 3:		// #RGB
				argb = "FF" + hex[0] + hex[0] + hex[1] + hex[1] + hex[2] + hex[2];
				break;
			case 4:		// #ARGB
				argb = "" + hex[0] + hex[0] + hex[1] + hex[1] + hex[2] + hex[2] + hex[3] + hex[3];
				break;
			case 6:		// #RRGGBB
				argb = "FF" + hex;
				break;
			case 8:		// #AARRGGBB
				argb = hex;
				break;
			default:
				return false;
			}
			argb = argb.ToUpperInvariant ();
			htmlColor = "#" + (argb.StartsWith ("FF") ? argb.Substring (2) : argb);
			return true;
		}

		/// <summary>
		/// Determine the colour of a WPF colour name (the names of the 'Colors' class, case ignored)
		/// as "#RRGGBB" ("#AARRGGBB" for 'Transparent').
		/// </summary>
		/// <param name="name">The colour name, for example "Coral" or "SkyBlue".</param>
		/// <param name="htmlColor">The colour string, null if the name is no colour name.</param>
		/// <returns>True if the name is a colour name.</returns>
		public static bool TryDetermineNamedColor (string name, out string htmlColor)
		{
			htmlColor = null;
			if (string.IsNullOrEmpty (name))
				return false;

			string argb;
			if (_wpfOnlyColors.TryGetValue (name.Trim (), out argb))
				return TryParseHtmlColor (argb, out htmlColor);

			int rgb;
			if (!X11ColorNames.TryGetRGB (name.Trim (), out rgb))
				return false;
			htmlColor = "#" + rgb.ToString ("X6", CultureInfo.InvariantCulture);
			return true;
		}

		#endregion

		#region Markup extensions

		/// <summary>
		/// Split a markup extension of the XAML ("{Binding Path=Name, Mode=TwoWay}") into its name
		/// ("Binding") and its arguments ("Path=Name, Mode=TwoWay"). A value that starts with "{}" is
		/// an escaped literal, not a markup extension.
		/// </summary>
		/// <param name="value">The attribute value.</param>
		/// <param name="name">The name of the markup extension.</param>
		/// <param name="arguments">The arguments, empty if there are none.</param>
		/// <returns>True if the value is a markup extension.</returns>
		internal static bool TryParseMarkupExtension (string value, out string name, out string arguments)
		{
			name = null;
			arguments = null;
			if (string.IsNullOrEmpty (value))
				return false;

			string text = value.Trim ();
			if (!text.StartsWith ("{") || !text.EndsWith ("}") || text.StartsWith ("{}"))
				return false;

			text = text.Substring (1, text.Length - 2).Trim ();
			int blank = text.IndexOfAny (new char[] { ' ', '\t', '\r', '\n' });
			name = (blank < 0 ? text : text.Substring (0, blank));
			arguments = (blank < 0 ? "" : text.Substring (blank + 1).Trim ());
			return (name.Length > 0);
		}

		/// <summary>
		/// Split the arguments of a markup extension at the commas that are not inside a nested
		/// markup extension: "Source={StaticResource A}, Path=B" gives the two settings. A setting
		/// without '=' is positional (the path of a binding, the key of a resource) and gets the key "".
		/// </summary>
		/// <param name="arguments">The arguments of the markup extension.</param>
		/// <returns>The settings by name (the name as written, the value trimmed).</returns>
		internal static Dictionary<string, string> SplitMarkupArguments (string arguments)
		{
			Dictionary<string, string> settings = new Dictionary<string, string> ();
			if (string.IsNullOrEmpty (arguments))
				return settings;

			List<string> parts = new List<string> ();
			int depth = 0;
			int start = 0;
			for (int position = 0; position < arguments.Length; position++)
			{
				char c = arguments[position];
				if (c == '{')
					depth++;
				else if (c == '}')
					depth--;
				else if (c == ',' && depth == 0)
				{
					parts.Add (arguments.Substring (start, position - start));
					start = position + 1;
				}
			}
			parts.Add (arguments.Substring (start));

			foreach (string part in parts)
			{
				string setting = part.Trim ();
				if (setting.Length == 0)
					continue;
				int equals = setting.IndexOf ('=');
				if (equals < 0 || setting.IndexOf ('{') >= 0 && setting.IndexOf ('{') < equals)
					settings[""] = setting;
				else
					settings[setting.Substring (0, equals).Trim ()] = setting.Substring (equals + 1).Trim ();
			}
			return settings;
		}

		/// <summary>The value of a setting of a markup extension, null if it is not given.</summary>
		internal static string SettingOf (Dictionary<string, string> settings, string name)
		{
			string value;
			return (settings.TryGetValue (name, out value) ? value : null);
		}

		/// <summary>
		/// The path of a binding: its "Path=" setting or its positional argument, null if it has none.
		/// </summary>
		internal static string BindingPathOf (Dictionary<string, string> settings)
		{
			return SettingOf (settings, "Path") ?? SettingOf (settings, "");
		}

		/// <summary>
		/// The key of a "{StaticResource Key}" or "{DynamicResource Key}", null if the value is none of them.
		/// </summary>
		internal static string ResourceKeyOf (string value)
		{
			string name;
			string arguments;
			if (TryParseMarkupExtension (value, out name, out arguments) && (name == "StaticResource" || name == "DynamicResource"))
			{
				Dictionary<string, string> settings = SplitMarkupArguments (arguments);
				return SettingOf (settings, "ResourceKey") ?? SettingOf (settings, "");
			}
			return null;
		}

		/// <summary>
		/// The C# expression of a resource of the XAML: the variable the generated code created it
		/// in, if the resources of the file hold the key, else a lookup at run time that starts at an
		/// element.
		/// </summary>
		/// <param name="key">The resource key.</param>
		/// <param name="elementName">The element the lookup starts at.</param>
		/// <param name="resourceDictionary">The resources of the file (key to C# expression), or null.</param>
		internal static string ResourceExpression (string key, string elementName, Dictionary<string, string> resourceDictionary)
		{
			string expression;
			if (resourceDictionary != null && resourceDictionary.TryGetValue (key, out expression))
				return expression;
			return "XrwXAML.XalmRuntimeHelper.FindResource (\"" + EscapeString (key) + "\", " + elementName + ")";
		}

		/// <summary>
		/// The C# expression that reads a property path ("A" or "A.B") of an object through
		/// reflection; the object itself for an empty path.
		/// </summary>
		/// <param name="sourceExpression">The C# expression of the object.</param>
		/// <param name="path">The property path.</param>
		internal static string PropertyPathExpression (string sourceExpression, string path)
		{
			string expression = sourceExpression;
			if (string.IsNullOrEmpty (path) || path == ".")
				return expression;
			foreach (string property in path.Split ('.'))
			{
				expression = "((object) " + expression + ").GetType ().GetProperty (\"" + EscapeString (property.Trim ()) +
				             "\").GetValue (" + expression + ", null)";
			}
			return expression;
		}

		#endregion

		#region Element property values

		/// <summary>
		/// Generate the code that sets a property of an element to the value of its XAML attribute: a
		/// binding ("{Binding ...}") to the data context (or to the element named by 'ElementName',
		/// or to a resource named by 'Source'), or any other value (a literal, a
		/// "{StaticResource ...}", a "{DynamicResource ...}") through
		/// 'FrameworkElementExtension.SetInstancePropertyToValue', which converts it at run time.
		/// </summary>
		/// <param name="indent">The indent of the generated statements.</param>
		/// <param name="instanceName">The name of the element instance.</param>
		/// <param name="typeName">The name of the element's type (short or full), to find the dependency property of a binding.</param>
		/// <param name="propertyName">The name of the property.</param>
		/// <param name="value">The attribute value.</param>
		/// <param name="namespaceDictionary">The namespaces of the XAML file.</param>
		/// <returns>The generated statements, without a line break at the end.</returns>
		public static string ParseBindableElementPropertyValue (string indent, string instanceName, string typeName, string propertyName, string value, Dictionary<string, string> namespaceDictionary)
		{
			if (string.IsNullOrEmpty (instanceName) || string.IsNullOrEmpty (propertyName))
			{
				Console.WriteLine ("ERROR: XamlPreprocessorHelper::ParseBindableElementPropertyValue (): Argument 'instanceName' or 'propertyName' is null. Skip processing!");
				return "";
			}

			string extension;
			string arguments;
			if (!TryParseMarkupExtension (value, out extension, out arguments) || extension != "Binding")
			{
				string literal = (value != null && value.Trim ().StartsWith ("{}") ? value.Trim ().Substring (2) : value);
				// The framework's own brushes of the widgets (a panel's 'Background') are made from
				// the colour here, as the parsers of the panels make them.
				PropertyInfo property = Application.PreprocessorFindProperty (Application.PreprocessorFindType (typeName), propertyName);
				string htmlColor;
				if (property != null && typeof (X11BrushInfo).IsAssignableFrom (property.PropertyType) && TryParseHtmlColor (literal, out htmlColor))
					return indent + instanceName + "." + propertyName + " = X11.X11BrushInfo.SolidBrushFromColorName (\"" + htmlColor + "\");";
				// A colour name of a brush or colour is the WPF colour of that name, not the X11 one.
				if (property != null && (typeof (System.Windows.Media.Brush).IsAssignableFrom (property.PropertyType) || property.PropertyType == typeof (System.Windows.Media.Color)) &&
				    TryDetermineNamedColor (literal, out htmlColor))
					literal = htmlColor;
				return indent + "System.Windows.FrameworkElementExtension.SetInstancePropertyToValue (" + instanceName + ", \"" +
				       propertyName + "\", \"" + EscapeString (literal ?? "") + "\");";
			}

			Dictionary<string, string> settings = SplitMarkupArguments (arguments);
			string path = BindingPathOf (settings);
			if (string.IsNullOrEmpty (path))
			{
				Console.WriteLine ("ERROR: XamlPreprocessorHelper::ParseBindableElementPropertyValue (): The binding '" + value + "' of '" +
				                   instanceName + "." + propertyName + "' has no path. Skip processing!");
				return "";
			}

			// The settings the 'Binding' takes go to it as text, the source is handed on separately.
			string bindingText = "Path=" + path;
			foreach (string setting in new string[] { "Mode", "UpdateSourceTrigger" })
			{
				if (SettingOf (settings, setting) != null)
					bindingText += ", " + setting + "=" + SettingOf (settings, setting);
			}
			foreach (string setting in settings.Keys)
			{
				if (setting != "" && setting != "Path" && setting != "Mode" && setting != "UpdateSourceTrigger" && setting != "ElementName" && setting != "Source")
					Console.WriteLine ("WARNING: XamlPreprocessorHelper::ParseBindableElementPropertyValue (): The binding setting '" + setting +
					                   "' of '" + instanceName + "." + propertyName + "' is not supported and ignored.");
			}
			string elementExpression = "(((object) " + instanceName + ") as System.Windows.FrameworkElement)";
			string sourceExpression = "null";
			if (SettingOf (settings, "ElementName") != null)
				sourceExpression = SettingOf (settings, "ElementName");
			else if (ResourceKeyOf (SettingOf (settings, "Source")) != null)
				sourceExpression = ResourceExpression (ResourceKeyOf (SettingOf (settings, "Source")), elementExpression, null);

			string dependencyProperty = DependencyPropertyExpression (typeName, propertyName) ??
			                            "System.Windows.DependencyProperty.FromName (\"" + propertyName + "\", ((object) " + instanceName + ").GetType ())";
			string expressionName = instanceName.Replace (".", "_") + "_" + propertyName + "Binding";

			return TryCode (indent, expressionName, "Binding failed for '" + instanceName + "' property '" + propertyName + "' with '" + EscapeString (bindingText) + "'.",
			                "bindingException", "Can't assign data binding for '" + instanceName + "' property '" + propertyName + "'",
			                "System.Windows.Data.BindingExpression " + expressionName + " = " + elementExpression + ".SetBinding (" + dependencyProperty + ", \"" +
			                EscapeString (bindingText) + "\", " + sourceExpression + ", null)");
		}

		/// <summary>
		/// The C# expression of the dependency property of an element type ("T.NameProperty", of the
		/// type or the base type that declares it), if the type and the property are found now.
		/// </summary>
		/// <param name="typeName">The short or full name of the element type.</param>
		/// <param name="propertyName">The name of the property.</param>
		/// <returns>The expression, null if the type or its dependency property is not found.</returns>
		internal static string DependencyPropertyExpression (string typeName, string propertyName)
		{
			Type type = Application.PreprocessorFindType (typeName);
			for (; type != null; type = type.BaseType)
			{
				string memberName = propertyName + "Property";
				FieldInfo field = type.GetField (memberName, BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
				PropertyInfo property = type.GetProperty (memberName, BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
				if ((field != null && field.FieldType == typeof (DependencyProperty)) ||
				    (property != null && property.PropertyType == typeof (DependencyProperty)))
					return type.FullName.Replace ('+', '.') + "." + memberName;
			}
			return null;
		}

		#endregion

		#region Data context and items source

		/// <summary>
		/// Generate the code that sets the data context of an element: a resource
		/// ("{StaticResource Key}", "{DynamicResource Key}"), a property path of the inherited data
		/// context or of a named element ("{Binding Path=A.B}", "{Binding ElementName=E, Path=A}"),
		/// or a string.
		/// </summary>
		/// <param name="indent">The indent of the generated statements.</param>
		/// <param name="dataContext">The value of the 'DataContext' attribute.</param>
		/// <param name="instanceName">The name of the element instance.</param>
		/// <param name="namespaceDictionary">The namespaces of the XAML file.</param>
		/// <param name="resourceDictionary">The resources of the XAML file (key to C# expression).</param>
		/// <returns>The generated statements, each ending with a line break.</returns>
		public static string ParseDataContext (string indent, string dataContext, string instanceName, Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			if (string.IsNullOrEmpty (instanceName) || string.IsNullOrEmpty (dataContext))
			{
				Console.WriteLine ("ERROR: XamlPreprocessorHelper::ParseDataContext (): Argument 'instanceName' or 'dataContext' is null. Skip processing!");
				return "";
			}

			string valueExpression;
			string extension;
			string arguments;
			if (!TryParseMarkupExtension (dataContext, out extension, out arguments))
				valueExpression = "\"" + EscapeString (dataContext) + "\"";
			else if (extension == "StaticResource" || extension == "DynamicResource")
				valueExpression = ResourceExpression (ResourceKeyOf (dataContext), instanceName, resourceDictionary);
			else if (extension == "Binding")
			{
				Dictionary<string, string> settings = SplitMarkupArguments (arguments);
				string source = SettingOf (settings, "ElementName") ?? instanceName + ".DataContext";
				valueExpression = PropertyPathExpression (source, BindingPathOf (settings));
			}
			else
			{
				Console.WriteLine ("ERROR: XamlPreprocessorHelper::ParseDataContext (): The data context '" + dataContext + "' of '" + instanceName + "' is not supported. Skip processing!");
				return "";
			}

			return TryCode (indent, instanceName + ".DataContext", "Can't find data context '" + EscapeString (dataContext) + "' for '" + instanceName + "'!",
			                "dataContextException", "Can't assign data context for '" + instanceName + "'", instanceName + ".DataContext = " + valueExpression) + "\n";
		}

		/// <summary>
		/// Generate the code that sets the items source of a list view: a resource
		/// ("{StaticResource Key}", "{Binding Source={StaticResource Key}}"), a property of the data
		/// context ("{Binding Path=Items}": followed when the data context reports its change), the
		/// data context itself ("{Binding}"), or the items a property of the selected item of another
		/// list view holds ("{Binding ElementName=List, Path=SelectedItem.Items}").
		/// </summary>
		/// <param name="indent">The indent of the generated statements.</param>
		/// <param name="memberName">The value of the 'ItemsSource' attribute.</param>
		/// <param name="instanceName">The name of the list view instance.</param>
		/// <returns>The generated statements, without a line break at the end.</returns>
		public static string ParseItemsSource (string indent, string memberName, string instanceName)
		{
			if (string.IsNullOrEmpty (instanceName) || string.IsNullOrEmpty (memberName))
			{
				Console.WriteLine ("ERROR: XamlPreprocessorHelper::ParseItemsSource (): Argument 'instanceName' or 'memberName' is null. Skip processing!");
				return "";
			}

			string sourceExpression;
			string extension;
			string arguments;
			string resourceKey = ResourceKeyOf (memberName);
			if (resourceKey != null)
				sourceExpression = ResourceExpression (resourceKey, instanceName, null);
			else if (TryParseMarkupExtension (memberName, out extension, out arguments) && extension == "Binding")
			{
				Dictionary<string, string> settings = SplitMarkupArguments (arguments);
				string path = BindingPathOf (settings);
				string elementName = SettingOf (settings, "ElementName");
				resourceKey = ResourceKeyOf (SettingOf (settings, "Source"));
				if (resourceKey != null)
					sourceExpression = PropertyPathExpression (ResourceExpression (resourceKey, instanceName, null), path);
				else if (elementName != null && path != null && path.Split ('.').Length == 2)
					sourceExpression = "new XrwXAML.ItemSourceThreeLevelWrapper (" + elementName + ", \"" + path.Split ('.')[0] + "\", \"" + path.Split ('.')[1] + "\")";
				else if (elementName != null)
					sourceExpression = PropertyPathExpression (elementName, path);
				else if (!string.IsNullOrEmpty (path) && path.IndexOf ('.') < 0)
					sourceExpression = "(" + instanceName + ".DataContext is System.ComponentModel.INotifyPropertyChanged ? " +
					                   "new XrwXAML.ItemSourceTwoLevelWrapper ((System.ComponentModel.INotifyPropertyChanged) " + instanceName + ".DataContext, \"" + path + "\") : " +
					                   PropertyPathExpression (instanceName + ".DataContext", path) + ")";
				else
					sourceExpression = PropertyPathExpression (instanceName + ".DataContext", path);
			}
			else
			{
				Console.WriteLine ("ERROR: XamlPreprocessorHelper::ParseItemsSource (): The items source '" + memberName + "' of '" + instanceName + "' is not supported. Skip processing!");
				return "";
			}

			return TryCode (indent, instanceName + ".ItemsSource",
			                "Can't assign items source '" + EscapeString (memberName) + "' for '" + instanceName + "'! It doesn't implement System.Collections.IEnumerable or is empty.",
			                "itemsSourceException", "Error assigning items source for '" + instanceName + "'",
			                instanceName + ".ItemsSource = (" + sourceExpression + ") as System.Collections.IEnumerable");
		}

		#endregion

		#region Shapes

		/// <summary>
		/// Check the arguments of the parser of a shape ('Line', 'Polyline', 'Rectangle'); a missing
		/// argument is reported.
		/// </summary>
		/// <param name="typeName">The short name of the shape's type.</param>
		/// <param name="parentInstanceName">The name of the parent instance.</param>
		/// <param name="instanceName">The name of the shape instance.</param>
		/// <param name="geometryNode">The element of the shape.</param>
		/// <returns>True if all arguments are given.</returns>
		public static bool CheckShapeArguments (string typeName, string parentInstanceName, string instanceName, XmlNode geometryNode)
		{
			string missingArgument = (string.IsNullOrEmpty (parentInstanceName) ? "parentInstanceName" : string.IsNullOrEmpty (instanceName) ? "instanceName" :
			                          geometryNode == null ? typeName.ToLowerInvariant () + "geometryNode" : null);
			if (missingArgument != null)
				Console.WriteLine ("ERROR: " + typeName + "::PreprocessorParseControl (): Argument '" + missingArgument + "' is null. Skip processing!");
			return (missingArgument == null);
		}

		/// <summary>
		/// Generate the code of a shape ('Line', 'Polyline', 'Rectangle'): declare its field, create
		/// it, add it to its parent and set its name ('x:Name', else the instance name), its own
		/// members, its sizes, and the properties every shape has (render transform origin, place in
		/// a canvas, stroke, stroke thickness, line join, dash array, fill, margin), then parse its
		/// children.
		/// </summary>
		/// <param name="parentInstanceName">The name of the parent instance.</param>
		/// <param name="instanceName">The name of the shape instance.</param>
		/// <param name="typeName">The short name of the shape's type (in 'System.Windows.Shapes').</param>
		/// <param name="constructorArguments">The arguments of the constructor call.</param>
		/// <param name="memberCode">The statements that set the members of the shape's own type.</param>
		/// <param name="sizeNames">The size attributes that are written as their trimmed text, if given.</param>
		/// <param name="declarationCode">Receives the field declarations.</param>
		/// <param name="definitionCode">Receives the code that builds the elements.</param>
		/// <param name="initializationCode">Receives the code that runs after the elements are arranged and rendered.</param>
		/// <param name="declarationCodeIndent">The additional indent of the field declarations.</param>
		/// <param name="definitionCodeIndent">The indent of the generated statements.</param>
		/// <param name="geometryNode">The element of the shape.</param>
		/// <param name="namespaceDictionary">The namespaces of the XAML file.</param>
		/// <param name="resourceDictionary">The resources of the XAML file.</param>
		public static void PreprocessShape (string parentInstanceName, string instanceName, string typeName, string constructorArguments, string memberCode,
		                                    string[] sizeNames, ref string declarationCode, ref string definitionCode, ref string initializationCode,
		                                    string declarationCodeIndent, string definitionCodeIndent, XmlNode geometryNode,
		                                    Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			string shapeName = geometryNode.AttributeValue ("x:Name", "");
			string memberIndent = definitionCodeIndent + "\t\t";

			declarationCode += "\t\t" + declarationCodeIndent + "public System.Windows.Shapes." + typeName + " " + instanceName + ";\n";

			definitionCode += "\n" + definitionCodeIndent + "// Initialize " + typeName + " '" + instanceName + "'.\n";
			definitionCode += definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			definitionCode += definitionCodeIndent + "\t" + instanceName + " = new System.Windows.Shapes." + typeName + " (" + constructorArguments + ");\n";
			definitionCode += definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "\t{\n";
			definitionCode += memberIndent + "// Register to parent (as child). This includes (re-)parenting for the " + typeName.ToLowerInvariant () + ".\n";
			definitionCode += memberIndent + "if ((" + parentInstanceName + " as System.Windows.Markup.IAddChild) != null)\n";
			definitionCode += memberIndent + "{\n";
			definitionCode += memberIndent + "\t((System.Windows.Markup.IAddChild)" + parentInstanceName + ").AddChild (" + instanceName + ");\n";
			definitionCode += memberIndent + "}\n";
			// Falls back to instanceName when x:Name is missing or whitespace.
			definitionCode += memberIndent + instanceName + ".Name = \"" + (string.IsNullOrEmpty (shapeName.Trim ()) ? instanceName : shapeName.Trim ()) + "\";\n";
			definitionCode += memberCode;
			foreach (string sizeName in sizeNames)
			{
				string sizeValue = geometryNode.AttributeValue (sizeName, "").Trim ();
				if (!string.IsNullOrEmpty (sizeValue))
					definitionCode += memberIndent + instanceName + "." + sizeName + " = " + sizeValue + ";\n";
			}

			string renderTransformOrigin = geometryNode.AttributeValue ("RenderTransformOrigin", "");
			if (!string.IsNullOrEmpty (renderTransformOrigin))
			{
				definitionCode += memberIndent + "TypeConverter renderTransformOriginTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Point));\n";
				definitionCode += memberIndent + instanceName + ".RenderTransformOrigin = (System.Windows.Point)renderTransformOriginTypeConverter_" + instanceName + ".ConvertFrom (\"" + renderTransformOrigin + "\");\n";
			}

			if (geometryNode.ParentNode.Name == "Canvas")
			{
				string childCanvasAlignment = System.Windows.Controls.Canvas.PreprocessChildConstraints (memberIndent, parentInstanceName, instanceName, geometryNode);
				definitionCode += (!string.IsNullOrEmpty (childCanvasAlignment) ? childCanvasAlignment + "\n" : "");
			}

			string stroke = geometryNode.AttributeValue ("Stroke", "");
			if (!string.IsNullOrEmpty (stroke))
			{
				string hexStroke;
				if (TryParseHtmlColor (stroke, out hexStroke))
				{
					definitionCode += memberIndent + "TypeConverter strokeBrushTypeConverter_" + instanceName + " = TypeDescriptor.GetConverter (typeof (System.Windows.Media.Brush));\n";
					definitionCode += memberIndent + instanceName + ".Stroke = (System.Windows.Media.Brush)strokeBrushTypeConverter_" + instanceName + ".ConvertFrom (\"" + hexStroke + "\");\n";
				}
				else
					Console.WriteLine ("ERROR: " + typeName + "::PreprocessorParseControl (): Argument 'Stroke' with value '" + stroke + "' can't be parsed. Skip processing!");
			}

			string strokeThickness = geometryNode.AttributeValue ("StrokeThickness", "");
			if (!string.IsNullOrEmpty (strokeThickness))
			{
				double localStrokeThickness;
				if (Double.TryParse (strokeThickness, NumberStyles.Any, CultureInfo.InvariantCulture, out localStrokeThickness))
					definitionCode += memberIndent + instanceName + ".StrokeThickness = " + localStrokeThickness.ToString (CultureInfo.InvariantCulture) + ";\n";
				else
					Console.WriteLine ("ERROR: " + typeName + "::PreprocessorParseControl (): Argument 'StrokeThickness' with value '" + strokeThickness + "' can't be parsed. Skip processing!");
			}

			string strokeLineJoin = geometryNode.AttributeValue ("StrokeLineJoin", "");
			if (!string.IsNullOrEmpty (strokeLineJoin))
				definitionCode += memberIndent + instanceName + ".StrokeLineJoin = System.Windows.Media.LineJoinConverter.FromString(\"" + strokeLineJoin + "\");\n";

			string strokeDashArray = geometryNode.AttributeValue ("StrokeDashArray", "");
			if (!string.IsNullOrEmpty (strokeDashArray))
				definitionCode += memberIndent + instanceName + ".StrokeDashArray = System.Windows.Media.DoubleCollection.FromString (\"" + strokeDashArray + "\");\n";

			string fill = geometryNode.AttributeValue ("Fill", "");
			if (!string.IsNullOrEmpty (fill))
				definitionCode += ParseBindableElementPropertyValue (memberIndent, instanceName, typeName, "Fill", fill, namespaceDictionary) + "\n";

			string margin = geometryNode.AttributeValue ("Margin", "");
			if (!string.IsNullOrEmpty (margin))
				definitionCode += memberIndent + instanceName + ".Margin = (System.Windows.Thickness)((new System.Windows.ThicknessConverter ()).ConvertFrom (null, null, \"" + margin + "\"));\n";

			Application.PreprocessorParseChildClassInstances (instanceName, ref declarationCode, ref definitionCode, ref initializationCode, declarationCodeIndent, memberIndent,
			                                                  geometryNode, namespaceDictionary, resourceDictionary);

			definitionCode += definitionCodeIndent + "\t}\n";
			definitionCode += definitionCodeIndent + "}\n";
		}

		#endregion

		#region Resources

		/// <summary>
		/// Generate the code that creates the resources of an element ('X.Resources'): every child
		/// element becomes a local variable of 'InitializeComponent ()'. The key of a resource is its
		/// 'x:Key', else "{x:Type T}" of its 'TargetType' or 'DataType'.
		/// </summary>
		/// <param name="instanceName">The name of the element that owns the resources.</param>
		/// <param name="resourcesNode">The 'X.Resources' node.</param>
		/// <param name="resourceDefinitions">Receives the code that creates the resources.</param>
		/// <param name="namespaceDictionary">The namespaces of the XAML file.</param>
		/// <returns>The resources: key to the C# expression of the resource.</returns>
		public static Dictionary<string, string> ParseResourceDictionary (string instanceName, XmlNode resourcesNode, ref string resourceDefinitions, Dictionary<string, string> namespaceDictionary)
		{
			Dictionary<string, string> resources = new Dictionary<string, string> ();
			if (resourcesNode == null)
			{
				Console.WriteLine ("ERROR: XamlPreprocessorHelper::ParseResourceDictionary (): Argument 'resourcesNode' is null. Skip processing!");
				return resources;
			}

			foreach (XmlNode resourceNode in resourcesNode.ChildNodes)
			{
				if (resourceNode.NodeType != XmlNodeType.Element)
					continue;

				string key = resourceNode.AttributeValue ("x:Key");
				string typeKey = resourceNode.AttributeValue ("TargetType") ?? resourceNode.AttributeValue ("DataType");
				if (string.IsNullOrEmpty (key) && typeKey != null && typeKey.StartsWith ("{x:Type"))
					key = typeKey;
				if (string.IsNullOrEmpty (key))
				{
					Console.WriteLine ("ERROR: XamlPreprocessorHelper::ParseResourceDictionary (): The resource <" + resourceNode.Name + "> of '" + instanceName + "' has no key. Skip processing!");
					continue;
				}

				string resourceName = Application.PreprocessorInstanceName (resourceNode);
				string typeName = Application.PreprocessorTypeName (resourceNode, namespaceDictionary);
				string declarationCode = "";
				string definitionCode = "";
				string initializationCode = "";
				string classInitializationCode = "";
				if (!HasChildElements (resourceNode) && !string.IsNullOrEmpty (resourceNode.InnerText.Trim ()))
				{
					// A value written as text, e.g. <sys:String x:Key="Title">Mines</sys:String>.
					Type type = Application.PreprocessorFindType (typeName);
					string converter = (type != null && type.IsValueType ? "ToValueType" : "ToObjectType");
					definitionCode += "\t\t\t" + typeName + " " + resourceName + " = (" + typeName + ") XrwXAML.XamlRuntimeConverter." + converter + " (\"" +
					                  EscapeString (resourceNode.InnerText.Trim ()) + "\", typeof (" + typeName + "));\n";
				}
				else
				{
					Application.PreprocessorParseClassInstance (resourceName, ref declarationCode, ref definitionCode, ref initializationCode, "", "\t\t\t",
					                                            resourceNode, ref classInitializationCode, false, namespaceDictionary, resources);
				}

				// The fields the parsers declare become local variables of 'InitializeComponent ()'.
				resourceDefinitions += Regex.Replace (declarationCode, @"^[ \t]*public[ \t]+(\S+)[ \t]+(\w+)([ \t]*=[ \t]*null)?[ \t]*;[ \t]*$", "\t\t\t$1 $2 = null;",
				                                      RegexOptions.Multiline);
				resourceDefinitions += definitionCode + initializationCode;
				resources[key] = resourceName;
			}
			return resources;
		}

		#endregion

		#region Helpers

		/// <summary>Whether a node has child elements (not only text or comments).</summary>
		internal static bool HasChildElements (XmlNode node)
		{
			foreach (XmlNode child in node.ChildNodes)
			{
				if (child.NodeType == XmlNodeType.Element)
					return true;
			}
			return false;
		}

		/// <summary>Escape a text for a C# string literal ("...").</summary>
		internal static string EscapeString (string text)
		{
			if (text == null)
				return "";
			StringBuilder escaped = new StringBuilder (text.Length);
			foreach (char c in text)
			{
				switch (c)
				{
				case '\\': escaped.Append ("\\\\"); break;
				case '"':  escaped.Append ("\\\""); break;
				case '\n': escaped.Append ("\\n");  break;
				case '\r': escaped.Append ("\\r");  break;
				case '\t': escaped.Append ("\\t");  break;
				default:   escaped.Append (c);      break;
				}
			}
			return escaped.ToString ();
		}

		/// <summary>
		/// Generate a try block around generated statements: an error is logged if a statement
		/// throws (the error text followed by "! " and the exception's message) or, if a checked
		/// expression is given, if that expression is null afterwards.
		/// </summary>
		/// <param name="indent">The indent of the block.</param>
		/// <param name="checkedExpression">The expression that must not be null after the statements, or null for no check.</param>
		/// <param name="checkMessage">The error text (of a C# string literal) if the checked expression is null.</param>
		/// <param name="exceptionName">The name of the exception variable.</param>
		/// <param name="exceptionMessage">The error text (of a C# string literal) if a statement throws.</param>
		/// <param name="statements">The statements, without the semicolons.</param>
		/// <returns>The generated block, without a line break at the end.</returns>
		internal static string TryCode (string indent, string checkedExpression, string checkMessage, string exceptionName, string exceptionMessage, params string[] statements)
		{
			string code = "";
			code += indent + "try\n";
			code += indent + "{\n";
			foreach (string statement in statements)
				code += indent + "\t" + statement + ";\n";
			if (checkedExpression != null)
			{
				code += indent + "\tif (" + checkedExpression + " == null)\n";
				code += indent + "\t\tX11.SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, \"" + checkMessage + "\");\n";
			}
			code += indent + "}\n";
			code += indent + "catch (System.Exception " + exceptionName + ")\n";
			code += indent + "{\n";
			code += indent + "\tX11.SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, \"" + exceptionMessage + "! {0}\", " + exceptionName + ".Message);\n";
			code += indent + "}";
			return code;
		}

		#endregion
	}
}
