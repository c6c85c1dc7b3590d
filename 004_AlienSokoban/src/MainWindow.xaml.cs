/*
 * Builds the game's main window entirely in code. InitializeComponent first assembles seven vector
 * images from path geometry, pens and gradient brushes and stores them in the window's resources
 * under cell-related keys. It then sets the window background and builds a layout tree: an outer
 * grid holding a viewbox with a faint background control, and a dock panel holding an inner grid
 * with four rows. The constructor records the instance in a static field before
 * InitializeComponent runs, so Instance already returns this window while content is being built.
 * Each child is attached to its parent through one shared chain of type tests, and most property
 * values are converted from strings by reflection and type converters, with failures logged and
 * building continued.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Media;
using AlienSokoban.Controls;

namespace AlienSokoban
{
    /// <summary>
    /// Window class that implements IComponentConnector and XrwXAML.IView. All of its visual
    /// content is created by InitializeComponent rather than read from markup. The layout elements
    /// it creates are kept in public fields, so code outside the class can reach them once
    /// construction returns. The constructor runs InitializeComponent once per instance. A second
    /// call would add the same resource keys again and build a second layout tree.
    /// </summary>
    public class MainWindow  : XrwXAML.Window, System.Windows.Markup.IComponentConnector, XrwXAML.IView
    { 
        /// <summary>
        /// Most recently constructed window, set by the constructor and read through Instance. It
        /// stays null until the first MainWindow is constructed. Each later construction overwrites
        /// it, so with several windows it refers only to the last one built.
        /// </summary>
        private static MainWindow _instance = null;

        /// <summary>
        /// Outermost layout grid, created in InitializeComponent and attached to the window through
        /// the attachment cascade. It is the parent of both the Viewbox in ZZUnnamed00083 and
        /// dockpanelMain, added in that order. If the grid stacks children that share a cell, the
        /// dock panel is drawn over the background layer. The field is null until
        /// InitializeComponent has run.
        /// </summary>
        public System.Windows.Controls.Grid TransparentBackgroundEnabler = null;

        /// <summary>
        /// Viewbox added to TransparentBackgroundEnabler as its first child. It wraps the
        /// BackgroundControl in ZZUnnamed00084 and gets a 20-unit top margin and UniformToFill
        /// stretching, so the background control is scaled to cover the area while keeping its
        /// aspect ratio.
        /// </summary>
        public System.Windows.Controls.Viewbox ZZUnnamed00083 = null;

        /// <summary>
        /// BackgroundControl placed inside the Viewbox, with its Opacity converted from the string
        /// ".1". Whatever it draws therefore shows at one tenth of full strength behind the dock
        /// panel.
        /// </summary>
        public AlienSokoban.Controls.BackgroundControl ZZUnnamed00084 = null;

        /// <summary>
        /// Dock panel holding the main content. It is the second child of
        /// TransparentBackgroundEnabler, with margins of 8 on the left and top and 12 on the right
        /// and bottom. Its only child built here is grid_Main.
        /// </summary>
        public System.Windows.Controls.DockPanel dockpanelMain = null;

        /// <summary>
        /// Inner grid inside dockpanelMain, given four rows from the strings "100", "50", "5" and
        /// "*". The field is public, so code outside this class can place elements in those rows
        /// after construction.
        /// </summary>
        public System.Windows.Controls.Grid grid_Main = null;

        /// <summary>
        /// Passes -1 and -1 to the XrwXAML.Window base constructor, then registers this instance
        /// and builds all content.
        /// </summary>
        public MainWindow() :
                base(-1,  -1)
        {
            // Stored before InitializeComponent runs, so any code reached during content building
            // that reads MainWindow.Instance gets this window rather than null or an earlier
            // window.
            _instance = this;
            // Builds the resources and the whole layout tree. Every public layout field stays null
            // until this call has created it.
            this.InitializeComponent();
        }

        /// <summary>
        /// Static accessor for the window stored by the constructor. It returns null if no
        /// MainWindow has been created yet.
        /// </summary>
        public static MainWindow Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// IComponentConnector callback with an empty body. InitializeComponent assigns every named
        /// element to its field directly, so no connection id has to be mapped to a field here.
        /// </summary>
        public void Connect(int connectionId, object target)
        {
        }

        /// <summary>
        /// Builds the window content in a fixed order: seven DrawingImage objects, their
        /// registration in Resources under string keys, the window background, then the layout tree
        /// from the outer grid down to grid_Main and its rows. Each element is created and attached
        /// before its own children, and every child block tests that its parent is non-null first.
        /// Property values mostly travel as strings through type converters. Errors while setting
        /// them are caught, logged through X11.SimpleLog and skipped, so a bad value leaves the
        /// property at its default rather than stopping the build.
        /// </summary>
        public void InitializeComponent ()
        {
#region XAML Preprocessor
			// First image, later stored under the key "WallCellBrush". Its DrawingGroup holds two
			// GeometryDrawing children: a filled rounded square, then a partly transparent inset
			// shape. A DrawingGroup renders its children in the order they were added, so the
			// second is painted over the first.
			DrawingImage ZZResourc00000_DrawingImage = new DrawingImage();
			if (ZZResourc00000_DrawingImage != null) {
				// One DrawingGroup per image collects all of that image's drawings. The group is
				// set as the image's Drawing before any child is added, and every later drawing in
				// this block is added to the same group.
				DrawingGroup ZZUnnamed00000 = new DrawingGroup();
				if (ZZUnnamed00000 != null) {
					ZZResourc00000_DrawingImage.Drawing = ZZUnnamed00000;
				}
				if (ZZUnnamed00000 != null) {
					// The drawing is added to the group as soon as it exists. Its geometry, pen
					// and brush are filled in afterwards, in the blocks that follow.
					GeometryDrawing ZZUnnamed00001 = new GeometryDrawing();
					if (ZZUnnamed00001 != null) {
						ZZUnnamed00000.Children.Add(ZZUnnamed00001);
						// Each geometry starts as a PathGeometry around one empty PathFigure and
						// is attached to the drawing before its path string is handed to
						// TryParsePathData with the geometry passed by ref.
						System.Windows.Media.PathFigure ZZUnnamed00002_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00002 = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00002_pfMainFigure});
						ZZUnnamed00001.Geometry = ZZUnnamed00002;
						// Path data in the standard path mini-language: F1 selects the Nonzero
						// fill rule, M moves, L draws a line, C draws a cubic Bezier curve and Z
						// closes the figure. This traces a square from 0,0 to 800,800 with rounded
						// corners. Each straight edge stops 113 units short of a corner; the top
						// edge, for example, runs from 113,0 to 687,0, and a curve bends round to
						// the next edge.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 113,0L 687,0C 749.408,0 800,50.5918 800,113L 800,687C 800,749.408 749.408,800 687,800L 113,800C 50.5918,800 0,749.408 0,687L 0,113C 0,50.5918 50.5918,0 113,0 Z ", ref ZZUnnamed00002);
					}
					if ((ZZUnnamed00001 != null)) {
						// Horizontal gradient from the centre of the bounding box (0.5,0.5) to
						// just past its right edge (x 1.00625), in bounding-box units. Before the
						// start point the first stop's colour is held, so the left half is flat
						// #FF545453 and the colour changes only across the right half. The name
						// ZZUnnamed00002 is also used for the PathGeometry above; each sits in its
						// own if block, so the two do not clash.
						System.Windows.Media.LinearGradientBrush ZZUnnamed00002 = new System.Windows.Media.LinearGradientBrush();
						if (ZZUnnamed00002 != null) {
							ZZUnnamed00002.StartPoint = new System.Windows.Point(0.5,0.5);
							ZZUnnamed00002.EndPoint = new System.Windows.Point(1.00625,0.5);
							// Reflection looks for a public Name property on the brush's runtime
							// type and sets it only if one exists. Nothing is logged when it is
							// missing, unlike the pen blocks further down, which log a warning
							// when IsFrameworkElement reports true.
							System.Reflection.PropertyInfo ZZUnnamed00002_NameProperty = ZZUnnamed00002.GetType().GetProperty("Name");
							if (ZZUnnamed00002_NameProperty != null) {
								ZZUnnamed00002_NameProperty.SetValue(ZZUnnamed00002, "ZZUnnamed00002", null);
							}
							// Both colours use the eight-digit #AARRGGBB form with alpha FF, so
							// they are fully opaque. Offset 0.830508 puts the second stop about
							// 83% of the way from the start point to the end point, and past it
							// the final colour is held.
							ZZUnnamed00002.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF545453")), 0));
							ZZUnnamed00002.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF5F5F5D")), 0.830508));
							// The brush is assigned only after its stops are added, so the drawing
							// receives the complete gradient.
							ZZUnnamed00001.Brush = ZZUnnamed00002;
						}
					}
				} else if (ZZUnnamed00000 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00000.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00000'.");
				}
				if (ZZUnnamed00000 != null) {
					// Second drawing of the wall image. It is added after the rounded square and
					// is therefore painted over it.
					GeometryDrawing ZZUnnamed00003 = new GeometryDrawing();
					if (ZZUnnamed00003 != null) {
						ZZUnnamed00000.Children.Add(ZZUnnamed00003);
						System.Windows.Media.PathFigure ZZUnnamed00004_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00004 = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00004_pfMainFigure});
						ZZUnnamed00003.Geometry = ZZUnnamed00004;
						// Smaller rounded rectangle inset inside the first shape, spanning x
						// 45.3333 to 756 and y 50 to 755.333. Its corner curves cover about 87
						// units; the top edge runs from 132.333 to 669, and 132.333 − 45.3333 =
						// 87.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 756,137L 756,668.333C 756,716.382 717.049,755.333 669,755.333L 132.333,755.333C 84.2845,755.333 45.3333,716.382 45.3333,668.333L 45.3333,137C 45.3333,88.9512 84.2845,50 132.333,50L 669,50C 717.049,50 756,88.9512 756,137 Z ", ref ZZUnnamed00004);
					}
					if ((ZZUnnamed00003 != null)) {
						// Same direction as the first brush, from the centre to just past the
						// right edge (x 1.00419), but with partly transparent stops, so the
						// rounded square below shows through.
						System.Windows.Media.LinearGradientBrush ZZUnnamed00004 = new System.Windows.Media.LinearGradientBrush();
						if (ZZUnnamed00004 != null) {
							ZZUnnamed00004.StartPoint = new System.Windows.Point(0.5,0.5);
							ZZUnnamed00004.EndPoint = new System.Windows.Point(1.00419,0.5);
							System.Reflection.PropertyInfo ZZUnnamed00004_NameProperty = ZZUnnamed00004.GetType().GetProperty("Name");
							if (ZZUnnamed00004_NameProperty != null) {
								ZZUnnamed00004_NameProperty.SetValue(ZZUnnamed00004, "ZZUnnamed00004", null);
							}
							// Alpha 0x59 is 89 of 255 (about 35%) and 0x12 is 18 of 255 (about
							// 7%), so this overlay fades out toward the right. Before offset
							// 0.152542 the first colour is held, so the whole left half of the
							// shape stays at about 35%.
							ZZUnnamed00004.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#59C3C3C3")), 0.152542));
							ZZUnnamed00004.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#12B8B8B8")), 1));
							ZZUnnamed00003.Brush = ZZUnnamed00004;
						}
					}
				} else if (ZZUnnamed00000 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00000.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00000'.");
				}
			} else if (ZZResourc00000_DrawingImage != null) {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found a parent of type '" + ZZResourc00000_DrawingImage.GetType().Name + "'.");
			} else {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found an unitialized parent 'ZZResourc00000_DrawingImage'.");
			}
			// Second image, stored under "FloorCellBrush". It layers an 800 by 800 square with a
			// border pen and a radial fill, then a rounded, partly transparent overlay. Both goal
			// images start with a square built from the same path, pen colour, thickness and
			// radial stops.
			DrawingImage ZZResourc00001_DrawingImage = new DrawingImage();
			if (ZZResourc00001_DrawingImage != null) {
				DrawingGroup ZZUnnamed00005 = new DrawingGroup();
				if (ZZUnnamed00005 != null) {
					ZZResourc00001_DrawingImage.Drawing = ZZUnnamed00005;
				}
				if (ZZUnnamed00005 != null) {
					GeometryDrawing ZZUnnamed00005_1 = new GeometryDrawing();
					if (ZZUnnamed00005_1 != null) {
						// The floor square is the group's first child, so the pen and radial fill
						// added to it below lie under the overlay added later.
						ZZUnnamed00005.Children.Add(ZZUnnamed00005_1);
						System.Windows.Media.PathFigure ZZUnnamed00006_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00006 = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00006_pfMainFigure});
						ZZUnnamed00005_1.Geometry = ZZUnnamed00006;
						// Plain square from 0,0 to 800,800 drawn with straight lines only. A pen
						// stroke is centred on the outline, so with the 10-unit thickness set
						// below, half the stroke lies outside the square and the drawn bounds
						// reach about -5 to 805.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 0,0L 800,0L 800,800L 0,800L 0,0 Z ", ref ZZUnnamed00006);
					}
					if ((ZZUnnamed00005_1 != null)) {
						// Border pen for the square. Round joins, a solid colour and then the
						// thickness are set one after another, and the pen is attached to the
						// drawing only at the end of this block, after every property attempt has
						// finished.
						System.Windows.Media.Pen ZZUnnamed00007 = new System.Windows.Media.Pen();
						if (ZZUnnamed00007 != null) {
							System.Reflection.PropertyInfo ZZUnnamed00007_NameProperty = ZZUnnamed00007.GetType().GetProperty("Name");
							if (ZZUnnamed00007_NameProperty != null) {
								ZZUnnamed00007_NameProperty.SetValue(ZZUnnamed00007, "ZZUnnamed00007", null);
							} else if (ZZUnnamed00007.IsFrameworkElement()) {
								X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00007'. Continue anyway.");
							}
							// LineJoin is parsed from the string "Round" by the enum's
							// TypeConverter, which matches the text to a PenLineJoin member name.
							// This step has no try block around it, so a name the converter
							// rejects would throw out of InitializeComponent.
							TypeConverter ZZUnnamed00007_LineJoinConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin));
							ZZUnnamed00007.LineJoin = (System.Windows.Media.PenLineJoin)(ZZUnnamed00007_LineJoinConverter.ConvertFrom("Round"));
							// #CEDDDF is the six-digit #RRGGBB form, which ColorConverter reads as
							// fully opaque, alpha FF.
							ZZUnnamed00007.Brush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#CEDDDF")));
							// Thickness is set by name through reflection inside a try block. Any
							// exception from the lookup, the conversion or the setter is caught
							// below and logged, and the pen keeps the thickness it had before.
							try {
								System.Reflection.PropertyInfo ZZUnnamed00007_ThicknessProperty = ZZUnnamed00007.GetType().GetProperty("Thickness");
								// GetProperty returns null when the runtime type has no public
								// Thickness property. That case goes to the error log in the else
								// branch instead of throwing.
								if (ZZUnnamed00007_ThicknessProperty != null) {
									System.Type ZZUnnamed00007_ThicknessPropertyType = ZZUnnamed00007_ThicknessProperty.PropertyType;
									TypeConverter ZZUnnamed00007_ThicknessConverter = TypeDescriptor.GetConverter(ZZUnnamed00007_ThicknessPropertyType);
									// Preferred path: the property type's own TypeConverter, used
									// when it accepts strings. For a double-valued Thickness the
									// standard converter accepts strings, so this branch turns
									// "10" into 10.0.
									if ((ZZUnnamed00007_ThicknessConverter != null) && (ZZUnnamed00007_ThicknessConverter.CanConvertFrom(typeof(System.String)))) {
										object ZZUnnamed00007_ThicknessPropertyValue = ZZUnnamed00007_ThicknessConverter.ConvertFrom("10");
										ZZUnnamed00007_ThicknessProperty.SetValue(ZZUnnamed00007, ZZUnnamed00007_ThicknessPropertyValue, null);
									} else if (!(ZZUnnamed00007_ThicknessPropertyType.IsValueType)) {
										object ZZUnnamed00007_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("10", ZZUnnamed00007_ThicknessPropertyType);
										ZZUnnamed00007_ThicknessProperty.SetValue(ZZUnnamed00007, ZZUnnamed00007_ThicknessPropertyValue, null);
									} else {
										object ZZUnnamed00007_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("10", ZZUnnamed00007_ThicknessPropertyType);
										ZZUnnamed00007_ThicknessProperty.SetValue(ZZUnnamed00007, ZZUnnamed00007_ThicknessPropertyValue, null);
									}
								} else {
									// Reached when the pen's type has no public Thickness
									// property. The value "10" is dropped, an error is logged, and
									// building continues.
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Thickness' property for instance 'ZZUnnamed00007' to assign value '10'. This might cause subsequent errors. Continue anyway.");
								}
							} catch (System.Exception datacontextassignex) {
								X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00007'! {0}", datacontextassignex.Message);
							}
							// The pen is assigned after the try block, so even when the thickness
							// step fails the drawing still gets a pen with its colour and line
							// join.
							ZZUnnamed00005_1.Pen = ZZUnnamed00007;
						}
					}
					if ((ZZUnnamed00005_1 != null)) {
						// Radial fill centred on the middle of the left edge (0,0.5 in
						// bounding-box units), with the gradient origin at the same point and both
						// radii 1. Offset 1 therefore falls at the middle of the right edge, one
						// box width away. The top-right corner lies at relative distance √(1² +
						// 0.5²) ≈ 1.12, beyond radius 1, and takes the last stop's colour.
						System.Windows.Media.RadialGradientBrush ZZUnnamed00008 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00008 != null) {
							ZZUnnamed00008.Center = new System.Windows.Point(0,0.5);
							ZZUnnamed00008.GradientOrigin = new System.Windows.Point(0,0.5);
							// RadiusX and RadiusY are fractions of the bounding box's width and
							// height. With both at 1 and the square being as wide as it is tall,
							// the gradient rings are circles in absolute units.
							ZZUnnamed00008.RadiusX = 1;
							ZZUnnamed00008.RadiusY = 1;
							System.Reflection.PropertyInfo ZZUnnamed00008_NameProperty = ZZUnnamed00008.GetType().GetProperty("Name");
							if (ZZUnnamed00008_NameProperty != null) {
								ZZUnnamed00008_NameProperty.SetValue(ZZUnnamed00008, "ZZUnnamed00008", null);
							}
							// Three opaque stops at offsets 0, 0.555085 and 1 run from #FFD7D9DD
							// at the left edge middle to #FFC6DEE7 at radius 1, with #FFD4E7EB a
							// little past halfway.
							ZZUnnamed00008.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFD7D9DD")), 0));
							ZZUnnamed00008.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFD4E7EB")), 0.555085));
							ZZUnnamed00008.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFC6DEE7")), 1));
							ZZUnnamed00005_1.Brush = ZZUnnamed00008;
						}
					}
				} else if (ZZUnnamed00005 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00005.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00005'.");
				}
				if (ZZUnnamed00005 != null) {
					// Overlay drawn over the floor square: a rounded rectangle filled with a
					// partly transparent white gradient, added as the group's second and last
					// child.
					GeometryDrawing ZZUnnamed00009 = new GeometryDrawing();
					if (ZZUnnamed00009 != null) {
						ZZUnnamed00005.Children.Add(ZZUnnamed00009);
						System.Windows.Media.PathFigure ZZUnnamed00010_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00010 = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00010_pfMainFigure});
						ZZUnnamed00009.Geometry = ZZUnnamed00010;
						// Rounded rectangle from 26.4443,28.2225 to 774.889,770.445, with corner
						// curves spanning 20 units. The top edge runs from 46.4443 to 754.889, 20
						// in from each side.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 46.4443,28.2225L 754.889,28.2225C 765.935,28.2225 774.889,37.1767 774.889,48.2225L 774.889,750.445C 774.889,761.49 765.935,770.445 754.889,770.445L 46.4443,770.445C 35.3986,770.445 26.4443,761.49 26.4443,750.445L 26.4443,48.2225C 26.4443,37.1767 35.3986,28.2225 46.4443,28.2225 Z ", ref ZZUnnamed00010);
					}
					if ((ZZUnnamed00009 != null)) {
						System.Windows.Media.LinearGradientBrush ZZUnnamed00010 = new System.Windows.Media.LinearGradientBrush();
						if (ZZUnnamed00010 != null) {
							ZZUnnamed00010.StartPoint = new System.Windows.Point(0.5,0.5);
							// Gradient from the centre to the right edge, with stops at 0.512712
							// and 1. Everything before the first stop, including the whole left
							// half of the shape, is held at the first colour.
							ZZUnnamed00010.EndPoint = new System.Windows.Point(1,0.5);
							System.Reflection.PropertyInfo ZZUnnamed00010_NameProperty = ZZUnnamed00010.GetType().GetProperty("Name");
							if (ZZUnnamed00010_NameProperty != null) {
								ZZUnnamed00010_NameProperty.SetValue(ZZUnnamed00010, "ZZUnnamed00010", null);
							}
							// Both stops are white, at alpha 0x33 (51 of 255, 20%) and 0x7F (127
							// of 255, about 50%), so the overlay lightens the floor more toward
							// its right edge without hiding it.
							ZZUnnamed00010.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#33FFFFFF")), 0.512712));
							ZZUnnamed00010.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#7FFFFFFF")), 1));
							ZZUnnamed00009.Brush = ZZUnnamed00010;
						}
					}
				} else if (ZZUnnamed00005 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00005.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00005'.");
				}
			} else if (ZZResourc00001_DrawingImage != null) {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found a parent of type '" + ZZResourc00001_DrawingImage.GetType().Name + "'.");
			} else {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found an unitialized parent 'ZZResourc00001_DrawingImage'.");
			}
			// Third image, stored under "GoalActiveCellContentBrush". It stacks five drawings in
			// this order: the bordered square with radial fill, a light rounded overlay, a large
			// circle with a grey border and vertical gradient, a smaller circle with a gradient
			// pen and radial fill, and a faint ellipse on top.
			DrawingImage ZZResourc00002_DrawingImage = new DrawingImage();
			if (ZZResourc00002_DrawingImage != null) {
				DrawingGroup ZZUnnamed00011 = new DrawingGroup();
				if (ZZUnnamed00011 != null) {
					ZZResourc00002_DrawingImage.Drawing = ZZUnnamed00011;
				}
				if (ZZUnnamed00011 != null) {
					GeometryDrawing ZZUnnamed00012 = new GeometryDrawing();
					if (ZZUnnamed00012 != null) {
						ZZUnnamed00011.Children.Add(ZZUnnamed00012);
						System.Windows.Media.PathFigure ZZUnnamed00012_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00012_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00012_pfMainFigure});
						ZZUnnamed00012.Geometry = ZZUnnamed00012_Geometry;
						// Same 800 by 800 square as the floor image, and the same pen colour
						// #CEDDDF, thickness 10 and radial stops below, so the goal image starts
						// from the same base as a plain floor cell.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 0,0L 800,0L 800,800L 0,800L 0,0 Z ", ref ZZUnnamed00012_Geometry);
					}
					if ((ZZUnnamed00012 != null)) {
						System.Windows.Media.Pen ZZUnnamed00013 = new System.Windows.Media.Pen();
						if (ZZUnnamed00013 != null) {
							System.Reflection.PropertyInfo ZZUnnamed00013_NameProperty = ZZUnnamed00013.GetType().GetProperty("Name");
							if (ZZUnnamed00013_NameProperty != null) {
								ZZUnnamed00013_NameProperty.SetValue(ZZUnnamed00013, "ZZUnnamed00013", null);
							} else if (ZZUnnamed00013.IsFrameworkElement()) {
								X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00013'. Continue anyway.");
							}
							TypeConverter ZZUnnamed00013_LineJoinConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin));
							ZZUnnamed00013.LineJoin = (System.Windows.Media.PenLineJoin)(ZZUnnamed00013_LineJoinConverter.ConvertFrom("Round"));
							ZZUnnamed00013.Brush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#CEDDDF")));
							try {
								System.Reflection.PropertyInfo ZZUnnamed00013_ThicknessProperty = ZZUnnamed00013.GetType().GetProperty("Thickness");
								if (ZZUnnamed00013_ThicknessProperty != null) {
									System.Type ZZUnnamed00013_ThicknessPropertyType = ZZUnnamed00013_ThicknessProperty.PropertyType;
									TypeConverter ZZUnnamed00013_ThicknessConverter = TypeDescriptor.GetConverter(ZZUnnamed00013_ThicknessPropertyType);
									if ((ZZUnnamed00013_ThicknessConverter != null) && (ZZUnnamed00013_ThicknessConverter.CanConvertFrom(typeof(System.String)))) {
										object ZZUnnamed00013_ThicknessPropertyValue = ZZUnnamed00013_ThicknessConverter.ConvertFrom("10");
										ZZUnnamed00013_ThicknessProperty.SetValue(ZZUnnamed00013, ZZUnnamed00013_ThicknessPropertyValue, null);
									} else if (!(ZZUnnamed00013_ThicknessPropertyType.IsValueType)) {
										object ZZUnnamed00013_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("10", ZZUnnamed00013_ThicknessPropertyType);
										ZZUnnamed00013_ThicknessProperty.SetValue(ZZUnnamed00013, ZZUnnamed00013_ThicknessPropertyValue, null);
									} else {
										object ZZUnnamed00013_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("10", ZZUnnamed00013_ThicknessPropertyType);
										ZZUnnamed00013_ThicknessProperty.SetValue(ZZUnnamed00013, ZZUnnamed00013_ThicknessPropertyValue, null);
									}
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Thickness' property for instance 'ZZUnnamed00013' to assign value '10'. This might cause subsequent errors. Continue anyway.");
								}
							} catch (System.Exception datacontextassignex) {
								X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00013'! {0}", datacontextassignex.Message);
							}
							ZZUnnamed00012.Pen = ZZUnnamed00013;
						}
					}
					// Radial fill identical to the floor image's, centred at 0,0.5 with radii 1
					// and stops at 0, 0.555085 and 1.
					if ((ZZUnnamed00012 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00014 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00014 != null) {
							ZZUnnamed00014.Center = new System.Windows.Point(0,0.5);
							ZZUnnamed00014.GradientOrigin = new System.Windows.Point(0,0.5);
							ZZUnnamed00014.RadiusX = 1;
							ZZUnnamed00014.RadiusY = 1;
							System.Reflection.PropertyInfo ZZUnnamed00014_NameProperty = ZZUnnamed00014.GetType().GetProperty("Name");
							if (ZZUnnamed00014_NameProperty != null) {
								ZZUnnamed00014_NameProperty.SetValue(ZZUnnamed00014, "ZZUnnamed00014", null);
							}
							ZZUnnamed00014.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFD7D9DD")), 0));
							ZZUnnamed00014.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFD4E7EB")), 0.555085));
							ZZUnnamed00014.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFC6DEE7")), 1));
							ZZUnnamed00012.Brush = ZZUnnamed00014;
						}
					}
				} else if (ZZUnnamed00011 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00011.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00011'.");
				}
				if (ZZUnnamed00011 != null) {
					// Second drawing: a rounded overlay like the floor's, but with a slightly
					// shifted outline and a wider gradient line.
					GeometryDrawing ZZUnnamed00015 = new GeometryDrawing();
					if (ZZUnnamed00015 != null) {
						ZZUnnamed00011.Children.Add(ZZUnnamed00015);
						System.Windows.Media.PathFigure ZZUnnamed00015_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00015_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00015_pfMainFigure});
						ZZUnnamed00015.Geometry = ZZUnnamed00015_Geometry;
						// This outline sits about 1.3 to 1.6 units right of and below the floor's:
						// it spans 28.0556,29.5494 to 776.5,771.772 instead of 26.4443,28.2225 to
						// 774.889,770.445, with the same 20-unit corner curves.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 48.0556,29.5494L 756.5,29.5494C 767.546,29.5494 776.5,38.5037 776.5,49.5494L 776.5,751.772C 776.5,762.817 767.546,771.772 756.5,771.772L 48.0556,771.772C 37.0099,771.772 28.0556,762.817 28.0556,751.772L 28.0556,49.5494C 28.0556,38.5037 37.0099,29.5494 48.0556,29.5494 Z ", ref ZZUnnamed00015_Geometry);
					}
					if ((ZZUnnamed00015 != null)) {
						System.Windows.Media.LinearGradientBrush ZZUnnamed00016 = new System.Windows.Media.LinearGradientBrush();
						if (ZZUnnamed00016 != null) {
							// Start point -0.00625 and end point 1.00625 put the gradient line
							// slightly outside the box on both sides, so it spans 1.0125 box
							// widths. The first stop, at offset 0.512712, lands at about x 0.513
							// of the box (−0.00625 + 0.512712 × 1.0125 ≈ 0.513).
							ZZUnnamed00016.StartPoint = new System.Windows.Point(-0.00625,0.5);
							ZZUnnamed00016.EndPoint = new System.Windows.Point(1.00625,0.5);
							System.Reflection.PropertyInfo ZZUnnamed00016_NameProperty = ZZUnnamed00016.GetType().GetProperty("Name");
							if (ZZUnnamed00016_NameProperty != null) {
								ZZUnnamed00016_NameProperty.SetValue(ZZUnnamed00016, "ZZUnnamed00016", null);
							}
							ZZUnnamed00016.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#33FFFFFF")), 0.512712));
							ZZUnnamed00016.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#7FFFFFFF")), 1));
							ZZUnnamed00015.Brush = ZZUnnamed00016;
						}
					}
				} else if (ZZUnnamed00011 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00011.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00011'.");
				}
				if (ZZUnnamed00011 != null) {
					// Third drawing: a large circle that covers almost the whole cell, with its
					// own border pen and a vertical gradient fill.
					GeometryDrawing ZZUnnamed00017 = new GeometryDrawing();
					if (ZZUnnamed00017 != null) {
						ZZUnnamed00011.Children.Add(ZZUnnamed00017);
						System.Windows.Media.PathFigure ZZUnnamed00017_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00017_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00017_pfMainFigure});
						ZZUnnamed00017.Geometry = ZZUnnamed00017_Geometry;
						// Circle built from four cubic curves, one per quarter. It passes through
						// 5.5555,400.222 on the left, 399.778,6 at the top, 794,400.222 on the
						// right and 399.778,794.444 at the bottom, giving a centre near
						// 399.8,400.2 and a radius of about 394.2 (794 − 399.778 = 394.222).
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 5.5555,400.222C 5.5555,182.499 182.055,6 399.778,6C 617.501,6 794,182.499 794,400.222C 794,617.945 617.501,794.444 399.778,794.444C 182.055,794.444 5.5555,617.945 5.5555,400.222 Z ", ref ZZUnnamed00017_Geometry);
					}
					if ((ZZUnnamed00017 != null)) {
						System.Windows.Media.Pen ZZUnnamed00018 = new System.Windows.Media.Pen();
						if (ZZUnnamed00018 != null) {
							System.Reflection.PropertyInfo ZZUnnamed00018_NameProperty = ZZUnnamed00018.GetType().GetProperty("Name");
							if (ZZUnnamed00018_NameProperty != null) {
								ZZUnnamed00018_NameProperty.SetValue(ZZUnnamed00018, "ZZUnnamed00018", null);
							} else if (ZZUnnamed00018.IsFrameworkElement()) {
								X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00018'. Continue anyway.");
							}
							TypeConverter ZZUnnamed00018_LineJoinConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin));
							ZZUnnamed00018.LineJoin = (System.Windows.Media.PenLineJoin)(ZZUnnamed00018_LineJoinConverter.ConvertFrom("Round"));
							// Opaque grey #ABAEAE border, darker than the square's #CEDDDF, so the
							// circle stands out from the floor behind it. Thickness and joins
							// follow below in the same order as the square's pen.
							ZZUnnamed00018.Brush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#ABAEAE")));
							try {
								System.Reflection.PropertyInfo ZZUnnamed00018_ThicknessProperty = ZZUnnamed00018.GetType().GetProperty("Thickness");
								if (ZZUnnamed00018_ThicknessProperty != null) {
									System.Type ZZUnnamed00018_ThicknessPropertyType = ZZUnnamed00018_ThicknessProperty.PropertyType;
									TypeConverter ZZUnnamed00018_ThicknessConverter = TypeDescriptor.GetConverter(ZZUnnamed00018_ThicknessPropertyType);
									if ((ZZUnnamed00018_ThicknessConverter != null) && (ZZUnnamed00018_ThicknessConverter.CanConvertFrom(typeof(System.String)))) {
										object ZZUnnamed00018_ThicknessPropertyValue = ZZUnnamed00018_ThicknessConverter.ConvertFrom("10");
										ZZUnnamed00018_ThicknessProperty.SetValue(ZZUnnamed00018, ZZUnnamed00018_ThicknessPropertyValue, null);
									} else if (!(ZZUnnamed00018_ThicknessPropertyType.IsValueType)) {
										object ZZUnnamed00018_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("10", ZZUnnamed00018_ThicknessPropertyType);
										ZZUnnamed00018_ThicknessProperty.SetValue(ZZUnnamed00018, ZZUnnamed00018_ThicknessPropertyValue, null);
									} else {
										object ZZUnnamed00018_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("10", ZZUnnamed00018_ThicknessPropertyType);
										ZZUnnamed00018_ThicknessProperty.SetValue(ZZUnnamed00018, ZZUnnamed00018_ThicknessPropertyValue, null);
									}
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Thickness' property for instance 'ZZUnnamed00018' to assign value '10'. This might cause subsequent errors. Continue anyway.");
								}
							} catch (System.Exception datacontextassignex) {
								X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00018'! {0}", datacontextassignex.Message);
							}
							ZZUnnamed00017.Pen = ZZUnnamed00018;
						}
					}
					// Runs only when the circle's drawing exists; the fill is set after the pen,
					// and the drawing keeps both.
					if ((ZZUnnamed00017 != null)) {
						System.Windows.Media.LinearGradientBrush ZZUnnamed00019 = new System.Windows.Media.LinearGradientBrush();
						if (ZZUnnamed00019 != null) {
							// Vertical gradient from the centre (0.5,0.5) up to the top edge
							// (0.5,0). Points below the centre come before the start point and are
							// held at the first colour #FF919292, so only the upper half of the
							// circle is shaded.
							ZZUnnamed00019.StartPoint = new System.Windows.Point(0.5,0.5);
							ZZUnnamed00019.EndPoint = new System.Windows.Point(0.5,0);
							System.Reflection.PropertyInfo ZZUnnamed00019_NameProperty = ZZUnnamed00019.GetType().GetProperty("Name");
							if (ZZUnnamed00019_NameProperty != null) {
								ZZUnnamed00019_NameProperty.SetValue(ZZUnnamed00019, "ZZUnnamed00019", null);
							}
							// Offsets 0, 0.169492, 0.817797 and 1 are measured from the centre
							// upward. The #FFCDCDCD stop at 0.817797, for example, sits about 82%
							// of the way from the centre to the top edge.
							ZZUnnamed00019.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF919292")), 0));
							ZZUnnamed00019.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF9E9FA0")), 0.169492));
							ZZUnnamed00019.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFCDCDCD")), 0.817797));
							ZZUnnamed00019.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFD4D5D5")), 1));
							ZZUnnamed00017.Brush = ZZUnnamed00019;
						}
					}
				} else if (ZZUnnamed00011 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00011.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00011'.");
				}
				// Fourth drawing: a smaller circle whose pen has a gradient brush of its own, laid
				// over the large circle.
				if (ZZUnnamed00011 != null) {
					GeometryDrawing ZZUnnamed00020 = new GeometryDrawing();
					// The pen is declared here, outside the block that creates it, because a later
					// block that gives the pen its brush tests this variable. Declared inside the
					// creation block, it would be out of scope there.
					System.Windows.Media.Pen ZZUnnamed00021 = null;
					if (ZZUnnamed00020 != null) {
						ZZUnnamed00011.Children.Add(ZZUnnamed00020);
						System.Windows.Media.PathFigure ZZUnnamed00020_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00020_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00020_pfMainFigure});
						ZZUnnamed00020.Geometry = ZZUnnamed00020_Geometry;
						// Circle centred at 411.556,395.111 with radius 260 (671.555 − 411.556 ≈
						// 260, and 655.111 − 395.111 = 260). Its centre is about 11.8 units right
						// of and 5.1 units above the large circle's.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 151.555,395.111C 151.555,251.517 267.961,135.111 411.556,135.111C 555.15,135.111 671.555,251.517 671.555,395.111C 671.555,538.705 555.15,655.111 411.556,655.111C 267.961,655.111 151.555,538.705 151.555,395.111 Z ", ref ZZUnnamed00020_Geometry);
					}
					if ((ZZUnnamed00020 != null)) {
						// Pen created with round joins and thickness 10 but no colour yet. It is
						// attached to the drawing at the end of this block, and its Brush is set
						// by the next block.
						ZZUnnamed00021 = new System.Windows.Media.Pen();
						if (ZZUnnamed00021 != null) {
							System.Reflection.PropertyInfo ZZUnnamed00021_NameProperty = ZZUnnamed00021.GetType().GetProperty("Name");
							if (ZZUnnamed00021_NameProperty != null) {
								ZZUnnamed00021_NameProperty.SetValue(ZZUnnamed00021, "ZZUnnamed00021", null);
							} else if (ZZUnnamed00021.IsFrameworkElement()) {
								X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00021'. Continue anyway.");
							}
							TypeConverter ZZUnnamed00021_LineJoinConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin));
							ZZUnnamed00021.LineJoin = (System.Windows.Media.PenLineJoin)(ZZUnnamed00021_LineJoinConverter.ConvertFrom("Round"));
							try {
								System.Reflection.PropertyInfo ZZUnnamed00021_ThicknessProperty = ZZUnnamed00021.GetType().GetProperty("Thickness");
								if (ZZUnnamed00021_ThicknessProperty != null) {
									System.Type ZZUnnamed00021_ThicknessPropertyType = ZZUnnamed00021_ThicknessProperty.PropertyType;
									TypeConverter ZZUnnamed00021_ThicknessConverter = TypeDescriptor.GetConverter(ZZUnnamed00021_ThicknessPropertyType);
									if ((ZZUnnamed00021_ThicknessConverter != null) && (ZZUnnamed00021_ThicknessConverter.CanConvertFrom(typeof(System.String)))) {
										object ZZUnnamed00021_ThicknessPropertyValue = ZZUnnamed00021_ThicknessConverter.ConvertFrom("10");
										ZZUnnamed00021_ThicknessProperty.SetValue(ZZUnnamed00021, ZZUnnamed00021_ThicknessPropertyValue, null);
									} else if (!(ZZUnnamed00021_ThicknessPropertyType.IsValueType)) {
										object ZZUnnamed00021_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("10", ZZUnnamed00021_ThicknessPropertyType);
										ZZUnnamed00021_ThicknessProperty.SetValue(ZZUnnamed00021, ZZUnnamed00021_ThicknessPropertyValue, null);
									} else {
										object ZZUnnamed00021_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("10", ZZUnnamed00021_ThicknessPropertyType);
										ZZUnnamed00021_ThicknessProperty.SetValue(ZZUnnamed00021, ZZUnnamed00021_ThicknessPropertyValue, null);
									}
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Thickness' property for instance 'ZZUnnamed00021' to assign value '10'. This might cause subsequent errors. Continue anyway.");
								}
							} catch (System.Exception datacontextassignex) {
								X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00021'! {0}", datacontextassignex.Message);
							}
							ZZUnnamed00020.Pen = ZZUnnamed00021;
						}
					}
					// Runs only when the pen above was created. It gives the pen a vertical
					// gradient brush, so the circle's border shades from bottom to top.
					if ((ZZUnnamed00021 != null)) {
						System.Windows.Media.LinearGradientBrush ZZUnnamed00022 = new System.Windows.Media.LinearGradientBrush();
						if (ZZUnnamed00022 != null) {
							// Gradient from the bottom middle (0.5,1) to the top middle (0.5,0) of
							// the stroke's bounding box: #FF9C9A9C at the bottom, #FF9E9FA0 at
							// 0.525424, just above the middle, and the darker #FF727373 at the
							// top.
							ZZUnnamed00022.StartPoint = new System.Windows.Point(0.5,1);
							ZZUnnamed00022.EndPoint = new System.Windows.Point(0.5,0);
							System.Reflection.PropertyInfo ZZUnnamed00022_NameProperty = ZZUnnamed00022.GetType().GetProperty("Name");
							if (ZZUnnamed00022_NameProperty != null) {
								ZZUnnamed00022_NameProperty.SetValue(ZZUnnamed00022, "ZZUnnamed00022", null);
							}
							ZZUnnamed00022.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF9C9A9C")), 0));
							ZZUnnamed00022.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF9E9FA0")), 0.525424));
							ZZUnnamed00022.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF727373")), 1));
							ZZUnnamed00021.Brush = ZZUnnamed00022;
						}
					}
					// Radial fill for the circle itself, set after the pen's brush. Both belong to
					// the same drawing.
					if ((ZZUnnamed00020 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00023 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00023 != null) {
							// Radial fill centred on the bottom middle of the circle's box (0.5,1)
							// with radii 1, so the colour changes going up. Offset 1 falls at the
							// top middle point, one box height away, and the top corners lie
							// beyond radius 1 and take the last colour.
							ZZUnnamed00023.Center = new System.Windows.Point(0.5,1);
							ZZUnnamed00023.GradientOrigin = new System.Windows.Point(0.5,1);
							ZZUnnamed00023.RadiusX = 1;
							ZZUnnamed00023.RadiusY = 1;
							System.Reflection.PropertyInfo ZZUnnamed00023_NameProperty = ZZUnnamed00023.GetType().GetProperty("Name");
							if (ZZUnnamed00023_NameProperty != null) {
								ZZUnnamed00023_NameProperty.SetValue(ZZUnnamed00023, "ZZUnnamed00023", null);
							}
							// Stops run from #FFA0EBE5 at the bottom point through #FF0081AE at
							// 0.830508 to #FF025273 at radius 1. These three stops are the only
							// part that differs from the inner circle of the goal image that
							// follows.
							ZZUnnamed00023.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFA0EBE5")), 0));
							ZZUnnamed00023.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF0081AE")), 0.830508));
							ZZUnnamed00023.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF025273")), 1));
							ZZUnnamed00020.Brush = ZZUnnamed00023;
						}
					}
				} else if (ZZUnnamed00011 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00011.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00011'.");
				}
				// Fifth and last drawing of this image: a translucent ellipse over the upper part
				// of the inner circle.
				if (ZZUnnamed00011 != null) {
					GeometryDrawing ZZUnnamed00024 = new GeometryDrawing();
					if (ZZUnnamed00024 != null) {
						ZZUnnamed00011.Children.Add(ZZUnnamed00024);
						System.Windows.Media.PathFigure ZZUnnamed00024_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00024_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00024_pfMainFigure});
						ZZUnnamed00024.Geometry = ZZUnnamed00024_Geometry;
						// Ellipse centred at 409.667,300, with a horizontal radius of about 184.4
						// (594.105 − 409.667) and a vertical radius of 144 (444 − 300). It lies
						// inside the inner circle, whose top is at y 135.111.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 225.228,300C 225.228,220.471 307.804,156 409.667,156C 511.529,156 594.105,220.471 594.105,300C 594.105,379.529 511.529,444 409.667,444C 307.804,444 225.228,379.529 225.228,300 Z ", ref ZZUnnamed00024_Geometry);
					}
					if ((ZZUnnamed00024 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00025 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00025 != null) {
							ZZUnnamed00025.Center = new System.Windows.Point(0.5,1);
							ZZUnnamed00025.GradientOrigin = new System.Windows.Point(0.5,1);
							ZZUnnamed00025.RadiusX = 1;
							// RadiusY 0.780748 of the box height against RadiusX 1 of the width,
							// centred on the bottom middle. Offset 1 is reached about 78% of the
							// ellipse's height above its bottom, and above that the last stop is
							// held.
							ZZUnnamed00025.RadiusY = 0.780748;
							System.Reflection.PropertyInfo ZZUnnamed00025_NameProperty = ZZUnnamed00025.GetType().GetProperty("Name");
							if (ZZUnnamed00025_NameProperty != null) {
								ZZUnnamed00025_NameProperty.SetValue(ZZUnnamed00025, "ZZUnnamed00025", null);
							}
							// White at alpha 0x1A (26 of 255, about 10%) up to offset 0.563559,
							// rising to 0x4D (77 of 255, about 30%) at offset 1, so the ellipse is
							// a faint highlight that grows stronger toward its top and sides.
							ZZUnnamed00025.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#1AFFFFFF")), 0.563559));
							ZZUnnamed00025.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#4DFFFFFF")), 1));
							ZZUnnamed00024.Brush = ZZUnnamed00025;
						}
					}
				} else if (ZZUnnamed00011 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00011.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00011'.");
				}
			} else if (ZZResourc00002_DrawingImage != null) {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found a parent of type '" + ZZResourc00002_DrawingImage.GetType().Name + "'.");
			} else {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found an unitialized parent 'ZZResourc00002_DrawingImage'.");
			}
			// Fourth image, stored under "GoalCellContentBrush". Its five drawings use the same
			// shapes, pens and order as the GoalActiveCellContentBrush image. They differ in the
			// inner circle's radial stops (#FFEBEAA0, #FFD9D501 at 0.809322, #FF7B6E01) and in a
			// slightly stronger highlight, alpha 0x26 and 0x59 instead of 0x1A and 0x4D.
			DrawingImage ZZResourc00003_DrawingImage = new DrawingImage();
			if (ZZResourc00003_DrawingImage != null) {
				DrawingGroup ZZUnnamed00026 = new DrawingGroup();
				if (ZZUnnamed00026 != null) {
					ZZResourc00003_DrawingImage.Drawing = ZZUnnamed00026;
				}
				if (ZZUnnamed00026 != null) {
					GeometryDrawing ZZUnnamed00027 = new GeometryDrawing();
					if (ZZUnnamed00027 != null) {
						ZZUnnamed00026.Children.Add(ZZUnnamed00027);
						System.Windows.Media.PathFigure ZZUnnamed00027_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00027_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00027_pfMainFigure});
						ZZUnnamed00027.Geometry = ZZUnnamed00027_Geometry;
						// Same square path, border pen and radial floor stops as the two images
						// above, built again here as separate objects.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 0,0L 800,0L 800,800L 0,800L 0,0 Z ", ref ZZUnnamed00027_Geometry);
					}
					if ((ZZUnnamed00027 != null)) {
						System.Windows.Media.Pen ZZUnnamed00028 = new System.Windows.Media.Pen();
						if (ZZUnnamed00028 != null) {
							System.Reflection.PropertyInfo ZZUnnamed00028_NameProperty = ZZUnnamed00028.GetType().GetProperty("Name");
							if (ZZUnnamed00028_NameProperty != null) {
								ZZUnnamed00028_NameProperty.SetValue(ZZUnnamed00028, "ZZUnnamed00028", null);
							} else if (ZZUnnamed00028.IsFrameworkElement()) {
								X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00028'. Continue anyway.");
							}
							TypeConverter ZZUnnamed00028_LineJoinConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin));
							ZZUnnamed00028.LineJoin = (System.Windows.Media.PenLineJoin)(ZZUnnamed00028_LineJoinConverter.ConvertFrom("Round"));
							ZZUnnamed00028.Brush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#CEDDDF")));
							try {
								System.Reflection.PropertyInfo ZZUnnamed00028_ThicknessProperty = ZZUnnamed00028.GetType().GetProperty("Thickness");
								if (ZZUnnamed00028_ThicknessProperty != null) {
									System.Type ZZUnnamed00028_ThicknessPropertyType = ZZUnnamed00028_ThicknessProperty.PropertyType;
									TypeConverter ZZUnnamed00028_ThicknessConverter = TypeDescriptor.GetConverter(ZZUnnamed00028_ThicknessPropertyType);
									if ((ZZUnnamed00028_ThicknessConverter != null) && (ZZUnnamed00028_ThicknessConverter.CanConvertFrom(typeof(System.String)))) {
										object ZZUnnamed00028_ThicknessPropertyValue = ZZUnnamed00028_ThicknessConverter.ConvertFrom("10");
										ZZUnnamed00028_ThicknessProperty.SetValue(ZZUnnamed00028, ZZUnnamed00028_ThicknessPropertyValue, null);
									} else if (!(ZZUnnamed00028_ThicknessPropertyType.IsValueType)) {
										object ZZUnnamed00028_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("10", ZZUnnamed00028_ThicknessPropertyType);
										ZZUnnamed00028_ThicknessProperty.SetValue(ZZUnnamed00028, ZZUnnamed00028_ThicknessPropertyValue, null);
									} else {
										object ZZUnnamed00028_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("10", ZZUnnamed00028_ThicknessPropertyType);
										ZZUnnamed00028_ThicknessProperty.SetValue(ZZUnnamed00028, ZZUnnamed00028_ThicknessPropertyValue, null);
									}
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Thickness' property for instance 'ZZUnnamed00028' to assign value '10'. This might cause subsequent errors. Continue anyway.");
								}
							} catch (System.Exception datacontextassignex) {
								X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00028'! {0}", datacontextassignex.Message);
							}
							ZZUnnamed00027.Pen = ZZUnnamed00028;
						}
					}
					if ((ZZUnnamed00027 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00029 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00029 != null) {
							ZZUnnamed00029.Center = new System.Windows.Point(0,0.5);
							ZZUnnamed00029.GradientOrigin = new System.Windows.Point(0,0.5);
							ZZUnnamed00029.RadiusX = 1;
							ZZUnnamed00029.RadiusY = 1;
							System.Reflection.PropertyInfo ZZUnnamed00029_NameProperty = ZZUnnamed00029.GetType().GetProperty("Name");
							if (ZZUnnamed00029_NameProperty != null) {
								ZZUnnamed00029_NameProperty.SetValue(ZZUnnamed00029, "ZZUnnamed00029", null);
							}
							ZZUnnamed00029.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFD7D9DD")), 0));
							ZZUnnamed00029.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFD4E7EB")), 0.555085));
							ZZUnnamed00029.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFC6DEE7")), 1));
							ZZUnnamed00027.Brush = ZZUnnamed00029;
						}
					}
				} else if (ZZUnnamed00026 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00026.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00026'.");
				}
				if (ZZUnnamed00026 != null) {
					GeometryDrawing ZZUnnamed00030 = new GeometryDrawing();
					if (ZZUnnamed00030 != null) {
						ZZUnnamed00026.Children.Add(ZZUnnamed00030);
						System.Windows.Media.PathFigure ZZUnnamed00030_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00030_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00030_pfMainFigure});
						ZZUnnamed00030.Geometry = ZZUnnamed00030_Geometry;
						// Same shifted overlay outline and -0.00625 to 1.00625 gradient line as in
						// the active-goal image.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 48.0556,29.5494L 756.5,29.5494C 767.546,29.5494 776.5,38.5037 776.5,49.5494L 776.5,751.772C 776.5,762.817 767.546,771.772 756.5,771.772L 48.0556,771.772C 37.0099,771.772 28.0556,762.817 28.0556,751.772L 28.0556,49.5494C 28.0556,38.5037 37.0099,29.5494 48.0556,29.5494 Z ", ref ZZUnnamed00030_Geometry);
					}
					if ((ZZUnnamed00030 != null)) {
						System.Windows.Media.LinearGradientBrush ZZUnnamed00031 = new System.Windows.Media.LinearGradientBrush();
						if (ZZUnnamed00031 != null) {
							ZZUnnamed00031.StartPoint = new System.Windows.Point(-0.00625,0.5);
							ZZUnnamed00031.EndPoint = new System.Windows.Point(1.00625,0.5);
							System.Reflection.PropertyInfo ZZUnnamed00031_NameProperty = ZZUnnamed00031.GetType().GetProperty("Name");
							if (ZZUnnamed00031_NameProperty != null) {
								ZZUnnamed00031_NameProperty.SetValue(ZZUnnamed00031, "ZZUnnamed00031", null);
							}
							ZZUnnamed00031.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#33FFFFFF")), 0.512712));
							ZZUnnamed00031.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#7FFFFFFF")), 1));
							ZZUnnamed00030.Brush = ZZUnnamed00031;
						}
					}
				} else if (ZZUnnamed00026 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00026.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00026'.");
				}
				if (ZZUnnamed00026 != null) {
					GeometryDrawing ZZUnnamed00032 = new GeometryDrawing();
					if (ZZUnnamed00032 != null) {
						ZZUnnamed00026.Children.Add(ZZUnnamed00032);
						System.Windows.Media.PathFigure ZZUnnamed00032_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00032_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00032_pfMainFigure});
						ZZUnnamed00032.Geometry = ZZUnnamed00032_Geometry;
						// Same large circle, centre about 399.8,400.2 and radius about 394.2, with
						// the grey #ABAEAE border.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 5.5555,400.222C 5.5555,182.499 182.055,6 399.778,6C 617.501,6 794,182.499 794,400.222C 794,617.945 617.501,794.444 399.778,794.444C 182.055,794.444 5.5555,617.945 5.5555,400.222 Z ", ref ZZUnnamed00032_Geometry);
					}
					if ((ZZUnnamed00032 != null)) {
						System.Windows.Media.Pen ZZUnnamed00033 = new System.Windows.Media.Pen();
						if (ZZUnnamed00033 != null) {
							System.Reflection.PropertyInfo ZZUnnamed00033_NameProperty = ZZUnnamed00033.GetType().GetProperty("Name");
							if (ZZUnnamed00033_NameProperty != null) {
								ZZUnnamed00033_NameProperty.SetValue(ZZUnnamed00033, "ZZUnnamed00033", null);
							} else if (ZZUnnamed00033.IsFrameworkElement()) {
								X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00033'. Continue anyway.");
							}
							TypeConverter ZZUnnamed00033_LineJoinConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin));
							ZZUnnamed00033.LineJoin = (System.Windows.Media.PenLineJoin)(ZZUnnamed00033_LineJoinConverter.ConvertFrom("Round"));
							ZZUnnamed00033.Brush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#ABAEAE")));
							try {
								System.Reflection.PropertyInfo ZZUnnamed00033_ThicknessProperty = ZZUnnamed00033.GetType().GetProperty("Thickness");
								if (ZZUnnamed00033_ThicknessProperty != null) {
									System.Type ZZUnnamed00033_ThicknessPropertyType = ZZUnnamed00033_ThicknessProperty.PropertyType;
									TypeConverter ZZUnnamed00033_ThicknessConverter = TypeDescriptor.GetConverter(ZZUnnamed00033_ThicknessPropertyType);
									if ((ZZUnnamed00033_ThicknessConverter != null) && (ZZUnnamed00033_ThicknessConverter.CanConvertFrom(typeof(System.String)))) {
										object ZZUnnamed00033_ThicknessPropertyValue = ZZUnnamed00033_ThicknessConverter.ConvertFrom("10");
										ZZUnnamed00033_ThicknessProperty.SetValue(ZZUnnamed00033, ZZUnnamed00033_ThicknessPropertyValue, null);
									} else if (!(ZZUnnamed00033_ThicknessPropertyType.IsValueType)) {
										object ZZUnnamed00033_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("10", ZZUnnamed00033_ThicknessPropertyType);
										ZZUnnamed00033_ThicknessProperty.SetValue(ZZUnnamed00033, ZZUnnamed00033_ThicknessPropertyValue, null);
									} else {
										object ZZUnnamed00033_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("10", ZZUnnamed00033_ThicknessPropertyType);
										ZZUnnamed00033_ThicknessProperty.SetValue(ZZUnnamed00033, ZZUnnamed00033_ThicknessPropertyValue, null);
									}
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Thickness' property for instance 'ZZUnnamed00033' to assign value '10'. This might cause subsequent errors. Continue anyway.");
								}
							} catch (System.Exception datacontextassignex) {
								X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00033'! {0}", datacontextassignex.Message);
							}
							ZZUnnamed00032.Pen = ZZUnnamed00033;
						}
					}
					if ((ZZUnnamed00032 != null)) {
						System.Windows.Media.LinearGradientBrush ZZUnnamed00034 = new System.Windows.Media.LinearGradientBrush();
						if (ZZUnnamed00034 != null) {
							ZZUnnamed00034.StartPoint = new System.Windows.Point(0.5,0.5);
							ZZUnnamed00034.EndPoint = new System.Windows.Point(0.5,0);
							System.Reflection.PropertyInfo ZZUnnamed00034_NameProperty = ZZUnnamed00034.GetType().GetProperty("Name");
							if (ZZUnnamed00034_NameProperty != null) {
								ZZUnnamed00034_NameProperty.SetValue(ZZUnnamed00034, "ZZUnnamed00034", null);
							}
							ZZUnnamed00034.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF919292")), 0));
							ZZUnnamed00034.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF9E9FA0")), 0.169492));
							ZZUnnamed00034.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFCDCDCD")), 0.817797));
							ZZUnnamed00034.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFD4D5D5")), 1));
							ZZUnnamed00032.Brush = ZZUnnamed00034;
						}
					}
				} else if (ZZUnnamed00026 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00026.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00026'.");
				}
				if (ZZUnnamed00026 != null) {
					GeometryDrawing ZZUnnamed00035 = new GeometryDrawing();
					// Declared outside its creation block for the same reason as in the previous
					// image: the block that gives this pen its gradient brush tests the pen
					// variable directly.
					System.Windows.Media.Pen ZZUnnamed00036 = null;
					if (ZZUnnamed00035 != null) {
						ZZUnnamed00026.Children.Add(ZZUnnamed00035);
						System.Windows.Media.PathFigure ZZUnnamed00035_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00035_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00035_pfMainFigure});
						ZZUnnamed00035.Geometry = ZZUnnamed00035_Geometry;
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 151.555,395.111C 151.555,251.517 267.961,135.111 411.556,135.111C 555.15,135.111 671.555,251.517 671.555,395.111C 671.555,538.705 555.15,655.111 411.556,655.111C 267.961,655.111 151.555,538.705 151.555,395.111 Z ", ref ZZUnnamed00035_Geometry);
					}
					if ((ZZUnnamed00035 != null)) {
						ZZUnnamed00036 = new System.Windows.Media.Pen();
						if (ZZUnnamed00036 != null) {
							System.Reflection.PropertyInfo ZZUnnamed00036_NameProperty = ZZUnnamed00036.GetType().GetProperty("Name");
							if (ZZUnnamed00036_NameProperty != null) {
								ZZUnnamed00036_NameProperty.SetValue(ZZUnnamed00036, "ZZUnnamed00036", null);
							} else if (ZZUnnamed00036.IsFrameworkElement()) {
								X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00036'. Continue anyway.");
							}
							TypeConverter ZZUnnamed00036_LineJoinConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin));
							ZZUnnamed00036.LineJoin = (System.Windows.Media.PenLineJoin)(ZZUnnamed00036_LineJoinConverter.ConvertFrom("Round"));
							try {
								System.Reflection.PropertyInfo ZZUnnamed00036_ThicknessProperty = ZZUnnamed00036.GetType().GetProperty("Thickness");
								if (ZZUnnamed00036_ThicknessProperty != null) {
									System.Type ZZUnnamed00036_ThicknessPropertyType = ZZUnnamed00036_ThicknessProperty.PropertyType;
									TypeConverter ZZUnnamed00036_ThicknessConverter = TypeDescriptor.GetConverter(ZZUnnamed00036_ThicknessPropertyType);
									if ((ZZUnnamed00036_ThicknessConverter != null) && (ZZUnnamed00036_ThicknessConverter.CanConvertFrom(typeof(System.String)))) {
										object ZZUnnamed00036_ThicknessPropertyValue = ZZUnnamed00036_ThicknessConverter.ConvertFrom("10");
										ZZUnnamed00036_ThicknessProperty.SetValue(ZZUnnamed00036, ZZUnnamed00036_ThicknessPropertyValue, null);
									} else if (!(ZZUnnamed00036_ThicknessPropertyType.IsValueType)) {
										object ZZUnnamed00036_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("10", ZZUnnamed00036_ThicknessPropertyType);
										ZZUnnamed00036_ThicknessProperty.SetValue(ZZUnnamed00036, ZZUnnamed00036_ThicknessPropertyValue, null);
									} else {
										object ZZUnnamed00036_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("10", ZZUnnamed00036_ThicknessPropertyType);
										ZZUnnamed00036_ThicknessProperty.SetValue(ZZUnnamed00036, ZZUnnamed00036_ThicknessPropertyValue, null);
									}
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Thickness' property for instance 'ZZUnnamed00036' to assign value '10'. This might cause subsequent errors. Continue anyway.");
								}
							} catch (System.Exception datacontextassignex) {
								X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00036'! {0}", datacontextassignex.Message);
							}
							ZZUnnamed00035.Pen = ZZUnnamed00036;
						}
					}
					// Only a pen that exists gets the bottom-to-top grey gradient, the same three
					// stops as in the active-goal image.
					if ((ZZUnnamed00036 != null)) {
						System.Windows.Media.LinearGradientBrush ZZUnnamed00037 = new System.Windows.Media.LinearGradientBrush();
						if (ZZUnnamed00037 != null) {
							ZZUnnamed00037.StartPoint = new System.Windows.Point(0.5,1);
							ZZUnnamed00037.EndPoint = new System.Windows.Point(0.5,0);
							System.Reflection.PropertyInfo ZZUnnamed00037_NameProperty = ZZUnnamed00037.GetType().GetProperty("Name");
							if (ZZUnnamed00037_NameProperty != null) {
								ZZUnnamed00037_NameProperty.SetValue(ZZUnnamed00037, "ZZUnnamed00037", null);
							}
							ZZUnnamed00037.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF9C9A9C")), 0));
							ZZUnnamed00037.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF9E9FA0")), 0.525424));
							ZZUnnamed00037.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF727373")), 1));
							ZZUnnamed00036.Brush = ZZUnnamed00037;
						}
					}
					if ((ZZUnnamed00035 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00038 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00038 != null) {
							ZZUnnamed00038.Center = new System.Windows.Point(0.5,1);
							ZZUnnamed00038.GradientOrigin = new System.Windows.Point(0.5,1);
							ZZUnnamed00038.RadiusX = 1;
							ZZUnnamed00038.RadiusY = 1;
							System.Reflection.PropertyInfo ZZUnnamed00038_NameProperty = ZZUnnamed00038.GetType().GetProperty("Name");
							if (ZZUnnamed00038_NameProperty != null) {
								ZZUnnamed00038_NameProperty.SetValue(ZZUnnamed00038, "ZZUnnamed00038", null);
							}
							// Here the circle is filled with #FFEBEAA0 at the bottom point,
							// #FFD9D501 at 0.809322 and #FF7B6E01 at radius 1. Each image builds
							// its own brushes, so changing these stops does not affect the
							// active-goal image.
							ZZUnnamed00038.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFEBEAA0")), 0));
							ZZUnnamed00038.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFD9D501")), 0.809322));
							ZZUnnamed00038.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF7B6E01")), 1));
							ZZUnnamed00035.Brush = ZZUnnamed00038;
						}
					}
				} else if (ZZUnnamed00026 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00026.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00026'.");
				}
				if (ZZUnnamed00026 != null) {
					GeometryDrawing ZZUnnamed00039 = new GeometryDrawing();
					if (ZZUnnamed00039 != null) {
						ZZUnnamed00026.Children.Add(ZZUnnamed00039);
						System.Windows.Media.PathFigure ZZUnnamed00039_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00039_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00039_pfMainFigure});
						ZZUnnamed00039.Geometry = ZZUnnamed00039_Geometry;
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 225.228,300C 225.228,220.471 307.804,156 409.667,156C 511.529,156 594.105,220.471 594.105,300C 594.105,379.529 511.529,444 409.667,444C 307.804,444 225.228,379.529 225.228,300 Z ", ref ZZUnnamed00039_Geometry);
					}
					if ((ZZUnnamed00039 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00040 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00040 != null) {
							ZZUnnamed00040.Center = new System.Windows.Point(0.5,1);
							ZZUnnamed00040.GradientOrigin = new System.Windows.Point(0.5,1);
							ZZUnnamed00040.RadiusX = 1;
							ZZUnnamed00040.RadiusY = 0.780748;
							System.Reflection.PropertyInfo ZZUnnamed00040_NameProperty = ZZUnnamed00040.GetType().GetProperty("Name");
							if (ZZUnnamed00040_NameProperty != null) {
								ZZUnnamed00040_NameProperty.SetValue(ZZUnnamed00040, "ZZUnnamed00040", null);
							}
							// Alpha 0x26 is 38 of 255 (about 15%) and 0x59 is 89 of 255 (about
							// 35%), a little stronger than the active-goal highlight's 10% and
							// 30%.
							ZZUnnamed00040.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#26FFFFFF")), 0.563559));
							ZZUnnamed00040.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#59FFFFFF")), 1));
							ZZUnnamed00039.Brush = ZZUnnamed00040;
						}
					}
				} else if (ZZUnnamed00026 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00026.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00026'.");
				}
			} else if (ZZResourc00003_DrawingImage != null) {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found a parent of type '" + ZZResourc00003_DrawingImage.GetType().Name + "'.");
			} else {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found an unitialized parent 'ZZResourc00003_DrawingImage'.");
			}
			// Fifth image, stored under "FloorCellHighlightBrush". It has two drawings: the
			// bordered 800 by 800 square, here filled with a solid colour instead of the floor's
			// radial gradient, and a rounded overlay filled with a radial rather than a linear
			// gradient.
			DrawingImage ZZResourc00004_DrawingImage = new DrawingImage();
			if (ZZResourc00004_DrawingImage != null) {
				DrawingGroup ZZUnnamed00041 = new DrawingGroup();
				if (ZZUnnamed00041 != null) {
					ZZResourc00004_DrawingImage.Drawing = ZZUnnamed00041;
				}
				if (ZZUnnamed00041 != null) {
					GeometryDrawing ZZUnnamed00042 = new GeometryDrawing();
					if (ZZUnnamed00042 != null) {
						ZZUnnamed00041.Children.Add(ZZUnnamed00042);
						System.Windows.Media.PathFigure ZZUnnamed00042_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00042_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00042_pfMainFigure});
						ZZUnnamed00042.Geometry = ZZUnnamed00042_Geometry;
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 0,0L 800,0L 800,800L 0,800L 0,0 Z ", ref ZZUnnamed00042_Geometry);
						// The fill comes from the Brush type's TypeConverter reading a colour
						// string; a six-digit string gives an opaque solid-colour brush. Unlike
						// most other drawings, this fill is set inside the geometry block, before
						// the pen is created.
						TypeConverter ZZUnnamed00042_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00042.Brush = (System.Windows.Media.Brush)(ZZUnnamed00042_BrushConverter.ConvertFrom("#F8F5A9"));
					}
					if ((ZZUnnamed00042 != null)) {
						System.Windows.Media.Pen ZZUnnamed00043 = new System.Windows.Media.Pen();
						if (ZZUnnamed00043 != null) {
							System.Reflection.PropertyInfo ZZUnnamed00043_NameProperty = ZZUnnamed00043.GetType().GetProperty("Name");
							if (ZZUnnamed00043_NameProperty != null) {
								ZZUnnamed00043_NameProperty.SetValue(ZZUnnamed00043, "ZZUnnamed00043", null);
							} else if (ZZUnnamed00043.IsFrameworkElement()) {
								X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00043'. Continue anyway.");
							}
							TypeConverter ZZUnnamed00043_LineJoinConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin));
							ZZUnnamed00043.LineJoin = (System.Windows.Media.PenLineJoin)(ZZUnnamed00043_LineJoinConverter.ConvertFrom("Round"));
							// Same #CEDDDF border colour and 10-unit thickness as the plain floor
							// square, so only the fill marks this cell as highlighted.
							ZZUnnamed00043.Brush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#CEDDDF")));
							try {
								System.Reflection.PropertyInfo ZZUnnamed00043_ThicknessProperty = ZZUnnamed00043.GetType().GetProperty("Thickness");
								if (ZZUnnamed00043_ThicknessProperty != null) {
									System.Type ZZUnnamed00043_ThicknessPropertyType = ZZUnnamed00043_ThicknessProperty.PropertyType;
									TypeConverter ZZUnnamed00043_ThicknessConverter = TypeDescriptor.GetConverter(ZZUnnamed00043_ThicknessPropertyType);
									if ((ZZUnnamed00043_ThicknessConverter != null) && (ZZUnnamed00043_ThicknessConverter.CanConvertFrom(typeof(System.String)))) {
										object ZZUnnamed00043_ThicknessPropertyValue = ZZUnnamed00043_ThicknessConverter.ConvertFrom("10");
										ZZUnnamed00043_ThicknessProperty.SetValue(ZZUnnamed00043, ZZUnnamed00043_ThicknessPropertyValue, null);
									} else if (!(ZZUnnamed00043_ThicknessPropertyType.IsValueType)) {
										object ZZUnnamed00043_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("10", ZZUnnamed00043_ThicknessPropertyType);
										ZZUnnamed00043_ThicknessProperty.SetValue(ZZUnnamed00043, ZZUnnamed00043_ThicknessPropertyValue, null);
									} else {
										object ZZUnnamed00043_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("10", ZZUnnamed00043_ThicknessPropertyType);
										ZZUnnamed00043_ThicknessProperty.SetValue(ZZUnnamed00043, ZZUnnamed00043_ThicknessPropertyValue, null);
									}
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Thickness' property for instance 'ZZUnnamed00043' to assign value '10'. This might cause subsequent errors. Continue anyway.");
								}
							} catch (System.Exception datacontextassignex) {
								X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00043'! {0}", datacontextassignex.Message);
							}
							ZZUnnamed00042.Pen = ZZUnnamed00043;
						}
					}
				} else if (ZZUnnamed00041 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00041.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00041'.");
				}
				if (ZZUnnamed00041 != null) {
					GeometryDrawing ZZUnnamed00044 = new GeometryDrawing();
					if (ZZUnnamed00044 != null) {
						ZZUnnamed00041.Children.Add(ZZUnnamed00044);
						System.Windows.Media.PathFigure ZZUnnamed00044_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00044_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00044_pfMainFigure});
						ZZUnnamed00044.Geometry = ZZUnnamed00044_Geometry;
						// Same rounded overlay outline as the plain floor image, 26.4443,28.2225
						// to 774.889,770.445, so floor and highlight cells share their frame.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 46.4443,28.2225L 754.889,28.2225C 765.935,28.2225 774.889,37.1767 774.889,48.2225L 774.889,750.445C 774.889,761.49 765.935,770.445 754.889,770.445L 46.4443,770.445C 35.3986,770.445 26.4443,761.49 26.4443,750.445L 26.4443,48.2225C 26.4443,37.1767 35.3986,28.2225 46.4443,28.2225 Z ", ref ZZUnnamed00044_Geometry);
					}
					if ((ZZUnnamed00044 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00045 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00045 != null) {
							// Radial gradient from the middle of the left edge, with RadiusY
							// 1.00838 a little larger than RadiusX 1. The offset-1 curve reaches
							// the middle of the right edge and is marginally taller, relative to
							// the box, than the plain floor's.
							ZZUnnamed00045.Center = new System.Windows.Point(0,0.5);
							ZZUnnamed00045.GradientOrigin = new System.Windows.Point(0,0.5);
							ZZUnnamed00045.RadiusX = 1;
							ZZUnnamed00045.RadiusY = 1.00838;
							System.Reflection.PropertyInfo ZZUnnamed00045_NameProperty = ZZUnnamed00045.GetType().GetProperty("Name");
							if (ZZUnnamed00045_NameProperty != null) {
								ZZUnnamed00045_NameProperty.SetValue(ZZUnnamed00045, "ZZUnnamed00045", null);
							}
							// White at 20% alpha (0x33) up to offset 0.512712, rising to about 50%
							// (0x7F) at offset 1. Points beyond the gradient ellipse keep the last
							// colour.
							ZZUnnamed00045.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#33FFFFFF")), 0.512712));
							ZZUnnamed00045.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#7FFFFFFF")), 1));
							ZZUnnamed00044.Brush = ZZUnnamed00045;
						}
					}
				} else if (ZZUnnamed00041 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00041.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00041'.");
				}
			} else if (ZZResourc00004_DrawingImage != null) {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found a parent of type '" + ZZResourc00004_DrawingImage.GetType().Name + "'.");
			} else {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found an unitialized parent 'ZZResourc00004_DrawingImage'.");
			}
			// Sixth image, stored under "PlayerCellContentBrush", with sixteen drawings painted in
			// the order added: a large green shape, a ringed disc, a black curved shape with a
			// thick black border, five white triangles, a green shape on the left with a gradient
			// pen, three small black shapes near its lower end, a mirrored green shape on the
			// right, and three more black shapes near that one.
			DrawingImage ZZResourc00005_DrawingImage = new DrawingImage();
			if (ZZResourc00005_DrawingImage != null) {
				DrawingGroup ZZUnnamed00046 = new DrawingGroup();
				if (ZZUnnamed00046 != null) {
					ZZResourc00005_DrawingImage.Drawing = ZZUnnamed00046;
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00047 = new GeometryDrawing();
					if (ZZUnnamed00047 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00047);
						System.Windows.Media.PathFigure ZZUnnamed00047_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00047_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00047_pfMainFigure});
						ZZUnnamed00047.Geometry = ZZUnnamed00047_Geometry;
						// Closed shape from four cubic curves through 413.44,16.5468 at the top,
						// 663.894,276.032 on the right, 420.136,541.819 at the bottom and
						// 169.682,282.333 on the left. It is about 494 wide (663.894 − 169.682)
						// and 525 tall (541.819 − 16.5468), and slightly rotated, since the top
						// and bottom points differ in x by about 6.7.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 413.44,16.5468C 549.912,14.8068 662.044,130.982 663.894,276.032C 665.743,421.082 556.609,540.079 420.136,541.819C 283.664,543.559 171.532,427.383 169.682,282.333C 167.833,137.284 276.967,18.2868 413.44,16.5468 Z ", ref ZZUnnamed00047_Geometry);
					}
					if ((ZZUnnamed00047 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00048 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00048 != null) {
							// Radial fill centred near the middle of the box (0.499442,0.458844),
							// a little above centre, with radii just under and just over 0.5, so
							// offset 1 lands almost exactly on the edges of the box.
							ZZUnnamed00048.Center = new System.Windows.Point(0.499442,0.458844);
							ZZUnnamed00048.GradientOrigin = new System.Windows.Point(0.499442,0.458844);
							ZZUnnamed00048.RadiusX = 0.499989;
							ZZUnnamed00048.RadiusY = 0.500008;
							System.Reflection.PropertyInfo ZZUnnamed00048_NameProperty = ZZUnnamed00048.GetType().GetProperty("Name");
							if (ZZUnnamed00048_NameProperty != null) {
								ZZUnnamed00048_NameProperty.SetValue(ZZUnnamed00048, "ZZUnnamed00048", null);
							}
							// Green stops: #FF00FF00 held out to offset 0.00847458, #FF14D800 at
							// 0.728814, and the darker #FF0D8301 at the edge, giving a bright
							// centre that darkens toward the outline.
							ZZUnnamed00048.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF00FF00")), 0.00847458));
							ZZUnnamed00048.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF14D800")), 0.728814));
							ZZUnnamed00048.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF0D8301")), 1));
							ZZUnnamed00047.Brush = ZZUnnamed00048;
						}
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00049 = new GeometryDrawing();
					// Declared before its creation block so that the later block that sets this
					// pen's radial brush can test whether the pen was made.
					System.Windows.Media.Pen ZZUnnamed00050 = null;
					if (ZZUnnamed00049 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00049);
						System.Windows.Media.PathFigure ZZUnnamed00049_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00049_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00049_pfMainFigure});
						ZZUnnamed00049.Geometry = ZZUnnamed00049_Geometry;
						// Near-circular shape centred at 420.583,188.428, with a horizontal radius
						// of about 118.4 (538.945 − 420.583) and a vertical radius of about 123.1
						// (311.524 − 188.428), set in the upper part of the large green shape.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 420.583,65.3327C 485.952,65.3327 538.945,120.444 538.945,188.428C 538.945,256.412 485.952,311.524 420.583,311.524C 355.214,311.524 302.222,256.412 302.222,188.428C 302.222,120.444 355.214,65.3327 420.583,65.3327 Z ", ref ZZUnnamed00049_Geometry);
					}
					if ((ZZUnnamed00049 != null)) {
						ZZUnnamed00050 = new System.Windows.Media.Pen();
						if (ZZUnnamed00050 != null) {
							System.Reflection.PropertyInfo ZZUnnamed00050_NameProperty = ZZUnnamed00050.GetType().GetProperty("Name");
							if (ZZUnnamed00050_NameProperty != null) {
								ZZUnnamed00050_NameProperty.SetValue(ZZUnnamed00050, "ZZUnnamed00050", null);
							} else if (ZZUnnamed00050.IsFrameworkElement()) {
								X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00050'. Continue anyway.");
							}
							TypeConverter ZZUnnamed00050_LineJoinConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin));
							ZZUnnamed00050.LineJoin = (System.Windows.Media.PenLineJoin)(ZZUnnamed00050_LineJoinConverter.ConvertFrom("Round"));
							try {
								System.Reflection.PropertyInfo ZZUnnamed00050_ThicknessProperty = ZZUnnamed00050.GetType().GetProperty("Thickness");
								if (ZZUnnamed00050_ThicknessProperty != null) {
									System.Type ZZUnnamed00050_ThicknessPropertyType = ZZUnnamed00050_ThicknessProperty.PropertyType;
									TypeConverter ZZUnnamed00050_ThicknessConverter = TypeDescriptor.GetConverter(ZZUnnamed00050_ThicknessPropertyType);
									if ((ZZUnnamed00050_ThicknessConverter != null) && (ZZUnnamed00050_ThicknessConverter.CanConvertFrom(typeof(System.String)))) {
										// Thickness "5", half the width of the cell borders,
										// converted through the same converter chain as the other
										// thickness values.
										object ZZUnnamed00050_ThicknessPropertyValue = ZZUnnamed00050_ThicknessConverter.ConvertFrom("5");
										ZZUnnamed00050_ThicknessProperty.SetValue(ZZUnnamed00050, ZZUnnamed00050_ThicknessPropertyValue, null);
									} else if (!(ZZUnnamed00050_ThicknessPropertyType.IsValueType)) {
										object ZZUnnamed00050_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("5", ZZUnnamed00050_ThicknessPropertyType);
										ZZUnnamed00050_ThicknessProperty.SetValue(ZZUnnamed00050, ZZUnnamed00050_ThicknessPropertyValue, null);
									} else {
										object ZZUnnamed00050_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("5", ZZUnnamed00050_ThicknessPropertyType);
										ZZUnnamed00050_ThicknessProperty.SetValue(ZZUnnamed00050, ZZUnnamed00050_ThicknessPropertyValue, null);
									}
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Thickness' property for instance 'ZZUnnamed00050' to assign value '5'. This might cause subsequent errors. Continue anyway.");
								}
							} catch (System.Exception datacontextassignex) {
								X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00050'! {0}", datacontextassignex.Message);
							}
							ZZUnnamed00049.Pen = ZZUnnamed00050;
						}
					}
					// Radial brush for the pen: white at the centre fading to #FF817F7F at radius
					// 1. With the centre at 0.5,0.5 and radii near 0.5, the stroke along the
					// outline sits near offset 1, so it shows mostly the grey end.
					if ((ZZUnnamed00050 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00051 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00051 != null) {
							ZZUnnamed00051.Center = new System.Windows.Point(0.5,0.5);
							ZZUnnamed00051.GradientOrigin = new System.Windows.Point(0.5,0.5);
							ZZUnnamed00051.RadiusX = 0.509243;
							ZZUnnamed00051.RadiusY = 0.490047;
							System.Reflection.PropertyInfo ZZUnnamed00051_NameProperty = ZZUnnamed00051.GetType().GetProperty("Name");
							if (ZZUnnamed00051_NameProperty != null) {
								ZZUnnamed00051_NameProperty.SetValue(ZZUnnamed00051, "ZZUnnamed00051", null);
							}
							ZZUnnamed00051.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFFFFFFF")), 0));
							ZZUnnamed00051.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF817F7F")), 1));
							ZZUnnamed00050.Brush = ZZUnnamed00051;
						}
					}
					if ((ZZUnnamed00049 != null)) {
						// Nine stops at close offsets make sharp bands instead of smooth blends:
						// black out to 0.177966, white by 0.199153 and up to 0.25, red from
						// 0.275424 to 0.34322, white again from 0.36017 to 0.677966, then a fade
						// to #FF838383 at the edge. The black-to-white change, for example, spans
						// only 0.021 of the radius (0.199153 − 0.177966).
						System.Windows.Media.RadialGradientBrush ZZUnnamed00052 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00052 != null) {
							ZZUnnamed00052.Center = new System.Windows.Point(0.5,0.5);
							ZZUnnamed00052.GradientOrigin = new System.Windows.Point(0.5,0.5);
							ZZUnnamed00052.RadiusX = 0.509243;
							ZZUnnamed00052.RadiusY = 0.490047;
							System.Reflection.PropertyInfo ZZUnnamed00052_NameProperty = ZZUnnamed00052.GetType().GetProperty("Name");
							if (ZZUnnamed00052_NameProperty != null) {
								ZZUnnamed00052_NameProperty.SetValue(ZZUnnamed00052, "ZZUnnamed00052", null);
							}
							ZZUnnamed00052.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF000000")), 0));
							ZZUnnamed00052.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF000000")), 0.177966));
							ZZUnnamed00052.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFFFFFFF")), 0.199153));
							// Alpha FE is 254 of 255, so these two stops are almost, but not
							// quite, fully opaque.
							ZZUnnamed00052.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FEFFFFFF")), 0.25));
							ZZUnnamed00052.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FEFF0000")), 0.275424));
							ZZUnnamed00052.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFFF0000")), 0.34322));
							ZZUnnamed00052.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFFFFFFF")), 0.36017));
							ZZUnnamed00052.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFFFFFFF")), 0.677966));
							ZZUnnamed00052.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF838383")), 1));
							ZZUnnamed00049.Brush = ZZUnnamed00052;
						}
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00053 = new GeometryDrawing();
					if (ZZUnnamed00053 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00053);
						System.Windows.Media.PathFigure ZZUnnamed00053_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00053_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00053_pfMainFigure});
						ZZUnnamed00053.Geometry = ZZUnnamed00053_Geometry;
						// Closed shape of cubic curves from 289.611,351.327, sweeping right to
						// 529.611,337.994 and back through a lower point near 433.611,429.994. It
						// is filled black and outlined by a 22-unit black pen, so the painted area
						// extends about 11 units beyond the outline on every side.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 289.611,351.327C 354.944,355.327 374.944,377.994 428.278,375.327C 481.611,372.66 529.611,337.994 529.611,337.994C 529.611,337.994 477.611,424.66 433.611,429.994C 389.611,435.327 337.611,377.549 289.611,351.327 Z ", ref ZZUnnamed00053_Geometry);
						TypeConverter ZZUnnamed00053_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00053.Brush = (System.Windows.Media.Brush)(ZZUnnamed00053_BrushConverter.ConvertFrom("#000000"));
					}
					if ((ZZUnnamed00053 != null)) {
						System.Windows.Media.Pen ZZUnnamed00054 = new System.Windows.Media.Pen();
						if (ZZUnnamed00054 != null) {
							System.Reflection.PropertyInfo ZZUnnamed00054_NameProperty = ZZUnnamed00054.GetType().GetProperty("Name");
							if (ZZUnnamed00054_NameProperty != null) {
								ZZUnnamed00054_NameProperty.SetValue(ZZUnnamed00054, "ZZUnnamed00054", null);
							} else if (ZZUnnamed00054.IsFrameworkElement()) {
								X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00054'. Continue anyway.");
							}
							TypeConverter ZZUnnamed00054_LineJoinConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin));
							ZZUnnamed00054.LineJoin = (System.Windows.Media.PenLineJoin)(ZZUnnamed00054_LineJoinConverter.ConvertFrom("Round"));
							// Pen colour #000000 matches the fill, so the stroke and fill merge
							// into one thicker black shape.
							ZZUnnamed00054.Brush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#000000")));
							try {
								System.Reflection.PropertyInfo ZZUnnamed00054_ThicknessProperty = ZZUnnamed00054.GetType().GetProperty("Thickness");
								if (ZZUnnamed00054_ThicknessProperty != null) {
									System.Type ZZUnnamed00054_ThicknessPropertyType = ZZUnnamed00054_ThicknessProperty.PropertyType;
									TypeConverter ZZUnnamed00054_ThicknessConverter = TypeDescriptor.GetConverter(ZZUnnamed00054_ThicknessPropertyType);
									if ((ZZUnnamed00054_ThicknessConverter != null) && (ZZUnnamed00054_ThicknessConverter.CanConvertFrom(typeof(System.String)))) {
										// Thickness "22", the thickest pen in these images; half
										// of it, 11 units, lies outside the path outline.
										object ZZUnnamed00054_ThicknessPropertyValue = ZZUnnamed00054_ThicknessConverter.ConvertFrom("22");
										ZZUnnamed00054_ThicknessProperty.SetValue(ZZUnnamed00054, ZZUnnamed00054_ThicknessPropertyValue, null);
									} else if (!(ZZUnnamed00054_ThicknessPropertyType.IsValueType)) {
										object ZZUnnamed00054_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("22", ZZUnnamed00054_ThicknessPropertyType);
										ZZUnnamed00054_ThicknessProperty.SetValue(ZZUnnamed00054, ZZUnnamed00054_ThicknessPropertyValue, null);
									} else {
										object ZZUnnamed00054_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("22", ZZUnnamed00054_ThicknessPropertyType);
										ZZUnnamed00054_ThicknessProperty.SetValue(ZZUnnamed00054, ZZUnnamed00054_ThicknessPropertyValue, null);
									}
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Thickness' property for instance 'ZZUnnamed00054' to assign value '22'. This might cause subsequent errors. Continue anyway.");
								}
							} catch (System.Exception datacontextassignex) {
								X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00054'! {0}", datacontextassignex.Message);
							}
							ZZUnnamed00053.Pen = ZZUnnamed00054;
						}
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00055 = new GeometryDrawing();
					if (ZZUnnamed00055 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00055);
						System.Windows.Media.PathFigure ZZUnnamed00055_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00055_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00055_pfMainFigure});
						ZZUnnamed00055.Geometry = ZZUnnamed00055_Geometry;
						// First of five small white triangles, filled with no pen: a flat top edge
						// from 318.351 to 349.611 at y 363.327 and a lower point at
						// 333.981,407.327, so each is about 31.26 wide and 44 tall and points
						// downward. They are added after the black shape, so they paint over it.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 333.981,407.327L 349.611,363.327L 318.351,363.327L 333.981,407.327 Z ", ref ZZUnnamed00055_Geometry);
						TypeConverter ZZUnnamed00055_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00055.Brush = (System.Windows.Media.Brush)(ZZUnnamed00055_BrushConverter.ConvertFrom("#FFFFFF"));
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00056 = new GeometryDrawing();
					if (ZZUnnamed00056 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00056);
						System.Windows.Media.PathFigure ZZUnnamed00056_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00056_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00056_pfMainFigure});
						ZZUnnamed00056.Geometry = ZZUnnamed00056_Geometry;
						// Second triangle, shifted 34.963 right and 4.667 down from the first
						// (368.944 − 333.981 and 411.994 − 407.327).
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 368.944,411.994L 384.574,367.994L 353.315,367.994L 368.944,411.994 Z ", ref ZZUnnamed00056_Geometry);
						TypeConverter ZZUnnamed00056_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00056.Brush = (System.Windows.Media.Brush)(ZZUnnamed00056_BrushConverter.ConvertFrom("#FFFFFF"));
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00057 = new GeometryDrawing();
					if (ZZUnnamed00057 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00057);
						System.Windows.Media.PathFigure ZZUnnamed00057_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00057_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00057_pfMainFigure});
						ZZUnnamed00057.Geometry = ZZUnnamed00057_Geometry;
						// Third triangle, its lower point at 403.611,417.327, a further 34.667
						// right and 5.333 down.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 403.611,417.327L 419.241,373.327L 387.981,373.327L 403.611,417.327 Z ", ref ZZUnnamed00057_Geometry);
						TypeConverter ZZUnnamed00057_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00057.Brush = (System.Windows.Media.Brush)(ZZUnnamed00057_BrushConverter.ConvertFrom("#FFFFFF"));
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00058 = new GeometryDrawing();
					if (ZZUnnamed00058 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00058);
						System.Windows.Media.PathFigure ZZUnnamed00058_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00058_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00058_pfMainFigure});
						ZZUnnamed00058.Geometry = ZZUnnamed00058_Geometry;
						// Fourth triangle, exactly 40 units right of the third at the same height.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 443.611,417.327L 459.241,373.327L 427.981,373.327L 443.611,417.327 Z ", ref ZZUnnamed00058_Geometry);
						TypeConverter ZZUnnamed00058_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00058.Brush = (System.Windows.Media.Brush)(ZZUnnamed00058_BrushConverter.ConvertFrom("#FFFFFF"));
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00059 = new GeometryDrawing();
					if (ZZUnnamed00059 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00059);
						System.Windows.Media.PathFigure ZZUnnamed00059_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00059_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00059_pfMainFigure});
						ZZUnnamed00059.Geometry = ZZUnnamed00059_Geometry;
						// Fifth triangle, its lower point at 480.944,410.66: 37.333 right of the
						// fourth and 6.667 units higher.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 480.944,410.66L 496.574,366.66L 465.315,366.66L 480.944,410.66 Z ", ref ZZUnnamed00059_Geometry);
						TypeConverter ZZUnnamed00059_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00059.Brush = (System.Windows.Media.Brush)(ZZUnnamed00059_BrushConverter.ConvertFrom("#FFFFFF"));
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00060 = new GeometryDrawing();
					System.Windows.Media.Pen ZZUnnamed00061 = null;
					if (ZZUnnamed00060 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00060);
						System.Windows.Media.PathFigure ZZUnnamed00060_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00060_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00060_pfMainFigure});
						ZZUnnamed00060.Geometry = ZZUnnamed00060_Geometry;
						// Long closed outline mixing cubic curves and straight lines. It starts at
						// 249.611,453.994 and reaches down to about y 755 between x 148 and 304,
						// where several short line segments form pointed ends. It gets a 12-unit
						// pen with a radial gradient and a matching radial fill.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 249.611,453.994C 249.611,453.994 125.611,540.661 238.945,608.66C 352.278,676.66 151.398,676.941 150.945,673.994C 148.278,656.66 148.278,689.994 148.278,689.994L 232.278,689.994L 168.278,723.327L 182.945,737.994L 241.611,695.327L 216.709,753.056L 230.945,755.327L 250.945,685.994L 304.278,631.327C 304.278,631.327 222.945,556.66 222.945,555.327C 222.945,553.994 286.944,488.66 286.944,488.66L 249.611,453.994 Z ", ref ZZUnnamed00060_Geometry);
					}
					if ((ZZUnnamed00060 != null)) {
						ZZUnnamed00061 = new System.Windows.Media.Pen();
						if (ZZUnnamed00061 != null) {
							System.Reflection.PropertyInfo ZZUnnamed00061_NameProperty = ZZUnnamed00061.GetType().GetProperty("Name");
							if (ZZUnnamed00061_NameProperty != null) {
								ZZUnnamed00061_NameProperty.SetValue(ZZUnnamed00061, "ZZUnnamed00061", null);
							} else if (ZZUnnamed00061.IsFrameworkElement()) {
								X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00061'. Continue anyway.");
							}
							TypeConverter ZZUnnamed00061_LineJoinConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin));
							ZZUnnamed00061.LineJoin = (System.Windows.Media.PenLineJoin)(ZZUnnamed00061_LineJoinConverter.ConvertFrom("Round"));
							try {
								System.Reflection.PropertyInfo ZZUnnamed00061_ThicknessProperty = ZZUnnamed00061.GetType().GetProperty("Thickness");
								if (ZZUnnamed00061_ThicknessProperty != null) {
									System.Type ZZUnnamed00061_ThicknessPropertyType = ZZUnnamed00061_ThicknessProperty.PropertyType;
									TypeConverter ZZUnnamed00061_ThicknessConverter = TypeDescriptor.GetConverter(ZZUnnamed00061_ThicknessPropertyType);
									if ((ZZUnnamed00061_ThicknessConverter != null) && (ZZUnnamed00061_ThicknessConverter.CanConvertFrom(typeof(System.String)))) {
										// Thickness "12" for this outline, converted through the
										// same chain as the other pens.
										object ZZUnnamed00061_ThicknessPropertyValue = ZZUnnamed00061_ThicknessConverter.ConvertFrom("12");
										ZZUnnamed00061_ThicknessProperty.SetValue(ZZUnnamed00061, ZZUnnamed00061_ThicknessPropertyValue, null);
									} else if (!(ZZUnnamed00061_ThicknessPropertyType.IsValueType)) {
										object ZZUnnamed00061_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("12", ZZUnnamed00061_ThicknessPropertyType);
										ZZUnnamed00061_ThicknessProperty.SetValue(ZZUnnamed00061, ZZUnnamed00061_ThicknessPropertyValue, null);
									} else {
										object ZZUnnamed00061_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("12", ZZUnnamed00061_ThicknessPropertyType);
										ZZUnnamed00061_ThicknessProperty.SetValue(ZZUnnamed00061, ZZUnnamed00061_ThicknessPropertyValue, null);
									}
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Thickness' property for instance 'ZZUnnamed00061' to assign value '12'. This might cause subsequent errors. Continue anyway.");
								}
							} catch (System.Exception datacontextassignex) {
								X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00061'! {0}", datacontextassignex.Message);
							}
							ZZUnnamed00060.Pen = ZZUnnamed00061;
						}
					}
					// Runs only when the pen exists. The pen's radial brush has the same centre
					// and radii as the fill below, but starts with #FF17FF00 at offset 0 instead
					// of #FF2FFF00 at 0.00847458.
					if ((ZZUnnamed00061 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00062 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00062 != null) {
							// Centre 0.575397,0.540426 of the bounding box, right of and below the
							// middle, with radii 0.849206 of the width and 0.455319 of the height.
							ZZUnnamed00062.Center = new System.Windows.Point(0.575397,0.540426);
							ZZUnnamed00062.GradientOrigin = new System.Windows.Point(0.575397,0.540426);
							ZZUnnamed00062.RadiusX = 0.849206;
							ZZUnnamed00062.RadiusY = 0.455319;
							System.Reflection.PropertyInfo ZZUnnamed00062_NameProperty = ZZUnnamed00062.GetType().GetProperty("Name");
							if (ZZUnnamed00062_NameProperty != null) {
								ZZUnnamed00062_NameProperty.SetValue(ZZUnnamed00062, "ZZUnnamed00062", null);
							}
							ZZUnnamed00062.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF17FF00")), 0));
							ZZUnnamed00062.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF119E03")), 1));
							ZZUnnamed00061.Brush = ZZUnnamed00062;
						}
					}
					if ((ZZUnnamed00060 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00063 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00063 != null) {
							ZZUnnamed00063.Center = new System.Windows.Point(0.575397,0.540426);
							ZZUnnamed00063.GradientOrigin = new System.Windows.Point(0.575397,0.540426);
							ZZUnnamed00063.RadiusX = 0.849206;
							ZZUnnamed00063.RadiusY = 0.455319;
							System.Reflection.PropertyInfo ZZUnnamed00063_NameProperty = ZZUnnamed00063.GetType().GetProperty("Name");
							if (ZZUnnamed00063_NameProperty != null) {
								ZZUnnamed00063_NameProperty.SetValue(ZZUnnamed00063, "ZZUnnamed00063", null);
							}
							ZZUnnamed00063.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF2FFF00")), 0.00847458));
							ZZUnnamed00063.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF119E03")), 1));
							ZZUnnamed00060.Brush = ZZUnnamed00063;
						}
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00064 = new GeometryDrawing();
					if (ZZUnnamed00064 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00064);
						System.Windows.Media.PathFigure ZZUnnamed00064_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00064_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00064_pfMainFigure});
						ZZUnnamed00064.Geometry = ZZUnnamed00064_Geometry;
						// Small black triangle, filled with no pen: a point at 101.611,681.994 on
						// the left and a vertical right edge at x 145.611 from y 669.994 to
						// 692.66.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 101.611,681.994L 145.611,692.66L 145.611,669.994L 101.611,681.994 Z ", ref ZZUnnamed00064_Geometry);
						TypeConverter ZZUnnamed00064_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00064.Brush = (System.Windows.Media.Brush)(ZZUnnamed00064_BrushConverter.ConvertFrom("#000000"));
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00065 = new GeometryDrawing();
					if (ZZUnnamed00065 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00065);
						System.Windows.Media.PathFigure ZZUnnamed00065_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00065_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00065_pfMainFigure});
						ZZUnnamed00065.Geometry = ZZUnnamed00065_Geometry;
						// This path has no Z, so its figure stays open. With a fill brush and no
						// pen, the painted area is that of its three points, 137.611,773.994,
						// 185.611,737.994 and 166.945,721.994, with the fill closing the figure.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 137.611,773.994L 185.611,737.994L 166.945,721.994", ref ZZUnnamed00065_Geometry);
						TypeConverter ZZUnnamed00065_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00065.Brush = (System.Windows.Media.Brush)(ZZUnnamed00065_BrushConverter.ConvertFrom("#000000"));
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00066 = new GeometryDrawing();
					if (ZZUnnamed00066 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00066);
						System.Windows.Media.PathFigure ZZUnnamed00066_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00066_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00066_pfMainFigure});
						ZZUnnamed00066.Geometry = ZZUnnamed00066_Geometry;
						// Another open three-point path filled black, from 205.611,800 to
						// 233.611,756.66 to 213.611,751.327. Its first point lies on the bottom
						// edge of the 800-unit canvas, y 800.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 205.611,800L 233.611,756.66L 213.611,751.327", ref ZZUnnamed00066_Geometry);
						TypeConverter ZZUnnamed00066_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00066.Brush = (System.Windows.Media.Brush)(ZZUnnamed00066_BrushConverter.ConvertFrom("#000000"));
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00067 = new GeometryDrawing();
					System.Windows.Media.Pen ZZUnnamed00068 = null;
					if (ZZUnnamed00067 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00067);
						System.Windows.Media.PathFigure ZZUnnamed00067_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00067_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00067_pfMainFigure});
						ZZUnnamed00067.Geometry = ZZUnnamed00067_Geometry;
						// Mirror of the left outline. Each x equals 825.889 minus the matching
						// left x (576.278 + 249.611 = 825.889), and each y is about 13.994 smaller
						// (440 against 453.994), so this shape sits on the right side, slightly
						// higher.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 576.278,440C 576.278,440 700.278,526.667 586.945,594.667C 473.611,662.667 674.491,662.947 674.945,660C 677.611,642.667 677.611,676 677.611,676L 593.611,676L 657.611,709.333L 642.945,724L 584.278,681.333L 609.18,739.063L 594.945,741.333L 574.945,672L 521.611,617.333C 521.611,617.333 602.945,542.667 602.945,541.333C 602.945,540 538.945,474.667 538.945,474.667L 576.278,440 Z ", ref ZZUnnamed00067_Geometry);
					}
					if ((ZZUnnamed00067 != null)) {
						ZZUnnamed00068 = new System.Windows.Media.Pen();
						if (ZZUnnamed00068 != null) {
							System.Reflection.PropertyInfo ZZUnnamed00068_NameProperty = ZZUnnamed00068.GetType().GetProperty("Name");
							if (ZZUnnamed00068_NameProperty != null) {
								ZZUnnamed00068_NameProperty.SetValue(ZZUnnamed00068, "ZZUnnamed00068", null);
							} else if (ZZUnnamed00068.IsFrameworkElement()) {
								X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00068'. Continue anyway.");
							}
							TypeConverter ZZUnnamed00068_LineJoinConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin));
							ZZUnnamed00068.LineJoin = (System.Windows.Media.PenLineJoin)(ZZUnnamed00068_LineJoinConverter.ConvertFrom("Round"));
							try {
								System.Reflection.PropertyInfo ZZUnnamed00068_ThicknessProperty = ZZUnnamed00068.GetType().GetProperty("Thickness");
								if (ZZUnnamed00068_ThicknessProperty != null) {
									System.Type ZZUnnamed00068_ThicknessPropertyType = ZZUnnamed00068_ThicknessProperty.PropertyType;
									TypeConverter ZZUnnamed00068_ThicknessConverter = TypeDescriptor.GetConverter(ZZUnnamed00068_ThicknessPropertyType);
									if ((ZZUnnamed00068_ThicknessConverter != null) && (ZZUnnamed00068_ThicknessConverter.CanConvertFrom(typeof(System.String)))) {
										object ZZUnnamed00068_ThicknessPropertyValue = ZZUnnamed00068_ThicknessConverter.ConvertFrom("12");
										ZZUnnamed00068_ThicknessProperty.SetValue(ZZUnnamed00068, ZZUnnamed00068_ThicknessPropertyValue, null);
									} else if (!(ZZUnnamed00068_ThicknessPropertyType.IsValueType)) {
										object ZZUnnamed00068_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("12", ZZUnnamed00068_ThicknessPropertyType);
										ZZUnnamed00068_ThicknessProperty.SetValue(ZZUnnamed00068, ZZUnnamed00068_ThicknessPropertyValue, null);
									} else {
										object ZZUnnamed00068_ThicknessPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("12", ZZUnnamed00068_ThicknessPropertyType);
										ZZUnnamed00068_ThicknessProperty.SetValue(ZZUnnamed00068, ZZUnnamed00068_ThicknessPropertyValue, null);
									}
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Thickness' property for instance 'ZZUnnamed00068' to assign value '12'. This might cause subsequent errors. Continue anyway.");
								}
							} catch (System.Exception datacontextassignex) {
								X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00068'! {0}", datacontextassignex.Message);
							}
							ZZUnnamed00067.Pen = ZZUnnamed00068;
						}
					}
					if ((ZZUnnamed00068 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00069 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00069 != null) {
							// Centre x 0.424603 is 1 − 0.575397, mirroring the left shape's
							// gradient centre, with the same radii.
							ZZUnnamed00069.Center = new System.Windows.Point(0.424603,0.540425);
							ZZUnnamed00069.GradientOrigin = new System.Windows.Point(0.424603,0.540425);
							ZZUnnamed00069.RadiusX = 0.849206;
							ZZUnnamed00069.RadiusY = 0.455319;
							System.Reflection.PropertyInfo ZZUnnamed00069_NameProperty = ZZUnnamed00069.GetType().GetProperty("Name");
							if (ZZUnnamed00069_NameProperty != null) {
								ZZUnnamed00069_NameProperty.SetValue(ZZUnnamed00069, "ZZUnnamed00069", null);
							}
							ZZUnnamed00069.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF17FF00")), 0));
							// The outer colour #FF1F9E03 differs from the left shape's #FF119E03
							// in the red channel, so the two sides are not exact colour copies.
							ZZUnnamed00069.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF1F9E03")), 1));
							ZZUnnamed00068.Brush = ZZUnnamed00069;
						}
					}
					if ((ZZUnnamed00067 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00070 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00070 != null) {
							ZZUnnamed00070.Center = new System.Windows.Point(0.424603,0.540425);
							ZZUnnamed00070.GradientOrigin = new System.Windows.Point(0.424603,0.540425);
							ZZUnnamed00070.RadiusX = 0.849206;
							ZZUnnamed00070.RadiusY = 0.455319;
							System.Reflection.PropertyInfo ZZUnnamed00070_NameProperty = ZZUnnamed00070.GetType().GetProperty("Name");
							if (ZZUnnamed00070_NameProperty != null) {
								ZZUnnamed00070_NameProperty.SetValue(ZZUnnamed00070, "ZZUnnamed00070", null);
							}
							// The fill starts at #FF00FF00 at offset 0, while the left fill starts
							// at #FF2FFF00 at 0.00847458.
							ZZUnnamed00070.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF00FF00")), 0));
							ZZUnnamed00070.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF1F9E03")), 1));
							ZZUnnamed00067.Brush = ZZUnnamed00070;
						}
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00071 = new GeometryDrawing();
					if (ZZUnnamed00071 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00071);
						System.Windows.Media.PathFigure ZZUnnamed00071_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00071_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00071_pfMainFigure});
						ZZUnnamed00071.Geometry = ZZUnnamed00071_Geometry;
						// Open three-point path filled black, near the lower end of the right
						// outline: 606.944,782.327 to 610.945,740.994 to 592.278,742.327.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 606.944,782.327L 610.945,740.994L 592.278,742.327", ref ZZUnnamed00071_Geometry);
						TypeConverter ZZUnnamed00071_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00071.Brush = (System.Windows.Media.Brush)(ZZUnnamed00071_BrushConverter.ConvertFrom("#000000"));
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00072 = new GeometryDrawing();
					if (ZZUnnamed00072 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00072);
						System.Windows.Media.PathFigure ZZUnnamed00072_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00072_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00072_pfMainFigure});
						ZZUnnamed00072.Geometry = ZZUnnamed00072_Geometry;
						// Open path at the right side of the right outline, from 725.611,680.661
						// to 678.945,655.327 to 678.945,677.994, placed much like the closed
						// triangle on the left side at x 101.611 to 145.611.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 725.611,680.661L 678.945,655.327L 678.945,677.994", ref ZZUnnamed00072_Geometry);
						TypeConverter ZZUnnamed00072_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00072.Brush = (System.Windows.Media.Brush)(ZZUnnamed00072_BrushConverter.ConvertFrom("#000000"));
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
				if (ZZUnnamed00046 != null) {
					GeometryDrawing ZZUnnamed00073 = new GeometryDrawing();
					if (ZZUnnamed00073 != null) {
						ZZUnnamed00046.Children.Add(ZZUnnamed00073);
						System.Windows.Media.PathFigure ZZUnnamed00073_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00073_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00073_pfMainFigure});
						ZZUnnamed00073.Geometry = ZZUnnamed00073_Geometry;
						// Third open path on the right, from 686.278,755.494 to 659.611,707.16 to
						// 642.278,728.827, filled black with no pen; it is the last drawing in the
						// group and paints over the right outline.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 686.278,755.494L 659.611,707.16L 642.278,728.827", ref ZZUnnamed00073_Geometry);
						TypeConverter ZZUnnamed00073_BrushConverter = TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush));
						ZZUnnamed00073.Brush = (System.Windows.Media.Brush)(ZZUnnamed00073_BrushConverter.ConvertFrom("#000000"));
					}
				} else if (ZZUnnamed00046 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00046.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00046'.");
				}
			} else if (ZZResourc00005_DrawingImage != null) {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found a parent of type '" + ZZResourc00005_DrawingImage.GetType().Name + "'.");
			} else {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found an unitialized parent 'ZZResourc00005_DrawingImage'.");
			}
			// Seventh image, stored under "TreasureCellContentBrush". Four drawings: three
			// four-sided shapes set side by side, each with its own linear gradient, then a flat
			// ellipse below them, lowest in the cell.
			DrawingImage ZZResourc00006_DrawingImage = new DrawingImage();
			if (ZZResourc00006_DrawingImage != null) {
				DrawingGroup ZZUnnamed00074 = new DrawingGroup();
				if (ZZUnnamed00074 != null) {
					ZZResourc00006_DrawingImage.Drawing = ZZUnnamed00074;
				}
				if (ZZUnnamed00074 != null) {
					GeometryDrawing ZZUnnamed00075 = new GeometryDrawing();
					if (ZZUnnamed00075 != null) {
						ZZUnnamed00074.Children.Add(ZZUnnamed00075);
						System.Windows.Media.PathFigure ZZUnnamed00075_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00075_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00075_pfMainFigure});
						ZZUnnamed00075.Geometry = ZZUnnamed00075_Geometry;
						// Four-sided shape through 348.611,192.66, 487.092,185.544,
						// 275.633,396.463 and 157.945,369.994. Its edge from 487.092,185.544 to
						// 275.633,396.463 runs alongside the next shape's edge from
						// 492.627,187.518 to 281.47,398.739, about 6 units apart.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 348.611,192.66L 487.092,185.544L 275.633,396.463L 157.945,369.994L 348.611,192.66 Z ", ref ZZUnnamed00075_Geometry);
					}
					if ((ZZUnnamed00075 != null)) {
						System.Windows.Media.LinearGradientBrush ZZUnnamed00076 = new System.Windows.Media.LinearGradientBrush();
						if (ZZUnnamed00076 != null) {
							// The gradient line runs from x 0.551064 to 0.799286 at a fixed y, so
							// the colour changes only horizontally. It is held at #FF7BA5F6 left
							// of about 55% of the box width and at #FF5E7AA8 right of about 80%.
							ZZUnnamed00076.StartPoint = new System.Windows.Point(0.551064,0.300188);
							ZZUnnamed00076.EndPoint = new System.Windows.Point(0.799286,0.300188);
							System.Reflection.PropertyInfo ZZUnnamed00076_NameProperty = ZZUnnamed00076.GetType().GetProperty("Name");
							if (ZZUnnamed00076_NameProperty != null) {
								ZZUnnamed00076_NameProperty.SetValue(ZZUnnamed00076, "ZZUnnamed00076", null);
							}
							ZZUnnamed00076.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF7BA5F6")), 0));
							ZZUnnamed00076.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF5E7AA8")), 1));
							ZZUnnamed00075.Brush = ZZUnnamed00076;
						}
					}
				} else if (ZZUnnamed00074 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00074.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00074'.");
				}
				if (ZZUnnamed00074 != null) {
					GeometryDrawing ZZUnnamed00077 = new GeometryDrawing();
					if (ZZUnnamed00077 != null) {
						ZZUnnamed00074.Children.Add(ZZUnnamed00077);
						System.Windows.Media.PathFigure ZZUnnamed00077_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00077_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00077_pfMainFigure});
						ZZUnnamed00077.Geometry = ZZUnnamed00077_Geometry;
						// A rectangle turned 45 degrees. The first side moves 175.907 right and
						// 175.854 down, about 248.7 long, and the next moves 211.157 left and
						// 211.221 down, about 298.7 long; opposite sides repeat these steps.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 492.627,187.518L 668.534,363.372L 457.377,574.593L 281.47,398.739L 492.627,187.518 Z ", ref ZZUnnamed00077_Geometry);
					}
					if ((ZZUnnamed00077 != null)) {
						System.Windows.Media.LinearGradientBrush ZZUnnamed00078 = new System.Windows.Media.LinearGradientBrush();
						if (ZZUnnamed00078 != null) {
							ZZUnnamed00078.StartPoint = new System.Windows.Point(0.5,0.5);
							// Diagonal gradient from the box centre toward 0.73785,0.737772, about
							// a quarter of the box down and to the right. Points on the upper-left
							// side of the centre stay at #FF244C8E, darkening to #FF092A6B toward
							// the lower right.
							ZZUnnamed00078.EndPoint = new System.Windows.Point(0.73785,0.737772);
							System.Reflection.PropertyInfo ZZUnnamed00078_NameProperty = ZZUnnamed00078.GetType().GetProperty("Name");
							if (ZZUnnamed00078_NameProperty != null) {
								ZZUnnamed00078_NameProperty.SetValue(ZZUnnamed00078, "ZZUnnamed00078", null);
							}
							ZZUnnamed00078.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF244C8E")), 0));
							ZZUnnamed00078.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF092A6B")), 1));
							ZZUnnamed00077.Brush = ZZUnnamed00078;
						}
					}
				} else if (ZZUnnamed00074 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00074.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00074'.");
				}
				if (ZZUnnamed00074 != null) {
					GeometryDrawing ZZUnnamed00079 = new GeometryDrawing();
					if (ZZUnnamed00079 != null) {
						ZZUnnamed00074.Children.Add(ZZUnnamed00079);
						System.Windows.Media.PathFigure ZZUnnamed00079_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00079_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00079_pfMainFigure});
						ZZUnnamed00079.Geometry = ZZUnnamed00079_Geometry;
						// Third shape, below and left of the others: from 277.944,401.994 along
						// the rotated rectangle's lower-left side to 451.278,576.661, then back
						// through 309.944,539.327 and 156.611,373.994.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 277.944,401.994L 451.278,576.661L 309.944,539.327L 156.611,373.994L 277.944,401.994 Z ", ref ZZUnnamed00079_Geometry);
					}
					if ((ZZUnnamed00079 != null)) {
						System.Windows.Media.LinearGradientBrush ZZUnnamed00080 = new System.Windows.Media.LinearGradientBrush();
						if (ZZUnnamed00080 != null) {
							// Start and end share y 1.14705, below the bounding box. The gradient
							// therefore varies only horizontally, from x 0.196833 to 0.748051, and
							// the y value outside the box changes nothing.
							ZZUnnamed00080.StartPoint = new System.Windows.Point(0.196833,1.14705);
							ZZUnnamed00080.EndPoint = new System.Windows.Point(0.748051,1.14705);
							System.Reflection.PropertyInfo ZZUnnamed00080_NameProperty = ZZUnnamed00080.GetType().GetProperty("Name");
							if (ZZUnnamed00080_NameProperty != null) {
								ZZUnnamed00080_NameProperty.SetValue(ZZUnnamed00080, "ZZUnnamed00080", null);
							}
							ZZUnnamed00080.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF103167")), 0));
							ZZUnnamed00080.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF11357D")), 1));
							ZZUnnamed00079.Brush = ZZUnnamed00080;
						}
					}
				} else if (ZZUnnamed00074 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00074.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00074'.");
				}
				if (ZZUnnamed00074 != null) {
					GeometryDrawing ZZUnnamed00081 = new GeometryDrawing();
					if (ZZUnnamed00081 != null) {
						ZZUnnamed00074.Children.Add(ZZUnnamed00081);
						System.Windows.Media.PathFigure ZZUnnamed00081_pfMainFigure = new System.Windows.Media.PathFigure();
						System.Windows.Media.PathGeometry ZZUnnamed00081_Geometry = new System.Windows.Media.PathGeometry(new System.Collections.Generic.List<System.Windows.Media.PathFigure>(){ZZUnnamed00081_pfMainFigure});
						ZZUnnamed00081.Geometry = ZZUnnamed00081_Geometry;
						// Flat ellipse centred at 413.611,675.327, with half-width 196 (609.611 −
						// 413.611) and half-height 18.667 (693.994 − 675.327). It lies entirely
						// below the three shapes, whose lowest point is at y 576.661.
						System.Windows.Media.PathGeometry.TryParsePathData(@"F1 M 413.611,656.66C 521.859,656.66 609.611,665.018 609.611,675.327C 609.611,685.636 521.859,693.994 413.611,693.994C 305.363,693.994 217.611,685.636 217.611,675.327C 217.611,665.018 305.363,656.66 413.611,656.66 Z ", ref ZZUnnamed00081_Geometry);
					}
					if ((ZZUnnamed00081 != null)) {
						System.Windows.Media.RadialGradientBrush ZZUnnamed00082 = new System.Windows.Media.RadialGradientBrush();
						if (ZZUnnamed00082 != null) {
							ZZUnnamed00082.Center = new System.Windows.Point(0.5,0.5);
							ZZUnnamed00082.GradientOrigin = new System.Windows.Point(0.5,0.5);
							ZZUnnamed00082.RadiusX = 0.5;
							// RadiusX 0.5 of the width but RadiusY 4.96428 heights. The ellipse is
							// about 10.5 times wider than tall (392 by 37.3), so in absolute units
							// the radii are about 196 and 185 (4.96428 × 37.334 ≈ 185). Inside the
							// shape, dy/185 stays below about 0.1, so the colour changes mostly
							// along x.
							ZZUnnamed00082.RadiusY = 4.96428;
							System.Reflection.PropertyInfo ZZUnnamed00082_NameProperty = ZZUnnamed00082.GetType().GetProperty("Name");
							if (ZZUnnamed00082_NameProperty != null) {
								ZZUnnamed00082_NameProperty.SetValue(ZZUnnamed00082, "ZZUnnamed00082", null);
							}
							// Dark grey #FF4A4A4A at the centre, lightening to #FFBDBFC1 toward
							// the left and right ends.
							ZZUnnamed00082.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FF4A4A4A")), 0));
							ZZUnnamed00082.GradientStops.Add(new System.Windows.Media.GradientStop((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFBDBFC1")), 1));
							ZZUnnamed00081.Brush = ZZUnnamed00082;
						}
					}
				} else if (ZZUnnamed00074 != null) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found a parent of type '" + ZZUnnamed00074.GetType().Name + "'.");
				} else {
					X11.SimpleLog.LogLine(TraceEventType.Error, "GeometryDrawing.PreprocessorParseGeometryDrawing (): Expected a parent of type 'DrawingGroup' but found an unitialized parent 'ZZUnnamed00074'.");
				}
			} else if (ZZResourc00006_DrawingImage != null) {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found a parent of type '" + ZZResourc00006_DrawingImage.GetType().Name + "'.");
			} else {
				X11.SimpleLog.LogLine(TraceEventType.Error, "DrawingGroup.PreprocessorDrawingGroup (): Expected a parent of type 'DrawingImage' but found an unitialized parent 'ZZResourc00006_DrawingImage'.");
			}
			// The seven images are registered only after all have been built. These lines fix the
			// mapping from build order to key: the first image, with the 113-unit rounded corners,
			// becomes "WallCellBrush", the seventh becomes "TreasureCellContentBrush". A lookup by
			// any of these names depends on the exact strings used here.
			this.Resources.Add("WallCellBrush", ZZResourc00000_DrawingImage);
			this.Resources.Add("FloorCellBrush", ZZResourc00001_DrawingImage);
			this.Resources.Add("GoalActiveCellContentBrush", ZZResourc00002_DrawingImage);
			this.Resources.Add("GoalCellContentBrush", ZZResourc00003_DrawingImage);
			this.Resources.Add("FloorCellHighlightBrush", ZZResourc00004_DrawingImage);
			this.Resources.Add("PlayerCellContentBrush", ZZResourc00005_DrawingImage);
			this.Resources.Add("TreasureCellContentBrush", ZZResourc00006_DrawingImage);
			// Window background is opaque light grey #FFDDDDDD, set before the layout tree is
			// built; the `this != null` guards here and below follow the same pattern as every
			// other block.
			if ((this != null)) {
				this.Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFDDDDDD")));
			}
			if ((this != null)) {
				// Creates the outer grid and attaches it to the window through the cascade below,
				// which is repeated for every layout element. The tests run in order and only the
				// first that matches attaches the child, so a parent that passes more than one
				// test is handled by the earliest.
				TransparentBackgroundEnabler = new System.Windows.Controls.Grid();
				if (TransparentBackgroundEnabler != null) {
					// Ribbon case: applies only when the parent is a ribbon and the child is a
					// ribbon application menu item. The child is then added to the ribbon's
					// application menu, provided that menu and its command panel exist, rather
					// than to the parent itself.
					if ((RibbonExtension.IsRibbon(this) && RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(TransparentBackgroundEnabler))) {
						if (((RibbonExtension.RibbonApplicationMenu(this) != null) && (RibbonExtension.RibbonApplicationMenu(this).CommandPanel != null) && TransparentBackgroundEnabler.IsFrameworkElement())) {
							System.Windows.FrameworkElementExtension.ToIAddChild(RibbonExtension.RibbonApplicationMenu(this)).AddChild(TransparentBackgroundEnabler.ToFrameworkElement());
						}
					} else if (((RibbonSplitButtonExtension.IsRibbonSplitButton(this) && RibbonMenuItemExtension.IsRibbonMenuItem(TransparentBackgroundEnabler)))) {
						// Split-button case: a ribbon menu item under a ribbon split button is
						// added to the split button's menu, if that menu exists.
						if (((RibbonSplitButtonExtension.RibbonSplitButtonMenu(this) != null) && TransparentBackgroundEnabler.IsFrameworkElement())) {
							System.Windows.FrameworkElementExtension.ToIAddChild(RibbonSplitButtonExtension.RibbonSplitButtonMenu(this)).AddChild(TransparentBackgroundEnabler.ToFrameworkElement());
						}
					} else if ((this.IsPanel() == true)) {
						// Panel case: the Children collection is found by reflection and the child
						// is added to it. If the property is missing, does not hold a
						// UIElementCollection, or the child is not a UIElement, nothing is
						// attached and nothing is logged.
						System.Reflection.PropertyInfo TransparentBackgroundEnablerChildrenProperty = this.GetType().GetProperty("Children");
						if ((TransparentBackgroundEnablerChildrenProperty != null && TransparentBackgroundEnabler.IsUIElement())) {
							System.Windows.Controls.UIElementCollection TransparentBackgroundEnablerChildrenValue = TransparentBackgroundEnablerChildrenProperty.GetValue(this, null) as System.Windows.Controls.UIElementCollection;
							if (TransparentBackgroundEnablerChildrenValue != null) {
								TransparentBackgroundEnablerChildrenValue.Add(TransparentBackgroundEnabler.ToUIElement());
							}
						}
					} else if (this.IsItemsControl()) {
						// Items-control case: the child is added through the parent's IAddChild
						// interface, if it is a framework element.
						if (TransparentBackgroundEnabler.IsFrameworkElement()) {
							System.Windows.FrameworkElementExtension.ToIAddChild(this).AddChild(TransparentBackgroundEnabler.ToFrameworkElement());
						}
					} else if (this.IsContentControl()) {
						// Content case: the child becomes the parent's Content through reflection,
						// replacing any earlier content rather than adding to it.
						System.Reflection.PropertyInfo TransparentBackgroundEnablerContentProperty = this.GetType().GetProperty("Content");
						if (TransparentBackgroundEnablerContentProperty != null) {
							TransparentBackgroundEnablerContentProperty.SetValue(this, TransparentBackgroundEnabler, null);
						}
					} else if ((this.ImplementsIAddChild() && TransparentBackgroundEnabler.IsFrameworkElement())) {
						System.Windows.FrameworkElementExtension.ToIAddChild(this).AddChild(TransparentBackgroundEnabler.ToFrameworkElement());
					}
					// Name is set after attaching, using the same text as the field name. A
					// warning is logged only when no Name property is found and IsFrameworkElement
					// reports true.
					System.Reflection.PropertyInfo TransparentBackgroundEnablerNameProperty = TransparentBackgroundEnabler.GetType().GetProperty("Name");
					if (TransparentBackgroundEnablerNameProperty != null) {
						TransparentBackgroundEnablerNameProperty.SetValue(TransparentBackgroundEnabler, "TransparentBackgroundEnabler", null);
					} else if (TransparentBackgroundEnabler.IsFrameworkElement()) {
						X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'TransparentBackgroundEnabler'. Continue anyway.");
					}
				}
			}
			// Viewbox is created only when the outer grid exists, and it is added to the grid
			// before dockpanelMain, so it comes first among the grid's children.
			if ((TransparentBackgroundEnabler != null)) {
				ZZUnnamed00083 = new System.Windows.Controls.Viewbox();
				if (ZZUnnamed00083 != null) {
					if ((RibbonExtension.IsRibbon(TransparentBackgroundEnabler) && RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(ZZUnnamed00083))) {
						if (((RibbonExtension.RibbonApplicationMenu(TransparentBackgroundEnabler) != null) && (RibbonExtension.RibbonApplicationMenu(TransparentBackgroundEnabler).CommandPanel != null) && ZZUnnamed00083.IsFrameworkElement())) {
							System.Windows.FrameworkElementExtension.ToIAddChild(RibbonExtension.RibbonApplicationMenu(TransparentBackgroundEnabler)).AddChild(ZZUnnamed00083.ToFrameworkElement());
						}
					} else if (((RibbonSplitButtonExtension.IsRibbonSplitButton(TransparentBackgroundEnabler) && RibbonMenuItemExtension.IsRibbonMenuItem(ZZUnnamed00083)))) {
						if (((RibbonSplitButtonExtension.RibbonSplitButtonMenu(TransparentBackgroundEnabler) != null) && ZZUnnamed00083.IsFrameworkElement())) {
							System.Windows.FrameworkElementExtension.ToIAddChild(RibbonSplitButtonExtension.RibbonSplitButtonMenu(TransparentBackgroundEnabler)).AddChild(ZZUnnamed00083.ToFrameworkElement());
						}
					} else if ((TransparentBackgroundEnabler.IsPanel() == true)) {
						// With the outer grid as parent, this Children path is the one used when
						// the grid passes the IsPanel test.
						System.Reflection.PropertyInfo ZZUnnamed00083ChildrenProperty = TransparentBackgroundEnabler.GetType().GetProperty("Children");
						if ((ZZUnnamed00083ChildrenProperty != null && ZZUnnamed00083.IsUIElement())) {
							System.Windows.Controls.UIElementCollection ZZUnnamed00083ChildrenValue = ZZUnnamed00083ChildrenProperty.GetValue(TransparentBackgroundEnabler, null) as System.Windows.Controls.UIElementCollection;
							if (ZZUnnamed00083ChildrenValue != null) {
								ZZUnnamed00083ChildrenValue.Add(ZZUnnamed00083.ToUIElement());
							}
						}
					} else if (TransparentBackgroundEnabler.IsItemsControl()) {
						if (ZZUnnamed00083.IsFrameworkElement()) {
							System.Windows.FrameworkElementExtension.ToIAddChild(TransparentBackgroundEnabler).AddChild(ZZUnnamed00083.ToFrameworkElement());
						}
					} else if (TransparentBackgroundEnabler.IsContentControl()) {
						System.Reflection.PropertyInfo ZZUnnamed00083ContentProperty = TransparentBackgroundEnabler.GetType().GetProperty("Content");
						if (ZZUnnamed00083ContentProperty != null) {
							ZZUnnamed00083ContentProperty.SetValue(TransparentBackgroundEnabler, ZZUnnamed00083, null);
						}
					} else if ((TransparentBackgroundEnabler.ImplementsIAddChild() && ZZUnnamed00083.IsFrameworkElement())) {
						System.Windows.FrameworkElementExtension.ToIAddChild(TransparentBackgroundEnabler).AddChild(ZZUnnamed00083.ToFrameworkElement());
					}
					// The name "ZZUnnamed00083" matches the field that holds this Viewbox.
					System.Reflection.PropertyInfo ZZUnnamed00083NameProperty = ZZUnnamed00083.GetType().GetProperty("Name");
					if (ZZUnnamed00083NameProperty != null) {
						ZZUnnamed00083NameProperty.SetValue(ZZUnnamed00083, "ZZUnnamed00083", null);
					} else if (ZZUnnamed00083.IsFrameworkElement()) {
						X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00083'. Continue anyway.");
					}
					// Margin is set through the same reflection and converter chain as the pen
					// thicknesses. A failure is logged and the Viewbox keeps its default margin.
					try {
						System.Reflection.PropertyInfo ZZUnnamed00083MarginProperty = ZZUnnamed00083.GetType().GetProperty("Margin");
						if (ZZUnnamed00083MarginProperty != null) {
							System.Type ZZUnnamed00083MarginPropertyType = ZZUnnamed00083MarginProperty.PropertyType;
							TypeConverter ZZUnnamed00083MarginConverter = TypeDescriptor.GetConverter(ZZUnnamed00083MarginPropertyType);
							if ((ZZUnnamed00083MarginConverter != null) && (ZZUnnamed00083MarginConverter.CanConvertFrom(typeof(System.String)))) {
								// "0,20,0,0" is read in left, top, right, bottom order, giving
								// only a 20-unit top margin.
								object ZZUnnamed00083MarginPropertyValue = ZZUnnamed00083MarginConverter.ConvertFrom("0,20,0,0");
								ZZUnnamed00083MarginProperty.SetValue(ZZUnnamed00083, ZZUnnamed00083MarginPropertyValue, null);
							} else if (!(ZZUnnamed00083MarginPropertyType.IsValueType)) {
								object ZZUnnamed00083MarginPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("0,20,0,0", ZZUnnamed00083MarginPropertyType);
								ZZUnnamed00083MarginProperty.SetValue(ZZUnnamed00083, ZZUnnamed00083MarginPropertyValue, null);
							} else {
								object ZZUnnamed00083MarginPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("0,20,0,0", ZZUnnamed00083MarginPropertyType);
								ZZUnnamed00083MarginProperty.SetValue(ZZUnnamed00083, ZZUnnamed00083MarginPropertyValue, null);
							}
						} else {
							X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Margin' property for instance 'ZZUnnamed00083' to assign value '0,20,0,0'. This might cause subsequent errors. Continue anyway.");
						}
					} catch (System.Exception datacontextassignex) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00083'! {0}", datacontextassignex.Message);
					}
					try {
						System.Reflection.PropertyInfo ZZUnnamed00083StretchProperty = ZZUnnamed00083.GetType().GetProperty("Stretch");
						if (ZZUnnamed00083StretchProperty != null) {
							System.Type ZZUnnamed00083StretchPropertyType = ZZUnnamed00083StretchProperty.PropertyType;
							TypeConverter ZZUnnamed00083StretchConverter = TypeDescriptor.GetConverter(ZZUnnamed00083StretchPropertyType);
							if ((ZZUnnamed00083StretchConverter != null) && (ZZUnnamed00083StretchConverter.CanConvertFrom(typeof(System.String)))) {
								// Stretch "UniformToFill" scales the content by the larger of the
								// two fit ratios, so it covers the whole area with its aspect
								// ratio kept. Content twice as wide as tall in a square area, for
								// example, is scaled to the area's height, and its sides extend
								// past the width.
								object ZZUnnamed00083StretchPropertyValue = ZZUnnamed00083StretchConverter.ConvertFrom("UniformToFill");
								ZZUnnamed00083StretchProperty.SetValue(ZZUnnamed00083, ZZUnnamed00083StretchPropertyValue, null);
							} else if (!(ZZUnnamed00083StretchPropertyType.IsValueType)) {
								object ZZUnnamed00083StretchPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("UniformToFill", ZZUnnamed00083StretchPropertyType);
								ZZUnnamed00083StretchProperty.SetValue(ZZUnnamed00083, ZZUnnamed00083StretchPropertyValue, null);
							} else {
								object ZZUnnamed00083StretchPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("UniformToFill", ZZUnnamed00083StretchPropertyType);
								ZZUnnamed00083StretchProperty.SetValue(ZZUnnamed00083, ZZUnnamed00083StretchPropertyValue, null);
							}
						} else {
							X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Stretch' property for instance 'ZZUnnamed00083' to assign value 'UniformToFill'. This might cause subsequent errors. Continue anyway.");
						}
					} catch (System.Exception datacontextassignex) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00083'! {0}", datacontextassignex.Message);
					}
				}
			}
			if ((ZZUnnamed00083 != null)) {
				// BackgroundControl is created only when the Viewbox exists, and is attached
				// through the same cascade with the Viewbox as parent.
				ZZUnnamed00084 = new AlienSokoban.Controls.BackgroundControl();
				if (ZZUnnamed00084 != null) {
					if ((RibbonExtension.IsRibbon(ZZUnnamed00083) && RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(ZZUnnamed00084))) {
						if (((RibbonExtension.RibbonApplicationMenu(ZZUnnamed00083) != null) && (RibbonExtension.RibbonApplicationMenu(ZZUnnamed00083).CommandPanel != null) && ZZUnnamed00084.IsFrameworkElement())) {
							System.Windows.FrameworkElementExtension.ToIAddChild(RibbonExtension.RibbonApplicationMenu(ZZUnnamed00083)).AddChild(ZZUnnamed00084.ToFrameworkElement());
						}
					} else if (((RibbonSplitButtonExtension.IsRibbonSplitButton(ZZUnnamed00083) && RibbonMenuItemExtension.IsRibbonMenuItem(ZZUnnamed00084)))) {
						if (((RibbonSplitButtonExtension.RibbonSplitButtonMenu(ZZUnnamed00083) != null) && ZZUnnamed00084.IsFrameworkElement())) {
							System.Windows.FrameworkElementExtension.ToIAddChild(RibbonSplitButtonExtension.RibbonSplitButtonMenu(ZZUnnamed00083)).AddChild(ZZUnnamed00084.ToFrameworkElement());
						}
					} else if ((ZZUnnamed00083.IsPanel() == true)) {
						System.Reflection.PropertyInfo ZZUnnamed00084ChildrenProperty = ZZUnnamed00083.GetType().GetProperty("Children");
						if ((ZZUnnamed00084ChildrenProperty != null && ZZUnnamed00084.IsUIElement())) {
							System.Windows.Controls.UIElementCollection ZZUnnamed00084ChildrenValue = ZZUnnamed00084ChildrenProperty.GetValue(ZZUnnamed00083, null) as System.Windows.Controls.UIElementCollection;
							if (ZZUnnamed00084ChildrenValue != null) {
								ZZUnnamed00084ChildrenValue.Add(ZZUnnamed00084.ToUIElement());
							}
						}
					} else if (ZZUnnamed00083.IsItemsControl()) {
						if (ZZUnnamed00084.IsFrameworkElement()) {
							System.Windows.FrameworkElementExtension.ToIAddChild(ZZUnnamed00083).AddChild(ZZUnnamed00084.ToFrameworkElement());
						}
					} else if (ZZUnnamed00083.IsContentControl()) {
						System.Reflection.PropertyInfo ZZUnnamed00084ContentProperty = ZZUnnamed00083.GetType().GetProperty("Content");
						if (ZZUnnamed00084ContentProperty != null) {
							ZZUnnamed00084ContentProperty.SetValue(ZZUnnamed00083, ZZUnnamed00084, null);
						}
					} else if ((ZZUnnamed00083.ImplementsIAddChild() && ZZUnnamed00084.IsFrameworkElement())) {
						System.Windows.FrameworkElementExtension.ToIAddChild(ZZUnnamed00083).AddChild(ZZUnnamed00084.ToFrameworkElement());
					}
					System.Reflection.PropertyInfo ZZUnnamed00084NameProperty = ZZUnnamed00084.GetType().GetProperty("Name");
					if (ZZUnnamed00084NameProperty != null) {
						ZZUnnamed00084NameProperty.SetValue(ZZUnnamed00084, "ZZUnnamed00084", null);
					} else if (ZZUnnamed00084.IsFrameworkElement()) {
						X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ZZUnnamed00084'. Continue anyway.");
					}
					try {
						System.Reflection.PropertyInfo ZZUnnamed00084OpacityProperty = ZZUnnamed00084.GetType().GetProperty("Opacity");
						if (ZZUnnamed00084OpacityProperty != null) {
							System.Type ZZUnnamed00084OpacityPropertyType = ZZUnnamed00084OpacityProperty.PropertyType;
							TypeConverter ZZUnnamed00084OpacityConverter = TypeDescriptor.GetConverter(ZZUnnamed00084OpacityPropertyType);
							if ((ZZUnnamed00084OpacityConverter != null) && (ZZUnnamed00084OpacityConverter.CanConvertFrom(typeof(System.String)))) {
								// ".1" is converted to the double 0.1, so the background control
								// is drawn at 10% opacity.
								object ZZUnnamed00084OpacityPropertyValue = ZZUnnamed00084OpacityConverter.ConvertFrom(".1");
								ZZUnnamed00084OpacityProperty.SetValue(ZZUnnamed00084, ZZUnnamed00084OpacityPropertyValue, null);
							} else if (!(ZZUnnamed00084OpacityPropertyType.IsValueType)) {
								object ZZUnnamed00084OpacityPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType(".1", ZZUnnamed00084OpacityPropertyType);
								ZZUnnamed00084OpacityProperty.SetValue(ZZUnnamed00084, ZZUnnamed00084OpacityPropertyValue, null);
							} else {
								object ZZUnnamed00084OpacityPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType(".1", ZZUnnamed00084OpacityPropertyType);
								ZZUnnamed00084OpacityProperty.SetValue(ZZUnnamed00084, ZZUnnamed00084OpacityPropertyValue, null);
							}
						} else {
							X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Opacity' property for instance 'ZZUnnamed00084' to assign value '.1'. This might cause subsequent errors. Continue anyway.");
						}
					} catch (System.Exception datacontextassignex) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'ZZUnnamed00084'! {0}", datacontextassignex.Message);
					}
				}
			}
			if ((TransparentBackgroundEnabler != null)) {
				// Dock panel is created only when the outer grid exists, and is added after the
				// Viewbox, so it comes second among the grid's children.
				dockpanelMain = new System.Windows.Controls.DockPanel();
				if (dockpanelMain != null) {
					if ((RibbonExtension.IsRibbon(TransparentBackgroundEnabler) && RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(dockpanelMain))) {
						if (((RibbonExtension.RibbonApplicationMenu(TransparentBackgroundEnabler) != null) && (RibbonExtension.RibbonApplicationMenu(TransparentBackgroundEnabler).CommandPanel != null) && dockpanelMain.IsFrameworkElement())) {
							System.Windows.FrameworkElementExtension.ToIAddChild(RibbonExtension.RibbonApplicationMenu(TransparentBackgroundEnabler)).AddChild(dockpanelMain.ToFrameworkElement());
						}
					} else if (((RibbonSplitButtonExtension.IsRibbonSplitButton(TransparentBackgroundEnabler) && RibbonMenuItemExtension.IsRibbonMenuItem(dockpanelMain)))) {
						if (((RibbonSplitButtonExtension.RibbonSplitButtonMenu(TransparentBackgroundEnabler) != null) && dockpanelMain.IsFrameworkElement())) {
							System.Windows.FrameworkElementExtension.ToIAddChild(RibbonSplitButtonExtension.RibbonSplitButtonMenu(TransparentBackgroundEnabler)).AddChild(dockpanelMain.ToFrameworkElement());
						}
					} else if ((TransparentBackgroundEnabler.IsPanel() == true)) {
						System.Reflection.PropertyInfo dockpanelMainChildrenProperty = TransparentBackgroundEnabler.GetType().GetProperty("Children");
						if ((dockpanelMainChildrenProperty != null && dockpanelMain.IsUIElement())) {
							System.Windows.Controls.UIElementCollection dockpanelMainChildrenValue = dockpanelMainChildrenProperty.GetValue(TransparentBackgroundEnabler, null) as System.Windows.Controls.UIElementCollection;
							if (dockpanelMainChildrenValue != null) {
								dockpanelMainChildrenValue.Add(dockpanelMain.ToUIElement());
							}
						}
					} else if (TransparentBackgroundEnabler.IsItemsControl()) {
						if (dockpanelMain.IsFrameworkElement()) {
							System.Windows.FrameworkElementExtension.ToIAddChild(TransparentBackgroundEnabler).AddChild(dockpanelMain.ToFrameworkElement());
						}
					} else if (TransparentBackgroundEnabler.IsContentControl()) {
						System.Reflection.PropertyInfo dockpanelMainContentProperty = TransparentBackgroundEnabler.GetType().GetProperty("Content");
						if (dockpanelMainContentProperty != null) {
							dockpanelMainContentProperty.SetValue(TransparentBackgroundEnabler, dockpanelMain, null);
						}
					} else if ((TransparentBackgroundEnabler.ImplementsIAddChild() && dockpanelMain.IsFrameworkElement())) {
						System.Windows.FrameworkElementExtension.ToIAddChild(TransparentBackgroundEnabler).AddChild(dockpanelMain.ToFrameworkElement());
					}
					// Name "dockpanelMain" matches the public field, so code that searches by name
					// and code that uses the field reach the same panel.
					System.Reflection.PropertyInfo dockpanelMainNameProperty = dockpanelMain.GetType().GetProperty("Name");
					if (dockpanelMainNameProperty != null) {
						dockpanelMainNameProperty.SetValue(dockpanelMain, "dockpanelMain", null);
					} else if (dockpanelMain.IsFrameworkElement()) {
						X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'dockpanelMain'. Continue anyway.");
					}
					try {
						System.Reflection.PropertyInfo dockpanelMainMarginProperty = dockpanelMain.GetType().GetProperty("Margin");
						if (dockpanelMainMarginProperty != null) {
							System.Type dockpanelMainMarginPropertyType = dockpanelMainMarginProperty.PropertyType;
							TypeConverter dockpanelMainMarginConverter = TypeDescriptor.GetConverter(dockpanelMainMarginPropertyType);
							if ((dockpanelMainMarginConverter != null) && (dockpanelMainMarginConverter.CanConvertFrom(typeof(System.String)))) {
								// "8,8,12,12" gives 8 on the left and top and 12 on the right and
								// bottom, leaving the dock panel 20 units narrower and 20 units
								// shorter than the space the outer grid gives it.
								object dockpanelMainMarginPropertyValue = dockpanelMainMarginConverter.ConvertFrom("8,8,12,12");
								dockpanelMainMarginProperty.SetValue(dockpanelMain, dockpanelMainMarginPropertyValue, null);
							} else if (!(dockpanelMainMarginPropertyType.IsValueType)) {
								object dockpanelMainMarginPropertyValue = XrwXAML.XamlRuntimeConverter.ToObjectType("8,8,12,12", dockpanelMainMarginPropertyType);
								dockpanelMainMarginProperty.SetValue(dockpanelMain, dockpanelMainMarginPropertyValue, null);
							} else {
								object dockpanelMainMarginPropertyValue = XrwXAML.XamlRuntimeConverter.ToValueType("8,8,12,12", dockpanelMainMarginPropertyType);
								dockpanelMainMarginProperty.SetValue(dockpanelMain, dockpanelMainMarginPropertyValue, null);
							}
						} else {
							X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Margin' property for instance 'dockpanelMain' to assign value '8,8,12,12'. This might cause subsequent errors. Continue anyway.");
						}
					} catch (System.Exception datacontextassignex) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'dockpanelMain'! {0}", datacontextassignex.Message);
					}
				}
			}
			if ((dockpanelMain != null)) {
				// grid_Main is created only when dockpanelMain exists, and becomes the dock
				// panel's child through the same cascade.
				grid_Main = new System.Windows.Controls.Grid();
				if (grid_Main != null) {
					if ((RibbonExtension.IsRibbon(dockpanelMain) && RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(grid_Main))) {
						if (((RibbonExtension.RibbonApplicationMenu(dockpanelMain) != null) && (RibbonExtension.RibbonApplicationMenu(dockpanelMain).CommandPanel != null) && grid_Main.IsFrameworkElement())) {
							System.Windows.FrameworkElementExtension.ToIAddChild(RibbonExtension.RibbonApplicationMenu(dockpanelMain)).AddChild(grid_Main.ToFrameworkElement());
						}
					} else if (((RibbonSplitButtonExtension.IsRibbonSplitButton(dockpanelMain) && RibbonMenuItemExtension.IsRibbonMenuItem(grid_Main)))) {
						if (((RibbonSplitButtonExtension.RibbonSplitButtonMenu(dockpanelMain) != null) && grid_Main.IsFrameworkElement())) {
							System.Windows.FrameworkElementExtension.ToIAddChild(RibbonSplitButtonExtension.RibbonSplitButtonMenu(dockpanelMain)).AddChild(grid_Main.ToFrameworkElement());
						}
					} else if ((dockpanelMain.IsPanel() == true)) {
						System.Reflection.PropertyInfo grid_MainChildrenProperty = dockpanelMain.GetType().GetProperty("Children");
						if ((grid_MainChildrenProperty != null && grid_Main.IsUIElement())) {
							System.Windows.Controls.UIElementCollection grid_MainChildrenValue = grid_MainChildrenProperty.GetValue(dockpanelMain, null) as System.Windows.Controls.UIElementCollection;
							if (grid_MainChildrenValue != null) {
								grid_MainChildrenValue.Add(grid_Main.ToUIElement());
							}
						}
					} else if (dockpanelMain.IsItemsControl()) {
						if (grid_Main.IsFrameworkElement()) {
							System.Windows.FrameworkElementExtension.ToIAddChild(dockpanelMain).AddChild(grid_Main.ToFrameworkElement());
						}
					} else if (dockpanelMain.IsContentControl()) {
						System.Reflection.PropertyInfo grid_MainContentProperty = dockpanelMain.GetType().GetProperty("Content");
						if (grid_MainContentProperty != null) {
							grid_MainContentProperty.SetValue(dockpanelMain, grid_Main, null);
						}
					} else if ((dockpanelMain.ImplementsIAddChild() && grid_Main.IsFrameworkElement())) {
						System.Windows.FrameworkElementExtension.ToIAddChild(dockpanelMain).AddChild(grid_Main.ToFrameworkElement());
					}
					System.Reflection.PropertyInfo grid_MainNameProperty = grid_Main.GetType().GetProperty("Name");
					if (grid_MainNameProperty != null) {
						grid_MainNameProperty.SetValue(grid_Main, "grid_Main", null);
					} else if (grid_Main.IsFrameworkElement()) {
						X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'grid_Main'. Continue anyway.");
					}
				}
			}
			if ((grid_Main != null)) {
				// The four AddRow calls use grid-length strings: the plain numbers 100, 50 and 5,
				// then "*", the star form that takes whatever height is left. Each call is guarded
				// by its own null test on grid_Main.
				grid_Main.AddRow("100");
			}
			if ((grid_Main != null)) {
				grid_Main.AddRow("50");
			}
			if ((grid_Main != null)) {
				grid_Main.AddRow("5");
			}
			if ((grid_Main != null)) {
				// The "*" row is the last call, so any row index that relies on the call order
				// finds the star row after the three numbered ones.
				grid_Main.AddRow("*");
			}
#endregion //XAML Preprocessor
        }

        /// <summary>
        /// Explicit implementation of XrwXAML.IView.DataContext that reads and writes the base
        /// window's DataContext, so code holding the window as an IView sees the same data context
        /// as code using the window directly.
        /// </summary>
        object XrwXAML.IView.DataContext
        {
            get
            {
                return base.DataContext;
            }
            set
            {
                base.DataContext = value;
            }
        }
    }
}
