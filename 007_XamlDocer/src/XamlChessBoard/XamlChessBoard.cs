/*
 * Builds a chessboard window in code and starts it: App's constructor creates MainWindow, sizes
 * and titles it, then calls Run. MainWindow's InitializeComponent fills a 400x400 rectangle on a
 * canvas with a tiled drawing brush, logging an error instead of attaching a drawing whose parent
 * has an unexpected type.
 */
using System.ComponentModel;
using System.Windows; 
using System.Windows.Media; 
using System.Windows.Shapes; 
using System.Windows.Controls; 
using X11; 
using XrwXAML; 

namespace XamlChessBoard
{
	public class MainWindow : XrwXAML.Window, System.Windows.Markup.IComponentConnector
	{
		public System.Windows.Controls.Canvas canvasRoot = null;
		public System.Windows.Shapes.Rectangle rectangleBoard;
		public System.Windows.Media.DrawingBrush drawingbrushBoard;
		public System.Windows.Media.DrawingGroup drawinggroupBoard;
		public System.Windows.Media.GeometryDrawing geometrydrawingWhiteBackground;
		public System.Windows.Media.RectangleGeometry geometryWhiteBackground;
		public System.Windows.Media.GeometryDrawing geometrydrawingBlackForeground;
		public System.Windows.Media.GeometryGroup geometrygroupBlackForeground;
		public System.Windows.Media.RectangleGeometry rectanglegeometryBlack1;
		public System.Windows.Media.RectangleGeometry rectanglegeometryBlack2;
		public System.Windows.Media.LinearGradientBrush ZZUnnamed00001 = null;
		
		public MainWindow() : base(-1,-1)
		{
			InitializeComponent();
		}
		
		public void Connect(int connectionId, object target)
		{
		}
		
