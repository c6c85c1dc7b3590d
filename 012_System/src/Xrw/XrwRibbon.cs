using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

using X11;

namespace Xrw
{
	/// <summary>
	/// A ribbon: a row of tab headers led by the application menu button, above the area of the
	/// selected tab. Its children are ribbon tabs; the first tab added is selected, a press on a
	/// header selects its tab (only the selected tab and its panels are shown). A press on the
	/// application menu button pops up (or closes) the application menu, whose command panel and
	/// details panel hold the menu entries.
	/// </summary>
	public class XrwRibbon : XrwComposite
	{
		#region Constants
		/// <summary>
		/// The space left and right of a header text, and above and below it.
		/// </summary>
		protected const int HEADER_SPACING = 4;

		/// <summary>
		/// The width of the application menu button.
		/// </summary>
		protected const int APP_BUTTON_WIDTH = 32;

		/// <summary>
		/// The width of the frame around the tab area.
		/// </summary>
		protected const int TAB_AREA_FRAME_WIDTH = 1;
		#endregion

		#region Fields
		/// <summary>
		/// The application menu; created on first use (the XAML layer sets its own one).
		/// </summary>
		protected XrwRibbonAppMenu _appMenu = null;

		/// <summary>
		/// True while the pointer is on the application menu button.
		/// </summary>
		protected bool _appButtonFocused = false;
		#endregion

		#region Constructor and factory
		/// <summary>
		/// A ribbon takes the width its parent can give. Presses on the header row select tabs and
		/// open the application menu.
		/// </summary>
		/// <param name="parent">The parent.</param>
		/// <param name="assignedPosition">The initial position.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) until the parent lays it out.</param>
		public XrwRibbon (XrwCore parent, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, false, ref assignedPosition, ref assignedSize)
		{
			_expandToAvailableWidth = true;

			this.ButtonPress += HandleButtonPressDefault;
			this.Motion += HandleMotionDefault;
			this.Leave += HandleLeaveDefault;
		}

		/// <summary>
		/// A ribbon drawn in the window of its parent.
		/// </summary>
		public static XrwRibbon NewRibbonGadget (XrwCore parent)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			return new XrwRibbon (parent, ref position, ref size);
		}
		#endregion

		#region IDisposable

