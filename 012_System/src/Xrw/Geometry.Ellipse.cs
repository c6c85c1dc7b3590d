using System;
using System.Windows;
using System.Windows.Media;
using X11;
using XrwXAML;

using UInt64 = System.UInt64;

using Mathematics;

namespace Xrw
{
    /// <summary>
    /// This enqapsulates the geometry and render characteristics of an ellipse figure object.
    /// </summary>
    public class XrwEllipseFigure : XrwFigure
    {
        // Temporary caches of only partially modified/buffered objects that can be re-used if sufficient:
        protected XrwPathFigureCollection.XrwPathFigureCollectionGeometry _drawPathGeometryBuffer = null; // The set of polygon segments to draw the figure, matching a certain hash (so expensive geometry calculations can be skipped)
        /// <summary>
        /// Only the field pair matters: a cached path geometry is reused only while this hash still
        /// matches the hash computed from the current geometry, render transform and position
        /// constraints.
        /// </summary>
        protected int _drawPathGeometryHashBuffer = 0;                                                    // The current hash of the buffered geometry information

        /// <summary>
        /// Compared with RenderedGeometryHash on each read of RenderedGeometryCache; zero together
        /// with a null cache means nothing has been built yet.
        /// </summary>
        private int _renderedGeometryHashCache = 0;        // The current hash of the geometry information used to create the 'RenderedGeometryCache'
        protected XrwFigure.XrwFigureGeometry _renderedGeometryCache = null; // The matrix transformed version of the encapsulated '_geometry'

        #region Inits / Refs / Disposal

        /// <summary>
        /// The default constructor.
        /// </summary>
        public XrwEllipseFigure()
        {
            // Must run before any geometry property is touched, because every property casts
            // '_geometry' to XrwEllipseFigureGeometry and would fail on a null geometry.
            InitializeEllipseFigureResources();
        }

        /// <summary>
        /// This constructor takes initial center point and radius parameters for the ellipse.
        /// </summary>
        /// <param name="centerX">The X location of the center point of the ellipse.</param>
        /// <param name="centerY">The Y location of the center point of the ellipse</param>
        /// <param name="radiusX">The horizontal radius span of the ellipse.</param>
        /// <param name="radiusY">The vertical radius span of the ellipse.</param>
        public XrwEllipseFigure(double centerX, double centerY, double radiusX, double radiusY)
        {
            // Creates the geometry first so the center and radius assignments below have an object
            // to write into.
            InitializeEllipseFigureResources();

            ((_geometry as XrwEllipseFigureGeometry)).CenterPoint = new Point(centerX, centerY);
            ((_geometry as XrwEllipseFigureGeometry)).RadiusX = radiusX;
            ((_geometry as XrwEllipseFigureGeometry)).RadiusY = radiusY;
        }

        /// <summary>
        /// This constructor takes an initial bounding box-rect for the ellipse figure.
        /// </summary>
        /// <param name="box">The initial bounding rect-box for the ellipse geometry.</param>
        public XrwEllipseFigure(Rect box)
        {
            // The box is turned into a center and half-extents, so a box at (10,20) of size 40x30
            // gives center (30,35), RadiusX 20 and RadiusY 15.
            InitializeEllipseFigureResources();

            ((_geometry as XrwEllipseFigureGeometry)).CenterPoint = new Point(box.X + (box.Width / 2), box.Y + (box.Height / 2));
            ((_geometry as XrwEllipseFigureGeometry)).RadiusX = box.Width / 2;
            ((_geometry as XrwEllipseFigureGeometry)).RadiusY = box.Height / 2;
        }

        /// <summary>
        /// Derived classes may override this, but an override must still assign an
        /// XrwEllipseFigureGeometry to '_geometry', or every ellipse property cast yields null.
        /// </summary>
        protected virtual void InitializeEllipseFigureResources()
        {
            _geometryTransform = new MatrixTransform();
            _renderTransform = new MatrixTransform();
            _geometry = new XrwEllipseFigureGeometry();
        }

        public override void Dispose()
        {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Verbose, GetType().Name + "::Dispose ()");

            // Dispose always passes true here so the parent's managed resources are released too;
            // the finalizer is then suppressed because nothing is left to clean up.
            DisposeByParent(true);
            GC.SuppressFinalize(this);
        }

        protected override void DisposeByParent(bool disposing)
        {
            // The '_disposed' flag makes repeated disposal a no-op, so the parent chain is
            // released only once.
            if (!_disposed)
            {
                if (disposing)
                {
                }

                // fully dispose the parent object
                base.DisposeByParent(true);

                // Set only after the base disposal returns, so an exception there leaves the
                // object open to another disposal attempt.
                _disposed = true;
            }
        }

        #endregion Inits / Refs / Disposal

