using System.Windows;

using Xrw;

namespace XrwXAML
{
	/// <summary>
	/// Finds the Xrw widget a XAML element's children are drawn in.
	/// </summary>
	public static class XrwCoreForXamlExtension
	{
		/// <summary>
		/// The widget the Xrw objects of an element's children become children of: the widget under
		/// the element, or, for an element without one (or with a figure under it), the widget of its
		/// nearest ancestor that has one.
		/// </summary>
		/// <param name="element">The XAML element.</param>
		/// <returns>The widget, null if neither the element nor any ancestor has one.</returns>
		public static XrwCore ToReparentableXrwCore (this FrameworkElement element)
		{
			for (FrameworkElement current = element; current != null; current = current.Parent as FrameworkElement)
			{
				XrwIObjectForXaml underlayingObject = current.UnderlayingObjectForXaml;
				if (underlayingObject != null && underlayingObject.IsRealizable)
					return underlayingObject.AsRealizable;
			}
			return null;
		}
	}
}
