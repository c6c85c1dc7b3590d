using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using X11;
using XrwXAML;

using Mathematics;

namespace Xrw
{
	/// <summary>
	/// A figure made of path figures (contours of lines, arcs and curves). It is drawn into its
	/// intended bounds: its rendered geometry is its outline in the unit interval (the bounds of
	/// the defining geometry mapped to 0..1), which the drawing maps into the intended bounds. The
	/// intended bounds are the bounds of the defining geometry, as far as they are not set.
	/// </summary>
	public class XrwPathFigureCollection : XrwFigure
	{
		#region Fields

		/// <summary>The outline in the unit interval, rebuilt while its hash differs from <see cref="RenderedGeometryHash"/>.</summary>
		protected XrwFigureGeometry _renderedGeometryCache = null;
		private int _renderedGeometryHashCache = 0;

		/// <summary>The intended bounds; a NaN part is taken from the bounds of the defining geometry.</summary>
		protected double _intendedX = Double.NaN;
		protected double _intendedY = Double.NaN;
		protected double _intendedWidth = Double.NaN;
		protected double _intendedHeight = Double.NaN;

		/// <summary>The rule that decides which areas of a self-overlapping outline are filled.</summary>
		protected X11lib.XGCFillRule _fillRule = X11lib.XGCFillRule.EvenOddRule;

		#endregion Fields

		#region Construction

		/// <summary>
		/// Create an empty path figure collection; contours are added to <see cref="Figures"/>.
		/// </summary>
		public XrwPathFigureCollection ()
		{
			_geometryTransform = new MatrixTransform ();
			_renderTransform = new MatrixTransform ();
			_geometry = new XrwPathFigureCollectionGeometry ();
		}

		#endregion Construction

		#region Properties

		/// <summary>The contours (path figures) of the defining geometry.</summary>
		public PathFigureCollection Figures
		{
			get { return (_geometry as XrwPathFigureCollectionGeometry).Figures; }
		}

		public override Brush Fill
		{
			get { return _fill; }
			set { _fill = value; }
		}

		/// <summary>The rule that decides which areas of a self-overlapping outline are filled.</summary>
		public X11lib.XGCFillRule FillRule
		{
			get { return _fillRule; }
			set { _fillRule = value; }
		}

		/// <summary>
		/// The area the outline is drawn into. The parts not set are those of the bounds of the
		/// defining geometry (a geometry without points gives (0, 0, 0, 0)).
		/// </summary>
		public Rect IntendedBounds
		{
			get
			{
				Rect bounds = _geometry.Bounds;
				if (bounds.IsEmpty)
					bounds = new Rect (0, 0, 0, 0);
				return new Rect (Double.IsNaN (_intendedX) ? bounds.X : _intendedX,
				                 Double.IsNaN (_intendedY) ? bounds.Y : _intendedY,
				                 Double.IsNaN (_intendedWidth) ? bounds.Width : _intendedWidth,
				                 Double.IsNaN (_intendedHeight) ? bounds.Height : _intendedHeight);
			}
			set
			{
				_intendedX = value.X;
				_intendedY = value.Y;
				_intendedWidth = value.Width;
				_intendedHeight = value.Height;
			}
		}

		/// <summary>The width of the area the outline is drawn into.</summary>
		public double IntendedWidth
		{
			get { return IntendedBounds.Width; }
			set { _intendedWidth = value; }
		}

		/// <summary>The height of the area the outline is drawn into.</summary>
		public double IntendedHeight
		{
			get { return IntendedBounds.Height; }
			set { _intendedHeight = value; }
		}

		/// <summary>The width of the figure (of its intended bounds).</summary>
		public override double Width
		{
			get { return IntendedWidth; }
			set { IntendedWidth = value; }
		}

		/// <summary>The height of the figure (of its intended bounds).</summary>
		public override double Height
		{
			get { return IntendedHeight; }
			set { IntendedHeight = value; }
		}

