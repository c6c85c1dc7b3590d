/*
 * Provides the shared base for drawable figures: it keeps the defining geometry, the geometry and
 * render transforms, the stroke pen, the fill and the selection state. It turns a subclass's
 * rendered geometry into device points for hit testing and bounds.
 * DrawGeometryPathFlattenedInterpolationPoints is the pipeline that does this: it starts from the
 * subclass's RenderedGeometryCache and ends with the canvas offset and scale. DrawHitTest and
 * GetDrawBounds use those points, while GetBounds works from the rendered geometry alone. Stroke
 * style properties forward to the nested XrwFigureGeometry, and layout attributes such as
 * Constraints and Margin live in a lazily created attribute store.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using X11;
using XrwXAML;

namespace Xrw
{
    public abstract class XrwFigure : XrwObject,
                                      BaseGeometryWrapper,
                                      XrwGeometryWrapper,
                                      XrwICompositeChild,
                                      XrwICompositeChildWrapper,
                                      XrwICompositeChildXrwWrapper
    {
        /// <summary>
        /// The base constructor runs before any subclass constructor body, so the default black pen
        /// already exists when subclasses initialize their geometry.
        /// </summary>
        public XrwFigure()
        {
            InitializeFigureResources();
        }



        /// <summary>
        /// Subclasses return a hash over the inputs of their rendered geometry; the line figure
        /// compares it with a stored hash to decide whether to rebuild its cache.
        /// </summary>
        public abstract int RenderedGeometryHash
        {
            get;
        }

        /// <summary>
        /// Returns the how the geometry would look, were it to be rendered. Note, the returned
        /// geometry is owned by the figure and could be released at any time, so a reference on
        /// it could immediately become dangling!
        /// </summary>
        public abstract XrwFigureGeometry RenderedGeometryCache
        {
            get;
        }



        public abstract Brush Fill
        {
            get;
            set;
        }



        public abstract Rect GeometryBounds
        {
            get;
        }



        /// <summary>
        /// Gets or sets the height of the figure.
        /// </summary>
        public virtual System.Double Height
        {
            get
            {
                return _fixedSize.Height;
            }

            set
            {
                _fixedSize.Height = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the figure.
        /// </summary>
        public virtual System.Double Width
        {
            get
            {
                return _fixedSize.Width;
            }

            set
            {
                _fixedSize.Width = value;
            }
        }



        #region Member variables.


        /// <summary>
        /// The "size" that "Width" and "Height" are intended to return.
        /// Has a "Size" value of "-1, -1", if neither the "Width" nor the "Height"
        /// are defined, so they are interpreted to be "NaN". "Size.IsEmpty" returns
        /// true in this case too.
        /// </summary>
        protected Size _fixedSize = new Size(-1, -1);

        /// <summary>
        /// Defining geometry, set by subclasses (the line figure creates it in its initializer);
        /// every stroke style property below casts it to XrwFigureGeometry and forwards to it.
        /// </summary>
        protected XrwIFigureGeometry _geometry = null;
        /// <summary>
        /// Optional transform on the geometry's own coordinates; the draw pipeline skips it when it
        /// is null or identity.
        /// </summary>
        protected Transform _geometryTransform = null;

        /// <summary>
        /// Pivot for the render transform, in fractions of the current point bounds: (0,0) is the
        /// top-left corner and (0.5,0.5) the center.
        /// </summary>
        protected Point _renderTransformOrigin = new Point(0.0, 0.0);
        /// <summary>
        /// The pipeline copies this transform's matrix before adding the origin pivot, so the
        /// stored transform itself is not modified.
        /// </summary>
        protected Transform _renderTransform = null;

        /// <summary>
        /// Stroke pen; InitializeFigureResources sets it to opaque black and the StrokeColor setter
        /// replaces it.
        /// </summary>
        protected X11PenInfo _strokePenInfo = null;
        /// <summary>
        /// When non-null, DrawHitTest tests the filled area instead of the stroke segments.
        /// </summary>
        protected Brush _fill = null;

        /// <summary>
        /// When true, the line figure's Redraw strokes with _strokeColorSelected regardless of
        /// other stroke sources.
        /// </summary>
        protected Boolean _selected = false;

        protected Double _opacity = 1.0;

        #endregion


        #region Static variables.

        /// <summary>
        /// Hit tolerance shared by every figure: the bounds pre-check in DrawHitTest passes twice
        /// this value, and each stroke segment is tested with it.
        /// </summary>
        static protected Double _hitFuzzy = 3.0;

        static public Double HitFuzzy
        {
            get
            {
                return _hitFuzzy;
            }
            set
            {
                _hitFuzzy = value;
            }
        }

        /// <summary>
        /// Shared by all figures, so changing it affects every selected figure drawn afterwards.
        /// </summary>
        protected static TColor _strokeColorSelected =
                TColor.FromARGB(255, 192, 64, 64);

        static protected TColor StrokeColorSelected
        {
            get
            {
                return _strokeColorSelected;
            }
            set
            {
                _strokeColorSelected = value;
            }
        }

        #endregion



        #region XrwFigure implementation.

        /// <summary>
        /// Kept in the attribute store; DrawGeometryPathFlattenedInterpolationPoints reads it as
        /// XrwCanvas.ChildConstraints for the canvas offset and scale, and treats any other value
        /// as no offset and no scale.
        /// </summary>
        public object Constraints
        {
            get
            {
                return AttributeStore.Constraints;
            }
            set
            {
                AttributeStore.Constraints = value;
            }
        }

        /// <summary>
        /// Only code in this assembly can replace the geometry; the stroke properties and the line
        /// accessors read whatever is set here.
        /// </summary>
        public XrwIFigureGeometry DefiningGeometry
        {
            get
            {
                return _geometry;
            }
            internal set
            {
                _geometry = value;
            }
        }

        /// <summary>
        /// <see cref="Xrw.XrwFigure.Margin"/>
        /// </summary>
        public Thickness Margin
        {
            get
            {
                return AttributeStore.Margin;
            }
            set
            {
                AttributeStore.Margin = value;
            }
        }

        public Double Opacity
        {
            get
            {
                return _opacity;
            }
            set
            {
                _opacity = value;
            }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        /// <summary>
        /// Reading relies on _strokePenInfo, which the constructor provides; writing builds a new
        /// pen from the color instead of changing the old one.
        /// </summary>
        public TColor StrokeColor
        {
            get
            {
                return _strokePenInfo.Color;
            }
            set
            {
                _strokePenInfo = X11PenInfo.FromColor(value);
            }
        }

        /// <summary>
        /// Read-only views of the transforms; subclasses assign them through the protected fields.
        /// </summary>
        public Transform IGeometryTransform
        {
            get
            {
                return _geometryTransform;
            }
        }

        public virtual Point RenderTransformOrigin
        {
            get
            {
                return _renderTransformOrigin;
            }
            set
            {
                _renderTransformOrigin = value;
            }
        }

        public Transform IRenderTransform
        {
            get
            {
                return _renderTransform;
            }
        }

        public XrwFigure AsXrwFigure
        {
            get
            {
                return this;
            }
        }

        #endregion



        #region GeometryWrapper implementation.

        /// <summary>
        /// Each stroke style property forwards to the defining geometry cast as XrwFigureGeometry,
        /// so the styles are stored with the geometry, not with the figure.
        /// </summary>
        public Int32[] StrokeDashArray
        {
            get
            {
                return (_geometry as XrwFigureGeometry).StrokeDashArray;
            }
            set
            {
                (_geometry as XrwFigureGeometry).StrokeDashArray = value;
            }
        }

        public X11.X11lib.XGCCapStyle StrokeDashCap
        {
            get
            {
                return (_geometry as XrwFigureGeometry).StrokeDashCap;
            }
            set
            {
                (_geometry as XrwFigureGeometry).StrokeDashCap = value;
            }
        }

        public Double StrokeDashOffset
        {
            get
            {
                return (_geometry as XrwFigureGeometry).StrokeDashOffset;
            }
            set
            {
                (_geometry as XrwFigureGeometry).StrokeDashOffset = value;
            }
        }

        public Double StrokeMiterLimit
        {
            get
            {
                return (_geometry as XrwFigureGeometry).StrokeMiterLimit;
            }
            set
            {
                (_geometry as XrwFigureGeometry).StrokeMiterLimit = value;
            }
        }

        public X11.X11lib.XGCCapStyle StrokeStartLineCap
        {
            get
            {
                return (_geometry as XrwFigureGeometry).StartLineCap;
            }
            set
            {
                (_geometry as XrwFigureGeometry).StartLineCap = value;
            }
        }

        public X11.X11lib.XGCCapStyle StrokeEndLineCap
        {
            get
            {
                return (_geometry as XrwFigureGeometry).EndLineCap;
            }
            set
            {
                (_geometry as XrwFigureGeometry).EndLineCap = value;
            }
        }

        public X11.X11lib.XGCJoinStyle StrokeLineJoin
        {
            get
            {
                return (_geometry as XrwFigureGeometry).LineJoin;
            }
            set
            {
                (_geometry as XrwFigureGeometry).LineJoin = value;
            }
        }

        public Double StrokeThickness
        {
            get
            {
                return (_geometry as XrwFigureGeometry).LineThickness;
            }
            set
            {
                (_geometry as XrwFigureGeometry).LineThickness = value;
            }
        }

        #endregion



        #region Local classes.
        #region XrwFigureGeometry

        /// <summary>
        /// Holds shape data plus stroke styles; subclasses add the shape and define how it flattens
        /// into points.
        /// </summary>
        public abstract class XrwFigureGeometry : XrwIFigureGeometry, IFormattable
        {
            public XrwFigureGeometry()
            {
            }



            public abstract Rect Bounds
            {
                get;
            }



            public int[] StrokeDashArray
            {
                get { return _strokeDashArray; }
                set { _strokeDashArray = value; }
            }

            /// <summary>
            /// Gets or sets 'StrokeDashCap'.
            /// </summary>
            public X11.X11lib.XGCCapStyle StrokeDashCap
            {
                get { return _strokeDashCap; }
                set { _strokeDashCap = value; }
            }

            public Double StrokeDashOffset
            {
                get { return _strokeDashOffset; }
                set { _strokeDashOffset = value; }
            }

            public Double StrokeMiterLimit
            {
                get { return _strokeMiterLimit; }
                set { _strokeMiterLimit = value; }
            }

            public X11.X11lib.XGCCapStyle StartLineCap
            {
                get { return _startLineCap; }
                set { _startLineCap = value; }
            }

            public X11.X11lib.XGCCapStyle EndLineCap
            {
                get { return _endLineCap; }
                set { _endLineCap = value; }
            }

            public X11.X11lib.XGCJoinStyle LineJoin
            {
                get { return _lineJoin; }
                set { _lineJoin = value; }
            }

            public Double LineThickness
            {
                get { return _lineThickness; }
                set { _lineThickness = value; }
            }



            /// <summary>
            /// Returns the outline as a point sequence in which consecutive pairs form stroke
            /// segments; the base pipeline expects a non-empty array.
            /// </summary>
            public abstract Point[] FlattenedPathGeometryInterpolationPoints(Double tolerance);

            public abstract String ToString(IFormatProvider provider);
            public abstract String ToString(String format, IFormatProvider provider);



            /// <summary>
            /// Defaults are no dashes (an empty array), a butt dash cap, projecting start and end
            /// caps, a miter join, a miter limit of 1 and a thickness of 1.
            /// </summary>
            protected int[] _strokeDashArray = new int[0];
            protected X11.X11lib.XGCCapStyle _strokeDashCap = X11.X11lib.XGCCapStyle.CapButt;
            protected Double _strokeDashOffset = 0.0;
            protected Double _strokeMiterLimit = 1.0;
            protected X11.X11lib.XGCCapStyle _startLineCap = X11.X11lib.XGCCapStyle.CapProjecting;
            protected X11.X11lib.XGCCapStyle _endLineCap = X11.X11lib.XGCCapStyle.CapProjecting;
            protected X11.X11lib.XGCJoinStyle _lineJoin = X11.X11lib.XGCJoinStyle.JoinMiter;
            protected Double _lineThickness = 1.0;
        }

        /// <summary>
        /// Minimal geometry contract; DefiningGeometry is typed with it, while the stroke styles
        /// need the abstract XrwFigureGeometry.
        /// </summary>
        public interface XrwIFigureGeometry : IFormattable
        {
            Rect Bounds
            {
                get;
            }



            Point[] FlattenedPathGeometryInterpolationPoints(Double tolerance);

            String ToString(IFormatProvider provider);
        }



        #endregion
        #endregion



        #region Local class methods

        /// <summary>
        /// Checks, whether a selection highlighting trigger is active. If so,
        /// the passed fill brush will be replaced with the trigger's "Fill" setter value.
        /// </summary>
        static protected void ApplyTriggers(XrwICompositeChildXamlWrapper realWrapper,
                                            ref X11BrushInfo fillBrush)
        {
            // Without a XAML wrapper there are no triggers, so fillBrush stays as passed.
            if (realWrapper == null)
            {
                return;
            }

            // Looks up the wrapper's trigger whose condition currently holds; if there is none,
            // fillBrush is left untouched.
            TriggerBase selectionTrigger =
                    realWrapper.FindTriggerOnCondition();
            if (selectionTrigger != null)
            {
                Setter setter = realWrapper.FindSetter(selectionTrigger, @"Fill");
                if (setter != null)
                {
                    // The setter's value may be deferred, so it is resolved against the wrapper as
                    // a FrameworkElement before use.
                    object resolvedFill = setter.ResolveDeferredValue(realWrapper as FrameworkElement);
                    // A null resolved value leaves fillBrush unchanged; a non-null value must be a
                    // Brush for this cast to succeed.
                    Brush resolvedFillBrush = (Brush)resolvedFill;
                    if (resolvedFillBrush != null)
                    {
                        fillBrush = resolvedFillBrush.X11BrushInfo;
                    }
                }
            }
        }

        #endregion



        #region XrwICompositeChild methods

        /// <summary>
        /// A figure is its own composite child, so unwrapping returns this object.
        /// </summary>
        public XrwICompositeChild Unwrap()
        {
            return this;
        }

        /// <summary>
        /// The explicit interface members pass Name and Tag through to the object's own properties.
        /// </summary>
        string XrwICompositeChild.Name
        {
            get
            {
                return Name;
            }

            set
            {
                Name = value;
            }
        }

        object XrwICompositeChild.Tag
        {
            get
            {
                return Tag;
            }

            set
            {
                Tag = value;
            }
        }

        #endregion



        #region Local methods

        /// <summary>
        /// Called from the constructor; gives every figure an opaque black stroke pen until
        /// StrokeColor is set.
        /// </summary>
        private void InitializeFigureResources()
        {
            _strokePenInfo = X11.X11PenInfo.FromColor(TColor.FromARGB(255, 0, 0, 0));
        }

        #endregion



        #region XrwObject implementation.

        /// <summary>
        /// Logs, releases through DisposeByParent, then suppresses finalization because cleanup has
        /// already run.
        /// </summary>
        override public void Dispose()
        {
            SimpleLog.LogLine(TraceEventType.Verbose, GetType().Name + @"::Dispose ()");
            DisposeByParent(true);
            GC.SuppressFinalize(this);
        }

        protected override void DisposeByParent(Boolean disposing)
        {
            // The _disposed guard makes every call after the first a no-op.
            if (!_disposed)
            {
                if (disposing)
                {
                    //
                    // Get rid of managed resources by calling 'Dispose ()' in all contained objects
                    // that implement 'IDisposable'
                    //
                }

                // The base cleanup runs before _disposed is set, so it happens only once per
                // object.
                base.DisposeByParent(true);

                _disposed = true;
            }
        }



        internal override InjectableAttributeStore AttributeStore
        {
            get
            {
                // The store is created on first access, so Constraints and Margin always have a
                // backing store; assigning null makes the next read create a fresh one.
                if (__attributeStore == null)
                {
                    __attributeStore = new AttributeStoreForRectObjAndFigure();
                }

                return __attributeStore;
            }

            set
            {
                __attributeStore = value;
            }
        }

        #endregion



        #region hit test

        /// <summary>
        /// Hit testing uses the same device-space points that drawing uses, so transforms and
        /// canvas placement are included. It first rejects points outside the pen-inflated bounds
        /// (checked with twice _hitFuzzy), then tests either the filled polygon or each stroke
        /// segment.
        /// </summary>
        public Boolean DrawHitTest(Double x, Double y, Double tolerance)
        {
            Point[] pointList = DrawGeometryPathFlattenedInterpolationPoints(tolerance);

            Rect drawBounds = InternalGetBounds(pointList, _strokePenInfo);
            if (drawBounds.Contains(x, y, _hitFuzzy * 2.0) == false)
            {
                return false;
            }

            // A filled figure is hit only inside its polygon; the stroke is not tested separately.
            if (_fill != null)
            {
                //
                // Fill
                //
                if (Mathematics.HitTest.PointInPolygon(pointList,
                                                       x, y))
                {
                    return true;
                }

                return false;
            }

            //
            // Stroke
            //
            for (int i = 0; i < pointList.Length - 1; ++i)
            {
                // Consecutive points form the segments, each checked with tolerance _hitFuzzy;
                // with fewer than two points the loop does nothing and the result is false.
                if (Mathematics.HitTest.PointOnLineSegment(pointList[i],
                                                           pointList[i + 1],
                                                           x, y, _hitFuzzy))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion



        #region drawing to pixmaps

        /// <summary>
        /// Subclasses draw into a pixmap at an offset and scale; the line figure throws instead.
        /// </summary>
        abstract public void XrwDrawToPixmap(X11PaintEventArgs pixmapPaintEventArgs, Point drawingOffset, Point drawingScale);
        /// <summary>
        /// Subclasses change their geometry so that the figure takes the given size.
        /// </summary>
        abstract public void ResizeTo(Size newSize);




        /// <summary>
        /// Returns points, representing the outline of the width-height of that figure which
        /// would result from redrawing the figure.
        /// The result is angle-neutral (meaning that processing a rotated figure will result in
        /// the same points as processing an unrotated figure).
        /// Polygons and polylines that do not have a fill will not use the start point when
        /// processing. Processing would be otherwise the same as for polygons and polylines with
        /// fill.
        /// </summary>
        public Rect GetBounds(X11PenInfo penInfo)
        {
            // These bounds come from the rendered geometry only, so the render transform, its
            // origin and the canvas offset and scale are not included; GetDrawBounds includes
            // them.
            Point[] pointList = RenderedGeometryCache.FlattenedPathGeometryInterpolationPoints(0.25);

            return InternalGetBounds(pointList, penInfo);
        }

        /// <summary>
        /// Returns points, representing the outline of the width-height of that figure which
        /// would result from redrawing the figure.
        /// The result is angle-neutral (meaning that processing a rotated figure will result in
        /// the same points as processing an unrotated figure).
        /// Polygons and polylines that do not have a fill will not use the start point when
        /// processing. Processing would be otherwise the same as for polygons and polylines with
        /// fill.
        /// </summary>
        public Rect GetDrawBounds(Point[] drawGeometryPathFlattenedInterpolationPoints, X11PenInfo penInfo)
        {
            // A null array means the caller has no draw points at hand, so they are computed here
            // with tolerance 0.25.
            if (drawGeometryPathFlattenedInterpolationPoints == null)
            {
                drawGeometryPathFlattenedInterpolationPoints =
                        DrawGeometryPathFlattenedInterpolationPoints(0.25);
            }

            return InternalGetBounds(drawGeometryPathFlattenedInterpolationPoints, penInfo);
        }

        /// <summary>
        /// The bounds of drawing points, without a pen.
        /// </summary>
        public Rect GetDrawBounds(Point[] drawGeometryPathFlattenedInterpolationPoints)
        {
            // A null pen skips the thickness inflation in InternalGetBounds.
            return GetDrawBounds(drawGeometryPathFlattenedInterpolationPoints, null);
        }

        protected Rect InternalGetBounds(Point[] flattenedInterpolationPoints, X11PenInfo penInfo)
        {
            // An empty point list yields a rectangle at NaN with zero size, rather than
            // Rect.Empty.
            if (flattenedInterpolationPoints.Length == 0)
            {
                return new Rect(Double.NaN, Double.NaN, 0.0, 0.0);
            }

            Rect retVal = Rect.Empty;
            for (int i = 0; i < flattenedInterpolationPoints.Length; ++i)
            {
                // The first point seeds a zero-size rectangle and each later point widens it; for
                // (0,0), (10,5) and (4,8) the result spans 0..10 by 0..8.
                if (i == 0)
                {
                    retVal = new Rect(flattenedInterpolationPoints[i],
                            flattenedInterpolationPoints[i]);
                }
                else
                {
                    retVal.ExpandToContain(flattenedInterpolationPoints[i]);
                }
            }

            if (penInfo != null)
            {
                // The pen thickness is passed to Inflate on both axes, so the bounds cover the
                // stroke's width and not just its centerline.
                retVal.Inflate(penInfo.Thickness, penInfo.Thickness);
            }
            return retVal;
        }



        /// <summary>
        /// Steps, in order: unit-interval mapping for XrwPathFigureCollection, the geometry
        /// transform, the render transform about its origin, then the parent canvas offset and
        /// scale. Changing the order moves the result.
        /// </summary>
        public Point[] DrawGeometryPathFlattenedInterpolationPoints(Double tolerance)
        {
            // Without canvas child constraints, the figure is placed at (0,0) with no extra scale.
            XrwCanvas.ChildConstraints constraints =
                    Constraints as XrwCanvas.ChildConstraints;

            Point parentCoordinates = new Point(constraints != null ? constraints.Left : 0,
                                                constraints != null ? constraints.Top : 0);

            XrwFigureGeometry renderedGeometryCache = RenderedGeometryCache;
            // Without a rendered geometry there is nothing to draw, so an empty array is returned;
            // Redraw returns early on it.
            if (renderedGeometryCache == null)
            {
                return new Point[0];
            }

            Point[] flattenedInterpolationPoints =
                    renderedGeometryCache.FlattenedPathGeometryInterpolationPoints(0.25);

            Debug.Assert(flattenedInterpolationPoints.Length > 0,
                    @"The number of 'flattened path geometry interpolation points' for a rendered geometry should be > 0.");
            // Release builds skip the assertion, so an empty list is also returned here.
            if (flattenedInterpolationPoints.Length <= 0)
            {
                return new Point[0];
            }

            //
            // Framed paths/ TrueShapePath descendants call
            //          'XrwFigureGeometry.FlattenedPathGeometryInterpolationPoints ()'
            //          returns geometry in "Coordinates in the Unit Interval" mode.
            //
            if (this is XrwPathFigureCollection)
            {
                // Unit-interval points are mapped into IntendedBounds: with frame (10, 20, 100,
                // 40), the point (0.5, 0.25) becomes (60, 30).
                Rect frame = (this as XrwPathFigureCollection).IntendedBounds;
                for (int i = 0; i < flattenedInterpolationPoints.Length; ++i)
                {
                    flattenedInterpolationPoints[i] = new Point(
                            flattenedInterpolationPoints[i].X * frame.Width + frame.X,
                            flattenedInterpolationPoints[i].Y * frame.Height + frame.Y);
                }
            }

            // An identity transform is skipped because it would not move any point.
            if (_geometryTransform != null &&
                _geometryTransform.IsIdentity == false)
            {
                for (int i = 0; i < flattenedInterpolationPoints.Length; ++i)
                {
                    flattenedInterpolationPoints[i] =
                        _geometryTransform.TransformPoint(flattenedInterpolationPoints[i]);
                               } 
            }

            // The new MatrixTransform copies the render transform's matrix, so the origin
            // translations added below leave _renderTransform unchanged.
            MatrixTransform transform = _renderTransform != null ?
                                        new MatrixTransform(_renderTransform.Value) :
                                        new MatrixTransform(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
            // A non-zero origin makes the transform act about a pivot inside the current point
            // bounds: the prepended translation moves the pivot to (0,0), the render matrix
            // applies, and the appended one moves it back. With bounds (0, 0, 100, 50) and origin
            // (0.5, 0.5), the pivot is (50, 25), so a rotation turns the figure about its center.
            if (_renderTransformOrigin.X != 0.0 ||
                _renderTransformOrigin.Y != 0.0)
            {
                Rect flattenedInterpolationPointsBounds = 
                        Rect.FromBounds(flattenedInterpolationPoints);

                transform.TranslatePrepend(
                        -(flattenedInterpolationPointsBounds.Left + flattenedInterpolationPointsBounds.Width * _renderTransformOrigin.X),
                        -(flattenedInterpolationPointsBounds.Top + flattenedInterpolationPointsBounds.Height * _renderTransformOrigin.Y )); 
                transform.Translate(
                        flattenedInterpolationPointsBounds.Left + flattenedInterpolationPointsBounds.Width * _renderTransformOrigin.X,
                        flattenedInterpolationPointsBounds.Top + flattenedInterpolationPointsBounds.Height * _renderTransformOrigin.Y);
            }
            // The points are rewritten in place only when the composed transform moves them.
            if (transform.IsIdentity == false) 
            {
                for (int i = 0; i < flattenedInterpolationPoints.Length; ++i)
                {
                    flattenedInterpolationPoints[i] = transform.TransformPoint(flattenedInterpolationPoints[i]);
                }
            }

            // The canvas offset is added before the scale, so the offset is scaled too: with Left
            // 10, scale 2 and x 5, the point ends at (5 + 10) * 2 = 30.
            if (parentCoordinates.X != 0 ||
                parentCoordinates.Y != 0)
            {
                for (int i = 0; i < flattenedInterpolationPoints.Length; ++i)
                {
                    flattenedInterpolationPoints[i] += parentCoordinates;
                }
            }
            if (constraints != null && (constraints.Scale.X != 1.0 || constraints.Scale.Y != 1.0))
            {
                // A canvas in a viewbox scales the placed points with it.
                for (int i = 0; i < flattenedInterpolationPoints.Length; ++i)
                {
                    flattenedInterpolationPoints[i] = new Point(flattenedInterpolationPoints[i].X * constraints.Scale.X,
                                                                flattenedInterpolationPoints[i].Y * constraints.Scale.Y);
                }
            }

            // The returned array is the one the rendered geometry produced, modified in place.
            return flattenedInterpolationPoints;
        }

        #endregion



        #region string conversion

        /// <summary>
        /// Subclasses format the figure; the line figure's version includes its type name and its
        /// geometry text.
        /// </summary>
        public abstract String ToString(IFormatProvider provider);

        public abstract String ToString(String format, IFormatProvider provider);

        #endregion



        #region redraw

        /// <summary>
        /// Subclasses draw the figure; when the wrapper is a XAML wrapper, it supplies triggers
        /// such as the selection fill.
        /// </summary>
        public abstract void Redraw(X11PaintEventArgs paintEventArgs,
                                    XrwICompositeChildWrapper wrapper);

        /// <summary>
        /// Redraws the figure for itself, as a parent that holds it directly does (no XAML wrapper,
        /// so no triggers apply).
        /// </summary>
        public void Redraw(X11PaintEventArgs paintEventArgs)
        {
            Redraw(paintEventArgs, this);
        }

        #endregion



        #region Element kind.

        /// <summary>
        ///  Figures do implement 'IRealizable' implicitly through their siblings.
        /// </summary>
        public bool IsRealizable
        {
            get
            {
                // A figure never reports itself as realizable, so AsRealizable is null, while
                // IsFigure is true and AsFigure is this object.
                return false;
            }
        }

        /// <summary>
        /// Figures do implement 'IRealizable' implicitly through their siblings.
        /// </summary>
        public XrwCore AsRealizable
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Figures do implement 'IFigure' implicitly through their siblings.
        /// </summary>
        public bool IsFigure
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Figures do implement 'IFigure' implicitly through their siblings.
        /// </summary>
        public XrwFigure AsFigure
        {
            get
            {
                return this;
            }
        }

        #endregion
    }
}
