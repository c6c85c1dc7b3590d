using System;
using X11;
using System.Drawing;
using Xrw;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

namespace XrwXAML
{
	//--------
	// Xaml specific figures
	//--------
	
	/// <summary>
	/// A composite child to construct a rectangle figure.
	/// </summary>
	public class XrwRectangleFigureForXaml : XrwRectangleFigure, XrwIFigureForXaml
	{
		/// <summary>
		/// Replaced only through Reparent, which refuses null, so StrokeInfo can rely on a non-null
		/// parent.
		/// </summary>
		private System.Windows.FrameworkElement _xamlParent;
		/// <summary>
		/// Fixed at construction; Draw casts it to XrwICompositeChildWrapper, so it must implement
		/// that interface.
		/// </summary>
		private System.Windows.FrameworkElement _xamlWrapper;
		/// <summary>
		/// Stays null until Stroke or StrokeInfo is set, and a null brush makes the StrokeInfo
		/// getter return its fallback.
		/// </summary>
		protected System.Windows.Media.Brush _stroke = null;
		
		/// <summary>
		/// Initializes a new instance of the 'XrwRectangleFigureForXaml' class. (invisible default rectangle) 
		/// </summary>
		public XrwRectangleFigureForXaml(FrameworkElement parent, FrameworkElement wrapper) : base()
		{
			// Both elements are checked before any field is assigned, so a failed constructor
			// never leaves a figure half set up.
			if (parent == null)
				throw new ArgumentNullException("parent","The parent must be a 'FrameworkElement'!");
			
			if (wrapper == null)
				throw new ArgumentNullException("wrapper","The wrapper must be a 'FrameworkElement'!");

			// The transforms start as fresh MatrixTransform objects, so callers can read them
			// without checking for null.
			_geometryTransform = new System.Windows.Media.MatrixTransform();
			_renderTransform = new System.Windows.Media.MatrixTransform();

			_xamlParent = parent;
			_xamlWrapper = wrapper;
			// Alpha 0 keeps the default rectangle invisible until a stroke color is given.
			StrokeColor = TColor.FromARGB(0,255,255,255);
		}
		
		/// <summary>
		/// Initializes a new instance of the 'XrwRectangleFigureForXaml' class according the specified parameters.
		/// </summary>
		public XrwRectangleFigureForXaml(FrameworkElement parent, FrameworkElement wrapper, double width, double height, double radiusX, double radiusY) : base()
		{
			if (parent == null)
				throw new ArgumentNullException("parent","The parent must be a 'FrameworkElement'!");
			
			if (wrapper == null)
				throw new ArgumentNullException("wrapper","The wrapper must be a 'FrameworkElement'!");
			
			_xamlParent = parent;
			_xamlWrapper = wrapper;
			// Each instance gets its own transform objects, so changing one figure's transform
			// never moves another figure.
			_geometryTransform = new System.Windows.Media.MatrixTransform();		
			_renderTransform = new System.Windows.Media.MatrixTransform();		

			StrokeColor = TColor.FromARGB(0,255,255,255);
			
			// The rectangle is anchored at the origin; its position comes from the transforms, not
			// from this rect.
			Rectangle = new Rect(0.0,0.0,width,height);

			RadiusX = radiusX;
			RadiusY = radiusY;
		}

		#region XrwIFigureForXaml Member

		/// <summary>
		/// Gets the 'XamlParent'.
		/// </summary>
		public System.Windows.FrameworkElement XamlParent { get { return _xamlParent; } }

		/// <summary>
		/// Gets the 'XamlWrapper'.
		/// </summary>
		public System.Windows.FrameworkElement XamlWrapper { get { return _xamlWrapper; } }
		
		/// <summary>
		/// Gets or sets the 'System.Windows.Media.Transform' to transform the geometry of this figure.
		/// </summary>
		public System.Windows.Media.Transform GeometryTransform 
		{
			get { return _geometryTransform; }
			set { _geometryTransform = value; }
		}

