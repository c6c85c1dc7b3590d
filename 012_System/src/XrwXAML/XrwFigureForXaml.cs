/*
 * Abstract base for figures that live in a XAML element tree, pairing an inherited figure with a
 * parent element and a wrapper element. The constructor requires both elements and seeds the
 * inherited geometry and render transform fields. Subclasses must provide the stroke, transforms,
 * fill preparation, drawing and reparenting. The explicit interface members pass through to the
 * inherited stroke and selection properties.
 */
using System;
using X11;
using System.Drawing;
using Xrw;
using System.Windows;

namespace XrwXAML
{
	//--------
	// Xaml specific figures
	//--------
	
	/// <summary>
	/// The abstract base class for a composite child to construct a figure for Xaml.
	/// </summary>
	public abstract class XrwFigureForXaml : XrwFigure, XrwIFigureForXaml
	{
		/// <summary>
		/// Assigned only in the constructor, which rejects null, so XamlParent is never null here.
		/// </summary>
		private System.Windows.FrameworkElement _xamlParent;
		/// <summary>
		/// Likewise assigned once and non-null; XamlWrapper exposes it read-only.
		/// </summary>
		private System.Windows.FrameworkElement _xamlWrapper;

		#region Abstract Members

		/// <summary>
		/// The constructor puts fresh MatrixTransform instances in the inherited transform fields,
		/// which implementations of these properties can return.
		/// </summary>
		public abstract System.Windows.Media.Transform GeometryTransform { get; set; }
		public abstract X11BrushInfo StrokeInfo { get;set; }
		public abstract System.Windows.Media.Brush Stroke { get;set; }
		public abstract System.Windows.Media.Transform RenderTransform { get; set; }
		public abstract bool PrepareFillBrushInfo();
		public abstract void Draw(X11PaintEventArgs pa);
		public abstract void Reparent(FrameworkElement parent);

		#endregion
		
		/// <summary>
		/// Initializes a new instance of the 'XrwFigureForXaml' class. 
		/// </summary>
		public XrwFigureForXaml(FrameworkElement parent, FrameworkElement wrapper) : base()
		{
			// Both null checks run before any field is assigned, so a rejected argument leaves no
			// partly set figure.
			if (parent == null)
				throw new ArgumentNullException("parent","The parent must be a 'FrameworkElement'!");
			
			if (wrapper == null)
				throw new ArgumentNullException("wrapper","The wrapper must be a 'FrameworkElement'!");
			
			// Each figure gets its own transform objects, so changing one figure's matrix does not
			// move another figure.
			_geometryTransform = new System.Windows.Media.MatrixTransform();					
			_renderTransform = new System.Windows.Media.MatrixTransform();			
			_xamlParent = parent;
			_xamlWrapper = wrapper;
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

		#endregion		

		#region IXrwFigureForXaml Member

		/// <summary>
		/// Each explicit member reads and writes the inherited property of the same name, so the
		/// interface and the base class share one state.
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
