using System;
using System.Collections.Generic;
using System.Diagnostics;
using X11;

namespace Xrw
{
	/// <summary>
	/// The look of all Xrw widgets: a general style (the toolkit or system look it imitates), the
	/// colours of that style and the frame settings. The style is chosen once, before the first
	/// widget is created ('XrwTheme.Style = ...'); every widget reads its colours and frames from
	/// here when it is created.
	/// </summary>
	public static class XrwTheme
	{
		#region Styles

		/// <summary>
		/// The general styles: each has its own colour set (see <see cref="XrwGeneralColorSet"/>)
		/// and frame settings.
		/// </summary>
		public enum GeneralStyle
		{
			/// <summary>No style chosen; looks like <see cref="XRW_SET_CLASSIC"/>.</summary>
			Unknown = 0,
			/// <summary>The classic X toolkit look: grey, three-dimensional frames.</summary>
			XRW_SET_CLASSIC = 1,
			/// <summary>A flat look: white and light grey, single line frames.</summary>
			XRW_SET_METRO = 2,
			/// <summary>A blue look after the Windows XP Luna theme.</summary>
			WinLuna = 3,
			/// <summary>An olive green look after the Windows XP Luna Homestead (midori) theme.</summary>
			WinMidori = 4,
			/// <summary>A silver blue look after the Windows XP Royale theme.</summary>
			WinRoyale = 5,
			/// <summary>A look after the default theme of GTK.</summary>
			Gtk = 6
		}

		/// <summary>
		/// The styles named after the toolkit they imitate (values of <see cref="GeneralStyle"/>, so
		/// they compare with <see cref="Style"/>).
		/// </summary>
		public static class XrwStyle
		{
			/// <summary>The look of GTK (<see cref="GeneralStyle.Gtk"/>).</summary>
			public const GeneralStyle Gtk = GeneralStyle.Gtk;
		}

		/// <summary>
		/// The colours of one general style, indexed by the element they colour.
		/// </summary>
		public class XrwGeneralColorSet
		{
			/// <summary>The elements a colour set colours.</summary>
			public enum IndexOfElements
			{
				TextColor = 0,
				InverseTextColor,
				InsensitiveTextColor,
				ShadowFrameColorDark,
				ShadowFrameColorDarkInsensitive,
				ShadowFrameColorLight,
				OuterBorderColor,
				StaticBackgroundColorLight,
				StaticBackgroundColorMedium,
				StaticBackgroundColorDark,
				EditableBackgroundColor,
				EditableInverseBackgroundColor,
				EditableInsensitiveBackgroundColor,
				InverseCaretColor,
				InteractiveBackgroundColorLight,
				InteractiveBackgroundColorMedium,
				InteractiveBackgroundColorDark,
				InteractiveFocusedBackgroundColorLight,
				InteractiveFocusedBackgroundColorMedium,
				InteractiveFocusedBackgroundColorDark,
				CollectionItemSelectedBackgroundColor,
				CollectionItemFocusedSelectedBackgroundColor,
				TooltipBackgroundColorDark,
				/// <summary>The number of elements (not an element).</summary>
				Count
			}

			private readonly TColor[] _colors = new TColor[(int)IndexOfElements.Count];

			/// <summary>
			/// Create a colour set from RGB values (0xRRGGBB), one per element in the order of
			/// <see cref="IndexOfElements"/>.
			/// </summary>
			/// <param name="rgbValues">The colours.</param>
			public XrwGeneralColorSet (params int[] rgbValues)
			{
				if (rgbValues == null || rgbValues.Length != _colors.Length)
					throw new ArgumentException ("A colour set needs exactly one colour per element.", "rgbValues");

				for (int i = 0; i < _colors.Length; i++)
					_colors[i] = TColor.FromRGB ((rgbValues[i] >> 16) & 0xFF, (rgbValues[i] >> 8) & 0xFF, rgbValues[i] & 0xFF);
			}

			/// <summary>The colour of an element.</summary>
			public TColor this[IndexOfElements index]
			{
				get { return _colors[(int)index]; }
				set { _colors[(int)index] = value; }
			}
		}

		private static GeneralStyle _style = GeneralStyle.XRW_SET_CLASSIC;

