using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Xml;
using Mines;
using X11;
using Xunit;

namespace Xrw.Tests
{
	/// <summary>The Mines window and the application shell are shared state: these tests run alone.</summary>
	[CollectionDefinition ("Mines", DisableParallelization = true)]
	public class MinesCollection
	{
	}

	/// <summary>
	/// The jobs of Mines (003_Mines/Mines.csproj): the main window as App builds it, played through
	/// the handlers of its cells and menu items. The scores file lies in a temporary per-user
	/// application data folder (XDG_DATA_HOME).
	/// </summary>
	[Collection ("Mines")]
	public class MinesTests : IDisposable
	{
		readonly XrwXAML.Application _application = new XrwXAML.Application ();
		readonly MainWindow _window;
		readonly string _dataHome = Path.Combine (Path.GetTempPath (), "MinesTests" + Guid.NewGuid ().ToString ("N"));
		readonly string _previousDataHome = Environment.GetEnvironmentVariable ("XDG_DATA_HOME");
		readonly string _scoresFile;

		public MinesTests ()
		{
			Environment.SetEnvironmentVariable ("XDG_DATA_HOME", _dataHome);
			_scoresFile = Path.Combine (_dataHome, "Mines", "scores.xml");
			Directory.CreateDirectory (Path.GetDirectoryName (_scoresFile));
			WriteScores ();
			_application.MainWindow = _window = new MainWindow ();
			// Shown as App shows it (Application.Run does so), so that the user's presses reach its widgets.
			XrwTestSupport.ShowWindow (_window, 500, 650);
			Pump (() => ((XrwCore)Cell ("H08").imageBoardCell.UnderlayingObjectForXaml).AssignedSize.Width > 0, 5);
		}

		public void Dispose ()
		{
			if (XrwApplicationFramework.Instance.ApplicationShell != null)
				XrwApplicationFramework.Instance.ApplicationShell.Dispose ();
			Environment.SetEnvironmentVariable ("XDG_DATA_HOME", _previousDataHome);
			Directory.Delete (_dataHome, true);
		}

		/// <summary>A scores file with these entries that asks for no warning about the per-user folder.</summary>
		void WriteScores (params string[] scores)
		{
			File.WriteAllText (_scoresFile, "<Mines><Scores>" + string.Concat (scores) +
			                   "</Scores><Settings><SuppressNoCommonAppDataWarning value=\"true\" /></Settings></Mines>");
		}

		static string Score (int score, int time, string player)
		{
			return "<Score score=\"" + score + "\" time=\"" + time + "\" date=\"d\" player=\"" + player + "\" />";
		}

		/// <summary>A cell by its row and column ("A01" ... "H08").</summary>
		BoardCell Cell (string name)
		{
			return (BoardCell)typeof (MainWindow).GetField ("boardcell0" + name).GetValue (_window);
		}

		/// <summary>The pixel the window shows (after its redraw) just right of the middle of an image.</summary>
		ulong Centre (Image picture)
		{
			XrwCore image = (XrwCore)picture.UnderlayingObjectForXaml;
			Pump (() => false, 0.3);
			return XrwTestSupport.Pixel (image, image.AssignedPosition.X + image.AssignedSize.Width / 2 + 1, image.AssignedPosition.Y + image.AssignedSize.Height / 2);
		}

		IEnumerable<BoardCell> Cells ()
		{
			return typeof (MainWindow).GetFields ().Where (f => f.FieldType == typeof (BoardCell)).Select (f => (BoardCell)f.GetValue (_window));
		}

		/// <summary>Hide the mines in these cells only.</summary>
		void Arrange (params string[] mines)
		{
			foreach (BoardCell cell in Cells ())
				cell.HasMine = mines.Any (name => Cell (name) == cell);
		}

		void Shows (string cell, string resourceKey)
		{
			Assert.Same (_window.FindResource (resourceKey), Cell (cell).imageBoardCell.Source);
		}

		static void Raise (UIElement element, RoutedEvent routedEvent, MouseButton button)
		{
			MouseButtonEventArgs e = new MouseButtonEventArgs (new MouseDevice (), 0, button);
			e.RoutedEvent = routedEvent;
			element.RaiseEvent (e);
		}

