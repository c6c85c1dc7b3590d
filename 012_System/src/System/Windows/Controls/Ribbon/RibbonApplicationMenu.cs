using System;
using System.Windows;
using System.Windows.Markup;

using Xrw;
using XrwXAML;

namespace System.Windows.Controls.Ribbon
{
	/// <summary>
	/// The application menu of a ribbon, on an Xrw ribbon application menu: the widgets of the
	/// items added to it go into its command panel.
	/// </summary>
	public class RibbonApplicationMenu : ItemsControl
	{
		private static DependencyObjectType _dType;

		static RibbonApplicationMenu ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (RibbonApplicationMenu));
		}

		/// <summary>
		/// Initializes a new instance of the RibbonApplicationMenu class.
		/// </summary>
		/// <param name="parent">The ribbon the menu belongs to.</param>
		protected RibbonApplicationMenu (Control parent)
		{
			if (parent == null)
				throw new ArgumentNullException ("parent", "The parent must be a 'Control'!");

			XrwRibbonAppMenuForXaml appMenu = XrwRibbonAppMenuForXaml.NewRibbonAppMenuForXaml (parent, this);
			appMenu.RegisterDefaultEvents ();
			SetUnderlayingObject (appMenu);
		}

		/// <summary>
		/// Creates the application menu of a ribbon.
		/// </summary>
		/// <param name="parent">The ribbon the menu belongs to.</param>
		/// <returns>The new menu.</returns>
		public static RibbonApplicationMenu NewRibbonApplicationMenu (Control parent)
		{
			return new RibbonApplicationMenu (parent);
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		private XrwRibbonAppMenu UnderlayingAppMenu
		{
			get { return UnderlayingObjectForXaml as XrwRibbonAppMenu; }
		}

		/// <summary>Gets the panel of the menu that holds the commands.</summary>
		public XrwBox CommandPanel
		{
			get { return (UnderlayingAppMenu != null) ? UnderlayingAppMenu.CommandPanel : null; }
		}

		/// <summary>
		/// Adds an item: its widget goes into the command panel.
		/// </summary>
		protected override void InternalAddChild (FrameworkElement element)
		{
			if (element == null)
				return;
			if (element.UnderlayingObjectForXaml == null)
				throw new ArgumentException ("The 'element' must implement the 'Xrw.IXrwCompositeChild' interface!");

			InternalItems ().Add (element);
			element.XrwReparent (this);
			CommandPanel.AddChild (element);
		}
	}
}
