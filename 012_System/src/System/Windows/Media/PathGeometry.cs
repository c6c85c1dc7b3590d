/*
 * Wraps an XrwPathFigureCollection as a Geometry. It exposes the figures and a fill rule as
 * dependency properties and builds figures from text or from other figures. The wrapped collection
 * is held in _underlayingFigure. The registered Figures read callback, the bounds and AsXrwFigure
 * all go through that collection or its DefiningGeometry. TryParse rebuilds a geometry from a
 * 'TypeName:{...}' string by splitting it into PathFigure pieces, and TryParsePathData turns
 * SVG-style move, line, curve and close commands into figures and segments.
 * GetFlattenedPathGeometry and GetOutlinedPathGeometry each return a new geometry with one output
 * figure per input figure; the first turns arcs and Béziers into runs of lines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using X11;
using Xrw;

namespace System.Windows.Media
{
	public sealed class PathGeometry : Geometry
	{
		/// <summary>
		/// Registered in the static constructor with a fresh PathFigureCollection as its default
		/// and GetFigures/SetFigures as the metadata's read and write callbacks; both properties
		/// are flagged AffectsRender.
		/// </summary>
		public static readonly DependencyProperty FiguresProperty;
		/// <summary>
		/// Defaults to FillRule.EvenOdd; TryParsePathData sets it whenever it meets an F0 or F1
		/// token.
		/// </summary>
		public static readonly DependencyProperty FillRuleProperty;
		
		static PathGeometry ()
		{
			XrwObjectPropertyMetadata FiguresPropertyMetadata = new XrwObjectPropertyMetadata (
				new PathFigureCollection (),
				FrameworkPropertyMetadataOptions.AffectsRender,
				new XrwObjectGetValueCallback (PathGeometry.GetFigures),
				new XrwObjectSetValueCallback (PathGeometry.SetFigures));
			
			FiguresProperty = DependencyProperty.Register (
				"Figures",
				typeof (PathFigureCollection),
				typeof (PathGeometry),
				FiguresPropertyMetadata);
			
			FrameworkPropertyMetadata FillRulePropertyMetadata = new FrameworkPropertyMetadata (
				System.Windows.Media.FillRule.EvenOdd,
				FrameworkPropertyMetadataOptions.AffectsRender);
			
			FillRuleProperty = DependencyProperty.Register (
				"FillRule",
				typeof (System.Windows.Media.FillRule),
				typeof (PathGeometry),
				FillRulePropertyMetadata);		
		}
		
		/// <summary>
		/// Throws ArgumentException for any object that is not a PathGeometry. The figures come
		/// from the wrapped collection's DefiningGeometry, not from a separately stored value; if
		/// that geometry is of another type, the property below yields null and this line throws
		/// NullReferenceException.
		/// </summary>
		public static object GetFigures (DependencyObject d)
		{
			PathGeometry obj = d as PathGeometry;
			if (obj == null)
			{	
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'PathGeometry'.");
			}

			return obj.UnderlayingPathFigureGeometry.Figures;
		}
		
		/// <summary>
		/// Only checks that d is a PathGeometry, throwing ArgumentException otherwise; value is not
		/// read.
		/// </summary>
		public static void SetFigures (DependencyObject d, object value)
		{
			PathGeometry obj = d as PathGeometry;
			if (obj == null)
			{	
				throw new ArgumentException ("The DependencyObject 'd' must be of type 'PathGeometry'.");
			}
		}
		
		public override Geometry AsGeometry
		{
			get
			{
				return this;
			}
		}	
		
		/// <summary>
		/// Hands out the XrwPathFigureCollection that every constructor assigns to
		/// _underlayingFigure.
		/// </summary>
		public override XrwFigure AsXrwFigure
		{
			get
			{
				return this._underlayingFigure;
			}
		}
				
		/// <summary>
		/// Starts with an empty wrapped collection; Figures and FillRule keep their registered
		/// defaults.
		/// </summary>
		public PathGeometry ()
	 	{
			XrwPathFigureCollection underlayingFigure = new XrwPathFigureCollection ();	                
			this._underlayingFigure = underlayingFigure;
		}

		/// <summary>
		/// Stores the given collection by reference, so the caller and this geometry share it; a
		/// null argument is stored as is.
		/// </summary>
		public PathGeometry (XrwPathFigureCollection figure)
		{
			this._underlayingFigure = figure;
		}

		/// <summary>
		/// Adds each figure, in enumeration order, to a new wrapped collection; a null sequence
		/// throws as soon as the foreach begins.
		/// </summary>
		public PathGeometry (IEnumerable<PathFigure> figures)
		{
			XrwPathFigureCollection underlayingFigure = new XrwPathFigureCollection ();	                
			this._underlayingFigure = underlayingFigure;
			
			foreach (PathFigure item in figures)
			{
				underlayingFigure.Figures.Add (item);
			}
		}

		/// <summary>
		/// fillRule is stored in the FillRule property.
		/// </summary>
		public PathGeometry (XrwPathFigureCollection figure, FillRule fillRule)
		{
			this._underlayingFigure = figure;
			this.FillRule = fillRule;
		}

		/// <summary>
		/// Copies the figures the same way as the figures-only constructor, then sets FillRule and
		/// Transform through their properties once the figures are in place.
		/// </summary>
		public PathGeometry (IEnumerable<PathFigure> figures, FillRule fillRule, Transform transform)
		{
			XrwPathFigureCollection underlayingFigure = new XrwPathFigureCollection ();	                
			this._underlayingFigure = underlayingFigure;
			
			foreach (IPathFigure item in figures)
			{
				underlayingFigure.Figures.Add (item);
			}
			
			this.FillRule = fillRule;
			this.Transform = transform;
		}
		
		/// <summary>
		/// Delegates to the wrapped collection's geometry, so the bounds follow the figures held
		/// there.
		/// </summary>
		public override Rect GeometryBounds
		{
			get
			{
				return UnderlayingPathFigureGeometry.Bounds;
			}
		}
		
		public PathFigureCollection Figures
		{
			get
			{
				return (PathFigureCollection)this.GetValue(PathGeometry.FiguresProperty);
			}
			set
			{
				this.SetValue(PathGeometry.FiguresProperty, value);
			}	
		}
		
		public FillRule FillRule
		{
			get
			{
				return (FillRule)GetValue(PathGeometry.FillRuleProperty);
			}
			set
			{
				this.SetValue(PathGeometry.FillRuleProperty, value);
			}	
		}
		
		/// <summary>
		/// The as cast yields null when DefiningGeometry is of another type; GeometryBounds and
		/// GetFigures then throw NullReferenceException.
		/// </summary>
		internal XrwPathFigureCollection.XrwPathFigureCollectionGeometry UnderlayingPathFigureGeometry
		{
			get
			{
                return this._underlayingFigure.DefiningGeometry as XrwPathFigureCollection.XrwPathFigureCollectionGeometry;
			}
		}
		
		public static bool TryParse (string strGeometry, out Geometry geometry)
		{
			// geometry stays null on every early exit; it becomes a fresh PathGeometry only after
			// the string passes the empty checks.
			geometry = null;
			
			if (string.IsNullOrEmpty (strGeometry))
			{
				return false;				
			}
			
			// A leading 'FullName:{ ... }' wrapper is unwrapped first; input without it goes
			// straight to figure splitting.
			if (strGeometry.StartsWith (typeof (XrwPathFigureCollection.XrwPathFigureCollectionGeometry).FullName))
			{
				// Remove '{0}:{{' at the beginning of the string
				string preamble = typeof (XrwPathFigureCollection.XrwPathFigureCollectionGeometry).FullName + ":{";
				// Replace removes every occurrence of the preamble, not only the leading one, and
				// Trim drops the surrounding spaces.
				strGeometry = strGeometry.Replace (preamble, "").Trim ();
				
				// Remove trailing '}'
				int index = strGeometry.LastIndexOf ("}");
				// index > 0 leaves a brace at position 0 in place; otherwise everything from the
				// last '}' on is cut. Example: 'Empty}' has its brace at 5 and becomes 'Empty'.
				if (index > 0 && index <= strGeometry.Length-1)
				{
					strGeometry = strGeometry.Substring (0, index).Trim ();
				}
			}
			
			// An empty wrapped geometry reports success while geometry stays null, so callers must
			// accept null together with true.
			if (!string.IsNullOrEmpty (strGeometry) && strGeometry.Equals ("Empty"))
			{
				return true;				
			}

			geometry = new PathGeometry ();

			bool success = true;

			// Puts a '°' marker before each PathFigure tag and splits on it, so every piece after
			// the first starts with a tag. Example: with P as the PathFigure full name, 'P:{a}
			// P:{b}' becomes '°P:{a} °P:{b}' and splits into '', 'P:{a} ' and 'P:{b}'. The empty
			// first piece is skipped below. A '°' found anywhere else in the input also splits
			// there.
			strGeometry = strGeometry.Replace (typeof (PathFigure).FullName + ":", "°" + typeof (PathFigure).FullName + ":").Trim ();
			string[] geometries = strGeometry.Split ('°');
			for (int i = 0; i < geometries.Length; i++)
			{
				if (geometries[i].StartsWith (typeof (PathFigure).FullName + ":"))
				{
					PathFigure figure;
					// A figure that fails to parse makes the result false, but parsing goes on, so
					// geometry keeps every figure that did parse.
					if (!PathFigure.TryParse (geometries[i], out figure))
					{
						success = false;
					}
					else
					{
						(geometry as PathGeometry).Figures.Add (figure);
					}
				}
				else if (!string.IsNullOrEmpty (geometries[i]))
				{
					// Any non-empty piece without a figure tag, including one that holds only
					// whitespace, is logged and fails the parse.
					SimpleLog.LogLine (System.Diagnostics.TraceEventType.Warning, typeof (PathGeometry).Name + "::TryParse () Unable to parse tag '" + geometries[i].ReplaceCurlyBrackets () + "'.");

					success = false;
				}
			}

			return success;
		}

		// According to: http://www.w3.org/TR/SVG/paths.html#PathData
		public static bool TryParsePathData (string pathData, ref PathGeometry pathGeometry)
		{
			// Builds figures from SVG-style path data into the caller's geometry. It returns false
			// only for null or empty input or for fewer than three tokens. An error in a single
			// command is logged and skipped, and the result is still true. If pathGeometry is
			// null, the text is checked up to the token count and true is returned without
			// building anything.
			if (string.IsNullOrEmpty (pathData))
			{
				return false;
			}

			// Replace commands with normalized commands (adding a space before and after)
			pathData = pathData.Replace ("m", " m ");
			// Padding each command letter with spaces makes it a token of its own. Example:
			// 'M10,10L20,20' becomes ' M 10,10 L 20,20'.
			pathData = pathData.Replace ("M", " M ");
			pathData = pathData.Replace ("l", " l ");
			pathData = pathData.Replace ("L", " L ");
			pathData = pathData.Replace ("h", " h ");
			pathData = pathData.Replace ("H", " H ");
			pathData = pathData.Replace ("v", " v ");
			pathData = pathData.Replace ("V", " V ");
			pathData = pathData.Replace ("q", " q ");
			pathData = pathData.Replace ("Q", " Q ");
			pathData = pathData.Replace ("c", " c ");
			pathData = pathData.Replace ("C", " C ");
			pathData = pathData.Replace ("z", " z ");
			pathData = pathData.Replace ("Z", " Z ");

			// White space characters: http://www.w3.org/TR/SVG/paths.html#DataTypeWsp
			pathData = pathData.Replace ("\x9", " ");
			// Tabs, line feeds, carriage returns and their entity spellings all become plain
			// spaces before the spaces are collapsed.
			pathData = pathData.Replace ("&para;", " ");
			pathData = pathData.Replace ("&Para;", " ");
			pathData = pathData.Replace ("&#182;", " ");
			pathData = pathData.Replace ("&#x00B6;", " ");
			pathData = pathData.Replace ("\xA", " ");
			pathData = pathData.Replace ("&10;", " ");
			pathData = pathData.Replace ("&#x0A;", " ");
			pathData = pathData.Replace ("&#x000A;", " ");
			pathData = pathData.Replace ("\xD", " ");
			pathData = pathData.Replace ("&13;", " ");
			pathData = pathData.Replace ("&#x0D;", " ");
			pathData = pathData.Replace ("&#x000D;", " ");

			// Normalize white space separators "  " to " "
			while (pathData.Contains ("  "))
			{
				// Repeats until no double space is left, so any run of spaces ends up as a single
				// separator.
				pathData = pathData.Replace ("  ", " ");
			}

			// Normalize comma separators ", " to ","
			while (pathData.Contains (", "))
			{
				// Joins '10, 20' into the single token '10,20', which Point.TryParse receives as
				// one operand.
				pathData = pathData.Replace (", ", ",");
			}

			// Split parse string as separators " " (white-space)
			string[] pathCommands = pathData.Split (' ');
			// Operands that come before any command letter are read as moveto operands.
			string lastSignificantCommand = "M";
			// Index of the last token handled as an operand of an omitted command; it decides
			// below whether to step back one token.
			int lastStateCommandIndex = -1;

			// Normalization puts a space before the first command, so the first token is usually
			// empty. ' M 10,10' splits to '', 'M' and '10,10', the shortest list that passes this
			// check.
			if (pathCommands.Length <= 2)
			{
				SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'M' is missing the target point coordinates.");
				return false;
			}

			if (pathGeometry != null)
			{
				// Existing figures are discarded, then a first figure with a NaN start is added;
				// the first 'M' sets its real start point.
				if (pathGeometry.Figures.Count > 0)
				{
					pathGeometry.Figures.Clear ();
				}

				PathFigure pathFigure = new PathFigure () { Start = new Point (double.NaN, double.NaN) };
				pathGeometry.Figures.Add (pathFigure);

				// NaN means no sub-path start is known yet; the first line or curve then takes its
				// own end point as the start that 'Z' returns to.
				Point initialPoint = new Point (double.NaN, double.NaN);	// Start point of the Open Polyline					
                // Begins at (0,0), so a leading lowercase 'm' acts exactly like 'M'.
                Point currentPoint = new Point ();							// Current point
				bool relative = false;										// Lowercase command: operands are relative to the current point

				for (int i = 0; i < pathCommands.Length; i++)
				{
					// Commands are matched without regard to case; a lowercase command takes its
					// operands relative to the current point, and an omitted repeated command keeps
					// that.
					string pathCommand = pathCommands[i].Trim ().ToUpper ();
                    // A token that is not a command letter is an operand of an omitted repeated
                    // command and is handled as lastSignificantCommand. An empty token falls into
                    // neither branch and matches no handler below.
                    if (pathCommand != "F0" && pathCommand != "F1" &&	// FillRule (non standard extension)
						pathCommand != "M" &&			// m moveto
						pathCommand != "L" &&			// l lineto
						pathCommand != "H" &&		// h horizontal lineto
						pathCommand != "V" &&		// v vertical lineto
						pathCommand != "Q" &&		// q quadratic Bézier curve
						pathCommand != "C" &&	// c bezier curve
						pathCommand != "Z" &&		// z closepath
						pathCommand != "")								// Skip empty operands
					{
						// Omitted repeated path command
						pathCommand = lastSignificantCommand;
						// Each handler reads its operands from i+1, so stepping back makes it read
						// this token. Example: in ' M 1,1 2,2', the token '2,2' sits at 3 with
						// lastStateCommandIndex -1, so i steps back to 2 and M reads '2,2'. When a
						// handler failed to advance i, the next token sits at
						// lastStateCommandIndex+1 and is not stepped back again, so a bad operand
						// cannot loop forever.
						if (i > 0 && i > lastStateCommandIndex+1)
						{
							// Analyze again last path command, because a implicit lineto (with two operands) can not be analyzed as last state for example as 'm', 'l' or 'c'
							i--;
						}

						lastStateCommandIndex = i;
					}
					else if (pathCommand != "")
					{
						// The original token differs from its upper-cased form only when the
						// letter was lowercase, which marks the operands as relative.
						relative = (pathCommands[i].Trim () != pathCommand);
					}
					// Relative operands are offsets from the current point, absolute ones from
					// (0,0). Example: after 'm 10,10', 'l 5,0' gets origin (10,10) and ends at
					// (15,10).
					Point origin = relative ? currentPoint : new Point ();

                    // F tokens are upper-cased too, so 'f1' selects Nonzero just like 'F1'.
                    if (pathCommand == "F0")
                    {
						pathGeometry.FillRule = FillRule.EvenOdd;
					}
					else if (pathCommand == "F1")
					{
						pathGeometry.FillRule = FillRule.Nonzero;
					}
					else if (pathCommand == "M") // 'M'
					{
						// Move to command
						lastSignificantCommand = "M";
						// Further operand pairs after an M stay moves, because
						// lastSignificantCommand remains 'M'.
						if (i < pathCommands.Length - 1)
						{
							if (Point.TryParse (pathCommands[i + 1], out currentPoint))
							{
								i++;
								currentPoint = currentPoint + origin;

								// Only the first move in a figure sets its start. A later move
								// inside the same figure becomes a MoveToSegment, because only 'Z'
								// opens a new figure.
								if (pathFigure.Segments.Count == 0)
								{
									pathFigure.StartPoint = currentPoint;
								}
                                else
                                {
									// Add a new segment to the current sub-path: a SegmentType.MoveTo
									MoveToSegment moveTo = new MoveToSegment (currentPoint);
                                    
									pathFigure.Segments.Add (moveTo);
								}

								// initialPoint is the start of the current sub-path and is set
								// by each 'M'. 'Z' uses it as the closing target.
								initialPoint = currentPoint;
							}
							else
							{
								SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'M' is unable to parse the point coordinates.");
							}
						}
						else
						{
							SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'M' is missing the target point coordinates.");
						}
					}
					else if (pathCommand == "L") // 'l'
					{
						lastSignificantCommand = "L";

						if (i < pathCommands.Length-1)
						{
							if (Point.TryParse (pathCommands[i + 1], out currentPoint))
							{
								i++;
								currentPoint = currentPoint + origin;

								LineSegment lineTo = new LineSegment (currentPoint, false);
								pathFigure.Segments.Add (lineTo);
								// A path that starts with a line instead of 'M' takes its sub-path
								// start from this first end point; H, V, Q and C do the same.
								if (initialPoint.IsNaN ())
								{
									initialPoint = currentPoint;
								}
							}
							else
							{
								SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'L' is unable to parse the point coordinates.");
							}
						}
						else
						{
							SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'L' is missing the end point coordinates.");
						}
					}
					else if (pathCommand == "H")	// 'h'
					{
						lastSignificantCommand = "H";

						if (i < pathCommands.Length - 1)
						{
							double x;

							if (double.TryParse (pathCommands[i + 1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out x))
                            {
								i++;

								// Only X changes; Y stays that of the current point. Example: from
								// (10,20), 'h 5' ends at (15,20) and 'H 5' ends at (5,20).
								currentPoint.X = origin.X + x;

								LineSegment lineTo = new LineSegment (currentPoint, false);
								pathFigure.Segments.Add (lineTo);

								if (initialPoint.IsNaN ())
								{
									initialPoint = currentPoint;
								}
							}
							else
                            {
								SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'H' is unable to parse the coordinate.");
							}
						}
						else
						{
							SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'H' is missing the end x coordinate.");
						}
					}
					else if (pathCommand == "V")	// 'v'
					{
						lastSignificantCommand = "V";

						if (i < pathCommands.Length - 1)
						{
							double y;

							if (double.TryParse (pathCommands[i + 1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out y))
							{
								i++;

								// Mirrors 'H': only Y changes and X is kept.
								currentPoint.Y = origin.Y + y;

								LineSegment lineTo = new LineSegment (currentPoint, false);
								pathFigure.Segments.Add (lineTo);

								if (initialPoint.IsNaN ())
								{
									initialPoint = currentPoint;
								}
							}
							else
							{
								SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'V' is unable to parse the coordinate.");
							}
						}
						else
						{
							SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'V' is missing the end y coordinate.");
						}
					}
					else if (pathCommand == "Q") // 'q'
					{
						lastSignificantCommand = "Q";

						// A quadratic needs a control token and an end token after the command, so
						// two tokens of room are required.
						if (i < pathCommands.Length-2)
						{
							Point control;

							if (Point.TryParse (pathCommands[i + 1], out control) && Point.TryParse (pathCommands[i + 2], out currentPoint))
							{
								i += 2;
								// The control and end points get the same origin, so with 'q' both
								// are relative to the point before the curve.
								control = control + origin;
								currentPoint = currentPoint + origin;

								QuadraticBezierSegment bezierTo = new QuadraticBezierSegment (control, currentPoint, false);
								pathFigure.Segments.Add (bezierTo);
								if (initialPoint.IsNaN ())
								{
									initialPoint = currentPoint;
								}
							}
							else
							{
								SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'Q' is unable to parse the control point or/and end point coordinates.");
							}
						}
						else
						{
							SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'Q' is missing the control point or/and end point coordinates.");
						}
					}
					else if (pathCommand == "C") // 'c'
					{
						lastSignificantCommand = "C";

						// Three operand tokens must follow: two control points and the end point,
						// all offset by the same origin.
						if (i < pathCommands.Length-3)
						{
							Point control1;
							Point control2;							

							if (Point.TryParse (pathCommands[i + 1], out control1) && Point.TryParse (pathCommands[i + 2], out control2) && Point.TryParse (pathCommands[i + 3], out currentPoint))
							{
								i += 3;
								control1 = control1 + origin;
								control2 = control2 + origin;
								currentPoint = currentPoint + origin;

								BezierSegment bezierTo = new BezierSegment (control1, control2, currentPoint, false);
								pathFigure.Segments.Add (bezierTo);
								if (initialPoint.IsNaN ())
								{
									initialPoint = currentPoint;
								}
							}
							else
							{
								SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'C' is unable to parse the control point 1, control point 2 or/and end point coordinates.");
							}
						}
						else
						{
							SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'C' is missing the control point 1, control point 2 or/and end point coordinates.");
						}
					}
					else if (pathCommand == "Z") // 'Z'
					{
						lastSignificantCommand = "Z";

						if (pathFigure.Segments.Count > 0)
						{
							// Closing draws a line back to the sub-path start and moves the
							// current point there, so relative commands after 'Z' count from that
							// start.
							currentPoint = initialPoint;

							LineSegment closeSegment = new LineSegment (currentPoint, false);
							pathFigure.Segments.Add (closeSegment);
						}
						else
						{
							SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, typeof (PathGeometry).Name + "TryParsePathData: Path element 'Z' is missing any previous path segment.");
						}

						// A new figure opens only when at least three tokens follow 'Z'. Example:
						// ' M 0,0 L 10,0 Z ' splits into seven tokens ending 'Z' and '', with Z at
						// index 5, so no empty trailing figure is added.
						if (i < pathCommands.Length-3)
						{
							// The next sub-path starts where the close left the pen, so a
							// following 'L' or 'l' draws from the closed figure's start point.
							pathFigure = new PathFigure () { Start = currentPoint };
							pathGeometry.Figures.Add (pathFigure);

							initialPoint = currentPoint;
						}
					}
				}
			}

			// Also reached when single commands were logged as errors.
			return true;
		}
		
		#region Methods
		
		/// <summary>
		/// Walks each input figure and writes its segments as LineSegments into a new geometry,
		/// leaving the source unchanged. Tolerances below 0.000001, including zero and negative
		/// values, are raised to that floor.
		/// </summary>
		public override PathGeometry GetFlattenedPathGeometry (double tolerance, ToleranceType type)
		{
            if (tolerance < 0.000001)
            {
                tolerance = 0.000001;
            }

			// Each input figure goes into its own output figure with its own start point.
			bool firstFigure = true;
			// The first output figure is created before the loop, so a geometry with no figures
			// still yields one empty figure.
			PathGeometry pg = new PathGeometry ();
			
			// Create a path figure
			PathFigure pf = new PathFigure ();
			pg.Figures.Add (pf);			

			foreach (IPathFigure pathFigure in this.Figures)
			{
				if (!firstFigure)
				{
					pf = new PathFigure ();
					pg.Figures.Add (pf);
				}
				firstFigure = false;

				// Translate the path start point of the figure
				pf.Start = pathFigure.Start;

				// start tracks where the previous segment ended, because curve flattening needs
				// the point where a curve begins and a segment carries only its own points.
				Point start = pathFigure.Start;
				
				foreach (IPathSegment pathSegment in pathFigure.Segments)
				{
					// The type tests run in this order and the first match wins; a segment that
					// matches none of them adds nothing.
					if (pathSegment is IArcPathSegment)
					{
						IArcPathSegment arcSegment = pathSegment as IArcPathSegment;
						
						// Angles are degrees shifted by 90 and converted to radians, and the end
						// angle adds RotationAngle. Example: StartAngle 0 and RotationAngle 90
						// give π/2 and π.
						double startAngle = Math.PI * (90d + arcSegment.StartAngle) / 180d;
						double endAngle = Math.PI * (90d + arcSegment.StartAngle + arcSegment.RotationAngle) / 180d;
						Point center = arcSegment.Center ();
						int pointCount = Mathematics.ArcCurve2D.CalculateNumberOfResultPoints (center.X, center.Y, arcSegment.Size.Width, arcSegment.Size.Height, startAngle, endAngle, false);
						Point[] points = new Point[pointCount];
						Mathematics.ArcCurve2D.CalculateInterpolationPoints (center.X, center.Y, arcSegment.Size.Width, arcSegment.Size.Height, startAngle, endAngle, false, pointCount, points);
						// Index 0 is skipped, so the first interpolated point adds no segment;
						// each later point becomes a line.
						for (int i = 1; i < points.Length; i++)
						{
							IPathSegment line = new LineSegment (points[i], true);
							pf.Segments.Add (line);
						}
						
						start = points[points.Length-1];						
					}
					else if (pathSegment is IMoveToPathSegment)
					{
						IMoveToPathSegment moveToSegment = pathSegment as IMoveToPathSegment;
						
						// A move becomes a LineSegment built with false, while drawn pieces are
						// built with true.
						IPathSegment moveTo = new LineSegment (moveToSegment.Point, false);
						pf.Segments.Add (moveTo);
						
						start = moveToSegment.Point;
					}					
					else if (pathSegment is ILineToPathSegment)
					{
						ILineToPathSegment lineToSegment = pathSegment as ILineToPathSegment;
						
						IPathSegment line = new LineSegment (lineToSegment.End, true);
						pf.Segments.Add (line);
						
						start = lineToSegment.End;
					}					
					else if (pathSegment is IPolyLinePathSegment)
					{
						IPolyLinePathSegment polyLineSegment = pathSegment as IPolyLinePathSegment;
						
						// Every listed point becomes its own line, and the last one becomes the
						// new start.
						for (int i = 0; i < polyLineSegment.PointList.Count; i++)
						{
							IPathSegment line = new LineSegment (polyLineSegment.PointList[i], true);
							pf.Segments.Add (line);
						}
						
						start = polyLineSegment.PointList[polyLineSegment.PointList.Count-1];
					}					
					else if (pathSegment is ICubicBezierPathSegment)
					{
						ICubicBezierPathSegment cubicBezierToSegment = pathSegment as ICubicBezierPathSegment;
						
						// The curve is flattened from the running start point at the clamped
						// tolerance; as with arcs, point 0 adds no segment.
						Point[] points = cubicBezierToSegment.FlattenedPathGeometryInterpolationPoints (start, tolerance);
						for (int i = 1; i < points.Length; i++)
						{
							IPathSegment line = new LineSegment (points[i], true);
							pf.Segments.Add (line);
						}
						
						start = points[points.Length-1];
					}
					else if (pathSegment is IQuadraticBezierPathSegment)
					{
						IQuadraticBezierPathSegment quadraticBezierToSegment = pathSegment as IQuadraticBezierPathSegment;
						
						Point[] points = quadraticBezierToSegment.FlattenedPathGeometryInterpolationPoints (start, tolerance);
						for (int i = 1; i < points.Length; i++)
						{
							IPathSegment line = new LineSegment (points[i], true);
							pf.Segments.Add (line);
						}
						
						start = points[points.Length-1];
					}				
				}
			}

            return pg;
		}		
		
		/// <summary>
		/// Copies each figure into a new geometry, leaving the source unchanged. Lines, Béziers and
		/// polylines keep their kind and are built with true, arcs are built with false, and moves
		/// become LineSegments built with false.
		/// </summary>
		public override PathGeometry GetOutlinedPathGeometry (double tolerance, ToleranceType type)
		{
            if (tolerance < 0.000001)
            {
                tolerance = 0.000001;
            }

			bool firstFigure = true;
			PathGeometry pg = new PathGeometry ();
			
			// Create a path figure
			PathFigure pf = new PathFigure ();
			// As in flattening, one output figure exists even when there are no input figures.
			pg.Figures.Add (pf);			

			foreach (IPathFigure pathFigure in this.Figures)
			{
				if (!firstFigure)
				{
					pf = new PathFigure ();
					pg.Figures.Add (pf);
				}
				firstFigure = false;

				// Translate the path start point of the figure
				pf.Start = pathFigure.Start;
				
				foreach (IPathSegment pathSegment in pathFigure.Segments)
				{
					if (pathSegment is IArcPathSegment)
					{
						// An arc is reported through the error log and is then still copied as an
						// ArcSegment from its point, size, rotation, large-arc flag and sweep
						// direction.
						SimpleLog.LogLine (System.Diagnostics.TraceEventType.Error, this.GetType ().Name + "::GetOutlinedPathGeometry () Unable to process a path segment of type '{0}'!", pathSegment.GetType ().Name);
						
						IArcPathSegment arcSegment = pathSegment as IArcPathSegment;
						
						IPathSegment arc = new ArcSegment (
						    arcSegment.Point,
						    arcSegment.Size,
						    arcSegment.RotationAngle,
						    arcSegment.IsLargeArc,
						    arcSegment.SweepDirection,
						    false);
						pf.Segments.Add (arc);
					}
					else if (pathSegment is IMoveToPathSegment)
					{
						IMoveToPathSegment moveToSegment = pathSegment as IMoveToPathSegment;
						
						IPathSegment moveTo = new LineSegment (moveToSegment.Point, false);
						pf.Segments.Add (moveTo);
					}					
					else if (pathSegment is ILineToPathSegment)
					{
						ILineToPathSegment lineToSegment = pathSegment as ILineToPathSegment;
						
						IPathSegment line = new LineSegment (lineToSegment.End, true);
						pf.Segments.Add (line);
					}					
					else if (pathSegment is ICubicBezierPathSegment)
					{
						ICubicBezierPathSegment cubicBezierToSegment = pathSegment as ICubicBezierPathSegment;
						
						IPathSegment cubicBezierTo = new BezierSegment (cubicBezierToSegment.Control1, cubicBezierToSegment.Control2, cubicBezierToSegment.End, true);
						pf.Segments.Add (cubicBezierTo);						
					}
					else if (pathSegment is IQuadraticBezierPathSegment)
					{
						IQuadraticBezierPathSegment quadraticBezierToSegment = pathSegment as IQuadraticBezierPathSegment;
						
						IPathSegment quadraticBezierTo = new QuadraticBezierSegment (quadraticBezierToSegment.Control, quadraticBezierToSegment.End, true);
						pf.Segments.Add (quadraticBezierTo);						
					}
					else if (pathSegment is IPolyLinePathSegment)
					{
						IPolyLinePathSegment polyLine = pathSegment as IPolyLinePathSegment;
						// The points are copied into a new array, so the new PolyLineSegment is
						// not handed the source's list object.
						Point[] pointList = new Point[polyLine.PointList.Count];
						for (int i = 0; i < polyLine.PointList.Count; i++)
						{
							pointList[i] = polyLine.PointList[i];
						}
						
						IPathSegment polyLineTo = new PolyLineSegment (pointList, true);
						pf.Segments.Add (polyLineTo);						
					}
				}
			}

            return pg;		
		}
		
		#endregion Methods
	}
}