		/// <summary>Click a cell (its image).</summary>
		void Click (string cell, MouseButton button)
		{
			Raise (Cell (cell).imageBoardCell, UIElement.MouseUpEvent, button);
		}

		/// <summary>The widget with this label within a composite.</summary>
		static XrwLabelBase Labelled (XrwComposite composite, string label)
		{
			return XrwTestSupport.Find<XrwLabelBase> (composite, widget => widget.Label.Trim () == label);
		}

		/// <summary>Choose an entry of a menu of the menu bar (a menu opens again only 150 ms after it has closed).</summary>
		void Choose (string menu, string entry)
		{
			Pump (() => false, 0.2);
			XrwTestSupport.Click (Labelled ((XrwComposite)_window.MainMenu.UnderlayingObjectForXaml, menu));
			XrwSimpleMenu shown = null;
			Pump (() => (shown = XrwApplicationFramework.Instance.ApplicationShell.Shells.OfType<XrwSimpleMenu> ().FirstOrDefault (m => m.IsRealized)) != null, 5);
			XrwTestSupport.Click (Labelled (shown, entry));
		}

		static string Digits (params System.Windows.ExtControls.SimpleSevenSegment[] digits)
		{
			return new string (digits.Select (d => d.DisplayCharacter).ToArray ());
		}

		string MineCounter ()
		{
			return Digits (_window.sevensegmentTwoMines, _window.sevensegmentOneMines, _window.sevensegmentZeroMines);
		}

		string Clock ()
		{
			return Digits (_window.sevensegmentThreeElapsed, _window.sevensegmentTwoElapsed, _window.sevensegmentOneElapsed, _window.sevensegmentZeroElapsed);
		}

		/// <summary>Process the events as the program's loop does until a condition holds, at most so many seconds.</summary>
		void Pump (Func<bool> condition, double seconds)
		{
			XrwApplicationShell shell = XrwApplicationFramework.Instance.ApplicationShell;
			MethodInfo doEvent = typeof (XrwXAML.Application).GetMethod ("XrwDoEvent", BindingFlags.NonPublic | BindingFlags.Instance);
			for (DateTime end = DateTime.Now.AddSeconds (seconds); !condition () && DateTime.Now < end; )
			{
				if ((int)X11lib.XPending (shell.Display) > 0)
					doEvent.Invoke (_application, null);
				else
					Thread.Sleep (10);
			}
		}

		/// <summary>
		/// Do an action that opens a window (a modal window or a message box, whose loop it may run
		/// itself) or runs the application, and process the events until the window is answered: a
		/// timer on the loop hands the first window find returns to answer, which ends its loop.
		/// Fails when nothing is found within 10 s.
		/// </summary>
		void Answer<T> (Action action, Func<T> find, Action<T> answer) where T : class
		{
			bool answered = false;
			dynamic timer = XrwTestSupport.NewTimer (50);
			timer.Tick += new EventHandler ((sender, e) => {
				T found = (answered ? null : find ());
				if (found != null)
				{
					answered = true;
					answer (found);
				}
			});
			timer.Start ();
			try
			{
				action ();
				if (XrwApplicationFramework.Instance.ApplicationShell != null)
					Pump (() => answered, 10);
			}
			finally
			{
				timer.Stop ();
				timer.Dispose ();
			}
			Assert.True (answered, "Nothing to answer opened.");
		}

		/// <summary>Run an action that shows the Scores dialog: the list it shows, closed with OK.</summary>
		List<ScoreItem> ShowScores (Action action)
		{
			List<ScoreItem> shown = null;
			int height = 0, wanted = 0;
			Answer (action, () => {
				Scores scores = _application.XrwRecentlyCreatedWindow as Scores;
				return (scores != null && ((XrwCore)scores.UnderlayingObjectForXaml).IsRealized &&
				        ((XrwCore)scores.ScoresListView.UnderlayingObjectForXaml).AssignedSize.Height > 0 ? scores : null);
			}, scores => {
				shown = ((IEnumerable)scores.ScoresListView.ItemsSource).Cast<ScoreItem> ().ToList ();
				XrwCore list = (XrwCore)scores.ScoresListView.UnderlayingObjectForXaml;
				height = list.AssignedSize.Height;
				wanted = list.PreferredSize (SizeExtension.NanSize ()).Height;
				XrwTestSupport.Click (Labelled ((XrwComposite)scores.UnderlayingObjectForXaml, "OK"));
			});
			// The dialog is as large as its list wants to be: every row shows.
			Assert.InRange (height, wanted, int.MaxValue);
			return shown;
		}

