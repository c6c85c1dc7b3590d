/*
 * Implements a straight-line figure whose nested geometry stores a start point and an end point;
 * the figure's coordinate properties forward to that geometry. RenderedGeometryCache builds a copy
 * with the geometry transform applied and reuses it while RenderedGeometryHash matches the stored
 * hash; the base pipeline then turns that copy into device points. Redraw picks a stroke color
 * (XAML Stroke, then the pen, with selection overriding both), sets X11 line and dash attributes
 * on the native GC, shifts the points by the clip origin and margin, and draws one line. Lines
 * have no fill, and ResizeTo rescales the extent on each axis.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using X11;
using Xrw;
using XrwXAML;

namespace Xrw
{
    public class XrwLineFigure : XrwFigure
    {
        /// <summary>
        /// The base constructor runs first, so the default pen exists; the initializer then creates
        /// identity transforms and a geometry running from (0,0) to (0,0).
        /// </summary>
        public XrwLineFigure()
        {
            InitializeLineFigureResources();
        }

        /// <summary>
        /// The geometry must exist before the points are set, so the initializer is called first.
        /// </summary>
        public XrwLineFigure(Double startX, Double startY,
                             Double endX, Double endY)
        {
            InitializeLineFigureResources();
            (_geometry as XrwLineFigureGeometry).StartPoint = new Point(startX, startY);
            (_geometry as XrwLineFigureGeometry).EndPoint = new Point(endX, endY);
        }

        public XrwLineFigure(Point start, Point end)
        {
            InitializeLineFigureResources();
            (_geometry as XrwLineFigureGeometry).StartPoint = start;
            (_geometry as XrwLineFigureGeometry).EndPoint = end;
        }

        /// <summary>
        /// Gets or sets start point
        /// </summary>
        public Point StartPoint
        {
            // All coordinate accessors forward to the defining geometry and need it to be an
            // XrwLineFigureGeometry.
            get { return (_geometry as XrwLineFigureGeometry).StartPoint; }
            set { (_geometry as XrwLineFigureGeometry).StartPoint = value; }
        }

        /// <summary>
        /// Gets or sets start x coordinate
        /// </summary>
        public Double StartX
        {
            get { return (_geometry as XrwLineFigureGeometry).StartX; }
            set { (_geometry as XrwLineFigureGeometry).StartX = value; }
        }

        /// <summary>
        /// Gets or sets start y coordinate
        /// </summary>
        public Double StartY
        {
            get { return (_geometry as XrwLineFigureGeometry).StartY; }
            set { (_geometry as XrwLineFigureGeometry).StartY = value; }
        }

        /// <summary>
        /// Gets or sets end point
        /// </summary>
        public Point EndPoint
        {
            get { return (_geometry as XrwLineFigureGeometry).EndPoint; }
            set { (_geometry as XrwLineFigureGeometry).EndPoint = value; }
        }

        /// <summary>
        /// Gets or sets end x coordinate 
        /// </summary>
        public Double EndX
        {
            get { return (_geometry as XrwLineFigureGeometry).EndX; }
            set { (_geometry as XrwLineFigureGeometry).EndX = value; }
        }

        /// <summary>
        /// Gets or sets end y coordinate 
        /// </summary>
        public Double EndY
        {
            get { return (_geometry as XrwLineFigureGeometry).EndY; }
            set { (_geometry as XrwLineFigureGeometry).EndY = value; }
        }



        /// <summary>
        /// The last rendered geometry built; it is replaced whenever the hash no longer matches.
        /// </summary>
        protected XrwFigureGeometry _renderedGeometryCache = null;
        /// <summary>
        /// The hash the cache was built for; it starts at 0, but a null cache still forces a build.
        /// </summary>
        private int _renderedGeometryHashCache = 0;

        override public int RenderedGeometryHash
        {
            get
            {
                // XOR of the hash codes of the defining geometry and the geometry transform; a
                // null part adds nothing, so with both null the hash is 0.
                int hash = 0;

                XrwLineFigureGeometry definingGeometry = DefiningGeometry as XrwLineFigureGeometry;
                if (definingGeometry != null)
                {
                    hash ^= definingGeometry.GetHashCode();
                }

                Transform geometryTransform = IGeometryTransform;
                if (geometryTransform != null)
                {
                    hash ^= geometryTransform.GetHashCode();
                }

                return hash;
            }
        }

        /// <summary>
        /// Returns the how the geometry would look, were it to be rendered. Note, the returned
        /// geometry is owned by the figure and could be released at any time, so a reference on
        /// it could immediately become dangling!
        /// Is taking the geometry and render transform property into account
        /// Not taking the renderTransformOrigin property into account.
        /// </summary>
        override public XrwFigureGeometry RenderedGeometryCache
        {
            get
            {
                XrwLineFigureGeometry definingGeometry = DefiningGeometry as XrwLineFigureGeometry;
                // Without a line geometry there is nothing to render, and the stored hash and
                // cache stay as they were.
                if (definingGeometry == null)
                {
                    return null;
                }

                int hash = RenderedGeometryHash;

                // Reuse needs both a matching hash and an existing cache, so the first read always
                // builds.
                if (_renderedGeometryHashCache == hash &&
                    _renderedGeometryCache != null)
                {
                    return _renderedGeometryCache;
                }

                // The hash is stored before the rebuild; the new cache is assigned below in the
                // same call.
                _renderedGeometryHashCache = hash;

                Transform geometryTransform = IGeometryTransform;
                // An identity MatrixTransform is treated as no transform, which skips two point
                // transforms; other transform kinds are kept even when they are identity.
                if (geometryTransform is MatrixTransform)
                {
                    if ((geometryTransform as MatrixTransform).Matrix.IsIdentity)
                    {
                        geometryTransform = null;
                    }
                }

                Point start = definingGeometry.StartPoint;
                Point end = definingGeometry.EndPoint;

                // The fresh geometry gets only the two points, and its stroke settings are the
                // defaults, not those of the defining geometry. The earlier cache object is
                // dropped.
                _renderedGeometryCache = new XrwLineFigureGeometry();
                (_renderedGeometryCache as XrwLineFigureGeometry).StartPoint = start;
                (_renderedGeometryCache as XrwLineFigureGeometry).EndPoint = end;

                // Only the geometry transform is applied here; the render transform and its origin
                // are handled later in DrawGeometryPathFlattenedInterpolationPoints.
                if (geometryTransform != null)
                {
                    (_renderedGeometryCache as XrwLineFigureGeometry).StartPoint
                            = geometryTransform.TransformPoint((_renderedGeometryCache as XrwLineFigureGeometry).StartPoint);
                    (_renderedGeometryCache as XrwLineFigureGeometry).EndPoint
                            = geometryTransform.TransformPoint((_renderedGeometryCache as XrwLineFigureGeometry).EndPoint);
                }

                return _renderedGeometryCache;
            }
        }






        override public Rect GeometryBounds
        {
            get
            {
                // Bounds of the untransformed defining points; the geometry transform is not
                // applied.
                return (_geometry as XrwLineFigureGeometry).Bounds;
            }
        }



        /// <summary>
        /// A line has no fill: reads return null and assignments are discarded, so Redraw only
        /// strokes.
        /// </summary>
        override public Brush Fill
        {
            get
            {
                return null;
            }

            set
            {
            }
        }



        /// <summary>
        /// Virtual so that derived line figures can add resources; the constructors call it before
        /// any points are set.
        /// </summary>
        protected virtual void InitializeLineFigureResources()
        {
            // Identity transforms are created rather than left null; RenderedGeometryCache and the
            // draw pipeline treat identity as no transform.
            _geometryTransform = new MatrixTransform();
            _renderTransform = new MatrixTransform();
            _geometry = new XrwLineFigureGeometry();
        }

        /// <summary>
        /// Same disposal sequence as the base: log, release through DisposeByParent, then suppress
        /// finalization.
        /// </summary>
        override public void Dispose()
        {
            SimpleLog.LogLine(TraceEventType.Verbose, GetType().Name + @"::Dispose ()");
            DisposeByParent(true);
            GC.SuppressFinalize(this);
        }

        protected override void DisposeByParent(Boolean disposing)
        {
            // Guarded by _disposed, so only the first call releases anything; the base cleanup
            // runs before the flag is set.
            if (!_disposed)
            {
                if (disposing)
                {
                    //
                    // Get rid of managed resources by calling 'Dispose ()' in all contained objects
                    // that implement 'IDisposable'
                    //
                }

                base.DisposeByParent(true);

                _disposed = true;
            }
        }






        override public void XrwDrawToPixmap(X11PaintEventArgs pixmapPaintEventArgs, Point drawingOffset, Point drawingScale)
        {
            // Pixmap drawing isn't supported for lines; callers get a NotSupportedException.
            throw new NotSupportedException();
        }






        /// <summary>
        /// Builds a path figure from the start point and one line-to segment, transforming both
        /// points when a transform is given; a null transform keeps them as passed.
        /// </summary>
        static internal X11PathFigure GeometryToPathFigure(Point start, Point end, Transform geometryTransform)
        {
            X11PathFigure pathFigure = new X11PathFigure();

            if (geometryTransform != null)
            {
                start = geometryTransform.TransformPoint(start);
            }

            pathFigure.Start = start;

            if (geometryTransform != null)
            {
                end = geometryTransform.TransformPoint(end);
            }

            pathFigure.Segments.Add(new X11LineToPathSegment(end));

            return pathFigure;
        }



        /// <summary>
        /// Scales the line's width and height to newSize while keeping its direction. The point
        /// with the smaller coordinate on each axis is left untouched, and the other is set to it
        /// plus the extent times the factor, so the extent becomes newSize.
        /// </summary>
        public override void ResizeTo(Size newSize)
        {
            // The extents are absolute, so direction doesn't matter; an axis with zero extent
            // can't be scaled and is handled by the branches below.
            Double w = Math.Abs(EndX - StartX);
            Double h = Math.Abs(EndY - StartY);

            if (w != 0.0 &&
                h != 0.0)
            {
                Double xs = newSize.Width / w;
                Double ys = newSize.Height / h;

                if (StartX <= EndX)
                {
                    // w * xs equals newSize.Width. For example, with w = 20 and newSize.Width =
                    // 50, xs = 2.5 and EndX = StartX + 50.
                    EndX = StartX + w * xs;
                }
                else
                {
                    // Here the start has the larger X, so the start moves: with StartX 30, EndX 10
                    // and a new width of 50, StartX becomes 60.
                    StartX = EndX + w * xs;
                }

                if (StartY <= EndY)
                {
                    EndY = StartY + h * ys;
                }
                else
                {
                    StartY = EndY + h * ys;
                }
            }
            else if (w != 0.0)
            {
                // The vertical extent is zero here, so only X is resized and newSize.Height is
                // ignored.
                Double xs = newSize.Width / w;

                if (StartX <= EndX)
                {
                    EndX = StartX + w * xs;
                }
                else
                {
                    StartX = EndX + w * xs;
                }
            }
            else if (h != 0.0)
            {
                // The horizontal extent is zero here, so only Y changes and newSize.Width is
                // ignored.
                Double ys = newSize.Height / h;

                if (StartY <= EndY)
                {
                    EndY = StartY + h * ys;
                }
                else
                {
                    StartY = EndY + h * ys;
                }
            }
            else
            {
                // A degenerate line of zero length gets its end placed at the start plus (Width,
                // Height); the start stays where it is.
                EndX = StartX + newSize.Width;
                EndY = StartY + newSize.Height;
            }
        }



        public override String ToString()
        {
            // Uses the default format with no provider.
            return ToString(null, null);
        }

        public override String ToString(IFormatProvider provider)
        {
            return ToString(null, provider);
        }

        public override String ToString(String format, IFormatProvider provider)
        {
            if (String.IsNullOrEmpty(format))
            {
                // Doubled braces are literal braces, so the result reads like
                // Xrw.XrwLineFigure:{Geometry:{...}}, with the geometry's own text inside.
                format = @"{0}:{{Geometry:{{{1}}}}}";
            }

            // DefiningGeometry must be non-null here, because its ToString is called directly.
            return String.Format(provider, format,
                    GetType().FullName,
                    DefiningGeometry.ToString(provider));
        }



        public override void Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
        {
            // drawStrokeBrush records whether any source supplied a stroke color; without one, the
            // GC is set up with zero width further down.
            Boolean drawStrokeBrush = false;
            TColor strokeColor = new TColor();

            X11BrushInfo fillBrush = null;
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment verticalAlignment = VerticalAlignment.Top;

            AttributeStoreForRectObjAndFigure attributeStoreForRectObjAndFigure = AttributeStore as AttributeStoreForRectObjAndFigure;
            if (attributeStoreForRectObjAndFigure != null)
            {
                horizontalAlignment = attributeStoreForRectObjAndFigure.HorizontalArrangement;
                verticalAlignment = attributeStoreForRectObjAndFigure.VerticalArrangement;
            }

            // Only a XAML wrapper carries triggers, so ApplyTriggers is called only for one.
            XrwICompositeChildXamlWrapper realWrapper = wrapper as XrwICompositeChildXamlWrapper;
            if (realWrapper != null)
            {
                ApplyTriggers(realWrapper, ref fillBrush);
            }

            /***
             * Draw pen - Stroke
             * @{
             */
            if (this is XrwLineFigureForXaml &&
                    (this as XrwLineFigureForXaml).Stroke != null)
            {
                // A XAML Stroke counts only when it is a SolidColorBrush; other brush kinds fall
                // through to the pen color.
                SolidColorBrush solidColorBrush = (this as XrwLineFigureForXaml).Stroke as SolidColorBrush;
                if (solidColorBrush != null)
                {
                    strokeColor = solidColorBrush.Color.TColor;
                    drawStrokeBrush = true;
                }
            }

            // The pen color is used only when no XAML stroke applied; a pen equal to
            // TColor.Transparent leaves drawStrokeBrush false.
            if (!drawStrokeBrush && _strokePenInfo != null)
            {
                if (StrokeColor.ARGB != TColor.Transparent.ARGB)
                {
                    strokeColor = _strokePenInfo.Color;
                    drawStrokeBrush = true;
                }
            }

            // Selection overrides every other source, including a transparent pen.
            if (_selected)
            {
                strokeColor = _strokeColorSelected;
                drawStrokeBrush = true;
            }

            if (drawStrokeBrush)
            {
                // A color without an allocated pixel is resolved, by its HTML RGB name, to the
                // closest color the native surface can allocate.
                if (!strokeColor.IsPixelInitialized)
                {
                    strokeColor.P =
                            paintEventArgs.Graphics.NativeSurface.AllocateClosestColor(strokeColor.ColorHTMLNameRGB()).P;
                }
            }

            if (drawStrokeBrush)
            {
                //
                // Set the styles.
                //
                if (StrokeDashArray == null || StrokeDashArray.Length == 0)
                {
                    // X11 GCs hold a single cap style, so the start cap is used for both ends and
                    // a mismatch is only logged.
                    if (StrokeStartLineCap != StrokeEndLineCap)
                    {
                        SimpleLog.LogLine(TraceEventType.Warning, GetType().Name + @"::Draw () X11 doesn't support different cap styles for start and end. The start cap style will be applied.");
                    }

                    // Thickness is rounded by adding 0.5 and truncating: 1.4 gives 1 and 1.5 gives
                    // 2.
                    paintEventArgs.Graphics.NativeSurface.SetLineAttributes(paintEventArgs.Graphics.NativeGC, (TUint)(StrokeThickness + 0.5),
                                                                            X11.X11lib.XGCLineStyle.LineSolid,
                                                                            StrokeStartLineCap,
                                                                            StrokeLineJoin);
                }
                else
                {
                    if (StrokeStartLineCap != StrokeEndLineCap)
                    {
                        SimpleLog.LogLine(TraceEventType.Warning, GetType().Name + @"::Draw () X11 doesn't support different cap styles for start and end. The start cap style will be applied.");
                    }

                    // Dashed lines use on-off dashes with butt caps, whatever caps are configured.
                    paintEventArgs.Graphics.NativeSurface.SetLineAttributes(paintEventArgs.Graphics.NativeGC,
                                                                            (TUint)(StrokeThickness + 0.5),
                                                                            X11.X11lib.XGCLineStyle.LineOnOffDash,
                                                                            X11.X11lib.XGCCapStyle.CapButt,
                                                                            StrokeLineJoin);

                    if (StrokeDashArray.Length > 1)
                    {
                        SimpleLog.LogLine(TraceEventType.Warning, GetType().Name +
                                @"::Draw () X11 doesn't support individual dash arrays.");
                    }

                    // Only the first dash entry is used: the length passed is the thickness plus
                    // twice that entry, rounded, so a thickness of 1 and an entry of 3 give 7. The
                    // offset is rounded the same way.
                    paintEventArgs.Graphics.NativeSurface.SetDashAttributes(paintEventArgs.Graphics.NativeGC,
                                                                            (Int32)(StrokeDashOffset + 0.5),
                                                                            (Int32)((StrokeThickness + StrokeDashArray[0] * 2) + 0.5));
                }
            }
            else
            {
                // Freetype throws an exception (at the bottom of the this function), when
                // calls like 'DrawRectangle ()' get called, without a properly set and working
                // Gc.
                paintEventArgs.Graphics.NativeSurface.SetLineAttributes(paintEventArgs.Graphics.NativeGC, (TUint)0,
                                                                        X11.X11lib.XGCLineStyle.LineSolid,
                                                                        X11.X11lib.XGCCapStyle.CapNotLast,
                                                                        X11.X11lib.XGCJoinStyle.JoinMiter);
            }

            /**
             * @}
             */


            Point[] drawGeometryPathFlattenedInterpolationPoints =
                    DrawGeometryPathFlattenedInterpolationPoints(0.25);
            // No points means nothing to draw; the GC attributes set above stay on the context.
            if (drawGeometryPathFlattenedInterpolationPoints == null ||
                drawGeometryPathFlattenedInterpolationPoints.Length == 0)
            {
                return;
            }

            // Negative margins are clamped to 0, so a margin can only push the line right or down.
            Double marginLeft = Math.Max(0, Margin.Left);
            Double marginTop = Math.Max(0, Margin.Top);
            // When any of these values is non-zero, the clip rectangle's origin plus the margin is
            // added to every point.
            if (paintEventArgs.ClipRectangle.X != 0.0 ||
                paintEventArgs.ClipRectangle.Y != 0.0 ||
                marginLeft != 0.0 ||
                marginTop != 0.0)
            {
                for (int i = 0; i < drawGeometryPathFlattenedInterpolationPoints.Length; ++i)
                {
                    drawGeometryPathFlattenedInterpolationPoints[i].Offset(paintEventArgs.ClipRectangle.X + marginLeft,
                                                                           paintEventArgs.ClipRectangle.Y + marginTop);
                }
            }

            // The rendered line geometry flattens to two points, start and end, which become the
            // line's endpoints; adding 0.5 before the cast rounds non-negative coordinates to the
            // nearest pixel.
            paintEventArgs.Graphics.NativeSurface.DrawLine(paintEventArgs.Graphics.NativeGC,
                (Int32)(drawGeometryPathFlattenedInterpolationPoints[0].X + 0.5),
                (Int32)(drawGeometryPathFlattenedInterpolationPoints[0].Y + 0.5),
                (Int32)(drawGeometryPathFlattenedInterpolationPoints[1].X + 0.5),
                (Int32)(drawGeometryPathFlattenedInterpolationPoints[1].Y + 0.5),
                strokeColor);
        }



        #region Local classes



        /// <summary>
        /// Line data: two points, both (0,0) by default, plus the inherited stroke styles.
        /// </summary>
        public class XrwLineFigureGeometry : XrwFigureGeometry
        {
            public XrwLineFigureGeometry()
            {
            }



            public override Rect Bounds
            {
                get
                {
                    // The rectangle spanning both endpoints; a horizontal or vertical line gives
                    // zero height or zero width.
                    return new Rect(_startPoint, _endPoint);
                }
            }

            /// <summary>
            /// Gets or sets start point
            /// </summary>
            public Point StartPoint
            {
                get { return _startPoint; }
                set { _startPoint = value; }
            }

            /// <summary>
            /// Gets or sets start x coordinate
            /// </summary>
            public Double StartX
            {
                // The component setters change one coordinate of the stored point in place.
                get { return _startPoint.X; }
                set { _startPoint.X = value; }
            }

            /// <summary>
            /// Gets or sets start y coordinate
            /// </summary>
            public Double StartY
            {
                get { return _startPoint.Y; }
                set { _startPoint.Y = value; }
            }

            /// <summary>
            /// Gets or sets end point
            /// </summary>
            public Point EndPoint
            {
                get { return _endPoint; }
                set { _endPoint = value; }
            }

            /// <summary>
            /// Gets or sets end x coordinate 
            /// </summary>
            public Double EndX
            {
                get { return _endPoint.X; }
                set { _endPoint.X = value; }
            }

            /// <summary>
            /// Gets or sets end y coordinate 
            /// </summary>
            public Double EndY
            {
                get { return _endPoint.Y; }
                set { _endPoint.Y = value; }
            }



            public override Point[] FlattenedPathGeometryInterpolationPoints(Double tolerance)
            {
                // Returns a new two-element array on every call, so callers may modify the points
                // without altering the geometry; a straight line needs no flattening, so the
                // tolerance has no effect.
                Point[] retVal = new Point[2];
                retVal[0] = _startPoint;
                retVal[1] = _endPoint;
                return retVal;
            }



            public override String ToString()
            {
                return ToString(null, null);
            }

            public override String ToString(IFormatProvider provider)
            {
                return ToString(null, provider);
            }

            public override String ToString(String format, IFormatProvider provider)
            {
                if (String.IsNullOrEmpty(format))
                {
                    // Produces text like Xrw.XrwLineFigure+XrwLineFigureGeometry:{Start:{...}
                    // End:{...}}, because doubled braces are literal and a nested type's full name
                    // uses '+'.
                    format = @"{0}:{{Start:{{{1}}} End:{{{2}}}}}";
                }
                return String.Format(provider, format,
                        GetType().FullName,
                        StartPoint.ToString(provider),
                        EndPoint.ToString(provider));
            }



            protected Point _startPoint = new Point(0.0, 0.0);
            protected Point _endPoint = new Point(0.0, 0.0);
        }



        #endregion
    }
}
