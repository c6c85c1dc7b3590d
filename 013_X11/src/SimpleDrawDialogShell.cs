/*
 * Builds a drawing dialog with a menu bar, a status label, two tool columns and a canvas preloaded
 * with sample figures, then runs it until it is closed. Left-column buttons add figures with
 * random geometry, colour and fill to the canvas. A release on the canvas selects at most one
 * figure under the pointer, and OnCanvasChildSelectionChanged then enables or disables the
 * right-column buttons that delete, re-fill, move or rotate selected figures. The static Run must
 * call BuildWidgetHierarchy before adding figures, because that call creates the _canvas field
 * every figure is added to. The instance Run pumps events until DefaultClose sets _done, and the
 * shared _randomizer feeds every random value.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Diagnostics;
using System.Windows.Media.Imaging;
using Xrw;
using X11;

namespace X11
{
	////////////////////////////////////////////////////////////////////////////
	//
	// Class:   SimpleDrawDialogShell
	//
	//
	// Desription:
	//
	//	Implements a simple drawing dialog.
	//	Derived from class XrwDialogShell.
	//
	////////////////////////////////////////////////////////////////////////////
	public partial class SimpleDrawDialogShell: XrwDialogShell
	{
		/// <summary>
		/// Creates the dialog, fills its canvas with fixed sample figures and blocks in the
		/// instance Run until the dialog is closed.
		/// </summary>
		public static void Run (XrwApplicationShell parent)
		{
			System.Drawing.Point dialogAssignedPosition = new System.Drawing.Point (-1, -1);
			// The 427 by 284 size is passed by reference together with the position, so the shell
			// constructor may adjust both.
			System.Drawing.Size dialogAssignedSize      = new System.Drawing.Size (427, 284);
			SimpleDrawDialogShell dialog = new SimpleDrawDialogShell (parent, ref dialogAssignedPosition, ref dialogAssignedSize, "Simple canvas drawing sample");

			// Must come before any _canvas.AddChild below, since _canvas is still null until this
			// call creates it.
			dialog.BuildWidgetHierarchy ();

			XrwRectangleFigure dialogTestNested = new XrwRectangleFigure (5, 5, 278, 227);
			dialogTestNested.StrokeColor = TColor.FromName ("#006600");
			// The bitmap is looked up next to the executing assembly, so the file must be deployed
			// beside the program for the Uri to resolve.
			var resDirNested = System.IO.Path.GetDirectoryName (System.Reflection.Assembly.GetExecutingAssembly ().Location);
			string resFileNested = resDirNested + System.IO.Path.DirectorySeparatorChar + "Bridge.bmp";
			dialogTestNested.Fill = new ImageBrush (new BitmapImage (new Uri (resFileNested)));
			// Added first, so later figures are added after this image-filled rectangle.
			dialog._canvas.AddChild (dialogTestNested);

			XrwLineFigure dialogFigure = new XrwLineFigure (new Point (10, 10), new Point (110, 110));
			dialogFigure.StrokeColor = TColor.FromName ("#444488");
			dialogFigure.StrokeThickness = 3;
			dialog._canvas.AddChild (dialogFigure);

			XrwLineFigure dialogFigure2 = new XrwLineFigure (new Point (210, 10), new Point (110, 110));
			dialogFigure2.StrokeColor = TColor.FromName ("#666622");
			dialogFigure2.StrokeThickness = 3;
			dialog._canvas.AddChild (dialogFigure2);

			// The arc gets a centre of (110,110), radii of 50 by 50 and the two angle values 45
			// and 315.
			XrwArcFigure dialogFigure3 = new XrwArcFigure (new Point (110, 110), new Vector (50, 50), 45, 315);
			dialogFigure3.StrokeColor = TColor.FromName ("#660000");
			dialogFigure3.Fill = new SolidColorBrush ((Color)ColorConverter.ConvertFromString ("#888822"));
			dialog._canvas.AddChild (dialogFigure3);

			// This arc overload takes a bounding Rect instead of a centre and radii; its angle
			// arguments are 0 and 3.141592.
			XrwArcFigure dialogFigure4 = new XrwArcFigure (new Rect (90, 90, 40, 40), 0, 3.141592);
			dialogFigure4.StrokeColor = TColor.FromName ("#882222");
			dialogFigure4.Fill = new SolidColorBrush ((Color)ColorConverter.ConvertFromString ("#AAAA44"));
			dialog._canvas.AddChild (dialogFigure4);

			// A path-figure collection holds one contour, which holds one arc segment; the whole
			// is stroked and filled as one figure.
			XrwPathFigureCollection dialogFigure5 = new XrwPathFigureCollection ();
			dialogFigure5.StrokeColor = TColor.FromName ("#AA4444");
			dialogFigure5.Fill = new SolidColorBrush ((Color)ColorConverter.ConvertFromString ("#CCCC66"));
			X11PathFigure dialogFigure5Contour = new X11PathFigure ();
			dialogFigure5.Figures.Add (dialogFigure5Contour);
			X11PathSegment dialogFigure5Contour1 = new X11ArcPathSegment (87, 87, 46, 46, 0, 180);
			dialogFigure5Contour.Segments.Add (dialogFigure5Contour1);
			// IntendedBounds is taken from the geometry only after the segment has been added, so
			// the bounds cover the arc; set earlier it would reflect an empty contour.
			dialogFigure5.IntendedBounds = dialogFigure5.DefiningGeometry.Bounds;
			dialog._canvas.AddChild (dialogFigure5);

			XrwEllipseFigure dialogFigure6 = new XrwEllipseFigure (110, 110, 70, 30);
			dialogFigure6.StrokeColor = TColor.FromName ("#222288");
			dialog._canvas.AddChild (dialogFigure6);

			XrwRectangleFigure dialogFigure7 = new XrwRectangleFigure (40, 10, 140, 60, 24, 8);
			dialogFigure7.StrokeColor = TColor.FromName ("#228822");
			// A hatch ImageBrush is built from a hatch type and a colour, unlike the bitmap-backed
			// ImageBrush above; Re-Fill and the rotate handlers tell the two apart by Fill.Type.
			dialogFigure7.Fill = new ImageBrush (X11BrushInfo.HatchType.DiagonalGridHatch, Color.FromTColor (TColor.FromName ("#66CC66")));
			dialog._canvas.AddChild (dialogFigure7);

			XrwRectangleFigure dialogFigure8 = new XrwRectangleFigure (50, 20, 120, 40);
			dialogFigure8.StrokeColor = TColor.FromName ("#006600");
			dialogFigure8.Fill = new SolidColorBrush ((Color)ColorConverter.ConvertFromString ("#44AA44"));
			dialog._canvas.AddChild (dialogFigure8);

			XrwRectangleFigure dialogFigure9 = new XrwRectangleFigure (50, 170, 48, 48);
			dialogFigure9.StrokeColor = TColor.FromName ("#006600");
			var resDir = System.IO.Path.GetDirectoryName (System.Reflection.Assembly.GetExecutingAssembly ().Location);
			string resFile = resDir + System.IO.Path.DirectorySeparatorChar + "XrwIcon48.bmp";
			// Same bitmap lookup as the first rectangle, using the icon file.
			dialogFigure9.Fill = new ImageBrush (new BitmapImage (new Uri (resFile)));
			dialog._canvas.AddChild (dialogFigure9);

			// Shows the shell and loops on events; control returns here only after DefaultClose
			// has set _done.
			dialog.Run ();
		}

		/// <summary>
		/// Docks a menu bar at the top, a status label at the bottom, tool columns left and right,
		/// and the canvas as the FILL child added last. The tool-button handlers refer to _canvas,
		/// which is assigned only at the end of this method; that works because each lambda reads
		/// the field when clicked, not when created.
		/// </summary>
		private void BuildWidgetHierarchy ()
		{
			XrwDockPanel dockPanel = XrwDockPanel.NewDockPanelGadget (this);
			AddChild (dockPanel);
			_boxMenu = XrwBox.NewHBoxGadget (dockPanel);
			dockPanel.AddChild (_boxMenu);
			dockPanel.SetChildConstraints (_boxMenu, XrwDockPanel.Docking.TOP);
			// The markup label underlines and bolds the first letter of the menu title.
			_menuFile = XrwMenuButton.NewMenuButtonWidget (_boxMenu, "<markup><b><u>D</u></b>ialog<markup>", null, false, null, false);
			_menuFile.FrameType = TFrameType.None;
			_menuFile.ExpandToAvailableHeight = true;
			_boxMenu.AddChild (_menuFile);
			XrwSme smeClose = XrwSme.NewSmeGadget (_menuFile.Menu, "Close");
			_menuFile.Menu.AddChild (smeClose);
			// Choosing Close runs DefaultClose, which sets _done and so ends the event loop in
			// Run.
			smeClose.ButtonRelease += (XrwRectObj source, XrwButtonEvent e) => { this.DefaultClose (); };
			// Gives the whole menu bar the menu button's background so the box and button look the
			// same.
			_boxMenu.BackgroundBrush = _menuFile.BackgroundBrush;

			_lblStatus = XrwLabel.NewLabelGadget (dockPanel, "Ready.");
			// A horizontal alignment of 0 left-aligns the status text.
			_lblStatus.HorzTextAlign = 0f;
			_lblStatus.ExpandToAvailableWidth = true;
			dockPanel.AddChild (_lblStatus);
			dockPanel.SetChildConstraints (_lblStatus, XrwDockPanel.Docking.BOTTOM);

			_boxLeftTools = XrwBox.NewVBoxGadget (dockPanel);
			_boxLeftTools.ExpandToAvailableHeight = true;
			dockPanel.AddChild (_boxLeftTools);
			dockPanel.SetChildConstraints (_boxLeftTools, XrwDockPanel.Docking.LEFT);
			if (_boxLeftTools != null)
			{
				XrwCommand cmdLine = XrwCommand.NewCommandWidget (_boxLeftTools, "Line");
				cmdLine.ExpandToMaxSiblingWidth = true;
				_boxLeftTools.AddChild (cmdLine);
				// Each add handler draws from the shared _randomizer, adds the figure and calls
				// InvokeRedraw so it appears without waiting for an expose.
				cmdLine.Clicked += (XrwRectObj source) => {
					Random rndGen = _randomizer;
					// Random.Next excludes its upper bound, so the start x is 10 to 99, the end x
					// 110 to 209 and both y values 10 to 209.
					XrwLineFigure newObject = new XrwLineFigure (new Point (rndGen.Next (10, 100), rndGen.Next (10, 210)), new Point (rndGen.Next (110, 210), rndGen.Next (10, 210)));
					newObject.StrokeColor = TColor.FromName (RandomColor ().ToString ());
					// Next(1, 5) yields a thickness of 1 to 4.
					newObject.StrokeThickness = rndGen.Next (1, 5);
					_canvas.AddChild (newObject);
					_canvas.InvokeRedraw (_canvas.AsXrwICompositeChildWrapper);
				};

				XrwCommand cmdArc = XrwCommand.NewCommandWidget (_boxLeftTools, "Arc");
				cmdArc.ExpandToMaxSiblingWidth = true;
				_boxLeftTools.AddChild (cmdArc);
				cmdArc.Clicked += (XrwRectObj source) => {
					Random rndGen = _randomizer;
					// The centre is 60 to 159 on each axis, the radii 10 to 49, the first angle
					// value 10 to 169 and the second 190 to 349.
					XrwArcFigure newObject = new XrwArcFigure (new Point (rndGen.Next (60, 160), rndGen.Next (60, 160)), new Vector (rndGen.Next (10, 50), rndGen.Next (10, 50)), rndGen.Next (10, 170), rndGen.Next (190, 350));
					newObject.StrokeColor = TColor.FromName (RandomColor ().ToString ());
					newObject.StrokeThickness = rndGen.Next (1, 5);
					newObject.Fill = RandomBrush ();
					_canvas.AddChild (newObject);
					_canvas.InvokeRedraw (_canvas.AsXrwICompositeChildWrapper);
				};

				XrwCommand cmdRect = XrwCommand.NewCommandWidget (_boxLeftTools, "Rect");
				cmdRect.ExpandToMaxSiblingWidth = true;
				_boxLeftTools.AddChild (cmdRect);
				cmdRect.Clicked += (XrwRectObj source) => {
					Random rndGen = _randomizer;
					// The first two arguments are each 10 to 99, the last two each 10 to 109.
					XrwRectangleFigure newObject = new XrwRectangleFigure (rndGen.Next (10, 100), rndGen.Next (10, 100), rndGen.Next (10, 110), rndGen.Next (10, 110));
					newObject.StrokeColor = TColor.FromName (RandomColor ().ToString ());
					newObject.StrokeThickness = rndGen.Next (1, 5);
					newObject.Fill = RandomBrush ();
					_canvas.AddChild (newObject);
					_canvas.InvokeRedraw (_canvas.AsXrwICompositeChildWrapper);
				};

				XrwCommand cmdRoundedRect = XrwCommand.NewCommandWidget (_boxLeftTools, "rounded\nRect");
				cmdRoundedRect.ExpandToMaxSiblingWidth = true;
				_boxLeftTools.AddChild (cmdRoundedRect);
				cmdRoundedRect.Clicked += (XrwRectObj source) => {
					Random rndGen = _randomizer;
					XrwRectangleFigure newObject = new XrwRectangleFigure (rndGen.Next (10, 100), rndGen.Next (10, 100), rndGen.Next (10, 110), rndGen.Next (10, 110));
					// The corner radius ranges from 0 up to a third of the shorter side; for width
					// 90 and height 60 it lies between 0 and 20. Both radii are equal, so corners
					// are circular.
					newObject.RadiusX = Math.Min (newObject.Width, newObject.Height) / 3 * rndGen.NextDouble ();
					newObject.RadiusY = newObject.RadiusX;
					newObject.StrokeColor = TColor.FromName (RandomColor ().ToString ());
					newObject.StrokeThickness = rndGen.Next (1, 5);
					newObject.Fill = RandomBrush ();
					_canvas.AddChild (newObject);
					_canvas.InvokeRedraw (_canvas.AsXrwICompositeChildWrapper);
				};

				XrwCommand cmdEllipse = XrwCommand.NewCommandWidget (_boxLeftTools, "Ellipse");
				cmdEllipse.ExpandToMaxSiblingWidth = true;
				_boxLeftTools.AddChild (cmdEllipse);
				cmdEllipse.Clicked += (XrwRectObj source) => {
					Random rndGen = _randomizer;
					// The first two arguments are each 60 to 109, the last two each 10 to 109.
					XrwEllipseFigure newObject = new XrwEllipseFigure (rndGen.Next (60, 110), rndGen.Next (60, 110), rndGen.Next (10, 110), rndGen.Next (10, 110));
					newObject.StrokeColor = TColor.FromName (RandomColor ().ToString ());
					newObject.StrokeThickness = rndGen.Next (1, 5);
					newObject.Fill = RandomBrush ();
					_canvas.AddChild (newObject);
					_canvas.InvokeRedraw (_canvas.AsXrwICompositeChildWrapper);
				};

				XrwCommand cmdPolyline = XrwCommand.NewCommandWidget (_boxLeftTools, "Polyline");
				cmdPolyline.ExpandToMaxSiblingWidth = true;
				_boxLeftTools.AddChild (cmdPolyline);
				cmdPolyline.Clicked += (XrwRectObj source) => {
					Random rndGen = _randomizer;
					// points is 3 to 11, and the figure gets exactly that many vertices: one
					// move-to plus points-1 line-tos.
					int points = rndGen.Next (3, 12);
					XrwPathFigureCollection newObject = new XrwPathFigureCollection ();
					X11PathFigure contour = new X11PathFigure ();
					newObject.Figures.Add (contour);
					// With points = 3 the loop runs for i = 0 and 1: i = 0 adds the move-to and
					// one line-to, i = 1 adds a second line-to, giving three vertices.
					for (int i = 0; i < points - 1; ++i)
					{
						// Only the first pass sets Start and emits the move-to, so every later
						// pass only extends the contour with a line-to.
						if (i == 0)
						{
							contour.Start = new Point (rndGen.Next (10, 210), rndGen.Next (10, 210));
							contour.Segments.Add (new X11MoveToPathSegment (contour.Start.X, contour.Start.Y));
						}
						contour.Segments.Add (new X11LineToPathSegment (rndGen.Next (10, 210), rndGen.Next (10, 210)));
					}
					newObject.StrokeColor = TColor.FromName (RandomColor ().ToString ());
					newObject.StrokeThickness = rndGen.Next (1, 5);
					// A polyline gets no Fill, so Re-Fill is never enabled for it; bounds are read
					// only after all segments exist.
					newObject.IntendedBounds = newObject.DefiningGeometry.Bounds;
					_canvas.AddChild (newObject);
					_canvas.InvokeRedraw (_canvas.AsXrwICompositeChildWrapper);
				};

				XrwCommand cmdPolygon = XrwCommand.NewCommandWidget (_boxLeftTools, "Polygon");
				cmdPolygon.ExpandToMaxSiblingWidth = true;
				_boxLeftTools.AddChild (cmdPolygon);
				cmdPolygon.Clicked += (XrwRectObj source) => {
					Random rndGen = _randomizer;
					// The polygon has 3 to 7 vertices, built as in the polyline handler.
					int points = rndGen.Next (3, 8);
					XrwPathFigureCollection newObject = new XrwPathFigureCollection ();
					X11PathFigure contour = new X11PathFigure ();
					newObject.Figures.Add (contour);
					for (int i = 0; i < points - 1; ++i)
					{
						if (i == 0)
						{
							contour.Start = new Point (rndGen.Next (10, 210), rndGen.Next (10, 210));
							contour.Segments.Add (new X11MoveToPathSegment (contour.Start.X, contour.Start.Y));
						}
						contour.Segments.Add (new X11LineToPathSegment (rndGen.Next (10, 210), rndGen.Next (10, 210)));
					}
					// An extra line back to Start closes the outline, so the fill region is
					// bounded and the shape differs from a polyline.
					contour.Segments.Add (new X11LineToPathSegment (contour.Start.X, contour.Start.Y));
					newObject.StrokeColor = TColor.FromName (RandomColor ().ToString ());
					newObject.StrokeThickness = rndGen.Next (1, 5);
					newObject.Fill = RandomBrush ();
					newObject.IntendedBounds = newObject.DefiningGeometry.Bounds;
					_canvas.AddChild (newObject);
					_canvas.InvokeRedraw (_canvas.AsXrwICompositeChildWrapper);
				};
			}

			_boxRightTools = XrwBox.NewVBoxGadget (dockPanel);
			_boxRightTools.ExpandToAvailableHeight = true;
			dockPanel.AddChild (_boxRightTools);
			dockPanel.SetChildConstraints (_boxRightTools, XrwDockPanel.Docking.RIGHT);
			if (_boxRightTools != null)
			{
				_cmdDelete = XrwCommand.NewCommandWidget (_boxRightTools, "Delete");
				_cmdDelete.ExpandToMaxSiblingWidth = true;
				// All right-column buttons start insensitive; OnCanvasChildSelectionChanged
				// enables them once a figure is selected.
				_cmdDelete.Sensitive = false;
				_boxRightTools.AddChild (_cmdDelete);
				_cmdDelete.Clicked += (XrwRectObj source) => {
					bool isDeletedAny = false;
					// Scans from the last child to the first and removes only the first selected
					// figure it meets, because of the break; with several selected, each click
					// deletes one.
					for (int i = _canvas.Children.Count - 1; i >= 0; --i)
					{
						var childWrapper = _canvas.Children [i];
						var figure = childWrapper.Unwrap () as XrwFigure;
						if (figure != null && figure.Selected)
						{
							_canvas.RemoveChild (figure);
							isDeletedAny = true;
							// The break also keeps the loop from going on after RemoveChild has
							// shifted the indices of the children.
							break;
						}
					}
					if (isDeletedAny)
					{
						// An expose event on the canvas makes it redraw without the removed
						// figure; the button states are then recomputed, since the selection may
						// now be empty.
						XrwObject.SendExposeEvent (_canvas.Surface.Display, _canvas.Surface.Drawable, _canvas.WmShell.Surface.Drawable);
						OnCanvasChildSelectionChanged ();
					}
				};

				_cmdReFill = XrwCommand.NewCommandWidget (_boxRightTools, "Re-Fill");
				_cmdReFill.ExpandToMaxSiblingWidth = true;
				_cmdReFill.Sensitive = false;
				_boxRightTools.AddChild (_cmdReFill);
				_cmdReFill.Clicked += (XrwRectObj source) => {
					bool isReFilledAny = false;
					for (int i = _canvas.Children.Count - 1; i >= 0; --i)
					{
						var childWrapper = _canvas.Children [i];
						var figure = childWrapper.Unwrap () as XrwFigure;
						// Lines are skipped because they have no area to fill.
						if (figure != null && !(figure is XrwLineFigure) && figure.Selected)
						{
							// Only solid or hatch fills are replaced; a figure with no Fill or a
							// bitmap-backed ImageBrush keeps it, and isReFilledAny stays false, so
							// no redraw follows.
							if (figure.Fill != null && figure.Fill.Type != X11BrushInfo.BrushType.Image)
							{
								figure.Fill = RandomBrush ();
								isReFilledAny = true;
							}
							// The loop stops at the first selected non-line figure whether or not
							// it was re-filled, so at most one figure changes per click.
							break;
						}
					}
					if (isReFilledAny)
					{
						XrwObject.SendExposeEvent (_canvas.Surface.Display, _canvas.Surface.Drawable, _canvas.WmShell.Surface.Drawable);
						OnCanvasChildSelectionChanged ();
					}
				};

				_cmdMvUp = XrwCommand.NewCommandWidget (_boxRightTools, "Move up");
				_cmdMvUp.ExpandToMaxSiblingWidth = true;
				_cmdMvUp.Sensitive = false;
				_boxRightTools.AddChild (_cmdMvUp);
				// Every selected figure is shifted 25 units up by adding a translation to its
				// render transform; the three other move buttons differ only in the offset.
				_cmdMvUp.Clicked += (XrwRectObj source) => {
					for (int i = _canvas.Children.Count - 1; i >= 0; --i)
					{
						var childWrapper = _canvas.Children [i];
						var figure = childWrapper.Unwrap () as XrwFigure;
						if (figure != null && figure.Selected)
						{
							figure.IRenderTransform.Translate (0, -25);
						}
					}
					// The expose is sent even when nothing was selected, which just redraws the
					// canvas.
					XrwObject.SendExposeEvent (_canvas.Surface.Display, _canvas.Surface.Drawable, _canvas.WmShell.Surface.Drawable);
				};

				_cmdMvDown = XrwCommand.NewCommandWidget (_boxRightTools, "Move down");
				_cmdMvDown.ExpandToMaxSiblingWidth = true;
				_cmdMvDown.Sensitive = false;
				_boxRightTools.AddChild (_cmdMvDown);
				_cmdMvDown.Clicked += (XrwRectObj source) => {
					for (int i = _canvas.Children.Count - 1; i >= 0; --i)
					{
						var childWrapper = _canvas.Children [i];
						var figure = childWrapper.Unwrap () as XrwFigure;
						if (figure != null && figure.Selected)
						{
							figure.IRenderTransform.Translate (0, 25);
						}
					}
					XrwObject.SendExposeEvent (_canvas.Surface.Display, _canvas.Surface.Drawable, _canvas.WmShell.Surface.Drawable);
				};

				_cmdMvLeft = XrwCommand.NewCommandWidget (_boxRightTools, "Move left");
				_cmdMvLeft.ExpandToMaxSiblingWidth = true;
				_cmdMvLeft.Sensitive = false;
				_boxRightTools.AddChild (_cmdMvLeft);
				_cmdMvLeft.Clicked += (XrwRectObj source) => {
					for (int i = _canvas.Children.Count - 1; i >= 0; --i)
					{
						var childWrapper = _canvas.Children [i];
						var figure = childWrapper.Unwrap () as XrwFigure;
						if (figure != null && figure.Selected)
						{
							figure.IRenderTransform.Translate (-25, 0);
						}
					}
					XrwObject.SendExposeEvent (_canvas.Surface.Display, _canvas.Surface.Drawable, _canvas.WmShell.Surface.Drawable);
				};

				_cmdMvRight = XrwCommand.NewCommandWidget (_boxRightTools, "Move right");
				_cmdMvRight.ExpandToMaxSiblingWidth = true;
				_cmdMvRight.Sensitive = false;
				_boxRightTools.AddChild (_cmdMvRight);
				_cmdMvRight.Clicked += (XrwRectObj source) => {
					for (int i = _canvas.Children.Count - 1; i >= 0; --i)
					{
						var childWrapper = _canvas.Children [i];
						var figure = childWrapper.Unwrap () as XrwFigure;
						if (figure != null && figure.Selected)
						{
							figure.IRenderTransform.Translate (25, 0);
						}
					}
					XrwObject.SendExposeEvent (_canvas.Surface.Display, _canvas.Surface.Drawable, _canvas.WmShell.Surface.Drawable);
				};

				_cmdRotateClock = XrwCommand.NewCommandWidget (_boxRightTools, "Rotate clock");
				_cmdRotateClock.ExpandToMaxSiblingWidth = true;
				_cmdRotateClock.Sensitive = false;
				_boxRightTools.AddChild (_cmdRotateClock);
				// Each selected figure turns by the angle value 30 about the centre of its current
				// draw bounds; the counterclockwise handler repeats this with -30.
				_cmdRotateClock.Clicked += (XrwRectObj source) => {
					for (int i = _canvas.Children.Count - 1; i >= 0; --i)
					{
						var childWrapper = _canvas.Children [i];
						var figure = childWrapper.Unwrap () as XrwFigure;
						if (figure != null && figure.Selected)
						{
							// The bounds are read before the new rotation is added, so the pivot
							// is the centre of the figure as drawn now.
							Rect bounds = figure.GetDrawBounds (null, null);
							// The matrix starts as a translation that moves the bounds centre to
							// the origin; for bounds (40,10,140,60) the centre is (110,40), so the
							// offsets are -110 and -40.
							Matrix imageTransform = new Matrix (
								1, 0,
								0, 1,
								-(bounds.Left + (bounds.Width / 2)), -(bounds.Top + (bounds.Height / 2)));
							// The rotation is applied after the shift to the origin and before the
							// shift back, so the figure turns in place instead of about the canvas
							// origin.
							imageTransform.Rotate (30);
							// Shifting back by the same centre, +110 and +40 in the example,
							// restores the figure's position.
							imageTransform.Translate ((bounds.Left + (bounds.Width / 2)), (bounds.Top + (bounds.Height / 2)));
							// The step matrix is multiplied into the existing render transform, so
							// rotations and moves accumulate across clicks.
							figure.IRenderTransform.MultWith (new MatrixTransform (imageTransform));
							// Additianal code for rotation of image brush
							if ((figure.Fill != null) && (figure.Fill.Type == X11BrushInfo.BrushType.Image))
							{
								// The two input vectors differ by the unit x direction (1,0);
								// comparing that difference with the difference of their
								// transformed images gives the total rotation of the render
								// transform, with any translation cancelled out.
								Vector Vector0 = new Vector (1.0, 1.0);
								Vector Vector1 = new Vector (2.0, 1.0);
								Vector transformed0 = figure.IRenderTransform.TransformVector (Vector0);
								Vector transformed1 = figure.IRenderTransform.TransformVector (Vector1);
								// The tile rotation is set to the negative of the total angle, not
								// of the 30 step, so it follows the figure's complete transform
								// after each click.
								var originalAngle = Vector.AngleBetweenRad (Vector1 - Vector0, transformed1 - transformed0);
								(figure.Fill as ImageBrush).X11ImageBrushInfo.TileRotation = -originalAngle;
							}
						}
					}
					XrwObject.SendExposeEvent (_canvas.Surface.Display, _canvas.Surface.Drawable, _canvas.WmShell.Surface.Drawable);
				};

				_cmdRotateCounterclock = XrwCommand.NewCommandWidget (_boxRightTools, "Rotate\ncounterclock");
				_cmdRotateCounterclock.ExpandToMaxSiblingWidth = true;
				_cmdRotateCounterclock.Sensitive = false;
				_boxRightTools.AddChild (_cmdRotateCounterclock);
				// Mirrors the clockwise handler with -30, including the recalculation of the image
				// brush tile rotation.
				_cmdRotateCounterclock.Clicked += (XrwRectObj source) => {
					for (int i = _canvas.Children.Count - 1; i >= 0; --i)
					{
						var childWrapper = _canvas.Children [i];
						var figure = childWrapper.Unwrap () as XrwFigure;
						if (figure != null && figure.Selected)
						{
							Rect bounds = figure.GetDrawBounds (null, null);
							Matrix imageTransform = new Matrix (
								1, 0,
								0, 1,
								-(bounds.Left + (bounds.Width / 2)), -(bounds.Top + (bounds.Height / 2)));
							imageTransform.Rotate (-30);
							imageTransform.Translate ((bounds.Left + (bounds.Width / 2)), (bounds.Top + (bounds.Height / 2)));
							figure.IRenderTransform.MultWith (new MatrixTransform (imageTransform));
							// Additianal code for rotation of image brush
							if ((figure.Fill != null) && (figure.Fill.Type == X11BrushInfo.BrushType.Image))
							{
								Vector Vector0 = new Vector (1.0, 1.0);
								Vector Vector1 = new Vector (2.0, 1.0);
								Vector transformed0 = figure.IRenderTransform.TransformVector (Vector0);
								Vector transformed1 = figure.IRenderTransform.TransformVector (Vector1);
								var originalAngle = Vector.AngleBetweenRad (Vector1 - Vector0, transformed1 - transformed0);
								(figure.Fill as ImageBrush).X11ImageBrushInfo.TileRotation = -originalAngle;
							}
						}
					}
					XrwObject.SendExposeEvent (_canvas.Surface.Display, _canvas.Surface.Drawable, _canvas.WmShell.Surface.Drawable);
				};
			}

			// The canvas is created last, so all the tool-button lambdas above use this instance
			// once they run.
			_canvas = XrwCanvas.NewCanvasWidget (dockPanel);
			_canvas.FrameType = TFrameType.Sunken3d;
			dockPanel.AddChild (_canvas);
			dockPanel.SetChildConstraints (_canvas, XrwDockPanel.Docking.FILL);
			// Canvas clicks are handled on button release, where selection is updated.
			_canvas.ButtonRelease += HandleCanvasButtonRelease;
		}

		/// <summary>
		/// Walks the canvas children from last to first and selects only the first figure hit by
		/// the release point; every other selected figure is deselected. A release on empty space
		/// therefore clears the selection.
		/// </summary>
		private void HandleCanvasButtonRelease (XrwRectObj source, XrwButtonEvent e)
		{
			bool isAnySelectionChanged = false;
			bool isOneFound = false;
			for (int i = _canvas.Children.Count - 1; i >= 0; --i)
			{
				var childWrapper = _canvas.Children [i];
				var figure = childWrapper.Unwrap () as XrwFigure;
				if (figure != null)
				{
					// 0.25 is the hit-test tolerance passed to DrawHitTest; once isOneFound is
					// true, later hits fall to the deselect branch.
					if (figure.DrawHitTest (e.Event.x, e.Event.y, 0.25) && !isOneFound)
					{
						if (!figure.Selected)
						{
							figure.Selected = true;
							isAnySelectionChanged = true;
							// A selected figure is drawn 2 units thicker; the matching -2 on
							// deselection restores the thickness, so each increase must be paired
							// with exactly one decrease.
							figure.StrokeThickness += 2;
						}
						isOneFound = true;
					}
					else
					if (figure.Selected)
					{
						// This also runs for a figure that is hit but comes after the one already
						// chosen, so two overlapping figures never stay selected together by
						// clicking.
						figure.Selected = false;
						isAnySelectionChanged = true;
						figure.StrokeThickness -= 2;
					}
				}
			}
			// Redraw and button updates happen only when some Selected flag actually changed, so
			// clicking an already selected figure again does nothing visible.
			if (isAnySelectionChanged)
			{
				XrwObject.SendExposeEvent (_canvas.Surface.Display, _canvas.Surface.Drawable, _canvas.WmShell.Surface.Drawable);
				OnCanvasChildSelectionChanged ();
			}

			// Sets the event result to 1, unlike HandleDialogClose, which sets 0.
			e.Result = 1;
		}

		/// <summary>
		/// Sums up the selection into one state and toggles button sensitivity from it; each button
		/// is changed and re-exposed only when its state differs, which avoids needless redraws.
		/// </summary>
		public void OnCanvasChildSelectionChanged ()
		{
			// Any selected line, unfilled figure or bitmap-filled figure raises the state to at
			// least 1, and a selected figure with a solid or hatch fill sets it to 2.
			int selectedFigureWithFillState =  0;   // acceptable: 0 - Not selected; 1 - Selected; 2 - Selected can be re-filled;
			foreach (var childWrapper in _canvas.Children)
			{
				var figure = childWrapper.Unwrap () as XrwFigure;
				if (figure != null && figure.Selected)
				{
					if ((figure is XrwLineFigure) ||
						(figure.Fill == null) ||
						((figure.Fill != null) && (figure.Fill.Type == X11BrushInfo.BrushType.Image)))
					{
						selectedFigureWithFillState = Math.Max (selectedFigureWithFillState, 1);
					}
					else
					{
						selectedFigureWithFillState = 2;
					}
				}
				// Once 2 is reached no later child can change the outcome, so the scan stops
				// early.
				if (selectedFigureWithFillState > 1)
					break;
			}
			if (selectedFigureWithFillState > 0)
			{
				if (_cmdDelete.Sensitive != true)
				{
					_cmdDelete.Sensitive = true;
					XrwObject.SendExposeEvent (_cmdDelete.Surface.Display, _cmdDelete.Surface.Drawable, _cmdDelete.WmShell.Surface.Drawable);
				}
				// Re-Fill is enabled only in state 2; in state 1 it keeps whatever sensitivity it
				// already had.
				if ((selectedFigureWithFillState > 1) && (_cmdReFill.Sensitive != true))
				{
					_cmdReFill.Sensitive = true;
					XrwObject.SendExposeEvent (_cmdReFill.Surface.Display, _cmdReFill.Surface.Drawable, _cmdReFill.WmShell.Surface.Drawable);
				}
				if (_cmdMvUp.Sensitive != true)
				{
					_cmdMvUp.Sensitive = true;
					XrwObject.SendExposeEvent (_cmdMvUp.Surface.Display, _cmdMvUp.Surface.Drawable, _cmdMvUp.WmShell.Surface.Drawable);
				}
				if (_cmdMvDown.Sensitive != true)
				{
					_cmdMvDown.Sensitive = true;
					XrwObject.SendExposeEvent (_cmdMvDown.Surface.Display, _cmdMvDown.Surface.Drawable, _cmdMvDown.WmShell.Surface.Drawable);
				}
				if (_cmdMvLeft.Sensitive != true)
				{
					_cmdMvLeft.Sensitive = true;
					XrwObject.SendExposeEvent (_cmdMvLeft.Surface.Display, _cmdMvLeft.Surface.Drawable, _cmdMvLeft.WmShell.Surface.Drawable);
				}
				if (_cmdMvRight.Sensitive != true)
				{
					_cmdMvRight.Sensitive = true;
					XrwObject.SendExposeEvent (_cmdMvRight.Surface.Display, _cmdMvRight.Surface.Drawable, _cmdMvRight.WmShell.Surface.Drawable);
				}
				if (_cmdRotateClock.Sensitive != true)
				{
					_cmdRotateClock.Sensitive = true;
					XrwObject.SendExposeEvent (_cmdRotateClock.Surface.Display, _cmdRotateClock.Surface.Drawable, _cmdRotateClock.WmShell.Surface.Drawable);
				}
				if (_cmdRotateCounterclock.Sensitive != true)
				{
					_cmdRotateCounterclock.Sensitive = true;
					XrwObject.SendExposeEvent (_cmdRotateCounterclock.Surface.Display, _cmdRotateCounterclock.Surface.Drawable, _cmdRotateCounterclock.WmShell.Surface.Drawable);
				}
			}
			else
			{
				// All buttons are disabled together only when Delete is still sensitive, so the
				// other buttons' states are assumed to follow Delete's.
				if (_cmdDelete.Sensitive == true)
				{
					_cmdDelete.Sensitive = false;
					XrwObject.SendExposeEvent (_cmdDelete.Surface.Display, _cmdDelete.Surface.Drawable, _cmdDelete.WmShell.Surface.Drawable);

					_cmdReFill.Sensitive = false;
					XrwObject.SendExposeEvent (_cmdReFill.Surface.Display, _cmdReFill.Surface.Drawable, _cmdReFill.WmShell.Surface.Drawable);

					_cmdMvUp.Sensitive = false;
					XrwObject.SendExposeEvent (_cmdMvUp.Surface.Display, _cmdMvUp.Surface.Drawable, _cmdMvUp.WmShell.Surface.Drawable);
					_cmdMvDown.Sensitive = false;
					XrwObject.SendExposeEvent (_cmdMvDown.Surface.Display, _cmdMvDown.Surface.Drawable, _cmdMvDown.WmShell.Surface.Drawable);
					_cmdMvLeft.Sensitive = false;
					XrwObject.SendExposeEvent (_cmdMvLeft.Surface.Display, _cmdMvLeft.Surface.Drawable, _cmdMvLeft.WmShell.Surface.Drawable);
					_cmdMvRight.Sensitive = false;
					XrwObject.SendExposeEvent (_cmdMvRight.Surface.Display, _cmdMvRight.Surface.Drawable, _cmdMvRight.WmShell.Surface.Drawable);
					_cmdRotateClock.Sensitive = false;
					XrwObject.SendExposeEvent (_cmdRotateClock.Surface.Display, _cmdRotateClock.Surface.Drawable, _cmdRotateClock.WmShell.Surface.Drawable);
					_cmdRotateCounterclock.Sensitive = false;
					XrwObject.SendExposeEvent (_cmdRotateCounterclock.Surface.Display, _cmdRotateCounterclock.Surface.Drawable, _cmdRotateCounterclock.WmShell.Surface.Drawable);
				}
			}
		}

		/// <summary>
		/// Builds an opaque colour whose three channels are each drawn with Next(0, 255), i.e. from
		/// 0 to 254.
		/// </summary>
		private Color RandomColor ()
		{
			return Color.FromRgb ((byte)_randomizer.Next (0, 255), (byte)_randomizer.Next (0, 255), (byte)_randomizer.Next (0, 255));
		}

		private Brush RandomBrush ()
		{
			// Next(0, 8) gives 0 to 7: 0 yields a solid brush, 1 to 6 one of six hatch brushes,
			// and 7 falls to the default GrayScale1 hatch, so each of the eight brushes is about
			// equally likely.
			int colorType = _randomizer.Next (0, 8);
			switch (colorType)
			{
				case 0:		return new SolidColorBrush (RandomColor ());
				case 1:		return new ImageBrush (X11BrushInfo.HatchType.DiagonalGridHatch, RandomColor ());
				case 2:		return new ImageBrush (X11BrushInfo.HatchType.DiagonalGridHatch2, RandomColor ());
				case 3:		return new ImageBrush (X11BrushInfo.HatchType.DiagonalGridHatch3, RandomColor ());
				case 4:		return new ImageBrush (X11BrushInfo.HatchType.FourByFourBlocks, RandomColor ());
				case 5:		return new ImageBrush (X11BrushInfo.HatchType.FishScales, RandomColor ());
				case 6:		return new ImageBrush (X11BrushInfo.HatchType.FourDiamonds, RandomColor ());
				default:	return new ImageBrush (X11BrushInfo.HatchType.GrayScale1, RandomColor ());
			}
		}

		/// <summary>
		/// Registers the dialog as a transient shell, sets its window icon and title, lays out and
		/// realizes the widgets, then handles events until _done becomes true.
		/// </summary>
		public void Run ()
		{
			if (ApplicationShell != null)
			{
				// Currently being hooked to object lifetime is quite a problem for transient dialogs.
				// If you do not add dialog to children collection of a parent or add animation
				// that will make an object to be alive longer than dialog runs, dialog will not be
				// drawn even after it goolfy costructor is done.
				ApplicationShell.AddTransientShell (this);
			}
			else
			{
				SimpleLog.LogLine (TraceEventType.Error, this.GetType ().Name + "::InitializeMessageBoxResources () Failed to determinre application shell!");
			}

			// Alternatively we could use   _surface.Drawable   instead of   WmShell.Surface.Drawable  below,
			// but this way - we differentiate primaly and transient shells in general.
			SetWmShellIcon (ApplicationShell.AppIconFilePath);
			// The window title sent to the X server is the _title given to the constructor.
			X11lib.XSetWMName (_surface.Display, _surface.Drawable, _title);
			// Layout uses the position and size stored by the constructor and must run before
			// Realize so children have their geometry when they are created on screen.
			CalculateChildLayout (base.AssignedPosition, base.AssignedSize);
			Realize ();

			// A nested event loop: the call does not return while the dialog is open, and the
			// application's events keep being dispatched through DoEvent.
			while (!_done)
			{
				ApplicationShell.DoEvent ();
			}
		}

		/// <summary>
		/// Setting _done first lets the loop in Run end after the current DoEvent returns; the base
		/// class result is passed through unchanged.
		/// </summary>
		public override bool DefaultClose ()
		{
			_done = true;

			return base.DefaultClose ();
		}

		/// <summary>
		/// Closes the dialog through DefaultClose in response to a client message event.
		/// </summary>
		private void HandleDialogClose (XrwRectObj source, XrwClientMessageEvent e)
		{
			DefaultClose ();
			// Sets the event result to 0 once the dialog is closed.
			e.Result = 0;
		}
	}
}