		/// <summary>Rank a score into the scores file (as a win does) and show the list.</summary>
		List<ScoreItem> ShowScores (ScoreItem newScore)
		{
			MethodInfo update = typeof (MainWindow).GetMethod ("UpdateAndShowScores", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof (ScoreItem) }, null);
			return ShowScores (() => update.Invoke (_window, new object[] { newScore }));
		}

		void AssertNewGame ()
		{
			Assert.All (Cells (), cell => Assert.Same (_window.FindResource (MainWindow.Untouched), cell.imageBoardCell.Source));
			Assert.Equal (10, Cells ().Count (cell => cell.HasMine));
			Assert.Equal ("010", MineCounter ());
			Assert.Equal ("0000", Clock ());
			Assert.Same (_window.FindResource ("SmilyGood"), _window.imageSmily.Source);
			// The smiley shows, in its yellow.
			Assert.Equal (0xAAAA00UL, Centre (_window.imageSmily));
		}

		[Fact]
		public void ANewGameStartsOnStartOnRestartAndOnASmileyClick ()
		{
			AssertNewGame ();

			Click ("A01", MouseButton.Right);
			Choose ("File", "Restart");
			Pump (() => MineCounter () == "010", 5);
			AssertNewGame ();

			Raise (Cells ().First (cell => cell.HasMine).imageBoardCell, UIElement.MouseUpEvent, MouseButton.Left);
			Raise (_window.imageSmily, UIElement.MouseUpEvent, MouseButton.Left);
			AssertNewGame ();
		}

		[Fact]
		public void LeftClickShowsTheCountOpensAroundA0AndAMineEndsTheGame ()
		{
			// A01 is free but walled in by mines, so opening the board does not win.
			Arrange ("A02", "B01", "B02");
			Click ("C03", MouseButton.Left);
			Shows ("C03", MainWindow.OneNeighbour);
			// The cell shows its picture, scaled to the cell: the dark blue stroke of the "1" in its middle.
			Assert.Equal (0x0000AAUL, Centre (Cell ("C03").imageBoardCell));
			Click ("C02", MouseButton.Left);
			Shows ("C02", MainWindow.TwoNeighbour);

			// A 0 opens the cells around it, on to the cells beside mines; a flagged cell stays.
			Click ("G07", MouseButton.Right);
			Click ("H08", MouseButton.Left);
			Shows ("H08", MainWindow.NoNeighbour);
			Shows ("A04", MainWindow.NoNeighbour);
			Shows ("A03", MainWindow.TwoNeighbour);
			Shows ("G07", MainWindow.MarkedMine);
			Shows ("A01", MainWindow.Untouched);

			Click ("A02", MouseButton.Left);
			Shows ("A02", MainWindow.ExplodedMine);
			Assert.False (_window.GameStateGood);
			Assert.Same (_window.FindResource ("SmilyBad"), _window.imageSmily.Source);
			Click ("A01", MouseButton.Left);
			Shows ("A01", MainWindow.Untouched);
		}

		[Fact]
		public void RightClickFlagsAndUnflagsACoveredCellAndTheCounterStaysAtOrAbove0 ()
		{
			// The first flag is pressed as a user does.
			XrwTestSupport.Click ((XrwCore)Cell ("A01").imageBoardCell.UnderlayingObjectForXaml, 3);
			Pump (() => MineCounter () == "009", 2);
			Shows ("A01", MainWindow.MarkedMine);
			Assert.Equal ("009", MineCounter ());
			Click ("A01", MouseButton.Right);
			Shows ("A01", MainWindow.Untouched);
			Assert.Equal ("010", MineCounter ());

			// No more flags than mines.
			_window.UndetectedMines = 1;
			Click ("A01", MouseButton.Right);
			Click ("A02", MouseButton.Right);
			Shows ("A02", MainWindow.Untouched);
			Assert.Equal ("000", MineCounter ());

			// An uncovered cell takes no flag.
			Arrange ("B01", "B02", "B03");
			Click ("C02", MouseButton.Left);
			Click ("A01", MouseButton.Right);
			Click ("C02", MouseButton.Right);
			Shows ("C02", MainWindow.ThreeNeighbour);
			Assert.Equal ("001", MineCounter ());

			// A flagged cell without a mine that is uncovered gives its flag back.
			Click ("C03", MouseButton.Right);
			Click ("C03", MouseButton.Left);
			Shows ("C03", MainWindow.TwoNeighbour);
			Assert.Equal ("001", MineCounter ());
		}

