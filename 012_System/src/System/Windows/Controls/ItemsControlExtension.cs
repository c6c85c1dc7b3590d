/*
 * Reports whether an object is an ItemsControl; a null object gives false.
 */
using System.Windows;

namespace System.Windows.Controls
{
	public static class ItemsControlExtension
	{
		public static bool IsItemsControl(this object element)
		{
			return (element != null && element is ItemsControl) ? true : false;
		}
	}
}
