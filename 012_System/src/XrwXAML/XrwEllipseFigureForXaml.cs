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
	/// A composite child to construct an ellipse figure.
	/// </summary>
	public class XrwEllipseFigureForXaml : XrwEllipseFigure, XrwIFigureForXaml
	{
		/// <summary>
		/// The parent is replaced only through Reparent, which refuses null.
		/// </summary>
		private System.Windows.FrameworkElement _xamlParent;
		/// <summary>
		/// Fixed at construction; Draw casts it to XrwICompositeChildWrapper.
		/// </summary>
		private System.Windows.FrameworkElement _xamlWrapper;
		/// <summary>
		/// Null until a stroke is assigned, and the StrokeInfo getter then falls back.
		/// </summary>
		protected System.Windows.Media.Brush _stroke = null;
		
		/// <summary>
		/// Initializes a new instance of the 'XrwEllipseFigureForXaml' class. (invisible default ellipse) 
		/// </summary>
		public XrwEllipseFigureForXaml(FrameworkElement parent, FrameworkElement wrapper) : base()
		{
			// Both checks run before any field is assigned.
			if (parent == null)
				throw new ArgumentNullException("parent","The parent must be a 'FrameworkElement'!");
			
			if (wrapper == null)
				throw new ArgumentNullException("wrapper","The wrapper must be a 'FrameworkElement'!");
			
			_geometryTransform = new System.Windows.Media.MatrixTransform();					
			_renderTransform = new System.Windows.Media.MatrixTransform();					
			_xamlParent = parent;
			_xamlWrapper = wrapper;
			_geometryTransform = new System.Windows.Media.MatrixTransform();

			// Alpha 0 keeps the default ellipse invisible until a stroke color is set.
			StrokeColor = TColor.FromARGB(0,255,255,255);
		}
		
		/// <summary>
		/// Initializes a new instance of the 'XrwEllipseFigureForXaml' class according the parameters value. (circle if xradius = yradius)
		/// </summary>
		public XrwEllipseFigureForXaml(FrameworkElement parent, FrameworkElement wrapper, double centerX, double centerY, double radiusX, double radiusY) : base()
		{
			if (parent == null)
				throw new ArgumentNullException("parent","The parent must be a 'FrameworkElement'!");
			if (wrapper == null)
				throw new ArgumentNullException("wrapper","The wrapper must be a 'FrameworkElement'!");

			// Each ellipse gets its own transform objects, so no transform is shared with another
			// figure.
			_geometryTransform = new System.Windows.Media.MatrixTransform();
			_renderTransform = new System.Windows.Media.MatrixTransform();		

			_xamlParent = parent;
			_xamlWrapper = wrapper;

			StrokeColor = TColor.FromARGB(0,255,255,255);
			
			// The shape is defined by its center; for example a center of (50,50) with radii 20
			// and 10 spans 30 to 70 across and 40 to 60 down.
			CenterPoint = new System.Windows.Point(centerX,centerY);

			// Equal radii give a circle.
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
			get 
			{
				Canvas canvas = this.XamlParent as Canvas;
				if (canvas != null) 
				{
					System.Windows.Media.SolidColorBrush solidBrush = this._stroke as System.Windows.Media.SolidColorBrush;
					if (solidBrush != null) 
					{
						// Returns the display's name for the allocated color, which may differ
						// from the name that was set.
						return X11BrushInfo.SolidBrushFromColorName(canvas.UnderlayingConstraint.HtmlNameForColor(solidBrush.Color.TColor));
					} 
					else 
					{
						SimpleLog.LogLine(TraceEventType.Error, "{0}StrokeInfo.get (): Error casting brush to 'SolidColorBrush' for brush of type! {1}", this.GetType().Name, (this._stroke != null ? this._stroke.GetType().FullName : "null"));
						// A brush that is null or not solid falls back to a fixed color name
						// instead of throwing.
						return X11BrushInfo.SolidBrushFromColorName("#000000ff");
					}
				}
				else 
				{
					SimpleLog.LogLine(TraceEventType.Error, "{0}StrokeInfo.get (): Error casting parent to 'Canvas' for parent of type! {1}", this.GetType().Name, this.XamlParent.GetType().FullName);
					// A parent that is not a Canvas falls back the same way, so the getter never
					// returns null.
					return X11BrushInfo.SolidBrushFromColorName("#000000ff");
				}
			}
			set 
			{
				Canvas canvas = this.XamlParent as Canvas;
				if (canvas != null) 
				{
					TColor col = TColor.Transparent;
					// Brush kinds other than solid leave the color Transparent.
					if (value.Type == X11BrushInfo.BrushType.SolidColorBrush) 
					{
						// The closest color the display can allocate is used, not the exact color
						// asked for.
						col = canvas.UnderlayingConstraint.AllocateClosestColor(((X11SolidColorBrushInfo)value).ColorName);
					}
					// A new brush replaces the old one, so earlier references to the brush keep
					// their old color.
					this._stroke = new System.Windows.Media.SolidColorBrush(new System.Windows.Media.Color{TColor = col});
				}
				else 
				{
					// Without a Canvas parent the set is logged and ignored, and the old stroke is
					// kept.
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
			
			// Only the parent changes; the stroke brush keeps the color resolved against the
			// previous canvas.
			_xamlParent = parent;
		}

		#endregion
		
		#region IXrwFigureForXaml Member

		/// <summary>
		/// These explicit interface members pass through to the inherited selection and stroke
		/// properties.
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
