using System;

namespace System.Windows
{
	/// <summary>
	/// The font of messages (and of the controls that set no other font): the "fixed" font that
	/// every X server has.
	/// </summary>
	public static class SystemFonts
	{
		/// <summary>Gets the font family of messages.</summary>
		public static string MessageFontFamily
		{
			get { return "fixed"; }
		}

		/// <summary>Gets the font size of messages, in pixels.</summary>
		public static double MessageFontSize
		{
			get { return 13.0; }
		}

		/// <summary>Gets the font stretch of messages.</summary>
		public static FontStretch MessageFontStretch
		{
			get { return FontStretch.Medium; }
		}

		/// <summary>Gets the font style of messages.</summary>
		public static FontStyle MessageFontStyle
		{
			get { return FontStyle.Normal; }
		}

		/// <summary>Gets the font weight of messages.</summary>
		public static FontWeight MessageFontWeight
		{
			get { return FontWeight.Regular; }
		}
	}
}
