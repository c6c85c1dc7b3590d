/*
 * Reports whether an object is a ControlTemplate; a null object gives false.
 */
using System.Windows;

namespace System.Windows.Controls
{
	public static class ControlTemplateExtension
	{
		public static bool IsControlTemplate(object element)
		{
			return (element != null && element is ControlTemplate) ? true : false;
		}
	}
}
