using System;
using System.Drawing;
using System.Threading;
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
			public int Redraws;
			public CountingComposite (XrwCore parent, bool ownWindow, ref Point p, ref Size s) : base (parent, ownWindow, ref p, ref s) { }
			protected override void Redraw (X11PaintEventArgs args, XrwICompositeChildWrapper wrapper) { Redraws++; base.Redraw (args, wrapper); }
		}

		/// <summary>A container written against the older API (no wrapper parameters).</summary>
		class OlderApiComposite : XrwComposite
		{
			public int Adds, Redraws;
			public OlderApiComposite (XrwCore parent, ref Point p, ref Size s) : base (parent, false, ref p, ref s) { }
			public override Size PreferredSize () { return new Size (7, 9); }
			public override void AddChild (XrwICompositeChild child) { Adds++; base.AddChild (child); }
			protected override void Redraw (X11PaintEventArgs args) { Redraws++; base.Redraw (args); }
		}

		static T Child<T> (Func<Point, Size, T> create) { return create (new Point (0, 0), new Size (-1, -1)); }

		/// <summary>Run the message loop; a loop still running after 10 s is closed and the test fails.</summary>
		static void RunLoop (XrwApplicationShell shell)
		{
			DateTime start = DateTime.Now;
			RunWatched (shell.Window, () => { shell.RunMessageLoop (); return 0; });
			Assert.True ((DateTime.Now - start).TotalSeconds < 9, "The message loop did not end.");
		}

		[Fact]
		public void ShellLaysOutRealizesAndRedrawsOnExpose ()
		{
			XrwApplicationShell shell = NewShell (300, 200);
			try
			{
				CountingComposite box = Child ((p, s) => new CountingComposite (shell, true, ref p, ref s));
				box.BorderWidth = 2;
				box.FrameWidth = 3;
				shell.AddChild (box);
				XrwCore stretched = Child ((p, s) => new XrwCore (box, false, ref p, ref s));
				stretched.ExpandToAvailableWidth = true;
				stretched.SetFixedHeight (20);
				box.AddChild (stretched);

				shell.CalculateChildLayout (shell.AssignedPosition, shell.AssignedSize);
				Assert.Equal (new Rectangle (0, 0, 300, 200), new Rectangle (box.AssignedPosition, box.AssignedSize));
				// Inside the box's own window: at border + frame, as wide as the box minus both sides.
				Assert.Equal (new Rectangle (5, 5, 290, 20), new Rectangle (stretched.AssignedPosition, stretched.AssignedSize));
				Assert.Equal (new Rectangle (5, 5, 290, 20), stretched.ClipArea ());
				Assert.Equal (new Size (300, 200), box.GetWinwowRectangle ().Size);

				shell.Realize ();
				Assert.True (box.IsRealized && stretched.IsRealized);
				XrwObject.SendExposeEvent (shell.Display, box.Window, shell.Window);
				while (box.Redraws == 0)
					shell.DoEvent ();
			}
			finally
			{
				shell.Dispose ();
			}
		}

		[Fact]
		public void OlderOverloadsAreReachedThroughTheNewOnes ()
		{
			XrwApplicationShell shell = NewShell (100, 100);
			try
			{
				OlderApiComposite older = Child ((p, s) => new OlderApiComposite (shell, ref p, ref s));
				Assert.Equal (new Size (7, 9), older.PreferredSize (System.Windows.SizeExtension.NanSize ()));
				older.AddChild (Child ((p, s) => new XrwCore (older, false, ref p, ref s)));
				older.AddChild ((XrwICompositeChildWrapper)Child ((p, s) => new XrwCore (older, false, ref p, ref s)));
				Assert.Equal (2, older.Adds);
				Assert.Equal (2, older.Children.Count);
				shell.AddChild (older);
				shell.Realize ();
				older.InvokeRedraw ();
				Assert.True (older.Redraws > 0);
			}
			finally
			{
				shell.Dispose ();
			}
		}

		[Fact]
		public void ButtonPressReachesTheGadgetUnderThePointer ()
		{
			XrwApplicationShell shell = NewShell (200, 100);
			try
			{
				XrwComposite row = Child ((p, s) => new XrwComposite (shell, false, ref p, ref s));
				shell.AddChild (row);
				XrwCore left = Child ((p, s) => new XrwCore (row, false, ref p, ref s));
				XrwCore right = Child ((p, s) => new XrwCore (row, false, ref p, ref s));
				row.AddChild (left);
				row.AddChild (right);
				shell.CalculateChildLayout (shell.AssignedPosition, shell.AssignedSize);
				left.SetAssignedGeometry (new Point (0, 0), new Size (100, 100));
				right.SetAssignedGeometry (new Point (100, 0), new Size (100, 100));
				shell.Realize ();

				XrwRectObj pressed = null;
				XrwRectObj entered = null;
				left.ButtonPress += (source, e) => { pressed = source; e.Result = 1; };
				right.ButtonPress += (source, e) => { pressed = source; e.Result = 1; };
				right.Enter += (source, e) => entered = source;
				row.ButtonPress += (source, e) => pressed = source;

				Pointer (shell.Display, shell.Window, XEventName.ButtonPress, 150, 50);
				Pointer (shell.Display, shell.Window, XEventName.MotionNotify, 150, 50);
				while (pressed == null || entered == null)
					shell.DoEvent ();

				Assert.Same (right, pressed);
				Assert.Same (right, entered);
				Assert.True (right.MouseOver);
			}
			finally
			{
				shell.Dispose ();
			}
		}

		[Fact]
		public void WmDeleteWindowEndsTheMessageLoop ()
		{
			XrwApplicationShell shell = NewShell (100, 100);
			int closeRequests = 0;
			shell.WmShellClose += (source, e) => closeRequests++;
			shell.Realize ();
			RequestClose (shell.Window);
			RunLoop (shell);
			Assert.Equal (1, closeRequests);
			Assert.True (shell.IsDisposed);
			Assert.Null (XrwApplicationFramework.Instance.ApplicationShell);
		}

		[Fact]
		public void TimerTicksOnTheMessageLoop ()
		{
			XrwApplicationShell shell = NewShell (100, 100);
			int loopThread = Thread.CurrentThread.ManagedThreadId;
			int ticks = 0;
			bool onLoopThread = true;
			dynamic timer = NewTimer (30);
			timer.Tick += new EventHandler ((sender, e) => {
				onLoopThread &= Thread.CurrentThread.ManagedThreadId == loopThread;
				XEvent close = CloseRequest (shell.Display, shell.Window);
				if (++ticks == 3)
					shell.OnClose (new XrwClientMessageEvent (ref close.ClientMessageEvent));
			});
			timer.Start ();
			shell.Realize ();
			RunLoop (shell);
			Assert.Equal (3, ticks);
			Assert.True (onLoopThread);
			Assert.Null (XrwClientMessageBasedTimerManager.Instance);
		}
	}
}
