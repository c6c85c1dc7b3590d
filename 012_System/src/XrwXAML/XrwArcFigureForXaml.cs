/*
 * Adapts an arc figure for hosting in XAML elements by keeping a parent element, a wrapper element
 * and geometry and render transforms. The parent decides how brushes resolve: StrokeInfo converts
 * between the stored Brush and X11 brush info through the parent Canvas's constraint, and when the
 * parent is not a Canvas or the brush is not solid it logs an error and uses a fixed color name.
 * Draw hands the wrapper to the base redraw. The explicit interface members forward dash, cap,
 * join, miter, thickness and selection settings straight to the base figure. Both constructors
 * refuse a null parent or wrapper.
 */
using System;
using System.Diagnostics;
using X11;
using Xrw;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace XrwXAML {
	public class XrwArcFigureForXaml : XrwArcFigure, XrwIFigureForXaml, XrwICompositeChild, XrwIObjectForXaml {
		/// <summary>
		/// Must stay non-null, since the StrokeInfo error paths read its type; the constructors and
		/// Reparent reject null.
		/// </summary>
		private FrameworkElement _xamlParent = null;
		private FrameworkElement _xamlWrapper = null;
		/// <summary>
		/// Stays null until Stroke or the StrokeInfo setter assigns it.
		/// </summary>
		protected Brush _stroke = null;
		
		#region Construction
		
		public XrwArcFigureForXaml (FrameworkElement parent, FrameworkElement wrapper) {
			if (parent == null)
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			
			if (wrapper == null)
				throw new ArgumentNullException ("wrapper", "The wrapper must be a 'FrameworkElement'!");
			
			_geometryTransform = new MatrixTransform();
			_renderTransform = new MatrixTransform();
			_xamlParent = parent;
			_xamlWrapper = wrapper;
			// StrokeColor is a base member separate from _stroke, which stays null here, so the
			// StrokeInfo getter logs and falls back until a stroke brush is assigned.
			StrokeColor = TColor.FromARGB ((byte)0, (byte)255, (byte)255, (byte)255);
			return;
		}

		public XrwArcFigureForXaml (FrameworkElement parent, FrameworkElement wrapper, double centerX, double centerY, double radiusX, double radiusY) {
			if (parent == null)
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			
			if (wrapper == null)
				throw new ArgumentNullException ("wrapper", "The wrapper must be a 'FrameworkElement'!");
			
			_xamlParent = parent;
			_xamlWrapper = wrapper;
			_geometryTransform = new MatrixTransform ();
			StrokeColor = TColor.FromARGB ((byte)0, (byte)255, (byte)255, (byte)255);
			// The center is built from the two coordinates; the radii are stored as given, with no
			// range check.
			CenterPoint = new Point (centerX, centerY);
			RadiusX = radiusX;
			RadiusY = radiusY;
			return;
		}
		#endregion
		
		public FrameworkElement XamlParent {
			get { return _xamlParent; }
		}
		
		public FrameworkElement XamlWrapper {
			get { return _xamlWrapper; }
		}
		
		public Transform GeometryTransform {
			get { return _geometryTransform; }
			set { _geometryTransform = value; }
		}
		
		public X11BrushInfo StrokeInfo {
			get {
				Canvas Cp = XamlParent as Canvas;
				if (Cp != null) {
					SolidColorBrush Scb = _stroke as SolidColorBrush;
					if (Scb != null) {
						// The color makes a round trip: the Canvas constraint turns it into an
						// HTML color name, which then becomes an X11 solid brush, so this path
						// always yields a solid brush.
						return X11BrushInfo.SolidBrushFromColorName (Cp.UnderlayingConstraint.HtmlNameForColor (Scb.Color.TColor));
					} else {
						// With _stroke still null, this log line reports "null" as the type
						// and then falls back.
						SimpleLog.LogLine(TraceEventType.Error, GetType ().Name + "StrokeInfo.get (): Error casting brush to 'SolidColorBrush' for brush of type! {0}", (_stroke != null ? _stroke.GetType ().FullName : "null"));
						// A non-solid or missing brush falls back to a fixed color name instead of
						// failing.
						return X11BrushInfo.SolidBrushFromColorName ("#000000ff");
					}
				} else {
					SimpleLog.LogLine(TraceEventType.Error, GetType ().Name + "StrokeInfo.get (): Error casting parent to 'Canvas' for parent of type! {0}", XamlParent.GetType ().FullName);
					return X11BrushInfo.SolidBrushFromColorName ("#000000ff");
				}
			}
			set {
				Canvas Cp = XamlParent as Canvas;
				if (Cp != null) {
					TColor Tc = TColor.Transparent;
					// Brush info of any other type leaves Tc transparent, so the stored stroke is
					// always a SolidColorBrush.
					if (value.Type == X11BrushInfo.BrushType.Solid) {
						X11SolidColorBrushInfo X11Scbi = (X11SolidColorBrushInfo)value;
						// AllocateClosestColor maps the color name to the nearest color the
						// constraint can provide.
						Tc = Cp.UnderlayingConstraint.AllocateClosestColor (X11Scbi.ColorName);
					}
					_stroke = new SolidColorBrush(new System.Windows.Media.Color() { TColor = Tc });
				} else {
					// Without a Canvas parent the new value is dropped and _stroke keeps its
					// earlier brush.
					SimpleLog.LogLine(TraceEventType.Error, GetType ().Name + "StrokeInfo.set (): Error casting parent to 'Canvas' for parent of type! {0}", XamlParent.GetType ().FullName);
				}
			}
		}
		
		public Brush Stroke {
			get { return _stroke; }
			set { _stroke = value; }
		}
		
		public override Point RenderTransformOrigin {
			get { return _renderTransformOrigin; }
			set { _renderTransformOrigin = value; }
		}
		
		public Transform RenderTransform {
			get { return _renderTransform; }
			set { _renderTransform = value; }
		}
		
		#region IFigureForXaml Implementation
		
		public void Draw(X11PaintEventArgs pa) {
			// The wrapper element, not the parent, is passed to the base redraw.
			base.Redraw (pa, XamlWrapper);
		}
		
		public virtual void Reparent(FrameworkElement parent) {
			if (parent == null) {
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			}
			// Only the parent changes; the wrapper, transforms and stroke stay as they were.
			this._xamlParent = parent;
		}
		
		#region XrwIFigureForXaml delegation
		/// <summary>
		/// Each explicit member below reads and writes the base figure's own setting, so values set
		/// through the interface and through the base class are the same.
		/// </summary>
		bool XrwIFigureForXaml.Selected {
			get { return base.Selected; }
			set { base.Selected = value; }
		}
		
		int[] XrwIFigureForXaml.StrokeDashArray {
			get { return base.StrokeDashArray; }
			set { base.StrokeDashArray = value; }
		}
		
		X11lib.XGCCapStyle XrwIFigureForXaml.StrokeDashCap {
			get { return base.StrokeDashCap; }
			set { base.StrokeDashCap = value; }
		}
		
		double XrwIFigureForXaml.StrokeDashOffset {
			get { return base.StrokeDashOffset; }
			set { base.StrokeDashOffset = value; }
		}
		
		double XrwIFigureForXaml.StrokeMiterLimit {
			get { return base.StrokeMiterLimit; }
			set { base.StrokeMiterLimit = value; }
		}
		
		
		X11lib.XGCCapStyle XrwIFigureForXaml.StrokeStartLineCap {
			get { return base.StrokeStartLineCap; }
			set { base.StrokeStartLineCap = value; }
		}
		
		X11lib.XGCCapStyle XrwIFigureForXaml.StrokeEndLineCap {
			get { return base.StrokeEndLineCap; }
			set { base.StrokeEndLineCap = value; }
		}

		X11lib.XGCJoinStyle XrwIFigureForXaml.StrokeLineJoin {
			get { return base.StrokeLineJoin; }
			set { base.StrokeLineJoin = value; }
		}
		
		double XrwIFigureForXaml.StrokeThickness {
			get { return base.StrokeThickness; }
			set { base.StrokeThickness = value; }
		}
		#endregion
		
		#endregion
	}// class XrwArcFigureForXaml
}// namespace XrwXAML
