using System;
using System.Windows;
using System.Windows.Media;
using X11;
using Xrw;

using Mathematics;

namespace XrwXAML
{
    /// <summary>
    /// This class is used to embed a XAML line figure object in an Xrw object.
    /// </summary>
    public class XrwLineFigureForXaml : XrwLineFigure, XrwIFigureForXaml
    {
        private FrameworkElement _xamlParent = null;               // the parent of the figure
        private FrameworkElement _xamlWrapper = null;              // the wrapper of the gui object containing the figure

        protected Brush _stroke = null;                   // The brush layout for stroking the geometry

        public XrwLineFigureForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            if (wrapper == null)
            {
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }

            // This class bypasses the base constructor's geometry creation, so it sets up both
            // transforms here.
            _geometryTransform = new MatrixTransform();
            _renderTransform = new MatrixTransform();

            _xamlParent = parent;
            _xamlWrapper = wrapper;
            // The stroke colour starts fully transparent, so the pen colour alone never enables
            // drawing until it is changed.
            this.StrokeColor = TColor.FromARGB(0, 255, 255, 255);
        }

        public XrwLineFigureForXaml(FrameworkElement parent, FrameworkElement wrapper, double x1, double y1, double x2, double y2)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            if (wrapper == null)
            {
                throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }

            _geometryTransform = new MatrixTransform();
            _renderTransform = new MatrixTransform();

            _xamlParent = parent;
            _xamlWrapper = wrapper;
            // This repeats the geometry transform assignment made above, replacing it with a new
            // identity matrix.
            _geometryTransform = new MatrixTransform();
            this.StrokeColor = TColor.FromARGB(0, 255, 255, 255);
            // The start point is set first, because the end point is stored as a difference from
            // the start.
            StartPoint = new Point(x1, y1);
            EndPoint = new Point(x2, y2);
        }

        #region Interface: XrwIFigureForXaml

        /// <summary>
        /// This returns the current parent of this object.
        /// </summary>
        public FrameworkElement XamlParent
        {
            get // Interface: XrwIFigureForXaml
            {
                return _xamlParent;
            }// end get
        }// end property 'Parent'
        /// <summary>
        /// This returns the current XAML wrapper of this object.
        /// </summary>
        public FrameworkElement XamlWrapper
        {
            get // Interface: XrwIFigureForXaml
            {
                return _xamlWrapper;
            }// end get
        }// end property 'XamlWrapper'

        /// <summary>
        /// This defines the transformation properties to apply on the initial geometry
        /// of the figure when creating the final figure geometry to display.
        /// </summary>
        public Transform GeometryTransform
        {
            get // Interface: XrwIFigureForXaml
            {
                return _geometryTransform;
            }// end get
            set // Interface: XrwIFigureForXaml
            {
                _geometryTransform = value;
            }// end set
        }// end property 'GeometryTransform'

        /// <summary>
        /// This defines the brush used to stroke the defining geometry outline.
        /// </summary>
        public Brush Stroke
        {
            get // Interface: XrwIFigureForXaml
            {
                return _stroke;
            }// end get
            set // Interface: XrwIFigureForXaml
            {
                _stroke = value;
            }// end set
        }// end property 'Stroke'
        #endregion Interface: XrwIFigureForXaml

        #region Interface: XrwIObjectForXaml

        /// <summary>
        /// This defines the origin of the render transform to apply on the figure.
        /// </summary>
        public override System.Windows.Point RenderTransformOrigin
        {
            get // Interface: XrwIObjectForXaml
            {
                return _renderTransformOrigin;
            }// end get
            set // Interface: XrwIObjectForXaml
            {
                _renderTransformOrigin = value;
            }// end set
        }// end property 'RenderTransformOrigin'

        /// <summary>
        /// This defines the render transformation properties to apply on the figure.
        /// </summary>
        public Transform RenderTransform
        {
            get // Interface: XrwIObjectForXaml
            {
                return _renderTransform;
            }// end get
            set // Interface: XrwIObjectForXaml
            {
                _renderTransform = value;
            }// end set
        }// end property 'RenderTransform'
        #endregion Interface: XrwIObjectForXaml

        /// <summary>
        /// This orders the figure to redraw itself.
        /// </summary>
        /// <param name="pa">The arguments used to redraw the figure, including clip area.</param>
        public void Draw(X11PaintEventArgs pa)
        {
            base.Redraw(pa, XamlWrapper);
        }// end method 'Draw'

        /// <summary>
        /// This gets called if the parent of this object is invalid or wrong (maybe a new parent is created
        /// for the child etc). The object may try to find a new parent and rebind to it.
        /// No change events are raised by this method yet.
        /// </summary>
        public virtual void Reparent(System.Windows.FrameworkElement parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            // Only the parent is replaced; the wrapper stays bound to the original one.
            _xamlParent = parent;
        }// end method 'Reparent'

        #region Interface: XrwIFigureForXaml

        bool XrwIFigureForXaml.Selected
        {
            get { return this.Selected; }
            set { this.Selected = value; }
        }

        int[] XrwIFigureForXaml.StrokeDashArray
        {
            get { return StrokeDashArray; }
            set { StrokeDashArray = value; }
        }

        X11.X11lib.XGCCapStyle XrwIFigureForXaml.StrokeDashCap
        {
            get { return StrokeDashCap; }
            set { StrokeDashCap = value; }
        }

        double XrwIFigureForXaml.StrokeDashOffset
        {
            get { return StrokeDashOffset; }
            set { StrokeDashOffset = value; }
        }

        double XrwIFigureForXaml.StrokeMiterLimit
        {
            get { return StrokeMiterLimit; }
            set { StrokeMiterLimit = value; }
        }

        X11.X11lib.XGCCapStyle XrwIFigureForXaml.StrokeStartLineCap
        {
            get { return StrokeStartLineCap; }
            set { StrokeStartLineCap = value; }
        }

        X11.X11lib.XGCCapStyle XrwIFigureForXaml.StrokeEndLineCap
        {
            get { return StrokeEndLineCap; }
            set { StrokeEndLineCap = value; }
        }

        X11.X11lib.XGCJoinStyle XrwIFigureForXaml.StrokeLineJoin
        {
            get { return StrokeLineJoin; }
            set { StrokeLineJoin = value; }
        }

        double XrwIFigureForXaml.StrokeThickness
        {
            get { return StrokeThickness; }
            set { StrokeThickness = value; }
        }
        #endregion Interface: XrwIFigureForXaml
    }// end class 'XrwLineFigureForXaml'
}// end namespace
