using System;
using System.ComponentModel;
using System.Windows.Media.Animation;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// The base of the brushes that paint an area. Each brush hands its X11 brush info to the Xrw
	/// figures and widgets, which fill with it.
	/// </summary>
	[TypeConverter (typeof (BrushConverter))]
	public abstract class Brush : Animatable, IFormattable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Brush"/> class.
		/// </summary>
		protected Brush ()
		{
		}

		/// <summary>
		/// Gets the X11 brush info the figures and widgets fill with.
		/// </summary>
		public abstract X11BrushInfo X11BrushInfo { get; }

		/// <summary>
		/// Gets the kind of fill: solid colour, gradient, image or drawing.
		/// </summary>
		public X11BrushInfo.BrushType Type
		{
			get { return X11BrushInfo.Type; }
		}

		/// <summary>
		/// A brush is its X11 brush info where the panels take one (e.g. 'grid.Background = new
		/// SolidColorBrush (...)').
		/// </summary>
		public static implicit operator X11BrushInfo (Brush brush)
		{
			return (brush != null ? brush.X11BrushInfo : null);
		}

		/// <summary>
		/// Returns the brush as text.
		/// </summary>
		public override string ToString ()
		{
			return ToString (null, null);
		}

		/// <summary>
		/// Returns the brush as text, with numbers formatted by a format provider.
		/// </summary>
		/// <param name="provider">The format provider, or null.</param>
		public virtual string ToString (IFormatProvider provider)
		{
			return ToString (null, provider);
		}

		/// <summary>
		/// Returns the brush as text: the type name and the colour of its brush info, e.g.
		/// "System.Windows.Media.SolidColorBrush:{#FF00FF00}".
		/// </summary>
		/// <param name="format">A composite format ({0} type name, {1} colour), or null.</param>
		/// <param name="provider">The format provider, or null.</param>
		public virtual string ToString (string format, IFormatProvider provider)
		{
			if (string.IsNullOrEmpty (format))
				format = "{0}:{{{1}}}";
			X11BrushInfo info = X11BrushInfo;
			return string.Format (provider, format, GetType ().FullName, info != null ? Color.FromTColor (info.MedianColor).ToString (provider) : "Empty");
		}
	}
}