		/// <summary>
		/// Gets or sets information about a stroke brush.
		/// </summary>
		public X11BrushInfo StrokeInfo 
		{
			// The color name is resolved through the parent canvas, because only the canvas knows
			// the display's allocated colors.
			get 
			{
				Canvas canvas = this.XamlParent as Canvas;
				if (canvas != null) 
				{
					System.Windows.Media.SolidColorBrush solidBrush = this._stroke as System.Windows.Media.SolidColorBrush;
					if (solidBrush != null) 
					{
						// The brush color is mapped back to a name the display knows, so a get
						// after a set returns the allocated color rather than the requested one.
						return X11BrushInfo.SolidBrushFromColorName(canvas.UnderlayingConstraint.HtmlNameForColor(solidBrush.Color.TColor));
					} 
					else 
					{
						SimpleLog.LogLine(TraceEventType.Error, "{0}StrokeInfo.get (): Error casting brush to 'SolidColorBrush' for brush of type! {1}", this.GetType().Name, (this._stroke != null ? this._stroke.GetType().FullName : "null"));
						// Any brush that is not solid, including a null brush, falls back to this
						// fixed color name instead of throwing.
						return X11BrushInfo.SolidBrushFromColorName("#000000ff");
					}
				}
				else 
				{
					// A parent that is not a Canvas also falls back, so callers always receive a
					// brush info.
					SimpleLog.LogLine(TraceEventType.Error, "{0}StrokeInfo.get (): Error casting parent to 'Canvas' for parent of type! {1}", this.GetType().Name, this.XamlParent.GetType().FullName);
					return X11BrushInfo.SolidBrushFromColorName("#000000ff");
				}
			}
			set 
			{
				Canvas canvas = this.XamlParent as Canvas;
				if (canvas != null) 
				{
					TColor col = TColor.Transparent;
					// Only solid brush infos are mapped; any other kind leaves the color at
					// Transparent, so the stroke disappears instead of failing.
					if (value.Type == X11BrushInfo.BrushType.SolidColorBrush) 
					{
						// The closest color the display can allocate is used, so the stored color
						// may differ slightly from the requested name.
						col = canvas.UnderlayingConstraint.AllocateClosestColor(((X11SolidColorBrushInfo)value).ColorName);
					}
					// A new brush replaces the old one each time, so brushes already handed out by
					// Stroke are not changed.
					this._stroke = new System.Windows.Media.SolidColorBrush(new System.Windows.Media.Color{TColor = col});
				}
				else 
				{
					// Without a Canvas parent the set is logged and ignored, and the previous
					// stroke stays in place.
					SimpleLog.LogLine(TraceEventType.Error, "{0}StrokeInfo.set (): Error casting parent to 'Canvas' for parent of type! {1}", this.GetType().Name, this.XamlParent.GetType().FullName);
				}
			}
		}

		/// <summary>
		/// Gets or sets a stroke brush in the 'System.Windows.Media' namespace.
		/// </summary>
		public System.Windows.Media.Brush Stroke 
		{
			get { return this._stroke; }
			set { this._stroke = value; }
		}

		/// <summary>
		/// Gets or sets the render transform origin as in 'System.Windows.Point'.
		/// </summary>
		public override System.Windows.Point RenderTransformOrigin 
		{
			get { return _renderTransformOrigin; }
			set { _renderTransformOrigin = value; }
		}

		/// <summary>
		/// Gets or sets the 'System.Windows.Media.Transform' to render this figure.
		/// </summary>
		public System.Windows.Media.Transform RenderTransform 
		{
			get { return _renderTransform; }
			set { _renderTransform = value; }
		}

		/// <summary>
		/// Implicitly calls the 'Redraw' method.
		/// </summary>
		public void Draw(X11PaintEventArgs pa)
		{
			base.Redraw(pa, XamlWrapper);
		}

		/// <summary>
		/// Reparents the current 'XamlParent' with the given 'parent'.
		/// </summary>
		public virtual void Reparent(System.Windows.FrameworkElement parent)
		{
			if (parent == null)
				throw new ArgumentNullException("parent","The parent must be a 'FrameworkElement'!");
			
			// Only the parent reference changes; the wrapper, the transforms and the stroke brush
			// stay as they were.
			_xamlParent = parent;
		}

		#endregion
		
		#region IXrwFigureForXaml Member

		/// <summary>
		/// These explicit interface members pass straight through to the inherited stroke and
		/// selection properties.
		/// </summary>
		bool XrwIFigureForXaml.Selected 
		{
			get { return Selected;}
			set { Selected = value;}
		}
		
		int[] XrwIFigureForXaml.StrokeDashArray
		{
			get { return StrokeDashArray;}
			set { StrokeDashArray = value;}
		}
		
		X11lib.XGCCapStyle XrwIFigureForXaml.StrokeDashCap
		{
			get { return StrokeDashCap;}
			set { StrokeDashCap = value;}
		}
		
		double XrwIFigureForXaml.StrokeDashOffset
		{
			get { return StrokeDashOffset;}
			set { StrokeDashOffset = value;}
		}
		
		double XrwIFigureForXaml.StrokeMiterLimit
		{
			get { return StrokeMiterLimit;}
			set { StrokeMiterLimit = value;}
		}
		
		X11lib.XGCCapStyle XrwIFigureForXaml.StrokeStartLineCap
		{
			get { return StrokeStartLineCap;}
			set { StrokeStartLineCap = value;}
		}
		
		X11lib.XGCCapStyle XrwIFigureForXaml.StrokeEndLineCap
		{
			get { return StrokeEndLineCap;}
			set { StrokeEndLineCap = value;}
		}
		
		X11lib.XGCJoinStyle XrwIFigureForXaml.StrokeLineJoin
		{
			get { return StrokeLineJoin;}
			set { StrokeLineJoin = value;}
		}

		double XrwIFigureForXaml.StrokeThickness 
		{
			get { return StrokeThickness;}
			set { StrokeThickness = value;}
		}

		#endregion
	}

}
