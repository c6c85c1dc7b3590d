/*
 * A XAML-style Border element for the Xrw toolkit. It is a Decorator that wraps an Xrw frame under
 * its parent and carries background, border brush, border thickness and padding as dependency
 * properties, read and written through GetValue/SetValue. Its static preprocessor method turns a
 * Border node of a XAML document into C# source. That source is a public field declaration
 * appended to attributesCode and an initialization block appended to initializationCode. The
 * node's children are then passed to the application's child parser, so their generated code
 * follows the border's.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;

using Xrw;

namespace XrwXAML
{
	public class Border : Decorator
	{
		#region Constants and Fields
		public const string CLASS_NAME = "Border";
		
		/// <summary>
		/// Registered once, when the type is initialized, and exposed through the static properties
		/// below; the instance wrappers store and read their values under these keys.
		/// </summary>
		private static DependencyProperty _backgroundProperty = DependencyProperty.Register ("Background", typeof (Brush), typeof (Border));
		private static DependencyProperty _borderBrushProperty = DependencyProperty.Register ("BorderBrush", typeof (Brush), typeof (Border));
		private static DependencyProperty _borderThicknessProperty = DependencyProperty.Register ("BorderThickness", typeof (Thickness), typeof (Border));
		private static DependencyProperty _paddingProperty = DependencyProperty.Register ("Padding", typeof (Thickness), typeof (Border));
		#endregion
		
		#region Constructors and Destructors
		/// <summary>
		/// Passes an empty label to the Decorator base, which builds an Xrw frame inside the parent
		/// that widens and heightens to its largest sibling. A null parent, or one with no
		/// underlying object, throws ArgumentNullException.
		/// </summary>
		public Border (FrameworkElement parent) : base (parent, "")
		{
			// Empty.
		}
		#endregion
		
		#region Properties
		public static DependencyProperty BackgroundProperty { get { return _backgroundProperty; } }
		public static DependencyProperty BorderBrushProperty { get { return _borderBrushProperty; } }
		public static DependencyProperty BorderThicknessProperty { get { return _borderThicknessProperty; } }
		public static DependencyProperty PaddingProperty { get { return _paddingProperty; } }
		
		public Brush Background
		{
			get { return (Brush) GetValue (Border._backgroundProperty); }
			set { SetValue (Border._backgroundProperty, value); }
		}
		
		public Brush BorderBrush
		{
			get { return (Brush) GetValue (Border._borderBrushProperty); }
			set { SetValue (Border._borderBrushProperty, value); }
		}
		
		public Thickness BorderThickness
		{
			get { return (Thickness) GetValue (Border._borderThicknessProperty); }
			set { SetValue (Border._borderThicknessProperty, value); }
		}
		
		public Thickness Padding
		{
			get { return (Thickness) GetValue (Border._paddingProperty); }
			set { SetValue (Border._paddingProperty, value); }
		}
		#endregion
		#region Type Handling
		/// <summary>
		/// Appends generated source to both ref strings instead of creating anything. Field
		/// declarations go to attributesCode, and construction code goes to initializationCode,
		/// indented by the given prefixes.
		/// </summary>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string attributesCode, ref string initializationCode,
			string attributesCodeIndent, string initializationCodeIndent, XmlNode borderNode,
			Dictionary<string, string> namespaceList, Dictionary<string, string> resourceList)
		{
			// Each failed check prints an error and returns before anything is appended, so both
			// code strings stay as they were.
			if (string.IsNullOrEmpty (parentInstanceName))
			{
				Console.WriteLine ("ERROR: Border::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: Border::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (borderNode == null)
			{
				Console.WriteLine ("ERROR: Border::PreprocessorParseControl (): Argument 'borderNode' is null. Skip processing!");
				return;
			}
			
			attributesCode += "\t\t" + attributesCodeIndent + "public XrwXAML.Border " + instanceName + ";\n";
			
			initializationCode += "\n" + initializationCodeIndent + "// Initialize Border '" + instanceName + "'.\n";
			// The generated code only builds the border at run time if the parent variable is
			// non-null, then adds it to that parent and sets its Name to the same identifier as
			// its field.
			initializationCode += initializationCodeIndent + "if (" + parentInstanceName + " != null)\n";
			initializationCode += initializationCodeIndent + "{\n";
			
			initializationCode += initializationCodeIndent + "\t" + instanceName + " = new XrwXAML.Border (" + parentInstanceName + ");\n";
			initializationCode += initializationCodeIndent + "\tif (" + instanceName + " != null)\n";
			initializationCode += initializationCodeIndent + "\t{\n";
			initializationCode += initializationCodeIndent + "\t\t" + parentInstanceName + ".AddChild (" + instanceName + ");\n";
			initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Name = \"" + instanceName + "\";\n";
			initializationCode += initializationCodeIndent + "\t}\n";
			
			initializationCode += initializationCodeIndent + "}\n";
			
			// Search and parse child class instances.
			Application.PreprocessorParseChildClassInstances (instanceName, ref attributesCode, ref initializationCode,
				attributesCodeIndent + "\t", initializationCodeIndent,
				borderNode, namespaceList, resourceList);
		}
		#endregion
	}
}
