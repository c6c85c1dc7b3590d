using System;
using System.Windows.Media;

using Xrw;

namespace System.Windows
{
	/// <summary>
	/// The brushes of the system colours: the colours of the Xrw theme.
	/// </summary>
	public static class SystemColors
	{
		/// <summary>Gets a brush of the text colour of controls.</summary>
		public static SolidColorBrush ControlTextBrush
		{
			get { return new SolidColorBrush (Color.FromTColor (XrwTheme.TextColor)); }
		}
	}
}
