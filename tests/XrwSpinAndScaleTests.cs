/*
 * Drives combo box, text spin button, scale, menu button and uniform grid through synthetic
 * pointer events. Each test works on one shell, placed at 40, 300 on the screen and disposed by
 * xUnit through IDisposable. A test adds one widget and calls Show to lay out, realize and pump.
 * It then sends events with the local Pointer helper, which pumps the queue so each assertion sees
 * the handled state.
 */
using System;
using System.Drawing;
using X11;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	/// <summary>Combo box, text spin button, scale, menu button and uniform grid, driven by X events on the X server of DISPLAY.</summary>
	public class XrwSpinAndScaleTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so no test sees another's widgets.
		/// </summary>
		private readonly XrwApplicationShell _shell = NewShell (300, 200, 40, 300);

		public void Dispose ()
		{
			_shell.Dispose ();
		}

		/// <summary>Send a pointer event (button 1) at a position of the window a widget is drawn in, and process it.</summary>
		private void Pointer (XrwCore widget, XEventName type, int x, int y, uint state = 0)
		{
			// Targets widget.Window, the window the widget draws in, so x and y are in that
			// window's coordinates.
			XrwTestSupport.Pointer (_shell.Display, widget.Window, type, x, y, state);
			Pump (_shell);
		}

		[Fact]
		public void ComboBoxTakesTheItemReleasedInItsDropDown ()
		{
			XrwComboBox combo = XrwComboBox.NewComboBoxWidget (_shell);
			_shell.AddChild (combo);
			foreach (string text in new[] { "A", "B", "C" })
				combo.Dropdown.AddChild (XrwSme.NewSmeGadget (combo.Dropdown, text));
			Show (_shell);
			Assert.Equal (-1, combo.Selection);

			Pointer (combo, XEventName.ButtonPress, 5, 5);
			Assert.True (combo.Dropdown.IsRealized);
			// Children[1] is "B"; its assigned position gives a point inside it in the drop-down's
			// window.
			XrwCore b = combo.Dropdown.Children[1].Unwrap ().AsRealizable;
			Assert.True (b.IsRealized);
			Pointer (combo.Dropdown, XEventName.ButtonRelease, b.AssignedPosition.X + 2, b.AssignedPosition.Y + 2);
			Assert.Equal (1, combo.Selection);
			// Releasing on an item selects it and closes the drop-down.
			Assert.False (combo.Dropdown.IsRealized);

			// A press right after the release that closed the drop-down belongs to the same click.
			Pointer (combo, XEventName.ButtonPress, 5, 5);
			Assert.False (combo.Dropdown.IsRealized);
			// With three items, the test expects an out-of-range index to end at the last one, 2.
			combo.Selection = 7;
			Assert.Equal (2, combo.Selection);
		}

		[Fact]
		public void ComboBoxWithOneItemOpensAtTheTopAndTheBottomOfTheScreen ()
		{
			// The shell is placed at y = 0, then at y = 1010. Each run has its own shell, disposed
			// in finally even when an assertion fails.
			foreach (int y in new[] { 0, 1010 })
			{
				XrwApplicationShell shell = NewShell (300, 200, 40, y);
				try
				{
					XrwComboBox combo = XrwComboBox.NewComboBoxWidget (shell);
					shell.AddChild (combo);
					combo.Dropdown.AddChild (XrwSme.NewSmeGadget (combo.Dropdown, "A"));
					Show (shell);
					// Uses the shared helper and Pump directly, because the instance Pointer
					// helper targets _shell.
					XrwTestSupport.Pointer (shell.Display, combo.Window, XEventName.ButtonPress, 5, 5);
					Pump (shell);
					Assert.True (combo.Dropdown.IsRealized);
				}
				finally
				{
					shell.Dispose ();
				}
			}
		}

		[Fact]
		public void TextSpinButtonStepsThroughItsValuesAndStopsAtTheEnds ()
		{
			// The values are separated by newlines; the first is selected at start.
			XrwTextSpinButton spin = XrwTextSpinButton.NewHTextSpinButton (_shell, "one\ntwo\nthree");
			int clicks = 0;
			spin.Clicked += source => clicks++;
			_shell.AddChild (spin);
			Show (_shell);
			// Four pixels from the right edge is the forward end; x = 4 at the left steps back.
			int right = spin.AssignedSize.Width - 4, y = spin.AssignedSize.Height / 2;

			Assert.Equal ("one", spin.SelectedValue);
			Pointer (spin, XEventName.ButtonRelease, right, y);
			Assert.Equal ("two", spin.SelectedValue);
			Pointer (spin, XEventName.ButtonRelease, right, y);
			// The second of these releases stays at "three", the last value, yet still raises
			// Clicked. That gives four clicks for the four releases.
			Pointer (spin, XEventName.ButtonRelease, right, y);
			Assert.Equal ("three", spin.SelectedValue);
			Pointer (spin, XEventName.ButtonRelease, 4, y);
			Assert.Equal ("two", spin.SelectedValue);
			Assert.Equal (4, clicks);
		}

		[Fact]
		public void ScaleThumbDraggedPastTheEndStopsAtTheMaximum ()
		{
			XrwScale scale = XrwScale.NewHScaleWidget (_shell, 0.0f, 10.0f);
			// NaN start, so asserting 10 proves ThumbMoved fired.
			float moved = float.NaN;
			scale.ThumbMoved += (source, oldValue, newValue, min, max) => moved = newValue;
			_shell.AddChild (scale);
			Show (_shell);
			int y = scale.AssignedSize.Height / 2;

			// Onto the thumb (at the start), then dragged with button 1 beyond the end.
			Pointer (scale, XEventName.MotionNotify, 7, y);
			// x runs 12, 17, … up to width + 19, past the end, with Button1Mask in the state as a
			// drag.
			for (int x = 12; x < scale.AssignedSize.Width + 20; x += 5)
				Pointer (scale, XEventName.MotionNotify, x, y, (uint)XModifierMask.Button1Mask);
			Assert.Equal (10.0f, scale.ThumbValue);
			Assert.Equal (10.0f, moved);
		}

		[Fact]
		public void MenuButtonOpensItsMenuBelowItself ()
		{
			XrwMenuButton button = XrwMenuButton.NewMenuButtonWidget (_shell, "Menu", null, false, null, false);
			_shell.AddChild (button);
			button.Menu.AddChild (XrwSme.NewSmeGadget (button.Menu, "Entry"));
			Show (_shell);
			Assert.False (button.Menu.IsRealized);

			Pointer (button, XEventName.ButtonPress, 3, 3);
			Assert.True (button.Menu.IsRealized);
			// Expected menu position: the button's screen position moved down by its height, i.e.
			// directly below it.
			Point below = button.GetWinwowPositionOnScreen ();
			below.Y += button.AssignedSize.Height;
			Assert.Equal (below, button.Menu.AssignedPosition);
		}

		[Fact]
		public void UniformGridPlacesItsChildrenInEqualCellsRowByRow ()
		{
			XrwUniformGrid grid = XrwUniformGrid.NewUniformGridGadget (_shell);
			_shell.AddChild (grid);
			// Two columns with three children give two rows.
			grid.ColumnCount = 2;
			XrwCore[] cells = new XrwCore[3];
			for (int i = 0; i < cells.Length; i++)
			{
				cells[i] = Child ((p, s) => new XrwCore (grid, false, ref p, ref s));
				grid.AddChild (cells[i]);
			}
			grid.SetChildConstraints (cells[2], "3");
			Show (_shell);

			Assert.Equal (2, grid.RowCount);
			// 300 x 200 less one spacing of 2 between the columns and between the rows; the margin
			// of the third child is kept within its cell.
			Assert.Equal (new Rectangle (0, 0, 149, 99), new Rectangle (cells[0].AssignedPosition, cells[0].AssignedSize));
			// Column width (300 − 2) / 2 = 149; the second column starts at 149 + 2 = 151. Row
			// height (200 − 2) / 2 = 99, so row two starts at 101.
			Assert.Equal (new Rectangle (151, 0, 149, 99), new Rectangle (cells[1].AssignedPosition, cells[1].AssignedSize));
			// The third child is inset by 3 within its cell: 0 + 3 = 3, 101 + 3 = 104, 149 − 6 =
			// 143, 99 − 6 = 93.
			Assert.Equal (new Rectangle (3, 104, 143, 93), new Rectangle (cells[2].AssignedPosition, cells[2].AssignedSize));
		}
	}
}
