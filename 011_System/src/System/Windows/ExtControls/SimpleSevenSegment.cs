/*
 * Draws one character as a seven-segment display inside a WPF user control, using seven Polygon
 * shapes placed on a canvas from the markup. The constructor builds the polygons once with small
 * fixed outlines. After that, sizing and coloring run as two separate paths. SizeChanged leads to
 * UpdateSegmentGeometry, which rescales and repositions the polygons from Width and Height.
 * Changes to the three color properties or to DisplayCharacter lead to UpdateSegmentColors, which
 * first maps DisplayCharacter to on/off flags in _segmentFlags and then paints each polygon with
 * the on or off fill. Indices 0 to 2 are the top, center and bottom bars, and 3 to 6 are the
 * top-left, top-right, bottom-left and bottom-right bars.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

namespace System.Windows.ExtControls
{
    public partial class SimpleSevenSegment : UserControl
    {
        public const string CLASS_NAME = "SimpleSevenSegment";

        /// <summary>
        /// Minimum distance between character edge and the start of the segments.
        /// </summary>
        public static int MINIMUM_PADDING_X = 10;
        /// <summary>
        /// Minimum distance between character edge and the start of the segments.
        /// </summary>
        public static int MINIMUM_PADDING_Y = 4;
        /// <summary>
        /// The minimum size of a segment.
        /// </summary>
        public static int MINIMUM_SEGMENT_SIZE = 10;

        /// <summary>
        /// The color of the segment's outline.
        /// </summary>
        public static readonly DependencyProperty SegmentStrokeProperty =
          DependencyProperty.Register("SegmentStroke", typeof(System.Windows.Media.Color), typeof(SimpleSevenSegment),
            new FrameworkPropertyMetadata((Color)ColorConverter.ConvertFromString("#AAAAAA"),
              FrameworkPropertyMetadataOptions.AffectsRender,
              new PropertyChangedCallback(ColorInfoChanged)));
        /// <summary>
        /// Setting this, directly or by binding, runs ColorInfoChanged, which rebuilds the stroke
        /// brush of all seven polygons; the two fill colors below take the same route.
        /// </summary>
        [Browsable(true), Bindable(true), Category("Appearence"), Description("The segment's outline stroke bush.")]
        public System.Windows.Media.Color SegmentStroke
        {
            get { return (System.Windows.Media.Color)GetValue(SegmentStrokeProperty); }
            set { SetValue(SegmentStrokeProperty, value); }
        }

        /// <summary>
        /// The color of the segment when on.
        /// </summary>
        public static readonly DependencyProperty SegmentFillOnProperty =
          DependencyProperty.Register("SegmentFillOn", typeof(System.Windows.Media.Color), typeof(SimpleSevenSegment),
            new FrameworkPropertyMetadata((Color)ColorConverter.ConvertFromString("#000000"),
              FrameworkPropertyMetadataOptions.AffectsRender,
              new PropertyChangedCallback(ColorInfoChanged)));
        /// <summary>
        /// Used as the fill of each polygon whose flag in _segmentFlags is true after
        /// UpdateSegmentCharacter has run.
        /// </summary>
        [Browsable(true), Bindable(true), Category("Appearence"), Description("The segment's fill bush for on segments.")]
        public System.Windows.Media.Color SegmentFillOn
        {
            get { return (System.Windows.Media.Color)GetValue(SegmentFillOnProperty); }
            set { SetValue(SegmentFillOnProperty, value); }
        }

        /// <summary>
        /// The color of the segment when off.
        /// </summary>
        public static readonly DependencyProperty SegmentFillOffProperty =
          DependencyProperty.Register("SegmentFillOff", typeof(System.Windows.Media.Color), typeof(SimpleSevenSegment),
            new FrameworkPropertyMetadata((Color)ColorConverter.ConvertFromString("#CCCCCC"),
              FrameworkPropertyMetadataOptions.AffectsRender,
              new PropertyChangedCallback(ColorInfoChanged)));
        /// <summary>
        /// Fill for segments whose flag is false; with the default blank character all seven bars
        /// start in this color.
        /// </summary>
        [Browsable(true), Bindable(true), Category("Appearence"), Description("The segment's fill bush for off segments.")]
        public System.Windows.Media.Color SegmentFillOff
        {
            get { return (System.Windows.Media.Color)GetValue(SegmentFillOffProperty); }
            set { SetValue(SegmentFillOffProperty, value); }
        }

        /// <summary>
        /// The character to display.
        /// </summary>
        public static readonly DependencyProperty DisplayCharacterProperty =
          DependencyProperty.Register("DisplayCharacter", typeof(char), typeof(SimpleSevenSegment),
            new FrameworkPropertyMetadata(' ',
              FrameworkPropertyMetadataOptions.AffectsRender,
              new PropertyChangedCallback(CharacterChanged)));
        /// <summary>
        /// Letters are matched without regard to case. Any character other than space, the letters
        /// A to Z and the digits shows only the center bar, through the default branch of
        /// UpdateSegmentCharacter.
        /// </summary>
        [Browsable(true), Bindable(true), Category("Appearence"), Description("The character to display.")]
        public char DisplayCharacter
        {
            get { return (char)GetValue(DisplayCharacterProperty); }
            set { SetValue(DisplayCharacterProperty, value); }
        }

        /// <summary>
        /// Structure for keeping the segment enabled flags.
        /// </summary>
        private struct SegmentFlags
        {
            /// <summary>
            /// Segment0 to Segment6 line up with the polygons _segment0 to _segment6, so a true
            /// here makes the polygon with the same index use SegmentFillOn.
            /// </summary>
            public bool Segment0;
            public bool Segment1;
            public bool Segment2;
            public bool Segment3;
            public bool Segment4;
            public bool Segment5;
            public bool Segment6;

            /// <summary>
            /// Convenience method to set all segment boolean at once.
            /// </summary>
            /// <param name="segment0"></param>
            /// <param name="segment1"></param>
            /// <param name="segment2"></param>
            /// <param name="segment3"></param>
            /// <param name="segment4"></param>
            /// <param name="segment5"></param>
            /// <param name="segment6"></param>
            public void Set(bool segment0, bool segment1, bool segment2, bool segment3,
                bool segment4, bool segment5, bool segment6)
            {
                // Argument order follows the field order, so each row in UpdateSegmentCharacter
                // reads top, center, bottom, top-left, top-right, bottom-left, bottom-right.
                this.Segment0 = segment0;
                this.Segment1 = segment1;
                this.Segment2 = segment2;
                this.Segment3 = segment3;
                this.Segment4 = segment4;
                this.Segment5 = segment5;
                this.Segment6 = segment6;
            }
        }

        /// <summary>
        /// Polygons for the three horizontal bars: _segment0 is the top, _segment1 the center and
        /// _segment2 the bottom, as their vertical offsets in UpdateSegmentGeometry show.
        /// </summary>
        private Polygon _segment0;
        private Polygon _segment1;
        private Polygon _segment2;
        /// <summary>
        /// _segment3 to _segment6 are the vertical bars: top-left, top-right, bottom-left and
        /// bottom-right.
        /// </summary>
        private Polygon _segment3;
        private Polygon _segment4;
        private Polygon _segment5;
        private Polygon _segment6;

        /// <summary>
        /// Last drawing width and height in pixels. The width is a multiple of MINIMUM_SEGMENT_SIZE
        /// and the height a multiple of twice that. Both start at 0, so the first usable size
        /// differs from the stored one and triggers the first rescale.
        /// </summary>
        private int _segmentCharacterWidth = 0;
        private int _segmentCharacterHeight = 0;

        /// <summary>
        /// On/off state for the current character; every UpdateSegmentCharacter call overwrites all
        /// seven flags.
        /// </summary>
        private SegmentFlags _segmentFlags;

        public SimpleSevenSegment()
        {
        	// InitializeComponent runs first so that canvasSimpleSevenSegment, referenced from the
        	// markup, exists before CreateSegments adds polygons to it.
        	this.InitializeComponent();
            // Size changes only rescale and move the polygons; colors are not touched on this
            // path.
            this.SizeChanged += new SizeChangedEventHandler(HandleSizeChanged);

            // create the segments onces for all
            this.CreateSegments();

            // update the geometry that depends on optimal control sizes
            this.UpdateSegmentGeometry();

            // update color dependend properties
            this.UpdateSegmentColors();

            this.UpdateSegmentGeometry();
        }

        /// <summary>
        /// creates the 7 segments and initializes them with the default segment geometry.
        /// </summary>
        private void CreateSegments()
        {
            // short segment horizontal on top
            _segment0 = new Polygon();
            // Default outline is a flat hexagon 10 wide and 2 high, with pointed ends at x 1 and x
            // 9. It serves only until UpdateSegmentGeometry finds a usable size.
            if (_segment0 != null)
            {
                PointCollection pts = _segment0.Points;
                pts.Clear();
                pts.Add(new Point(1, 1)); pts.Add(new Point(2, 0));
                pts.Add(new Point(8, 0)); pts.Add(new Point(9, 1));
                pts.Add(new Point(8, 2)); pts.Add(new Point(2, 2));
                // The first point is repeated to close the outline, giving exactly seven points.
                // UpdateSegmentGeometry relies on this count when it overwrites pts[0] to pts[6]
                // by index.
                pts.Add(new Point(1, 1));
                _segment0.Points = pts;
                canvasSimpleSevenSegment.AddChild(_segment0);
                _segment0.Name = "segment0";
                _segment0.StrokeThickness = 1;
            }

            // short segment horizontal center
            _segment1 = new Polygon();
            // Same outline as the top bar; only the vertical offset set in UpdateSegmentGeometry
            // tells the three horizontal bars apart.
            if (_segment1 != null)
            {
                PointCollection pts = _segment1.Points;
                pts.Clear();
                pts.Add(new Point(1, 1)); pts.Add(new Point(2, 0));
                pts.Add(new Point(8, 0)); pts.Add(new Point(9, 1));
                pts.Add(new Point(8, 2)); pts.Add(new Point(2, 2));
                pts.Add(new Point(1, 1));
                _segment1.Points = pts;
                canvasSimpleSevenSegment.AddChild(_segment1);
                _segment1.Name = "segment1";
                _segment1.StrokeThickness = 1;
            }

            // short segment horizontal at the bottom
            _segment2 = new Polygon();
            if (_segment2 != null)
            {
                PointCollection pts = _segment2.Points;
                pts.Clear();
                pts.Add(new Point(1, 1)); pts.Add(new Point(2, 0));
                pts.Add(new Point(8, 0)); pts.Add(new Point(9, 1));
                pts.Add(new Point(8, 2)); pts.Add(new Point(2, 2));
                pts.Add(new Point(1, 1));
                _segment2.Points = pts;
                canvasSimpleSevenSegment.AddChild(_segment2);
                _segment2.Name = "segment2";
                _segment2.StrokeThickness = 1;
            }

            // long segment vertical at the top left
            _segment3 = new Polygon();
            // Vertical counterpart, 2 wide and 10 high with pointed ends at y 1 and y 9. All four
            // vertical bars share it and differ only in their offsets.
            if (_segment3 != null)
            {
                PointCollection pts = _segment3.Points;
                pts.Clear();
                pts.Add(new Point(1, 1)); pts.Add(new Point(2, 2));
                pts.Add(new Point(2, 8)); pts.Add(new Point(1, 9));
                pts.Add(new Point(0, 8)); pts.Add(new Point(0, 2));
                pts.Add(new Point(1, 1));
                _segment3.Points = pts;
                canvasSimpleSevenSegment.AddChild(_segment3);
                _segment3.Name = "segment3";
                _segment3.StrokeThickness = 1;
            }

            // long segment vertical at the top right
            _segment4 = new Polygon();
            if (_segment4 != null)
            {
                PointCollection pts = _segment4.Points;
                pts.Clear();
                pts.Add(new Point(1, 1)); pts.Add(new Point(2, 2));
                pts.Add(new Point(2, 8)); pts.Add(new Point(1, 9));
                pts.Add(new Point(0, 8)); pts.Add(new Point(0, 2));
                pts.Add(new Point(1, 1));
                _segment4.Points = pts;
                canvasSimpleSevenSegment.AddChild(_segment4);
                _segment4.Name = "segment4";
                _segment4.StrokeThickness = 1;
            }

            // long segment vertical at the bottom left
            _segment5 = new Polygon();
            if (_segment5 != null)
            {
                PointCollection pts = _segment5.Points;
                pts.Clear();
                pts.Add(new Point(1, 1)); pts.Add(new Point(2, 2));
                pts.Add(new Point(2, 8)); pts.Add(new Point(1, 9));
                pts.Add(new Point(0, 8)); pts.Add(new Point(0, 2));
                pts.Add(new Point(1, 1));
                _segment5.Points = pts;
                canvasSimpleSevenSegment.AddChild(_segment5);
                _segment5.Name = "segment5";
                _segment5.StrokeThickness = 1;
            }

            // long segment vertical at the bottom right
            _segment6 = new Polygon();
            if (_segment6 != null)
            {
                PointCollection pts = _segment6.Points;
                pts.Clear();
                pts.Add(new Point(1, 1)); pts.Add(new Point(2, 2));
                pts.Add(new Point(2, 8)); pts.Add(new Point(1, 9));
                pts.Add(new Point(0, 8)); pts.Add(new Point(0, 2));
                pts.Add(new Point(1, 1));
                _segment6.Points = pts;
                canvasSimpleSevenSegment.AddChild(_segment6);
                _segment6.Name = "segment6";
                _segment6.StrokeThickness = 1;
            }
        }

        /// <summary>
        /// Shared by all three color properties. The callback is static, so it gets the instance
        /// from obj and ignores any object of another type.
        /// </summary>
        private static void ColorInfoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // as it should be... we changed some coloring related property
            if (obj is SimpleSevenSegment)
                (obj as SimpleSevenSegment).UpdateSegmentColors();
        }

        /// <summary>
        /// Calls UpdateSegmentColors rather than UpdateSegmentCharacter alone, because new flags
        /// change nothing on screen until the fills are reassigned.
        /// </summary>
        private static void CharacterChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj is SimpleSevenSegment)
                (obj as SimpleSevenSegment).UpdateSegmentColors();
        }

        /// <summary>
        /// handler for the size changed event of the control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // UpdateSegmentGeometry reads Width and Height rather than the new size in e, so the
            // result depends on those properties being set.
            this.UpdateSegmentGeometry();
        }

        /// <summary>
        /// updates the geometry of the segments depending on the overall element size and additional info
        /// given by the framework.
        /// </summary>
        private void UpdateSegmentGeometry()
        {
            // save last computed info
            int oldSegmentCharacterWidth = _segmentCharacterWidth;
            // The previous sizes are kept so the polygons are rewritten only when the rounded size
            // changes. A resize within the same multiple of MINIMUM_SEGMENT_SIZE leaves them as
            // they are.
            int oldSegmentCharacterHeight = _segmentCharacterHeight;

            // do not fix an error in the case of ActualWidth and ActualHeight being 0 or not available at all
            // this is important when the WPF engines checks for option size and did not get some required
            // information from external sources (like global XAML defined words).
            // However, we might use other size information like ActualSize but until now we simply leave
            // everything (which means a size of 0 for each segment)
            if (this.Width <= 0 || this.Height <= 0 ||
                double.IsNaN(this.Width) || double.IsNaN(this.Height))
                return;

            // find the next multiple of 10 that fits the control width and height
            double requestedWidth = this.Width;
            // By this point Width and Height are set and positive. Otherwise the method has
            // already returned and the polygons keep their current points.
            double requestedHeight = this.Height;

            int characterCount = 0;

            // With the default constants and Width 60, Height 44: the width count (60-10)/10 = 5
            // gives a drawing width of 50. The height count (44-4)/10/2 = 2 gives a height of 40.
            // The casts truncate, so Height 50 also yields 2 and a height of 40.
            characterCount = (int)((requestedWidth - MINIMUM_PADDING_X) / MINIMUM_SEGMENT_SIZE);
            _segmentCharacterWidth = characterCount * MINIMUM_SEGMENT_SIZE;
            // we remove some additional pixel to get better layout
            characterCount = (int)((requestedHeight - MINIMUM_PADDING_Y) / MINIMUM_SEGMENT_SIZE / 2);
            _segmentCharacterHeight = characterCount * MINIMUM_SEGMENT_SIZE * 2;
            // From here on, characterCount is the bar thickness unit: each bar is 2*characterCount
            // thick with points characterCount deep. In the example it is min(50/10, 40/10/2) = 2.
            characterCount = Math.Min(_segmentCharacterWidth / MINIMUM_SEGMENT_SIZE,
                _segmentCharacterHeight / MINIMUM_SEGMENT_SIZE / 2);

            // check whether we need to update the geometry
            if (oldSegmentCharacterWidth != _segmentCharacterWidth ||
                oldSegmentCharacterHeight != _segmentCharacterHeight)
            {
                // recompute the polygons
                if (_segment0 != null)
                {
                    PointCollection pts = _segment0.Points;
                    // For the 50 by 40 example with characterCount 2, the top bar becomes (3,2),
                    // (5,0), (45,0), (47,2), (45,4), (5,4) and back to (3,2). That is a bar 4 high
                    // whose tips sit one pixel inside characterCount from each side.
                    pts[0] = new Point(1 + characterCount, 0 + characterCount);
                    pts[1] = new Point(1 + 2*characterCount, 0 + 0);
                    pts[2] = new Point(-1 + _segmentCharacterWidth - 2 * characterCount, 0 + 0);
                    pts[3] = new Point(-1 + _segmentCharacterWidth - characterCount, 0 + characterCount);
                    pts[4] = new Point(-1 + _segmentCharacterWidth - 2 * characterCount, 0 + 2 * characterCount);
                    pts[5] = new Point(1 + 2 * characterCount, 0 + 2 * characterCount);
                    pts[6] = new Point(1 + characterCount, 0 + characterCount);
                    _segment0.Points = pts;
                    // Every bar is shifted by half the padding: 5 across and 2 down with the
                    // defaults. The top bar needs no further offset.
                    canvasSimpleSevenSegment.SetChildConstraints( _segment0,
                        (MINIMUM_PADDING_X/2).ToString(), "", (MINIMUM_PADDING_Y/2).ToString(), "");
                }

                if (_segment1 != null)
                {
                    PointCollection pts = _segment1.Points;
                    pts[0] = new Point(1 + characterCount, 0 + characterCount);
                    pts[1] = new Point(1 + 2 * characterCount, 0 + 0);
                    pts[2] = new Point(-1 + _segmentCharacterWidth - 2 * characterCount, 0 + 0);
                    pts[3] = new Point(-1 + _segmentCharacterWidth - characterCount, 0 + characterCount);
                    pts[4] = new Point(-1 + _segmentCharacterWidth - 2 * characterCount, 0 + 2 * characterCount);
                    pts[5] = new Point(1 + 2 * characterCount, 0 + 2 * characterCount);
                    pts[6] = new Point(1 + characterCount, 0 + characterCount);
                    _segment1.Points = pts;
                    // The center bar moves down by half the height less characterCount, so its
                    // middle lies on the middle line: 2 + 20 - 2 = 20 in the example.
                    canvasSimpleSevenSegment.SetChildConstraints(_segment1,
                        (MINIMUM_PADDING_X / 2).ToString(), "",
                        (MINIMUM_PADDING_Y / 2 + _segmentCharacterHeight / 2 - characterCount).ToString(), "");
                }

                if (_segment2 != null)
                {
                    PointCollection pts = _segment2.Points;
                    pts[0] = new Point(1 + characterCount, 0 + characterCount);
                    pts[1] = new Point(1 + 2 * characterCount, 0 + 0);
                    pts[2] = new Point(-1 + _segmentCharacterWidth - 2 * characterCount, 0 + 0);
                    pts[3] = new Point(-1 + _segmentCharacterWidth - characterCount, 0 + characterCount);
                    pts[4] = new Point(-1 + _segmentCharacterWidth - 2 * characterCount, 0 + 2 * characterCount);
                    pts[5] = new Point(1 + 2 * characterCount, 0 + 2 * characterCount);
                    pts[6] = new Point(1 + characterCount, 0 + characterCount);
                    _segment2.Points = pts;
                    // The bottom bar moves down by the full height less its own thickness: 2 + 40
                    // - 4 = 38 in the example. Its lower edge then meets the bottom of the drawing
                    // area.
                    canvasSimpleSevenSegment.SetChildConstraints(_segment2,
                        (MINIMUM_PADDING_X / 2).ToString(), "",
                        (MINIMUM_PADDING_Y / 2 + _segmentCharacterHeight - characterCount * 2).ToString(), "");
                }

                if (_segment3 != null)
                {
                    PointCollection pts = _segment3.Points;
                    // The vertical bars are the horizontal shape turned on its side, each spanning
                    // half the height. With the example values the points are (2,3), (4,5),
                    // (4,17), (2,19), (0,17), (0,5) and (2,3).
                    pts[0] = new Point(0 + characterCount, 1 + characterCount);
                    pts[1] = new Point(0 + 2 * characterCount, 1 + 2 * characterCount);
                    pts[2] = new Point(0 + 2 * characterCount, -1 + _segmentCharacterHeight / 2 - characterCount);
                    pts[3] = new Point(0 + characterCount, -1 + _segmentCharacterHeight / 2);
                    pts[4] = new Point(0 + 0, -1 + _segmentCharacterHeight / 2 - characterCount);
                    pts[5] = new Point(0 + 0, 1 + 2 * characterCount);
                    pts[6] = new Point(0 + characterCount, 1 + characterCount);
                    _segment3.Points = pts;
                    // The top-left bar gets only the padding offset, so it starts at the same
                    // corner as the top bar.
                    canvasSimpleSevenSegment.SetChildConstraints(_segment3,
                        (MINIMUM_PADDING_X / 2).ToString(), "", (MINIMUM_PADDING_Y / 2).ToString(), "");
                }

                if (_segment4 != null)
                {
                    PointCollection pts = _segment4.Points;
                    pts[0] = new Point(0 + characterCount, 1 + characterCount);
                    pts[1] = new Point(0 + 2 * characterCount, 1 + 2 * characterCount);
                    pts[2] = new Point(0 + 2 * characterCount, -1 + _segmentCharacterHeight / 2 - characterCount);
                    pts[3] = new Point(0 + characterCount, -1 + _segmentCharacterHeight / 2);
                    pts[4] = new Point(0 + 0, -1 + _segmentCharacterHeight / 2 - characterCount);
                    pts[5] = new Point(0 + 0, 1 + 2 * characterCount);
                    pts[6] = new Point(0 + characterCount, 1 + characterCount);
                    _segment4.Points = pts;
                    // The right-hand bars move across by the width less their thickness, 5 + 50 -
                    // 4 = 51 in the example, so their right edge meets the right side of the area.
                    canvasSimpleSevenSegment.SetChildConstraints(_segment4,
                        (MINIMUM_PADDING_X / 2 + _segmentCharacterWidth - characterCount*2).ToString(), "",
                        (MINIMUM_PADDING_Y / 2).ToString(), "");
                }

                if (_segment5 != null)
                {
                    PointCollection pts = _segment5.Points;
                    pts[0] = new Point(0 + characterCount, 1 + characterCount);
                    pts[1] = new Point(0 + 2 * characterCount, 1 + 2 * characterCount);
                    pts[2] = new Point(0 + 2 * characterCount, -1 + _segmentCharacterHeight / 2 - characterCount);
                    pts[3] = new Point(0 + characterCount, -1 + _segmentCharacterHeight / 2);
                    pts[4] = new Point(0 + 0, -1 + _segmentCharacterHeight / 2 - characterCount);
                    pts[5] = new Point(0 + 0, 1 + 2 * characterCount);
                    pts[6] = new Point(0 + characterCount, 1 + characterCount);
                    _segment5.Points = pts;
                    // The bottom-left bar moves down by the same offset as the center bar, 20 in
                    // the example, so it covers the lower half.
                    canvasSimpleSevenSegment.SetChildConstraints(_segment5,
                        (MINIMUM_PADDING_X / 2).ToString(), "",
                        (MINIMUM_PADDING_Y / 2 + _segmentCharacterHeight / 2 - characterCount).ToString(), "");
                }

                if (_segment6 != null)
                {
                    PointCollection pts = _segment6.Points;
                    pts[0] = new Point(0 + characterCount, 1 + characterCount);
                    pts[1] = new Point(0 + 2 * characterCount, 1 + 2 * characterCount);
                    pts[2] = new Point(0 + 2 * characterCount, -1 + _segmentCharacterHeight / 2 - characterCount);
                    pts[3] = new Point(0 + characterCount, -1 + _segmentCharacterHeight / 2);
                    pts[4] = new Point(0 + 0, -1 + _segmentCharacterHeight / 2 - characterCount);
                    pts[5] = new Point(0 + 0, 1 + 2 * characterCount);
                    pts[6] = new Point(0 + characterCount, 1 + characterCount);
                    _segment6.Points = pts;
                    // The bottom-right bar combines the right-hand horizontal offset with the
                    // lower-half vertical offset, giving (51, 20) in the example.
                    canvasSimpleSevenSegment.SetChildConstraints(_segment6,
                        (MINIMUM_PADDING_X / 2 + _segmentCharacterWidth - characterCount*2).ToString(), "",
                        (MINIMUM_PADDING_Y / 2 + _segmentCharacterHeight/2 - characterCount).ToString(), "");
                }
            }
        }

        /// <summary>
        /// updates the logical state of the segments depending on the currently displayed character.
        /// </summary>
        private void UpdateSegmentCharacter()
        {
            // Only the flags change here. The caller, UpdateSegmentColors, turns them into fills,
            // so calling this method alone has no visible effect.
            char c = this.DisplayCharacter;
            switch (c)
            {
                
                
                // Space lights nothing. It is also the default value of DisplayCharacter, so a new
                // control shows every bar in SegmentFillOff.
                case ' ': _segmentFlags.Set(false, false, false, false, false, false, false); break;
                case 'A':
                // Each pair of cases maps an upper-case and a lower-case letter to one pattern;
                // for 'A' every bar except the bottom one is on.
                case 'a': _segmentFlags.Set(true, true, false, true, true, true, true); break;
                case 'B':
                // Several characters share a pattern: 'B' and '8' light all seven bars, and 'D',
                // 'O' and '0' light the outer six.
                case 'b': _segmentFlags.Set(true, true, true, true, true, true, true); break;
                case 'C':
                case 'c': _segmentFlags.Set(true, false, true, true, false, true, false); break;
                case 'D':
                case 'd': _segmentFlags.Set(true, false, true, true, true, true, true); break;
                case 'E':
                case 'e': _segmentFlags.Set(true, true, true, true, false, true, false); break;
                case 'F': 
                case 'f': _segmentFlags.Set(true, true, false, true, false, true, false); break;
                case 'G':
                case 'g': _segmentFlags.Set(true, true, true, true, false, true, true); break;
                case 'H':
                case 'h': _segmentFlags.Set(false, true, false, true, true, true, true); break;
                case 'I':
                case 'i':  _segmentFlags.Set(false, false, false, false, false, true, true); break;
                case 'J':
                case 'j':  _segmentFlags.Set(false, false, true, false, false, true, true); break;
                case 'K':
                case 'k':  _segmentFlags.Set(false, true, false, true, true, true, true); break;
                case 'L':
                case 'l':  _segmentFlags.Set(false, false, true, true, false, true, false); break;
                case 'M':
                case 'm':  _segmentFlags.Set(true, false, true, true, true, true, true); break;
                case 'N':
                case 'n':  _segmentFlags.Set(true, false, true, true, true, true, true); break;
                case 'O':
                case 'o':  _segmentFlags.Set(true, false, true, true, true, true, true); break;
                case 'P':
                case 'p':  _segmentFlags.Set(true, true, false, true, true, true, false); break;
                case 'Q':
                case 'q':  _segmentFlags.Set(true, false, true, true, true, true, true); break;
                case 'R':
                case 'r':  _segmentFlags.Set(true, true, false, true, true, true, true); break;
                case 'S':
                case 's':  _segmentFlags.Set(true, true, true, true, false, false, true); break;
                case 'T':
                case 't':  _segmentFlags.Set(true, false, false, false, false, true, true); break;
                case 'U':
                case 'u':  _segmentFlags.Set(false, true, true, true, true, true, true); break;
                case 'V':
                case 'v':  _segmentFlags.Set(false, true, true, true, true, true, true); break;
                case 'W':
                case 'w':  _segmentFlags.Set(false, true, true, true, true, true, true); break;
                case 'X':
                case 'x':  _segmentFlags.Set(false, true, false, true, true, true, true); break;
                case 'Y':
                case 'y':  _segmentFlags.Set(false, true, false, true, false, true, true); break;
                case 'Z':
                case 'z':  _segmentFlags.Set(true, true, true, false, true, true, false); break;
                
                // '0' lights the six outer bars and leaves the center bar off.
                case '0':  _segmentFlags.Set(true, false, true, true, true, true, true); break;
                // '1' lights only the two right-hand bars, indices 4 and 6.
                case '1':  _segmentFlags.Set(false, false, false, false, true, false, true); break;
                case '2':  _segmentFlags.Set(true, true, true, false, true, true, false); break;
                case '3':  _segmentFlags.Set(true, true, true, false, true, false, true); break;
                case '4':  _segmentFlags.Set(false, true, false, true, true, false, true); break;
                case '5':  _segmentFlags.Set(true, true, true, true, false, false, true); break;
                case '6':  _segmentFlags.Set(true, true, true, true, false, true, true); break;
                // '7' lights the top bar plus the two right-hand bars.
                case '7':  _segmentFlags.Set(true, false, false, false, true, false, true); break;
                case '8':  _segmentFlags.Set(true, true, true, true, true, true, true); break;
                case '9':  _segmentFlags.Set(true, true, true, true, true, false, true); break;

                // Any character not listed above shows only the center bar, as a dash.
                default:  _segmentFlags.Set(false, true, false, false, false, false, false); break;
            }
        }

        /// <summary>
        /// updates the view of the control depending on the values of colored properties and the currently
        /// displayed character.
        /// </summary>
        private void UpdateSegmentColors()
        {
            // Flags are refreshed first, so the fills below match the current DisplayCharacter
            // even when only a color changed.
            this.UpdateSegmentCharacter();

            if (_segment0 != null)
            {
                // New brushes are created for all seven polygons on each call. The stroke is the
                // same for every bar; only the fill depends on the bar's flag.
                _segment0.Stroke = new SolidColorBrush(this.SegmentStroke);
                _segment0.Fill = new SolidColorBrush(_segmentFlags.Segment0 ? SegmentFillOn : SegmentFillOff);
            }
            if (_segment1 != null)
            {
                _segment1.Stroke = new SolidColorBrush(this.SegmentStroke);
                _segment1.Fill = new SolidColorBrush(_segmentFlags.Segment1 ? SegmentFillOn : SegmentFillOff);
            }
            if (_segment2 != null)
            {
                _segment2.Stroke = new SolidColorBrush(this.SegmentStroke);
                _segment2.Fill = new SolidColorBrush(_segmentFlags.Segment2 ? SegmentFillOn : SegmentFillOff);
            }
            if (_segment3 != null)
            {
                _segment3.Stroke = new SolidColorBrush(this.SegmentStroke);
                _segment3.Fill = new SolidColorBrush(_segmentFlags.Segment3 ? SegmentFillOn : SegmentFillOff);
            }
            if (_segment4 != null)
            {
                _segment4.Stroke = new SolidColorBrush(this.SegmentStroke);
                _segment4.Fill = new SolidColorBrush(_segmentFlags.Segment4 ? SegmentFillOn : SegmentFillOff);
            }
            if (_segment5 != null)
            {
                _segment5.Stroke = new SolidColorBrush(this.SegmentStroke);
                _segment5.Fill = new SolidColorBrush(_segmentFlags.Segment5 ? SegmentFillOn : SegmentFillOff);
            }
            if (_segment6 != null)
            {
                _segment6.Stroke = new SolidColorBrush(this.SegmentStroke);
                _segment6.Fill = new SolidColorBrush(_segmentFlags.Segment6 ? SegmentFillOn : SegmentFillOff);
            }
        }
    }
}
