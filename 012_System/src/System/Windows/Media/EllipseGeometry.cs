/*
 * Describes an ellipse by a center and two radii and backs every value with an XrwEllipseFigure
 * that draws it. Each dependency property is registered with a getter and a setter callback, and
 * those callbacks read and write the matching field on the figure's defining geometry.
 * GeometryBounds reads those values back to form the bounding box. GetFlattenedPathGeometry asks
 * the figure for interpolation points and joins them with straight segments.
 * GetOutlinedPathGeometry works only from Center and the radii and builds four cubic Bezier
 * quarter arcs.
 */
using System;
using System.Windows;
using System.Windows.Media;

using Xrw;

namespace System.Windows.Media
{
    /// <summary>
    /// Every constructor assigns the underlying figure before it sets any property value, because
    /// the property callbacks write through that figure's defining geometry.
    /// </summary>
    public sealed class EllipseGeometry : Geometry
    {
        public EllipseGeometry()
        {
            // A fresh figure is created here, so the ellipse starts from whatever values that
            // figure holds.
            this._underlayingFigure = new XrwEllipseFigure();
        }

        /// <summary>
        /// Wraps an existing figure without copying it, so changes made through this geometry show
        /// up on that figure and the reverse. No property values are set, so Center and the radii
        /// are whatever the figure already holds.
        /// </summary>
        public EllipseGeometry(XrwEllipseFigure figure)
        {
            this._underlayingFigure = figure;
        }

        /// <summary>
        /// Center is the middle of the rect and the radii are half its size. For example, rect (0,
        /// 0, 100, 50) gives center (50, 25), RadiusX 50 and RadiusY 25.
        /// </summary>
        public EllipseGeometry(Rect rect)
        {
            this._underlayingFigure = new XrwEllipseFigure();

            this.SetValue(EllipseGeometry.CenterProperty, new Point(rect.X + (rect.Width / 2), rect.Y + (rect.Height / 2)));
            this.SetValue(EllipseGeometry.RadiusXProperty, (rect.Width / 2));
            this.SetValue(EllipseGeometry.RadiusYProperty, (rect.Height / 2));
        }

        public EllipseGeometry(Point center, double radiusX, double radiusY)
        {
            this._underlayingFigure = new XrwEllipseFigure();

            this.SetValue(EllipseGeometry.CenterProperty, center);
            this.SetValue(EllipseGeometry.RadiusXProperty, radiusX);
            this.SetValue(EllipseGeometry.RadiusYProperty, radiusY);
        }

        /// <summary>
        /// Transform is assigned after the three geometry values have been written to the figure.
        /// </summary>
        public EllipseGeometry(Point center, double radiusX, double radiusY, Transform transform)
        {
            this._underlayingFigure = new XrwEllipseFigure();

            this.SetValue(EllipseGeometry.CenterProperty, center);
            this.SetValue(EllipseGeometry.RadiusXProperty, radiusX);
            this.SetValue(EllipseGeometry.RadiusYProperty, radiusY);

            this.Transform = transform;
        }

