using System;
using System.Drawing;

using X11;

namespace Xrw
{
	/// <summary>
	/// The application menu of a ribbon: a popup menu with two vertical boxes side by side, the
	/// command panel (the commands of the application) and the details panel (for example the
	/// recent documents). Like every simple menu it takes the pointer while it is shown and closes
	/// on a press outside; the entry under the pointer is highlighted, and a release on an entry of
	/// either panel closes the menu, before the entry's own handlers run.
	/// </summary>
	public class XrwRibbonAppMenu : XrwSimpleMenu
	{
		#region Constants
		/// <summary>
		/// The space around and between the panels.
		/// </summary>
		protected const int SPACING = 2;
		#endregion

		#region Fields
		/// <summary>
		/// The vertical box of the commands.
		/// </summary>
		protected XrwBox _commandPanel;

		/// <summary>
		/// The vertical box of the details.
		/// </summary>
		protected XrwBox _detailsPanel;
		#endregion

		#region Constructor and factory
		/// <summary>
		/// The menu is created hidden; its ribbon pops it up.
		/// </summary>
		/// <param name="parent">The ribbon.</param>
		/// <param name="assignedPosition">The initial position on the screen.</param>
		/// <param name="assignedSize">The initial size, (-1, -1) until it pops up.</param>
		public XrwRibbonAppMenu (XrwCore parent, ref Point assignedPosition, ref Size assignedSize)
			: base (parent, ref assignedPosition, ref assignedSize)
		{
			// The entries of both panels start at the top.
			_commandPanel = XrwBox.NewVBoxGadget (this);
			_commandPanel.ChildAlign = 0.0f;
			_commandPanel.ChildAdded += HandleEntryAdded;
			AddChild (_commandPanel);
			_detailsPanel = XrwBox.NewVBoxGadget (this);
			_detailsPanel.ChildAlign = 0.0f;
			_detailsPanel.ChildAdded += HandleEntryAdded;
			AddChild (_detailsPanel);
		}

		/// <summary>
		/// An application menu for a ribbon, with its default events.
		/// </summary>
		public static XrwRibbonAppMenu NewRibbonAppMenu (XrwCore parent)
		{
			Point position = new Point (0, 0);
			Size size = new Size (-1, -1);
			XrwRibbonAppMenu newInstance = new XrwRibbonAppMenu (parent, ref position, ref size);
			RegisterDefaultEvents (newInstance);
			return newInstance;
		}

		/// <summary>
		/// The events of a simple menu, and the highlight of the entries within the panels.
		/// </summary>
		public static void RegisterDefaultEvents (XrwRibbonAppMenu menu)
		{
			XrwSimpleMenu.RegisterDefaultEvents (menu);
			menu.Motion += menu.HandleEntryFocus;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The vertical box of the commands.
		/// </summary>
		public XrwBox CommandPanel {
			get {
				return _commandPanel;
			}
		}

		/// <summary>
		/// The vertical box of the details.
		/// </summary>
		public XrwBox DetailsPanel {
			get {
				return _detailsPanel;
			}
		}
		#endregion

		#region XrwObject
		/// <summary>
		/// The command panel in its preferred width at the left, the details panel in the rest of
		/// the width; both of the full height.
		/// </summary>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			int inset = _borderStyle.Width + AttributeStore.FrameWidth + SPACING;
			int height = Math.Max (0, availableSize.Height - 2 * inset);
			Size commandSize = _commandPanel.PreferredSize (System.Windows.SizeExtension.NanSize ());
			GeometryManagerAccess.SetAssignedGeometry (_commandPanel, new Point (inset, inset), new Size (commandSize.Width, height));
			int x = inset + commandSize.Width + SPACING;
			GeometryManagerAccess.SetAssignedGeometry (_detailsPanel, new Point (x, inset), new Size (Math.Max (0, availableSize.Width - inset - x), height));
		}

		/// <summary>
		/// The two panels side by side.
		/// </summary>
		public override Size PreferredSize (System.Windows.Size availableSize)
		{
			Size commandSize = _commandPanel.PreferredSize (availableSize);
			Size detailsSize = _detailsPanel.PreferredSize (availableSize);
			int inset = _borderStyle.Width + AttributeStore.FrameWidth + SPACING;
			return ApplyFixedSize (new Size (commandSize.Width + SPACING + detailsSize.Width + 2 * inset,
			                                 Math.Max (commandSize.Height, detailsSize.Height) + 2 * inset));
		}

		public override Size MinimumSize ()
		{
			return PreferredSize (System.Windows.SizeExtension.NanSize ());
		}
		#endregion

		#region Handle events
		private void HandleEntryAdded (XrwCore source, XrwICompositeChildWrapper added)
		{
			XrwSme entry = CoreOf (added) as XrwSme;
			if (entry != null) {
				entry.ButtonRelease += HandleChildButtonReleaseDefault;
			}
		}

		private void HandleEntryFocus (XrwRectObj source, XrwMotionEvent e)
		{
			foreach (XrwBox panel in new XrwBox[] { _commandPanel, _detailsPanel }) {
				FocusEntriesAt (panel.Children, e.Event.x, e.Event.y);
			}
		}
		#endregion
	}
}
