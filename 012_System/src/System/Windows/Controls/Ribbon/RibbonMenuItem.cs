/*
 * Implements a ribbon menu item on top of an XrwSmeForXaml gadget that the constructor creates on
 * the most recently created window. Header and Text go to the gadget's label, and the frame
 * properties pass straight through to it. ImageSource is a dependency property whose set callback
 * turns the image into an X11 picture and shows it as the gadget's left bitmap. When the gadget's
 * button is released, the item raises Click and then executes the stored command with the stored
 * parameter. SetCommand, which uses reflection, or SetDeferredCommand fills that command.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using X11;
using XrwXAML;


namespace System.Windows.Controls.Ribbon
{
	/// <summary />
	public class RibbonMenuItem : HeaderedItemsControl
	{
		// ########################################################################
		// # Static data

		/// <summary />
		private static DependencyObjectType _dType;

		/// <summary />
		public static readonly DependencyProperty ImageSourceProperty;

		/// <summary />
		private CommandData _commandData;


		// ########################################################################
		// # Constructor

		/// <summary />
		public RibbonMenuItem ()
		{
			// A window must already exist; without one the constructor throws, so menu items
			// cannot be built before the first window.
			WindowBase window = RecentlyCreatedWindow;
			if (window == null) {
				throw new NullReferenceException ("The current application must have at least one 'Window'!");
			}
			XrwSmeForXaml sme = XrwSmeForXaml.NewSmeGadgetForXaml (window, this, "???");
			SetUnderlayingObject (sme);

			// Starts with no command, so a release before SetCommand only raises Click.
			_commandData.Command = null;
			_commandData.Parameter = null;

			// Click subscribers run first and the command runs after them, both on the same
			// release.
			UnderlayingSme.ButtonRelease += (source, e) =>
			{
				// Copying the delegate keeps it from changing between the null check and the call.
				RoutedEventHandler handler = Click;
				if (handler != null) {
					// A new bubbling RoutedEvent is built for each click, but the handler is
					// invoked directly with the gadget as sender, so only this item's Click
					// subscribers are called.
					RoutedEvent clickEvent = new RoutedEvent (typeof (RoutedEventHandler), "Click", source.GetType (), RoutingStrategy.Bubble);
					RoutedEventArgs clickArgs = new RoutedEventArgs (clickEvent, source);
					handler (source, clickArgs);
				}

				// Read at release time, so the latest SetCommand or SetDeferredCommand wins.
				ICommand command = _commandData.Command;
				object parameter = _commandData.Parameter;

				if (command != null) {
					command.Execute (parameter);
				}

			};
		}

		/// <summary />
		static RibbonMenuItem ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (RibbonMenuItem));

			// Changes affect measure and render, and reads and writes of the property go through
			// GetImageSource and SetImageSource.
			XrwObjectPropertyMetadata metadata = new XrwObjectPropertyMetadata (null,  // default metadata
				FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender, InvalidateVisualAfterPropertyChanged, null,
				null,  // metadata without validate callback
				GetImageSource, SetImageSource
				);
			ImageSourceProperty = DependencyProperty.Register ("ImageSource", typeof (ImageSource), typeof (RibbonMenuItem), metadata);
		}

		/// <summary />
		public event RoutedEventHandler Click;


		// ########################################################################
		// # Properties

		/// <summary />
		internal override DependencyObjectType ThemeStyleKey
		{
			get
			{
				return _dType;
			}
		}

		/// <summary />
		public override object Parent
		{
			get
			{
				// Looks in order at the buffered parent, then the gadget's XAML parent, and
				// finally the most recently created window.
				if (ParentBuffer != null) {
					return ParentBuffer;
				}
				if (UnderlayingObjectForXaml != null) {
					return UnderlayingObjectForXaml.XamlParent;
				}
				return RecentlyCreatedWindow;
			}
		}

		/// <summary />
		private XrwSmeForXaml UnderlayingSme
		{
			get
			{
				return UnderlayingObjectForXaml as XrwSmeForXaml;
			}
		}

		/// <summary />
		public virtual TFrameType FrameType
		{
			get
			{
				return UnderlayingSme.FrameType;
			}
			set
			{
				UnderlayingSme.FrameType = value;
			}
		}

		/// <summary />
		public double FrameWidth
		{
			get
			{
				return UnderlayingSme.FrameWidth;
			}
			set
			{
				// The cast truncates toward zero, so 2.7 becomes a frame width of 2.
				UnderlayingSme.FrameWidth = (int)value;
			}
		}

		/// <summary />
		[Bindable (true)]
		public string Text
		{
			get
			{
				return UnderlayingSme.LabelText;
			}
			set
			{
				UnderlayingSme.Label = value;
				InvalidateVisual ();
			}
		}


		/// <summary />
		[Browsable (true)]
		[Bindable (true)]
		[Category ("Content")]
		[Description ("The image that is displayed on the RibbonMenuItem.")]
		public ImageSource ImageSource
		{
			get
			{
				return (ImageSource)GetValue (ImageSourceProperty);
			}
			set
			{
				SetValue (ImageSourceProperty, value);
				InvalidateVisual ();
			}
		}

		/// <summary />
		private static object GetImageSource (DependencyObject d)
		{
			RibbonMenuItem me = d as RibbonMenuItem;
			if (me == null) {
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'RibbonMenuItem'.");
			}
			// Reads the stored value with the variant that skips the get callback, so this method
			// does not call itself again.
			return me.GetValueWithoutXrwObjectGetValueCallback (ImageSourceProperty);
		}

		/// <summary />
		private static void SetImageSource (DependencyObject d, object value)
		{
			RibbonMenuItem me = d as RibbonMenuItem;
			if (me == null) {
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'RibbonMenuItem'.");
			}
			// Any non-null value that is not an ImageSource throws here, before anything is
			// stored.
			if (value != null && value as ImageSource == null) {
				throw new ArgumentException ("The object 'value' must be of type 'System.Windows.Media.ImageSource'.");
			}

			// Null clears both the stored value and the gadget's left bitmap.
			if (value == null) {
				me.SetValueWithoutXrwObjectSetValueCallback (ImageSourceProperty, null);
				me.UnderlayingSme.SetLeftBitmap (null, false);
			}
			else if (value is ImageSource) {
				if (value is Media.Imaging.BitmapImage) {
					me.SetValueWithoutXrwObjectSetValueCallback (ImageSourceProperty, value);
					// The picture is loaded from the AbsolutePath of the image's UriSource, using
					// the display, screen, colormap and depth of the gadget's surface.
					X11IPicture pic = new X11Graphic (me.UnderlayingSme.Surface.Display, me.UnderlayingSme.Surface.ScreenNumber, me.UnderlayingSme.Surface.Colormap, me.UnderlayingSme.Surface.Depth, (value as Media.Imaging.BitmapImage).UriSource.AbsolutePath);
					me.UnderlayingSme.SetLeftBitmap (pic, false);
				}
				else if (value is Media.Imaging.BitmapWrapper) {
					me.SetValueWithoutXrwObjectSetValueCallback (ImageSourceProperty, value);
					// The wrapper's bitmap is handed to the picture directly, with no file lookup.
					X11IPicture pic = new X11Graphic (me.UnderlayingSme.Surface.Display, me.UnderlayingSme.Surface.ScreenNumber, me.UnderlayingSme.Surface.Colormap, me.UnderlayingSme.Surface.Depth, (value as Media.Imaging.BitmapWrapper).UnderlayingBitmap);
					me.UnderlayingSme.SetLeftBitmap (pic, false);
				}
				else if (value is DrawingImage) {
					// The value is stored before the drawing is checked, so if the drawing is null
					// the property keeps the new image while the old left bitmap stays shown.
					me.SetValueWithoutXrwObjectSetValueCallback (ImageSourceProperty, value);
					Media.Drawing drawing = (value as DrawingImage).Drawing;
					if (drawing == null) {
						SimpleLog.LogLine (TraceEventType.Error, typeof (RibbonMenuItem).Name + "::ImageSource_set () The image source's drawing image doesn't contain a valid drawing!");
						return;
					}
					// The drawing is first rendered to a System.Drawing bitmap against the
					// gadget's surface and then wrapped as an X11 picture.
					System.Drawing.Bitmap bitmap = drawing.XrwDrawToBitmap (me.UnderlayingSme.Surface, true);
					X11Graphic pic = new X11Graphic (me.UnderlayingSme.Surface.Display, me.UnderlayingSme.Surface.ScreenNumber, me.UnderlayingSme.Surface.Colormap, me.UnderlayingSme.Surface.Depth, bitmap);
					me.UnderlayingSme.SetLeftBitmap (pic, false);
				}
				else {
					// Any other ImageSource subclass is only logged: it is neither stored nor
					// shown.
					SimpleLog.LogLine (TraceEventType.Error, typeof (RibbonMenuItem).Name + "::ImageSource_set () The image source to set must be of type 'System.Windows.Media.Imaging.BitmapImage', 'System.Windows.Media.Imaging.BitmapWrapper' or 'System.Windows.Media.DrawingImage' but is '" + value.GetType ().Name + "'!");
				}
			}
			else {
				SimpleLog.LogLine (TraceEventType.Error, typeof (RibbonMenuItem).Name + "::ImageSource_set () The image source to set must be of type 'System.Windows.Media.ImageSource' but is '" + value.GetType ().Name + "'!");
			}
		}

		// ########################################################################
		// # Methods

		/// <summary />
		protected override string InternalGetHeader ()
		{
			// The header is the gadget's label, so Header and Text share the same string.
			return UnderlayingSme.Label;
		}

		/// <summary />
		protected override bool InternalSetHeader (object text)
		{
			// The cast throws for a non-string header, while null passes through.
			UnderlayingSme.Label = (string)text;
			return true;
		}

		/// <summary>
		/// Sets the command of this menu item.
		/// Note that property 'Command' is NOT available. Use only this method.
		/// </summary>
		/// <param name="instance">
		/// The instance of the parent windget object.
		/// MUST NOT BE NULL!
		/// </param>
		/// <param name="commandName">
		/// The name of the command property in the parent object.
		/// MUST NOT BE NULL OR EMPTY!
		/// </param>
		/// <param name="parameter">
		/// Optional parameter for the command when executed. Specific to the command and commanding pattern implemented.
		/// </param>
		/// <remarks>
		/// This method (and no 'Command' property for the menu item) is used as we need other parameters on the command properties
		/// than it is specified in the API. And we do that by hand via reflection as the objects are constant, one can not dynamically
		/// create new classes (like in Java, for instance).
		/// </remarks>
		public void SetCommand (object instance, string commandName, object parameter)
		{
			// Each failed check logs an error and returns, leaving any earlier command in place.
			if (instance == null) {
				SimpleLog.LogLine (TraceEventType.Error, base.GetType ().Name + "::SetCommand() Argument 'instance' must not be null!");
				return;
			}
			if (String.IsNullOrEmpty (commandName)) {
				SimpleLog.LogLine (TraceEventType.Error, base.GetType ().Name + "::SetCommand() Argument 'commandName' must not be null or empty!");
				return;
			}
			System.Reflection.PropertyInfo commandProperty = instance.GetType ().GetProperty (commandName);
			if (commandProperty == null) {
				SimpleLog.LogLine (TraceEventType.Error, base.GetType ().Name + "::SetCommand() Argument 'instance' has no property '" + commandName + "'!");
				return;
			}
			// If the property's value is null or not an ICommand, nothing changes and nothing is
			// logged; a property that returns a string, for example, is silently ignored.
			ICommand command = commandProperty.GetValue (instance, null) as ICommand;
			if (command != null) {
				_commandData.Command = command;
				_commandData.Parameter = parameter;
			}
		}


		// ########################################################################
		// # Deferred commanding support

		public void SetDeferredCommand (object instance, string commandName, object parameter)
		{
			// Only the command is replaced, not _commandData.Parameter, so on release Execute gets
			// whatever parameter an earlier SetCommand stored, or null.
			_commandData.Command = new DeferredCommand (instance, commandName, parameter);
		}

		private void OnSmeButtonRelease (Xrw.XrwRectObj source, Xrw.XrwButtonEvent e)
		{
			RoutedEventHandler handler = Click;
			if (handler != null) {
				RoutedEvent clickEvent = new RoutedEvent (typeof (RoutedEventHandler), "Click", source.GetType (), RoutingStrategy.Bubble);
				RoutedEventArgs clickArgs = new RoutedEventArgs (clickEvent, source);
				handler (source, clickArgs);
			}

			ICommand command = _commandData.Command;
			object parameter = _commandData.Parameter;

			if (command != null) {
				command.Execute (parameter);
			}

		}

	}

}
