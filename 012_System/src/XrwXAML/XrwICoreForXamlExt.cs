using Xrw;

namespace XrwXAML
{
	/// <summary>
	/// A widget for XAML whose work is done by a widget it names (a grid or a frame: itself).
	/// </summary>
	public interface XrwICoreForXamlExt
	{
		/// <summary>The widget that does the work.</summary>
		XrwCore Implementation { get; }
	}
}
