using System;
using System.Windows;
using System.Windows.Markup;

using XrwXAML;

namespace System.Windows.Controls
{
	/// <summary>
	/// The drop down menu of a ribbon split button, on an Xrw simple menu: the widgets of the menu
	/// items added to it become its entries.
	/// </summary>
	public class RibbonButtonMenu : FrameworkElement, IAddChild
	{
		private static DependencyObjectType _dType;

		static RibbonButtonMenu ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (RibbonButtonMenu));
		}

		/// <summary>
		/// Initializes a new instance of the RibbonButtonMenu class.
		/// </summary>
		/// <param name="parent">The control the menu drops down from.</param>
		/// <param name="assignedPosition">The position the caller asks for; the control the menu drops down from places it when it shows it.</param>
		/// <param name="assignedSize">The size the caller asks for; the menu takes the size its entries need.</param>
		public RibbonButtonMenu (Control parent, ref System.Drawing.Point assignedPosition, ref System.Drawing.Size assignedSize)
		{
			if (parent == null)
				throw new ArgumentNullException ("parent", "The parent must be a 'Control'!");

			XrwSimpleMenuForXaml menu = XrwSimpleMenuForXaml.NewSimpleMenuForXaml (parent, this);
			menu.RegisterDefaultEvents ();
			SetUnderlayingObject (menu);
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		private XrwSimpleMenuForXaml UnderlayingMenu
		{
			get { return UnderlayingObjectForXaml as XrwSimpleMenuForXaml; }
		}

		/// <summary>
		/// Adds an entry: the element's widget becomes an entry of the menu.
		/// </summary>
		void IAddChild.AddChild (FrameworkElement element)
		{
			if (element == null || element.UnderlayingObjectForXaml == null)
				throw new ArgumentException ("The 'element' must implement the 'Xrw.IXrwCompositeChild' interface!");

			element.XrwReparent (this);
			UnderlayingMenu.AddChild (element);
		}

		/// <summary>
		/// A menu has no text content: white space is ignored, any other text is refused.
		/// </summary>
		void IAddChild.AddText (string text)
		{
			if (!String.IsNullOrWhiteSpace (text))
				throw new ArgumentException ("A 'RibbonButtonMenu' takes no text content: '" + text + "'.");
		}
	}
}
