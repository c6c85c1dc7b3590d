using System.Windows;

using X11;
using Xrw;

namespace XrwXAML
{
	/// <summary>
	/// An Xrw widget that lies under a XAML element: it keeps its attributes in a store the XAML
	/// element reads and writes, it moves with its XAML element to another parent, and it has the
	/// background and the font the XAML element sets.
	/// </summary>
	public interface XrwICoreForXaml : XrwIObjectForXaml
	{
		/// <summary>The attribute store of the widget.</summary>
		AttributeStoreForCore UnderlayingAttributeStore { get; }

		/// <summary>Make the widget the child of another XAML element (and of the widget under it).</summary>
		/// <param name="parent">The new parent.</param>
		void Reparent (FrameworkElement parent);

		/// <summary>The brush the background is drawn with.</summary>
		X11BrushInfo BackgroundBrush { get; set; }

		/// <summary>The font family of the widget's text.</summary>
		string GetFontFamily ();

		/// <summary>Set the font family of the widget's text; false if no font can be had.</summary>
		bool SetFontFamily (string fontFamilyName);

		/// <summary>The font size of the widget's text.</summary>
		float GetFontSize ();

		/// <summary>Set the font size of the widget's text; false if no font can be had.</summary>
		bool SetFontSize (float fontSize);

		/// <summary>The font stretch of the widget's text.</summary>
		FontStretch GetFontStretch ();

		/// <summary>Set the font stretch of the widget's text; false if no font can be had.</summary>
		bool SetFontStretch (FontStretch fontStretch);

		/// <summary>The font style of the widget's text.</summary>
		FontStyle GetFontStyle ();

		/// <summary>Set the font style of the widget's text; false if no font can be had.</summary>
		bool SetFontStyle (FontStyle fontStyle);

		/// <summary>The font weight of the widget's text.</summary>
		FontWeight GetFontWeight ();

		/// <summary>Set the font weight of the widget's text; false if no font can be had.</summary>
		bool SetFontWeight (FontWeight fontWeight);
	}
}