		/// <summary>
		/// The application menu is a shell of its own and is released with the ribbon.
		/// </summary>
		protected override void DisposeByParent (bool disposing)
		{
			if (this._disposed == false)
			{
				if (disposing)
				{
					if (_appMenu != null) {
						if (_appMenu.IsRealized) {
							_appMenu.Unrealize ();
						}
						_appMenu.Dispose ();
						_appMenu = null;
					}
				}
				base.DisposeByParent (true);
				this._disposed = true;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// The application menu.
		/// </summary>
		public XrwRibbonAppMenu ApplicationMenu {
			get {
				if (_appMenu == null) {
					_appMenu = XrwRibbonAppMenu.NewRibbonAppMenu (this);
				}
				return _appMenu;
			}
		}

		/// <summary>
		/// The application menu (the name the XAML layer reads it by).
		/// </summary>
		public XrwRibbonAppMenu AppMenu {
			get {
				return ApplicationMenu;
			}
		}

		/// <summary>
		/// The selected tab, null if the ribbon has none.
		/// </summary>
		public XrwRibbonTab SelectedTab {
			get {
				foreach (XrwRibbonTab tab in Tabs ()) {
					if (tab.Selected) {
						return tab;
					}
				}
				return null;
			}
		}
		#endregion

		#region Tabs
		/// <summary>
		/// The tabs, in the order of the header row.
		/// </summary>
		protected List<XrwRibbonTab> Tabs ()
		{
			List<XrwRibbonTab> tabs = new List<XrwRibbonTab> ();
			foreach (XrwICompositeChildWrapper wrapper in _children) {
				XrwRibbonTab tab = CoreOf (wrapper) as XrwRibbonTab;
				if (tab != null) {
					tabs.Add (tab);
				}
			}
			return tabs;
		}

		/// <summary>
		/// Only ribbon tabs are accepted as children. The first tab is selected; the others stay
		/// hidden until they are selected.
		/// </summary>
		public override void InsertChild (int index, XrwICompositeChildWrapper childWrapper)
		{
			XrwRibbonTab tab = CoreOf (childWrapper) as XrwRibbonTab;
			if (tab == null) {
				SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::InsertChild expects a XrwRibbonTab as child.");
				return;
			}
			bool selected = (SelectedTab == null);
			tab.Selected = selected;
			tab.Visibility = (selected ? Visibility.Visible : Visibility.Hidden);
			base.InsertChild (index, childWrapper);
		}

		/// <summary>
		/// Show the indicated tab and hide the others.
		/// </summary>
		/// <param name="selection">The tab to show.</param>
		protected void SelectTab (XrwRibbonTab selection)
		{
			if (selection == null || selection.Selected) {
				return;
			}
			foreach (XrwRibbonTab tab in Tabs ()) {
				if (tab != selection && tab.Selected) {
					tab.Selected = false;
					tab.Visibility = Visibility.Hidden;
				}
			}
			selection.Selected = true;
			selection.Visibility = Visibility.Visible;
			InvokeRedraw ();
		}
		#endregion

		#region Geometry
		/// <summary>
		/// The height of the header row.
		/// </summary>
		protected int HeaderHeight ()
		{
			int height = DefaultFontData.LogicalHeight;
			foreach (XrwRibbonTab tab in Tabs ()) {
				height = Math.Max (height, tab.TabHeaderPreferredSize (System.Windows.SizeExtension.NanSize ()).Height);
			}
			return height + HEADER_SPACING * 2;
		}

		/// <summary>
		/// The application menu button: the left end of the header row.
		/// </summary>
		protected Rectangle AppButtonArea ()
		{
			Rectangle client = ClientArea ();
			return new Rectangle (client.X, client.Y, APP_BUTTON_WIDTH, HeaderHeight ());
		}

		/// <summary>
		/// The headers of the tabs, right of the application menu button, in the order of the tabs.
		/// </summary>
		protected List<Rectangle> HeaderAreas ()
		{
			Rectangle client = ClientArea ();
			int height = HeaderHeight ();
			int x = client.X + APP_BUTTON_WIDTH + HEADER_SPACING;
			List<Rectangle> areas = new List<Rectangle> ();
			foreach (XrwRibbonTab tab in Tabs ()) {
				int width = tab.TabHeaderPreferredSize (System.Windows.SizeExtension.NanSize ()).Width + HEADER_SPACING * 2;
				areas.Add (new Rectangle (x, client.Y, width, height));
				x += width;
			}
			return areas;
		}

		/// <summary>
		/// The area below the header row, where the selected tab is shown within a frame.
		/// </summary>
		protected Rectangle TabArea ()
		{
			Rectangle client = ClientArea ();
			int height = HeaderHeight ();
			return new Rectangle (client.X, client.Y + height, client.Width, Math.Max (0, client.Height - height));
		}
		#endregion

		#region XrwObject
		/// <summary>
		/// Every tab gets the tab area within its frame; the tab fits its panels into that width.
		/// </summary>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			Rectangle area = TabArea ();
			Point position = new Point (area.X + TAB_AREA_FRAME_WIDTH, area.Y + TAB_AREA_FRAME_WIDTH);
			Size size = new Size (Math.Max (0, area.Width - TAB_AREA_FRAME_WIDTH * 2), Math.Max (0, area.Height - TAB_AREA_FRAME_WIDTH * 2));
			foreach (XrwRibbonTab tab in Tabs ()) {
				GeometryManagerAccess.SetAssignedGeometry (tab, position, size);
			}
		}

		/// <summary>
		/// The header row, above the largest minimum size of the tabs.
		/// </summary>
		public override Size MinimumSize ()
		{
			return ApplyFixedSize (DecorationSize (ContentSize (false)));
		}

		/// <summary>
		/// The header row, above the largest preferred size of the tabs.
		/// </summary>
		public override Size PreferredSize (System.Windows.Size availableSize)
		{
			return ApplyFixedSize (DecorationSize (ContentSize (true)));
		}

		private Size ContentSize (bool preferred)
		{
			List<Rectangle> headers = HeaderAreas ();
			int headerWidth = APP_BUTTON_WIDTH + HEADER_SPACING + (headers.Count > 0 ? headers[headers.Count - 1].Right - headers[0].Left : 0);
			Size tabsSize = new Size (0, 0);
			foreach (XrwRibbonTab tab in Tabs ()) {
				Size size = (preferred ? tab.PreferredSize (System.Windows.SizeExtension.NanSize ()) : tab.MinimumSize ());
				tabsSize.Width = Math.Max (tabsSize.Width, size.Width);
				tabsSize.Height = Math.Max (tabsSize.Height, size.Height);
			}
			return new Size (Math.Max (headerWidth, tabsSize.Width + TAB_AREA_FRAME_WIDTH * 2),
			                 HeaderHeight () + tabsSize.Height + TAB_AREA_FRAME_WIDTH * 2);
		}

		/// <summary>
		/// Background, the application menu button (an arrow), the tab headers (the selected one
		/// open towards the tab area, the one under the pointer highlighted), the frame of the tab
		/// area and the selected tab.
		/// </summary>
		protected override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1) {
				return;
			}
			X11Graphics graphics = paintEventArgs.Graphics;
			DrawBackground (graphics, paintEventArgs.ClipRectangle, TFrameTypeExt.None, 0, 0, BackgroundBrush);
			TColor dark = AttributeStore.ShadowColorDark;
			TColor light = AttributeStore.ShadowColorLight;

