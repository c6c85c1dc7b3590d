/*
 * Tests whether an object is a StatusBar and casts it to one; a null object fails the test, and
 * the cast gives null for null or for any other type.
 */
using System.Windows;
using System.Windows.Controls;

namespace System.Windows.Controls.Primitives
{
	public static class StatusBarExtension
	{
		public static bool IsStatusBar(object element)
		{
			return (element != null && element is StatusBar) ? true : false;
		}
		
		public static StatusBar ToStatusBar(object element)
		{
			return element as StatusBar;
		}
	}
}
