using System;
using System.Drawing;
using System.Windows;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A notebook: pages of which one is shown at a time, and a row of tabs, one per page, below
	/// (or above) the pages. Every page added gets a tab (a <see cref="XrwNotebookTab"/> in a radio
	/// box, so one tab is on); switching a tab on shows its page. The frame is drawn around the
	/// page area, the tabs join it.
	/// </summary>
	public class XrwNotebook : XrwComposite
	{
		#region Fields

		/// <summary>The row of tabs; it is the first child, the pages follow.</summary>
		protected XrwRadioBox _tabBox = null;

		/// <summary>Whether the tabs lie below the pages (else above them).</summary>
		protected bool _tabsAtBottom = true;

		/// <summary>The index of the page shown, -1 while there is none.</summary>
		protected int _currentPage = -1;

		#endregion

		#region Construction

		/// <summary>
		/// Create a notebook without pages.
		/// </summary>
		/// <param name="parent">The parent widget.</param>
		/// <param name="hasOwnWindow">True for a widget with a window of its own, false for a gadget drawn in its parent's window.</param>
		/// <param name="assignedPosition">The initial position, in the coordinates of the window the widget is drawn in.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) if the parent's layout assigns it later.</param>
		/// <param name="tabsAtBottom">True to put the tabs below the pages, false above them.</param>
		public XrwNotebook (XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize, bool tabsAtBottom)
			: base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			_tabsAtBottom = tabsAtBottom;
			_tabBox = XrwRadioBox.NewHRadioBoxGadget (this);
			_tabBox.HorzSpacing = 0;
			_tabBox.ChildAlign = 0.0f;
			AddChild (_tabBox);
		}

		/// <summary>Create a notebook gadget (drawn in its parent's window) with the tabs below the pages.</summary>
		/// <param name="parent">The parent widget.</param>
		public static XrwNotebook NewBottomTabbedNotebook (XrwCore parent)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			return new XrwNotebook (parent, false, ref position, ref size, true);
		}

		#endregion

		#region Pages

		/// <summary>The number of pages.</summary>
		public int CountPages
		{
			get { return _children.Count - 1; }
		}

		/// <summary>The tab of a page (a <see cref="XrwNotebookTab"/>), null for an index out of range.</summary>
		/// <param name="index">The index of the page.</param>
		public XrwCore TabWidget (int index)
		{
			ReadonlyCompositeChildWrapperCollection tabs = _tabBox.Children;
			return (index >= 0 && index < tabs.Count ? CoreOf (tabs[index]) : null);
		}

		/// <summary>
		/// Insert a page (the index counts the row of tabs as child 0, so 'AddChild' adds a page
		/// after the others) together with its tab, labelled "Page n". The first page is shown,
		/// the others are hidden until their tab is switched on.
		/// </summary>
		/// <param name="index">The index among the children.</param>
		/// <param name="childWrapper">The page.</param>
		public override void InsertChild (int index, XrwICompositeChildWrapper childWrapper)
		{
			if (childWrapper == _tabBox || _tabBox == null)
			{
				base.InsertChild (index, childWrapper);
				return;
			}

			int page = Math.Max (0, Math.Min (CountPages, index - 1));
			XrwCore core = CoreOf (childWrapper);
			if (core != null)
				core.Visibility = Visibility.Hidden;
			base.InsertChild (page + 1, childWrapper);

			XrwNotebookTab tab = XrwNotebookTab.NewNotebookTabWidget (_tabBox, "Page " + (CountPages), null, false, null, false);
			tab.FrameTypeExt = (_tabsAtBottom ? TFrameTypeExt.RaisedTopOpen : TFrameTypeExt.RaisedBottomOpen);
			tab.SwitchedOn += HandleTabSwitchedOn;
			_tabBox.InsertChild (page, tab);

			if (_currentPage >= page)
				_currentPage++;
			if (_currentPage < 0)
				tab.Switch (true);
		}

		/// <summary>A tab has been switched on: show its page and hide the others.</summary>
		private void HandleTabSwitchedOn (XrwCore source)
		{
			int page = _tabBox.IndexOf (source);
			if (page < 0)
				return;

			_currentPage = page;
			for (int i = 0; i < CountPages; i++)
			{
				XrwCore core = CoreOf (_children[i + 1]);
				if (core != null)
					core.Visibility = (i == page ? Visibility.Visible : Visibility.Hidden);
			}
			InvokeRedraw ();
		}

		#endregion

		#region Layout

		/// <summary>The size of the page area: the largest size of the pages plus the frame.</summary>
		private Size PageAreaSize (bool minimum)
		{
			Size content = new Size (0, 0);
			for (int i = 1; i < _children.Count; i++)
			{
				XrwCore page = CoreOf (_children[i]);
				if (page == null || page.Visibility == Visibility.Collapsed)
					continue;
				Size size = (minimum ? page.MinimumSize () : page.PreferredSize (SizeExtension.NanSize ()));
				content.Width = Math.Max (content.Width, size.Width);
				content.Height = Math.Max (content.Height, size.Height);
			}
			int frame = 2 * AttributeStore.FrameWidth;
			return new Size (content.Width + frame, content.Height + frame);
		}

		/// <summary>The size of the notebook for the indicated size of the row of tabs.</summary>
		private Size NotebookSize (Size tabs, bool minimum)
		{
			Size pages = PageAreaSize (minimum);
			Thickness margin = Margin;
			int border = 2 * _borderStyle.Width;
			return ApplyFixedSize (new Size (Math.Max (pages.Width, tabs.Width) + margin.WidthAsInt + border,
			                                 pages.Height + tabs.Height + margin.HeightAsInt + border));
		}

		/// <summary>The smallest size: the row of tabs and the largest page (with the frame).</summary>
		public override Size MinimumSize ()
		{
			return NotebookSize (_tabBox.MinimumSize (), true);
		}

		/// <summary>The preferred size: the row of tabs and the largest page (with the frame).</summary>
		/// <param name="availableSize">The available size; NaN dimensions are unlimited.</param>
		protected override Size DefaultPreferredSize (System.Windows.Size availableSize)
		{
			return NotebookSize (_tabBox.PreferredSize (availableSize), false);
		}

		/// <summary>The area of the pages and their frame, beside the row of tabs of the indicated height, in the coordinates of the window the notebook is drawn in.</summary>
		private Rectangle PageFrameArea (Point origin, Size size, int tabHeight)
		{
			Thickness margin = Margin;
			int border = _borderStyle.Width;
			Rectangle inner = new Rectangle (origin.X + margin.LeftAsInt + border, origin.Y + margin.TopAsInt + border,
			                                 Math.Max (0, size.Width - margin.WidthAsInt - 2 * border),
			                                 Math.Max (0, size.Height - margin.HeightAsInt - 2 * border));
			return new Rectangle (inner.X, inner.Y + (_tabsAtBottom ? 0 : tabHeight), inner.Width, Math.Max (0, inner.Height - tabHeight));
		}

		/// <summary>
		/// Lay out the row of tabs (below or above, in its preferred height, as wide as the
		/// notebook) and every page within the frame of the page area.
		/// </summary>
		/// <param name="assignedPosition">The upper left corner of the area, in the coordinates of the window the children are drawn in.</param>
		/// <param name="availableSize">The size of the area.</param>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			int tabHeight = _tabBox.PreferredSize (SizeExtension.NanSize ()).Height;
			Rectangle pageFrame = PageFrameArea (assignedPosition, availableSize, tabHeight);
			int tabY = (_tabsAtBottom ? pageFrame.Bottom : pageFrame.Y - tabHeight);
			GeometryManagerAccess.SetAssignedGeometry (_tabBox, new Point (pageFrame.X, tabY), new Size (pageFrame.Width, tabHeight));

			int frame = AttributeStore.FrameWidth;
			Point pagePosition = new Point (pageFrame.X + frame, pageFrame.Y + frame);
			Size pageSize = new Size (Math.Max (0, pageFrame.Width - 2 * frame), Math.Max (0, pageFrame.Height - 2 * frame));
			for (int i = 1; i < _children.Count; i++)
			{
				XrwCore page = CoreOf (_children[i]);
				if (page != null)
					GeometryManagerAccess.SetAssignedGeometry (page, pagePosition, pageSize);
			}
		}

		#endregion

		#region Redraw

		/// <summary>
		/// Draw the notebook: the background, the border, the frame around the page area, then the
		/// shown gadget children (the row of tabs, the shown page).
		/// </summary>
		/// <param name="paintEventArgs">The graphics and the area to draw.</param>
		/// <param name="wrapper">The wrapper the notebook is drawn for.</param>
		protected override void DefaultRedraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
				return;

			Rectangle clip = paintEventArgs.ClipRectangle;
			DrawBackground (paintEventArgs.Graphics, clip, TFrameTypeExt.None, 0, 0, BackgroundBrush);
			if (_borderStyle.Width > 0)
				DrawBorder (paintEventArgs.Graphics, clip.Inflate (Margin), _borderStyle.Width, _borderStyle.Color);
			if (_frameType != TFrameTypeExt.None)
				DrawFrame (paintEventArgs.Graphics, PageFrameArea (clip.Location, clip.Size, _tabBox.PreferredSize (SizeExtension.NanSize ()).Height),
				           _frameType, AttributeStore.FrameWidth, _frameCornerRadius, AttributeStore.ShadowColorDark, AttributeStore.ShadowColorLight);

			RedrawGadgetChildren ();
		}

		#endregion
	}
}