			Rectangle appButton = AppButtonArea ();
			DrawBackground (graphics, appButton, TFrameTypeExt.None, 0, 0, (_appButtonFocused ? InteractiveFocusedBackgroundBrush : InteractiveBackgroundBrush));
			DrawFrame (graphics, appButton, TFrameTypeExt.Raised, 1, 0, dark, light);
			graphics.Surface.SetForeground (graphics.GC, _fontColor);
			DrawArrow (graphics.Surface, graphics.GC, appButton, TArrowOrientation.Down);

			Rectangle tabArea = TabArea ();
			DrawFrame (graphics, tabArea, TFrameTypeExt.Raised, TAB_AREA_FRAME_WIDTH, 0, dark, light);

			List<XrwRibbonTab> tabs = Tabs ();
			List<Rectangle> headers = HeaderAreas ();
			for (int i = 0; i < tabs.Count; i++) {
				Rectangle header = headers[i];
				if (tabs[i].Selected) {
					// Reach one pixel into the tab area, to open the header towards it.
					Rectangle open = new Rectangle (header.X, header.Y, header.Width, header.Height + TAB_AREA_FRAME_WIDTH);
					DrawBackground (graphics, open, TFrameTypeExt.None, 0, 0, BackgroundBrush);
					DrawFrame (graphics, open, TFrameTypeExt.RaisedBottomOpen, TAB_AREA_FRAME_WIDTH, 0, dark, light);
				} else if (tabs[i].HeaderFocused) {
					DrawBackground (graphics, header, TFrameTypeExt.None, 0, 0, InteractiveFocusedBackgroundBrush);
				}
				DrawTextLineCliped (graphics.Surface, graphics.GC, tabs[i].Styles, false, tabs[i].Lines, 0, header, 0.5f, 0.5f, false);
			}

			RedrawGadgetChildren ();
		}
		#endregion

		#region Application menu
		/// <summary>
		/// Pop up the application menu below its button, or close it if it is shown.
		/// </summary>
		protected void ToggleApplicationMenu ()
		{
			XrwRibbonAppMenu menu = ApplicationMenu;
			if (menu.IsRealized) {
				menu.Unrealize ();
				return;
			}
			Rectangle appButton = AppButtonArea ();
			Point position = GetWinwowPositionOnScreen ();
			position.X += appButton.X - _assignedPosition.X;
			position.Y += appButton.Bottom - _assignedPosition.Y;
			menu.MoveResize (position, menu.PreferredSize (System.Windows.SizeExtension.NanSize ()));
			menu.Realize ();
		}
		#endregion

		#region Handle events
		private void HandleButtonPressDefault (XrwRectObj source, XrwButtonEvent e)
		{
			if (Sensitive == false) {
				return;
			}
			Point point = new Point (e.Event.x, e.Event.y);
			if (AppButtonArea ().Contains (point)) {
				ToggleApplicationMenu ();
				e.Result = XrwResultType.Finished;
				return;
			}
			List<XrwRibbonTab> tabs = Tabs ();
			List<Rectangle> headers = HeaderAreas ();
			for (int i = 0; i < tabs.Count; i++) {
				if (headers[i].Contains (point)) {
					SelectTab (tabs[i]);
					e.Result = XrwResultType.Finished;
					return;
				}
			}
		}

		private void HandleMotionDefault (XrwRectObj source, XrwMotionEvent e)
		{
			Point point = new Point (e.Event.x, e.Event.y);
			bool changed = SetAppButtonFocused (AppButtonArea ().Contains (point));
			List<XrwRibbonTab> tabs = Tabs ();
			List<Rectangle> headers = HeaderAreas ();
			for (int i = 0; i < tabs.Count; i++) {
				bool inside = headers[i].Contains (point);
				if (tabs[i].HeaderFocused != inside) {
					tabs[i].HeaderFocused = inside;
					changed = true;
				}
			}
			if (changed) {
				InvokeRedraw ();
			}
		}

		private void HandleLeaveDefault (XrwRectObj source, XrwCrossingEvent e)
		{
			bool changed = SetAppButtonFocused (false);
			foreach (XrwRibbonTab tab in Tabs ()) {
				changed |= tab.HeaderFocused;
				tab.HeaderFocused = false;
			}
			if (changed) {
				InvokeRedraw ();
			}
		}

		private bool SetAppButtonFocused (bool focused)
		{
			if (_appButtonFocused == focused) {
				return false;
			}
			_appButtonFocused = focused;
			return true;
		}
		#endregion
	}
}
