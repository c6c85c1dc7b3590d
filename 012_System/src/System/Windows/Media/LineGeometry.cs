/*
 * Describes a straight line between StartPoint and EndPoint and keeps both points on an
 * XrwLineFigure's defining geometry. The dependency property callbacks read and write that
 * geometry. GetFlattenedPathGeometry joins the figure's interpolation points with line segments.
 * GetOutlinedPathGeometry emits a single segment taken directly from the two points.
 */
using System;
using System.Windows;
using System.Windows.Media;

using Xrw;

namespace System.Windows.Media
{
    public sealed class LineGeometry : Geometry
    {
        public LineGeometry()
        {
            // A new figure is required before any SetValue call, because the property callbacks
            // store the points on it.
            this._underlayingFigure = new XrwLineFigure();
        }

        /// <summary>
        /// Shares the passed figure instead of copying it, and leaves both points as the figure
        /// already holds them.
        /// </summary>
        public LineGeometry(XrwLineFigure figure)
        {
            this._underlayingFigure = figure;
        }

        public LineGeometry(Point startPoint, Point endPoint)
        {
            this._underlayingFigure = new XrwLineFigure();

            this.SetValue(LineGeometry.StartPointProperty, startPoint);
            this.SetValue(LineGeometry.EndPointProperty, endPoint);
        }

        /// <summary>
        /// Transform is assigned after both points have been written to the figure.
        /// </summary>
        public LineGeometry(Point startPoint, Point endPoint, Transform transform)
        {
            this._underlayingFigure = new XrwLineFigure();

            this.SetValue(LineGeometry.StartPointProperty, startPoint);
            this.SetValue(LineGeometry.EndPointProperty, endPoint);

            this.Transform = transform;
        }

        /// <summary>
        /// Both points default to (0, 0). Each registration routes reads and writes through the
        /// static callbacks below, which target the line figure's geometry.
        /// </summary>
        public static readonly DependencyProperty EndPointProperty = DependencyProperty.Register("EndPoint", typeof(Point), typeof(LineGeometry), new XrwObjectPropertyMetadata(new Point(0.0, 0.0), FrameworkPropertyMetadataOptions.AffectsRender, GetEndPoint, SetEndPoint));
        public static readonly DependencyProperty StartPointProperty = DependencyProperty.Register("StartPoint", typeof(Point), typeof(LineGeometry), new XrwObjectPropertyMetadata(new Point(0.0, 0.0), FrameworkPropertyMetadataOptions.AffectsRender, GetStartPoint, SetStartPoint));

        public override Geometry AsGeometry
        {
            get
            {
                return this;
            }
        }

        public override XrwFigure AsXrwFigure
        {
            get
            {
                return this._underlayingFigure;
            }
        }

        #region Private Accessors
        /// <summary>
        /// Returns null when the figure's defining geometry is some other type, and the callbacks
        /// use the result unchecked.
        /// </summary>
        private XrwLineFigure.XrwLineFigureGeometry UnderlayingLineFigureGeometry
        {
            get
            {
                return this._underlayingFigure.DefiningGeometry as XrwLineFigure.XrwLineFigureGeometry;
            }
        }
        #endregion

        public override Rect GeometryBounds
        {
            get
            {
                Point startPoint = (Point)this.GetValue(LineGeometry.StartPointProperty);
                Point endPoint = (Point)this.GetValue(LineGeometry.EndPointProperty);
                // The bounds are the Rect spanned by the two end points, so a line that is
                // horizontal or vertical gives a rect of zero height or zero width.
                return new Rect(startPoint, endPoint);
            }
        }

        public Point EndPoint
        {
            get
            {
                return (Point)this.GetValue(LineGeometry.EndPointProperty);
            }
            set
            {
                this.SetValue(LineGeometry.EndPointProperty, value);
            }
        }

        public Point StartPoint
        {
            get
            {
                return (Point)this.GetValue(LineGeometry.StartPointProperty);
            }
            set
            {
                this.SetValue(LineGeometry.StartPointProperty, value);
            }
        }

        /// <summary>
        /// Each callback throws ArgumentException unless d is a LineGeometry, then reads or writes
        /// one point on the figure's geometry.
        /// </summary>
        private static object GetStartPoint(DependencyObject d)
        {
            LineGeometry lineGeometry = d as LineGeometry;
            if (lineGeometry == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'LineGeometry'.");
            }

            return lineGeometry.UnderlayingLineFigureGeometry.StartPoint;
        }
        private static void SetStartPoint(DependencyObject d, object value)
        {
            LineGeometry lineGeometry = d as LineGeometry;
            if (lineGeometry == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'LineGeometry'.");
            }

            lineGeometry.UnderlayingLineFigureGeometry.StartPoint = (Point)value;
        }

        private static object GetEndPoint(DependencyObject d)
        {
            LineGeometry lineGeometry = d as LineGeometry;
            if (lineGeometry == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'LineGeometry'.");
            }

            return lineGeometry.UnderlayingLineFigureGeometry.EndPoint;
        }
        private static void SetEndPoint(DependencyObject d, object value)
        {
            LineGeometry lineGeometry = d as LineGeometry;
            if (lineGeometry == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'LineGeometry'.");
            }

            lineGeometry.UnderlayingLineFigureGeometry.EndPoint = (Point)value;
        }

        /// <summary>
        /// The figure's interpolation points become one figure: the first point is the start and
        /// every later point adds a stroked line segment.
        /// </summary>
        public override PathGeometry GetFlattenedPathGeometry(double tolerance, ToleranceType type)
        {
            // Tolerances below 1e-06 are raised to that floor before they are passed on.
            if (tolerance < 1e-06)
            {
                tolerance = 1e-06;
            }

            PathGeometry pathGeometry = new PathGeometry();
            PathFigure pathFigure = new PathFigure();
            pathGeometry.Figures.Add(pathFigure);

            // Cast to the particular type of the line figure geometry.
            XrwLineFigure.XrwLineFigureGeometry lineFeatureGeometry = this.UnderlayingFigureGeometry as XrwLineFigure.XrwLineFigureGeometry;
            // Throws NullReferenceException when the base geometry is not a line figure geometry.
            if (lineFeatureGeometry == null)
            {
                throw new NullReferenceException();
            }

            Point[] roughPointsAsArray = lineFeatureGeometry.FlattenedPathGeometryInterpolationPoints(tolerance);

            // Index 0 is read unconditionally, so at least one interpolation point must come back.
            pathFigure.Start = roughPointsAsArray[0];
            for (int i = 1; i < roughPointsAsArray.Length; ++i)
            {
                LineSegment lineSegment = new LineSegment(roughPointsAsArray[i], true);
                pathFigure.Segments.Add(lineSegment);
            }

            return pathGeometry;
        }

        /// <summary>
        /// Builds the outline from the properties alone: one figure starting at StartPoint with a
        /// single stroked segment to EndPoint.
        /// </summary>
        public override PathGeometry GetOutlinedPathGeometry(double tolerance, ToleranceType type)
        {
            if (tolerance < 1e-06)
            {
                tolerance = 1e-06;
            }

            PathGeometry pathGeometry = new PathGeometry();
            PathFigure pathFigure = new PathFigure();
            pathGeometry.Figures.Add(pathFigure);

            // Build path

            pathFigure.Start = this.StartPoint;

            LineSegment lineSegment = new LineSegment(this.EndPoint, true);
            pathFigure.Segments.Add(lineSegment);

            return pathGeometry;
        }
    }
}
