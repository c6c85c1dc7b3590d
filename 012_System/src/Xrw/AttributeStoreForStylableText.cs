using System.Collections.Generic;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// The attribute store of widgets that draw styled text (text fields, lists, property grids,
	/// labels of the XAML layer): the core attributes plus the text styles for the X core font
	/// drawing and the styles for the Cairo drawing of the XAML layer.
	/// </summary>
	public class AttributeStoreForStylableText : AttributeStoreForCore
	{
		private readonly StyleList _styles = new StyleList ();
		private readonly List<CairoStyle> _cairoStyles = new List<CairoStyle> ();

		public AttributeStoreForStylableText ()
		{
		}

		/// <summary>The text styles of the X core font drawing; style 0 is the default.</summary>
		public override StyleList Styles
		{
			get { return _styles; }
		}

		/// <summary>The text styles of the Cairo drawing; style 0 is the default.</summary>
		public List<CairoStyle> CairoStyles
		{
			get { return _cairoStyles; }
		}

		/// <summary>
		/// Make sure there is a Cairo style 0 to read and change: if there is none yet, one in the
		/// theme's text colour and the normal font is added.
		/// </summary>
		public void EnsureFirstCairoStyle ()
		{
			if (_cairoStyles.Count == 0)
				_cairoStyles.Add (new CairoStyle ());
		}
	}
}
