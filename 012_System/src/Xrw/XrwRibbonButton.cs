using System;
using System.Diagnostics;
using System.Drawing;

using X11;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// A button of a ribbon panel. It is drawn in one of three size modes, which its panel's button
	/// size policy chooses: large (the large bitmap above a label of one or more lines), medium (the
	/// small bitmap beside the first label line) and small (the small bitmap only). A button
	/// without large bitmap is never larger than medium, one without small bitmap never smaller
	/// than medium. A click (button release) raises Clicked.
	/// </summary>
	public partial class XrwRibbonButton : XrwRibbonCommandBase
	{
		#region Constants
		/// <summary>
		/// The edge length of the large bitmap. The stock icons, which the programs hand in as large
		/// bitmaps, are 16x16.
		/// </summary>
		public const int LARGE_BITMAP_SIZE = 16;

		/// <summary>
		/// The edge length of the small bitmap.
		/// </summary>
		public const int SMALL_BITMAP_SIZE = 16;

		/// <summary>
		/// The space around bitmaps and labels.
		/// </summary>
		protected const int SPACING = 2;

		/// <summary>
		/// The height of a button in medium or small mode, and the width of the bitmap column in
		/// medium mode.
		/// </summary>
		protected const int ROW_HEIGHT = 21;
		#endregion

		#region Fields
		/// <summary>
		/// The styles of the label; style 0 is the default font in the text colour.
		/// </summary>
		protected StyleList _styles = new StyleList ();

		/// <summary>
		/// The label; large mode draws all its lines, medium mode the first one.
		/// </summary>
		protected StyleText _label;

		/// <summary>
		/// The bitmap of large mode, or null.
		/// </summary>
		protected X11Graphic _largeBitmap = null;

		/// <summary>
		/// True if the large bitmap is shared: the button does not dispose it.
		/// </summary>
		protected bool _largeBitmapShared = false;

		/// <summary>
		/// The bitmap of medium and small mode, or null.
		/// </summary>
		protected X11Graphic _smallBitmap = null;

		/// <summary>
		/// True if the small bitmap is shared: the button does not dispose it.
		/// </summary>
		protected bool _smallBitmapShared = false;

		/// <summary>
		/// The size mode the button is drawn in.
		/// </summary>
		protected RibbonPanelSizePolicy _currentSizeMode = RibbonPanelSizePolicy.Large;

		/// <summary>
		/// The drop-down menu of buttons that have one (the split button), else null.
		/// </summary>
		protected XrwSimpleMenu _dropdown = null;

		/// <summary>
		/// The colour of the label of an insensitive button and of separator lines.
		/// </summary>
		protected TColor _inactiveTextColor;
		#endregion

		#region Events
		/// <summary>
		/// The button has been clicked (released while sensitive).
		/// </summary>
		public event ClickedDelegate Clicked;
		#endregion

		#region Constructor and factory
		/// <summary>
		/// The button starts in the largest size mode its bitmaps allow. The pointer on the button
		/// highlights it.
		/// </summary>
		/// <param name="parent">The parent (the ribbon panel).</param>
		/// <param name="hasOwnWindow">True for a widget with its own window, false for a gadget.</param>
		/// <param name="assignedPosition">The initial position.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) until the panel lays it out.</param>
		/// <param name="label">The label; "\n" breaks it into lines for large mode.</param>
		/// <param name="largeBitmap">The bitmap of large mode, or null.</param>
		/// <param name="largeShared">True if the large bitmap is shared (the button does not dispose it).</param>
		/// <param name="smallBitmap">The bitmap of medium and small mode, or null.</param>
		/// <param name="smallShared">True if the small bitmap is shared (the button does not dispose it).</param>
		public XrwRibbonButton (XrwCore parent, Boolean hasOwnWindow, ref Point assignedPosition, ref Size assignedSize,
		                        string label, X11Graphic largeBitmap, bool largeShared, X11Graphic smallBitmap, bool smallShared)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			_largeBitmap = largeBitmap;
			_largeBitmapShared = largeShared;
			_smallBitmap = smallBitmap;
			_smallBitmapShared = smallShared;
			_inactiveTextColor = AllocateClosestColor (XrwTheme.InsensitiveTextColor);
			_styles.Add (new Style (_fontColor, TColor.FallbackTransparentWhite, false, false, DefaultFontData));
			_label = new StyleText (label, _styles, _surface, true);
			SetSizeMode (RibbonPanelSizePolicy.Large);

			this.Enter += HandleEnterFocus;
			this.Leave += HandleLeaveFocus;
		}

		/// <summary>
		/// Invalid bitmaps are logged and give null. Both bitmaps are optional; a large bitmap must
		/// be LARGE_BITMAP_SIZE square, a small one SMALL_BITMAP_SIZE square.
		/// </summary>
		public static XrwRibbonButton NewRibbonButtonGadget (XrwCore parent, string label, X11Graphic largeBitmap, bool largeShared, X11Graphic smallBitmap, bool smallShared)
		{
			if (largeBitmap != null && (largeBitmap.Width != LARGE_BITMAP_SIZE || largeBitmap.Height != LARGE_BITMAP_SIZE)) {
				SimpleLog.LogLine (TraceEventType.Error, typeof (XrwRibbonButton).Name + "::NewRibbonButtonGadget() Parameter 'largeBitmap' not of size {0}x{1}.", LARGE_BITMAP_SIZE, LARGE_BITMAP_SIZE);
				return null;
			}
			if (smallBitmap != null && (smallBitmap.Width != SMALL_BITMAP_SIZE || smallBitmap.Height != SMALL_BITMAP_SIZE)) {
				SimpleLog.LogLine (TraceEventType.Error, typeof (XrwRibbonButton).Name + "::NewRibbonButtonGadget() Parameter 'smallBitmap' not of size {0}x{1}.", SMALL_BITMAP_SIZE, SMALL_BITMAP_SIZE);
				return null;
			}
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			XrwRibbonButton newInstance = new XrwRibbonButton (parent, false, ref position, ref size, label, largeBitmap, largeShared, smallBitmap, smallShared);
			RegisterDefaultEvents (newInstance);
			return newInstance;
		}

		/// <summary>
		/// A release raises Clicked.
		/// </summary>
		protected static void RegisterDefaultEvents (XrwRibbonButton r)
		{
			r.ButtonRelease += r.HandleButtonReleaseDefault;
		}
		#endregion

		#region IDisposable

		/// <summary>
		/// Bitmaps that are not shared belong to the button and are released here.
		/// </summary>
		protected override void DisposeByParent (bool disposing)
		{
			if (this._disposed == false)
			{
				if (disposing)
				{
					if (_largeBitmap != null && _largeBitmapShared == false) {
						_largeBitmap.Dispose ();
					}
					_largeBitmap = null;
					if (_smallBitmap != null && _smallBitmapShared == false) {
						_smallBitmap.Dispose ();
					}
					_smallBitmap = null;
				}
				base.DisposeByParent (true);
				this._disposed = true;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// The label; "\n" breaks it into lines for large mode.
		/// </summary>
		public string Label {
			get {
				return _label.TotalText ();
			}
			set {
				_label = new StyleText (value, _styles, _surface, true);
			}
		}

		/// <summary>
		/// The colour of the label.
		/// </summary>
		public TColor TextColor {
			get {
				return _fontColor;
			}
			set {
				SetFontColor (value);
			}
		}

		/// <summary>
		/// The colour of the label of an insensitive button and of separator lines.
		/// </summary>
		public TColor InactiveTextColor {
			get {
				return _inactiveTextColor;
			}
			set {
				_inactiveTextColor = AllocateClosestColor (value);
			}
		}

		/// <summary>
		/// The size mode the button is drawn in.
		/// </summary>
		internal RibbonPanelSizePolicy SizeMode {
			get {
				return _currentSizeMode;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Take the size mode a panel's button size policy asks for, within the modes the bitmaps
		/// allow.
		/// </summary>
		/// <param name="policy">The button size policy of the panel.</param>
		/// <returns>True if the size mode has changed.</returns>
		internal bool SetSizeMode (RibbonPanelSizePolicy policy)
		{
			RibbonPanelSizePolicy largest = (_largeBitmap != null ? RibbonPanelSizePolicy.Large : RibbonPanelSizePolicy.Medium);
			RibbonPanelSizePolicy smallest = (_smallBitmap != null ? RibbonPanelSizePolicy.Small : RibbonPanelSizePolicy.Medium);
			RibbonPanelSizePolicy mode = (policy > largest ? largest : (policy < smallest ? smallest : policy));
			if (mode == _currentSizeMode) {
				return false;
			}
			_currentSizeMode = mode;
			return true;
		}

		/// <summary>
		/// The size of all lines of the label.
		/// </summary>
		protected Size LabelSize ()
		{
			Size[] lineSizes = null;
			return _surface.TextBoundings (_gc, _styles, _label, _label.Start, _label.End, ref lineSizes);
		}

		/// <summary>
		/// The width of the first line of the label.
		/// </summary>
		protected int FirstLabelLineWidth ()
		{
			Size[] lineSizes = null;
			return _surface.TextBoundings (_gc, _styles, _label, _label.Start, new X11.Text.Place (_label.Text (0).Length, 0), ref lineSizes).Width;
		}

		public override bool SetDefaultFont (string fontSpecification, X11FontService.FuzzyficationPreference maxFuzzification)
		{
			if (base.SetDefaultFont (fontSpecification, maxFuzzification) == false) {
				return false;
			}
			_styles[0].FontData = DefaultFontData;
			return true;
		}
		#endregion

		#region XrwObject
		/// <summary>
		/// Large mode: the bitmap above the label, both centred. Medium mode: a row of the bitmap
		/// column and the first label line. Small mode: the small bitmap with space around it.
		/// </summary>
		public override Size PreferredSize (System.Windows.Size availableSize)
		{
			Size content;
			if (_currentSizeMode == RibbonPanelSizePolicy.Large) {
				Size labelSize = LabelSize ();
				content = new Size (Math.Max (LARGE_BITMAP_SIZE, labelSize.Width) + SPACING * 2,
				                    LARGE_BITMAP_SIZE + labelSize.Height + SPACING * 3);
			} else if (_currentSizeMode == RibbonPanelSizePolicy.Medium) {
				content = new Size (ROW_HEIGHT + FirstLabelLineWidth () + SPACING * 2, ROW_HEIGHT);
			} else {
				content = new Size (SMALL_BITMAP_SIZE + SPACING * 2, ROW_HEIGHT);
			}
			return ApplyFixedSize (DecorationSize (content));
		}

		public override Size MinimumSize ()
		{
			return PreferredSize (System.Windows.SizeExtension.NanSize ());
		}

		protected override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1) {
				return;
			}
			Rectangle area = paintEventArgs.ClipRectangle;
			if (Focused == true) {
				DrawBackground (paintEventArgs.Graphics, area, TFrameTypeExt.None, 0, 0, FocusedBackgroundBrush);
			}
			_styles[0].ForeColor = (Sensitive ? _fontColor : _inactiveTextColor);

			if (_currentSizeMode == RibbonPanelSizePolicy.Large) {
				if (_largeBitmap != null) {
					_largeBitmap.Draw (paintEventArgs.Graphics.Surface.Drawable, paintEventArgs.Graphics.GC,
					                   area.X + (area.Width - _largeBitmap.Width) / 2, area.Y + SPACING);
				}
				Rectangle textArea = new Rectangle (area.X, area.Y + LARGE_BITMAP_SIZE + SPACING * 2,
				                                    area.Width, area.Height - LARGE_BITMAP_SIZE - SPACING * 2);
				DrawTextLines (paintEventArgs.Graphics.Surface, paintEventArgs.Graphics.GC, _styles, false, _label, textArea, 0.5f, 0f);
			} else if (_currentSizeMode == RibbonPanelSizePolicy.Medium) {
				if (_smallBitmap != null) {
					_smallBitmap.Draw (paintEventArgs.Graphics.Surface.Drawable, paintEventArgs.Graphics.GC,
					                   area.X + SPACING, area.Y + (ROW_HEIGHT - _smallBitmap.Height) / 2);
				}
				Rectangle textArea = new Rectangle (area.X + ROW_HEIGHT + SPACING, area.Y, area.Width - ROW_HEIGHT - SPACING, ROW_HEIGHT);
				DrawTextLineCliped (paintEventArgs.Graphics.Surface, paintEventArgs.Graphics.GC, _styles, false, _label, 0, textArea, 0f, 0.5f, true);
			} else if (_smallBitmap != null) {
				_smallBitmap.Draw (paintEventArgs.Graphics.Surface.Drawable, paintEventArgs.Graphics.GC, area.X + SPACING, area.Y + SPACING);
			}
		}
		#endregion

		#region Event firing
		internal virtual void OnClicked ()
		{
			if (this._ignoreEventDelegates == true) {
				return;
			}
			ClickedDelegate callback = Clicked;
			if (callback != null) {
				callback (this);
			}
		}
		#endregion

		#region Handle events
		protected void HandleButtonReleaseDefault (XrwRectObj source, XrwButtonEvent e)
		{
			if (Sensitive == true) {
				OnClicked ();
			}
			e.Result = XrwResultType.Finished;
		}

		private void HandleEnterFocus (XrwRectObj source, XrwCrossingEvent e)
		{
			if (Sensitive == false) {
				return;
			}
			Focused = true;
			InvokeRedraw ();
		}

		private void HandleLeaveFocus (XrwRectObj source, XrwCrossingEvent e)
		{
			if (Focused == false) {
				return;
			}
			Focused = false;
			RedrawWithParent ();
		}
		#endregion
	}
}