        #region Interface: XrwFigure

        /// <summary>
        /// This provides the current bounding rectangle of the figure object.
        /// </summary>
        public override Rect GeometryBounds
        {
            get 
            {
                return ((_geometry as XrwEllipseFigureGeometry) as XrwFigureGeometry).Bounds;
            }// end get
        }// end property 'Rect'

        /// <summary>
        /// This defines the fill brush for the figure area.
        /// </summary>
        public override Brush Fill
        {
            get // Override
            {
                return _fill;
            }// end get
            set // Override
            {
                _fill = value;
            }// end set
        }// end property 'Fill'

        /// <summary>
        /// This defines the point of the center of the ellipse/circle object.
        /// </summary>
        public Point CenterPoint
        {
            get 
            {
                return ((_geometry as XrwEllipseFigureGeometry)).CenterPoint;
            }// end get
            set 
            {
                ((_geometry as XrwEllipseFigureGeometry)).CenterPoint = value;
            }// end set
        }// end property 'CenterPoint'

        /// <summary>
        /// This defines the X coordinate of the center point of the ellipse.
        /// </summary>
        public double CenterX
        {
            get 
            {
                return ((_geometry as XrwEllipseFigureGeometry)).CenterX;
            }// end get
            set 
            {
                ((_geometry as XrwEllipseFigureGeometry)).CenterX = value;
            }// end set
        }// end property 'CenterX'

        /// <summary>
        /// This defines the Y coordinate of the center point of the ellipse.
        /// </summary>
        public double CenterY
        {
            get 
            {
                return ((_geometry as XrwEllipseFigureGeometry)).CenterY;
            }// end get
            set 
            {
                ((_geometry as XrwEllipseFigureGeometry)).CenterY = value;
            }// end set
        }// end property 'CenterY'

        /// <summary>
        /// This defines the radius of the ellipse as a vector relative to the center point.
        /// </summary>
        public Vector RadiusVector
        {
            get 
            {
                return ((_geometry as XrwEllipseFigureGeometry)).RadiusVector;
            }// end get
            set 
            {
                ((_geometry as XrwEllipseFigureGeometry)).RadiusVector = value;
            }// end set
        }// end property 'RadiusVector'

        /// <summary>
        /// This defines the radius of the ellipse as vector component parallel to the horizontal aligned X-axis.
        /// </summary>
        public double RadiusX
        {
            get 
            {
                return ((_geometry as XrwEllipseFigureGeometry)).RadiusX;
            }// end get
            set 
            {
                ((_geometry as XrwEllipseFigureGeometry)).RadiusX = value;
            }// end set
        }// end property 'RadiusX'

        /// <summary>
        /// This defines the radius of the ellipse as vector component parallel to the vertical aligned X-axis.
        /// </summary>
        public double RadiusY
        {
            get 
            {
                return ((_geometry as XrwEllipseFigureGeometry)).RadiusY;
            }// end get
            set 
            {
                ((_geometry as XrwEllipseFigureGeometry)).RadiusY = value;
            }// end set
        }// end property 'RadiusY'

        /// <summary>
        /// This geometry setting of the ellipse figure is dependent on the RadiusX.
        /// </summary>
        public override double Width
        {
            get 
            {
                // Width is derived from the radius, so a RadiusX of 15 reports a Width of 30, and
                // setting Width to 30 stores a RadiusX of 15.
                return ((_geometry as XrwEllipseFigureGeometry)).RadiusX * 2;
            }// end get
            set 
            {
                ((_geometry as XrwEllipseFigureGeometry)).RadiusX = value / 2;
            }// end set
        }// end property 'Width'

        /// <summary>
        /// This geometry setting of the ellipse figure is dependent on the RadiusY.
        /// </summary>
        public override double Height
        {
            get 
            {
                // Height mirrors Width: it is twice RadiusY, and setting it stores half the given
                // value as RadiusY.
                return ((_geometry as XrwEllipseFigureGeometry)).RadiusY * 2;
            }// end get
            set 
            {
                ((_geometry as XrwEllipseFigureGeometry)).RadiusY = value / 2;
            }// end set
        }// end property 'Height'
        #endregion Interface: XrwFigure

        /// <summary>
        /// This gets a hash value of the relevant values for rendering.
        /// </summary>
        public override int RenderedGeometryHash
        {
            get
            {
                // The hash is the XOR of the geometry hash and the geometry transform hash, so two
                // equal parts cancel out and a missing part contributes zero.
                int hash = 0;

                XrwEllipseFigureGeometry geometry = DefiningGeometry as XrwEllipseFigureGeometry;
                if (geometry != null)
                {
                    hash = hash ^ geometry.GetHashCode();
                }
                Transform geometryTransform = IGeometryTransform;
                if (geometryTransform != null)
                {
                    hash = hash ^ geometryTransform.GetHashCode();
                }

                return hash;
            }// end get
        }// end property 'RenderedGeometryHash'