		private static readonly Dictionary<GeneralStyle, XrwGeneralColorSet> _colorSets = new Dictionary<GeneralStyle, XrwGeneralColorSet> ()
		{
			//                                  text      inverse   insens.   shDark    shDarkIns shLight   outer     statL     statM     statD     edit      editInv   editIns   invCaret  intL      intM      intD      intFocL   intFocM   intFocD   itemSel   itemFSel  tooltip
			{ GeneralStyle.XRW_SET_CLASSIC, new XrwGeneralColorSet (
				0x000000, 0xFFFFFF, 0x808080, 0x666666, 0xA0A0A0, 0xFFFFFF, 0x4C4C4C, 0xEEEEEE, 0xE0E0E0, 0xD4D4D4, 0xFFFFFF, 0x3069C6, 0xE8E8E8, 0xFFFFFF, 0xF6F6F6, 0xE6E6E6, 0xD2D2D2, 0xFCFDFF, 0xE6EEF8, 0xC8DAF2, 0xB4CCEC, 0x3069C6, 0xFFFFE1) },
			{ GeneralStyle.XRW_SET_METRO, new XrwGeneralColorSet (
				0x1E1E1E, 0xFFFFFF, 0x9A9A9A, 0xABABAB, 0xD0D0D0, 0xABABAB, 0x8A8A8A, 0xF7F7F7, 0xF0F0F0, 0xEAEAEA, 0xFFFFFF, 0x0078D7, 0xF0F0F0, 0xFFFFFF, 0xF0F0F0, 0xF0F0F0, 0xF0F0F0, 0xE5F1FB, 0xE5F1FB, 0xE5F1FB, 0xCCE4F7, 0x0078D7, 0xFFFFFF) },
			{ GeneralStyle.WinLuna, new XrwGeneralColorSet (
				0x000000, 0xFFFFFF, 0xACA899, 0x7F9DB9, 0xC9C7BA, 0xFFFFFF, 0x003C74, 0xF5F4EA, 0xEDEBDF, 0xECE9D8, 0xFFFFFF, 0x316AC5, 0xEBEBE4, 0xFFFFFF, 0xFFFFFF, 0xF0F0EA, 0xD6D0C5, 0xFFF0CF, 0xF8B330, 0xE5A01A, 0xC1D2EE, 0x316AC5, 0xFFFFE1) },
			{ GeneralStyle.WinMidori, new XrwGeneralColorSet (
				0x000000, 0xFFFFFF, 0xACA899, 0x8BA169, 0xC9C7BA, 0xFFFFFF, 0x37622F, 0xF6F5EE, 0xEEEDE1, 0xECE9D8, 0xFFFFFF, 0x93A070, 0xEBEBE4, 0xFFFFFF, 0xFFFFFF, 0xF1F2E8, 0xD8D9C5, 0xFCF4D6, 0xF0D08A, 0xDBB567, 0xD5DDBD, 0x93A070, 0xFFFFE1) },
			{ GeneralStyle.WinRoyale, new XrwGeneralColorSet (
				0x000000, 0xFFFFFF, 0xA0A0A0, 0x7A8FB6, 0xC4C8D4, 0xFFFFFF, 0x333F6B, 0xF6F7FA, 0xEDEEF2, 0xEBE9ED, 0xFFFFFF, 0x335EA8, 0xEDEEF2, 0xFFFFFF, 0xFFFFFF, 0xEEEFF4, 0xD3D6E0, 0xE9F1FE, 0xB9D1FA, 0x98B8F0, 0xC4D5F0, 0x335EA8, 0xFFFFE1) },
			{ GeneralStyle.Gtk, new XrwGeneralColorSet (
				0x2E3436, 0xFFFFFF, 0x8B8E8F, 0x8F8F8D, 0xC0C0BD, 0xFFFFFF, 0x6E6E6B, 0xF6F5F4, 0xEEEDEC, 0xE8E8E7, 0xFFFFFF, 0x3584E4, 0xF4F4F2, 0xFFFFFF, 0xF6F5F4, 0xEDEDEB, 0xE0E0DD, 0xF8F8F7, 0xF0F0EE, 0xE6E6E3, 0xCFE1F8, 0x3584E4, 0xFFFFFF) }
		};

		/// <summary>
		/// The general style of all widgets (default <see cref="GeneralStyle.XRW_SET_CLASSIC"/>).
		/// Set it before the first widget is created.
		/// </summary>
		public static GeneralStyle Style
		{
			get { return _style; }
			set { _style = value; }
		}

