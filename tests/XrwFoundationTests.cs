/*
 * Checks layout of nested composites with border and frame, realization, expose-driven redraw, and
 * routing of pointer events to the gadget under the pointer, on a live X server. Each test builds
 * a widget tree on a fresh shell from WithNewShell and lays it out with CalculateChildLayout
 * before Realize. It then sends synthetic events and calls DoEvent until the handlers it installed
 * have recorded what arrived.
 */
using System.Drawing;
using X11;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	/// <summary>The Xrw base classes and the application shell's event loop, on the X server of DISPLAY.</summary>
	public class XrwFoundationTests
	{
		/// <summary>A composite that counts its redraws.</summary>
		class CountingComposite : XrwComposite
		{
			/// <summary>
			/// Incremented by the Redraw override; the expose test loops until it becomes nonzero.
			/// </summary>
			public int Redraws;
			public CountingComposite (XrwCore parent, bool ownWindow, ref Point p, ref Size s) : base (parent, ownWindow, ref p, ref s) { }
			/// <summary>
			/// Counts before delegating, so the base drawing still runs.
			/// </summary>
			protected override void Redraw (X11PaintEventArgs args, XrwICompositeChildWrapper wrapper) { Redraws++; base.Redraw (args, wrapper); }
		}

		[Fact]
		public void ShellLaysOutRealizesAndRedrawsOnExpose ()
		{
			WithNewShell (300, 200, shell =>
			{
				// The box gets its own window (true), so the positions of its children are
				// relative to that window.
				CountingComposite box = Child ((p, s) => new CountingComposite (shell, true, ref p, ref s));
				box.BorderWidth = 2;
				box.FrameWidth = 3;
				shell.AddChild (box);
				// No own window (false): the stretched gadget draws into the box's window.
				XrwCore stretched = Child ((p, s) => new XrwCore (box, false, ref p, ref s));
				stretched.ExpandToAvailableWidth = true;
				stretched.SetFixedHeight (20);
				box.AddChild (stretched);

				shell.CalculateChildLayout (shell.AssignedPosition, shell.AssignedSize);
				// Worked numbers for the next assertion: offset 2 + 3 = 5, width 300 − 2 × 5 =
				// 290.
				Assert.Equal (new Rectangle (0, 0, 300, 200), new Rectangle (box.AssignedPosition, box.AssignedSize));
				// Inside the box's own window: at border + frame, as wide as the box minus both sides.
				Assert.Equal (new Rectangle (5, 5, 290, 20), new Rectangle (stretched.AssignedPosition, stretched.AssignedSize));
				Assert.Equal (new Rectangle (5, 5, 290, 20), stretched.ClipArea ());
				// The box's window spans its whole assigned size, border and frame included.
				Assert.Equal (new Size (300, 200), box.GetWinwowRectangle ().Size);

				shell.Realize ();
				Assert.True (box.IsRealized && stretched.IsRealized);
				// The loop handles one event per pass until the Redraw override has counted a
				// call.
				XrwObject.SendExposeEvent (shell.Display, box.Window, shell.Window);
				while (box.Redraws == 0)
					shell.DoEvent ();
			});
		}

		[Fact]
		public void ButtonPressReachesTheGadgetUnderThePointer ()
		{
			WithNewShell (200, 100, shell =>
			{
				// The row has no window of its own, so left and right draw in the shell's window,
				// and shell coordinates reach them directly.
				XrwComposite row = Child ((p, s) => new XrwComposite (shell, false, ref p, ref s));
				shell.AddChild (row);
				XrwCore left = Child ((p, s) => new XrwCore (row, false, ref p, ref s));
				XrwCore right = Child ((p, s) => new XrwCore (row, false, ref p, ref s));
				row.AddChild (left);
				row.AddChild (right);
				shell.CalculateChildLayout (shell.AssignedPosition, shell.AssignedSize);
				// Set after CalculateChildLayout so the computed layout does not replace these
				// halves, and before Realize.
				left.SetAssignedGeometry (new Point (0, 0), new Size (100, 100));
				right.SetAssignedGeometry (new Point (100, 0), new Size (100, 100));
				shell.Realize ();

				XrwRectObj pressed = null;
				XrwRectObj entered = null;
				// The row also listens, so the final Assert.Same checks that the press ended at
				// the gadget and not at the row.
				left.ButtonPress += (source, e) => { pressed = source; e.Result = 1; };
				right.ButtonPress += (source, e) => { pressed = source; e.Result = 1; };
				right.Enter += (source, e) => entered = source;
				row.ButtonPress += (source, e) => pressed = source;

				// x = 150 lies in right's span of 100 to 200; the motion at the same point is what
				// raises right's Enter.
				Pointer (shell.Display, shell.Window, XEventName.ButtonPress, 150, 50);
				Pointer (shell.Display, shell.Window, XEventName.MotionNotify, 150, 50);
				while (pressed == null || entered == null)
					shell.DoEvent ();

				Assert.Same (right, pressed);
				Assert.Same (right, entered);
				Assert.True (right.MouseOver);
			});
		}
	}
}
