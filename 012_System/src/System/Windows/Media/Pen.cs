using System;
using System.Windows.Media.Animation;

namespace System.Windows.Media
{
	/// <summary>
	/// Describes how an outline is drawn: with which brush, how thick and how the lines join.
	/// </summary>
	public sealed class Pen : Animatable
	{
		/// <summary>
		/// The brush of the outline.
		/// </summary>
		private Brush _brush;

		/// <summary>
		/// The thickness of the outline.
		/// </summary>
		private double _thickness = 1.0;

		/// <summary>
		/// The join of the lines of the outline.
		/// </summary>
		private PenLineJoin _lineJoin = PenLineJoin.Miter;

		/// <summary>
		/// Initializes a new instance of the <see cref="Pen"/> class: one unit thick, without brush.
		/// </summary>
		public Pen ()
		{
		}

		/// <summary>
		/// Gets or sets the brush of the outline; without brush nothing is drawn.
		/// </summary>
		public Brush Brush
		{
			get { return _brush; }
			set { _brush = value; }
		}

		/// <summary>
		/// Gets or sets the thickness of the outline; half of it lies outside the outlined geometry.
		/// </summary>
		public double Thickness
		{
			get { return _thickness; }
			set { _thickness = value; }
		}

		/// <summary>
		/// Gets or sets the join of the lines of the outline.
		/// </summary>
		public PenLineJoin LineJoin
		{
			get { return _lineJoin; }
			set { _lineJoin = value; }
		}
	}
}
