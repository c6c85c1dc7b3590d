using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

using System.Xml;
using X11;
using Xrw;

namespace XrwXAML
{
	/// <summary>
	/// Slider XAML surface.
	/// </summary>
	public class Slider : ContentControl, INotifyPropertyChanged
		{
		/// Declare this class's name.
		public const string CLASS_NAME = "Slider";

		/// <summary>
		/// Initializes a new instance of the <see cref="XrwXAML.Slider"/> class
		/// with the given parent and thumb boundaries.
		/// </summary>
		/// <param name="parent">Parent XAML object.</param>
		/// <param name="thumbMinValue">Lower boundary of scrollbar.</param>
		/// <param name="thumbMaxValue">Upper boundary of scrollbar.</param>
		public Slider (FrameworkElement parent, float thumbMinValue, float thumbMaxValue) : base ()
			{
			// Check argument.
			if (parent == null)
				throw new System.ArgumentNullException ("parent",
					"The parent must be a 'FrameworkElement'!");

			// Check if parent has an accessible widget.
			if (parent.UnderlayingObject == null)
				throw new System.ArgumentNullException ("parent",
					"The parent must wrap a 'XrwCore'!");

			// Parent tree must contain a 'XrwConstraint'.
			if (!(parent.UnderlayingObject is XrwConstraint))
				throw new System.ArgumentNullException ("parent",
					"The parent must wrap a 'XrwConstraint'!");
			
			// Initialize underlaying object with XAML parent.
			XrwScaleForXaml newScale = XrwScaleForXaml.NewHScaleForXaml
				(parent, this, thumbMinValue, thumbMaxValue);

			// Register default callbacks.
			newScale.RegisterDefaultEvents();

			// Set underlaying object.
			this._underlayingObject = newScale;

			// Dereference underlaying object as a 'XrwScaleForXaml'.
			this.UnderlayingScale.ThumbMoved += delegate(XrwRectObj source, float oldValue, float newValue, float minValue, float maxValue)
				{
				// Notify about change.
				this.RaisePropertyChanged("Value");
				};
			// Every ThumbMoved from dragging is passed on as a "Value" change, so bindings follow
			// the mouse as well as the setter.
			return;
			}

		//----------------------------------------------------------------------
		// Instance member
		//----------------------------------------------------------------------

		/// Event fires if a property is changed.
		public event PropertyChangedEventHandler PropertyChanged;

		//----------------------------------------------------------------------
		// Properties
		//----------------------------------------------------------------------

		/// <summary>
		/// Inquire the underlaying XrwScale.
		/// </summary>
		/// <value>The underlaying XrwScale.</value>
		private XrwScaleForXaml UnderlayingScale
			{
			get
				{
				// The as cast yields null if the underlying object is of another type. The members
				// below would then fail with a NullReferenceException.
				return this._underlayingObject as XrwScaleForXaml;
				}
			}

		/// <summary>
		/// Determine or inquire the thumb value of the scrollbar.
		/// </summary>
		/// <value>The scrollbar thumb value.</value>
		public float Value
			{
			get
				{
				// Reads go straight to the widget, so the value always reflects the latest drag.
				return this.UnderlayingScale.ThumbValue;
				}
			set
				{
				// Set value.
				this.UnderlayingScale.ThumbValue = value;

				// Notify about change.
				this.RaisePropertyChanged("Value");
				}
			}

		/// <summary>
		/// Inquire the parent of this object.
		/// </summary>
		/// <value>The parent of this object.</value>
		public override object Parent
			{
			// The XAML parent is kept on the widget, not on this surface object.
			get
				{
				// Parent is kept in underlaying widget.
				return this.UnderlayingScale.XamlParent;
				}
			}

		//----------------------------------------------------------------------
		// Methods
		//----------------------------------------------------------------------