		/// <summary>The bounds of the defining geometry (neither transformed nor mapped into the intended bounds).</summary>
		public override Rect GeometryBounds
		{
			get { return _geometry.Bounds; }
		}

		/// <summary>The hash of the contours the rendered geometry is made from.</summary>
		public override int RenderedGeometryHash
		{
			get { return (_geometry != null ? _geometry.GetHashCode () : 0); }
		}

		/// <summary>
		/// The outline in the unit interval: the flattened contours with the bounds of the
		/// defining geometry mapped to 0..1 (an extent of 0 maps to 0). The drawing maps it into the
		/// intended bounds and applies the transforms.
		/// </summary>
		public override XrwFigureGeometry RenderedGeometryCache
		{
			get
			{
				XrwPathFigureCollectionGeometry definingGeometry = DefiningGeometry as XrwPathFigureCollectionGeometry;
				if (definingGeometry == null)
					return null;

				int hash = RenderedGeometryHash;
				if (_renderedGeometryHashCache == hash && _renderedGeometryCache != null)
					return _renderedGeometryCache;
				_renderedGeometryHashCache = hash;

				Point[] points = definingGeometry.FlattenedPathGeometryInterpolationPoints (0.25);
				Rect bounds = (points.Length > 0 ? Rect.FromBounds (points) : new Rect (0, 0, 0, 0));
				for (int i = 0; i < points.Length; ++i)
				{
					points[i] = new Point (bounds.Width > 0 ? (points[i].X - bounds.X) / bounds.Width : 0.0,
					                       bounds.Height > 0 ? (points[i].Y - bounds.Y) / bounds.Height : 0.0);
				}

				_renderedGeometryCache = PolyLineGeometry (points);
				return _renderedGeometryCache;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Scale the intended bounds to a new size (they keep their position).
		/// </summary>
		/// <param name="newSize">The new size.</param>
		public override void ResizeTo (Size newSize)
		{
			IntendedWidth = newSize.Width;
			IntendedHeight = newSize.Height;
		}

		/// <summary>
		/// Draw the figure into a pixmap (e.g. the tile of a drawing brush): the outline is moved by
		/// the drawing offset and then scaled by the drawing scale.
		/// </summary>
		/// <param name="pixmapPaintEventArgs">The graphics of the pixmap and the area to draw into.</param>
		/// <param name="drawingOffset">The offset the figure is moved by.</param>
		/// <param name="drawingScale">The factors the figure is scaled by.</param>
		public override void XrwDrawToPixmap (X11PaintEventArgs pixmapPaintEventArgs, Point drawingOffset, Point drawingScale)
		{
			DrawFlattenedOutline (this, pixmapPaintEventArgs, this, StrokeOf (this), _fillRule, drawingOffset, drawingScale);
		}

		public override void Redraw (X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			DrawFlattenedOutline (this, paintEventArgs, wrapper, StrokeOf (this), _fillRule, new Point (0, 0), new Point (1, 1));
		}

		/// <summary>A geometry of one contour without a start point: a polyline through the points.</summary>
		/// <param name="points">The points of the polyline.</param>
		internal static XrwPathFigureCollectionGeometry PolyLineGeometry (Point[] points)
		{
			XrwPathFigureCollectionGeometry geometry = new XrwPathFigureCollectionGeometry ();
			X11PathFigure contour = new X11PathFigure ();
			contour.Start = new Point (Double.NaN, Double.NaN);
			contour.Segments.Add (new X11PolyLinePathSegment (points));
			geometry.Figures.Add (contour);
			return geometry;
		}

		/// <summary>The stroke brush a figure of the XAML layer has, null for other figures.</summary>
		private static Brush StrokeOf (XrwPathFigureCollection figure)
		{
			return (figure is XrwPathFigureCollectionForXaml ? (figure as XrwPathFigureCollectionForXaml).Stroke : null);
		}

		/// <summary>
		/// Draw a figure from its flattened outline (see <see cref="XrwFigure.DrawGeometryPathFlattenedInterpolationPoints"/>):
		/// fill it with the fill brush (a selection trigger of the wrapper may replace it) and stroke
		/// it. The stroke colour is that of a solid stroke brush, else the pen colour unless it is
		/// transparent; a selected figure strokes in the selection colour. The outline is moved by
		/// the offset, scaled by the scale, and then moved to the clip area within the margin.
		/// </summary>
		/// <param name="figure">The figure to draw.</param>
		/// <param name="paintEventArgs">The graphics and the area to draw into.</param>
		/// <param name="wrapper">The wrapper the figure is drawn for (its XAML triggers apply).</param>
		/// <param name="stroke">The stroke brush of a figure of the XAML layer, or null.</param>
		/// <param name="fillRule">The fill rule for self-overlapping outlines.</param>
		/// <param name="offset">The offset the outline is moved by first.</param>
		/// <param name="scale">The factors the outline is scaled by then.</param>
		internal static void DrawFlattenedOutline (XrwFigure figure, X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper,
		                                           Brush stroke, X11lib.XGCFillRule fillRule, Point offset, Point scale)
		{
			X11Surface surface = paintEventArgs.Graphics.NativeSurface;
			IntPtr gc = paintEventArgs.Graphics.NativeGC;

			X11BrushInfo fillInfo = (figure.Fill != null ? figure.Fill.X11BrushInfo : null);
			ApplyTriggers (wrapper as XrwICompositeChildXamlWrapper, ref fillInfo);

			bool drawOutline = false;
			TColor outlineColor = new TColor ();
			if (stroke is SolidColorBrush)
			{
				outlineColor = (stroke as SolidColorBrush).Color.TColor;
				drawOutline = true;
			}
			else if (figure.StrokeColor.ARGB != TColor.Transparent.ARGB)
			{
				outlineColor = figure.StrokeColor;
				drawOutline = true;
			}
			if (figure.Selected)
			{
				outlineColor = _strokeColorSelected;
				drawOutline = true;
			}
			if (drawOutline && !outlineColor.IsPixelInitialized)
				outlineColor = surface.AllocateClosestColor (outlineColor);

			if (!drawOutline)
			{
				surface.SetLineAttributes (gc, 0, X11lib.XGCLineStyle.LineSolid, X11lib.XGCCapStyle.CapNotLast, X11lib.XGCJoinStyle.JoinMiter);
			}
			else if (figure.StrokeDashArray == null || figure.StrokeDashArray.Length == 0)
			{
				// X11 has one cap style per GC: the start cap applies.
				surface.SetLineAttributes (gc, (int)(figure.StrokeThickness + 0.5), X11lib.XGCLineStyle.LineSolid,
				                           figure.StrokeStartLineCap, figure.StrokeLineJoin);
			}
			else
			{
				// X11 has one dash length per GC: the first dash entry applies.
				surface.SetLineAttributes (gc, (int)(figure.StrokeThickness + 0.5), X11lib.XGCLineStyle.LineOnOffDash,
				                           X11lib.XGCCapStyle.CapButt, figure.StrokeLineJoin);
				surface.SetDashAttributes (gc, (int)(figure.StrokeDashOffset + 0.5),
				                           (int)(figure.StrokeThickness + figure.StrokeDashArray[0] * 2 + 0.5));
			}

			Point[] points = figure.DrawGeometryPathFlattenedInterpolationPoints (0.25);
			if (points == null || points.Length == 0)
				return;

			double left = paintEventArgs.ClipRectangle.X + Math.Max (0, figure.Margin.Left);
			double top = paintEventArgs.ClipRectangle.Y + Math.Max (0, figure.Margin.Top);
			for (int i = 0; i < points.Length; ++i)
				points[i] = new Point ((points[i].X + offset.X) * scale.X + left, (points[i].Y + offset.Y) * scale.Y + top);

			if (fillInfo != null)
			{
				Rect fillBounds = figure.GetDrawBounds (points, null);
				if (fillInfo.Type == X11BrushInfo.BrushType.Image)
				{
					X11ImageBrushInfo imageInfo = fillInfo as X11ImageBrushInfo;
					if (imageInfo.TileGraphic == null)
						imageInfo.InitTilePixmap (surface.Display, surface.ScreenNumber, surface.Colormap, surface.Depth);
					imageInfo.MappingOffset = new Vector (fillBounds.Left, fillBounds.Top);
					imageInfo.TileRotation = (figure.IRenderTransform != null ? figure.IRenderTransform.RotationAngleRadiants () : 0.0);
				}
				else if (fillInfo.Type == X11BrushInfo.BrushType.Drawing)
				{
					(fillInfo as X11DrawingBrushInfo).MappingBounds = fillBounds;
				}
				else if (fillInfo.Type == X11BrushInfo.BrushType.LinearGradient)
				{
					(fillInfo as X11LinearGradientBrushInfo).MappingBounds = fillBounds;
				}
				else if (fillInfo.Type == X11BrushInfo.BrushType.RadialGradient)
				{
					(fillInfo as X11RadialGradientBrushInfo).MappingBounds = fillBounds;
				}

				X11lib.XSetFillRule (surface.Display, gc, fillRule);
				if (drawOutline)
					surface.FillAndDrawPolygon (gc, points, X11lib.XPolygonShape.Complex, outlineColor, fillInfo);
				else
					surface.FillPolygon (gc, points, X11lib.XPolygonShape.Complex, fillInfo, true);
				X11lib.XSetFillRule (surface.Display, gc, X11lib.XGCFillRule.EvenOddRule);
			}
			else if (drawOutline)
			{
				surface.DrawLines (gc, points, X11lib.XCoordinateMode.CoordModeOrigin, outlineColor);
			}
		}

		public override String ToString ()
		{
			return ToString (null, null);
		}

		public override String ToString (IFormatProvider provider)
		{
			return ToString (null, provider);
		}

		public override String ToString (String format, IFormatProvider provider)
		{
			if (String.IsNullOrEmpty (format))
				format = "{0}:{{Geometry:{{{1}}}}}";
			return String.Format (provider, format, GetType ().FullName, DefiningGeometry.ToString (provider));
		}

		#endregion Methods

		#region Local classes

		/// <summary>
		/// The geometry of a path figure collection: its contours. A contour starts at its start
		/// point, unless that is NaN or its first segment brings its own start (a move or an arc,
		/// which a line joins to the point before it).
		/// </summary>
		public class XrwPathFigureCollectionGeometry : XrwFigureGeometry
		{
			protected PathFigureCollection _figures = new PathFigureCollection ();

			public XrwPathFigureCollectionGeometry ()
			{
			}

			/// <summary>The contours.</summary>
			public PathFigureCollection Figures
			{
				get { return _figures; }
			}

			/// <summary>The bounds of the flattened contours (<see cref="Rect.Empty"/> without points).</summary>
			public override Rect Bounds
			{
				get
				{
					Point[] points = FlattenedPathGeometryInterpolationPoints (0.25);
					return (points.Length > 0 ? Rect.FromBounds (points) : Rect.Empty);
				}
			}

			/// <summary>
			/// The points of a polyline along all contours, one after the other (a new array on every
			/// call).
			/// </summary>
			/// <param name="tolerance">The largest distance of the polyline from curved segments.</param>
			public override Point[] FlattenedPathGeometryInterpolationPoints (double tolerance)
			{
				if (tolerance < 0.000001)
					tolerance = 0.000001;

				List<Point> result = new List<Point> ();
				foreach (IPathFigure figure in _figures)
				{
					Point current = figure.Start;
					bool ownStart = (figure.Segments.Count > 0 &&
					                 (figure.Segments[0] is IMoveToPathSegment || figure.Segments[0] is IArcPathSegment));
					if (!current.IsNaN () && !ownStart)
						result.Add (current);

					foreach (IPathSegment segment in figure.Segments)
					{
						if (segment is IMoveToPathSegment)
						{
							current = (segment as IMoveToPathSegment).Point;
							result.Add (current);
						}
						else if (segment is ILineToPathSegment)
						{
							current = (segment as ILineToPathSegment).End;
							result.Add (current);
						}
						else if (segment is IArcPathSegment)
						{
							// The arc's angles run counterclockwise from 3 o'clock, those of
							// ArcCurve2D from 6 o'clock.
							IArcPathSegment arc = segment as IArcPathSegment;
							Point center = arc.Center ();
							double startAngle = Math.PI * (90.0 + arc.StartAngle) / 180.0;
							double endAngle = Math.PI * (90.0 + arc.StartAngle + arc.RotationAngle) / 180.0;
							int count = ArcCurve2D.CalculateNumberOfResultPoints (center.X, center.Y, arc.Size.Width, arc.Size.Height, startAngle, endAngle, false);
							Point[] arcPoints = new Point[count];
							ArcCurve2D.CalculateInterpolationPoints (center.X, center.Y, arc.Size.Width, arc.Size.Height, startAngle, endAngle, false, count, arcPoints);
							result.AddRange (arcPoints);
							current = arcPoints[count - 1];
						}
						else if (segment is IPolyLinePathSegment)
						{
							List<Point> pointList = (segment as IPolyLinePathSegment).PointList;
							if (pointList.Count == 0)
								continue;
							result.AddRange (pointList);
							if (segment is X11PolyLinePathSegment && (segment as X11PolyLinePathSegment).Closed)
								result.Add (pointList[0]);
							current = result[result.Count - 1];
						}
						else if (segment is ICubicBezierPathSegment || segment is IQuadraticBezierPathSegment)
						{
							Point[] curvePoints = (segment is ICubicBezierPathSegment
							                       ? (segment as ICubicBezierPathSegment).FlattenedPathGeometryInterpolationPoints (current, tolerance)
							                       : (segment as IQuadraticBezierPathSegment).FlattenedPathGeometryInterpolationPoints (current, tolerance));
							// The first point is the current point, which is already there.
							for (int i = 1; i < curvePoints.Length; ++i)
								result.Add (curvePoints[i]);
							current = curvePoints[curvePoints.Length - 1];
						}
					}
				}
				return result.ToArray ();
			}

			/// <summary>
			/// A hash of the contours' content (start points and segments), so that a changed contour
			/// changes the hash.
			/// </summary>
			public override int GetHashCode ()
			{
				int hash = 17;
				foreach (IPathFigure figure in _figures)
				{
					hash = hash * 31 + figure.Start.GetHashCode ();
					foreach (IPathSegment segment in figure.Segments)
						hash = hash * 31 + segment.ToString (CultureInfo.InvariantCulture).GetHashCode ();
				}
				return hash;
			}

			public override String ToString ()
			{
				return ToString (null, null);
			}

			public override String ToString (IFormatProvider provider)
			{
				return ToString (null, provider);
			}

			public override String ToString (String format, IFormatProvider provider)
			{
				if (String.IsNullOrEmpty (format))
					format = "{0}:{{{1}}}";

				string content = "";
				foreach (IPathFigure figure in _figures)
				{
					if (figure is IFormattable)
					{
						content += " " + (figure as IFormattable).ToString (null, provider);
						continue;
					}
					string segments = "";
					foreach (IPathSegment segment in figure.Segments)
						segments += " " + segment.ToString (provider);
					content += " " + figure.GetType ().FullName + ":{Start:{" + figure.Start.ToString (provider) + "} Segments:{" + segments.Trim () + "}}";
				}
				return String.Format (provider, format, GetType ().FullName, (content.Length > 0 ? content.Trim () : "Empty"));
			}
		}

		#endregion Local classes
	}
}
