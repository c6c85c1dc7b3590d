/*
 * Drives the Windows Forms Mines game on the form that Program.mainInstance holds, with its
 * message loop running on a background STA thread that the static constructor starts once. Every
 * test passes its actions to Play, which runs them on that thread through Invoke. While an action
 * runs, an Application.Idle handler closes each message box and records its text, and hands any
 * other visible dialog to the answer callback. All tests share one form and its board, so each
 * begins with Restart or Start to get a fresh Beginner board.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mines;
using Xunit;

namespace Xrw.Tests
{
	/// <summary>
	/// The jobs of the Windows Forms Mines (003_Mines/MinesForms.csproj), played on the form that
	/// Program runs, on a thread of its own as Main does. Message boxes and the settings dialog are
	/// answered from Application.Idle while they are open.
	/// </summary>
	public class MinesFormsTests
	{
		static Form1 Game {
			get { return Program.mainInstance; }
		}

		/// <summary>
		/// Invoke needs the form's window handle, so this waits up to 30 s until the form has been
		/// shown; Windows Forms needs an STA thread.
		/// </summary>
		static MinesFormsTests ()
		{
			var shown = new ManualResetEvent (false);
			var ui = new Thread (() => {
				Program.mainInstance.Shown += (s, e) => shown.Set ();
				Application.Run (Program.mainInstance);
			});
			ui.IsBackground = true;
			ui.SetApartmentState (ApartmentState.STA);
			ui.Start ();
			shown.WaitOne (30000);
		}

		static T Find<T> (Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find (name, true)[0];
		}

		static void Click (box cell, MouseButtons button)
		{
			// OnMouseUp is protected, so reflection calls it to run the cell's mouse-up handling
			// as a single press at (10, 10), with no real mouse input.
			typeof (Control).GetMethod ("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke (cell, new object[] { new MouseEventArgs (button, 1, 10, 10, 0) });
		}

		/// <summary>
		/// Runs action on the form's thread; answer fills each dialog that opens, and each message
		/// box is closed. Returns the texts of the message boxes.
		/// </summary>
		static List<string> Play (Action action, Action<Form> answer = null)
		{
			var texts = new List<string> ();
			var seen = new HashSet<Form> ();
			// The forms are copied into a list first because closing one changes
			// Application.OpenForms; seen makes sure each dialog is handled only once, since Idle
			// fires again and again.
			EventHandler idle = (s, e) => {
				foreach (Form dialog in new ArrayList (Application.OpenForms))
					if (dialog != Game && dialog.Visible && seen.Add (dialog)) {
						// A form that has a private msgbox_text field counts as a message box; any
						// other form goes to answer.
						FieldInfo text = dialog.GetType ().GetField ("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						if (text == null) {
							answer (dialog);
							continue;
						}
						texts.Add ((string)text.GetValue (dialog));
						dialog.Close ();
					}
			};
			// Invoke blocks until the action returns; a modal dialog opened by the action runs its
			// own loop, whose Idle events reach this handler, and that is how the dialog gets
			// closed.
			Game.Invoke ((MethodInvoker)(() => {
				Application.Idle += idle;
				try {
					action ();
				} finally {
					Application.Idle -= idle;
				}
			}));
			return texts;
		}

		static IEnumerable<box> Cells {
			get { return Game.field.Cast<box> (); }
		}

		static void Restart ()
		{
			// Index 0 is Beginner: 12 columns, 8 rows and 11 mines in the levels table below.
			Find<ComboBox> (Game, "difficultycombobox").SelectedIndex = 0;
			Find<Button> (Game, "restartgamebutton").PerformClick ();
		}

		/// <summary>
		/// A new Beginner board whose first click is at column 5, row 4.
		/// </summary>
		static void Start ()
		{
			Restart ();
			Click (Game.field[5, 4], MouseButtons.Left);
		}

		static void Win ()
		{
			Start ();
			// Clicking every cell that has no mine and is still covered after the first click wins
			// the board.
			foreach (box cell in Cells.Where (c => !c.mine && !c.revealed).ToList ())
				Click (cell, MouseButtons.Left);
		}

		[Fact]
		public void EachDifficultyStartsItsBoardAndRestartStartsOver ()
		{
			// Columns, rows and mines of Beginner ... Extreme.
			int[,] levels = { { 12, 8, 11 }, { 15, 12, 25 }, { 24, 15, 54 }, { 30, 22, 106 }, { 40, 28, 200 } };
			Play (() => {
				var combobox = Find<ComboBox> (Game, "difficultycombobox");
				for (int level = 4; level >= 0; --level) {
					combobox.SelectedIndex = level;
					Assert.Equal (levels[level, 0], Game.field.GetLength (0));
					Assert.Equal (levels[level, 1], Game.field.GetLength (1));
					// The panel holds one control per cell, for example 12 × 8 = 96 for Beginner.
					Assert.Equal (levels[level, 0] * levels[level, 1], Find<Panel> (Game, "panel").Controls.Count);
					Assert.Equal (levels[level, 2].ToString (), Find<Label> (Game, "minesleftlabel").Text);
				}
				Start ();
				box[,] played = Game.field;
				Find<Button> (Game, "restartgamebutton").PerformClick ();
				Assert.NotSame (played, Game.field);
				Assert.False (Game.gamestarted || Game.timer.Enabled || Cells.Any (c => c.mine || c.revealed));
			});
		}

		[Fact]
		public void FirstClickPlacesTheMinesAwayAndFlagsCountDown ()
		{
			Play (() => {
				Restart ();
				Assert.False (Game.timer.Enabled);
				Click (Game.field[5, 4], MouseButtons.Left);
				Assert.True (Game.timer.Enabled);
				Assert.Equal (11, Cells.Count (c => c.mine));
				// No mine lies within one column and one row of the first click at (5, 4).
				Assert.DoesNotContain (Cells, c => c.mine && Math.Abs (c.x - 5) <= 1 && Math.Abs (c.y - 4) <= 1);
				Assert.True (Game.field[5, 4].revealed);

				box covered = Cells.First (c => !c.revealed);
				// Flagging lowers the mine counter from 11 to 10, and removing the flag puts it
				// back.
				Click (covered, MouseButtons.Right);
				Assert.Equal ("10", Find<Label> (Game, "minesleftlabel").Text);
				// A flagged cell does not open.
				Click (covered, MouseButtons.Left);
				Assert.False (covered.revealed);
				Click (covered, MouseButtons.Right);
				Assert.Equal ("11", Find<Label> (Game, "minesleftlabel").Text);
			});
		}

		[Fact]
		public void WinningShowsTheTimeAndUploadsTheScoreAndAMineLoses ()
		{
			// Port 0 lets the system choose a free port; TCPConnection reads MINES_SCORE_SERVER in
			// its constructor.
			var server = new TcpListener (IPAddress.Loopback, 0);
			server.Start ();
			Environment.SetEnvironmentVariable ("MINES_SCORE_SERVER", "127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
			Mines.Properties.Settings.Default.name = "Tester";
			Mines.Properties.Settings.Default.uploadscores = true;
			try {
				List<string> shown = Play (Win);
				Assert.Equal (new[] { "You won! " + Find<Label> (Game, "timelabel").Text + " seconds." }, shown);
				// The connection made during the win waits in the listener's queue until it is
				// accepted here.
				using (var reader = new StreamReader (server.AcceptTcpClient ().GetStream ()))
					Assert.Matches ("^Tester;[0-9.]+;beginner$", reader.ReadLine ());

				// With nothing listening the upload fails with a message, after the win.
				server.Stop ();
				shown = Play (Win);
				// The win message comes first and the connection failure second.
				Assert.Equal (2, shown.Count);
				Assert.StartsWith ("Unable to connect to server.", shown[1]);

				shown = Play (() => {
					Start ();
					Click (Cells.First (c => c.mine), MouseButtons.Left);
				});
				Assert.Equal (new[] { "You lost" }, shown);
				Assert.All (Cells.Where (c => c.mine), c => Assert.True (c.revealed));
				Assert.False (Game.timer.Enabled);
			} finally {
				server.Stop ();
				// Reload drops the name and upload settings set in memory above.
				Mines.Properties.Settings.Default.Reload ();
			}
		}

		[Fact]
		public void SettingsAreSavedAndAnEmptyNameSwitchesTheUploadOff ()
		{
			foreach (string name in new[] { "Tester", "" }) {
				Play (() => Find<Button> (Game, "settingsButton").PerformClick (), dialog => {
					Find<TextBox> (dialog, "nametextbox").Text = name;
					Find<CheckBox> (dialog, "uploadscorescheckbox").Checked = true;
					Find<Button> (dialog, "okbutton").PerformClick ();
				});
				// Reload reads back what OK saved; the empty name leaves uploading off even though
				// its box was ticked.
				Mines.Properties.Settings.Default.Reload ();
				Assert.Equal (name, Mines.Properties.Settings.Default.name);
				Assert.Equal (name != "", Mines.Properties.Settings.Default.uploadscores);
			}
		}
	}
}
