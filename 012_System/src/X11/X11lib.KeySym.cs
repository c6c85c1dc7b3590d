using System;

namespace X11
{
	public static partial class X11lib
	{
		/// <summary>
		/// The key symbols (keysymdef.h; C type KeySym, an unsigned long). The Latin-1 symbols
		/// have the value of their character; "XK_lowercase_a" is keysymdef's XK_a and
		/// "XK_lowercase_plus" its XK_plus.
		/// </summary>
		public enum XKeySym : ulong
		{
			NoSymbol = 0x0,
			XK_NONE = 0x0,
			XK_space = 0x20,
			XK_exclam = 0x21,
			XK_quotedbl = 0x22,
			XK_dollar = 0x24,
			XK_percent = 0x25,
			XK_ampersand = 0x26,
			XK_parenleft = 0x28,
			XK_parenright = 0x29,
			XK_asterisk = 0x2a,
			XK_lowercase_plus = 0x2b,
			XK_comma = 0x2c,
			XK_minus = 0x2d,
			XK_slash = 0x2f,
			XK_0 = 0x30,
			XK_1 = 0x31,
			XK_2 = 0x32,
			XK_3 = 0x33,
			XK_4 = 0x34,
			XK_5 = 0x35,
			XK_6 = 0x36,
			XK_7 = 0x37,
			XK_8 = 0x38,
			XK_9 = 0x39,
			XK_equal = 0x3d,
			XK_section = 0xa7,
			XK_lowercase_a = 0x61,
			XK_lowercase_b = 0x62,
			XK_lowercase_c = 0x63,
			XK_lowercase_d = 0x64,
			XK_lowercase_e = 0x65,
			XK_lowercase_f = 0x66,
			XK_lowercase_g = 0x67,
			XK_lowercase_h = 0x68,
			XK_lowercase_i = 0x69,
			XK_lowercase_j = 0x6a,
			XK_lowercase_k = 0x6b,
			XK_lowercase_l = 0x6c,
			XK_lowercase_m = 0x6d,
			XK_lowercase_n = 0x6e,
			XK_lowercase_o = 0x6f,
			XK_lowercase_p = 0x70,
			XK_lowercase_q = 0x71,
			XK_lowercase_r = 0x72,
			XK_lowercase_s = 0x73,
			XK_lowercase_t = 0x74,
			XK_lowercase_u = 0x75,
			XK_lowercase_v = 0x76,
			XK_lowercase_w = 0x77,
			XK_lowercase_x = 0x78,
			XK_lowercase_y = 0x79,
			XK_lowercase_z = 0x7a,
			XK_BackSpace = 0xff08,
			XK_Tab = 0xff09,
			XK_Return = 0xff0d,
			XK_Escape = 0xff1b,
			XK_Home = 0xff50,
			XK_Left = 0xff51,
			XK_Up = 0xff52,
			XK_Right = 0xff53,
			XK_Down = 0xff54,
			XK_End = 0xff57,
			XK_KP_Enter = 0xff8d,
			XK_KP_Multiply = 0xffaa,
			XK_KP_Add = 0xffab,
			XK_KP_Separator = 0xffac,
			XK_KP_Subtract = 0xffad,
			XK_KP_Divide = 0xffaf,
			XK_KP_0 = 0xffb0,
			XK_KP_1 = 0xffb1,
			XK_KP_2 = 0xffb2,
			XK_KP_3 = 0xffb3,
			XK_KP_4 = 0xffb4,
			XK_KP_5 = 0xffb5,
			XK_KP_6 = 0xffb6,
			XK_KP_7 = 0xffb7,
			XK_KP_8 = 0xffb8,
			XK_KP_9 = 0xffb9,
			XK_F1 = 0xffbe,
			XK_F2 = 0xffbf,
			XK_F3 = 0xffc0,
			XK_F4 = 0xffc1,
			XK_F5 = 0xffc2,
			XK_F6 = 0xffc3,
			XK_F7 = 0xffc4,
			XK_F8 = 0xffc5,
			XK_F9 = 0xffc6,
			XK_F10 = 0xffc7,
			XK_F11 = 0xffc8,
			XK_F12 = 0xffc9,
			XK_F13 = 0xffca,
			XK_F14 = 0xffcb,
			XK_F15 = 0xffcc,
			XK_F16 = 0xffcd,
			XK_F17 = 0xffce,
			XK_F18 = 0xffcf,
			XK_F19 = 0xffd0,
			XK_F20 = 0xffd1,
			XK_F21 = 0xffd2,
			XK_F22 = 0xffd3,
			XK_F23 = 0xffd4,
			XK_F24 = 0xffd5,
			XK_Shift_L = 0xffe1,
			XK_Shift_R = 0xffe2,
			XK_Control_L = 0xffe3,
			XK_Control_R = 0xffe4,
			XK_Alt_L = 0xffe9,
			XK_Alt_R = 0xffea,
			XK_Delete = 0xffff
		}

		/// <summary>
		/// The key symbol of the key that types a character (for mnemonics and shortcuts): letters
		/// give the symbol of the unshifted (lower case) letter, the other Latin-1 characters the
		/// symbol of the same value, other characters their Unicode key symbol (0x01000000 + code
		/// point). Control characters give NoSymbol.
		/// </summary>
		/// <param name="character">The character.</param>
		/// <returns>The key symbol, or NoSymbol.</returns>
		public static XKeySym ToXKeySym (this char character)
		{
			if (char.IsControl (character))
				return XKeySym.NoSymbol;

			char lower = char.ToLowerInvariant (character);
			if (lower <= '\u00FF')
				return (XKeySym)lower;
			return (XKeySym)(0x01000000UL + lower);
		}

		/// <summary>The key symbol of the key that types a character; see <see cref="ToXKeySym"/>.</summary>
		/// <param name="character">The character.</param>
		/// <returns>The key symbol, or NoSymbol.</returns>
		public static XKeySym XToKeySym (char character)
		{
			return ToXKeySym (character);
		}
	}
}
