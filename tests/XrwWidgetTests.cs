using System.Collections.Generic;
using System.Drawing;
using X11;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	/// <summary>The everyday Xrw widgets (buttons, radio boxes, notebook, menus, box), on the X server of DISPLAY.</summary>
	public class XrwWidgetTests
	{
		/// <summary>Press button 1 at a point of the window a widget is drawn in, release it at another, and process the events.</summary>
		static void PressAndRelease (XrwApplicationShell shell, XrwCore widget, int x, int y, int releaseX, int releaseY)
		{
			Pointer (shell.Display, widget.Window, XEventName.ButtonPress, x, y);
			Pointer (shell.Display, widget.Window, XEventName.ButtonRelease, releaseX, releaseY);
			Pump (shell);
		}

		[Fact]
		public void CommandIsClickedByAReleaseOnIt ()
		{
			WithNewShell (200, 100, shell =>
			{
				XrwCommand command = XrwCommand.NewCommandWidget (shell, "OK");
				shell.AddChild (command);
				Show (shell);
				int clicks = 0;
				command.Clicked += source => clicks++;

				PressAndRelease (shell, command, 5, 5, 6, 6);
				Assert.Equal (1, clicks);
				// A release beside the button (the pointer has been moved away) is no click.
				PressAndRelease (shell, command, 5, 5, 500, 6);
				Assert.Equal (1, clicks);
			});
		}

		[Fact]
		public void RadioInARadioBoxSwitchesTheOthersOff ()
		{
			WithNewShell (300, 100, shell =>
			{
				XrwRadioBox box = XrwRadioBox.NewHRadioBoxGadget (shell);
				shell.AddChild (box);
				List<string> changes = new List<string> ();
				XrwRadio[] radios = new XrwRadio[3];
				for (int i = 0; i < 3; i++)
				{
					radios[i] = XrwRadio.NewRadioWidget (box, "Radio " + i, null, false, null, false);
					string name = "" + i;
					radios[i].SwitchedOn += source => changes.Add ("on " + name);
					radios[i].SwitchedOff += source => changes.Add ("off " + name);
					box.AddChild (radios[i]);
				}
				Show (shell);

				PressAndRelease (shell, radios[0], 2, 2, 2, 2);
				PressAndRelease (shell, radios[1], 2, 2, 2, 2);
				// A click on the radio that is on leaves it on.
				PressAndRelease (shell, radios[1], 2, 2, 2, 2);
				Assert.Equal (new[] { "on 0", "on 1", "off 0" }, changes);
			});
		}

		[Fact]
		public void MenuEntryReleaseRaisesItsHandlerAndClosesTheMenu ()
		{
			WithNewShell (200, 100, shell =>
			{
				Point position = new Point (20, 20);
				Size size = new Size (-1, -1);
				XrwSimpleMenu menu = XrwSimpleMenu.NewSimpleMenu (shell, ref position, ref size);
				XrwSme open = XrwSme.NewSmeGadget (menu, "Open");
				XrwSme close = XrwSme.NewSmeGadget (menu, "Close");
				menu.AddChild (open);
				menu.AddChild (close);
				XrwRectObj released = null;
				open.ButtonRelease += (source, e) => released = source;
				close.ButtonRelease += (source, e) => released = source;
				Show (shell);
				Size menuSize = menu.PreferredSize ();
				menu.MoveResize (position, menuSize);
				menu.Realize ();

				Point inClose = close.AssignedPosition;
				PressAndRelease (shell, menu, inClose.X + 2, inClose.Y + 2, inClose.X + 2, inClose.Y + 2);
				Assert.Same (close, released);
				Assert.False (menu.IsRealized);

				// A press outside the menu closes it without choosing an entry.
				released = null;
				menu.Realize ();
				PressAndRelease (shell, menu, -5, -5, -5, -5);
				Assert.Null (released);
				Assert.False (menu.IsRealized);
			});
		}

		[Fact]
		public void BoxGivesChildrenTheSizesOfItsRules ()
		{
			WithNewShell (300, 100, shell =>
			{
				// A row: the child that wants the available width gets what is left, the others their
				// size, with 2 pixels of spacing; across, the child that wants it gets the box's height.
				XrwBox row = XrwBox.NewHBoxGadget (shell);
				XrwCore left = Gadget (row, 50, 20);
				XrwCore wide = Gadget (row, 30, 10);
				XrwCore right = Gadget (row, 40, 20);
				wide.ExpandToAvailableWidth = true;
				wide.ExpandToAvailableHeight = true;
				row.CalculateChildLayout (new Point (0, 0), new Size (300, 100));
				Assert.Equal (new Rectangle (0, 0, 50, 20), new Rectangle (left.AssignedPosition, left.AssignedSize));
				Assert.Equal (new Rectangle (52, 0, 206, 100), new Rectangle (wide.AssignedPosition, wide.AssignedSize));
				Assert.Equal (new Rectangle (260, 0, 40, 20), new Rectangle (right.AssignedPosition, right.AssignedSize));
				Assert.Equal (new Size (124, 20), row.PreferredSize (System.Windows.SizeExtension.NanSize ()));

				// A column aligned to its end: nobody takes the space left, so the children move down
				// by all of it; the child that wants its widest sibling's width gets it.
				XrwBox column = XrwBox.NewVBoxGadget (shell);
				column.ChildAlign = 1.0f;
				XrwCore top = Gadget (column, 50, 20);
				XrwCore bottom = Gadget (column, 30, 10);
				bottom.ExpandToMaxSiblingWidth = true;
				column.CalculateChildLayout (new Point (10, 10), new Size (300, 100));
				Assert.Equal (new Rectangle (10, 78, 50, 20), new Rectangle (top.AssignedPosition, top.AssignedSize));
				Assert.Equal (new Rectangle (10, 100, 50, 10), new Rectangle (bottom.AssignedPosition, bottom.AssignedSize));

				// Too little room: the child that wants the available height gives up room down to its
				// minimum (a viewport, whose bar scrolls the rest), so the child after it stays inside.
				XrwBox tight = XrwBox.NewVBoxGadget (shell);
				XrwViewport viewport = XrwViewport.NewViewportWidget (tight);
				viewport.ExpandToAvailableHeight = true;
				tight.AddChild (viewport);
				XrwList list = XrwList.NewListWidget (viewport);
				for (int i = 0; i < 30; i++)
					list.Items.Add (new XrwList.ListItem ("item " + i, null, false, null, false));
				viewport.AddChild (list);
				XrwCore last = Gadget (tight, 50, 20);
				tight.CalculateChildLayout (new Point (0, 0), new Size (300, 100));
				Assert.Equal (new Rectangle (0, 80, 50, 20), new Rectangle (last.AssignedPosition, last.AssignedSize));
			});
		}
	}
}