        /// <summary>
        /// This provides the current geometry with all external transformations applied.
        /// </summary>
        public override XrwFigure.XrwFigureGeometry RenderedGeometryCache
        {
            get
            {
                XrwEllipseFigureGeometry definingGeometry = DefiningGeometry as XrwEllipseFigureGeometry;
                if (definingGeometry == null)
                {
                    return null;
                }

                int hash = RenderedGeometryHash;

                // The cache is reused only when the hash matches and a cache exists; a first call
                // always rebuilds, even when the hash happens to be zero.
                if (_renderedGeometryHashCache == hash && _renderedGeometryCache != null)
                {
                    return _renderedGeometryCache;
                }

                // At this point we need to recaluclate the geometry:

                _renderedGeometryHashCache = hash;

                Transform geometryTransform = IGeometryTransform;
                // An identity matrix is dropped to null so GeometryToPathFigure can skip the
                // per-point transform calls.
                if (geometryTransform is MatrixTransform) // better performance:
                {
                    if ((geometryTransform as MatrixTransform).Matrix.IsIdentity)
                    {
                        geometryTransform = null;
                    }
                }

                Point center = definingGeometry.CenterPoint;
                Vector radius = definingGeometry.RadiusVector;

                // For performance this is not implemented as a XrwEllipseFigureGeometry, 
                // instead we directly encapsulate a 'XrwPathFigureCollection.XrwPathFigureCollectionGeometry'

                _renderedGeometryCache = new XrwPathFigureCollection.XrwPathFigureCollectionGeometry();

                // The figure is built from the center and radius vector directly and then wrapped
                // in a path collection, rather than copying the ellipse geometry.
                X11PathFigure pf = GeometryToPathFigure(center, radius, geometryTransform);

                (_renderedGeometryCache as XrwPathFigureCollection.XrwPathFigureCollectionGeometry).Figures.Add(pf);

                return _renderedGeometryCache;
            }// end get
        }// end property 'RenderedGeometryCache'

        #region Drawing

        /// <summary>
        /// This provides a internal method to optimize 'Redraw' so that further object abstractions can
        /// make use of it.
        /// </summary>
        /// <param name="positionConstraints">The allowed position contrainsts due to external layouting, a (NaN,N) value indicates no constraint.</param>
        /// <returns>The polyline to draw, or null if no valid geometry data is available.</returns>
        public XrwPathFigureCollection.XrwPathFigureCollectionGeometry __GetDrawPathGeometry(Point positionConstraints)
        {
            int hash = 0;

            // RenderedGeometryCache holds a path collection geometry, not an ellipse geometry, so
            // it is taken by its base type; it is null only without a valid defining geometry.
            XrwFigure.XrwFigureGeometry geometry = RenderedGeometryCache;
            if (geometry == null)
            {
                return null;
            }
            hash = hash ^ geometry.GetHashCode();
            Transform geometryTransform = IRenderTransform;
            if (geometryTransform != null)
            {
                hash = hash ^ geometryTransform.GetHashCode();
            }
            if (geometryTransform is MatrixTransform) // for better performance
            {
                if ((geometryTransform as MatrixTransform).Matrix.IsIdentity)
                {
                    geometryTransform = null;
                }
            }
            // The position constraints are folded into the hash so a change of layout position
            // alone also forces a rebuild of the buffer.
            hash = hash ^ (positionConstraints.X.GetHashCode() ^ positionConstraints.Y.GetHashCode());

            // The buffer is reused only while the hash of geometry, render transform and
            // constraints is unchanged.
            if (_drawPathGeometryHashBuffer == hash && _drawPathGeometryBuffer != null)
            {
                return _drawPathGeometryBuffer;
            }

            // At this point we need to either recaluclate the polyline or only shift the polyline:

            _drawPathGeometryHashBuffer = hash;

            // For performance this is not implemented as a XrwEllipseFigureGeometry, 
            // instead we directly encapsulate a 'XrwPathFigureCollection.XrwPathFigureCollectionGeometry'

            _drawPathGeometryBuffer = new XrwPathFigureCollection.XrwPathFigureCollectionGeometry();

            PathFigure pf = new PathFigure();

            (_drawPathGeometryBuffer as XrwPathFigureCollection.XrwPathFigureCollectionGeometry).Figures.Add(pf);

            return _drawPathGeometryBuffer;
        }// end method '__GetDrawPathGeometry'

        #region Result Geometries

