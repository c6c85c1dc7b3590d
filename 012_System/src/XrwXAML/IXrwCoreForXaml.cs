/*
 * Gives XAML handling access to a widget's parent and wrapper controls and paired getters and
 * setters for font family, size, stretch, style and weight.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace XrwXAML
{
	public interface IXrwCoreForXaml
	{
		Control XamlParent {get;}
		Control XamlWrapper	{get;}

		string GetFontFamily();
		bool SetFontFamily(string fontFamilyName);

		float GetFontSize();
		bool SetFontSize(float fontSize);

		FontStretch GetFontStretch();
		bool SetFontStretch(FontStretch fontStretch);

		FontStyle GetFontStyle();
		bool SetFontStyle(FontStyle fontStyle);

		FontWeight GetFontWeight();
		bool SetFontWeight(FontWeight fontWeight);
	}
}
