using System;
using System.Runtime.InteropServices;

namespace X11
{
	/// <summary>
	/// The functions of libcairo (cairo.h, cairo-xlib.h) that the shader pipes of the XAML side
	/// draw with.
	/// </summary>
	public static class CairoLib
	{
		#region Constants, enums and structures

		public const string LIBRARY = "libcairo.so.2";

		/// <summary>What a surface holds (cairo_content_t).</summary>
		public enum CairoContent : int
		{
			ColorAlpha = 0x3000
		}

		/// <summary>The slants of the toy font faces (cairo_font_slant_t).</summary>
		public enum CairoFontSlant : int
		{
			Normal = 0,
			Italic = 1,
			Oblique = 2
		}

		/// <summary>The weights of the toy font faces (cairo_font_weight_t).</summary>
		public enum CairoFontWeight : int
		{
			Normal = 0,
			Bold = 1
		}

		/// <summary>An affine transformation (cairo_matrix_t): x' = xx * x + xy * y + x0, y' = yx * x + yy * y + y0.</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct CairoMatrix
		{
			public double xx;
			public double yx;
			public double xy;
			public double yy;
			public double x0;
			public double y0;
		}

		/// <summary>The metrics of a font (cairo_font_extents_t).</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct CairoFontExtents
		{
			public double ascent;
			public double descent;
			public double height;
			public double max_x_advance;
			public double max_y_advance;
		}

		/// <summary>The metrics of a text (cairo_text_extents_t).</summary>
		[StructLayout (LayoutKind.Sequential)]
		public struct CairoTextExtents
		{
			public double x_bearing;
			public double y_bearing;
			public double width;
			public double height;
			public double x_advance;
			public double y_advance;
		}

		#endregion Constants, enums and structures

		#region Surfaces and contexts

		/// <summary>Create a surface that draws on an X drawable of the given visual and size.</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr cairo_xlib_surface_create (IntPtr display, IntPtr drawable, IntPtr visual, int width, int height);

		/// <summary>Create a surface that records what is drawn on it; extents IntPtr.Zero for an unbounded one.</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr cairo_recording_surface_create (CairoContent content, IntPtr extents);

		/// <summary>The bounding box of everything drawn on a recording surface.</summary>
		[DllImport (LIBRARY)]
		public static extern void cairo_recording_surface_ink_extents (IntPtr surface, out double x0, out double y0, out double width, out double height);

		[DllImport (LIBRARY)]
		public static extern void cairo_surface_flush (IntPtr surface);

		[DllImport (LIBRARY)]
		public static extern void cairo_surface_destroy (IntPtr surface);

		[DllImport (LIBRARY)]
		public static extern IntPtr cairo_create (IntPtr target);

		[DllImport (LIBRARY)]
		public static extern void cairo_destroy (IntPtr cr);

		[DllImport (LIBRARY)]
		public static extern void cairo_save (IntPtr cr);

		[DllImport (LIBRARY)]
		public static extern void cairo_restore (IntPtr cr);

		[DllImport (LIBRARY)]
		public static extern void cairo_translate (IntPtr cr, double tx, double ty);

		#endregion Surfaces and contexts

		#region Paths and drawing

		[DllImport (LIBRARY)]
		public static extern void cairo_new_path (IntPtr cr);

		[DllImport (LIBRARY)]
		public static extern void cairo_rectangle (IntPtr cr, double x, double y, double width, double height);

		[DllImport (LIBRARY)]
		public static extern void cairo_move_to (IntPtr cr, double x, double y);

		[DllImport (LIBRARY)]
		public static extern void cairo_line_to (IntPtr cr, double x, double y);

		[DllImport (LIBRARY)]
		public static extern void cairo_set_line_width (IntPtr cr, double width);

		/// <summary>Fill the current path with the source and clear the path.</summary>
		[DllImport (LIBRARY)]
		public static extern void cairo_fill (IntPtr cr);

		/// <summary>Stroke the current path with the source and the line width, and clear the path.</summary>
		[DllImport (LIBRARY)]
		public static extern void cairo_stroke (IntPtr cr);

		#endregion Paths and drawing

		#region Sources and patterns

		/// <summary>Set the source to a colour; the channels are 0..1.</summary>
		[DllImport (LIBRARY)]
		public static extern void cairo_set_source_rgba (IntPtr cr, double red, double green, double blue, double alpha);

		[DllImport (LIBRARY)]
		public static extern void cairo_set_source (IntPtr cr, IntPtr pattern);

		[DllImport (LIBRARY)]
		public static extern IntPtr cairo_pattern_create_linear (double x0, double y0, double x1, double y1);

		/// <summary>Create a gradient from the circle (cx0, cy0, radius0), offset 0, to the circle (cx1, cy1, radius1), offset 1.</summary>
		[DllImport (LIBRARY)]
		public static extern IntPtr cairo_pattern_create_radial (double cx0, double cy0, double radius0, double cx1, double cy1, double radius1);

		[DllImport (LIBRARY)]
		public static extern void cairo_pattern_add_color_stop_rgba (IntPtr pattern, double offset, double red, double green, double blue, double alpha);

		/// <summary>Set the transformation from user space to pattern space.</summary>
		[DllImport (LIBRARY)]
		public static extern void cairo_pattern_set_matrix (IntPtr pattern, ref CairoMatrix matrix);

		[DllImport (LIBRARY)]
		public static extern void cairo_pattern_destroy (IntPtr pattern);

		#endregion Sources and patterns

		#region Toy text

		[DllImport (LIBRARY)]
		public static extern void cairo_select_font_face (IntPtr cr, [MarshalAs (UnmanagedType.LPUTF8Str)] string family,
		                                                  CairoFontSlant slant, CairoFontWeight weight);

		[DllImport (LIBRARY)]
		public static extern void cairo_set_font_size (IntPtr cr, double size);

		[DllImport (LIBRARY)]
		public static extern void cairo_font_extents (IntPtr cr, out CairoFontExtents extents);

		[DllImport (LIBRARY)]
		public static extern void cairo_text_extents (IntPtr cr, [MarshalAs (UnmanagedType.LPUTF8Str)] string utf8, out CairoTextExtents extents);

		/// <summary>Draw a text with its baseline starting at the current point.</summary>
		[DllImport (LIBRARY)]
		public static extern void cairo_show_text (IntPtr cr, [MarshalAs (UnmanagedType.LPUTF8Str)] string utf8);

		#endregion Toy text
	}
}