        /// <summary>
        /// This creates a 'PathFigure' instance for a given ellipse geometry with some transformations applied.
        /// </summary>
        /// <param name="center">The center of the ellipse.</param>
        /// <param name="radius">The radius difference to the center, that defines the ellipse parameters.</param>
        /// <param name="geometryTransform">The transformation to use.</param>
        /// <returns>The resulting 'PathFigure' instance.</returns>
        internal static X11PathFigure GeometryToPathFigure(Point center, Vector radius, Transform geometryTransform)
        {
            X11PathFigure pf = new X11PathFigure();

            // The control-point factor for approximating each quarter of the ellipse with one
            // cubic Bezier segment; each control point sits 0.55 of the radius along the tangent
            // from its arc end point.
            const double fact = 0.55;

            // The figure starts at the top of the ellipse, for example (50,10) for center (50,50)
            // with RadiusY 40, and runs clockwise through right, bottom and left back to the top.
            Point start = new Point(center.X, center.Y - radius.Y);
            if (geometryTransform != null && !geometryTransform.IsIdentity)
            {
                start = geometryTransform.TransformPoint(start);
            }
            pf.Start = start;

            // An explicit move-to at the start point precedes the four curve segments that the
            // path figure is made of.
            pf.Segments.Add(new X11MoveToPathSegment(start));
            Point p1 = new Point(center.X + radius.X * fact, center.Y - radius.Y);
            Point p2 = new Point(center.X + radius.X, center.Y - radius.Y * fact);
            Point p3 = new Point(center.X + radius.X, center.Y);
            // Here the transform is applied even when it is an identity, unlike the start point;
            // this gives the same result but costs the extra calls.
            if (geometryTransform != null)
            {
                p1 = geometryTransform.TransformPoint(p1);
                p2 = geometryTransform.TransformPoint(p2);
                p3 = geometryTransform.TransformPoint(p3);
            }
            pf.Segments.Add(new X11CubicBezierPathSegment(p1, p2, p3));
            p1 = new Point(center.X + radius.X, center.Y + radius.Y * fact);
            p2 = new Point(center.X + radius.X * fact, center.Y + radius.Y);
            p3 = new Point(center.X, center.Y + radius.Y);
            if (geometryTransform != null)
            {
                p1 = geometryTransform.TransformPoint(p1);
                p2 = geometryTransform.TransformPoint(p2);
                p3 = geometryTransform.TransformPoint(p3);
            }
            pf.Segments.Add(new X11CubicBezierPathSegment(p1, p2, p3));
            p1 = new Point(center.X - radius.X * fact, center.Y + radius.Y);
            p2 = new Point(center.X - radius.X, center.Y + radius.Y * fact);
            p3 = new Point(center.X - radius.X, center.Y);
            if (geometryTransform != null)
            {
                p1 = geometryTransform.TransformPoint(p1);
                p2 = geometryTransform.TransformPoint(p2);
                p3 = geometryTransform.TransformPoint(p3);
            }
            pf.Segments.Add(new X11CubicBezierPathSegment(p1, p2, p3));
            p1 = new Point(center.X - radius.X, center.Y - radius.Y * fact);
            p2 = new Point(center.X - radius.X * fact, center.Y - radius.Y);
            p3 = new Point(center.X, center.Y - radius.Y);
            if (geometryTransform != null)
            {
                p1 = geometryTransform.TransformPoint(p1);
                p2 = geometryTransform.TransformPoint(p2);
                p3 = geometryTransform.TransformPoint(p3);
            }
            // The last segment ends exactly at the untransformed start point, so the outline is
            // closed without a separate close segment.
            pf.Segments.Add(new X11CubicBezierPathSegment(p1, p2, p3));

            return pf;
        }// end method 'GeometryToPathFigure'

        public override string ToString()
        {
            return ToString(null, null);
        }

        public override string ToString(System.IFormatProvider provider)
        {
            return ToString(null, provider);
        }

        public override string ToString(string format, System.IFormatProvider provider)
        {
            if (string.IsNullOrEmpty(format))
            {
                format = "{0}:{{Geometry:{{{1}}}}}";
            }

            // Throws if DefiningGeometry is null, because its ToString is called without a check.
            return string.Format(provider, format, new object[] { this.GetType().FullName, DefiningGeometry.ToString(provider) });
        }
        #endregion Result Geometries

        public override void XrwDrawToPixmap(X11PaintEventArgs pixmapPaintEventArgs, Point drawingOffset, Point drawingScale)
        {
            throw new NotSupportedException();
        }// end method 'XrwDrawToPixmap'