        /// <summary>
        /// Each registration passes a default value, AffectsRender, and a getter/setter pair that
        /// stores the value on the ellipse figure's geometry.
        /// </summary>
        public static readonly DependencyProperty CenterProperty = DependencyProperty.Register("Center", typeof(Point), typeof(EllipseGeometry), new XrwObjectPropertyMetadata(new Point(), FrameworkPropertyMetadataOptions.AffectsRender, EllipseGeometry.GetCenter, EllipseGeometry.SetCenter));
        public static readonly DependencyProperty RadiusXProperty = DependencyProperty.Register("RadiusX", typeof(double), typeof(EllipseGeometry), new XrwObjectPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, EllipseGeometry.GetRadiusX, EllipseGeometry.SetRadiusX));
        public static readonly DependencyProperty RadiusYProperty = DependencyProperty.Register("RadiusY", typeof(double), typeof(EllipseGeometry), new XrwObjectPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, EllipseGeometry.GetRadiusY, EllipseGeometry.SetRadiusY));
        /// <summary>
        /// RadiusVector is its own property, backed by a separate field on the figure's geometry.
        /// Its setter rejects any value whose runtime type is not exactly Vector.
        /// </summary>
        public static readonly DependencyProperty RadiusVectorProperty = DependencyProperty.Register("RadiusVector", typeof(Vector), typeof(EllipseGeometry), new XrwObjectPropertyMetadata(new Vector(), FrameworkPropertyMetadataOptions.AffectsRender, EllipseGeometry.GetRadiusVector, EllipseGeometry.SetRadiusVector));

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

        /// <summary>
        /// The as-cast yields null when the figure's defining geometry is not an ellipse figure
        /// geometry, and the callbacks below dereference it without a check.
        /// </summary>
        private XrwEllipseFigure.XrwEllipseFigureGeometry UnderlayingEllipseFigureGeometry
        {
            get
            {
                return this._underlayingFigure.DefiningGeometry as XrwEllipseFigure.XrwEllipseFigureGeometry;
            }
        }

        /// <summary>
        /// Bounds are the axis-aligned box around the ellipse. For example, center (10, 20) with
        /// RadiusX 5 and RadiusY 3 gives Rect(5, 17, 10, 6).
        /// </summary>
        public override Rect GeometryBounds
        {
            get
            {
                Point center = (Point)this.GetValue(EllipseGeometry.CenterProperty);
                double radiusX = (double)this.GetValue(EllipseGeometry.RadiusXProperty);
                double radiusY = (double)this.GetValue(EllipseGeometry.RadiusYProperty);
                return new Rect(center.X - radiusX, center.Y - radiusY, 2.0 * radiusX, 2.0 * radiusY);
            }
        }

        public Point Center
        {
            get
            {
                return (Point)this.GetValue(EllipseGeometry.CenterProperty);
            }
            set
            {
                this.SetValue(EllipseGeometry.CenterProperty, value);
            }
        }

        public double RadiusX
        {
            get
            {
                return (double)this.GetValue(EllipseGeometry.RadiusXProperty);
            }
            set
            {
                this.SetValue(EllipseGeometry.RadiusXProperty, value);
            }
        }

        public double RadiusY
        {
            get
            {
                return (double)this.GetValue(EllipseGeometry.RadiusYProperty);
            }
            set
            {
                this.SetValue(EllipseGeometry.RadiusYProperty, value);
            }
        }

        public Vector RadiusVector
        {
            get
            {
                return (Vector)this.GetValue(EllipseGeometry.RadiusVectorProperty);
            }
            set
            {
                this.SetValue(EllipseGeometry.RadiusVectorProperty, value);
            }
        }

        /// <summary>
        /// Every callback below first checks that d is an EllipseGeometry and throws
        /// ArgumentException if it is not. It then forwards to one member of the figure's geometry.
        /// </summary>
        private static object GetCenter(DependencyObject d)
        {
            EllipseGeometry ellipseGeometry = d as EllipseGeometry;
            if (ellipseGeometry == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'EllipseGeometry'.");
            }

            return ellipseGeometry.UnderlayingEllipseFigureGeometry.CenterPoint;
        }
        private static void SetCenter(DependencyObject d, object value)
        {
            EllipseGeometry ellipseGeometry = d as EllipseGeometry;
            if (ellipseGeometry == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'EllipseGeometry'.");
            }

            ellipseGeometry.UnderlayingEllipseFigureGeometry.CenterPoint = (Point)value;
        }

        private static object GetRadiusX(DependencyObject d)
        {
            EllipseGeometry ellipseGeometry = d as EllipseGeometry;
            if (ellipseGeometry == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'EllipseGeometry'.");
            }

            return ellipseGeometry.UnderlayingEllipseFigureGeometry.RadiusX;
        }
        private static void SetRadiusX(DependencyObject d, object value)
        {
            EllipseGeometry ellipseGeometry = d as EllipseGeometry;
            if (ellipseGeometry == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'EllipseGeometry'.");
            }

            ellipseGeometry.UnderlayingEllipseFigureGeometry.RadiusX = (double)value;
        }

        private static object GetRadiusY(DependencyObject d)
        {
            EllipseGeometry ellipseGeometry = d as EllipseGeometry;
            if (ellipseGeometry == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'EllipseGeometry'.");
            }

            return ellipseGeometry.UnderlayingEllipseFigureGeometry.RadiusY;
        }
        private static void SetRadiusY(DependencyObject d, object value)
        {
            EllipseGeometry ellipseGeometry = d as EllipseGeometry;
            if (ellipseGeometry == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'EllipseGeometry'.");
            }

            ellipseGeometry.UnderlayingEllipseFigureGeometry.RadiusY = (double)value;
        }

        private static object GetRadiusVector(DependencyObject d)
        {
            EllipseGeometry ellipseGeometry = d as EllipseGeometry;
            if (ellipseGeometry == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'EllipseGeometry'.");
            }

            return ellipseGeometry.UnderlayingEllipseFigureGeometry.RadiusVector;
        }
        private static void SetRadiusVector(DependencyObject d, object value)
        {
            EllipseGeometry ellipseGeometry = d as EllipseGeometry;
            if (ellipseGeometry == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type 'EllipseGeometry'.");
            }
            // The type comparison is exact, so only a boxed Vector passes this check.
            if (typeof(Vector) != value.GetType())
            {
                throw new ArgumentException("The object 'value' must be of type 'System.Windows.Vector'.");
            }

            ellipseGeometry.UnderlayingEllipseFigureGeometry.RadiusVector = (Vector)value;
        }

        /// <summary>
        /// Builds one open figure from the ellipse figure's interpolation points: the first point
        /// is the start and each later point adds a stroked line segment.
        /// </summary>
        public override PathGeometry GetFlattenedPathGeometry(double tolerance, ToleranceType type)
        {
            // Any tolerance below 1e-06, including zero or a negative value, is raised to 1e-06
            // before it reaches the figure.
            if (tolerance < 1e-06)
            {
                tolerance = 1e-06;
            }

            PathGeometry pathGeometry = new PathGeometry();
            PathFigure pathFigure = new PathFigure();
            pathGeometry.Figures.Add(pathFigure);

            // Cast to the particular type of the ellipse figure geometry.
            XrwEllipseFigure.XrwEllipseFigureGeometry ellipseFeatureGeometry = this.UnderlayingFigureGeometry as XrwEllipseFigure.XrwEllipseFigureGeometry;
            // Fails with NullReferenceException when the base geometry is not an ellipse figure
            // geometry.
            if (ellipseFeatureGeometry == null)
            {
                throw new NullReferenceException();
            }

            Point[] roughPointsAsArray = ellipseFeatureGeometry.FlattenedPathGeometryInterpolationPoints(tolerance);

            // Index 0 is read unconditionally, so the figure must return at least one point.
            pathFigure.Start = roughPointsAsArray[0];
            for (int i = 1; i < roughPointsAsArray.Length; ++i)
            {
                LineSegment lineSegment = new LineSegment(roughPointsAsArray[i], true);
                pathFigure.Segments.Add(lineSegment);
            }

            return pathGeometry;
        }

        /// <summary>
        /// Approximates the ellipse with four cubic Bezier segments in one figure. Only Center,
        /// RadiusX and RadiusY are used to place the points.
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

            // 'ControlPointScalar' is a factor by which the control points are shifted relative to the radii for a very good Bezier approximation of the circle.
            const double ControlPointScalar = 0.55;

            // The quarters run top to right, right to bottom, bottom to left, and left back to
            // top. For center (0, 0) and both radii 10, the first quarter goes from (0, -10)
            // through (5.5, -10) and (10, -5.5) and ends at (10, 0).
            for (int i = 0; i < 4; ++i)
            {
                Point[] controlPoints = new Point[4];
                // Only the first quarter sets the figure start. Each later BezierSegment continues
                // from the end point of the segment before it.
                if (0 == i)
                {
                    controlPoints[0] = new Point(this.Center.X, this.Center.Y - this.RadiusY);
                    controlPoints[1] = new Point(this.Center.X + (this.RadiusX * ControlPointScalar), this.Center.Y - this.RadiusY);
                    controlPoints[2] = new Point(this.Center.X + this.RadiusX, this.Center.Y - (this.RadiusY * ControlPointScalar));
                    controlPoints[3] = new Point(this.Center.X + this.RadiusX, this.Center.Y);

                    pathFigure.Start = controlPoints[0];
                    BezierSegment roughBezierSegment = new BezierSegment(controlPoints[1], controlPoints[2], controlPoints[3], true);
                    pathFigure.Segments.Add(roughBezierSegment);
                }
                else if (1 == i)
                {
                    // controlPoints[0] is the previous quarter's end point and is not passed to
                    // the segment. It is kept here only to show where the arc begins.
                    controlPoints[0] = new Point(this.Center.X + this.RadiusX, this.Center.Y);
                    controlPoints[1] = new Point(this.Center.X + this.RadiusX, this.Center.Y + (this.RadiusY * ControlPointScalar));
                    controlPoints[2] = new Point(this.Center.X + (this.RadiusX * ControlPointScalar), this.Center.Y + this.RadiusY);
                    controlPoints[3] = new Point(this.Center.X, this.Center.Y + this.RadiusY);

                    // 'pathFigure.Start' does not be set according to the traversal direction of the bezier curve which is clockwise.
                    BezierSegment roughBezierSegment = new BezierSegment(controlPoints[1], controlPoints[2], controlPoints[3], true);
                    pathFigure.Segments.Add(roughBezierSegment);

                }
                else if (2 == i)
                {
                    controlPoints[0] = new Point(this.Center.X, this.Center.Y + this.RadiusY);
                    controlPoints[1] = new Point(this.Center.X - (this.RadiusX * ControlPointScalar), this.Center.Y + this.RadiusY);
                    controlPoints[2] = new Point(this.Center.X - this.RadiusX, this.Center.Y + (this.RadiusY * ControlPointScalar));
                    controlPoints[3] = new Point(this.Center.X - this.RadiusX, this.Center.Y);

                    // 'pathFigure.Start' does not be set according to the traversal direction of the bezier curve which is clockwise.
                    BezierSegment roughBezierSegment = new BezierSegment(controlPoints[1], controlPoints[2], controlPoints[3], true);
                    pathFigure.Segments.Add(roughBezierSegment);

                }
                else
                {
                    // The last quarter ends at (Center.X, Center.Y - RadiusY), which is the start
                    // point, so the outline meets itself.
                    controlPoints[0] = new Point(this.Center.X - this.RadiusX, this.Center.Y);
                    controlPoints[1] = new Point(this.Center.X - this.RadiusX, this.Center.Y - (this.RadiusY * ControlPointScalar));
                    controlPoints[2] = new Point(this.Center.X - (this.RadiusX * ControlPointScalar), this.Center.Y - this.RadiusY);
                    controlPoints[3] = new Point(this.Center.X, this.Center.Y - this.RadiusY);

                    // 'pathFigure.Start' does not be set according to the traversal direction of the bezier curve which is clockwise.
                    BezierSegment roughBezierSegment = new BezierSegment(controlPoints[1], controlPoints[2], controlPoints[3], true);
                    pathFigure.Segments.Add(roughBezierSegment);
                }
            }
            return pathGeometry;
        }
    }
}
