using System;
using System.Collections.Generic;
using System.Drawing;

using X11;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// A labelled group of ribbon commands within a ribbon tab. The label is drawn at the bottom,
	/// with the dialog launcher at its right: a button release on the launcher raises ButtonRelease
	/// (the panel raises it for no other place). The children are placed in columns: a tall child
	/// (a large button) takes a column of its own, the others are stacked up to three in a column.
	/// The button size policy (large, medium or small) sets the size mode of the ribbon buttons; the
	/// tab reduces and increases it to fit its panels into its width.
	/// </summary>
	public class XrwRibbonPanel : XrwConstraint
	{
		#region Constants
		/// <summary>
		/// The most children stacked in one column.
		/// </summary>
		public const int MAX_ROWS = 3;

		/// <summary>
		/// The edge length of the dialog launcher.
		/// </summary>
		protected const int LAUNCHER_SIZE = 12;

		/// <summary>
		/// The space around the children and the label.
		/// </summary>
		protected const int SPACING = 2;

		/// <summary>
		/// The height of a medium or small button: three of them stacked make the natural height of
		/// the command area.
		/// </summary>
		protected const int ROW_HEIGHT = 21;
		#endregion

		#region Fields
		/// <summary>
		/// The styles of the label; style 0 is the default font in the font colour.
		/// </summary>
		protected StyleList _styles = new StyleList ();

		/// <summary>
		/// The label.
		/// </summary>
		protected StyleText _label;

		/// <summary>
		/// The size mode the ribbon buttons of the panel are drawn in (as far as their bitmaps allow).
		/// </summary>
		protected RibbonPanelSizePolicy _buttonSizePolicy = RibbonPanelSizePolicy.Large;
		#endregion

		#region Constructor and factory
		/// <summary>
		/// The panel is framed in the static frame of the theme. A ribbon button added to it takes
		/// the panel's button size policy.
		/// </summary>
		/// <param name="parent">The parent (the ribbon tab).</param>
		/// <param name="hasOwnWindow">True for a widget with its own window, false for a gadget.</param>
		/// <param name="assignedPosition">The initial position.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) until the tab lays it out.</param>
		/// <param name="label">The label.</param>
		public XrwRibbonPanel (XrwCore parent, Boolean hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, string label)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			FrameType = XrwTheme.StaticFrameType;
			FrameWidth = XrwTheme.StaticFrameWidth;
			_styles.Add (new Style (_fontColor, TColor.FallbackTransparentWhite, false, false, DefaultFontData));
			_label = new StyleText (label, _styles, _surface, false);

			this.ChildAdded += HandleChildAddedDefault;
		}

		/// <summary>
		/// A panel drawn in the window of its tab.
		/// </summary>
		public static XrwRibbonPanel NewRibbonPanelGadget (XrwCore parent, string label)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			return new XrwRibbonPanel (parent, false, ref position, ref size, label);
		}
		#endregion

		#region Properties
		/// <summary>
		/// The label.
		/// </summary>
		public string Label {
			get {
				return _label.TotalText ();
			}
			set {
				_label = new StyleText (value, _styles, _surface, false);
				InvokeRedraw ();
			}
		}
		#endregion

		#region Button size policy
		/// <summary>
		/// Turn a large button size policy to medium.
		/// </summary>
		/// <returns>True if the policy has changed.</returns>
		public bool ReduceButtonSizePolicyFromLargeToMedium ()
		{
			return ChangeButtonSizePolicy (RibbonPanelSizePolicy.Large, RibbonPanelSizePolicy.Medium);
		}

		/// <summary>
		/// Turn a medium button size policy to small.
		/// </summary>
		/// <returns>True if the policy has changed.</returns>
		public bool ReduceButtonSizePolicyFromMediumToSmall ()
		{
			return ChangeButtonSizePolicy (RibbonPanelSizePolicy.Medium, RibbonPanelSizePolicy.Small);
		}

		/// <summary>
		/// Turn a small button size policy to medium.
		/// </summary>
		/// <returns>True if the policy has changed.</returns>
		public bool IncreaseButtonSizePolicyFromSmallToMedium ()
		{
			return ChangeButtonSizePolicy (RibbonPanelSizePolicy.Small, RibbonPanelSizePolicy.Medium);
		}

		/// <summary>
		/// Turn a medium button size policy to large.
		/// </summary>
		/// <returns>True if the policy has changed.</returns>
		public bool IncreaseButtonSizePolicyFromMediumToLarge ()
		{
			return ChangeButtonSizePolicy (RibbonPanelSizePolicy.Medium, RibbonPanelSizePolicy.Large);
		}

		/// <summary>
		/// Whether the button size policy is small.
		/// </summary>
		public bool IsButtonSizePolicyReducedToSmall ()
		{
			return _buttonSizePolicy == RibbonPanelSizePolicy.Small;
		}

		/// <summary>
		/// Change the policy from one value to another and hand it to the ribbon buttons.
		/// </summary>
		private bool ChangeButtonSizePolicy (RibbonPanelSizePolicy from, RibbonPanelSizePolicy to)
		{
			if (_buttonSizePolicy != from) {
				return false;
			}
			_buttonSizePolicy = to;
			foreach (XrwICompositeChildWrapper wrapper in _children) {
				XrwRibbonButton button = CoreOf (wrapper) as XrwRibbonButton;
				if (button != null) {
					button.SetSizeMode (_buttonSizePolicy);
				}
			}
			return true;
		}
		#endregion

		#region Layout
		/// <summary>
		/// The height of the label strip at the bottom.
		/// </summary>
		protected int LabelHeight ()
		{
			Size[] lineSizes = null;
			Size labelSize = _surface.TextBoundings (_gc, _styles, _label, _label.Start, _label.End, ref lineSizes);
			return Math.Max (labelSize.Height, LAUNCHER_SIZE) + SPACING;
		}

		/// <summary>
		/// The space between the panel's edge and its command area.
		/// </summary>
		private int Inset ()
		{
			return _borderStyle.Width + AttributeStore.FrameWidth + SPACING;
		}

		/// <summary>
		/// Place the visible children in columns within a command area of the indicated height:
		/// a large mode button, or a child taller than half of the area, takes a column of its own
		/// and the full height; the others are stacked up to MAX_ROWS in a column while they fit.
		/// </summary>
		/// <param name="origin">The upper left corner of the command area.</param>
		/// <param name="areaHeight">The height of the command area.</param>
		/// <param name="assign">True to assign the positions and sizes, false to measure only.</param>
		/// <returns>The width of all columns.</returns>
		private int LayoutColumns (Point origin, int areaHeight, bool assign)
		{
			int x = 0;
			int columnWidth = 0;
			int y = 0;
			int rows = 0;
			foreach (XrwCore child in LaidOutChildren ()) {
				Size preferred = child.PreferredSize (System.Windows.SizeExtension.NanSize ());
				XrwRibbonButton button = child as XrwRibbonButton;
				bool tall = ((button != null && button.SizeMode == RibbonPanelSizePolicy.Large) || preferred.Height * 2 > areaHeight);
				bool fits = (rows > 0 && rows < MAX_ROWS && y + _vertSpacing + preferred.Height <= areaHeight);
				if (tall || !fits) {
					// Start a new column.
					if (rows > 0) {
						x += columnWidth + _horzSpacing;
					}
					columnWidth = 0;
					y = 0;
					rows = 0;
				} else {
					y += _vertSpacing;
				}
				if (tall) {
					preferred.Height = Math.Max (preferred.Height, areaHeight);
				}
				if (assign) {
					GeometryManagerAccess.SetAssignedGeometry (child, new Point (origin.X + x, origin.Y + y), preferred);
				}
				columnWidth = Math.Max (columnWidth, preferred.Width);
				y += preferred.Height;
				// A tall child fills its column.
				rows = (tall ? MAX_ROWS : rows + 1);
			}
			return (rows > 0 ? x + columnWidth : x);
		}

		/// <summary>
		/// The natural height of the command area: three stacked rows, or the tallest child if that
		/// is taller.
		/// </summary>
		private int NaturalAreaHeight ()
		{
			int height = ROW_HEIGHT * MAX_ROWS + _vertSpacing * (MAX_ROWS - 1);
			foreach (XrwCore child in LaidOutChildren ()) {
				height = Math.Max (height, child.PreferredSize (System.Windows.SizeExtension.NanSize ()).Height);
			}
			return height;
		}

		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			int inset = Inset ();
			Point origin = new Point (assignedPosition.X + Margin.LeftAsInt + inset, assignedPosition.Y + Margin.TopAsInt + inset);
			int areaHeight = availableSize.Height - Margin.HeightAsInt - 2 * inset - LabelHeight ();
			LayoutColumns (origin, Math.Max (0, areaHeight), true);
		}

		/// <summary>
		/// The smallest size: the label with the launcher, and the natural height.
		/// </summary>
		public override Size MinimumSize ()
		{
			return MinimumSizeFor (NaturalAreaHeight ());
		}

		/// <summary>
		/// The smallest size with a command area of the indicated height (the natural height,
		/// which the caller has computed).
		/// </summary>
		private Size MinimumSizeFor (int areaHeight)
		{
			Size[] lineSizes = null;
			Size labelSize = _surface.TextBoundings (_gc, _styles, _label, _label.Start, _label.End, ref lineSizes);
			int inset = Inset ();
			return ApplyFixedSize (new Size (labelSize.Width + SPACING + LAUNCHER_SIZE + Margin.WidthAsInt + 2 * inset,
			                                 areaHeight + LabelHeight () + Margin.HeightAsInt + 2 * inset));
		}

		/// <summary>
		/// The columns of the children in their current size modes, at least as wide as the label
		/// with the launcher.
		/// </summary>
		public override Size PreferredSize (System.Windows.Size availableSize)
		{
			int areaHeight = NaturalAreaHeight ();
			Size minimum = MinimumSizeFor (areaHeight);
			int inset = Inset ();
			int width = LayoutColumns (new Point (0, 0), areaHeight, false) + Margin.WidthAsInt + 2 * inset;
			return ApplyFixedSize (new Size (Math.Max (width, minimum.Width), minimum.Height));
		}
		#endregion

		#region Redraw
		/// <summary>
		/// The dialog launcher: the square at the right end of the label strip.
		/// </summary>
		protected Rectangle LauncherArea ()
		{
			Rectangle area = ClientArea ();
			int inset = AttributeStore.FrameWidth + SPACING;
			return new Rectangle (area.Right - inset - LAUNCHER_SIZE, area.Bottom - inset - LAUNCHER_SIZE, LAUNCHER_SIZE, LAUNCHER_SIZE);
		}

		/// <summary>
		/// Background, frame and children, then the label centred in the strip at the bottom and the
		/// dialog launcher (an arrow) at its right.
		/// </summary>
		protected override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1) {
				return;
			}
			DefaultRedraw (paintEventArgs, wrapper);

			Rectangle launcher = LauncherArea ();
			Rectangle content = ContentArea ();
			int labelHeight = LabelHeight ();
			Rectangle labelArea = new Rectangle (content.X + SPACING, content.Bottom - SPACING - labelHeight,
			                                     launcher.X - content.X - SPACING * 2, labelHeight);
			_styles[0].ForeColor = _fontColor;
			DrawTextLineCliped (paintEventArgs.Graphics.Surface, paintEventArgs.Graphics.GC, _styles, false, _label, 0, labelArea, 0.5f, 0.5f, true);

			paintEventArgs.Graphics.Surface.SetForeground (paintEventArgs.Graphics.GC, _fontColor);
			DrawArrow (paintEventArgs.Graphics.Surface, paintEventArgs.Graphics.GC, launcher, TArrowOrientation.Down);
		}
		#endregion

		#region Event firing
		/// <summary>
		/// Only a release on the dialog launcher raises ButtonRelease.
		/// </summary>
		internal override void OnButtonRelease (XrwButtonEvent e)
		{
			if (LauncherArea ().Contains (e.Event.x, e.Event.y)) {
				base.OnButtonRelease (e);
			}
		}
		#endregion

		#region Handle events
		private void HandleChildAddedDefault (XrwCore source, XrwICompositeChildWrapper added)
		{
			XrwRibbonButton button = CoreOf (added) as XrwRibbonButton;
			if (button != null) {
				button.SetSizeMode (_buttonSizePolicy);
			}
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
	}
}