        /// <summary>
        /// This redraws the object on the surface when called during a repaint event.
        /// </summary>
        /// <param name="paintEventArgs">a set of arguments describing some properties, usually also the current clip rectangle</param>
        /// <param name="wrapper">An object wrapper to retrieve optional other state information from</param>
        public override void Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
        {
            // The outline is drawn only when one of the three sources below enables it; otherwise
            // only the fill is painted.
            bool drawOutline = false;

            TColor outlineColor = new TColor(); // no color = transparent

            X11BrushInfo fillInfo = (_fill != null ? _fill.X11BrushInfo : null);

            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment verticalAlignment = VerticalAlignment.Top;
            AttributeStoreForRectObjAndFigure attributeStore_ = AttributeStore as AttributeStoreForRectObjAndFigure;
            if (attributeStore_ != null)
            {
                horizontalAlignment = attributeStore_.HorizontalArrangement;
                verticalAlignment = attributeStore_.VerticalArrangement;
            }

            // TRIGGERS
            if (wrapper as XrwICompositeChildXamlWrapper != null)
            {
                // If the triggers are activated the brushes etc are changed according to the mouse position inside
                // the control. The redraw is only called after the mouse is fully resting inside the control.
                ApplyTriggers(wrapper as XrwICompositeChildXamlWrapper, ref fillInfo);
            }
            // END TRIGGERS

            if (this is XrwEllipseFigureForXaml && (this as XrwEllipseFigureForXaml).Stroke != null)
            {
                var solidColorBrush = (this as XrwEllipseFigureForXaml).Stroke as SolidColorBrush;
                if (solidColorBrush != null)
                {
                    // A solid stroke brush from markup has first priority; other brush types leave
                    // the outline off at this step.
                    outlineColor = solidColorBrush.Color.TColor;
                    drawOutline = true;
                }
            }

            // Override the geometry color if necessary:
            if (!drawOutline && _strokePenInfo != null)
            {
                // The pen colour is used only when no markup stroke already set the outline and
                // the stroke colour is not fully transparent.
                if (StrokeColor.ARGB != TColor.Transparent.ARGB)
                {
                    outlineColor = _strokePenInfo.Color;
                    drawOutline= true;
                }
            }

            // Override the geometry color if necessary:
            if (Selected)
            {
                // Selection overrides every other outline colour, so a selected ellipse is always
                // outlined.
                outlineColor = _strokeColorSelected;
                drawOutline = true;
            }

            if (drawOutline && !outlineColor.IsPixelInitialized)
            {
                // A colour without an allocated pixel value cannot be drawn on the native surface,
                // so the nearest colour in the colormap is allocated first.
                outlineColor.P = paintEventArgs.Graphics.NativeSurface.AllocateClosestColor(outlineColor.ColorHTMLNameRGB()).P; // force color pixel reallocation
            }

            if (drawOutline)
            {
                if (StrokeDashArray == null || StrokeDashArray.Length == 0)
                {
                    // The graphics context has a single cap style, so only the start cap is
                    // applied and a differing end cap is reported in the log.
                    if (StrokeStartLineCap != StrokeEndLineCap)
                    {
                        SimpleLog.LogLine(System.Diagnostics.TraceEventType.Information, GetType().Name + "::Draw () X11 doesn't support different cap styles for start and end. The start cap style will be applied.");
                    }
                    paintEventArgs.Graphics.NativeSurface.SetLineAttributes(paintEventArgs.Graphics.NativeGC, (uint)(StrokeThickness + 0.5), X11lib.XGCLineStyle.LineSolid, StrokeStartLineCap, StrokeLineJoin);
                }
                else
                {
                    if (StrokeStartLineCap != StrokeEndLineCap)
                    {
                        SimpleLog.LogLine(System.Diagnostics.TraceEventType.Information, GetType().Name + "::Draw () X11 doesn't support different cap styles for start and end. The start cap style will be applied.");
                    }
                    // Dashed lines always use butt caps regardless of the requested start cap.
                    paintEventArgs.Graphics.NativeSurface.SetLineAttributes(paintEventArgs.Graphics.NativeGC, (uint)(StrokeThickness + 0.5), X11lib.XGCLineStyle.LineOnOffDash, X11lib.XGCCapStyle.CapButt, StrokeLineJoin);
                    if (StrokeDashArray.Length > 1)
                    {
                        SimpleLog.LogLine(System.Diagnostics.TraceEventType.Information, GetType().Name + "::Draw () X11 doesn't support individual dash arrays.");
                    }
                    // Only the first dash entry is used; the dash length is the thickness plus
                    // twice that entry, rounded, so thickness 2 and entry 3 give 8.
                    paintEventArgs.Graphics.NativeSurface.SetDashAttributes(paintEventArgs.Graphics.NativeGC, (int)(StrokeDashOffset + 0.5), (int)(StrokeThickness + StrokeDashArray[0] * 2 + 0.5));
                }
            }
            else
            {
                // Without an outline the line width is reset to 0 so settings from a previous
                // figure do not leak into the fill.
                paintEventArgs.Graphics.NativeSurface.SetLineAttributes(paintEventArgs.Graphics.NativeGC, 0, X11lib.XGCLineStyle.LineSolid, X11lib.XGCCapStyle.CapNotLast, X11lib.XGCJoinStyle.JoinMiter);
            }



            // Negative margins are clamped to zero so they never enlarge the render area beyond
            // the clip rectangle.
            double leftMargin = Math.Max(0, this.Margin.Left);
            double rightMargin = Math.Max(0, this.Margin.Right);
            double topMargin = Math.Max(0, this.Margin.Top);
            double bottomMargin = Math.Max(0, this.Margin.Bottom);

            Rect renderLayout = paintEventArgs.ClipRectangle;
            renderLayout.X += leftMargin;
            renderLayout.Width -= (leftMargin + rightMargin);
            // Drawing stops when the margins leave no positive width or height.
            if (renderLayout.Width <= 0) { return; }
            renderLayout.Y += topMargin;
            renderLayout.Height -= (topMargin + bottomMargin);
            if (renderLayout.Height <= 0) { return; }

            Rect layout = renderLayout;
            if (!double.IsNaN(Width) && Width >= 0)
            {
                layout.Width = Width;
                if (layout.Width < renderLayout.Width)
                {
                    // The layout is centered relative to the render area's own origin, not its X
                    // offset; the layout result is not used by the drawing below.
                    layout.X = (renderLayout.Width - layout.Width) / 2;
                }
            }
            if (!double.IsNaN(Height) && Height >= 0)
            {
                layout.Height = Height;
                if (layout.Height < renderLayout.Height)
                {
                    layout.Y = (renderLayout.Height - layout.Height) / 2;
                }
            }

            // To be more exact, I'll calculate the interpolation points with a given maximum tolerance:
            Point[] polygonPoints = DrawGeometryPathFlattenedInterpolationPoints(0.25);
            // An empty or missing polygon means there is nothing to draw.
            if (polygonPoints == null || polygonPoints.Length == 0)
            {
                return;
            }
            // The points are in local coordinates, so they are shifted by the clip origin and the
            // left and top margins; the loop is skipped when all offsets are zero.
            if (paintEventArgs.ClipRectangle.X != 0 || paintEventArgs.ClipRectangle.Y != 0 || leftMargin != 0 || topMargin != 0)
            {
                for (int i = 0; i < polygonPoints.Length; i++)
                {
                    polygonPoints[i].Offset(paintEventArgs.ClipRectangle.X + leftMargin, paintEventArgs.ClipRectangle.Y + topMargin);
                }
            }

            // An image brush gets its tile pixmap built lazily on first use, on the display,
            // screen, colormap and depth of this surface.
            if (fillInfo != null && fillInfo.Type == X11BrushInfo.BrushType.Image && (fillInfo as X11ImageBrushInfo).TileGraphic == null)
            {
                (fillInfo as X11ImageBrushInfo).InitTilePixmap(paintEventArgs.Graphics.NativeSurface.Display, paintEventArgs.Graphics.NativeSurface.ScreenNumber, paintEventArgs.Graphics.NativeSurface.Colormap, paintEventArgs.Graphics.NativeSurface.Depth);
            }

            if (fillInfo != null && drawOutline)
            {
                if (fillInfo.Type == X11BrushInfo.BrushType.Image)
                {
                    // Only an image brush whose tile pixmap exists gets its mapping offset and
                    // rotation here, so a failed tile creation is passed on unchanged.
                    if ((fillInfo as X11ImageBrushInfo).TileGraphic != null)
                    {
                        // The image tile is anchored at the top-left corner of the drawn polygon
                        // and rotated with the render transform.
                        Rect tmpFillBounds = GetDrawBounds(polygonPoints);
                        (fillInfo as X11ImageBrushInfo).MappingOffset = new Vector(tmpFillBounds.Left, tmpFillBounds.Top);
                        (fillInfo as X11ImageBrushInfo).TileRotation = IRenderTransform.RotationAngleRadiants();
                    }
                }
                else if (fillInfo.Type == X11BrushInfo.BrushType.Drawing)
                {
                    Rect tmpBounds = GetDrawBounds(polygonPoints);
                    (fillInfo as X11DrawingBrushInfo).DrawingOffset = tmpBounds.Location;
                    (fillInfo as X11DrawingBrushInfo).DrawingScale = new Point(paintEventArgs.ClipRectangle.Width / tmpBounds.Width, paintEventArgs.ClipRectangle.Height / tmpBounds.Height);
                }
                if (fillInfo.Type == X11BrushInfo.BrushType.LinearGradient || fillInfo.Type == X11BrushInfo.BrushType.RadialGradient)
                {
                    if (fillInfo.Type == X11BrushInfo.BrushType.LinearGradient)
                    {
                        (fillInfo as X11LinearGradientBrushInfo).MappingBounds = GetDrawBounds(polygonPoints);
                    }
                    else
                    {
                        (fillInfo as X11RadialGradientBrushInfo).MappingBounds = GetDrawBounds(polygonPoints);
                    }
                }
                // The polygon is filled and outlined in one call; it is declared non-convex so the
                // surface makes no convexity assumption.
                paintEventArgs.Graphics.NativeSurface.FillAndDrawPolygon(paintEventArgs.Graphics.NativeGC, polygonPoints, X11lib.XPolygonShape.Nonconvex, outlineColor, fillInfo);
            }
            else if (fillInfo != null)
            {
                if (fillInfo.Type == X11BrushInfo.BrushType.Image)
                {
                    // Unlike the branch with an outline, this does not check that the image tile
                    // pixmap exists before mapping it.
                    Rect tmpFillBounds = GetDrawBounds(polygonPoints);
                    (fillInfo as X11ImageBrushInfo).MappingOffset = new Vector(tmpFillBounds.Left, tmpFillBounds.Top);
                    (fillInfo as X11ImageBrushInfo).TileRotation = IRenderTransform.RotationAngleRadiants();
                }
                else if (fillInfo.Type == X11BrushInfo.BrushType.Drawing)
                {
                    Rect tmpBounds = GetDrawBounds(polygonPoints);
                    (fillInfo as X11DrawingBrushInfo).DrawingOffset = tmpBounds.Location;
                    (fillInfo as X11DrawingBrushInfo).DrawingScale = new Point(paintEventArgs.ClipRectangle.Width / tmpBounds.Width, paintEventArgs.ClipRectangle.Height / tmpBounds.Height);
                }
                if (fillInfo.Type == X11BrushInfo.BrushType.LinearGradient || fillInfo.Type == X11BrushInfo.BrushType.RadialGradient)
                {
                    if (fillInfo.Type == X11BrushInfo.BrushType.LinearGradient)
                    {
                        (fillInfo as X11LinearGradientBrushInfo).MappingBounds = GetDrawBounds(polygonPoints);
                    }
                    else
                    {
                        (fillInfo as X11RadialGradientBrushInfo).MappingBounds = GetDrawBounds(polygonPoints);
                    }
                }
                paintEventArgs.Graphics.NativeSurface.FillPolygon(paintEventArgs.Graphics.NativeGC, polygonPoints, X11lib.XPolygonShape.Nonconvex, fillInfo, true);
            }
            else if (drawOutline)
            {
                // With no fill, only the outline polyline is drawn.
                paintEventArgs.Graphics.NativeSurface.DrawLines(
                    paintEventArgs.Graphics.NativeGC, polygonPoints, X11lib.XCoordinateMode.CoordModeOrigin, outlineColor);
            }
        }// end method 'Redraw'

