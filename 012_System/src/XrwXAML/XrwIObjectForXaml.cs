using System.Windows;

using Xrw;

namespace XrwXAML
{
	/// <summary>
	/// An Xrw object (widget or figure) that lies under a XAML element: the child a composite holds,
	/// with the XAML element it belongs to and the one that wraps it.
	/// </summary>
	public interface XrwIObjectForXaml : XrwICompositeChild
	{
		/// <summary>The XAML element this object is the child of (null for a top-level window).</summary>
		FrameworkElement XamlParent { get; }

		/// <summary>The XAML element that wraps this object.</summary>
		FrameworkElement XamlWrapper { get; }

		/// <summary>The object as figure, null if it is a widget.</summary>
		XrwFigure AsFigure { get; }
	}
}
