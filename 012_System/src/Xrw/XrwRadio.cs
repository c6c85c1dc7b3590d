using System;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A radio button: a toggle that a click only switches on. Within a radio box, switching one
	/// radio button on switches the others off. Without a frame (the default) it shows its state
	/// by its "off" and "on" bitmaps; <see cref="XrwToggle.SetButtonAppearance"/> gives it the
	/// look of a button.
	/// </summary>
	public class XrwRadio : XrwToggle
	{
		#region Construction

		/// <summary>
		/// Create a radio button (off, without frame).
		/// </summary>
		/// <param name="parent">The parent widget (a radio box makes the radio buttons exclusive).</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="offBitmap">The bitmap shown at the left of the text while the radio button is off, null for none.</param>
		/// <param name="offShared">True if the "off" bitmap is shared (the radio button does not dispose it).</param>
		/// <param name="onBitmap">The bitmap shown at the left of the text while the radio button is on, null for none.</param>
		/// <param name="onShared">True if the "on" bitmap is shared (the radio button does not dispose it).</param>
		public XrwRadio (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, string label,
		                 X11Graphic offBitmap, bool offShared, X11Graphic onBitmap, bool onShared)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize, label, offBitmap, offShared, onBitmap, onShared)
		{
			_frameType = TFrameTypeExt.None;
			AttributeStore.FrameWidth = 0;
		}

		/// <summary>Create a radio button widget (with a window of its own) with the default event handlers; the parent's layout sizes it.</summary>
		/// <param name="parent">The parent widget (a radio box makes the radio buttons exclusive).</param>
		/// <param name="label">The label text; line breaks ("\n") separate its lines.</param>
		/// <param name="offBitmap">The bitmap shown while the radio button is off, null for none.</param>
		/// <param name="offShared">True if the "off" bitmap is shared (the radio button does not dispose it).</param>
		/// <param name="onBitmap">The bitmap shown while the radio button is on, null for none.</param>
		/// <param name="onShared">True if the "on" bitmap is shared (the radio button does not dispose it).</param>
		public static XrwRadio NewRadioWidget (XrwCore parent, string label, X11Graphic offBitmap, bool offShared,
		                                       X11Graphic onBitmap, bool onShared)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			XrwRadio radio = new XrwRadio (parent, true, ref position, ref size, label, offBitmap, offShared, onBitmap, onShared);
			RegisterDefaultEvents (radio);
			return radio;
		}

		#endregion

		#region State

		/// <summary>Switch the radio button on or off; switched on within a radio box, it switches the others off.</summary>
		/// <param name="on">True to switch on, false to switch off.</param>
		internal override void Switch (bool on)
		{
			bool wasOn = _pressed;
			base.Switch (on);
			XrwRadioBox radioBox = _parent as XrwRadioBox;
			if (on && !wasOn && radioBox != null)
				radioBox.SwitchOthersOff (this);
		}

		/// <summary>The state change of a click: a radio button switches on (a click does not switch it off).</summary>
		protected override void Click ()
		{
			Switch (true);
		}

		#endregion
	}
}