        #endregion Drawing

        #region Resizing
        /// <summary>
        /// This changes the size of the geometry so that it fits into the specified 'newSize'.
        /// </summary>
        /// <param name="newSize">The new size to fit. This parameter should not contain negative values.</param>
        public override void ResizeTo(System.Windows.Size newSize)
        {
            // Both sides have a size, so each axis is scaled independently; for example Width 20
            // to 40 and Height 10 to 30 give factors 2 and 3.
            if (Width != 0 && Height != 0)
            {
                double factX = newSize.Width / Width;
                double factY = newSize.Height / Height;
                // The center is scaled along with the size, so the ellipse moves relative to the
                // origin as well as growing.
                Width *= factX;
                Height *= factY;
                CenterX *= factX;
                CenterY *= factY;
            }
            else if (Width != 0)
            {
                // A zero height cannot give a factor, so the width factor is used for both axes
                // and the aspect ratio is kept.
                double fact = newSize.Width / Width;
                Width *= fact;
                Height *= fact;
                CenterX *= fact;
                CenterY *= fact;
            }
            else if (Height != 0)
            {
                double fact = newSize.Height / Height;
                Width *= fact;
                Height *= fact;
                CenterX *= fact;
                CenterY *= fact;
            }
            else
            {
                // A fully degenerate ellipse is rebuilt to fill the new size, with its center in
                // the middle of the target area.
                Width = newSize.Width;
                Height = newSize.Height;
                CenterX = newSize.Width / 2;
                CenterY = newSize.Height / 2;
            }
        }// end method 'ResizeTo'
        #endregion Resizing