		/// <summary>
		/// Prepreocesses an XML description.
		/// </summary>
		/// <param name="parentInstanceName">Name of the parent instance.</param>
		/// <param name="instanceName">Name of the instance.</param>
		/// <param name="attributesCode">Attributes code of the current instance.</param>
		/// <param name="initializationCode">Initialization code of the current instance.</param>
		/// <param name="attributesCodeIndent">Indent for the attribute code.</param>
		/// <param name="initializationCodeIndent">Indent for the cinitialization code.</param>
		/// <param name="sliderNode">XmlNode desribing the Scale.</param>
		/// <param name="namespaceList">Namespace list for the document.</param>
		/// <param name="resourceList">Resource list for the document.</param>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string attributesCode, ref string initializationCode,
			string attributesCodeIndent, string initializationCodeIndent, XmlNode sliderNode, Dictionary <string, string> namespaceList, Dictionary <string, string> resourceList)
			{
			// Check argument 'parentInstanceName'.
			if (string.IsNullOrEmpty (parentInstanceName))
				{
				// Invalid arguments only log and return, leaving attributesCode and
				// initializationCode unchanged for this node.
				Console.WriteLine ("ERROR: Slider::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
				}

			// Check argument 'instanceName'.
			if (string.IsNullOrEmpty (instanceName))
				{
				Console.WriteLine ("ERROR: Slider::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
				}

			// Check argument 'sliderNode'.
			if (sliderNode == null)
				{
				Console.WriteLine ("ERROR: Slider::PreprocessorParseControl (): Argument 'sliderNode' is null. Skip processing!");
				return;
				}

			// Define code for any additional attributes of this type.
			attributesCode +=
				"\t\t" + attributesCodeIndent + "" + "public XrwXAML.Slider " + instanceName + ";\n";

			// Parse needed attributes from the xml node.
			string minString = sliderNode.AttributeValue ("Minimum", "");
			// Each value is parsed with the invariant culture, so "0.5" means one half whatever
			// the machine's locale is.
			string maxString = sliderNode.AttributeValue ("Maximum", "");
			string valueString = sliderNode.AttributeValue ("Value", "");

			// Define defaults.
			float minimum = (float)0.0;
			float maximum = (float)100.0;
			float valueAt = 0.0f;

			// Check if values can be parse.
			if (!string.IsNullOrEmpty (minString) && !Single.TryParse (minString, NumberStyles.Any, CultureInfo.InvariantCulture, out minimum))
				SimpleLog.LogLine (TraceEventType.Error, "Slider::PreprocessorParseControl () Failed to parse attribute 'Minimum' as float!");
			// Single.TryParse sets its out argument to zero when parsing fails, so a failed
			// attribute yields 0, not the default above.
			if (!string.IsNullOrEmpty (maxString) && !Single.TryParse (maxString, NumberStyles.Any, CultureInfo.InvariantCulture, out maximum))
				SimpleLog.LogLine (TraceEventType.Error, "Slider::PreprocessorParseControl () Failed to parse attribute 'Maximum' as float!");
			if (!string.IsNullOrEmpty (valueString) && !Single.TryParse (valueString, NumberStyles.Any, CultureInfo.InvariantCulture, out valueAt))
				SimpleLog.LogLine (TraceEventType.Error, "Slider::PreprocessorParseControl () Failed to parse attribute 'Value' as float!");

			// Initializations.
			initializationCode += "\n" + initializationCodeIndent +
				"// Initialize Slider '" + instanceName + "'.\n";

			// Use null pointer test to avoid crashes.
			initializationCode += initializationCodeIndent +
				"if (" + parentInstanceName + " != null)\n";
			// The generated code tests the parent and then the new instance for null, so the setup
			// still compiles and runs when either is missing.
			initializationCode += initializationCodeIndent +
				"{\n";

			// Create new Slider within parent.
			initializationCode += initializationCodeIndent +
				"\t" + "" + instanceName + " = new XrwXAML.Slider (" +
				parentInstanceName + ", " + minimum.ToString (CultureInfo.InvariantCulture) + "F, " +
				maximum.ToString (CultureInfo.InvariantCulture) + "F);\n";

			// Use null pointer test to avoid crashes.
			initializationCode += initializationCodeIndent +
				"\t" + "if (" + instanceName + " != null)\n";
			// The value is written after AddChild and after setting Name. Numbers are formatted
			// with the invariant culture and an F suffix, so the generated text is a valid C#
			// float literal in any locale.
			initializationCode += initializationCodeIndent +
				"\t" + "{\n";

			// Tell parent about child.
			initializationCode += initializationCodeIndent +
				"\t\t" + "" + parentInstanceName + ".AddChild (" + instanceName + ");\n";

			// Set instance name.
			initializationCode += initializationCodeIndent +
				"\t\t" + "" + instanceName + ".Name = \"" + instanceName + "\";\n";

			// Write initial value.
			initializationCode += initializationCodeIndent +
				"\t\t" + "" + instanceName + ".Value = " + valueAt.ToString (CultureInfo.InvariantCulture) + "F;\n";

			//Needed attributes depends on the type of the parent.
			string childConstraintDefinition = null;
			// Child constraints are generated only for Grid and DockPanel parents. Under any other
			// parent the slider is added without constraints.
			if (sliderNode.ParentNode.Name == "Grid")
				{
				childConstraintDefinition = Grid.PreprocessChildConstraints (
					initializationCodeIndent + "\t\t", 
					parentInstanceName, instanceName, sliderNode);
				initializationCode += string.IsNullOrEmpty (childConstraintDefinition) ? "" : 
				childConstraintDefinition + "\n";
				}
			if (sliderNode.ParentNode.Name == "DockPanel")
				{
				childConstraintDefinition = DockPanel.PreprocessChildConstraints (
					initializationCodeIndent + "\t\t", 
					parentInstanceName, instanceName, sliderNode);
				initializationCode += string.IsNullOrEmpty (childConstraintDefinition) ? "" : 
				childConstraintDefinition + "\n";
				}

			// End nullptr test
			initializationCode += initializationCodeIndent +
				"\t" + "}\n";
			// The two closing braces match the two opening null tests, inner one first.
			initializationCode += initializationCodeIndent +
				"}\n";
			return;
			}

		/// <summary>
		/// Notify about a property change.
		/// </summary>
		/// <param name="name">The property name.</param>
		protected void RaisePropertyChanged (string name)
			{
			// Get pointer to delegate.
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;

			// Delegate exists?
			if (propertyChanged != null)
				{
				// Invoke delegate.
				propertyChanged (this, new PropertyChangedEventArgs (name));
				}
			}
		}
	}
