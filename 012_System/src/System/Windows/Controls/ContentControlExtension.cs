/*
 * Reports whether an object is a ContentControl; a null object gives false.
 */
using System.Windows;

namespace System.Windows.Controls
{
	public static class ContentControlExtension
	{
		public static bool IsContentControl(this object element)
		{
			return (element != null && element is ContentControl) ? true : false;
		}
	}
}
