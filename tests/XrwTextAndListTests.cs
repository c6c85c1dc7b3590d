/*
 * Tests the text field's keyboard editing, selection, undo/redo, validation and clipboard. It also
 * tests the list's plain, control and multi selection with second-click invocation, and the
 * viewport's scroll bars, each on a new shell from WithNewShell. Local helpers send synthetic key
 * or button events to the widget's window and then Pump the shell, so each assertion sees the
 * state after handling. Letters are sent as their lower-case key symbols, and capitals add Shift.
 */
using System;
using System.Drawing;
using X11;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	/// <summary>The text field, the list and the viewport, on the X server of DISPLAY.</summary>
	public class XrwTextAndListTests
	{
		/// <summary>
		/// The X11 ShiftMask and ControlMask bits, passed as the event state.
		/// </summary>
		const uint SHIFT = 1, CONTROL = 4;

		/// <summary>Press a key (a key symbol, with a modifier state) over a widget, as the keyboard would, and process it.</summary>
		static void Key (XrwApplicationShell shell, XrwCore widget, ulong keySym, uint state = 0)
		{
			// The key event is placed 3 pixels inside the widget's clip area, in its window's
			// coordinates.
			XrwTestSupport.Key (shell.Display, widget.Window, widget.ClipArea ().X + 3, widget.ClipArea ().Y + 3, keySym, state);
			Pump (shell);
		}

		/// <summary>
		/// One key press per character; for example 'X' goes out as 'x' with state 1.
		/// </summary>
		static void Type (XrwApplicationShell shell, XrwCore widget, string text)
		{
			foreach (char c in text)
				Key (shell, widget, char.ToLower (c), char.IsUpper (c) ? SHIFT : 0);
		}

		/// <summary>Release mouse button 1 at a point of a widget's window (at a time in ms), as a click ends.</summary>
		static void Release (XrwApplicationShell shell, XrwCore widget, int x, int y, ulong time, uint state = 0)
		{
			// The event time in milliseconds lets the list tell a second click from a fresh one.
			Button (shell, widget, XEventName.ButtonRelease, x, y, time, state);
		}

		/// <summary>
		/// Time defaults to 0, which the text tests use.
		/// </summary>
		static void Button (XrwApplicationShell shell, XrwCore widget, XEventName type, int x, int y, ulong time = 0, uint state = 0)
		{
			Pointer (shell.Display, widget.Window, type, x, y, state, time);
			Pump (shell);
		}

		[Fact]
		public void TextEditsWithCaretSelectionUndoAndRedo ()
		{
			WithNewShell (200, 30, shell =>
			{
				XrwText text = XrwText.NewTextWidget (shell);
				shell.AddChild (text);
				string reported = null;
				text.ValueChanged += (source, value) => reported = value;
				Show (shell);

				Type (shell, text, "abc");
				Assert.Equal ("abc", text.Text);
				Assert.Equal (3, text.CaretPlace.iChar);

				Key (shell, text, (ulong)X11lib.XKeySym.XK_Left);
				Key (shell, text, (ulong)X11lib.XKeySym.XK_Left, SHIFT);
				// Left moves the caret to 2; Shift+Left moves it to 1, keeping 2 as selection
				// start, so the end follows the caret.
				Assert.Equal (new[] { 1, 2, 1 }, new[] { text.CaretPlace.iChar, text.SelectionStart.iChar, text.SelectionEnd.iChar });

				Type (shell, text, "X");                                    // replaces the selected "b"
				Assert.Equal ("aXc", text.Text);
				// Backspace removes "X" and leaves the caret at 1.
				Key (shell, text, (ulong)X11lib.XKeySym.XK_BackSpace);
				Assert.Equal ("ac", text.Text);
				Assert.Equal (1, text.CaretPlace.iChar);

				// The first undo restores "X" and the second restores "b"; redo then reapplies the
				// replacement.
				Key (shell, text, 'z', CONTROL);
				Key (shell, text, 'z', CONTROL);
				Assert.Equal ("abc", text.Text);
				Key (shell, text, 'y', CONTROL);
				Assert.Equal ("aXc", text.Text);

				// End, then Shift+Home selects everything, and Delete empties it; ValueChanged
				// reports the empty value.
				Key (shell, text, (ulong)X11lib.XKeySym.XK_End);
				Key (shell, text, (ulong)X11lib.XKeySym.XK_Home, SHIFT);
				Key (shell, text, (ulong)X11lib.XKeySym.XK_Delete);
				Assert.Equal ("", text.Text);
				Assert.Equal ("", reported);

				// A selection is deleted whichever end the caret is at.
				Type (shell, text, "abc");
				Key (shell, text, (ulong)X11lib.XKeySym.XK_Home, SHIFT);
				Key (shell, text, (ulong)X11lib.XKeySym.XK_BackSpace);
				Assert.Equal ("", text.Text);
				Type (shell, text, "abc");
				Key (shell, text, (ulong)X11lib.XKeySym.XK_Home);
				Key (shell, text, (ulong)X11lib.XKeySym.XK_End, SHIFT);
				Key (shell, text, (ulong)X11lib.XKeySym.XK_Delete);
				Assert.Equal ("", text.Text);

				// Digits only, so the typed "a" is rejected while 4 and 2 are kept.
				text.ValidationPattern = "^[0-9]*$";
				Type (shell, text, "4a2");
				Assert.Equal ("42", text.Text);

				// A text set from outside that ends before the caret: typing goes on at its end.
				text.Text = "1";
				Type (shell, text, "2");
				Assert.Equal ("12", text.Text);
			});
		}

		[Fact]
		public void TextCutsAndPastesThroughTheClipboard ()
		{
			WithNewShell (200, 30, shell =>
			{
				XrwText text = XrwText.NewTextWidget (shell);
				shell.AddChild (text);
				Show (shell);
				// Set after Show, so the keyboard edits start from this value.
				text.Text = "hello";

				Key (shell, text, (ulong)X11lib.XKeySym.XK_Home);
				// From Home, two Shift+Right select "he"; Ctrl+X removes it into
				// ClipboardbufferText.
				Key (shell, text, (ulong)X11lib.XKeySym.XK_Right, SHIFT);
				Key (shell, text, (ulong)X11lib.XKeySym.XK_Right, SHIFT);
				Key (shell, text, 'x', CONTROL);
				Assert.Equal ("llo", text.Text);
				Assert.Equal ("he", text.ClipboardbufferText);

				Key (shell, text, (ulong)X11lib.XKeySym.XK_End);
				Key (shell, text, 'v', CONTROL);
				// The paste completes through further events, so the test waits with Until rather
				// than one Pump.
				Until (shell, () => text.Text == "llohe");
				Assert.Equal ("llohe", text.Text);

				// Line breaks are left out of a paste, and undo takes the paste back.
				text.Paste ("a\nb");
				Assert.Equal ("lloheab", text.Text);
				Key (shell, text, 'z', CONTROL);
				Assert.Equal ("llohe", text.Text);
			});
		}

		[Fact]
		public void ListSelectsSinglyOrWithControlAndInvokesOnSecondClick ()
		{
			WithNewShell (200, 100, shell =>
			{
				XrwList list = XrwList.NewListWidget (shell);
				shell.AddChild (list);
				foreach (string entry in new[] { "one", "two", "three" })
					list.Items.Add (new XrwList.ListItem (entry, null, false, null, false));
				int changes = 0;
				XrwIGridViewElement invoked = null;
				list.EntrySelectionChanged += (source, entry) => changes++;
				list.ItemCommandInvoke += (source, entry) => invoked = entry;
				Show (shell);
				Rectangle rows = list.ContentArea ();
				// The test assumes rows 18 pixels high and hits each row 8 pixels below its top.
				Func<int, int> rowY = row => rows.Y + row * 18 + 8;

				Release (shell, list, rows.X + 5, rowY (1), 1000);
				Assert.Same (list.Items[1], list.SelectedItem ());
				Release (shell, list, rows.X + 5, rowY (2), 2000);
				Assert.Equal (new[] { list.Items[2] }, list.SelectedItems ());
				// The test expects three selection-change notifications from these two clicks.
				Assert.Equal (3, changes);

				// Without MultiSelect, Control still leaves exactly one selected item.
				Release (shell, list, rows.X + 5, rowY (0), 3000, CONTROL);
				Assert.Single (list.SelectedItems ());
				list.MultiSelect = true;
				// With MultiSelect, Control adds row 2 to the selected row 0.
				Release (shell, list, rows.X + 5, rowY (2), 4000, CONTROL);
				Assert.Equal (new[] { list.Items[0], list.Items[2] }, list.SelectedItems ());

				// At 9000, far from the last release at 4000, this is a first click; the release
				// at 9100, 100 ms later on the same row, invokes the item.
				Release (shell, list, rows.X + 5, rowY (2), 9000);
				Assert.Null (invoked);
				Release (shell, list, rows.X + 5, rowY (2), 9100);
				Assert.Same (list.Items[2], invoked);
			});
		}

		[Fact]
		public void ViewportShowsABarForATallChildAndScrollsIt ()
		{
			WithNewShell (200, 150, shell =>
			{
				XrwViewport viewport = XrwViewport.NewViewportWidget (shell);
				// Both flags make the viewport fill the 200 × 150 shell.
				viewport.ExpandToAvailableWidth = viewport.ExpandToAvailableHeight = true;
				shell.AddChild (viewport);
				XrwList child = XrwList.NewListWidget (viewport);
				for (int i = 0; i < 30; i++)
					child.Items.Add (new XrwList.ListItem ("item " + i, null, false, null, false));
				viewport.AddChild (child);
				Show (shell);
				Assert.True (viewport.ShowVScroll && !viewport.ShowHScroll);
				Assert.Equal (0, child.GetWinwowRectangle ().Y);

				// The test relies on the child order: horizontal bar at 0, vertical bar at 1, clip
				// area at 3.
				XrwCore vScroll = (XrwCore)viewport.ChildrenFullAccess[1];
				XrwCore clip = (XrwCore)viewport.ChildrenFullAccess[3];
				Rectangle bar = new Rectangle (vScroll.AssignedPosition, vScroll.AssignedSize);
				// A press near the bottom of the bar scrolls down, so the child's window moves
				// above the clip area, to ScrollOffsetY.
				Button (shell, viewport, XEventName.ButtonPress, bar.X + bar.Width / 2, bar.Bottom - 20);
				int y = child.GetWinwowRectangle ().Y;
				Assert.True (y < 0);
				Assert.Equal (viewport.ScrollOffsetY, y);

				// Ten more presses reach the end, where the child's bottom meets the clip area's
				// bottom.
				for (int i = 0; i < 10; i++)
					Button (shell, viewport, XEventName.ButtonPress, bar.X + bar.Width / 2, bar.Bottom - 20);
				Assert.Equal (clip.AssignedSize.Height, child.GetWinwowRectangle ().Bottom);

				// A child too wide as well gets both bars, and neither covers the other.
				child.Items.Add (new XrwList.ListItem (new string ('w', 80), null, false, null, false));
				// Show again to redo the layout after the new item.
				Show (shell);
				XrwCore hScroll = (XrwCore)viewport.ChildrenFullAccess[0];
				Assert.True (viewport.ShowHScroll && viewport.ShowVScroll);
				Assert.False (new Rectangle (hScroll.AssignedPosition, hScroll.AssignedSize).IntersectsWith (new Rectangle (vScroll.AssignedPosition, vScroll.AssignedSize)));
			});
		}
	}
}