		/// <summary>The colour set of the current style (that of XRW_SET_CLASSIC for an unknown style).</summary>
		private static XrwGeneralColorSet ColorSet
		{
			get
			{
				XrwGeneralColorSet colorSet;
				if (_colorSets.TryGetValue (_style, out colorSet))
					return colorSet;
				return _colorSets[GeneralStyle.XRW_SET_CLASSIC];
			}
		}

		/// <summary>Whether the current style draws flat, single line frames.</summary>
		private static bool IsFlatStyle
		{
			get { return _style == GeneralStyle.XRW_SET_METRO; }
		}

		#endregion

		#region Colours

		/// <summary>The colour of text.</summary>
		public static TColor TextColor { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.TextColor]; } }

		/// <summary>The colour of text on a selection background.</summary>
		public static TColor InverseTextColor { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.InverseTextColor]; } }

		/// <summary>The colour of the text of insensitive widgets.</summary>
		public static TColor InsensitiveTextColor { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.InsensitiveTextColor]; } }

		/// <summary>The dark colour of three-dimensional frames.</summary>
		public static TColor ShadowFrameColorDark { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.ShadowFrameColorDark]; } }

		/// <summary>The dark colour of the frames of insensitive widgets.</summary>
		public static TColor ShadowFrameColorDarkInsensitive { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.ShadowFrameColorDarkInsensitive]; } }

		/// <summary>The light colour of three-dimensional frames.</summary>
		public static TColor ShadowFrameColorLight { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.ShadowFrameColorLight]; } }

		/// <summary>The colour of the outer borders of widgets.</summary>
		public static TColor OuterBorderColor { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.OuterBorderColor]; } }

		/// <summary>The light background colour of static widgets (containers, labels).</summary>
		public static TColor StaticBackgroundColorLight { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.StaticBackgroundColorLight]; } }

		/// <summary>The medium background colour of static widgets (containers, labels).</summary>
		public static TColor StaticBackgroundColorMedium { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.StaticBackgroundColorMedium]; } }

		/// <summary>The dark (plain) background colour of static widgets (containers, labels).</summary>
		public static TColor StaticBackgroundColorDark { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.StaticBackgroundColorDark]; } }

		/// <summary>The background colour of editable widgets (text fields, lists).</summary>
		public static TColor EditableBackgroundColor { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.EditableBackgroundColor]; } }

		/// <summary>The background colour of selected text.</summary>
		public static TColor EditableInverseBackgroundColor { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.EditableInverseBackgroundColor]; } }

		/// <summary>The background colour of insensitive editable widgets.</summary>
		public static TColor EditableInsensitiveBackgroundColor { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.EditableInsensitiveBackgroundColor]; } }

		/// <summary>The colour the caret turns text coloured pixels into (the caret is drawn inverting).</summary>
		public static TColor InverseCaretColor { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.InverseCaretColor]; } }

		/// <summary>The light colour of the background gradient of interactive widgets (buttons).</summary>
		public static TColor InteractiveBackgroundColorLight { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.InteractiveBackgroundColorLight]; } }

		/// <summary>The medium colour of the background gradient of interactive widgets.</summary>
		public static TColor InteractiveBackgroundColorMedium { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.InteractiveBackgroundColorMedium]; } }

		/// <summary>The dark colour of the background gradient of interactive widgets.</summary>
		public static TColor InteractiveBackgroundColorDark { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.InteractiveBackgroundColorDark]; } }

		/// <summary>The light colour of the background gradient of focused interactive widgets.</summary>
		public static TColor InteractiveFocusedBackgroundColorLight { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.InteractiveFocusedBackgroundColorLight]; } }

		/// <summary>The medium colour of the background gradient of focused interactive widgets.</summary>
		public static TColor InteractiveFocusedBackgroundColorMedium { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.InteractiveFocusedBackgroundColorMedium]; } }

		/// <summary>The dark colour of the background gradient of focused interactive widgets.</summary>
		public static TColor InteractiveFocusedBackgroundColorDark { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.InteractiveFocusedBackgroundColorDark]; } }

		/// <summary>The background colour of a selected item of a collection (list, tree).</summary>
		public static TColor CollectionItemSelectedBackgroundColor { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.CollectionItemSelectedBackgroundColor]; } }

		/// <summary>The background colour of a selected item of a focused collection.</summary>
		public static TColor CollectionItemFocusedSelectedBackgroundColor { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.CollectionItemFocusedSelectedBackgroundColor]; } }

		/// <summary>The background colour of tool tips.</summary>
		public static TColor TooltipBackgroundColorDark { get { return ColorSet[XrwGeneralColorSet.IndexOfElements.TooltipBackgroundColorDark]; } }

		#endregion

		#region Frames, borders and spacings

		/// <summary>The frame of interactive widgets (buttons, text fields, scales).</summary>
		public static TFrameTypeExt InteractiveFrameType { get { return IsFlatStyle ? TFrameTypeExt.Flat : TFrameTypeExt.Raised; } }

		/// <summary>The frame width of interactive widgets.</summary>
		public static int InteractiveFrameWidth { get { return IsFlatStyle ? 1 : 2; } }

		/// <summary>The frame of static widgets (containers, labels).</summary>
		public static TFrameType StaticFrameType { get { return IsFlatStyle ? TFrameType.Flat : TFrameType.Chiseled; } }

		/// <summary>The frame width of static widgets.</summary>
		public static int StaticFrameWidth { get { return IsFlatStyle ? 1 : 2; } }

		/// <summary>The frame of the column header cells of grid views.</summary>
		public static TFrameTypeExt GridViewHeaderFrameType { get { return IsFlatStyle ? TFrameTypeExt.Flat : TFrameTypeExt.Raised; } }

		/// <summary>The frame width of the column header cells of grid views.</summary>
		public static int GridViewHeaderFrameWidth { get { return 1; } }

		/// <summary>The border width of the one child of an application shell (its main container).</summary>
		public static int AppShellPrimaryChildBorderWidth { get { return 2; } }

		/// <summary>The border width of the one child of a dialog shell.</summary>
		public static int DlgShellPrimaryChildBorderWidth { get { return 6; } }

		/// <summary>The spacing between the children of the one child of a dialog shell.</summary>
		public static int DlgShellPrimaryChildSpacing { get { return 6; } }

		/// <summary>The longest time in milliseconds between two clicks of a double click.</summary>
		public const int DoubleClickTime = 400;

		#endregion

		#region Graphics

		/// <summary>The stock icons already created, per display.</summary>
		private static readonly Dictionary<IntPtr, Dictionary<X11Graphic.StockIcon, X11Graphic>> _stockGraphics =
			new Dictionary<IntPtr, Dictionary<X11Graphic.StockIcon, X11Graphic>> ();

		/// <summary>
		/// The picture of a stock icon on the indicated display and screen. Every stock icon is
		/// created once per display and shared: the widgets that show it must not dispose it (they
		/// mark it as shared).
		/// </summary>
		/// <param name="display">The display.</param>
		/// <param name="screenNumber">The screen.</param>
		/// <param name="icon">The stock icon.</param>
		/// <returns>The picture, null if it cannot be created.</returns>
		public static X11Graphic GetGraphic (IntPtr display, TInt screenNumber, X11Graphic.StockIcon icon)
		{
			if (display == IntPtr.Zero)
			{
				SimpleLog.LogLine (TraceEventType.Error, "XrwTheme::GetGraphic () No display to create the stock icon " + icon + " on.");
				return null;
			}

			Dictionary<X11Graphic.StockIcon, X11Graphic> graphics;
			if (!_stockGraphics.TryGetValue (display, out graphics))
			{
				graphics = new Dictionary<X11Graphic.StockIcon, X11Graphic> ();
				_stockGraphics.Add (display, graphics);
			}

			X11Graphic graphic;
			if (!graphics.TryGetValue (icon, out graphic))
			{
				try
				{
					graphic = new X11Graphic (display, screenNumber, X11lib.XDefaultDepth (display, screenNumber), icon);
				}
				catch (Exception ex)
				{
					SimpleLog.LogLine (TraceEventType.Error, "XrwTheme::GetGraphic () Unable to create the stock icon " + icon + ": " + ex.Message);
					return null;
				}
				graphics.Add (icon, graphic);
			}
			return graphic;
		}

		/// <summary>
		/// Forget (and dispose) the stock icons of a display, when the display is closed.
		/// </summary>
		/// <param name="display">The display that is closed.</param>
		internal static void ReleaseGraphics (IntPtr display)
		{
			Dictionary<X11Graphic.StockIcon, X11Graphic> graphics;
			if (!_stockGraphics.TryGetValue (display, out graphics))
				return;

			foreach (X11Graphic graphic in graphics.Values)
				graphic.Dispose ();
			_stockGraphics.Remove (display);
		}

		#endregion
	}
}
