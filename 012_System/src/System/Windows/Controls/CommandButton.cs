/* This package defines the 'CommandButton' class. */

#region Using directives
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using SimpleLog = X11.SimpleLog;
#endregion

namespace System.Windows.Controls
	{
	/// <summary>
	/// Represents a command.
	/// </summary>
	public class CommandButton : Control, ICommandSource
		{
		/// <summary>
		/// Type key for the whole class, set once in the static constructor and handed out by
		/// ThemeStyleKey to every instance for theme style lookup.
		/// </summary>
		private static DependencyObjectType _dType;

		/// <summary>
		/// Holds the command and parameter read back by Command and CommandParameter; the
		/// constructor clears both, SetCommand sets both, and SetDeferredCommand replaces only the
		/// command.
		/// </summary>
		protected CommandData _commandData;

		/// <summary>
		/// <summary>
		/// Initializes the type 'CommandButton'.
		/// </summary>
		/// </summary>
		static CommandButton ()
			{
			_dType = DependencyObjectType.FromClrType (typeof (CommandButton));

			// Each registration also hands XrwObjectPropertyMetadata a static get/set callback
			// pair that maps the value onto the underlying command widget, and a change callback
			// that invalidates the visual; Text defaults to an empty string.
			TextProperty = DependencyProperty.Register
				(
				"Text",
				typeof (String),
				typeof (CommandButton),
				new XrwObjectPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetText, SetText)
				);

			// The callbacks turn the enum into the widget's float HorzTextAlign (Left 0.0, Right
			// 1.0, anything else 0.5) and back again by threshold, so the default Left appears as
			// 0.0 in the widget.
			TextAlignmentProperty = DependencyProperty.Register
				(
				"TextAlignment",
				typeof (TextAlignment),
				typeof (CommandButton),
				new XrwObjectPropertyMetadata(TextAlignment.Left, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetTextAlignment, SetTextAlignment)
				);

			// Typed as object so it can take a BitmapImage, BitmapWrapper, DrawingImage or an
			// Image; SetIcon turns each into an X11 picture for the widget's left bitmap, and the
			// null default means no icon.
			IconProperty = DependencyProperty.Register
				(
				"Icon",
				typeof (object),
				typeof (CommandButton),
				new XrwObjectPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetIcon, SetIcon)
				);

			// Same accepted forms as Icon, but SetIconDisabled installs the picture as the second
			// argument of SetLeftBitmap and keeps the current left bitmap as the first.
			IconDisabledProperty = DependencyProperty.Register
				(
				"IconDisabled",
				typeof (object),
				typeof (CommandButton),
				new XrwObjectPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(InvalidateVisualAfterPropertyChanged), null, null, GetIconDisabled, SetIconDisabled)
				);
			}

		/// <summary>
		/// Initializes a new instance of the 'CommandButton' class.
		/// </summary>
		public CommandButton ()
			{
			// The widget has to be created inside an existing window, and the most recently
			// created one is used, so a window must already exist before any CommandButton is
			// constructed.
			XrwXAML.WindowBase recentlyCreatedWindow = (XrwXAML.WindowBase)FrameworkElement.RecentlyCreatedWindow;
			if (recentlyCreatedWindow == null) throw new NullReferenceException ("The current application must have at least one 'Window'!");
			// Creates the native command widget for this control with an empty label; the Text
			// property fills in the label later.
			XrwXAML.XrwCommandForXaml cir = XrwXAML.XrwCommandForXaml.NewCommandWidgetForXaml (recentlyCreatedWindow, this, "");

			// Both horizontal paddings take the widget's icon-to-label Space value, so the label
			// sits evenly inside the frame.
			cir.LeftPadding = cir.Space;
			cir.RightPadding = cir.Space;
			cir.FrameType = X11.TFrameType.Normal;
			cir.ExpandToMaxSiblingWidth = true;
			cir.ExpandToMaxSiblingHeight = true;
			cir.SetBackgroundHighlighting ();

			// Must run before anything touches UnderlayingCommand, because that property casts
			// UnderlayingObjectForXaml and every property callback and pass-through dereferences
			// the result.
			SetUnderlayingObject (cir);
			// The button starts without a command; one is attached only through SetCommand or
			// SetDeferredCommand.
			_commandData.Command = null;
			_commandData.Parameter = null;
			}

		/// <summary>
		/// <summary>
		/// Is a dependency property of the 'Text' property which is of a string type.
		/// </summary>
		/// </summary>
		public readonly static DependencyProperty TextProperty;

		/// <summary>
		/// <summary>
		/// Is a dependency property of the 'TextAlignment' property which is of type 'TextAlignment'.
		/// </summary>
		/// </summary>
		public readonly static DependencyProperty TextAlignmentProperty;

		/// <summary>
		/// <summary>
		/// Is a dependency property of the 'Icon' property which is of a shadow type.
		/// </summary>
		/// </summary>
		public readonly static DependencyProperty IconProperty;

		/// <summary>
		/// <summary>
		/// Is a dependency property of the 'IconDisabled' property which is of a shadow type.
		/// </summary>
		/// </summary>
		public readonly static DependencyProperty IconDisabledProperty;

		internal override DependencyObjectType ThemeStyleKey
			{
			get { return _dType; }
			}

		/// <summary>
		/// The 'as' cast yields null if no XrwCommandForXaml has been attached, and every member
		/// that uses it would then throw NullReferenceException.
		/// </summary>
		internal XrwXAML.XrwCommandForXaml UnderlayingCommand
			{
			get { return UnderlayingObjectForXaml as XrwXAML.XrwCommandForXaml; }
			}

		/// <summary>
		/// <summary>
		/// Gets or sets the text to display.
		/// WARNING: A 'NullReferenceException' will be thrown, if the setter argument is 'null'.
		/// <param>A string of the text to display.</param>
		/// </summary>
		/// </summary>
		[Browsable(true)]
		[Bindable(true)]
		[BindsTwoWayByDefault(true)]
		[Category("Data")]
		[Description("Get or set the text to display.")]
		public String Text
			{
			// Returns the string form of whatever GetValue yields, so a non-string stored value
			// still comes back as text.
			get { return GetValue (TextProperty).ToString (); }
			// InvalidateVisual is also called here, in addition to the change callback registered
			// in the metadata.
			set { SetValue (TextProperty, value); InvalidateVisual (); }
			}

		/// <summary>
		/// <summary>
		/// Gets or sets the horizontal text alignment.
		/// <param>One of the 'TextAlignment' values that specifies how the text is aligned in the command widget.</param>
		/// </summary>
		/// </summary>
		[Browsable(true)]
		[Bindable(true)]
		[BindsTwoWayByDefault(true)]
		[Category("Appearance")]
		[Description("Get or set the text to display.")]
		public TextAlignment TextAlignment
			{
			// Unboxes the enum that GetTextAlignment derives from the widget's float alignment.
			get { return (TextAlignment)GetValue (TextAlignmentProperty); }
			set { SetValue (TextAlignmentProperty, value); InvalidateVisual (); }
			}

		/// <summary>
		/// <summary>
		/// Gets or sets the icon that appears in a System.Windows.Controls.CommandButton.
		/// </summary>
		/// </summary>
		[Browsable(true)]
		[Bindable(true)]
		[BindsTwoWayByDefault(true)]
		[Category("Content")]
		[Description("The icon that appears in a System.Windows.Controls.CommandButton.")]
		public object Icon
			{
			get { return GetValue (IconProperty); }
			set { SetValue (IconProperty, value);  InvalidateVisual (); }
			}

		/// <summary>
		/// <summary>
		/// Gets or sets the icon that appears in a disabled System.Windows.Controls.CommandButton.
		/// </summary>
		/// </summary>
		[Bindable(true)]
		[Category("Content")]
		[Description("The icon that appears in a disabled System.Windows.Controls.CommandButton.")]
		public object IconDisabled
			{
			get { return GetValue (IconDisabledProperty); }
			set { SetValue (IconDisabledProperty, value);  InvalidateVisual (); }
			}

		#region Commands
		/// <summary>
		/// Read-only; it can be changed only through SetCommand or SetDeferredCommand.
		/// </summary>
		public ICommand Command
			{
			get { return _commandData.Command; }
			}

		public object CommandParameter
			{
			get { return _commandData.Parameter; }
			}

		/// <summary>
		/// Always null, so this source never names an explicit target element for its command.
		/// </summary>
		public IInputElement CommandTarget
			{
			get { return null; }
			}
		#endregion Commands

		/// <summary>
		/// <summary>
		/// Gets the parent object.
		/// <param>The parent object of this 'XrwCommandForXaml as object' or 'null', if it has no parent.</param>
		/// </summary>
		/// </summary>
		public override object Parent
			{
			get
				{
				// Lookup order: an explicitly buffered parent first, then the widget's XAML
				// parent, and finally the most recently created window as a fallback.
				if (base.ParentBuffer != null) return base.ParentBuffer;
				if (UnderlayingObjectForXaml != null) return UnderlayingObjectForXaml.XamlParent;

				return FrameworkElement.RecentlyCreatedWindow;
				}
			}

		/// <summary>
		/// <summary>
		/// Gets the space between the icon or bitmap and the label of this 'XrwCommandForXaml as object'.
		/// <param>The space between the icon or bitmap and the label.</param>
		/// </summary>
		/// </summary>
		public int Space
			{
			// Read straight from the widget; the constructor uses this same value for the left and
			// right padding.
			get { return UnderlayingCommand.Space; }
			}

		/// <summary>
		/// <summary>
		/// Gets or sets the width of the frame of this 'XrwCommandForXaml as object' view widget (a few styles use a 0 width frame).
		/// <param>The new width of this frame.</param>
		/// </summary>
		/// </summary>
		public double FrameWidth
			{
			// A plain pass-through to the widget rather than a dependency property, so setting it
			// neither stores a value nor invalidates the visual.
			get { return UnderlayingCommand.FrameWidth; }
			set { UnderlayingCommand.FrameWidth = value; }
			}

		/// <summary>
		/// Get callback for Text, like every callback here it first rejects any object that is not
		/// a CommandButton; it reads the widget's LabelText, while SetText writes Label.
		/// </summary>
		private static object GetText (DependencyObject d)
			{
			CommandButton cas = d as CommandButton;
			if (cas == null) throw new ArgumentException ("The DependencyObject 'd' must be of type 'CommandButton'.");

			return cas.UnderlayingCommand.LabelText;
			}

		private static void SetText (DependencyObject d, object value)
			{
			CommandButton cas = d as CommandButton;
			if (cas == null) throw new ArgumentException ("The DependencyObject 'd' must be of type 'CommandButton'.");

			// ToString is called on the value, so a null value throws NullReferenceException,
			// which is the condition the Text setter's warning describes.
			cas.UnderlayingCommand.Label = value.ToString ();
			}

		private static object GetTextAlignment (DependencyObject d)
			{
			CommandButton cas = d as CommandButton;
			if (cas == null) throw new ArgumentException ("The DependencyObject 'd' must be of type 'CommandButton'.");

			// Maps the widget's float back onto the enum using thresholds: 0.1 gives Left, 0.9
			// gives Right, and 0.5, 0.25 and 0.75 all give Center, because the comparisons are
			// strict.
			if (cas.UnderlayingCommand.HorzTextAlign < 0.25f) return TextAlignment.Left;
			if (cas.UnderlayingCommand.HorzTextAlign > 0.75f) return TextAlignment.Right;
			return TextAlignment.Center;
			}

		private static void SetTextAlignment (DependencyObject d, object value)
			{
			CommandButton cas = d as CommandButton;
			if (cas == null) throw new ArgumentException ("The DependencyObject 'd' must be of type 'CommandButton'.");
			// Demands an exact boxed TextAlignment; a null value throws NullReferenceException at
			// GetType before this check can raise its ArgumentException.
			if (typeof (TextAlignment) != value.GetType ()) throw new ArgumentException ("The object 'value' must be of type 'System.Windows.TextAlignment'.");

			// Only Left and Right get their own positions; every other enum value falls to 0.5,
			// which GetTextAlignment reads back as Center.
			if ((TextAlignment)value == TextAlignment.Left) cas.UnderlayingCommand.HorzTextAlign = 0.0f;
			else if ((TextAlignment)value == TextAlignment.Right) cas.UnderlayingCommand.HorzTextAlign = 1.0f;
			else cas.UnderlayingCommand.HorzTextAlign = 0.5f;
			}

		private static object GetIcon (DependencyObject d)
			{
			CommandButton cas = d as CommandButton;
			if (cas == null) throw new ArgumentException ("The DependencyObject 'd' must be of type 'CommandButton'.");

			// The widget holds only the converted X11 picture, so the original icon object is read
			// back from the property store using the read that skips this callback.
			return cas.GetValueWithoutXrwObjectGetValueCallback (IconProperty);
			}

		/// <summary>
		/// Set callback for Icon: turns the accepted icon forms into an X11Graphic built on the
		/// widget surface's display, screen, colormap and depth, then installs it as the left
		/// bitmap; types it does not accept are logged, and both the stored value and the bitmap
		/// stay unchanged.
		/// </summary>
		private static void SetIcon (DependencyObject d, object value)
			{
			CommandButton cas = d as CommandButton;
			if (cas == null) throw new ArgumentException ("The DependencyObject 'd' must be of type 'CommandButton'.");

			if (value == null)
				{
				// Null clears both the stored object and the widget's left bitmap; the value is
				// stored with the write that skips this set callback.
				cas.SetValueWithoutXrwObjectSetValueCallback (IconProperty, null);
				cas.UnderlayingCommand.SetLeftBitmap ((X11.X11IPicture)null, false);

				return;
				}

			if (value is ImageSource)
				{
				if (value is BitmapImage)
					{
					cas.SetValueWithoutXrwObjectSetValueCallback (IconProperty, value);
					// A BitmapImage is loaded from the file path of its UriSource.
					X11.X11IPicture xGraphic = new X11.X11Graphic (cas.UnderlayingCommand.Surface.Display, cas.UnderlayingCommand.Surface.ScreenNumber, cas.UnderlayingCommand.Surface.Colormap, cas.UnderlayingCommand.Surface.Depth, (value as BitmapImage).UriSource.AbsolutePath);
					cas.UnderlayingCommand.SetLeftBitmap (xGraphic, false);
					}
				else if (value is BitmapWrapper)
					{
					cas.SetValueWithoutXrwObjectSetValueCallback (IconProperty, value);
					X11.X11IPicture xGraphic = new X11.X11Graphic (cas.UnderlayingCommand.Surface.Display, cas.UnderlayingCommand.Surface.ScreenNumber, cas.UnderlayingCommand.Surface.Colormap, cas.UnderlayingCommand.Surface.Depth, (value as BitmapWrapper).UnderlayingBitmap);
					cas.UnderlayingCommand.SetLeftBitmap (xGraphic, false);
					}
				else if (value is DrawingImage)
					{
					// 'DrawingImage' contains a 'Drawing'
					cas.SetValueWithoutXrwObjectSetValueCallback (IconProperty, value);

					// The value is already stored at this point, so a DrawingImage with no Drawing
					// is kept as the property value even though the bitmap is left as it was.
					System.Windows.Media.Drawing drawing = (value as DrawingImage).Drawing;
					if (drawing == null)
						{
						SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, "CommandButton::Icon_set () The icon's drawing image doesn't contain a valid drawing!");
						return;
						}
					// The drawing is rendered against the widget's surface into a
					// System.Drawing.Bitmap, which the X11Graphic then wraps.
					System.Drawing.Bitmap bmp = drawing.XrwDrawToBitmap (cas.UnderlayingCommand.Surface, true);

					X11.X11Graphic xGraphic = new X11.X11Graphic (cas.UnderlayingCommand.Surface.Display, cas.UnderlayingCommand.Surface.ScreenNumber, cas.UnderlayingCommand.Surface.Colormap, cas.UnderlayingCommand.Surface.Depth, bmp);

					cas.UnderlayingCommand.SetLeftBitmap (xGraphic, false);
					}
				else SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (CommandButton).Name + "::Icon_set () The icon to set must be of type 'System.Windows.Media.Imaging.BitmapImage', 'System.Windows.Media.Imaging.BitmapWrapper' or 'System.Windows.Media.DrawingImage' but is '" + value.GetType ().Name + "'!");
				}

			else if (value is Image)
				{
				// An Image is accepted only when its Source is a BitmapImage; any other source is
				// logged and nothing is stored.
				if (!((value as Image).Source is BitmapImage))
					{
					SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (CommandButton).Name + "::Icon_set () The icon to set must have an image source of type 'System.Windows.Media.Imaging.BitmapImage' but is '" + (value as Image).Source.GetType ().Name + "'!");
					return;
					}
				cas.SetValueWithoutXrwObjectSetValueCallback (IconProperty, value);

				X11.X11IPicture xGraphic = new X11.X11Graphic (cas.UnderlayingCommand.Surface.Display, cas.UnderlayingCommand.Surface.ScreenNumber, cas.UnderlayingCommand.Surface.Colormap, cas.UnderlayingCommand.Surface.Depth, ((value as Image).Source as BitmapImage).UriSource.AbsolutePath);

				cas.UnderlayingCommand.SetLeftBitmap (xGraphic, false);
				}

			else SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (CommandButton).Name + "::Icon_set () The icon to set must be of type 'System.Windows.Controls.Image' but is '" + value.GetType ().Name + "'!");
			}

		/// <summary>
		/// Reads the raw disabled-icon object for the same reason GetIcon does: the widget holds
		/// only the converted picture.
		/// </summary>
		private static object GetIconDisabled (DependencyObject d)
			{
			CommandButton cas = d as CommandButton;
			if (cas == null) throw new ArgumentException ("The DependencyObject 'd' must be of type 'CommandButton'.");

			return cas.GetValueWithoutXrwObjectGetValueCallback (IconDisabledProperty);
			}

		/// <summary>
		/// Set callback for IconDisabled, following the same branches as SetIcon; each
		/// SetLeftBitmap call passes the current LeftBitmap first, so the enabled icon stays and
		/// only the disabled picture changes.
		/// </summary>
		private static void SetIconDisabled (DependencyObject d, object value)
			{
			CommandButton cas = d as CommandButton;
			if (cas == null) throw new ArgumentException ("The DependencyObject 'd' must be of type 'CommandButton'.");

			if (value == null)
				{
				cas.SetValueWithoutXrwObjectSetValueCallback (IconDisabledProperty, null);
				// Null removes just the disabled picture and keeps the enabled left bitmap.
				cas.UnderlayingCommand.SetLeftBitmap (cas.UnderlayingCommand.LeftBitmap, (X11.X11IPicture)null, false);

				return;
				}

			if (value is ImageSource)
				{
				if (value is BitmapImage)
					{
					cas.SetValueWithoutXrwObjectSetValueCallback (IconDisabledProperty, value);
					X11.X11IPicture xGraphic = new X11.X11Graphic (cas.UnderlayingCommand.Surface.Display, cas.UnderlayingCommand.Surface.ScreenNumber, cas.UnderlayingCommand.Surface.Colormap, cas.UnderlayingCommand.Surface.Depth, (value as BitmapImage).UriSource.AbsolutePath);
					cas.UnderlayingCommand.SetLeftBitmap (cas.UnderlayingCommand.LeftBitmap, xGraphic, false);
					}
				else if (value is BitmapWrapper)
					{
					cas.SetValueWithoutXrwObjectSetValueCallback (IconDisabledProperty, value);
					X11.X11IPicture xGraphic = new X11.X11Graphic (cas.UnderlayingCommand.Surface.Display, cas.UnderlayingCommand.Surface.ScreenNumber, cas.UnderlayingCommand.Surface.Colormap, cas.UnderlayingCommand.Surface.Depth, (value as BitmapWrapper).UnderlayingBitmap);
					cas.UnderlayingCommand.SetLeftBitmap (cas.UnderlayingCommand.LeftBitmap, xGraphic, false);
					}
				else if (value is DrawingImage)
					{
					// 'DrawingImage' contains a 'Drawing'
					cas.SetValueWithoutXrwObjectSetValueCallback (IconDisabledProperty, value);

					System.Windows.Media.Drawing drawing = (value as DrawingImage).Drawing;
					if (drawing == null)
						{
						SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, "CommandButton::Icon_set () The disabled icon's drawing image doesn't contain a valid drawing!");
						return;
						}
					System.Drawing.Bitmap bmp = drawing.XrwDrawToBitmap (cas.UnderlayingCommand.Surface, true);

					X11.X11Graphic xGraphic = new X11.X11Graphic (cas.UnderlayingCommand.Surface.Display, cas.UnderlayingCommand.Surface.ScreenNumber, cas.UnderlayingCommand.Surface.Colormap, cas.UnderlayingCommand.Surface.Depth, bmp);

					cas.UnderlayingCommand.SetLeftBitmap (cas.UnderlayingCommand.LeftBitmap, xGraphic, false);
					}
				else SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (CommandButton).Name + "::IconDisabled_set () The disabled icon to set must be of type 'System.Windows.Media.Imaging.BitmapImage', 'System.Windows.Media.Imaging.BitmapWrapper' or 'System.Windows.Media.DrawingImage' but is '" + value.GetType ().Name + "'!");
				}

			else if (value is Image)
				{
				if (!((value as Image).Source is BitmapImage))
					{
					SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (CommandButton).Name + "::IconDisabled_set () The disabled icon to set must have an image source of type 'System.Windows.Media.Imaging.BitmapImage' but is '" + (value as Image).Source.GetType ().Name + "'!");
					return;
					}
				cas.SetValueWithoutXrwObjectSetValueCallback (IconDisabledProperty, value);

				X11.X11IPicture xGraphic = new X11.X11Graphic (cas.UnderlayingCommand.Surface.Display, cas.UnderlayingCommand.Surface.ScreenNumber, cas.UnderlayingCommand.Surface.Colormap, cas.UnderlayingCommand.Surface.Depth, ((value as Image).Source as BitmapImage).UriSource.AbsolutePath);

				cas.UnderlayingCommand.SetLeftBitmap (cas.UnderlayingCommand.LeftBitmap, xGraphic, false);
				}

			else SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (CommandButton).Name + "::IconDisabled_set () The icon to set must be of type 'System.Windows.Controls.Image' but is '" + value.GetType ().Name + "'!");
			}

		/// <summary>
		/// Resolves the command by reflection, from the public property named commandName on
		/// instance; a null instance, an empty name or a missing property is logged and leaves the
		/// current command in place.
		/// </summary>
		public void SetCommand (object instance, string commandName, object parameter)
			{
			if (instance == null) { SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, base.GetType().Name + "::SetCommand() Argument 'instance' must not be null!"); return; }
			if (String.IsNullOrEmpty (commandName)) { SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, base.GetType().Name + "::SetCommand() Argument 'commandName' must not be null or empty!"); return; }
			PropertyInfo propertyInfo = instance.GetType ().GetProperty (commandName);
			if (propertyInfo == null) { SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, base.GetType ().Name + "::SetCommand() Argument 'instance' has no property '" + commandName + "'!"); return; }

			ICommand command = propertyInfo.GetValue (instance, null) as ICommand;
			// A property value that is not an ICommand is ignored without a log entry, and the
			// parameter is then left unchanged as well.
			if (command != null)
				{
				_commandData.Command = command;
				_commandData.Parameter = parameter;
				}
			}

		public void SetDeferredCommand (object instance, string commandName, object parameter)
			{
			// No arguments are checked here; the instance, name and parameter go into the
			// DeferredCommand, and _commandData.Parameter keeps its previous value.
			_commandData.Command = new DeferredCommand (instance, commandName, parameter);
			}
		}
	}