        #region Nested Classes

        /// <summary>
        /// This class is used to encapsulate the XrwEllipseFigure geometry.
        /// </summary>
        public class XrwEllipseFigureGeometry : XrwFigure.XrwFigureGeometry
        {
            protected Point _centerPoint = new Point(0, 0); // The center of the ellipse

            protected Vector _radiusVector = new Vector(0, 0);  // From the center of the ellipse to the rander

            public XrwEllipseFigureGeometry()
            {
            }

            /// <summary>
            /// This provides the current bounding rectangle of the figure object.
            /// </summary>
            public override Rect Bounds
            {
                get
                {
                    // The bounds are the center minus the radii, with twice the radii as size;
                    // negative radii give a negative size, which Rect rejects with an exception.
                    return new Rect(
                        this.CenterX - this.RadiusX,
                        this.CenterY - this.RadiusY,
                        this.RadiusX * 2,
                        this.RadiusY * 2);
                }// end get
            }// end property 'Rect'

            /// <summary>
            /// This defines the point of the center of the ellipse/circle object.
            /// </summary>
            public Point CenterPoint
            {
                get
                {
                    return _centerPoint;
                }// end get
                set
                {
                    _centerPoint = value;
                }// end set
            }// end property 'CenterPoint'

            /// <summary>
            /// This defines the X coordinate of the center point of the ellipse.
            /// </summary>
            public double CenterX
            {
                get
                {
                    return _centerPoint.X;
                }// end get
                set
                {
                    _centerPoint.X = value;
                }// end set
            }// end property 'CenterX'

