/*
 * Runs the widget demo's Main on a background thread as its message loop and drives it from a
 * second, static display connection, through pointer and key events sent by XrwTestSupport. The
 * widgets change on the loop thread, so every check polls through Until. Until treats exceptions
 * as "not yet" and fails after 10 seconds. Private members (the status label field, the ribbon's
 * area methods) are reached by reflection. Each test starts with Start and ends either with Close
 * or with Exit, and in both cases joins the loop thread so that the next test begins with no
 * window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using X11;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	/// <summary>
	/// The widget demo (013_X11) as a user runs it: Main on a thread of its own (its message
	/// loop), events sent to its widgets from a display connection of the test's own.
	/// </summary>
	public class X11WindowTests
	{
		/// <summary>
		/// One connection shared by all tests, separate from the program's own; clicks and key
		/// presses are sent from it.
		/// </summary>
		static readonly IntPtr Display = X11lib.XOpenDisplay (null);

		/// <summary>Run Main and wait until the window and its status line are shown.</summary>
		static X11Window Start (out Thread loop)
		{
			// The shell from before the start is noted so that a shell left over from an earlier
			// test is not taken for the new window.
			XrwApplicationShell before = XrwApplicationFramework.Instance.ApplicationShell;
			// A background thread cannot keep the test process alive if its loop never ends.
			loop = new Thread (X11Window.Main) { IsBackground = true };
			loop.Start ();
			X11Window window = null;
			// window is assigned inside the condition; Status throws while it is still null, which
			// Holds turns into false until the window is realized.
			Until (() => (window = XrwApplicationFramework.Instance.ApplicationShell as X11Window) != before && Status (window).IsRealized);
			return window;
		}

		/// <summary>Close the window as the window manager's close button does; Main must end.</summary>
		static void Close (X11Window window, Thread loop)
		{
			RequestClose (window.Window);
			// Joining proves Main returned; ten seconds bounds the wait.
			Assert.True (loop.Join (10000), "The program did not end.");
		}

		/// <summary>Wait until a condition holds (the loop thread changes the widgets meanwhile); fail after 10 s.</summary>
		static void Until (Func<bool> condition)
		{
			// The condition is checked first, and the deadline is checked only after a miss, with
			// 20 ms between tries.
			for (DateTime end = DateTime.Now.AddSeconds (10); !Holds (condition); Thread.Sleep (20))
				Assert.True (DateTime.Now < end, "The expected state was not reached.");
		}

		static bool Holds (Func<bool> condition)
		{
			// Lookups such as First, Last or a cast throw while the widgets are still being built;
			// a throw counts as not yet true.
			try { return condition (); }
			catch (Exception) { return false; }
		}

		static XrwLabel Status (X11Window window)
		{
			// Status reads a private field by name, so a renamed field makes this throw rather
			// than return null.
			return (XrwLabel)typeof (X11Window).GetField ("_labelStatus", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (window);
		}

		static void UntilStatus (X11Window window, string text)
		{
			Until (() => Status (window).Label == text);
		}

		/// <summary>A widget and the widgets within it, depth first.</summary>
		static IEnumerable<XrwCore> All (XrwCore widget)
		{
			yield return widget;
			// The children are copied with ToArray before the recursion so that the walk does not
			// run over the list while the loop thread changes it.
			if (widget is XrwComposite)
				foreach (XrwICompositeChildWrapper child in ((XrwComposite)widget).ChildrenFullAccess.ToArray ())
					foreach (XrwCore inner in All (child.Unwrap ().AsRealizable))
						yield return inner;
		}

		/// <summary>The first widget of a type (and a label) within a widget.</summary>
		static T Find<T> (XrwCore root, string label = null) where T : XrwCore
		{
			// The label is read through a string property named "Label"; widgets without one give
			// null and match only when no label is asked for. First throws when nothing matches,
			// which Until retries.
			return All (root).OfType<T> ().First (w => label == null || label == (string)w.GetType ().GetProperty ("Label", typeof (string))?.GetValue (w));
		}

		/// <summary>The shown dialog of a type (a transient shell of the window).</summary>
		static T Dialog<T> (X11Window window) where T : XrwWmShell
		{
			T dialog = null;
			// Last throws while no other realized shell exists, so the != null test passes once
			// any realized dialog other than the window is there, and the newest one is taken.
			Until (() => (dialog = window.Shells.ToArray ().OfType<T> ().Last (d => d.IsRealized && d != window)) != null);
			return dialog;
		}

		/// <summary>Move the pointer to a point of the window a widget is drawn in (its centre), press and release button 1 there.</summary>
		static void Click (XrwCore widget, Point? at = null)
		{
			XrwTestSupport.Click (Display, widget, at);
		}

		/// <summary>Click an area of the ribbon (the application menu button, a tab header) that only the ribbon knows.</summary>
		static void Click (XrwRibbon ribbon, string area, int index = 0)
		{
			// The area is the name of a non-public parameterless method of XrwRibbon, returning
			// either one Rectangle or a List of them.
			object areas = typeof (XrwRibbon).GetMethod (area, BindingFlags.NonPublic | BindingFlags.Instance).Invoke (ribbon, null);
			Rectangle r = (areas is Rectangle ? (Rectangle)areas : ((List<Rectangle>)areas)[index]);
			// Worked example: a rectangle at 10,20 sized 30 by 10 is clicked at 25,25.
			Click (ribbon, new Point (r.X + r.Width / 2, r.Y + r.Height / 2));
		}

		[Fact]
		public void WindowShowsRibbonTreeNotebookAndStatusAndTheWindowManagersCloseEndsIt ()
		{
			X11Window window = Start (out Thread loop);
			// WM_NAME is read from the server, up to 64 longs of any type; count is the number of
			// items returned.
			X11lib.XGetWindowProperty (Display, window.Window, X11lib.XInternAtom (Display, "WM_NAME", TBoolean.False), (TLong)0, (TLong)64, TBoolean.False,
			                           X11lib.AnyPropertyType, out IntPtr type, out TInt format, out TUlong count, out TUlong after, out IntPtr name);
			Assert.Equal ("Hello X11 from C#!", Marshal.PtrToStringAnsi (name, (int)count));
			// The box's children in order: ribbon, viewport, notebook and status label.
			XrwCore[] parts = Find<XrwBox> (window).ChildrenFullAccess.Select (c => c.Unwrap ().AsRealizable).ToArray ();
			Assert.IsType<XrwRibbon> (parts[0]);
			Assert.Single (All (Assert.IsType<XrwViewport> (parts[1])).OfType<XrwTree> ());
			XrwNotebook notebook = Assert.IsType<XrwNotebook> (parts[2]);
			// The tabs lie below the pages.
			Assert.True (notebook.TabWidget (0).Parent.AssignedPosition.Y > notebook.ChildrenFullAccess[1].Unwrap ().AsRealizable.AssignedPosition.Y);
			Assert.Same (Status (window), parts[3]);
			Close (window, loop);
		}

		[Fact]
		public void ApplicationMenuOpenAndSaveAsOpenTheFileDialogAndExitEndsTheProgram ()
		{
			X11Window window = Start (out Thread loop);
			XrwRibbon ribbon = Find<XrwRibbon> (window);
			XrwFileSelectionDialog open = null;
			// Open and Save as each show a file dialog; Exit must end Main without Close.
			foreach (string entry in new[] { "Open", "Save as", "Exit" })
			{
				Click (ribbon, "AppButtonArea");
				Until (() => ribbon.ApplicationMenu.IsRealized);
				Click (Find<XrwSme> (ribbon.ApplicationMenu, entry));
				if (entry == "Exit")
					break;
				XrwFileSelectionDialog dialog = Dialog<XrwFileSelectionDialog> (window);
				// open holds the previous dialog (null at first), so each pass must show a new
				// dialog.
				Assert.NotSame (open, dialog);
				Click (Find<XrwCore> (dialog, "Cancel"));
				UntilStatus (window, "File selection dialog closed with: Cancel");
				open = dialog;
			}
			Assert.True (loop.Join (10000), "Exit did not end the program.");
		}

		[Fact]
		public void DialogButtonsOpenTheirDialogAndTheStatusTellsHowItWasClosed ()
		{
			X11Window window = Start (out Thread loop);
			var buttons = new[] { ("Message\nbox", "Message box"), ("Font\ndialog", "Font selection dialog"), ("File\ndialog", "File selection dialog"),
			                      ("Message box", "Message box"), ("Font dialog", "Font selection dialog"), ("File dialog", "File selection dialog") };
			foreach (var (label, dialog) in buttons)
			{
				// Only the first button's dialog is confirmed with OK; the others are cancelled.
				string result = (label == buttons[0].Item1 ? "OK" : "Cancel");
				Click (Find<XrwRibbonButton> (window, label));
				Click (Find<XrwCore> (Dialog<XrwWmShell> (window), result));
				UntilStatus (window, dialog + " closed with: " + result);
			}
			Close (window, loop);
		}

		[Fact]
		public void RadioAndToggleGroupsSwitchAndWriteTheStatusAsDoThePanelLaunchers ()
		{
			X11Window window = Start (out Thread loop);
			// Index 1 selects the second tab header, whose panels hold the control groups.
			Click (Find<XrwRibbon> (window), "HeaderAreas", 1);
			XrwRibbonControlGroup[] groups = All (window).OfType<XrwRibbonControlGroup> ().ToArray ();
			Until (() => groups[0].IsRealized);
			Action<int, int> clickNode = (group, node) =>
				Click (groups[group], new Point (groups[group].AssignedPosition.X + 11 + 20 * node, groups[group].AssignedPosition.Y + 11));
			// One digit per node, e.g. "0010" when only the third node is selected.
			Func<int, string> selected = group => string.Concat (groups[group].Nodes.Select (n => n.Selected ? "1" : "0"));

			clickNode (0, 2);
			Until (() => selected (0) == "0010");
			UntilStatus (window, "XrwRibbonControlGroup inside 'Radio' clicked.");
			// Group 2 keeps both of its clicks ("110"); group 3 keeps only the last one ("01").
			clickNode (2, 0);
			clickNode (2, 1);
			clickNode (3, 0);
			clickNode (3, 1);
			Until (() => selected (2) == "110" && selected (3) == "01");
			UntilStatus (window, "XrwRibbonControlGroup inside 'Toggle' clicked.");

			foreach (string panel in new[] { "Radio", "Toggle" })
			{
				XrwRibbonPanel launcher = Find<XrwRibbonPanel> (window, panel);
				// Each panel's launcher is clicked 8 pixels in from the panel's bottom right
				// corner.
				Click (launcher, new Point (launcher.AssignedPosition.X + launcher.AssignedSize.Width - 8, launcher.AssignedPosition.Y + launcher.AssignedSize.Height - 8));
				UntilStatus (window, "XrwRibbonPanel '" + panel + "' dialog launcher clicked.");
			}
			Close (window, loop);
		}

		[Fact]
		public void SplitButtonsOpenTheirMenu ()
		{
			X11Window window = Start (out Thread loop);
			// Index 2 selects the third tab header, where exactly two split buttons are expected.
			Click (Find<XrwRibbon> (window), "HeaderAreas", 2);
			XrwRibbonSplitButton[] splitButtons = All (window).OfType<XrwRibbonSplitButton> ().ToArray ();
			Assert.Equal (2, splitButtons.Length);
			foreach (XrwRibbonSplitButton splitButton in splitButtons)
			{
				Until (() => splitButton.IsRealized);
				Click (splitButton);
				Until (() => splitButton.Menu.IsRealized);
				Assert.Equal ("About", Find<XrwSme> (splitButton.Menu).Label);
				Click (Find<XrwSme> (splitButton.Menu, "Help"));
				// Choosing "Help" must close the menu before the next split button is tried.
				Until (() => !splitButton.Menu.IsRealized);
			}
			Close (window, loop);
		}

		[Fact]
		public void TreeExpandsAndCollapsesItsNodesAndTheViewportScrollsThem ()
		{
			X11Window window = Start (out Thread loop);
			XrwViewport viewport = Find<XrwViewport> (window);
			XrwTree tree = Find<XrwTree> (viewport);
			// With a NaN size the tree reports the height its shown rows need.
			Func<int> height = () => tree.PreferredSize (System.Windows.SizeExtension.NanSize ()).Height;
			int collapsed = height ();

			// The expander of "Node 1" (within the padding and the first row) shows "Node 1a" and "Node 1b".
			Click (tree, new Point (3 + XrwTree.INDENT / 2, 3));
			Until (() => height () > collapsed);
			// Worked example: expanding adds two rows and the collapsed tree has 3, so collapsed
			// 66 and then 106 give row 20 and padding (66 - 60) / 2 = 3.
			int row = (height () - collapsed) / 2, padding = (collapsed - 3 * row) / 2;
			// "Node 1a" shows "Node 1aa": the rows no longer fit, the vertical scrollbar appears.
			Click (tree, new Point (padding + XrwTree.INDENT + XrwTree.INDENT / 2, padding + row + row / 2));
			Until (() => height () == collapsed + 3 * row);
			// The second scrollbar in depth-first order is the one the test takes as vertical.
			Until (() => All (viewport).OfType<XrwScrollbar> ().ElementAt (1).Visibility == Visibility.Visible);

			// Collapsing "Node 1" hides its descendants as well, so the height returns to the
			// collapsed value.
			Click (tree, new Point (padding + XrwTree.INDENT / 2, padding + row / 2));
			Until (() => height () == collapsed);
			Close (window, loop);
		}

		[Fact]
		public void NotebookPagesMenuToggleRadioSpinComboAndEditWork ()
		{
			X11Window window = Start (out Thread loop);
			XrwNotebook notebook = Find<XrwNotebook> (window);
			XrwMenuButton menuButton = Find<XrwMenuButton> (notebook);
			for (int entry = 1; entry <= 3; entry++)
			{
				// A press within 150 ms after the menu closed counts as the click that closed it.
				Until (() => !menuButton.Menu.IsRealized);
				// Waiting 200 ms keeps the next press outside the 150 ms after the menu closed.
				Thread.Sleep (200);
				Click (menuButton);
				Until (() => menuButton.Menu.IsRealized);
				Click (Find<XrwSme> (menuButton.Menu, "Menu test entry " + entry));
				UntilStatus (window, "MenuEntryButton_" + entry);
			}
			// The focus is moved away from the window first, so the wait below passes only once
			// clicking "Close menu" brings it back.
			X11lib.XSetInputFocus (Display, (IntPtr)1, X11lib.TRevertTo.RevertToParent, (TUlong)0);
			Click (Find<XrwCommand> (notebook, "Close menu"));
			Until (() => X11lib.XGetInputFocus (Display, out IntPtr focus, out X11lib.TRevertTo revert) != 0 && focus == window.Window);

			// Each page is shown by its tab before its widgets are used.
			Func<int, XrwCore, XrwCore> show = (page, widget) => {
				Click (notebook.TabWidget (page));
				Until (() => widget.Parent.Visibility == Visibility.Visible);
				return widget;
			};
			List<string> switches = new List<string> ();
			// Handlers are attached only to the toggles and radios whose label contains " test ".
			foreach (XrwToggle toggle in All (notebook).OfType<XrwToggle> ().Where (t => t.Label.Contains (" test ")))
			{
				toggle.SwitchedOn += source => switches.Add (toggle.Label + " on");
				toggle.SwitchedOff += source => switches.Add (toggle.Label + " off");
			}
			Click (show (1, Find<XrwToggle> (notebook, "Toggle test 1")));
			Click (Find<XrwToggle> (notebook, "Toggle test 1"));
			Click (show (2, Find<XrwRadio> (notebook, "Radio test 1")));
			Click (Find<XrwRadio> (notebook, "Radio test 2"));
			Until (() => switches.Count == 5);
			// Radio 2 reports "on" before radio 1 reports "off", giving five events from four
			// clicks.
			Assert.Equal (new[] { "Toggle test 1 on", "Toggle test 1 off", "Radio test 1 on", "Radio test 2 on", "Radio test 1 off" }, switches);

			XrwTextSpinButton spin = (XrwTextSpinButton)show (3, Find<XrwTextSpinButton> (notebook));
			// The click falls 4 pixels in from the spin button's right edge at its vertical centre
			// and must advance it to "Text 2".
			Click (spin, new Point (Centre (spin).X + spin.AssignedSize.Width / 2 - 4, Centre (spin).Y));
			Until (() => spin.SelectedValue == "Text 2");
			XrwComboBox comboBox = Find<XrwComboBox> (notebook);
			Click (comboBox);
			Until (() => comboBox.Dropdown.IsRealized);
			Click (Find<XrwSme> (comboBox.Dropdown, "B"));
			Until (() => comboBox.Selection == 3);

			XrwText text = (XrwText)show (4, Find<XrwText> (notebook));
			Assert.Equal ("Hello all together!", text.Text);
			// The click near the right end places the cursor after the text, so the key press
			// appends 'x'.
			Click (text, new Point (text.AssignedSize.Width - 4, text.AssignedSize.Height / 2));
			Key (Display, text.Window, 3, 3, 'x');
			Until (() => text.Text == "Hello all together!x");
			Close (window, loop);
		}
	}
}
