/*
 * Main window of a mines game, holding string constants that name cell states and fields for the
 * menu, seven-segment displays, smiley image and an 8 by 8 set of BoardCell fields lettered A to H
 * and numbered 01 to 08, plus game-state fields. The constructor records the window in a static
 * field, builds the components, calls ResetBoard and then starts a 500 ms timer whose ticks go to
 * HandleTimerTick. This part of the class also satisfies IComponentConnector with an empty
 * Connect.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.ExtControls;
using XrwXAML;

namespace Mines
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : XrwXAML.Window, System.Windows.Markup.IComponentConnector, XrwXAML.IView
    {
        /// <summary>
        /// Each constant's value is the same text as its name. Nine are named for neighbour counts
        /// from eight down to none, and three are named for the Untouched, MarkedMine and
        /// ExplodedMine states. FifeNeighbour is spelled the same way in both name and value, so
        /// any code comparing against the string must use that exact spelling.
        /// </summary>
        public const string EightNeighbour = "EightNeighbour";
        public const string SevenNeighbour = "SevenNeighbour";
        public const string SixNeighbour = "SixNeighbour";
        public const string FifeNeighbour = "FifeNeighbour";
        public const string FourNeighbour = "FourNeighbour";
        public const string ThreeNeighbour = "ThreeNeighbour";
        public const string TwoNeighbour = "TwoNeighbour";
        public const string OneNeighbour = "OneNeighbour";
        public const string NoNeighbour = "NoNeighbour";
        public const string Untouched = "Untouched";
        public const string MarkedMine = "MarkedMine";
        public const string ExplodedMine = "ExplodedMine";

        public System.Windows.Controls.DockPanel dockpanelMain;
        public System.Windows.Controls.Menu MainMenu;
        public System.Windows.Controls.MenuItem MenuItemFile;
        public System.Windows.Controls.MenuItem MenuItemFileRestart;
        public System.Windows.Controls.Image imageFileRestart;
        public System.Windows.Controls.MenuItem MenuItemFileScore;
        public System.Windows.Controls.Image imageFileScore;
        public System.Windows.Controls.MenuItem MenuItemFileEdit;
        public System.Windows.Controls.Image imageFileEdit;
        public System.Windows.Controls.MenuItem MenuItemQmark;
        public System.Windows.Controls.MenuItem MenuItemQmarkHelp;
        public System.Windows.Controls.Image imageQmarkHelp;
        public System.Windows.Controls.MenuItem MenuItemQmarkAbout;
        public System.Windows.Controls.Image imageQmarkAbout;
        public System.Windows.Controls.Grid gridMain;
        public System.Windows.Controls.Grid gridPoints;
        /// <summary>
        /// Three seven-segment controls go with the mine count and four with elapsed time, each set
        /// named from Zero upward.
        /// </summary>
        public System.Windows.ExtControls.SimpleSevenSegment sevensegmentTwoMines;
        public System.Windows.ExtControls.SimpleSevenSegment sevensegmentOneMines;
        public System.Windows.ExtControls.SimpleSevenSegment sevensegmentZeroMines;
        public System.Windows.Controls.Border borderSmily;
        public System.Windows.Controls.Image imageSmily;
        public System.Windows.ExtControls.SimpleSevenSegment sevensegmentThreeElapsed;
        public System.Windows.ExtControls.SimpleSevenSegment sevensegmentTwoElapsed;
        public System.Windows.ExtControls.SimpleSevenSegment sevensegmentOneElapsed;
        public System.Windows.ExtControls.SimpleSevenSegment sevensegmentZeroElapsed;
        public System.Windows.Controls.Viewbox viewboxBoard;
        public System.Windows.Controls.UniformGrid uniformgridBoard;
        /// <summary>
        /// 64 cell fields, rows 0A through 0H each with columns 01 through 08, matching the value
        /// of CELLS_PER_DIRECTION.
        /// </summary>
        public BoardCell boardcell0A01;
        public BoardCell boardcell0A02;
        public BoardCell boardcell0A03;
        public BoardCell boardcell0A04;
        public BoardCell boardcell0A05;
        public BoardCell boardcell0A06;
        public BoardCell boardcell0A07;
        public BoardCell boardcell0A08;
        public BoardCell boardcell0B01;
        public BoardCell boardcell0B02;
        public BoardCell boardcell0B03;
        public BoardCell boardcell0B04;
        public BoardCell boardcell0B05;
        public BoardCell boardcell0B06;
        public BoardCell boardcell0B07;
        public BoardCell boardcell0B08;
        public BoardCell boardcell0C01;
        public BoardCell boardcell0C02;
        public BoardCell boardcell0C03;
        public BoardCell boardcell0C04;
        public BoardCell boardcell0C05;
        public BoardCell boardcell0C06;
        public BoardCell boardcell0C07;
        public BoardCell boardcell0C08;
        public BoardCell boardcell0D01;
        public BoardCell boardcell0D02;
        public BoardCell boardcell0D03;
        public BoardCell boardcell0D04;
        public BoardCell boardcell0D05;
        public BoardCell boardcell0D06;
        public BoardCell boardcell0D07;
        public BoardCell boardcell0D08;
        public BoardCell boardcell0E01;
        public BoardCell boardcell0E02;
        public BoardCell boardcell0E03;
        public BoardCell boardcell0E04;
        public BoardCell boardcell0E05;
        public BoardCell boardcell0E06;
        public BoardCell boardcell0E07;
        public BoardCell boardcell0E08;
        public BoardCell boardcell0F01;
        public BoardCell boardcell0F02;
        public BoardCell boardcell0F03;
        public BoardCell boardcell0F04;
        public BoardCell boardcell0F05;
        public BoardCell boardcell0F06;
        public BoardCell boardcell0F07;
        public BoardCell boardcell0F08;
        public BoardCell boardcell0G01;
        public BoardCell boardcell0G02;
        public BoardCell boardcell0G03;
        public BoardCell boardcell0G04;
        public BoardCell boardcell0G05;
        public BoardCell boardcell0G06;
        public BoardCell boardcell0G07;
        public BoardCell boardcell0G08;
        public BoardCell boardcell0H01;
        public BoardCell boardcell0H02;
        public BoardCell boardcell0H03;
        public BoardCell boardcell0H04;
        public BoardCell boardcell0H05;
        public BoardCell boardcell0H06;
        public BoardCell boardcell0H07;
        public BoardCell boardcell0H08;

        public MainWindow()
            : base (-1, -1)
        {
            // Assigned before InitializeComponent, so the static field already refers to this
            // window while InitializeComponent and ResetBoard run. Constructing a second
            // MainWindow would replace it.
            _instance = this;
            InitializeComponent();
            ResetBoard();

            // A Windows Forms timer raises Tick through the message loop of the thread that
            // created it, here the thread running this constructor.
            _elapsedTimer = new System.Windows.Forms.Timer();
            // 500 ms gives about two ticks per second. The timer is started only after ResetBoard,
            // so no tick arrives before the board has been reset.
            _elapsedTimer.Interval = 500;
            _elapsedTimer.Tick += new EventHandler(HandleTimerTick);
            _elapsedTimer.Start();
        }

        /// <summary>
        /// Static, and equal to the 8 rows and 8 columns of declared cell fields. Changing this
        /// value alone would not add or remove any cells.
        /// </summary>
        private static int CELLS_PER_DIRECTION = 8;
        private int _minesToDetect;
        /// <summary>
        /// Field initializers run before the constructor body, so these starting values are already
        /// set when ResetBoard is called.
        /// </summary>
        private bool _gameStateGood = true;
        private int _countUndetectedMines = 0;
        private bool _gameSolved = false;
        /// <summary>
        /// Unsigned 64-bit, starting at zero.
        /// </summary>
        private UInt64 _timeStamp = 0;
        private System.Windows.Forms.Timer _elapsedTimer = null;
        /// <summary>
        /// Static, so it is shared across every MainWindow rather than held per window.
        /// </summary>
        private static MainWindow _instance = null;

        /// <summary>
        /// The body is empty, so whatever connectionId and target are passed in is ignored.
        /// </summary>
        public void Connect(int connectionId, object target)
        {
        }
    }
}
