/*
 * Tests whether an object is a MenuItem and casts it to one; the cast gives null for any other
 * type or for null.
 */
using System.Windows;

namespace System.Windows.Controls
{
	public static class MenuItemExtension
	{
		public static bool IsMenuItem(object element)
		{
			return (element != null && element is MenuItem) ? true : false;
		}
		
		public static MenuItem ToMenuItem(object element)
		{
			return element as MenuItem;
		}
	}
}
