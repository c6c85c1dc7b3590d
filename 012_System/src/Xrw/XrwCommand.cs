using System;
using X11;
using Xrw.Utils;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A push button: a label in the interactive look of the theme that lights up under the
	/// pointer, is drawn pressed while a mouse button is held on it, and raises
	/// <see cref="Clicked"/> when the mouse button is released on it. Its default command
	/// (<see cref="Execute_CommandDefault"/>, for key gesture bindings) raises
	/// <see cref="Clicked"/> as well.
	/// </summary>
	public class XrwCommand : XrwLabel
	{
		#region Fields

		/// <summary>The default command: it raises <see cref="Clicked"/> while the button is realized and sensitive.</summary>
		protected RelayCommand _execute_CommandDefault = null;

		#endregion

		#region Construction

		/// <summary>
		/// Create a push button in the interactive look of the theme.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="leftBitmap">The bitmap at the left of the text, null for none.</param>
		/// <param name="leftShared">True if the left bitmap is shared (the button does not dispose it).</param>
		/// <param name="rightBitmap">The bitmap at the right of the text, null for none.</param>
		/// <param name="rightShared">True if the right bitmap is shared (the button does not dispose it).</param>
		public XrwCommand (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, string label,
		                   X11Graphic leftBitmap, bool leftShared, X11Graphic rightBitmap, bool rightShared)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize, label, leftBitmap, leftShared, rightBitmap, rightShared)
		{
			_frameType = XrwTheme.InteractiveFrameType;
			AttributeStore.FrameWidth = XrwTheme.InteractiveFrameWidth;
			SetBackgroundHighlighting ();
			_execute_CommandDefault = new RelayCommand (Command_Execute_ActionDefault, Command_Execute_CanActionDefault);
		}

		/// <summary>Create a push button widget (with a window of its own) without bitmaps; the parent's layout sizes it.</summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		public static XrwCommand NewCommandWidget (XrwCore parent, string label)
		{
			return NewCommandWidget (parent, label, null, false, null, false);
		}

		/// <summary>Create a push button widget (with a window of its own) with a left bitmap; the parent's layout sizes it.</summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="leftBitmap">The bitmap at the left of the text, null for none.</param>
		/// <param name="leftShared">True if the left bitmap is shared (the button does not dispose it).</param>
		public static XrwCommand NewCommandWidget (XrwCore parent, string label, X11Graphic leftBitmap, bool leftShared)
		{
			return NewCommandWidget (parent, label, leftBitmap, leftShared, null, false);
		}

		/// <summary>
		/// Create a push button widget (with a window of its own) with the default event handlers;
		/// the parent's layout sizes it.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="leftBitmap">The bitmap at the left of the text, null for none.</param>
		/// <param name="leftShared">True if the left bitmap is shared (the button does not dispose it).</param>
		/// <param name="rightBitmap">The bitmap at the right of the text, null for none.</param>
		/// <param name="rightShared">True if the right bitmap is shared (the button does not dispose it).</param>
		public static XrwCommand NewCommandWidget (XrwCore parent, string label, X11Graphic leftBitmap, bool leftShared,
		                                           X11Graphic rightBitmap, bool rightShared)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			XrwCommand command = new XrwCommand (parent, true, ref position, ref size, label, leftBitmap, leftShared, rightBitmap, rightShared);
			RegisterDefaultEvents (command);
			return command;
		}

		/// <summary>
		/// Register the default handlers of a push button: it lights up while the pointer is on
		/// it, is pressed by a mouse button and clicked by its release.
		/// </summary>
		/// <param name="command">The push button.</param>
		protected static void RegisterDefaultEvents (XrwCommand command)
		{
			command.Enter += command.HandleEnterDefault;
			command.Leave += command.HandleLeaveDefault;
			command.ButtonPress += command.HandleButtonPressDefault;
			command.ButtonRelease += command.HandleButtonReleaseDefault;
		}

		#endregion

		#region Properties

		/// <summary>The default command: it raises <see cref="Clicked"/> while the button is realized and sensitive.</summary>
		public RelayCommand Execute_CommandDefault
		{
			get { return _execute_CommandDefault; }
		}

		/// <summary>The space between the frame and the content at the left, in pixels.</summary>
		public int LeftPadding
		{
			get { return _leftPadding; }
			set { _leftPadding = Math.Max (0, value); }
		}

		/// <summary>The space between the frame and the content at the right, in pixels.</summary>
		public int RightPadding
		{
			get { return _rightPadding; }
			set { _rightPadding = Math.Max (0, value); }
		}

		#endregion

		#region Look

		/// <summary>
		/// Give the button the interactive background colours of the theme: one look normally and
		/// a highlighted one while the pointer is on it (a background brush set before is dropped).
		/// </summary>
		public void SetBackgroundHighlighting ()
		{
			_backgroundColorLight = AllocateClosestColor (XrwTheme.InteractiveBackgroundColorLight);
			_backgroundColorMedium = AllocateClosestColor (XrwTheme.InteractiveBackgroundColorMedium);
			_backgroundColorDark = AllocateClosestColor (XrwTheme.InteractiveBackgroundColorDark);
			_focusedBackgroundColorLight = AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorLight);
			_focusedBackgroundColorMedium = AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorMedium);
			_focusedBackgroundColorDark = AllocateClosestColor (XrwTheme.InteractiveFocusedBackgroundColorDark);
			BackgroundBrush = null;
			FocusedBackgroundBrush = null;
			InvokeRedraw ();
		}

		/// <summary>
		/// The frame style to draw now: while the button is pressed the raised and the sunken style
		/// swap, and so do the chiseled and the ledged one.
		/// </summary>
		internal override TFrameTypeExt CalculateFrameType ()
		{
			if (!_pressed)
				return _frameType;

			switch (_frameType)
			{
			case TFrameTypeExt.Raised:
				return TFrameTypeExt.Sunken;
			case TFrameTypeExt.Sunken:
				return TFrameTypeExt.Raised;
			case TFrameTypeExt.Chiseled:
				return TFrameTypeExt.Ledged;
			case TFrameTypeExt.Ledged:
				return TFrameTypeExt.Chiseled;
			default:
				return _frameType;
			}
		}

		#endregion

		#region Events

		/// <summary>The button has been clicked (or its default command executed).</summary>
		public event ClickedDelegate Clicked;

		/// <summary>Raise <see cref="Clicked"/> (unless the event delegates are ignored).</summary>
		internal virtual void OnClicked ()
		{
			if (_ignoreEventDelegates)
				return;

			ClickedDelegate handler = Clicked;
			if (handler != null)
				handler (this);
		}

		/// <summary>The action of the default command: raise <see cref="Clicked"/>.</summary>
		protected void Command_Execute_ActionDefault (object parameter)
		{
			OnClicked ();
		}

		/// <summary>Whether the default command can be executed: while the button is realized and sensitive.</summary>
		protected bool Command_Execute_CanActionDefault (object parameter)
		{
			return IsRealized && Sensitive;
		}

		/// <summary>The pointer has left the button: it is no longer lit up nor pressed.</summary>
		protected void HandleLeaveDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			_focused = false;
			_pressed = false;
			InvokeRedraw ();
			e.Result = 1;
		}

		/// <summary>A mouse button has been pressed on the button: a sensitive button is drawn pressed.</summary>
		protected void HandleButtonPressDefault (XrwRectObj source, XrwButtonEvent e)
		{
			if (_sensitive)
				_pressed = true;
			InvokeRedraw ();
			e.Result = 1;
		}

		/// <summary>
		/// A mouse button has been released: a pressed button is released, and clicked if the
		/// pointer is still on it.
		/// </summary>
		protected void HandleButtonReleaseDefault (XrwRectObj source, XrwButtonEvent e)
		{
			if (_sensitive && _pressed)
			{
				_pressed = false;
				if (ClipArea ().Contains (e.Event.x, e.Event.y))
					OnClicked ();
			}
			InvokeRedraw ();
			e.Result = 1;
		}

		#endregion
	}
}
