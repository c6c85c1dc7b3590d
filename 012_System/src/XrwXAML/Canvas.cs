/*
 * A XAML-style Canvas panel on top of an Xrw canvas widget. Constructing it creates the widget
 * under the parent's underlying object, forwards the widget's X button press and release events as
 * WPF-style MouseDown/MouseUp, and redraws whenever the widget's child list changes. Static
 * Get/Set methods read and write a child's left, right, top and bottom offsets in the Xrw canvas
 * constraints attached to that child, creating the constraints through the parent canvas when they
 * are absent. Two preprocessor methods turn XAML Canvas nodes and Canvas.* attributes into C#
 * source that builds, names, sizes, constrains and wires the canvas before its children are
 * parsed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Xml;

using X11;
using Xrw;
using XrwXAML;

namespace System.Windows.Controls
{
	public class Canvas : Panel
	{
		#region Constants and Fields
		public const string CLASS_NAME = "Canvas";
		
		/// <summary>
		/// The static Get/Set methods below do not go through these keys; they read and write the
		/// child's Xrw canvas constraints directly.
		/// </summary>
		private static DependencyProperty _bottomProperty = DependencyProperty.Register ("Bottom", typeof (double), typeof (Canvas));
		private static DependencyProperty _leftProperty = DependencyProperty.Register ("Left", typeof (double), typeof (Canvas));
		private static DependencyProperty _rightProperty = DependencyProperty.Register ("Right", typeof (double), typeof (Canvas));
		private static DependencyProperty _topProperty = DependencyProperty.Register ("Top", typeof (double), typeof (Canvas));
		#endregion
		
		#region Events
		/// <summary>
		/// Raised from the widget's ButtonPress and ButtonRelease in RegisterDefaultEvents; with no
		/// subscriber, no event arguments are built.
		/// </summary>
		public event MouseButtonEventHandler MouseDown;
		public event MouseButtonEventHandler MouseUp;
		#endregion
		#region Constructors and Destructors
		/// <summary>
		/// Both checks run before any widget exists, so a bad parent throws without leaving a
		/// half-built canvas behind.
		/// </summary>
		public Canvas (FrameworkElement parent) : base ()
		{
			if (parent == null)						{ throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!"); }
			if (parent.UnderlayingObject == null)		{ throw new ArgumentNullException ("parent", "The parent must wrap a 'XrwCore'!"); }
			
			XrwCanvasForXaml canvas = XrwCanvasForXaml.NewCanvasWidgetForXaml (parent, this);
			this.RegisterDefaultEvents (canvas);
			
			this._underlayingObject = canvas;
		}
		#endregion
		
		#region Methods
		protected void RegisterDefaultEvents (XrwCanvasForXaml canvas)
		{
			// Signal handlers.
			canvas.ButtonPress += (source, e) =>
			{
				// Copying the event into a local before the null check keeps a handler removed
				// between the check and the call from causing a NullReferenceException.
				MouseButtonEventHandler handler = MouseDown;
				if (handler != null)
				{
					MouseDevice mouseDevice = new MouseDevice ();
					// The X button number is mapped to a MouseButton; the X server time is narrowed to int.
					MouseButtonEventArgs e2 = new MouseButtonEventArgs (mouseDevice, (int) e.Event.time, ToMouseButton ((int) e.Event.button));
					// The X event's x and y are relative to the widget's own window, so the point
					// is recorded against this Canvas.
					e2.SetPosition (new Point (e.Event.x, e.Event.y), this);
					// The subscriber receives the widget's sender, not this Canvas, as source.
					handler (source, e2);
				}
			};
			canvas.ButtonRelease += (source, e) =>
			{
				MouseButtonEventHandler handler = MouseUp;
				if (handler != null)
				{
					MouseDevice mouseDevice = new MouseDevice ();
					MouseButtonEventArgs e2 = new MouseButtonEventArgs (mouseDevice, (int) e.Event.time, ToMouseButton ((int) e.Event.button));
					e2.SetPosition (new Point (e.Event.x, e.Event.y), this);
					handler (source, e2);
				}
			};
			
			// Collection changed handlers.
			canvas.ChildrenFullAccess.CollectionChanged += (sender, e) =>
			{
				// Any add, remove or replace in the widget's children marks this canvas for a
				// repaint.
				this.InvalidateVisual ();
			};
		}
		
		/// <summary>
		/// Maps an X button number to a MouseButton. Only 2, 3, 8 and 9 have their own cases; every
		/// other number, including 1 and a wheel button such as 4, falls to Left.
		/// </summary>
		private static MouseButton ToMouseButton (int button)
		{
			switch (button)
			{
				case 2:	return MouseButton.Middle;
				case 3:	return MouseButton.Right;
				case 8:	return MouseButton.XButton1;
				case 9:	return MouseButton.XButton2;
				default:	return MouseButton.Left;
			}
		}
		#endregion Methods
		
		
		#region Properties
		public static DependencyProperty BottomProperty { get { return _bottomProperty; } }
		public static DependencyProperty LeftProperty { get { return _leftProperty; } }
		public static DependencyProperty RghtProperty { get { return _rightProperty; } }
		public static DependencyProperty TopProperty { get { return _topProperty; } }
		
		/// <summary>
		/// Null when the underlying object is not an Xrw canvas widget.
		/// </summary>
		private XrwCanvasForXaml UnderlayingCanvas { get { return (this._underlayingObject as XrwCanvasForXaml); } }
		#endregion Properties
		#region Type Handling
		/// <summary>
		/// The four getters share one pattern. An element that is not an Xrw composite child logs
		/// an error and reads 0.0; a child without canvas constraints reads 0.0 silently.
		/// </summary>
		public static double GetBottom (UIElement element)
		{
			XrwICompositeChild child = (element as XrwICompositeChild);
			if (child == null)
			{
				SimpleLog.LogLine (TraceEventType.Error, "Canvas.GetBottom (): Error determining 'element' as a child of '{0}'.", CLASS_NAME);
				return 0.0;
			}
			
			XrwCanvas.ChildConstraints constraint = child.Constraints as XrwCanvas.ChildConstraints;
			if (constraint == null)
			{
				return 0.0;
			}
			
			return constraint.Bottom;
		}
		
		public static double GetLeft (UIElement element)
		{
			XrwICompositeChild child = (element as XrwICompositeChild);
			if (child == null)
			{
				SimpleLog.LogLine (TraceEventType.Error, "Canvas.GetLeft (): Error determining 'element' as a child of '{0}'.", CLASS_NAME);
				return 0.0;
			}
			
			XrwCanvas.ChildConstraints constraint = child.Constraints as XrwCanvas.ChildConstraints;
			if (constraint == null)
			{
				return 0.0;
			}
			
			return constraint.Left;
		}
		
		public static double GetRight (UIElement element)
		{
			XrwICompositeChild child = (element as XrwICompositeChild);
			if (child == null)
			{
				SimpleLog.LogLine (TraceEventType.Error, "Canvas.GetRight (): Error determining 'element' as a child of '{0}'.", CLASS_NAME);
				return 0.0;
			}
			
			XrwCanvas.ChildConstraints constraint = child.Constraints as XrwCanvas.ChildConstraints;
			if (constraint == null)
			{
				return 0.0;
			}
			
			return constraint.Right;
		}
		
		public static double GetTop (UIElement element)
		{
			XrwICompositeChild child = (element as XrwICompositeChild);
			if (child == null)
			{
				SimpleLog.LogLine (TraceEventType.Error, "Canvas.GetTop (): Error determining 'element' as a child of '{0}'.", CLASS_NAME);
				return 0.0;
			}
			
			XrwCanvas.ChildConstraints constraint = child.Constraints as XrwCanvas.ChildConstraints;
			if (constraint == null)
			{
				return 0.0;
			}
			
			return constraint.Top;
		}
		
		/// <summary>
		/// The four setters share one pattern. Existing canvas constraints get the single offset
		/// changed. Otherwise the constraints are created through the XAML parent's Canvas, with
		/// the other three offsets as "0".
		/// </summary>
		public static void SetBottom (UIElement element, double value)
		{
			XrwICompositeChild child = (element as XrwICompositeChild);
			if (child == null)
			{
				SimpleLog.LogLine (TraceEventType.Error, "Canvas.SetBottom (): Error determining 'element' as a child of '{0}'.", CLASS_NAME);
				return;
			}
			
			XrwCanvas.ChildConstraints constraint = child.Constraints as XrwCanvas.ChildConstraints;
			if (constraint != null)
			{
				constraint.Bottom = value;
			}
			else
			{
				// If a parent is a canvas we will set child constraints by its underlaying object.
				XrwICoreForXaml xrwCore = (child as XrwICoreForXaml);
				// For a child whose XAML parent is not a Canvas, the value is dropped without a
				// log entry. Example: SetBottom (e, 7.5) on a fresh child passes "0", "0", "0",
				// "7.5", formatted invariantly so the decimal point is never a comma.
				if ((xrwCore != null) && (xrwCore.XamlParent is Canvas))
				{
					(xrwCore.XamlParent as Canvas).UnderlayingCanvas.SetChildConstraints (child, "0", "0", "0", value.ToString (CultureInfo.InvariantCulture));
				}
			}
		}

		/// <summary>
		/// The value goes in the first (left) position, for example SetLeft (e, 12) gives "12",
		/// "0", "0", "0".
		/// </summary>
		public static void SetLeft (UIElement element, double value)
		{
			XrwICompositeChild child = (element as XrwICompositeChild);
			if (child == null)
			{
				SimpleLog.LogLine (TraceEventType.Error, "Canvas.SetLeft (): Error determining 'element' as a child of '{0}'.", CLASS_NAME);
				return;
			}
			
			XrwCanvas.ChildConstraints constraint = child.Constraints as XrwCanvas.ChildConstraints;
			if (constraint != null)
			{
				constraint.Left = value;
			}
			else
			{
				// If a parent is a canvas we will set child constraints by its underlaying object.
				XrwICoreForXaml xrwCore = (child as XrwICoreForXaml);
				if ((xrwCore != null) && (xrwCore.XamlParent is Canvas))
				{
					(xrwCore.XamlParent as Canvas).UnderlayingCanvas.SetChildConstraints (child, value.ToString (CultureInfo.InvariantCulture), "0", "0", "0");
				}
			}
		}
		
		/// <summary>
		/// The value goes in the second (right) position of the constraint arguments.
		/// </summary>
		public static void SetRight (UIElement element, double value)
		{
			XrwICompositeChild child = (element as XrwICompositeChild);
			if (child == null)
			{
				SimpleLog.LogLine (TraceEventType.Error, "Canvas.SetRight (): Error determining 'element' as a child of '{0}'.", CLASS_NAME);
				return;
			}
			
			XrwCanvas.ChildConstraints constraint = child.Constraints as XrwCanvas.ChildConstraints;
			if (constraint != null)
			{
				constraint.Right = value;
			}
			else
			{
				// If a parent is a canvas we will set child constraints by its underlaying object.
				XrwICoreForXaml xrwCore = (child as XrwICoreForXaml);
				if ((xrwCore != null) && (xrwCore.XamlParent is Canvas))
				{
					(xrwCore.XamlParent as Canvas).UnderlayingCanvas.SetChildConstraints (child, "0", value.ToString (CultureInfo.InvariantCulture), "0", "0");
				}
			}
		}
		
		/// <summary>
		/// The value goes in the third (top) position of the constraint arguments.
		/// </summary>
		public static void SetTop (UIElement element, double value)
		{
			XrwICompositeChild child = (element as XrwICompositeChild);
			if (child == null)
			{
				SimpleLog.LogLine (TraceEventType.Error, "Canvas.SetTop (): Error determining 'element' as a child of '{0}'.", CLASS_NAME);
				return;
			}
			
			XrwCanvas.ChildConstraints constraint = child.Constraints as XrwCanvas.ChildConstraints;
			if (constraint != null)
			{
				constraint.Top = value;
			}
			else
			{
				// If a parent is a canvas we will set child constraints by its underlaying object.
				XrwICoreForXaml xrwCore = (child as XrwICoreForXaml);
				if ((xrwCore != null) && (xrwCore.XamlParent is Canvas))
				{
					(xrwCore.XamlParent as Canvas).UnderlayingCanvas.SetChildConstraints (child, "0", "0", value.ToString (CultureInfo.InvariantCulture), "0");
				}
			}
		}

		/// <summary>
		/// Generates the source that declares, builds and configures one Canvas. The inner
		/// generated block runs only when both the parent and the new instance are non-null, and
		/// every size, constraint, handler and background line is placed inside it.
		/// </summary>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, ref string attributesCode, ref string initializationCode,
			string attributesCodeIndent, string initializationCodeIndent, XmlNode canvasNode,
			Dictionary<string, string> namespaceList, Dictionary<string, string> resourceList)
		{
			if (string.IsNullOrEmpty (parentInstanceName))
			{
				Console.WriteLine ("ERROR: Canvas::PreprocessorParseControl (): Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: Canvas::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (canvasNode == null)
			{
				Console.WriteLine ("ERROR: Canvas::PreprocessorParseControl (): Argument 'canvasNode' is null. Skip processing!");
				return;
			}
			
			attributesCode += "\t\t" + attributesCodeIndent + "public System.Windows.Controls.Canvas " + instanceName + ";\n";
			
			initializationCode += "\n" + initializationCodeIndent + "// Initialize Canvas '" + instanceName + "'.\n";
			initializationCode += initializationCodeIndent + "if (" + parentInstanceName + " != null)\n";
			initializationCode += initializationCodeIndent + "{\n";
			
			initializationCode += initializationCodeIndent + "\t" + instanceName + " = new System.Windows.Controls.Canvas (" + parentInstanceName + ");\n";
			initializationCode += initializationCodeIndent + "\tif (" + instanceName + " != null)\n";
			initializationCode += initializationCodeIndent + "\t{\n";
			initializationCode += initializationCodeIndent + "\t\t" + parentInstanceName + ".AddChild (" + instanceName + ");\n";
			initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Name = \"" + instanceName + "\";\n";
			// The size the canvas asks for, pasted as the uniform grid's is.
			foreach (string dimension in new string[] { "Width", "Height" })
			{
				// Width and Height are pasted as written into an assignment, for example
				// Width="200" on canvas1 gives canvas1.Width = 200;. Missing or empty attributes
				// emit nothing.
				string size = canvasNode.AttributeValue (dimension, "");
				if (!string.IsNullOrEmpty (size))
					initializationCode += initializationCodeIndent + "\t\t" + instanceName + "." + dimension + " = " + size + ";\n";
			}
			
			// Preprocess constraints.
			string definitions = null;
			// Layout attributes of a surrounding Grid or DockPanel are turned into code by that
			// panel's helper; a non-empty result gets the newline the helper leaves off.
			if (canvasNode.ParentNode.Name == "Grid")
			{
				// Set constraints from a surrounding grid.
				definitions = Grid.PreprocessChildConstraints (initializationCodeIndent + "\t\t", parentInstanceName, instanceName, canvasNode);
				initializationCode += ((string.IsNullOrEmpty (definitions) ? "" : definitions + "\n"));
			}
			if (canvasNode.ParentNode.Name == "DockPanel")
			{
				// Set constraints from a surrounding doc panel.
				definitions = DockPanel.PreprocessChildConstraints (initializationCodeIndent + "\t\t", parentInstanceName, instanceName, canvasNode);
				initializationCode += ((string.IsNullOrEmpty (definitions) ? "" : definitions + "\n"));
			}
			
			// Before parsing the children we will register some signal events.
			string mouseDowHandlerName = canvasNode.AttributeValue ("MouseDown", "");
			// The attribute value is pasted as a method group, for example MouseDown="OnDown"
			// gives canvas1.MouseDown += OnDown;. The handler must therefore exist under that name
			// in the generated class.
			if (!string.IsNullOrEmpty (mouseDowHandlerName))
			{
				initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".MouseDown += " + mouseDowHandlerName + ";\n";
			}
			string mouseUpHandlerName = canvasNode.AttributeValue ("MouseUp", "");
			if (!string.IsNullOrEmpty (mouseUpHandlerName))
			{
				initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".MouseUp += " + mouseUpHandlerName + ";\n";
			}
			
			// Handle additional attributes.
			string colorName = canvasNode.AttributeValue ("Background", "");
			if (!string.IsNullOrEmpty (colorName))
			{
				// Parse HTML color string if necessary.
				string pureColorName = "";
				// The color text is reduced to a plain color name that becomes a solid brush at
				// run time; if parsing fails, only an error is printed and no Background line is
				// emitted.
				if (XamlPreprocessorHelper.TryParseHtmlColor (colorName, out pureColorName))
				{
					initializationCode += initializationCodeIndent + "\t\t" + instanceName + ".Background = " +
						"X11.X11BrushInfo.SolidBrushFromColorName (\"" + pureColorName + "\");\n";
				}
				else
				{
					Console.WriteLine ("ERROR: Canvas::PreprocessorParseControl (): Argument 'Background' with value '" + colorName + "' can't be parsed. Skip processing!");
				}
			}
			
			initializationCode += initializationCodeIndent + "\t}\n";
			// Children are parsed only after both blocks are closed, so their construction code
			// follows the canvas's and runs once the canvas exists and has its handlers attached.
			initializationCode += initializationCodeIndent + "}\n";
			
			// Search and parse child class instances.
			Application.PreprocessorParseChildClassInstances (instanceName, ref attributesCode, ref initializationCode,
				attributesCodeIndent + "\t", initializationCodeIndent,
				canvasNode, namespaceList, resourceList);
		}
		
		/// <summary>
		/// Returns code that sets a child's canvas offsets from its Canvas.Left/Right/Top/Bottom
		/// attributes, or an empty string on bad arguments or when none is set. The last generated
		/// line has no trailing newline.
		/// </summary>
		public static string PreprocessChildConstraints (string indent, string parentInstanceName, string instanceName, XmlNode controlNode)
		{
			string code = "";
			if (string.IsNullOrEmpty (parentInstanceName))
			{
				Console.WriteLine ("ERROR: Canvas::PreprocessChildConstraints (): Argument 'parentInstanceName' is null. Skip processing!");
				return code;
			}
			if (string.IsNullOrEmpty (instanceName))
			{
				Console.WriteLine ("ERROR: Canvas::PreprocessChildConstraints (): Argument 'instanceName' is null. Skip processing!");
				return code;
			}
			if (controlNode == null)
			{
				Console.WriteLine ("ERROR: Canvas::PreprocessChildConstraints (): Argument 'controlNode' is null. Skip processing!");
				return code;
			}
			
			string left = "";
			string right = "";
			string top = "";
			string bottom = "";
			
			// Absent attributes stay empty strings, and each value is pasted verbatim inside
			// quotes.
			if (controlNode.Attributes["Canvas.Left"] != null)
			{
				left = controlNode.AttributeValue ("Canvas.Left", "");
			}
			if (controlNode.Attributes["Canvas.Right"] != null)
			{
				right = controlNode.AttributeValue ("Canvas.Right", "");
			}
			if (controlNode.Attributes["Canvas.Top"] != null)
			{
				top = controlNode.AttributeValue ("Canvas.Top", "");
			}
			if (controlNode.Attributes["Canvas.Bottom"] != null)
			{
				bottom = controlNode.AttributeValue ("Canvas.Bottom", "");
			}
			
			// Example: Canvas.Left="10" and Canvas.Top="5" on child b under c1 yield a guarded
			// call c1.SetChildConstraints (b, "10", "", "5", ""). The is-check makes it a no-op at
			// run time when the parent variable is not a Canvas.
			if (!string.IsNullOrEmpty (left) || !string.IsNullOrEmpty (right) ||
				!string.IsNullOrEmpty (top) || !string.IsNullOrEmpty (bottom))
			{
				code += indent + "if (" + parentInstanceName + " is System.Windows.Controls.Canvas)\n";
				code += indent + "\t(" + parentInstanceName + " as System.Windows.Controls.Canvas).SetChildConstraints (" + instanceName + ", \"" + left + "\", \"" + right +
					"\", \"" + top + "\", \"" + bottom + "\");";
			}
			
			return code;
		}
		#endregion Type Handling
		
		
		#region Accessors
		/// <summary>
		/// Only Shape children can be constrained here; the shape's underlying object is handed to
		/// the widget with the four offsets as strings.
		/// </summary>
		public void SetChildConstraints (Shape element, string left, string right, string top, string bottom)
		{
			if ((element == null) || (element.UnderlayingObject == null))
			{
				SimpleLog.LogLine (TraceEventType.Error, "CanvasSetChildConstraints (): Error determining 'UnderlayingObject' for element of type! {0}", (element == null ? "null" : element.GetType ().FullName));
				return;
			}
			else
			{
				this.UnderlayingCanvas.SetChildConstraints (element.UnderlayingObject, left, right, top, bottom);
			}
		}
		#endregion Accessors
		
		#region UIElementCollection
		/// <summary>
		/// Only Shapes whose underlying figure exists can be added, and the canvas itself must wrap
		/// an Xrw constraint. Each failed check throws instead of ignoring the child.
		/// </summary>
		public override void AddChild (FrameworkElement element)
		{
			// The base constraint must be the canvas internal one.
			if (!(this._underlayingObject is XrwConstraint))
			{
				throw new MemberAccessException ("The 'this._underlayingObject' must be a constraint!");
			}
			
			// The element must have a framework element.
			if (!(element is Shape))
			{
				throw new ArgumentException ("The 'element' must by of type 'System.Windows.Shapes.Shape' or any subclass!");
			}
			
			// The framework element must has a XrwCore.
			Shape shape = element as Shape;
			if ((shape.UnderlayingFigure == null) || (shape.UnderlayingFigure == null))
			{
				throw new ArgumentException ("The 'element' must implement the 'Xrw.IXrwCompositeChild' interface!");
			}
			
			// Add the child.
			this.UnderlayingConstraint.AddChild (shape.UnderlayingFigure);
		}
		#endregion
	}
}
