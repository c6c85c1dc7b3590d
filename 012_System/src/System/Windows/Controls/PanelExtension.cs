/*
 * Reports whether an object is a Panel; a null object gives false.
 */
using System.Windows;

namespace System.Windows.Controls
{
	public static class PanelExtension
	{
		public static bool IsPanel(this object element)
		{
			return (element != null && element is Panel) ? true : false;
		}
	}
}
