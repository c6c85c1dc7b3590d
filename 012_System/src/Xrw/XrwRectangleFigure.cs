/*
 * Models an axis-aligned rectangle with optional elliptical corner radii and paints it on an X11
 * surface. The outer figure keeps its shape in a nested rectangle geometry held in _geometry, and
 * almost every size, edge and radius property reads or writes that object, so the nested type is
 * the single store of the rectangle's values. Redraw works out the area to paint from the clip
 * rectangle, the margins and the figure's own position and size, stores it in _renderBounds, asks
 * for a flattened point list and then fills, strokes or both. RenderedGeometryCache and
 * ___GetDrawPathGeometry each build a path and keep it until a hash of their inputs changes.
 * GeometryToPathFigure, ___GetDrawPathGeometry and FlattenedPathGeometryInterpolationPoints share
 * one corner rule: a rounded corner is a cubic curve whose two control points sit at 0.45 of the
 * radius from the corner.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using System.Xml.Schema;

using X11;
using Mathematics;
using XrwXAML;


namespace Xrw
{
        /// <summary>
        /// Every constructor must run InitializeRectangleFigureResources before touching _geometry,
        /// because each forwarding property casts _geometry to XrwRectangleFigureGeometry. A null
        /// _geometry would throw NullReferenceException and a geometry of another type would throw
        /// InvalidCastException on first use.
        /// </summary>
        public class XrwRectangleFigure : XrwFigure
        {
                #region fields
                
                /// <summary>
                /// Area computed by the latest Redraw, in surface coordinates after margins and the
                /// figure's Left, Top, Width and Height are applied. While it is still empty,
                /// RenderedGeometryCache outlines the geometry rectangle. Once Redraw has set it,
                /// it takes the place of that rectangle as the box to outline.
                /// </summary>
                protected Rect _renderBounds = Rect.Empty;
                /// <summary>
                /// Path built by ___GetDrawPathGeometry. Later calls return this same instance as
                /// long as _drawPathGeometryHashBuffer still matches the freshly computed hash.
                /// </summary>
                protected XrwPathFigureCollection.XrwPathFigureCollectionGeometry _drawPathGeometryBuffer = null;
                /// <summary>
                /// Hash of geometry, render transform and position offset that produced
                /// _drawPathGeometryBuffer. The buffer is also checked for null, so the starting
                /// value of zero cannot return a path that was never built.
                /// </summary>
                protected int _drawPathGeometryHashBuffer = 0;
		
                /// <summary>
                /// Outline built by RenderedGeometryCache, reused while _renderedGeometryHashCache
                /// equals RenderedGeometryHash combined with the hash of _renderBounds.
                /// </summary>
                protected XrwFigureGeometry _renderedGeometryCache = null;
                /// <summary>
                /// Combined hash that produced _renderedGeometryCache. It is written before the
                /// rebuild starts, and the cache is also checked for null, so the initial zero
                /// cannot return a missing outline.
                /// </summary>
                int _renderedGeometryHashCache = 0;
                
                #endregion fields
                
                #region constructors
                /// <summary>
                /// Starts at the origin with zero width, height and radii. The explicit zero size
                /// replaces the geometry's default NaN width and height, so the figure has numeric
                /// bounds from the start.
                /// </summary>
                public XrwRectangleFigure()
                        : base()
                {
                        // Must come first: it creates the rectangle geometry that the cast on the
                        // next line relies on.
                        InitializeRectangleFigureResources();
                        ((XrwRectangleFigureGeometry)_geometry).Rectangle = new Rect(0, 0, 0, 0);
                }

                /// <summary>
                /// Width and height go straight into the rectangle. The radii keep the geometry
                /// default of zero, so every outline builder in this class draws sharp corners.
                /// </summary>
                public XrwRectangleFigure(double left, double top, double width, double height)
                        : base()
                {
                        InitializeRectangleFigureResources();
                        ((XrwRectangleFigureGeometry)_geometry).Rectangle = new Rect(left, top, width, height);
                }

                /// <summary>
                /// radiusX sets the horizontal extent of each corner curve and radiusY the vertical
                /// one. If either radius is zero, GeometryToPathFigure and ___GetDrawPathGeometry
                /// still draw sharp corners.
                /// </summary>
                public XrwRectangleFigure(double left, double top, double width, double height, double radiusX, double radiusY)
                        : base()
                {
                        InitializeRectangleFigureResources();
                        ((XrwRectangleFigureGeometry)_geometry).Rectangle = new Rect(left, top, width, height);
                        ((XrwRectangleFigureGeometry)_geometry).RadiusX = radiusX;
                        ((XrwRectangleFigureGeometry)_geometry).RadiusY = radiusY;
                    }
                
                /// <summary>
                /// Gives the figure its own geometry and render transforms plus a new rectangle
                /// geometry. A derived figure may override this method, but whatever it stores in
                /// _geometry must be an XrwRectangleFigureGeometry or a subclass of it, because
                /// every forwarding property casts to that type.
                /// </summary>
                protected virtual void InitializeRectangleFigureResources()
                {
                        // Store attributes
                        _geometryTransform = new MatrixTransform();
                        _renderTransform = new MatrixTransform();

                        _geometry = new XrwRectangleFigureGeometry();
                }
                #endregion constructors
                
                #region destructors
                /// <summary>
                /// Logs the call, releases through DisposeByParent and suppresses finalization. A
                /// second call logs again, but the _disposed flag keeps DisposeByParent from doing
                /// anything more.
                /// </summary>
                public override void Dispose ()
                {
                        SimpleLog.LogLine (TraceEventType.Verbose, GetType().Name
                                + "::Dispose ()" );
                        
                        DisposeByParent (true);
                        System.GC.SuppressFinalize (this);
                }
                
                /// <summary>
                /// Runs the base release at most once; the _disposed flag makes later calls do
                /// nothing. The figure holds no resources of its own, so the disposing branch is
                /// empty.
                /// </summary>
                protected override void DisposeByParent (bool disposing)
                {
                        if (!_disposed)
                        {
                                if (disposing)
                                {}
                                
                                base.DisposeByParent (true);
                
                                _disposed = true;
                        }
                }
                #endregion
                
		#region properties
		
                /// <summary>
                /// Fill lives in the figure itself, not in the geometry. Redraw reads its
                /// X11BrushInfo and, for drawing brushes, the viewport of the TileBrush.
                /// </summary>
                public override System.Windows.Media.Brush Fill
                {
                        get { return _fill;}
                        set { _fill = value; }
                }
                
                /// <summary>
                /// Both corner radii as one vector. X is the horizontal radius and Y the vertical
                /// one, read the same way by every outline builder below.
                /// </summary>
                public Vector Radius
                {
                        get
                        {
                                return ((XrwRectangleFigureGeometry)_geometry).RadiusVector;
                        }
                        set
                        {
                                ((XrwRectangleFigureGeometry)_geometry).RadiusVector = value;
                        }
                }

                /// <summary>
                /// Setting one radius leaves the other unchanged. ResizeTo scales both radii
                /// through these setters.
                /// </summary>
                public double RadiusX
                {
                        get
                        {
                                return ((XrwRectangleFigureGeometry)_geometry).RadiusX;
                        }
                        set
                        {
                                ((XrwRectangleFigureGeometry)_geometry).RadiusX = value;
                        }
                }
                
                public double RadiusY
                {
                        get
                        {
                                return ((XrwRectangleFigureGeometry)_geometry).RadiusY;
                        }
                        set
                        {
                                ((XrwRectangleFigureGeometry)_geometry).RadiusY = value;
                        }
                }
                
                /// <summary>
                /// Replaces position and size in one step. The edge properties below each change a
                /// single value of the same stored rectangle.
                /// </summary>
                public Rect Rectangle
                {
                        get
                        {
                                return ((XrwRectangleFigureGeometry)_geometry).Rectangle;
                        }
                        set
                        {
                                ((XrwRectangleFigureGeometry)_geometry).Rectangle = value;
                        }
                }
                
                public double Left
                {
                        get
                        {
                                return ((XrwRectangleFigureGeometry)_geometry).Left;
                        }
                        set
                        {
                                ((XrwRectangleFigureGeometry)_geometry).Left = value;
                        }
                }
                
                public double Top
                {
                        get
                        {
                                return ((XrwRectangleFigureGeometry)_geometry).Top;
                        }
                        set
                        {
                                ((XrwRectangleFigureGeometry)_geometry).Top = value;
                        }
                }
                
                /// <summary>
                /// Redraw uses this height only when it is a number and not negative. Otherwise the
                /// painted height comes from the available draw range.
                /// </summary>
                public override double Height
                {
                        get
                        {
                                return ((XrwRectangleFigureGeometry)_geometry).Height;
                        }
                        set
                        {
                                ((XrwRectangleFigureGeometry)_geometry).Height = value;
                        }
                }
                
                /// <summary>
                /// Follows the same rule as Height, applied to the horizontal extent in Redraw.
                /// </summary>
                public override double Width
                {
                        get
                        {
                                return ((XrwRectangleFigureGeometry)_geometry).Width;
                        }
                        set
                        {
                                ((XrwRectangleFigureGeometry)_geometry).Width = value;
                        }
                }

                public double Right
                {
                        get
                        {
                                return ((XrwRectangleFigureGeometry)_geometry).Right;
                        }
                        set
                        {
                                ((XrwRectangleFigureGeometry)_geometry).Right = value;
                        }
                }
                
                public double Bottom
                {
                        get
                        {
                                return ((XrwRectangleFigureGeometry)_geometry).Bottom;
                        }
                        set
                        {
                                ((XrwRectangleFigureGeometry)_geometry).Bottom = value;
                        }
                }

                /// <summary>
                /// Read-only view of the area set by the latest Redraw. It stays Rect.Empty until a
                /// Redraw call has got past its margin checks.
                /// </summary>
                public Rect RenderBounds { get { return _renderBounds; } }
                
                /// <summary>
                /// XOR of the defining geometry hash and the geometry transform hash;
                /// RenderedGeometryCache compares it to decide whether to rebuild. _renderBounds is
                /// not part of it; RenderedGeometryCache combines it with the render bounds hash.
                /// </summary>
                public override int RenderedGeometryHash
		{
                    get
                    {
                        // Starts at zero, so a missing geometry or transform adds nothing to the
                        // XOR.
                        int hash = 0;
                        // Reads DefiningGeometry rather than _geometry. If it is not a rectangle
                        // geometry, only the transform feeds the hash.
                        XrwRectangleFigureGeometry geometry = DefiningGeometry as XrwRectangleFigureGeometry;
                        if (geometry != null) { hash ^= geometry.GetHashCode(); }
                        
                        Transform geometryTransform = IGeometryTransform;
                        if (geometryTransform != null) { hash ^= geometryTransform.GetHashCode(); }
                        
                        return hash;
                    }
                }

                /// <summary>
                /// Returns the outline as a path figure collection, rebuilding it only when
                /// RenderedGeometryHash or the render bounds changed, or nothing is cached; null
                /// when the defining geometry is not a rectangle geometry.
                /// </summary>
                public override XrwFigureGeometry RenderedGeometryCache
                {
                    get
                    {
                        // Without a rectangle geometry there is nothing to outline. The cached
                        // fields are left untouched in that case.
                        XrwRectangleFigureGeometry figureGeometry = DefiningGeometry as XrwRectangleFigureGeometry;
                        if (figureGeometry == null) { return null; }
                        
                        // Mixing in the render bounds means a Redraw that changes the paint area
                        // invalidates the cache, even when geometry and transform are unchanged.
                        int geometryHash = RenderedGeometryHash ^ _renderBounds.GetHashCode();
                        if (_renderedGeometryHashCache == geometryHash && _renderedGeometryCache != null)
                        { return _renderedGeometryCache; }
                        // The new hash is stored before the rebuild, so the next call with the
                        // same inputs takes the early return.
                        _renderedGeometryHashCache = geometryHash;
                    
                        // Uses the geometry transform here; ___GetDrawPathGeometry uses the render
                        // transform instead.
                        Transform geometryTransform = IGeometryTransform;
                        
                        // An identity matrix is dropped so GeometryToPathFigure can skip
                        // TransformPoint for every point. The hash was already taken with the
                        // transform included, so dropping it does not affect cache checks.
                        if (geometryTransform is MatrixTransform)
                        {
                                if ((geometryTransform as MatrixTransform).Matrix.IsIdentity)
                                        geometryTransform = null;
                        }

                        // buffered geometries will be retrieved without recreation
                        //   but geometries may be created afterwards even for a buffered ItemObject
                        //   because of a recreation for a dynamic alteration of the render bounds
                        Rect geoBounds = figureGeometry.Rectangle;
                        Vector radius = figureGeometry.RadiusVector;
                        // Once Redraw has set the render bounds, they replace the geometry
                        // rectangle as the box to outline. The radii still come from the geometry.
                        if (!_renderBounds.IsEmpty)
                        {
                            geoBounds = _renderBounds;
                        }

                        // Each rebuild creates a new collection. This code never changes a
                        // previously returned collection.
                        _renderedGeometryCache = new XrwPathFigureCollection.XrwPathFigureCollectionGeometry();
			
                        // Exactly one figure goes into the collection: the closed outline of
                        // geoBounds with the geometry's corner radii.
                        X11PathFigure rectangleFigure = GeometryToPathFigure(
                                        geoBounds, radius, geometryTransform);
                        
                        (_renderedGeometryCache as XrwPathFigureCollection.XrwPathFigureCollectionGeometry).Figures.Add(rectangleFigure);
                        
                        return _renderedGeometryCache; 
                    }
		}
                
                /// <summary>
                /// Bounds of the untransformed geometry rectangle. Margins, transforms and render
                /// bounds play no part in this value.
                /// </summary>
                public override Rect GeometryBounds
                {
                        get
                        {
                                return (_geometry as XrwRectangleFigureGeometry).Bounds;
                        }
                }
                #endregion Properties
                
                #region xrw methods
                /// <summary>
                /// This figure does not offer drawing to a pixmap: the call throws
                /// NotSupportedException, and painting happens through Redraw.
                /// </summary>
                public override void XrwDrawToPixmap(X11PaintEventArgs pixmapPaintEventArgs, Point drawingOffset, Point drawingScale)
                {
                        throw new NotSupportedException ();
                }
                
                /// <summary>
                /// Scales the size to newSize and scales the radii by the same factors, so corners
                /// keep their proportion. Example: 100x50 with radii 10,10 resized to 200x100 gives
                /// factors 2 and 2, so the result is 200x100 with radii 20,20. When a side is zero,
                /// no factor can be derived for that side, so it is set directly and both radii use
                /// the other side's factor.
                /// </summary>
                public override void ResizeTo(Size newSize)
                {                             
                        if (Width != 0 && Height != 0)
                        {
                                double widthFactor = newSize.Width / Width;
                                double heightFactor = newSize.Height / Height;

                                Width *= widthFactor;
                                Height *= heightFactor;
                                RadiusX *= widthFactor;
                                RadiusY *= heightFactor;
                        }
                        else if (Width != 0)
                        {
                                // Height is zero here. Example: width 40 and height 0 resized to
                                // 80x30 gives a width factor of 2, a size of 80x30, and both radii
                                // doubled.
                                double widthFactor = newSize.Width / Width;

                                Width *= widthFactor;
                                Height = newSize.Height;
                                RadiusX *= widthFactor;
                                RadiusY *= widthFactor;
                        }
                        else if (Height != 0)
                        {
                                // Width is zero here, so the height factor scales both radii and
                                // Width is set directly.
                                double heightFactor = newSize.Height / Height;

                                Width = newSize.Width;
                                Height *= heightFactor;
                                RadiusX *= heightFactor;
                                RadiusY *= heightFactor;
                        }
                        else
                        {
                                // Both sides are zero, so no factor exists. Only the size is set
                                // and the radii stay as they are.
                                Width = newSize.Width;
                                Height = newSize.Height;
                        }
                }
                #endregion xrw methods
                
                #region DrawPathGeometry
                // used for drawing the pathgeometry as X11 Pixmap or as WPF DrawingContext
                // to draw the shape (to fill it) the Background has to be applied to the figure too
                //  because the fill cannot be drawn after te drawing of the pathgeometry
                public XrwPathFigureCollection.XrwPathFigureCollectionGeometry ___GetDrawPathGeometry(
                        Point positionConstraints)
                {
                        // create the hash
                        int hashCode = 0;
                        
                        // Without a geometry there is nothing to build. The buffer and its hash
                        // are left as they are.
                        if (_geometry == null)
                        { return null; }
                        
                        // The hash covers the geometry, the render transform and the offset, which
                        // are the inputs the path below is built from. An unchanged hash reuses
                        // the previous path.
                        hashCode ^= _geometry.GetHashCode();
                        
                        // Uses the render transform, unlike RenderedGeometryCache, which uses the
                        // geometry transform.
                        Transform geometryTransform = IRenderTransform;
                        if (geometryTransform != null)
                        { hashCode ^= geometryTransform.GetHashCode(); }
                        
                        // After hashing, an identity matrix is treated as no transform, which
                        // saves a TransformPoint call per point.
                        if (geometryTransform is MatrixTransform)
                        {
                                if ((geometryTransform as MatrixTransform).Matrix.IsIdentity)
                                        geometryTransform = null;
                        }
                        
                        // The X and Y of the offset are folded into the hash, so moving the figure
                        // rebuilds the path.
                        hashCode = hashCode ^ positionConstraints.X.GetHashCode() ^ positionConstraints.Y.GetHashCode();
                        
                            
                        // look for the buffered geometry-->return it or create a new one                
                        if (_drawPathGeometryHashBuffer == hashCode && _drawPathGeometryBuffer != null)
                        {
                                // use the buffered drawingGeometry
                        }
                        else
                        {
                                // Stored before the build, so the next call with the same inputs
                                // returns this buffer.
                                _drawPathGeometryHashBuffer = hashCode;
                    
                                // Each rebuild creates a new collection that holds a single
                                // figure. The figure's points are added after it is placed in the
                                // collection.
                                _drawPathGeometryBuffer = new XrwPathFigureCollection.XrwPathFigureCollectionGeometry();
                                PathFigure rectangleFigure = new PathFigure();
                                _drawPathGeometryBuffer.Figures.Add(rectangleFigure);

                                XrwRectangleFigureGeometry rectGeometry = _geometry as XrwRectangleFigureGeometry;
                                
                                // Either radius at zero means sharp corners: five points, with the
                                // last repeating the top-left corner to close the outline.
                                if (rectGeometry.RadiusX == 0 || rectGeometry.RadiusY == 0)
                                {
                                        for (int i = 0; i <= 4; ++i)
                                        {
                                                Point transformedPoint;
                                                if (i == 0) { transformedPoint = new Point(rectGeometry.Rectangle.Left, rectGeometry.Rectangle.Top); }
                                                else if (i == 1) { transformedPoint = new Point(rectGeometry.Rectangle.Right, rectGeometry.Rectangle.Y); }
                                                else if (i == 2) { transformedPoint = new Point(rectGeometry.Rectangle.Right, rectGeometry.Rectangle.Bottom); }
                                                else if (i == 3) { transformedPoint = new Point(rectGeometry.Rectangle.Left, rectGeometry.Rectangle.Bottom); }
                                                else { transformedPoint = new Point(rectGeometry.Rectangle.Left, rectGeometry.Rectangle.Top); }

                                                // Each point is transformed first and then shifted
                                                // by positionConstraints, so the offset itself is
                                                // never transformed.
                                                if (geometryTransform != null)
                                                {
                                                        transformedPoint = geometryTransform.TransformPoint(transformedPoint);
                                                }
                                                
                                                transformedPoint += positionConstraints;
                                                
                                                // The first point sets Start and also emits a move
                                                // segment. The other four become line segments,
                                                // ending back at the top-left corner.
                                                if (i == 0)
                                                {
                                                        rectangleFigure.Start = transformedPoint;
                                                        rectangleFigure.Segments.Add(new X11MoveToPathSegment(transformedPoint));
                                                }
                                                else
                                                {
                                                        rectangleFigure.Segments.Add(new X11LineToPathSegment(transformedPoint));
                                                }
                                        }
                                }
                                else
                                {
                                        // Rounded corners: each corner is a cubic Bezier given by
                                        // four points. These are the end of the straight edge, two
                                        // control points 0.45 of the radius from the corner, and
                                        // the start of the next edge. The curve is flattened into
                                        // line segments.
                                        Point[] bPoints = new Point[4];
                                        // Example: RadiusX 10 gives 4.5. On the top-right corner
                                        // of a rectangle spanning x 0 to 100, the curve runs from
                                        // x 90, with a control point at x 95.5, to the right edge.
                                        double radiusXMax90C = rectGeometry.RadiusX * 0.45;
                                        double radiusYMax90C = rectGeometry.RadiusY * 0.45;

                                        // Pass 0 only places the start point on the top edge, just
                                        // after the top-left curve. Passes 1 to 4 handle the
                                        // top-right, bottom-right, bottom-left and top-left
                                        // corners in that order, clockwise on a y-down surface.
                                        for (int i = 0; i <= 4; ++i)
                                        {
                                                if (i == 0)
                                                {
                                                        // Pass 0 uses only bPoints[3], as the starting point
                                                        // of the outline.
                                                        bPoints[3] = new Point(rectGeometry.Rectangle.Left + rectGeometry.RadiusX, rectGeometry.Rectangle.Top);
                                                }
                                                else if (i == 1)
                                                {
                                                        bPoints[0] = new Point(rectGeometry.Rectangle.Right - rectGeometry.RadiusX, rectGeometry.Rectangle.Top);
                                                        bPoints[1] = new Point(rectGeometry.Rectangle.Right - radiusXMax90C, rectGeometry.Rectangle.Top);
                                                        bPoints[2] = new Point(rectGeometry.Rectangle.Right, rectGeometry.Rectangle.Top + radiusYMax90C);
                                                        bPoints[3] = new Point(rectGeometry.Rectangle.Right, rectGeometry.Rectangle.Top + rectGeometry.RadiusY);
                                                }
                                                else if (i == 2)
                                                {
                                                        bPoints[0] = new Point(rectGeometry.Rectangle.Right, rectGeometry.Rectangle.Bottom - rectGeometry.RadiusY);
                                                        bPoints[1] = new Point(rectGeometry.Rectangle.Right, rectGeometry.Rectangle.Bottom - radiusYMax90C);
                                                        bPoints[2] = new Point(rectGeometry.Rectangle.Right - radiusXMax90C, rectGeometry.Rectangle.Bottom);
                                                        bPoints[3] = new Point(rectGeometry.Rectangle.Right - rectGeometry.RadiusX, rectGeometry.Rectangle.Bottom);
                                                }
                                                else if (i == 3)
                                                {
                                                        bPoints[0] = new Point(rectGeometry.Rectangle.Left + rectGeometry.RadiusX, rectGeometry.Rectangle.Bottom);
                                                        bPoints[1] = new Point(rectGeometry.Rectangle.Left + radiusXMax90C, rectGeometry.Rectangle.Bottom);
                                                        bPoints[2] = new Point(rectGeometry.Rectangle.Left, rectGeometry.Rectangle.Bottom - radiusYMax90C);
                                                        bPoints[3] = new Point(rectGeometry.Rectangle.Left, rectGeometry.Rectangle.Bottom - rectGeometry.RadiusY);
                                                }
                                                else
                                                {
                                                        // Pass 4 is the top-left corner; its curve ends at
                                                        // the starting point, which closes the outline.
                                                        bPoints[0] = new Point(rectGeometry.Rectangle.Left, rectGeometry.Rectangle.Top + rectGeometry.RadiusY);
                                                        bPoints[1] = new Point(rectGeometry.Rectangle.Left, rectGeometry.Rectangle.Top + radiusYMax90C);
                                                        bPoints[2] = new Point(rectGeometry.Rectangle.Left + radiusXMax90C, rectGeometry.Rectangle.Top);
                                                        bPoints[3] = new Point(rectGeometry.Rectangle.Left + rectGeometry.RadiusX, rectGeometry.Rectangle.Top);
                                                }
                                                
                                                if (i == 0)
                                                {
                                                        if (geometryTransform != null)
                                                        {
                                                                bPoints[3] = geometryTransform.TransformPoint(bPoints[3]);
                                                        }
                                                        
                                                        bPoints[3] += positionConstraints;
                                                      
                                                        rectangleFigure.Start = bPoints[3];
                                                        rectangleFigure.Segments.Add(new X11MoveToPathSegment(bPoints[3]));
                                                }
                                                else
                                                {
                                                        // All four Bezier points are transformed and offset
                                                        // before flattening, so the interpolated points come
                                                        // out directly in final coordinates.
                                                        if (geometryTransform != null)
                                                        {
                                                                bPoints[0] = geometryTransform.TransformPoint(bPoints[0]);
                                                                bPoints[1] = geometryTransform.TransformPoint(bPoints[1]);
                                                                bPoints[2] = geometryTransform.TransformPoint(bPoints[2]);
                                                                bPoints[3] = geometryTransform.TransformPoint(bPoints[3]);
                                                        }

                                                        bPoints[0] += positionConstraints;
                                                        bPoints[1] += positionConstraints;
                                                        bPoints[2] += positionConstraints;
                                                        bPoints[3] += positionConstraints;
                        
                                                        // Straight edge up to the start of this corner's
                                                        // curve.
                                                        rectangleFigure.Segments.Add(new X11LineToPathSegment(bPoints[0]));

                                                        // The number of points depends on the four Bezier
                                                        // points and the library's standard precision. The
                                                        // loop adds from index 1 on, because the line just
                                                        // emitted already ends at the curve start
                                                        // bPoints[0].
                                                        int precision = BezierCurve2D.CalculateNumberOfResultPoints(bPoints, BezierCurve2D.STANDARD_PRECISITION);
                                                        Point[] interpolationPoints = new Point[precision];
                                                        BezierCurve2D.CalculateInterpolationPoints(bPoints, precision, interpolationPoints);
                                                        for (int c = 1; c < interpolationPoints.Length; ++c)
                                                        {
                                                                rectangleFigure.Segments.Add(new X11LineToPathSegment(interpolationPoints[c]));
                                                        }
                                                        
                                                }
                                        }
                                }
                        }


                        // Returns the buffer whether it was rebuilt or reused. Callers get the
                        // same instance across calls until the hash changes.
                        return _drawPathGeometryBuffer;
                }
                #endregion DrawPathGeometry
                
		#region static methods
                /// <summary>
                /// Builds a closed outline of rectangleBox as path segments, transforming each
                /// point when a transform is given. Curves stay as cubic segments here, unlike the
                /// flattening in ___GetDrawPathGeometry. Corners are sharp when either radius is
                /// exactly zero.
                /// </summary>
                internal static X11PathFigure GeometryToPathFigure(Rect rectangleBox, Vector cornerRadius, Transform geometryTransform)
                {
                        X11PathFigure rectangleFigure = new X11PathFigure();

                    // Sharp branch: a move to the top-left corner, then lines through the
                    // top-right, bottom-right and bottom-left corners and back to the top-left.
                    if (cornerRadius.X == 0 || cornerRadius.Y == 0)
                    {
                        Point previousPoint = rectangleBox.TopLeft;
                        if (geometryTransform != null)
                        {
                                previousPoint = geometryTransform.TransformPoint(previousPoint);
                        }
                        rectangleFigure.Start = previousPoint;
                        rectangleFigure.Segments.Add(new X11MoveToPathSegment(previousPoint));

                        previousPoint = rectangleBox.TopRight;
                        if (geometryTransform != null)
                        {
                            previousPoint = geometryTransform.TransformPoint(previousPoint);
                        }
                        rectangleFigure.Segments.Add(new X11LineToPathSegment(previousPoint));

                        previousPoint = rectangleBox.BottomRight;
                        if (geometryTransform != null)
                        {
                            previousPoint = geometryTransform.TransformPoint(previousPoint);
                        }
                        rectangleFigure.Segments.Add(new X11LineToPathSegment(previousPoint));
                        
                        previousPoint = rectangleBox.BottomLeft;
                        if (geometryTransform != null)
                        {
                            previousPoint = geometryTransform.TransformPoint(previousPoint);
                        }
                        rectangleFigure.Segments.Add(new X11LineToPathSegment(previousPoint));
                        
                        previousPoint = rectangleBox.TopLeft;
                        if (geometryTransform != null)
                        {
                            previousPoint = geometryTransform.TransformPoint(previousPoint);
                        }
                        rectangleFigure.Segments.Add(new X11LineToPathSegment(previousPoint));

                    }
                    else
                    {
                        // Rounded branch: starts on the top edge at X plus the horizontal radius,
                        // just after the top-left curve, and walks clockwise. Each corner gets a
                        // line to the start of its curve and then one cubic segment.
                        Point previousPoint = new Point(rectangleBox.X + cornerRadius.X, rectangleBox.Y);
                        if (geometryTransform != null)
                        {
                                previousPoint = geometryTransform.TransformPoint(previousPoint);
                        }
                        rectangleFigure.Start = previousPoint;
                        rectangleFigure.Segments.Add(new X11MoveToPathSegment(previousPoint));

                        previousPoint = new Point(rectangleBox.Right - cornerRadius.X, rectangleBox.Y);
                        if (geometryTransform != null)
                        {
                            previousPoint = geometryTransform.TransformPoint(previousPoint);
                        }
                        rectangleFigure.Segments.Add(new X11LineToPathSegment(previousPoint));

                        // Example: box (0,0,100,50) with radius (10,10). The top line ends at
                        // (90,0), the control points are (95.5,0) and (100,4.5), and the curve
                        // ends at (100,10).
                        Point p0 = new Point(rectangleBox.Right - cornerRadius.X * 0.45, rectangleBox.Y);
                        Point p1 = new Point(rectangleBox.Right, rectangleBox.Y + cornerRadius.Y * 0.45);
                        Point p2 = new Point(rectangleBox.Right, rectangleBox.Y + cornerRadius.Y);
                        if (geometryTransform != null)
                        {
                            p0 = geometryTransform.TransformPoint(p0);
                            p1 = geometryTransform.TransformPoint(p1);
                            p2 = geometryTransform.TransformPoint(p2);
                        }
                        rectangleFigure.Segments.Add(new X11CubicBezierPathSegment(p0, p1, p2));

                        previousPoint = new Point(rectangleBox.Right, rectangleBox.Bottom - cornerRadius.Y);
                        if (geometryTransform != null)
                        {
                            previousPoint = geometryTransform.TransformPoint(previousPoint);
                        }
                        rectangleFigure.Segments.Add(new X11LineToPathSegment(previousPoint));

                        p0 = new Point(rectangleBox.Right, rectangleBox.Bottom - cornerRadius.Y * 0.45);
                        p1 = new Point(rectangleBox.Right - cornerRadius.X * 0.45, rectangleBox.Bottom);
                        p2 = new Point(rectangleBox.Right - cornerRadius.X, rectangleBox.Bottom);
                        if (geometryTransform != null)
                        {
                            p0 = geometryTransform.TransformPoint(p0);
                            p1 = geometryTransform.TransformPoint(p1);
                            p2 = geometryTransform.TransformPoint(p2);
                        }
                        rectangleFigure.Segments.Add(new X11CubicBezierPathSegment(p0, p1, p2));

                        previousPoint = new Point(rectangleBox.X + cornerRadius.X, rectangleBox.Bottom);
                        if (geometryTransform != null)
                        {
                            previousPoint = geometryTransform.TransformPoint(previousPoint);
                        }
                        rectangleFigure.Segments.Add(new X11LineToPathSegment(previousPoint));

                        p0 = new Point(rectangleBox.X + cornerRadius.X * 0.45, rectangleBox.Bottom);
                        p1 = new Point(rectangleBox.X, rectangleBox.Bottom - cornerRadius.Y * 0.45);
                        p2 = new Point(rectangleBox.X, rectangleBox.Bottom - cornerRadius.Y);
                        if (geometryTransform != null)
                        {
                            p0 = geometryTransform.TransformPoint(p0);
                            p1 = geometryTransform.TransformPoint(p1);
                            p2 = geometryTransform.TransformPoint(p2);
                        }
                        rectangleFigure.Segments.Add(new X11CubicBezierPathSegment(p0, p1, p2));

                        previousPoint = new Point(rectangleBox.X, rectangleBox.Y + cornerRadius.Y);
                        if (geometryTransform != null)
                        {
                            previousPoint = geometryTransform.TransformPoint(previousPoint);
                        }
                        rectangleFigure.Segments.Add(new X11LineToPathSegment(previousPoint));

                        p0 = new Point(rectangleBox.X, rectangleBox.Y + cornerRadius.Y * 0.45);
                        p1 = new Point(rectangleBox.X + cornerRadius.X * 0.45, rectangleBox.Y);
                        p2 = new Point(rectangleBox.X + cornerRadius.X, rectangleBox.Y);
                        if (geometryTransform != null)
                        {
                            p0 = geometryTransform.TransformPoint(p0);
                            p1 = geometryTransform.TransformPoint(p1);
                            p2 = geometryTransform.TransformPoint(p2);
                        }
                        // The last curve ends at (X + radius X, Y), the starting point, so the
                        // outline closes without an extra line.
                        rectangleFigure.Segments.Add(new X11CubicBezierPathSegment(p0, p1, p2));
                    }
                        
                        return rectangleFigure;
                }
                #endregion static methods
                
                #region ToString* overhead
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
                        // The default format yields "FullTypeName:{Geometry:{geometry text}}",
                        // because doubled braces are literal braces in String.Format. A format
                        // supplied by the caller receives the type name as {0} and the geometry
                        // text as {1}.
                        if (String.IsNullOrEmpty(format)) { format = "{0}:{{Geometry:{{{1}}}}}"; }
                        return String.Format(provider, format,
                                this.GetType().FullName, DefiningGeometry.ToString(provider));
                }
                #endregion ToString* overhead
                
                #region FigureBase Overrides and Implementations
                /// <summary>
                /// Paints the rectangle in three stages. First it picks a stroke color and sets the
                /// line attributes. Then it derives the paint area from the clip rectangle, the
                /// margins and the figure's position and size. Finally it fills, strokes or both
                /// along the flattened outline. The stroke comes from a XAML solid brush, otherwise
                /// from the pen info, and selection overrides both.
                /// </summary>
                public override void Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{                        
                        Boolean usePenForStroke = false;
                        TColor strokeColor = new TColor ();
                        // Kept in a local because ApplyTriggers takes it by ref and may replace
                        // it. The replacement applies to this paint only; Fill itself is
                        // unchanged.
                        X11BrushInfo fillInfo = Fill != null ? Fill.X11BrushInfo : null;
                        
                        // With these Left and Top defaults, drawing brushes are stretched only if
                        // the attribute store says Stretch.
                        HorizontalAlignment horizontalArrangement = HorizontalAlignment.Left;
                        VerticalAlignment verticalArrangement = VerticalAlignment.Top;
                        if (AttributeStore is AttributeStoreForRectObjAndFigure)
                        {
                                horizontalArrangement = (AttributeStore as AttributeStoreForRectObjAndFigure).HorizontalArrangement;
                                verticalArrangement = (AttributeStore as AttributeStoreForRectObjAndFigure).VerticalArrangement;					
                        }
                        
            
			// Only XAML wrappers can change the fill through triggers.
			if (wrapper is XrwICompositeChildXamlWrapper)
			{
				XrwFigure.ApplyTriggers (
                                    wrapper as XrwICompositeChildXamlWrapper,
                                    ref fillInfo);
			}
                
                        // A XAML stroke counts only when it is a solid color brush. Any other
                        // brush type falls through to the pen check.
                        if ((this as XrwRectangleFigureForXaml) != null &&
                                (this as XrwRectangleFigureForXaml).Stroke != null)
                        {
                                var solidColorBrush = (this as XrwRectangleFigureForXaml).Stroke as System.Windows.Media.SolidColorBrush;      
                                if (solidColorBrush != null)
                                {
                                        strokeColor = solidColorBrush.Color.TColor;
                                        
                                        usePenForStroke = true;
                                }
                        }
                        
            
                        // The pen applies only when no XAML stroke was found and the stroke color
                        // is not transparent.
                        if (!usePenForStroke && _strokePenInfo != null)
                        {
                                if (StrokeColor.ARGB != TColor.Transparent.ARGB)
                                {
                                        strokeColor = _strokePenInfo.Color;
                                        usePenForStroke = true;
                                }
                        }

                        // Selection wins over both stroke sources and uses the selected-stroke
                        // color.
                        if (_selected)
                        {
                                strokeColor = _strokeColorSelected;
                                usePenForStroke = true;
                        }
                        
                    
                        // A color without an allocated X11 pixel gets the closest color the
                        // surface can allocate for its RGB name. This happens before the color is
                        // handed to X11.
                        if (usePenForStroke && !strokeColor.IsPixelInitialized)
                        { strokeColor.P = paintEventArgs.Graphics.NativeSurface.AllocateClosestColor (strokeColor.ColorHTMLNameRGB ()).P; }
                        
                        if (usePenForStroke)
                        {
                                // Solid lines are used when there is no dash array. The thickness
                                // is rounded to whole pixels by adding 0.5 and truncating, so 1.6
                                // becomes 2 and 1.4 becomes 1.
                                if (StrokeDashArray == null || StrokeDashArray.Length <= 0)
                                {
                                        // X11 takes a single cap style, so the start cap is used
                                        // and a mismatch is only logged.
                                        if (StrokeStartLineCap != StrokeEndLineCap)
                                        { SimpleLog.LogLine (TraceEventType.Warning, GetType().Name
                                                + "::Draw () X11 doesn't support different cap styles for start and end. The start cap style will be applied."); }
                                       paintEventArgs.Graphics.NativeSurface.SetLineAttributes(
                                            paintEventArgs.Graphics.NativeGC, (TUint)(int)(uint)(StrokeThickness + 0.5), X11lib.XGCLineStyle.LineSolid, StrokeStartLineCap, StrokeLineJoin);
                                }
                                else
                                {
                                        if (StrokeStartLineCap != StrokeEndLineCap)
                                        { SimpleLog.LogLine (TraceEventType.Warning, GetType().Name
                                                + "::Draw () X11 doesn't support different cap styles for start and end. The start cap style will be applied."); }
                                        // Dashed lines always use butt caps, whatever the start
                                        // cap is.
                                        paintEventArgs.Graphics.NativeSurface.SetLineAttributes(
                                            paintEventArgs.Graphics.NativeGC, (TUint)(int)(uint)(StrokeThickness + 0.5), X11lib.XGCLineStyle.LineOnOffDash, X11lib.XGCCapStyle.CapButt, StrokeLineJoin);
                                        if (StrokeDashArray.Length > 1)
                                        { SimpleLog.LogLine (TraceEventType.Warning, GetType().Name
                                                + "::Draw () X11 doesn't support individual dash arrays."); }
                                        // Only the first dash entry is used. The dash length is
                                        // the thickness plus twice that entry, rounded: thickness
                                        // 1 and entry 2 give 5.5, which truncates to 5. The offset
                                        // is rounded the same way.
                                        paintEventArgs.Graphics.NativeSurface.SetDashAttributes(
                                            paintEventArgs.Graphics.NativeGC, (int)(StrokeDashOffset + 0.5), (int)(StrokeThickness + StrokeDashArray[0] * 2 + 0.5));
                                }
                        }
                        else
                        {
                                // With no stroke, the line attributes are reset to zeros rather
                                // than left as an earlier caller set them.
                                paintEventArgs.Graphics.NativeSurface.SetLineAttributes(
                                    paintEventArgs.Graphics.NativeGC, (TUint)0, 0, 0, 0);
                        }


                    
                        // Negative margins are clamped to zero, so they can never widen the draw
                        // range beyond the clip rectangle.
                        Double clampedMarginLeft = Math.Max(0, Margin.Left);
			Double clampedMarginRight = Math.Max(0, Margin.Right);
			Double clampedMarginTop = Math.Max(0, Margin.Top);
			Double clampedMarginBottom = Math.Max(0, Margin.Bottom);
                        
			// Example: clip (0,0,200,100) with margins of 10 left, 10 right, 5 top and 5 bottom
			// gives (10,5,180,90). If the margins use up the whole width or height, the method
			// returns and nothing is painted.
			Rect drawRange = paintEventArgs.ClipRectangle;
			drawRange.X += clampedMarginLeft;
			drawRange.Width -= clampedMarginLeft + clampedMarginRight;
			if (drawRange.Width <= 0) { return; }
			drawRange.Y += clampedMarginTop;
			drawRange.Height -= clampedMarginTop + clampedMarginBottom;
			if (drawRange.Height <= 0) { return; }
                        // _renderBounds is set before the outline is requested, so
                        // RenderedGeometryCache and RenderBounds see this paint's area.
                        _renderBounds = drawRange;
			
                        // Left and Top shift the area. Width and Height replace its size when they
                        // are numbers and not negative. Continuing the example with Left 3 and
                        // Width 50: X becomes 13 and the width becomes 50, while a NaN Height
                        // keeps the height of 90.
                        if (!Double.IsNaN(Left)) { _renderBounds.X += Left;}
                        if (!Double.IsNaN(Top)) { _renderBounds.Y += Top; }
                        if (!Double.IsNaN(Width) && Width >= 0)
                        {
                                _renderBounds.Width = Width;
                        }
                        if (!Double.IsNaN (Height) && Height >= 0)
                        {
                                _renderBounds.Height = Height;
                        }
                    
                    Point[] points = DrawGeometryPathFlattenedInterpolationPoints(0.25);


                    // With no points there is nothing to draw, and the method returns before any
                    // brush state is touched.
                    if (points == null || points.Length == 0)
                    {
                        return;
                    }

                    // Rebuilt with drawRange as its clip. The fill and stroke calls below, and the
                    // Stretch scale taken from ClipRectangle, work with the area reduced by the
                    // margins.
                    paintEventArgs = new X11PaintEventArgs(paintEventArgs.Graphics, drawRange);

                    // An image brush has its tile pixmap built the first time it is painted. The
                    // pixmap uses this surface's display, screen, colormap and depth.
                    if (fillInfo != null && fillInfo.Type == X11BrushInfo.BrushType.Image
                            && (fillInfo as X11ImageBrushInfo).TileGraphic == null)
                    {
                            (fillInfo as X11ImageBrushInfo).InitTilePixmap (
                                    paintEventArgs.Graphics.NativeSurface.Display, paintEventArgs.Graphics.NativeSurface.ScreenNumber,
                                    paintEventArgs.Graphics.NativeSurface.Colormap, paintEventArgs.Graphics.NativeSurface.Depth);
                    }
                    
                    // Fill plus stroke goes through a single FillAndDrawPolygon call. Fill alone
                    // uses FillPolygon and stroke alone uses DrawLines; with neither, nothing is
                    // drawn.
                    if (fillInfo != null && usePenForStroke)
                    {
                            if (fillInfo.Type == X11BrushInfo.BrushType.Image)
                            {
                                    if ((fillInfo as X11ImageBrushInfo).TileGraphic != null)
                                    {
                                            // The image tile is anchored at the outline's top-left
                                            // and rotated by the render transform's angle.
                                            Rect drawBounds = GetDrawBounds(points, null);
                                            (fillInfo as X11ImageBrushInfo).MappingOffset = new Vector(drawBounds.Left, drawBounds.Top);
                                            
                                            (fillInfo as X11ImageBrushInfo).TileRotation = IRenderTransform.RotationAngleRadiants();
                                    }
                            }
                            else if (fillInfo.Type == X11BrushInfo.BrushType.Drawing)
                            {
                                        Drawing drawing = (fillInfo as X11DrawingBrushInfo).Drawing as Drawing;
                                        if (drawing != null)
                                        {
                                                // DrawingOffset moves the drawing's own origin to
                                                // zero: bounds starting at x 5 give an offset of -5.
                                                Rect drawingBounds = drawing.GeometryBounds;
                                                (fillInfo as X11DrawingBrushInfo).DrawingOffset = new Point(
                                                        drawingBounds.X != 0 ? -drawingBounds.X : 0,
                                                        drawingBounds.Y != 0 ? -drawingBounds.Y : 0);
                                                // A tile brush scales by its viewport size, with NaN
                                                // counting as 1. Otherwise the drawing stretches
                                                // only along axes set to Stretch; for example, a
                                                // clip width of 200 over a drawing width of 50 gives
                                                // 4.
                                                if (Fill is TileBrush)
                                                {
                                                        Rect tileBounds = (Fill as TileBrush).Viewport;
                                                        (fillInfo as X11DrawingBrushInfo).DrawingScale = new Point (
                                                                Double.IsNaN (tileBounds.Width) ? 1 : tileBounds.Width,
                                                                Double.IsNaN (tileBounds.Height) ? 1 :tileBounds.Height);
                                                }
                                                else
                                                {
                                                        (fillInfo as X11DrawingBrushInfo).DrawingScale = new Point (
                                                                !Double.IsNaN (drawingBounds.Width) && !Double.IsInfinity (drawingBounds.Width) 
                                                                        && horizontalArrangement == HorizontalAlignment.Stretch
                                                                        ? paintEventArgs.ClipRectangle.Width / drawingBounds.Width : 1,
                                                                !Double.IsNaN (drawingBounds.Height) && !Double.IsInfinity (drawingBounds.Height) 
                                                                        && verticalArrangement == VerticalAlignment.Stretch
                                                                        ? paintEventArgs.ClipRectangle.Height / drawingBounds.Height : 1);
                                                }
                                        }
                            }
                            else if (fillInfo.Type == X11BrushInfo.BrushType.LinearGradient)
                            {
                                    (fillInfo as X11LinearGradientBrushInfo).MappingBounds = GetDrawBounds(points, null);
                            }
                            else if (fillInfo.Type == X11BrushInfo.BrushType.RadialGradient)
                            {
                                    (fillInfo as X11RadialGradientBrushInfo).MappingBounds = GetDrawBounds(points, null);
                            }

                            // Gradients were mapped to the outline's draw bounds just above. The
                            // polygon is drawn with the nonconvex shape hint, which X11 accepts
                            // for any outline.
                            paintEventArgs.Graphics.NativeSurface.FillAndDrawPolygon(
                                paintEventArgs.Graphics.NativeGC, points, X11lib.XPolygonShape.Nonconvex, strokeColor, fillInfo);
                    }
                    else if (fillInfo != null)
                    {
                            // The fill-only branch repeats the brush mapping of the branch above,
                            // except for how drawing brushes are scaled.
                            if (fillInfo.Type == X11BrushInfo.BrushType.Image)
                            {
                                    Rect drawBounds = GetDrawBounds(points, null);
                                    (fillInfo as X11ImageBrushInfo).MappingOffset = new Vector(drawBounds.Left, drawBounds.Top);

                                    (fillInfo as X11ImageBrushInfo).TileRotation = IRenderTransform.RotationAngleRadiants();
                            }
                            else if (fillInfo.Type == X11BrushInfo.BrushType.Drawing )
                            {
                                    // Here the drawing is scaled to the outline's size times the
                                    // viewport. Outline width 100, drawing width 50 and viewport
                                    // width 1 give a scale of 2.
                                    Rect drawingBoundsRelative = GetDrawBounds(points, null);
                                    (fillInfo as X11DrawingBrushInfo).MappingBounds = drawingBoundsRelative;
                                
                                    Drawing drawing = (fillInfo as X11DrawingBrushInfo).Drawing as Drawing;
                                    if (drawing != null)
                                    {
                                            Rect drawingBounds = drawing.GeometryBounds;
                                            (fillInfo as X11DrawingBrushInfo).DrawingOffset = new Point (
                                                    drawingBounds.X != 0 ? -drawingBounds.X : 0,
                                                    drawingBounds.Y != 0 ? -drawingBounds.Y : 0);
                                            Rect tileBounds = (Fill as TileBrush).Viewport;
                                            (fillInfo as X11DrawingBrushInfo).DrawingScale = new Point (
                                                    !Double.IsNaN (drawingBounds.Width)
                                                    ? drawingBoundsRelative.Width / drawingBounds.Width * tileBounds.Width : 1,
                                                    !double.IsNaN (drawingBounds.Height)
                                                    ? drawingBoundsRelative.Height / drawingBounds.Height * tileBounds.Height : 1);
                                    }
                            }
                            else if (fillInfo.Type == X11BrushInfo.BrushType.LinearGradient)
                            {
                                    (fillInfo as X11LinearGradientBrushInfo).MappingBounds = GetDrawBounds(points, null);
                            }
                            else if (fillInfo.Type == X11BrushInfo.BrushType.RadialGradient)
                            {
                                    (fillInfo as X11RadialGradientBrushInfo).MappingBounds = GetDrawBounds(points, null);
                            }
                            paintEventArgs.Graphics.NativeSurface.FillPolygon(paintEventArgs.Graphics.NativeGC,
                                    points, X11lib.XPolygonShape.Nonconvex, fillInfo, true);
                    }
                    else if (usePenForStroke)
                    {
                        // Stroke only: the outline points are joined as lines in absolute
                        // coordinates, relative to the drawable's origin.
                        paintEventArgs.Graphics.NativeSurface.DrawLines(paintEventArgs.Graphics.NativeGC, points,
                                X11lib.XCoordinateMode.Origin, strokeColor);
                    }
		}
                #endregion
                
                #region class RectangleFigureGeometry
		/// <summary>
		/// Holds the rectangle and its corner radii as plain values and turns them into a flattened
		/// outline. The outer figure forwards its size, edge and radius properties here.
		/// </summary>
		public class XrwRectangleFigureGeometry : XrwFigureGeometry
		{
			#region fields
			// complete_default
			protected Vector _radiusVector = new Vector(0, 0);
			// complete_default
			protected Rect _rectangle = new Rect(0, 0, Double.NaN, Double.NaN);
			#endregion fields
			
                        public XrwRectangleFigureGeometry()
                                : base() {}

                        /// <summary>
                        /// Bounds is the stored rectangle itself, so it is NaN-sized until a width
                        /// and height are set.
                        /// </summary>
                        public override System.Windows.Rect Bounds
                        {
                                get { return _rectangle; }
                        }

                        public Vector RadiusVector
                        {
                                get { return _radiusVector; }
                                set { _radiusVector = value;}
                        }
                
                        /// <summary>
                        /// Changes only the X component of the stored radius vector; RadiusY does
                        /// the same for Y.
                        /// </summary>
                        public double RadiusX
                        {
                                get { return _radiusVector.X; }
                                set { _radiusVector.X = value;}
                        }
                
                        public double RadiusY
                        {
                                get { return _radiusVector.Y; }
                                set { _radiusVector.Y = value;}
                        }
                
                        public Rect Rectangle
                        {
                                get { return _rectangle; }
                                set { _rectangle = value;}
                        }
                
                        public double Left
                        {
                                get { return _rectangle.Left; }
                                set { _rectangle.Left = value;}
                        }
                
                        public double Top
                        {
                                get { return _rectangle.Top; }
                                set { _rectangle.Top = value;}
                        }
                
                        public double Width
                        {
                                get { return _rectangle.Width; }
                                set { _rectangle.Width = value;}
                        }
                        
                        public double Height
                        {
                                get { return _rectangle.Height; }
                                set { _rectangle.Height = value;}
                        }
                        
                        public double Right
                        {
                                get { return _rectangle.Right; }
                                set { _rectangle.Right = value;}
                        }
                
                        public double Bottom
                        {
                                get { return _rectangle.Bottom; }
                                set { _rectangle.Bottom = value;}
                        }
                        
                        
                        /// <summary>
                        /// Returns the outline as a list of points. The result is null when either
                        /// side is NaN or zero, five points for sharp corners, and otherwise edges
                        /// plus flattened corner curves running clockwise from the top edge.
                        /// tolerance only decides when the radii count as zero; the curves use the
                        /// library's standard precision.
                        /// </summary>
                        public override System.Windows.Point[] FlattenedPathGeometryInterpolationPoints(double tolerance)
                        {
                                // with tolerance <= 0.0 NO Points are calculated
                                if (tolerance < 0.000001)
                                { tolerance = 0.000001; }
                        
                                if (Double.IsNaN(_rectangle.Width) || Double.IsNaN(_rectangle.Height))
                                { return null; }
                        
                                if (_rectangle.Width == 0 || _rectangle.Height == 0)
                                { return null; }

                        
                                // RECTANGLE WITHOUT ROUNDED CORNERS
                                if (-tolerance <= _radiusVector.X && _radiusVector.X <= tolerance
                                        && -tolerance <= _radiusVector.Y && _radiusVector.Y <= tolerance)
                                {
                                        // Both radii lie within plus or minus tolerance here, so
                                        // with tolerance 0.25 a radius of 0.2 counts as zero. The
                                        // fifth point repeats the first to close the polygon.
                                        Point[] points = new Point[5];
                                        points[0] = new Point(_rectangle.X, _rectangle.Y);
                                        points[1] = new Point(_rectangle.Right, _rectangle.Y);
                                        points[2] = new Point(_rectangle.Right, _rectangle.Bottom);
                                        points[3] = new Point(_rectangle.X, _rectangle.Bottom);
                                        points[4] = new Point(_rectangle.X, _rectangle.Y);

                                        return points;                               
                                }
                                
                                // the resulting points are accumulated while the rectangle angles are processed
                                List<Point> resultPoints = new List<Point>();
                                
                                // create a temporary bezierPoints array to avoid reallocation and cleaning up the array for each angle
                                Point[] bPoints = new Point[4];


                                // Starts on the top edge, just after the top-left curve.
                                resultPoints.Add(new Point(_rectangle.X + _radiusVector.X, _rectangle.Y));
                                
                                // End of the top edge, followed by the top-right curve with its
                                // control points 0.45 of the radius from the corner.
                                resultPoints.Add(new Point(_rectangle.Right - _radiusVector.X, _rectangle.Y));
                                bPoints[0] = new Point(_rectangle.Right - _radiusVector.X, _rectangle.Y);
                                bPoints[1] = new Point(_rectangle.Right - _radiusVector.X * 0.45, _rectangle.Y);
                                bPoints[2] = new Point(_rectangle.Right, _rectangle.Y +  _radiusVector.Y * 0.45);
                                bPoints[3] = new Point(_rectangle.Right, _rectangle.Y +  _radiusVector.Y);

                                // The loop adds points from index 1 on, because the curve start
                                // bPoints[0] was added just above.
                                int precision = BezierCurve2D.CalculateNumberOfResultPoints(bPoints, BezierCurve2D.STANDARD_PRECISITION);
                                Point[] interpolationPoints = new Point[precision];
                                BezierCurve2D.CalculateInterpolationPoints(bPoints, precision, interpolationPoints);
                                for (int c = 1; c < precision; ++c)
                                {
                                        resultPoints.Add(interpolationPoints[c]);
                                }


                                // Right edge down to the bottom-right curve. The remaining corners
                                // follow the same pattern as the top-right one.
                                resultPoints.Add(new Point(_rectangle.Right, _rectangle.Bottom -  _radiusVector.Y));
                                bPoints[0] = new Point(_rectangle.Right, _rectangle.Bottom -  _radiusVector.Y);
                                bPoints[1] = new Point(_rectangle.Right, _rectangle.Bottom -  _radiusVector.Y * 0.45);
                                bPoints[2] = new Point(_rectangle.Right - _radiusVector.X  * 0.45, _rectangle.Bottom);
                                bPoints[3] = new Point(_rectangle.Right - _radiusVector.X, _rectangle.Bottom);

                                precision = BezierCurve2D.CalculateNumberOfResultPoints(bPoints, BezierCurve2D.STANDARD_PRECISITION);
                                interpolationPoints = new Point[precision];
                                BezierCurve2D.CalculateInterpolationPoints(bPoints, precision, interpolationPoints);
                                for (int c = 1; c < precision; ++c)
                                {
                                        resultPoints.Add(interpolationPoints[c]);
                                }


                                resultPoints.Add(new Point(_rectangle.X + _radiusVector.X, _rectangle.Bottom));
                                bPoints[0] = new Point(_rectangle.X + _radiusVector.X, _rectangle.Bottom);
                                bPoints[1] = new Point(_rectangle.X + _radiusVector.X * 0.45, _rectangle.Bottom);
                                bPoints[2] = new Point(_rectangle.X, _rectangle.Bottom -  _radiusVector.Y *  0.45);
                                bPoints[3] = new Point(_rectangle.X, _rectangle.Bottom -  _radiusVector.Y);

                                precision = BezierCurve2D.CalculateNumberOfResultPoints(bPoints, BezierCurve2D.STANDARD_PRECISITION);
                                interpolationPoints = new Point[precision];
                                BezierCurve2D.CalculateInterpolationPoints(bPoints, precision, interpolationPoints);
                                for (int c = 1; c < precision; ++c)
                                {
                                        resultPoints.Add(interpolationPoints[c]);
                                }
                                                        

                                // Left edge up to the top-left curve. That curve's last Bezier
                                // point equals the starting point, so the list closes on itself.
                                resultPoints.Add(new Point(_rectangle.X, _rectangle.Y +  _radiusVector.Y));
                                bPoints[0] = new Point(_rectangle.X, _rectangle.Y +  _radiusVector.Y);
                                bPoints[1] = new Point(_rectangle.X, _rectangle.Y +  _radiusVector.Y *  0.45);
                                bPoints[2] = new Point(_rectangle.X +  _radiusVector.X *  0.45, _rectangle.Y);
                                bPoints[3] = new Point(_rectangle.X +  _radiusVector.X, _rectangle.Y);

                                precision = BezierCurve2D.CalculateNumberOfResultPoints(bPoints, BezierCurve2D.STANDARD_PRECISITION);
                                interpolationPoints = new Point[precision];
                                BezierCurve2D.CalculateInterpolationPoints(bPoints, precision, interpolationPoints);
                                for (int c = 1; c < precision; ++c)
                                {
                                        resultPoints.Add(interpolationPoints[c]);
                                }                   
			
                                // Each call builds a new array; nothing is cached at this level.
                                return resultPoints.ToArray();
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
                                // The default output reads "FullTypeName:{Rectangle:...
                                // Radius:...}", with the rectangle and the radius both formatted
                                // through the same provider.
                                if (String.IsNullOrEmpty(format)) { format = "{0}:{{Rectangle:{1} Radius:{2}}}"; }
                                return String.Format(provider, format, this.GetType().FullName,
                                        this.Rectangle.ToString(null, provider), this.RadiusVector.ToString(null, provider));
                        }
		}
		#endregion class RectangleFigureGeometry

        }
}