		[Fact]
		public void TheClockCountsWhileAGameRunsAndStopsWhenItIsWon ()
		{
			Pump (() => Clock () != "0000", 3);
			Assert.Equal ("0001", Clock ());

			Arrange ("A01");
			ShowScores (() => Click ("H08", MouseButton.Left));
			string stopped = Clock ();
			// A won board takes no more clicks: the mine stays covered and the smiley good.
			Click ("A01", MouseButton.Left);
			Shows ("A01", MainWindow.Untouched);
			Assert.Same (_window.FindResource ("SmilyGood"), _window.imageSmily.Source);
			Pump (() => false, 1.5);
			Assert.Equal (stopped, Clock ());
		}

		[Fact]
		public void AWinIsRankedIntoTheScoresShownAndFileScoreShowsThemAgain ()
		{
			// The last free cell is pressed as a user does.
			Arrange ("A01");
			Click ("A02", MouseButton.Left);
			ScoreItem won = Assert.Single (ShowScores (() => XrwTestSupport.Click ((XrwCore)Cell ("H08").imageBoardCell.UnderlayingObjectForXaml)));
			Assert.Equal (1, won.Place);
			// 10 mines × 100 points less the seconds played.
			Assert.InRange (won.Score, 990, 1000);
			Assert.Equal (1000 - won.Score, won.Time);
			Assert.Equal (Environment.UserName, won.Player);

			ScoreItem stored = Assert.Single (ShowScores (() => Choose ("File", "Score")));
			Assert.Equal (won.Score, stored.Score);
			Assert.Equal (won.Date, stored.Date);
		}

		[Fact]
		public void ScoresRankByScoreThenByTimeAndTheListKeeps25 ()
		{
			WriteScores (new[] { Score (120, 45, "a"), Score (100, 30, "b"), Score (100, 50, "c") }
			             .Concat (Enumerable.Range (0, 22).Select (i => Score (50, 10, "z" + i))).ToArray ());
			List<ScoreItem> shown = ShowScores (new ScoreItem (0, 100, 40, "d", "new"));
			Assert.Equal (new[] { "a", "b", "new", "c", "z0" }, shown.Take (5).Select (s => s.Player));
			Assert.Equal (Enumerable.Range (1, 25), shown.Select (s => s.Place));
			Assert.Equal ("z20", shown[24].Player);

			// Last on a full list: dropped at once, and the file keeps 25.
			shown = ShowScores (new ScoreItem (0, 50, 11, "d", "last"));
			Assert.DoesNotContain (shown, s => s.Player == "last");
			XmlDocument file = new XmlDocument ();
			file.Load (_scoresFile);
			Assert.Equal (25, file.SelectNodes ("/Mines/Scores/Score").Count);
		}

		[Fact]
		public void HelpAndAboutShowTheirMessageBoxes ()
		{
			foreach (var (item, caption) in new[] { ("Help", "Help for Mines for WPF application"), ("About", "About Mines for WPF application") })
			{
				string title = null;
				Answer (() => Choose ("?", item),
				        () => XrwApplicationFramework.Instance.ApplicationShell.Shells.OfType<XrwMessageBox> ().FirstOrDefault (box => box.IsRealized),
				        box => { title = box.Title; box.DefaultClose (); });
				Assert.Equal (caption, title);
			}
		}

		[Fact]
		public void FileExitEndsTheProgram ()
		{
			Answer (() => _application.Run (), () => _window, window => Choose ("File", "Exit"));
			Assert.Null (XrwApplicationFramework.Instance.ApplicationShell);
		}

		[Fact]
		public void XamlMinesPrintsItsGreeting ()
		{
			ProcessStartInfo start = new ProcessStartInfo ("mono", "\"" + Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "XamlMines.exe") + "\"");
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			using (Process program = Process.Start (start))
				Assert.Equal ("Hello World!", program.StandardOutput.ReadToEnd ().Trim ());
		}
	}
}
