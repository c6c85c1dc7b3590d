using System;
using System.Windows;
using System.Windows.Media;
using X11;
using XrwXAML;

namespace Xrw
{
    /// <summary>
    /// This encapsulates the geometry defining aspects of a line figure object.
    /// </summary>
    public class XrwLineFigure : XrwFigure
    {
        public XrwLineFigure()
        {
        }

        public XrwLineFigure(double x1, double y1, double x2, double y2)
        {
            ((_geometry as XrwLineFigureGeometry)).StartPoint = new Point(x1, y1);
            ((_geometry as XrwLineFigureGeometry)).EndPoint = new Point(x2, y2);
        }

        #region Interface: XrwFigure

        /// <summary>
        /// This provides the current bounding rectangle of the figure object.
        /// </summary>
        public override Rect GeometryBounds
        {
            get 
            {
                return ((_geometry as XrwLineFigureGeometry) as XrwFigureGeometry).Bounds;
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
        /// This defines the X coordinate of the starting point of the XrwLineObject.
        /// </summary>
        public double StartX
        {
            get
            {
                return ((_geometry as XrwLineFigureGeometry)).StartX;
            }// end get
            set
            {
                ((_geometry as XrwLineFigureGeometry)).StartX = value;
            }// end set
        }// end property 'StartX'

        /// <summary>
        /// This defines the Y coordinate of the starting point of the XrwLineObject.
        /// </summary>
        public double StartY
        {
            get
            {
                return ((_geometry as XrwLineFigureGeometry)).StartY;
            }// end get
            set
            {
                ((_geometry as XrwLineFigureGeometry)).StartY = value;
            }// end set
        }// end property 'StartY'

        /// <summary>
        /// This defines the point of the starting point of the XrwLineObject.
        /// </summary>
        public Point StartPoint
        {
            get 
            {
                return ((_geometry as XrwLineFigureGeometry)).StartPoint;
            }// end get
            set 
            {
                ((_geometry as XrwLineFigureGeometry)).StartPoint = value;
            }// end set
        }// end property 'StartPoint'

        /// <summary>
        /// This defines the X coordinate of the ending point of the XrwLineObject.
        /// </summary>
        public double EndX
        {
            get
            {
                return ((_geometry as XrwLineFigureGeometry)).EndX;
            }// end get
            set
            {
                ((_geometry as XrwLineFigureGeometry)).EndX = value;
            }// end set
        }// end property 'EndX'

        /// <summary>
        /// This defines the Y coordinate of the ending point of the XrwLineObject.
        /// </summary>
        public double EndY
        {
            get
            {
                return ((_geometry as XrwLineFigureGeometry)).EndY;
            }// end get
            set
            {
                ((_geometry as XrwLineFigureGeometry)).EndY = value;
            }// end set
        }// end property 'EndY'

        /// <summary>
        /// This defines the point of the ending point of the XrwLineObject.
        /// </summary>
        public Point EndPoint
        {
            get 
            {
                return ((_geometry as XrwLineFigureGeometry)).EndPoint;
            }// end get
            set 
            {
                ((_geometry as XrwLineFigureGeometry)).EndPoint = value;
            }// end set
        }// end property 'EndPoint'

        /// <summary>
        /// This geometry setting of the  figure is dependent on the StartX-EndX difference values.
        /// </summary>
        public override double Width
        {
            get // override
            {
                // Width is the absolute X difference, while Height below keeps its sign, so a line
                // running left reports a positive width but a line running up reports a negative
                // height.
                return Math.Abs(((_geometry as XrwLineFigureGeometry)).EndX - ((_geometry as XrwLineFigureGeometry)).StartX);
            }// end get
            set // override
            {
                ((_geometry as XrwLineFigureGeometry)).XDifference = (((_geometry as XrwLineFigureGeometry)).XDifference < 0 ? -value : value);
            }// end set
        }// end property 'Width'

        /// <summary>
        /// This geometry setting of the  figure is dependent on the StartY-EndY difference values.
        /// </summary>
        public override double Height
        {
            get // override
            {
                return (((_geometry as XrwLineFigureGeometry)).EndY - ((_geometry as XrwLineFigureGeometry)).StartY);
            }// end get
            set // override
            {
                ((_geometry as XrwLineFigureGeometry)).IncreaseYDifferenceBy(value - (((_geometry as XrwLineFigureGeometry)).EndY - ((_geometry as XrwLineFigureGeometry)).StartY));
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
                // The hash is the XOR of the geometry hash and the geometry transform hash, with a
                // missing part contributing zero.
                int hash = 0;

                XrwLineFigureGeometry definingGeometry = DefiningGeometry as XrwLineFigureGeometry;
                if (definingGeometry != null)
                {
                    hash = hash ^ definingGeometry.GetHashCode();
                }
                Transform geometryTransform = IGeometryTransform;
                if (geometryTransform != null)
                {
                    hash = hash ^ geometryTransform.GetHashCode();
                }
                return hash;
            }// end get
        }// end property 'RenderedGeometryHash'

        #region Drawing
        public override void XrwDrawToPixmap(X11PaintEventArgs pixmapPaintEventArgs, Point drawingOffset, Point drawingScale)
        {
            Point[] draw = DrawGeometryPathFlattenedInterpolationPoints(0.25);
            // The points are shifted before they are scaled, so the offset is scaled as well; an
            // offset of 5 with scale 2 moves each point by 10.
            if (draw == null) { return; }
            if (drawingOffset.X != 0 || drawingOffset.Y != 0)
            {
                for (int i = 0; i < draw.Length; i++)
                {
                    draw[i].X = draw[i].X + drawingOffset.X;
                    draw[i].Y = draw[i].Y + drawingOffset.Y;
                }
            }
            if (drawingScale.X != 1 || drawingScale.Y != 1)
            {
                for (int i = 0; i < draw.Length; i++)
                {
                    draw[i].X = draw[i].X * drawingScale.X;
                    draw[i].Y = draw[i].Y * drawingScale.Y;
                }
            }

            // The line is always drawn in opaque white into the pixmap, regardless of its stroke.
            pixmapPaintEventArgs.Graphics.NativeSurface.DrawLines(
                pixmapPaintEventArgs.Graphics.NativeGC, draw, X11lib.XCoordinateMode.CoordModeOrigin, new TColor(255, 255, 255, 255));
        }// end method 'XrwDrawToPixmap'

        /// <summary>
        /// This redraws the object on the surface when called during  repaint event.
        /// </summary>
        /// <param name="paintEventArgs">a set of arguments describing some properties, usually also the current clip rectangle</param>
        /// <param name="wrapper">An object wrapper to retrieve optional other state information from</param>
        public override void Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
        {
            bool drawLine = false;

            TColor strokeColor = new TColor(); // no color = transparent

            // A solid stroke brush from markup has first priority; other brush types leave the
            // stroke off at this step.
            if (this is XrwLineFigureForXaml && (this as XrwLineFigureForXaml).Stroke != null)
            {
                var solidColorBrush = (this as XrwLineFigureForXaml).Stroke as SolidColorBrush;
                if (solidColorBrush != null)
                {
                    strokeColor = solidColorBrush.Color.TColor;
                    drawLine = true;
                }
            }

            // Override the geometry color if necessary:
            if (!drawLine && _strokePenInfo != null)
            {
                // The pen colour is used only when no markup stroke already enabled drawing and
                // the stroke colour is not fully transparent.
                if (StrokeColor.ARGB != TColor.Transparent.ARGB)
                {
                    strokeColor = _strokePenInfo.Color;
                    drawLine= true;
                }
            }

            // Override the geometry color if necessary:
            if (Selected)
            {
                // Selection overrides every other stroke colour.
                strokeColor = _strokeColorSelected;
                drawLine = true;
            }

            if (drawLine && !strokeColor.IsPixelInitialized)
            {
                // A colour without an allocated pixel value cannot be drawn on the native surface,
                // so the nearest colour in the colormap is allocated first.
                strokeColor.P = paintEventArgs.Graphics.NativeSurface.AllocateClosestColor(strokeColor.ColorHTMLNameRGB()).P; // force color pixel reallocation
            }

            if (drawLine)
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
                    paintEventArgs.Graphics.NativeSurface.SetLineAttributes(paintEventArgs.Graphics.NativeGC, (uint)(StrokeThickness + 0.5), X11lib.XGCLineStyle.LineOnOffDash, X11lib.XGCCapStyle.CapButt, StrokeLineJoin);
                    if (StrokeDashArray.Length > 1)
                    {
                        SimpleLog.LogLine(System.Diagnostics.TraceEventType.Information, GetType().Name + "::Draw () X11 doesn't support individual dash arrays.");
                    }
                    // Only the first dash entry is used; the dash length is the thickness plus
                    // twice that entry, rounded.
                    paintEventArgs.Graphics.NativeSurface.SetDashAttributes(paintEventArgs.Graphics.NativeGC, (int)(StrokeDashOffset + 0.5), (int)(StrokeThickness + StrokeDashArray[0] * 2 + 0.5));
                }
            }
            else if (paintEventArgs.Graphics.NativeGC.CurrentLineWidth != 0)
            {
                // The line width is reset only when it is not already zero, which saves a round
                // trip to the server.
                paintEventArgs.Graphics.NativeSurface.SetLineAttributes(paintEventArgs.Graphics.NativeGC, 0, X11lib.XGCLineStyle.LineSolid, X11lib.XGCCapStyle.CapButt, X11lib.XGCJoinStyle.JoinMiter);
            }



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
            Point[] draw = DrawGeometryPathFlattenedInterpolationPoints(0.25);
            if (draw == null || draw.Length == 0) { return; }
            // The points are shifted from local coordinates by the clip origin and the left and
            // top margins.
            if (paintEventArgs.ClipRectangle.X != 0 || paintEventArgs.ClipRectangle.Y != 0 || leftMargin != 0 || topMargin != 0)
            {
                for (int i = 0; i < draw.Length; i++)
                {
                    draw[i].X = draw[i].X + paintEventArgs.ClipRectangle.X + leftMargin;
                    draw[i].Y = draw[i].Y + paintEventArgs.ClipRectangle.Y + topMargin;
                }
            }

            if (drawLine)
            {
                paintEventArgs.Graphics.NativeSurface.DrawLines(
                     paintEventArgs.Graphics.NativeGC, draw, X11lib.XCoordinateMode.CoordModeOrigin, strokeColor);
            }
            else
            {
                // Without a stroke the line is still drawn, in opaque white with a zero-width
                // line.
                paintEventArgs.Graphics.NativeSurface.DrawLines(
                    paintEventArgs.Graphics.NativeGC, draw, X11lib.XCoordinateMode.CoordModeOrigin, new TColor(255, 255, 255, 255));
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
            // Height can be negative, giving a negative factor that flips the Y coordinates.
            if (Width != 0 && Height != 0)
            {
                double factX = newSize.Width / Width;
                double factY = newSize.Height / Height;
                // Setting Width and Height first and then the start and end points means the end
                // points are finally set by their own scaling, which overrides the size change.
                Width *= factX;
                Height *= factY;
                StartX *= factX;
                StartY *= factY;
                EndX *= factX;
                EndY *= factY;
            }
            else if (Width != 0)
            {
                // A zero height means a horizontal line, so only the X coordinates are scaled.
                double fact = newSize.Width / Width;
                this.Width *= fact;
                this.StartX *= fact;
                this.EndX *= fact;
            }
            else if (Height != 0)
            {
                double fact = newSize.Height / Height;
                this.Height *= fact;
                this.StartY *= fact;
                this.EndY *= fact;
            }
            else 
            {
                // default line:
                Width = newSize.Width;
                // A fully degenerate line is rebuilt from the origin to the full new size.
                this.StartX = 0;
                Height = newSize.Height;
                this.StartY = 0;
                // and fit:
                this.EndX = Width;
                this.EndY = Height;
            }
        }// end method 'ResizeTo'
        #endregion Resizing

        #region Nested Classes
        /// <summary>
        /// This class is used to encapsulate the XrwLineFigure geometry.
        /// </summary>
        public class XrwLineFigureGeometry : XrwFigure.XrwFigureGeometry
        {
            /// <summary>
            /// Only the start point and the offset to the end are stored, so moving the start moves
            /// the whole line, while setting EndX or EndY changes only the offset.
            /// </summary>
            protected Point _startPoint = new Point(0, 0); // 'X1, Y1'
            /// <summary>
            /// The end point is always derived as the start point plus this vector.
            /// </summary>
            protected Vector _pointDifference = new Vector(0, 0);  // the result 'X2 - X1, Y2 - Y1'

            public XrwLineFigureGeometry()
            {
            }

            /// <summary>
            /// This provides the current bounding rectangle of the figure object.
            /// </summary>
            public override Rect Bounds
            {
                get
                {
                    return new Rect(
                        this.StartX,
                        this.StartY,
                        (this.EndX - this.StartX),
                        (this.EndY - this.StartY));
                }// end get
            }// end property 'Rect'

            /// <summary>
            /// This defines the X coordinate of the starting point of the XrwLineObject.
            /// </summary>
            public double StartX
            {
                get
                {
                    return _startPoint.X;
                }// end get
                set
                {
                    _startPoint.X = value;
                }// end set
            }// end property 'StartX'

            /// <summary>
            /// This defines the Y coordinate of the starting point of the XrwLineObject.
            /// </summary>
            public double StartY
            {
                get
                {
                    return _startPoint.Y;
                }// end get
                set
                {
                    _startPoint.Y = value;
                }// end set
            }// end property 'StartY'

            /// <summary>
            /// This defines the point of the starting point of the XrwLineObject.
            /// </summary>
            public Point StartPoint
            {
                get
                {
                    return _startPoint;
                }// end get
                set
                {
                    _startPoint = value;
                }// end set
            }// end property 'StartPoint'

            /// <summary>
            /// This defines the X coordinate of the ending point of the XrwLineObject.
            /// </summary>
            public double EndX
            {
                get
                {
                    return _startPoint.X + _pointDifference.X;
                }// end get
                set
                {
                    _pointDifference.X = value - _startPoint.X;
                }// end set
            }// end property 'EndX'

            /// <summary>
            /// This defines the Y coordinate of the ending point of the XrwLineObject.
            /// </summary>
            public double EndY
            {
                get
                {
                    return _startPoint.Y + _pointDifference.Y;
                }// end get
                set
                {
                    _pointDifference.Y = value - _startPoint.Y;
                }// end set
            }// end property 'EndY'

            /// <summary>
            /// This defines the point of the ending point of the XrwLineObject.
            /// </summary>
            public Point EndPoint
            {
                get
                {
                    return new Point(_startPoint.X + _pointDifference.X, _startPoint.Y + _pointDifference.Y);
                }// end get
                set
                {
                    // The stored difference becomes the end point minus the current start point,
                    // so the start point has to be set before the end point.
                    _pointDifference = value - _startPoint;
                }// end set
            }// end property 'EndPoint'

            /// <summary>
            /// This defines the difference of X1-X2 when the line is parallel to the x-Axis or when looked at from the left aligned X-axis.
            /// with X1 being the point of lower X value and X2 the
            /// NOTE: This does NOT imply the end point is on the right of the start point.
            /// </summary>
            public double XDifference
            {
                get
                {
                    return this.EndX - this.StartX;
                }// end get
                set
                {
                    IncreaseXDifferenceBy(value - XDifference);
                }// end set
            }// end property 'XDifference'

            /// <summary>
            /// This defines the difference of Y1-Y2 when the line is parallel to the y-Axis or when looked at from the top aligned y-axis.
            /// with Y1 being the point of lower Y value and Y2 the
            /// NOTE: This does NOT imply the end point is below of the start point.
            /// </summary>
            public double YDifference
            {
                get
                {
                    return this.EndY - this.StartY;
                }// end get
                set
                {
                    IncreaseYDifferenceBy(value - YDifference);
                }// end set
            }// end property 'YDifference'

            public void IncreaseXDifferenceBy(double changeX)
            {
                // This keeps the start point fixed and moves only the end point along X.
                _pointDifference += new Vector(changeX, 0);
            }// end method 'IncreaseXDifferenceBy'

            public void IncreaseYDifferenceBy(double changeY)
            {
                _pointDifference += new Vector(0, changeY);
            }// end method 'IncreaseYDifferenceBy'


            /// <summary>
            /// This returns a polyline of interpolation points derived from the defined geometry of the object.
            /// </summary>
            /// <param name="tolerance">This is the maximum length distance of the interpolation to the path if e.g. the path is curved. The parameter must be a positive value greater than zero.</param>
            /// <returns>A list of interpolation points for the current geometry.</returns>
            public override Point[] FlattenedPathGeometryInterpolationPoints(double tolerance)
            {
                int linePoints = 2;
                // The tiers match the ellipse flattening, giving 3, 5 or 9 points instead of 2 for
                // finer tolerances.
                if (tolerance < 0.00025)
                {
                    // smoothing for non linear transforms:
                    linePoints = linePoints * 8 - 7;
                }
                else if (tolerance < 0.0025)
                {
                    // at least 4 times better distanceTolerance:
                    linePoints = linePoints * 4 - 3;
                }
                else if (tolerance < 0.025)
                {
                    // at least 2 times better distanceTolerance:
                    linePoints = linePoints * 2 - 1;
                }
                Point[] result = new Point[linePoints];
                result[0] = new Point(StartX, StartY);
                result[linePoints - 1] = new Point(EndX, EndY);
                if (linePoints > 2)
                {
                    // The perpendicular of the direction, scaled to the tolerance length; a
                    // zero-length line gives dist 0 and so NaN coordinates.
                    double diffX = -YDifference, diffY = XDifference;
                    double dist = Math.Sqrt(diffX * diffX + diffY * diffY);
                    diffX = (diffX * tolerance) / dist;
                    diffY = (diffY * tolerance) / dist;
                    for (int i = 1; i < linePoints - 1; i++)
                    {
                        // Every inner point gets the same position near the start, offset by the
                        // tolerance, instead of being spread along the line.
                        result[i] = new Point(StartX + diffX, StartY + diffY);
                    }
                }
                return result;
            }// end method 'FlattenedPathGeometryInterpolationPoints'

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
                    format = "{0}:{{Line:{{{1}}} Difference:{{{2}}}}}";
                }

                return string.Format(provider, format, new object[] { this.GetType().FullName, this.StartPoint.ToString(provider), this._pointDifference.ToString(provider) });
            }
        }
        #endregion Nested Classes
    }// end class 'XrwLineFigure'
}// end namespace
