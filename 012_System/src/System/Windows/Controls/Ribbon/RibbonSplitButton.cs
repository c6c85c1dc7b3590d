using System;
using System.Windows;

using Xrw;
using XrwXAML;

namespace System.Windows.Controls.Ribbon
{
	/// <summary>
	/// A ribbon button with a drop down menu, on an Xrw ribbon split button: the menu items added
	/// to it go into its <see cref="Menu"/>.
	/// </summary>
	public class RibbonSplitButton : ItemsControl
	{
		private static DependencyObjectType _dType;

		static RibbonSplitButton ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (RibbonSplitButton));
		}

		/// <summary>
		/// Initializes a new instance of the RibbonSplitButton class; at least one window must
		/// exist, the button's widget is created in the most recently created one.
		/// </summary>
		public RibbonSplitButton ()
		{
			WindowBase window = RecentlyCreatedWindow;
			if (window == null)
				throw new NullReferenceException ("The current application must have at least one 'Window'!");

			XrwRibbonSplitButtonForXaml splitButton = new XrwRibbonSplitButtonForXaml (window, this,
				new System.Drawing.Point (0, 0), new System.Drawing.Size (-1, -1), "");
			splitButton.RegisterDefaultEvents ();
			SetUnderlayingObject (splitButton);
			splitButton.XamlCreateMenu (this);
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		/// <summary>Gets the drop down menu.</summary>
		public RibbonButtonMenu Menu
		{
			get {
				XrwIObjectForXaml dropDown = (UnderlayingObjectForXaml is XrwIHasDropdown) ? (UnderlayingObjectForXaml as XrwIHasDropdown).DropDownBase as XrwIObjectForXaml : null;

				return (dropDown != null) ? dropDown.XamlWrapper as RibbonButtonMenu : null;
			}
		}
	}
}