		/// <summary>
		/// A 0.25 viewport repeats the 100x100 tile four times per side; each tile is white with
		/// two black-to-gray 50x50 squares at 0,0 and 50,50, so four tiles of two squares give
		/// eight squares per side. Loaded is raised only after the whole tree is built.
		/// </summary>
		public void InitializeComponent()
		{
			Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFDDDDDD")));
			canvasRoot = new Canvas(this);;
			System.Windows.FrameworkElementExtension.RegisterToParent(this, canvasRoot);
			canvasRoot.SetInstancePropertyToValue("Name", "canvasRoot");
			canvasRoot.SetInstancePropertyToValue("Background", "SkyBlue");
			rectangleBoard = new System.Windows.Shapes.Rectangle();
			canvasRoot.AddChild(rectangleBoard);
			rectangleBoard.Name = "rectangleBoard";
			rectangleBoard.Width = 400;
			rectangleBoard.Height = 400;
			rectangleBoard.RadiusX = 0;
			rectangleBoard.RadiusY = 0;
			rectangleBoard.Margin = (System.Windows.Thickness)(new System.Windows.ThicknessConverter()).ConvertFrom(null, null, "50,45,40,40");
			drawingbrushBoard = new System.Windows.Media.DrawingBrush();
			rectangleBoard.Fill = drawingbrushBoard;
			drawingbrushBoard.TileMode = (System.Windows.Media.TileMode)(new System.Windows.Media.TileModeConverter()).ConvertFrom("Tile");
			drawingbrushBoard.Viewport = (System.Windows.Rect)(new System.Windows.RectConverter()).ConvertFrom("0,0,0.25,0.25");
			if ((object)drawingbrushBoard is DrawingImage || drawingbrushBoard is System.Windows.Media.DrawingBrush) {
				drawinggroupBoard = new System.Windows.Media.DrawingGroup();;
				drawingbrushBoard.Drawing = drawinggroupBoard;
				geometrydrawingWhiteBackground = new System.Windows.Media.GeometryDrawing();
				drawinggroupBoard.Children.Add(geometrydrawingWhiteBackground);
				geometrydrawingWhiteBackground.Brush = (System.Windows.Media.Brush)System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#FFFFFFFF");
				if ((object)geometrydrawingWhiteBackground is GeometryDrawing || (object)geometrydrawingWhiteBackground is GeometryGroup) {
					geometryWhiteBackground = new System.Windows.Media.RectangleGeometry();
					if ((object)geometrydrawingWhiteBackground is System.Windows.Media.GeometryDrawing) ((object)geometrydrawingWhiteBackground as System.Windows.Media.GeometryDrawing).Geometry = geometryWhiteBackground; else if ((object)geometrydrawingWhiteBackground is System.Windows.Media.GeometryGroup) ((object)geometrydrawingWhiteBackground as System.Windows.Media.GeometryGroup).AddChild(geometryWhiteBackground);
					geometryWhiteBackground.Rect = (System.Windows.Rect)(new System.Windows.RectConverter()).ConvertFrom("0,0,100,100");
				} else {
					if (geometrydrawingWhiteBackground.Geometry != null) SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, ("RectangleGeometryExtensions.PreprocessorParseGeometry (): Expected a parent of type 'GeometryDrawing' or 'GeometryGroup' but found a parent of type '" + geometrydrawingWhiteBackground.Geometry.GetType().Name) + "'."); else SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "RectangleGeometryExtensions.PreprocessorParseGeometry (): Expected a parent of type 'GeometryDrawing' or 'GeometryGroup' but found an unitialized parent 'geometrydrawingWhiteBackground.Geometry'.");
				}
				if (drawinggroupBoard is DrawingGroup) {
					geometrydrawingBlackForeground = new System.Windows.Media.GeometryDrawing();
					drawinggroupBoard.Children.Add(geometrydrawingBlackForeground);
					if (geometrydrawingBlackForeground is GeometryDrawing) {
						geometrygroupBlackForeground = new System.Windows.Media.GeometryGroup();
						geometrydrawingBlackForeground.Geometry = geometrygroupBlackForeground;
						if ((object)geometrygroupBlackForeground is GeometryDrawing || (object)geometrygroupBlackForeground is GeometryGroup) {
							rectanglegeometryBlack1 = new System.Windows.Media.RectangleGeometry();
							if ((object)geometrygroupBlackForeground is System.Windows.Media.GeometryDrawing) ((object)geometrygroupBlackForeground as System.Windows.Media.GeometryDrawing).Geometry = rectanglegeometryBlack1; else if ((object)geometrygroupBlackForeground is System.Windows.Media.GeometryGroup) ((object)geometrygroupBlackForeground as System.Windows.Media.GeometryGroup).AddChild(rectanglegeometryBlack1);
							rectanglegeometryBlack1.Rect = (System.Windows.Rect)(new System.Windows.RectConverter()).ConvertFrom("0,0,50,50");
						} else {
							if (geometrygroupBlackForeground != null) SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, ("RectangleGeometryExtensions.PreprocessorParseGeometry (): Expected a parent of type 'GeometryDrawing' or 'GeometryGroup' but found a parent of type '" + geometrygroupBlackForeground.GetType().Name) + "'."); else SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "RectangleGeometryExtensions.PreprocessorParseGeometry (): Expected a parent of type 'GeometryDrawing' or 'GeometryGroup' but found an unitialized parent 'geometrygroupBlackForeground'.");
						}
						if ((object)geometrygroupBlackForeground is GeometryDrawing || (object)geometrygroupBlackForeground is GeometryGroup) {
							rectanglegeometryBlack2 = new System.Windows.Media.RectangleGeometry();
							if ((object)geometrygroupBlackForeground is System.Windows.Media.GeometryDrawing) ((object)geometrygroupBlackForeground as System.Windows.Media.GeometryDrawing).Geometry = rectanglegeometryBlack2; else if ((object)geometrygroupBlackForeground is System.Windows.Media.GeometryGroup) ((object)geometrygroupBlackForeground as System.Windows.Media.GeometryGroup).AddChild(rectanglegeometryBlack2);
							rectanglegeometryBlack2.Rect = (System.Windows.Rect)(new System.Windows.RectConverter()).ConvertFrom("50,50,50,50");
						} else {
							if (geometrygroupBlackForeground != null) SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, ("RectangleGeometryExtensions.PreprocessorParseGeometry (): Expected a parent of type 'GeometryDrawing' or 'GeometryGroup' but found a parent of type '" + geometrygroupBlackForeground.GetType().Name) + "'."); else SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "RectangleGeometryExtensions.PreprocessorParseGeometry (): Expected a parent of type 'GeometryDrawing' or 'GeometryGroup' but found an unitialized parent 'geometrygroupBlackForeground'.");
						}
					} else {
						if (geometrydrawingBlackForeground != null) SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, ("GeometryGroupExtensions.PreprocessorParseGeometryGroup (): Expected a parent of type 'GeometryDrawing' but found a parent of type '" + geometrydrawingBlackForeground.GetType().Name) + "'."); else SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "GeometryGroupExtensions.PreprocessorParseGeometryGroup (): Expected a parent of type 'GeometryDrawing' but found an unitialized parent 'geometrydrawingBlackForeground'.");
					}
					if (geometrydrawingBlackForeground != null) {
						ZZUnnamed00001 = new System.Windows.Media.LinearGradientBrush();
						ZZUnnamed00001.GetType().GetProperty("Name")?.SetValue(ZZUnnamed00001, "ZZUnnamed00001", null);
						ZZUnnamed00001.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("Black")), 0));
						ZZUnnamed00001.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("Gray")), 1));
						geometrydrawingBlackForeground.Brush = ZZUnnamed00001;
					}
				} else {
					if (drawinggroupBoard != null) SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, ("GeometryDrawingExtensions.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + drawinggroupBoard.GetType().Name) + "'."); else SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "GeometryDrawingExtensions.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'drawinggroupBoard'.");
				}
			} else {
				if (drawingbrushBoard != null) SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, ("DrawingGroupExtensions.PreprocessorParseDrawingGroup (): Expected a parent of type 'DrawingImage' or 'DrawingBrush' but found a parent of type '" + drawingbrushBoard.GetType().Name) + "'."); else SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "DrawingGroupExtensions.PreprocessorParseDrawingGroup (): Expected a parent of type 'DrawingImage' or 'DrawingBrush' but found an unitialized parent 'drawingbrushBoard'.");
			}
			if (rectangleBoard.Fill != null) {
			} else {
				SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "DrawingBrushExtensions.PreprocessorParseBrush (): Expected a valid parent but found an unitialized parent of type 'rectangleBoard.Fill'.");
			}
			RoutedEventArgs LoadedEvent = new RoutedEventArgs(FrameworkElement.LoadedEvent, this);
			RaiseEvent(LoadedEvent);
			System.Windows.FrameworkElementExtension.InvokeArrangeAndRender(this);
		}
	}
	
	public class ApplicationManifest
	{
		private string _startupUri = "MainWindow.xaml";
		private string _startupClass = "XamlChessBoard.App";
		private string _startupTheme = "Gtk2Clearlooks";
		
		public string StartupUri {
			get {
				return _startupUri;
			}
		}
		
		public string StartupClass {
			get {
				return _startupClass;
			}
		}
		
		public string StartupTheme {
			get {
				return _startupTheme;
			}
		}
	}
	
	public class App : XrwXAML.Application, System.Windows.Markup.IComponentConnector
	{
		public App()
		{
			InitializeComponent();
		}
		
		public void Connect(int connectionId, object target)
		{
		}
		
		/// <summary>
		/// The window is fully configured before Run starts the application.
		/// </summary>
		public void InitializeComponent()
		{
			MainWindow = new MainWindow();
			MainWindow.SetAssignedSize(new System.Drawing.Size(500, 500));
			MainWindow.Title = "Chess Board";
			MainWindow.SetWmShellIcon("XrwIcon16.bmp");
			MainWindow.Name = "DigiClock";
			Run();
		}
		
		public static int Main()
		{
			return XrwXAML.Application.Main(System.Reflection.Assembly.GetExecutingAssembly());
		}
	}
}