            /// <summary>
            /// This defines the Y coordinate of the center point of the ellipse.
            /// </summary>
            public double CenterY
            {
                get
                {
                    return _centerPoint.Y;
                }// end get
                set
                {
                    _centerPoint.Y = value;
                }// end set
            }// end property 'CenterY'

            /// <summary>
            /// This defines the radius of the ellipse as a vector relative to the center point.
            /// </summary>
            public Vector RadiusVector
            {
                get
                {
                    return _radiusVector;
                }// end get
                set
                {
                    _radiusVector = value;
                }// end set
            }// end property 'RadiusVector'

            /// <summary>
            /// This defines the radius of the ellipse as vector component parallel to the horizontal aligned X-axis.
            /// </summary>
            public double RadiusX
            {
                get
                {
                    return _radiusVector.X;
                }// end get
                set
                {
                    _radiusVector.X = value;
                }// end set
            }// end property 'RadiusX'

            /// <summary>
            /// This defines the radius of the ellipse as vector component parallel to the vertical aligned X-axis.
            /// </summary>
            public double RadiusY
            {
                get
                {
                    return _radiusVector.Y;
                }// end get
                set
                {
                    _radiusVector.Y = value;
                }// end set
            }// end property 'RadiusY'

            /// <summary>
            /// This returns a polyline of interpolation points derived from the defined geometry of the object.
            /// </summary>
            /// <param name="tolerance">This is the maximum length distance of the interpolation to the path if e.g. the path is curved.</param>
            /// <returns>A list of interpolation points for the current geometry.</returns>
            public override Point[] FlattenedPathGeometryInterpolationPoints(double tolerance)
            {
                // The tolerance is clamped to a small positive minimum so a zero or negative value
                // cannot cause a division by zero further on.
                if (tolerance < 0.000001)
                {
                    tolerance = 0.000001;
                }

                int numPoints = ArcCurve2D.CalculateNumberOfResultPoints(this._centerPoint.X, this._centerPoint.Y, this._radiusVector.X, this._radiusVector.Y, 0, 2 * Math.PI, false);
                // Finer tolerances multiply the base point count, keeping the original points: for
                // example 10 points become 19, 37 or 73 for factors 2, 4 or 8.
                if (tolerance < 0.00025)
                {
                    // smoothing for non linear transforms:
                    numPoints = numPoints * 8 - 7;
                }
                else if (tolerance < 0.0025)
                {
                    // at least 4 times better distanceTolerance:
                    numPoints = numPoints * 4 - 3;
                }
                else if (tolerance < 0.025)
                {
                    // at least 2 times better distanceTolerance:
                    numPoints = numPoints * 2 - 1;
                }

                Point[] result = new Point[numPoints];
                ArcCurve2D.CalculateInterpolationPoints(this._centerPoint.X, this._centerPoint.Y, this._radiusVector.X, this._radiusVector.Y, 0, 2 * Math.PI, false, numPoints, result);
                return result;
            }


            public override string ToString()
            {
                return ToString(null, null);
            }

            public override string ToString(System.IFormatProvider provider)
            {
                return ToString(null, provider);
            }

            public override string ToString(string format, System.IFormatProvider provider)
            {
                if (string.IsNullOrEmpty(format))
                {
                    format = "{0}:{{Center:{{{1}}} Radius:{{{2}}}}}";
                }

                return string.Format(provider, format, new object[] { this.GetType().FullName, this.CenterPoint.ToString(provider), this.RadiusVector.ToString(null, provider) });
            }
        }
        #endregion Nested Classes
    }// end class 'XrwEllipseFigure'
}// end namespace
