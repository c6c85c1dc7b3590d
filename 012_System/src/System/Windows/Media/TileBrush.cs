using System;

namespace System.Windows.Media
{
	/// <summary>
	/// The base of the brushes that paint with a tile: an image or a drawing. The tile fills
	/// <see cref="Viewport"/> (relative to the filled area: (0,0,1,1) is the whole area) and is
	/// repeated over the area as <see cref="TileMode"/> says.
	/// </summary>
	public abstract class TileBrush : Brush
	{
		/// <summary>
		/// The area of the first tile, relative to the filled area.
		/// </summary>
		private Rect _viewport = new Rect (0, 0, 1, 1);

		/// <summary>
		/// How the tile is repeated.
		/// </summary>
		private TileMode _tileMode = TileMode.None;

		/// <summary>
		/// Initializes a new instance of the <see cref="TileBrush"/> class.
		/// </summary>
		protected TileBrush ()
		{
		}

		/// <summary>
		/// Gets or sets the area of the first tile, relative to the filled area.
		/// </summary>
		public Rect Viewport
		{
			get { return _viewport; }
			set { _viewport = value; }
		}

		/// <summary>
		/// Gets or sets how the tile is repeated over the filled area.
		/// </summary>
		public TileMode TileMode
		{
			get { return _tileMode; }
			set { _tileMode = value; }
		}
	}
}
