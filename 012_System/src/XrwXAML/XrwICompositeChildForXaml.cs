using System.Windows;

using Xrw;

namespace XrwXAML
{
	/// <summary>
	/// A XAML element that a composite holds as child: it wraps an Xrw object and moves it to the
	/// Xrw object of another parent element.
	/// </summary>
	public interface XrwICompositeChildForXaml : XrwICompositeChildWrapper
	{
		/// <summary>Move the wrapped Xrw object to the one of another parent element.</summary>
		/// <param name="parent">The new parent.</param>
		void XrwReparent (FrameworkElement parent);
	}
}
