using System;
using System.Windows.Media.Animation;
using X11;

namespace System.Windows.Media
{
	/// <summary>
	/// The base of the segments of a path figure. A segment lies over an X11 path segment, which
	/// holds its points.
	/// </summary>
	public abstract class PathSegment : Animatable, IPathSegment, IFormattable
	{
		/// <summary>
		/// Identifies the <see cref="IsStroked"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsStrokedProperty =
			DependencyProperty.Register ("IsStroked", typeof (bool), typeof (PathSegment), new FrameworkPropertyMetadata (true, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// The X11 segment the segment lies over.
		/// </summary>
		protected X11PathSegment _underlayingSegment;

		/// <summary>
		/// Initializes a new instance of the <see cref="PathSegment"/> class.
		/// </summary>
		protected PathSegment ()
		{
		}

		/// <summary>
		/// Gets or sets whether the segment is drawn; a segment that is not stroked only moves the
		/// current point.
		/// </summary>
		public bool IsStroked
		{
			get { return (bool)GetValue (IsStrokedProperty); }
			set { SetValue (IsStrokedProperty, value); }
		}

		/// <summary>
		/// Returns the segment in the path markup syntax, e.g. "L 10,20".
		/// </summary>
		public abstract string MarkupToken ();

		public override string ToString ()
		{
			return ToString (null, null);
		}

		/// <summary>
		/// Returns the segment as text, with numbers formatted by a format provider.
		/// </summary>
		public virtual string ToString (IFormatProvider provider)
		{
			return ToString (null, provider);
		}

		/// <summary>
		/// Returns the segment as text, in the form its TryParse reads.
		/// </summary>
		public abstract string ToString (string format, IFormatProvider provider);
	}
}
