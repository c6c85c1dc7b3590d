using System.Windows;

using X11;
using Xrw;

namespace XrwXAML
{
	/// <summary>
	/// The shell of every XAML window after the first (the first has the application shell): a
	/// top-level window the window manager decorates, shown beside the main window or modal
	/// ('ShowDialog').
	/// </summary>
	internal class XrwWindowShellForXaml : XrwWmShell, XrwIWindowForXaml
	{
		#region Construction

		/// <summary>
		/// Create the shell of a window (unmapped). The position and size the shell takes are
		/// handed back.
		/// </summary>
		/// <param name="parent">The window created before (its shell becomes the parent); null for the application shell.</param>
		/// <param name="wrapper">The window (XAML) this shell lies under.</param>
		/// <param name="assignedPosition">The position on the screen.</param>
		/// <param name="assignedSize">The size; (-1, -1) to size the window to its content when it is shown.</param>
		public XrwWindowShellForXaml (FrameworkElement parent, FrameworkElement wrapper,
		                              ref System.Windows.Point assignedPosition, ref System.Windows.Size assignedSize)
			: this (parent, wrapper, (System.Drawing.Point)assignedPosition, (System.Drawing.Size)assignedSize)
		{
			assignedPosition = AssignedPosition;
			assignedSize = AssignedSize;
		}

		/// <summary>Create the shell from a position and size passed by value.</summary>
		private XrwWindowShellForXaml (FrameworkElement parent, FrameworkElement wrapper,
		                               System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize)
			: base ((parent != null ? parent.UnderlayingObjectForXaml as XrwCore : null) ?? XrwApplicationFramework.Instance.ApplicationShell,
			        ref assignedPosition, ref assignedSize)
		{
			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}

		#endregion

		#region XrwIObjectForXaml

		/// <summary>The window (XAML) this shell lies under.</summary>
		public FrameworkElement XamlWrapper
		{
			get { return _xamlWrapper; }
		}

		#endregion

		#region XrwIWindowForXaml

		/// <summary>
		/// Lay out and show the window. A window without a size gets the preferred size of its
		/// content (the default size of an application shell where the content has none).
		/// </summary>
		public void Show ()
		{
			System.Drawing.Size size = AssignedSize;
			if (size.Width < 1 || size.Height < 1)
			{
				System.Drawing.Size preferred = PreferredSize ();
				// The widgets of the children of a content panel without widget lie side by side in
				// the shell: the panel measures the size they need.
				FrameworkElement content = (_xamlWrapper is Window ? (_xamlWrapper as Window).Content as FrameworkElement : null);
				if (content != null && content.UnderlayingObjectForXaml == null)
				{
					content.Measure (new System.Windows.Size (double.PositiveInfinity, double.PositiveInfinity));
					preferred = new System.Drawing.Size (System.Math.Max (preferred.Width, (int)System.Math.Ceiling (content.DesiredSize.Width)),
					                                     System.Math.Max (preferred.Height, (int)System.Math.Ceiling (content.DesiredSize.Height)));
				}
				SetAssignedSize (new System.Drawing.Size (preferred.Width > 0 ? preferred.Width : XrwApplicationShell.DEFAULT_WIDTH,
				                                          preferred.Height > 0 ? preferred.Height : XrwApplicationShell.DEFAULT_HEIGHT));
			}
			CalculateChildLayout (AssignedPosition, AssignedSize);
			Realize ();
		}

		/// <summary>
		/// Show the window modal: above its application's main window, and return when it is
		/// closed (the events of all windows are processed meanwhile).
		/// </summary>
		public void ShowDialog ()
		{
			XrwApplicationShell applicationShell = ApplicationShell;
			if (applicationShell != null)
				applicationShell.AddTransientShell (this);
			Show ();

			Application application = Application.Current;
			while (IsRealized && !IsDisposed && applicationShell != null && !applicationShell.IsDisposed)
			{
				if (application != null)
					application.XrwDoEvent ();
				else
					applicationShell.DoEvent ();
			}
		}

		/// <summary>Close the window, as the window manager's close button does.</summary>
		public void Close ()
		{
			XClientMessageEvent clientMessageEvent = new XClientMessageEvent ();
			OnClose (new XrwClientMessageEvent (ref clientMessageEvent));
		}

		#endregion
	}
}
