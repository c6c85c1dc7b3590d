/*
 * Type tests for ribbon controls, plus two accessors that reach into a Ribbon's application menu
 * and a split button's drop-down menu. The accessors give null rather than throwing when the
 * object has another type. FrameworkElementExtension.RegisterToParent and GetLogicalChildern rely
 * on these to send ribbon children to the right container.
 */
using System.Windows;
using System.Windows.Controls;

namespace System.Windows.Controls.Ribbon
{
	public static class RibbonExtension
	{
		public static bool IsRibbon(this object element)
		{
			return (element != null && element is Ribbon) ? true : false;
		}
		
		/// <summary>
		/// Gives null for a null object or a non-Ribbon, and also when the Ribbon has no
		/// application menu, so callers null-check before adding to it.
		/// </summary>
		public static RibbonApplicationMenu RibbonApplicationMenu(this object element)
		{
			return (element != null && element is Ribbon) ? (element as Ribbon).ApplicationMenu : null;
		}
	}
	
	public static class RibbonApplicationMenuExtension
	{
		public static bool IsRibbonApplicationMenu(object element)
		{
			return (element != null && element is RibbonApplicationMenu) ? true : false;
		}
	}
	
	public static class RibbonApplicationMenuItemExtension
	{
		public static bool IsRibbonApplicationMenuItem(this object element)
		{
			return (element != null && element is RibbonApplicationMenuItem) ? true : false;
		}
	}
	
	public static class RibbonMenuItemExtension
	{
		public static bool IsRibbonMenuItem(this object element)
		{
			return (element != null && element is RibbonMenuItem) ? true : false;
		}
	}
	
	public static class RibbonSplitButtonExtension
	{
		public static bool IsRibbonSplitButton(this object element)
		{
			return (element != null && element is RibbonSplitButton) ? true : false;
		}
		
		/// <summary>
		/// Gives null for a null object or a non-RibbonSplitButton, and also when the button has no
		/// Menu.
		/// </summary>
		public static RibbonButtonMenu RibbonSplitButtonMenu(this object element)
		{
			return (element != null && element is RibbonSplitButton) ? (element as RibbonSplitButton).Menu : null;
		}
	}
}
