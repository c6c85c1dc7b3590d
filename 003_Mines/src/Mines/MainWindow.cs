/*
 * Registers smiley, mine and cell-state vector images as window resources, built from path-data
 * strings, then runs the remaining initialization parts in order.
 */
using XrwXAML;

using X11;

namespace Mines
{
	public partial class MainWindow : XrwXAML.Window, System.Windows.Markup.IComponentConnector, IView {
		public void InitializeComponent()
		{
		   this.Resources.Add("SmilyGood", new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 50,0 L 50,50 L 0,50 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#DDDDDD")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 50,0 L 50,2 L 2,2 L 2,50 L 0,50 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#EEEEEE")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 50,0 L 48,2 L 48,48 L 2,48 L 0,50 L 50,50 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#AAAAAA")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 25,7.5 C 34.5,7.5 42.5,16 42.5,25 C 42.5,34.5 34.5,42.5 25,42.5 C 16,42.5 7.5,34.5 7.5,25 C 7.5,16 16,7.5 25,7.5 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#AAAA00")
				, Pen = new System.Windows.Media.Pen {
					LineJoin = (System.Windows.Media.PenLineJoin) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin)).ConvertFrom("Round"),
					Brush = new System.Windows.Media.SolidColorBrush ((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#666666")),
					Thickness = 1
				}
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 20,20 L 22,22 L 20,24 L 18,22 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#444444")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 30,20 L 32,22 L 30,24 L 28,22 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#444444")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 15,30 L 22,35 L 28,35 L 35,30 L 28,34 L 22,34 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#444444")
				}
		          }
		      }
		   });
		   this.Resources.Add("SmilyBad", new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 50,0 L 50,50 L 0,50 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#DDDDDD")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 50,0 L 50,2 L 2,2 L 2,50 L 0,50 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#EEEEEE")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 50,0 L 48,2 L 48,48 L 2,48 L 0,50 L 50,50 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#AAAAAA")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 25,7.5 C 34.5,7.5 42.5,16 42.5,25 C 42.5,34.5 34.5,42.5 25,42.5 C 16,42.5 7.5,34.5 7.5,25 C 7.5,16 16,7.5 25,7.5 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#AAAA00")
				, Pen = new System.Windows.Media.Pen {
					LineJoin = (System.Windows.Media.PenLineJoin) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin)).ConvertFrom("Round"),
					Brush = new System.Windows.Media.SolidColorBrush ((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#666666")),
					Thickness = 1
				}
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 18,20 L 22,24 L 23,23 L 18,19 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#444444")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 18,23 L 22,19 L 23,20 L 19,24 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#444444")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 28,20 L 32,24 L 33,23 L 29,19 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#444444")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 28,23 L 32,19 L 33,20 L 29,24 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#444444")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 15,35 L 22,30 L 28,30 L 35,35 L 28,31 L 22,31 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#444444")
				}
		          }
		      }
		   });
		   this.Resources.Add(MarkedMine, new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#CCCCCC")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 50,15 C 68,15 85,32 85,50 C 85,69 69,85 50,85 C 32,85 15,69 15,50 C 15,32 32,15 50,15 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#888888")
				, Pen = new System.Windows.Media.Pen {
					LineJoin = (System.Windows.Media.PenLineJoin) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin)).ConvertFrom("Round"),
					Brush = new System.Windows.Media.SolidColorBrush ((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#666666")),
					Thickness = 1
				}
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 40,25 C 49,25 55,31 55,40 C 55,49 49,55 40,55 C 31,55 25,49 25,40 C 25,31 31,25 40,25 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#AAAAAA")
				, Pen = new System.Windows.Media.Pen {
					LineJoin = (System.Windows.Media.PenLineJoin) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin)).ConvertFrom("Round"),
					Brush = new System.Windows.Media.SolidColorBrush ((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#666666")),
					Thickness = 1
				}
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 38,30 C 40.8,30 44,33.2 44,37 C 44,40.8 40.8,44 37,44 C 33.2,44 30,40.8 30,37 C 30,33.2 33.2,30 37,30 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#CCCCCC")
				, Pen = new System.Windows.Media.Pen {
					LineJoin = (System.Windows.Media.PenLineJoin) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin)).ConvertFrom("Round"),
					Brush = new System.Windows.Media.SolidColorBrush ((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#AAAAAA")),
					Thickness = 1
				}
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 46,17 L 50,2 L 54,17 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#888888")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 83,46 L 98,50 L 83,54 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#888888")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 46,83 L 50,98 L 54,83 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#888888")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 17,46 L 2,50 L 17,54 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#888888")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 30,24 L 17,17 L 24,30 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#888888")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 70,24 L 83,17 L 76,30 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#888888")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 70,76 L 83,83 L 76,70 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#888888")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 30,76 L 17,83 L 24,70 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#888888")
				}
		          }
		      }
		   });
		   this.Resources.Add(ExplodedMine, new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#FF0000")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 50,15 C 68,15 85,32 85,50 C 85,69 69,85 50,85 C 32,85 15,69 15,50 C 15,32 32,15 50,15 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#000000")
				, Pen = new System.Windows.Media.Pen {
					LineJoin = (System.Windows.Media.PenLineJoin) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin)).ConvertFrom("Round"),
					Brush = new System.Windows.Media.SolidColorBrush ((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#666666")),
					Thickness = 1
				}
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 40,25 C 49,25 55,31 55,40 C 55,49 49,55 40,55 C 31,55 25,49 25,40 C 25,31 31,25 40,25 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#888888")
				, Pen = new System.Windows.Media.Pen {
					LineJoin = (System.Windows.Media.PenLineJoin) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin)).ConvertFrom("Round"),
					Brush = new System.Windows.Media.SolidColorBrush ((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#666666")),
					Thickness = 1
				}
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 38,30 C 40.8,30 44,33.2 44,37 C 44,40.8 40.8,44 37,44 C 33.2,44 30,40.8 30,37 C 30,33.2 33.2,30 37,30 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#EEEEEE")
				, Pen = new System.Windows.Media.Pen {
					LineJoin = (System.Windows.Media.PenLineJoin) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.PenLineJoin)).ConvertFrom("Round"),
					Brush = new System.Windows.Media.SolidColorBrush ((System.Windows.Media.Color) System.Windows.Media.ColorConverter.ConvertFromString("#AAAAAA")),
					Thickness = 1
				}
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 46,17 L 50,2 L 54,17 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#000000")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 83,46 L 98,50 L 83,54 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#000000")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 46,83 L 50,98 L 54,83 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#000000")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 17,46 L 2,50 L 17,54 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#000000")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 30,24 L 17,17 L 24,30 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#000000")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 70,24 L 83,17 L 76,30 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#000000")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 70,76 L 83,83 L 76,70 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#000000")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 30,76 L 17,83 L 24,70 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#000000")
				}
		          }
		      }
		   });
		   this.Resources.Add(Untouched, new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#CCCCCC")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,4 L 4,4 L 4,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#EEEEEE")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 100,0 L 96,4 L 96,96 L 4,96 L 0,100 L 100,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#AAAAAA")
				}
		          }
		      }
		   });
		   this.Resources.Add(NoNeighbour, new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#CCCCCC")
				}
				}
		      }
		   });
		   this.Resources.Add(OneNeighbour, new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#CCCCCC")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 48,25 L 55,25 L 55,75 L 50,75 L 50,30 L 40,40 L 33,40 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#0000AA")
				}
		          }
		      }
		   });
		   this.Resources.Add(TwoNeighbour, new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#CCCCCC")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 30,25 L 68,25 L 75,32 L 75,43 L 68,50 L 35,50 L 30,55 L 30,70 L 75,70 L 75,75 L 25,75 L 25,52 L 32,45 L 65,45 L 70,40 L 70,35 L 65,30 L 30,30 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#00AA00")
				}
		          }
		      }
		   });
		   this.Resources.Add(ThreeNeighbour, new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#CCCCCC")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 30,25 L 68,25 L 75,32 L 75,43 L 67,50 L 75,57 L 75,68 L 65,75 L 30,75 L 30,70 L 65,70 L 70,65 L 70,60 L 58,50 L 70,40 L 70,35 L 65,30 L 30,30 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#AA0000")
				}
		          }
		      }
		   });
		   this.Resources.Add(FourNeighbour, new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#CCCCCC")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 40,25 L 25,50 L 50,50 L 50,75 L 55,75 L 55,50 L 75,50 L 75,45 L 55,45 L 55,35 L 50,35 L 50,45 L 33,45 L 47,25 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#009999")
				}
		          }
		      }
		   });
		   this.Resources.Add(FifeNeighbour, new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#CCCCCC")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 25,25 L 25,43 L 32,50 L 65,50 L 70,55 L 70,65 L 65,70 L 30,70 L 30,75 L 68,75 L 75,63 L 75,52 L 68,45 L 35,45 L 30,40 L 30,30 L 75,30 L 75,25 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#990099")
				}
		          }
		      }
		   });
		   this.Resources.Add(SixNeighbour, new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#CCCCCC")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 33,25 L 25,33 L 25,55 L 30,55 L 35,50 L 65,50 L 70,55 L 70,65 L 65,70 L 35,70 L 30,65 L 30,55 L 25,55 L 25,67 L 32,75 L 68,75 L 75,63 L 75,52 L 68,45 L 35,45 L 30,50 L 30,35 L 35,30 L 70,30 L 70,25 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#999900")
				}
		          }
		      }
		   });
		   this.Resources.Add(SevenNeighbour, new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#CCCCCC")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 40,25 L 75,25 L 75,75 L 70,75 L 70,30 L 40,30 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#000000")
				}
		          }
		      }
		   });
		   this.Resources.Add(EightNeighbour, new System.Windows.Media.DrawingImage {
		        Drawing = new System.Windows.Media.DrawingGroup {
		          Children = {
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 0,0 L 100,0 L 100,100 L 0,100 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#CCCCCC")
				}
				,
				new System.Windows.Media.GeometryDrawing {
		            Geometry = ParsePathGeometry("M 25,33 L 33,25 L 68,25 L 75,32 L 75,45 L 70,50 L 75,55 L 75,68 L 65,75 L 33,75 L 25,68 L 25,55 L 30,50 L 25,45 L 25,35 L 30,35 L 30,43    L 35,47.5 L 65,47.5 L 65,52.5 L 35,52.5   L 30,58 L 30,65 L 35,70 L 65,70 L 70,65 L 70,58 L 65,52.5 L 65,47.5 L 70,43 L 70,35 L 65,30 L 35,30 L 30,35 L 25,35 Z"),
				Brush = (System.Windows.Media.Brush) System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#EEFFFF")
				}
		          }
		      }
		   });
		  InitializeComponentPart2();
		  InitializeComponentPart3();
		  InitializeComponentPart4();
		  InitializeComponentPart5();
		  InitializeComponentPart6();
		  InitializeComponentPart7();
		  InitializeComponentPart8();
		  InitializeComponentPart9();
		}

		private static System.Windows.Media.PathGeometry ParsePathGeometry(string pathData)
		{
		   System.Windows.Media.PathGeometry geometry = new System.Windows.Media.PathGeometry (new System.Windows.Media.PathFigure[] { new System.Windows.Media.PathFigure () });
		   System.Windows.Media.PathGeometry parsed = geometry;
		   // parsed starts as the same instance as geometry and is passed by reference; the result
		   // of TryParsePathData is not checked.
		   System.Windows.Media.PathGeometry.TryParsePathData(pathData, ref parsed);
		   return geometry;
		}
	}
}
