using X11.Text;

namespace Xrw
{
	/// <summary>
	/// A widget that draws text in styles (fore colour and font per style); style 0 is the default.
	/// </summary>
	public interface XrwIStylableText
	{
		/// <summary>The text styles; style 0 is the default style.</summary>
		StyleList Styles { get; }
	}
}
