using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows;
using X11;
using Xunit;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw.Tests
{
	/// <summary>The modal dialogs, driven by clicks sent to the X server of DISPLAY.</summary>
	public class XrwDialogTests
	{
		static XrwApplicationShell NewShell ()
		{
			Point p = new Point (0, 0);
			Size s = new Size (200, 100);
			return new XrwApplicationShell (ref p, ref s);
		}

		/// <summary>The labelled widget (button, list entry) of that label within a composite, null if none.</summary>
		static XrwLabelBase Find (XrwComposite composite, string label)
		{
			foreach (XrwICompositeChildWrapper wrapper in composite.ChildrenFullAccess)
			{
				XrwCore child = wrapper.Unwrap ().AsRealizable;
				XrwLabelBase found = (child is XrwLabelBase && ((XrwLabelBase)child).Label == label ? (XrwLabelBase)child : null);
				if (found == null && child is XrwComposite)
					found = Find ((XrwComposite)child, label);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Click a widget as a user does: move the pointer onto it, press and release the button.</summary>
		static void Click (XrwCore widget)
		{
			Point at = (widget.HasOwnWindow ? new Point (0, 0) : widget.AssignedPosition);
			at.Offset (widget.AssignedSize.Width / 2, widget.AssignedSize.Height / 2);
			foreach (XEventName type in new[] { XEventName.MotionNotify, XEventName.ButtonPress, XEventName.ButtonRelease })
			{
				XEvent e = new XEvent ();
				e.ButtonEvent.type = type;
				e.ButtonEvent.window = widget.Window;
				e.ButtonEvent.x = at.X;
				e.ButtonEvent.y = at.Y;
				e.ButtonEvent.button = 1;
				e.ButtonEvent.same_screen = TBoolean.True;
				X11lib.XSendEvent (widget.Display, widget.Window, TBoolean.False, (TLong)0, ref e);
			}
			X11lib.XFlush (widget.Display);
		}

		/// <summary>Ask to close a shell, as the window manager's close button does (from a connection of its own).</summary>
		static void RequestClose (IntPtr window)
		{
			IntPtr display = X11lib.XOpenDisplay (null);
			XEvent e = new XEvent ();
			e.ClientMessageEvent.type = XEventName.ClientMessage;
			e.ClientMessageEvent.window = window;
			e.ClientMessageEvent.format = 32;
			e.ClientMessageEvent.message_type = X11lib.XInternAtom (display, "WM_PROTOCOLS", TBoolean.False);
			e.ClientMessageEvent.ptr1 = X11lib.XInternAtom (display, "WM_DELETE_WINDOW", TBoolean.False);
			X11lib.XSendEvent (display, window, TBoolean.False, (TLong)0, ref e);
			X11lib.XCloseDisplay (display);
		}

		/// <summary>Run a dialog; one still open after 10 s is closed, so a failing test ends.</summary>
		static T Run<T> (XrwWmShell dialog, Func<T> run)
		{
			bool ended = false;
			IntPtr window = dialog.Window;
			new Thread (() => { Thread.Sleep (10000); if (!ended) RequestClose (window); }) { IsBackground = true }.Start ();
			try
			{
				return run ();
			}
			finally
			{
				ended = true;
			}
		}

		[Fact]
		public void MessageBoxEndsWithTheButtonPressed ()
		{
			XrwApplicationShell shell = NewShell ();
			try
			{
				Point p = new Point (0, 0);
				Size s = new Size (-1, -1);
				XrwMessageBox box = new XrwMessageBox (shell, ref p, ref s, "Save?", "Question", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
				Assert.True (s.Width > 0 && s.Height > 0);
				Click (Find (box, "No"));
				Assert.Equal (MessageBoxResult.No, Run (box, box.Run));
				Assert.False (box.IsRealized);
			}
			finally
			{
				shell.Dispose ();
			}
		}

		[Fact]
		public void FileDialogBrowsesIntoAFolderAndReturnsTheFileChosen ()
		{
			string root = Path.Combine (Path.GetTempPath (), "XrwDialogTests" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (Path.Combine (root, "sub"));
			File.WriteAllText (Path.Combine (root, "a.txt"), "");
			File.WriteAllText (Path.Combine (root, "a.log"), "");
			File.WriteAllText (Path.Combine (root, ".hidden"), "");
			File.WriteAllText (Path.Combine (root, "sub", "b.txt"), "");
			XrwApplicationShell shell = NewShell ();
			try
			{
				Point p = new Point (0, 0);
				Size s = new Size (-1, -1);
				XrwFileSelectionDialog dialog = new XrwFileSelectionDialog (shell, ref p, ref s, "Files", Path.Combine (root, "sub"));
				dialog.Filter = "Text|*.txt|All|*";
				dialog.InitialPath = root;
				Assert.NotNull (Find (dialog, "sub"));
				Assert.NotNull (Find (dialog, "a.txt"));
				Assert.Null (Find (dialog, "a.log"));
				Assert.Null (Find (dialog, ".hidden"));

				// The entries of "sub" exist only once the click on it has been processed: a timer
				// on the dialog's event loop clicks on through.
				int step = 0;
				dynamic timer = Activator.CreateInstance (typeof (XrwCore).Assembly.GetType ("System.Windows.Forms.Timer"));
				timer.Interval = 50;
				timer.Tick += new EventHandler ((sender, e) => {
					if (step == 0 && dialog.IsRealized)
					{
						Click (Find (dialog, "sub"));
						step = 1;
					}
					else if (step == 1 && Find (dialog, "b.txt") != null && Find (dialog, "a.txt") == null)
					{
						Click (Find (dialog, "b.txt"));
						Click (Find (dialog, "OK"));
						step = 2;
					}
				});
				timer.Start ();
				Assert.Equal (MessageBoxResult.OK, Run (dialog, dialog.Run));
				timer.Stop ();
				Assert.Equal (Path.Combine (root, "sub", "b.txt"), dialog.SelectedFile);
			}
			finally
			{
				shell.Dispose ();
				Directory.Delete (root, true);
			}
		}

		[Fact]
		public void CancellingADialogReturnsCancel ()
		{
			XrwApplicationShell shell = NewShell ();
			try
			{
				Point p = new Point (0, 0);
				Size s = new Size (-1, -1);
				XrwFileSelectionDialog files = new XrwFileSelectionDialog (shell, ref p, ref s, "Files", Path.GetTempPath ());
				Click (Find (files, "Cancel"));
				Assert.Equal (MessageBoxResult.Cancel, Run (files, files.Run));
				Assert.Null (files.SelectedFile);

				// Closing the window (the window manager's close button) cancels, too.
				XrwBitmapAndVectorFontSelectionDialog fonts = new XrwBitmapAndVectorFontSelectionDialog (shell, ref p, ref s, "Fonts");
				Assert.NotNull (Find (fonts, "misc-fixed"));
				RequestClose (fonts.Window);
				Assert.Equal (XrwDialogShell.Result.XRW_RESULT_CANCEL, Run (fonts, fonts.Run));
			}
			finally
			{
				shell.Dispose ();
			}
		}

		class Cell
		{
			public string Name { get; set; }
			public DayOfWeek Day { get; set; }
		}

		/// <summary>Process the events until a condition holds (at most 5 s).</summary>
		static void PumpUntil (XrwApplicationShell shell, Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds (5);
			while (!condition () && DateTime.Now < end)
			{
				if ((int)X11lib.XPending (shell.Display) > 0)
					shell.DoEvent ();
				else
					Thread.Sleep (10);
			}
		}

		[Fact]
		public void CellEditorsWriteTheEditedValueBack ()
		{
			XrwApplicationShell shell = NewShell ();
			try
			{
				Cell cell = new Cell { Name = "old", Day = DayOfWeek.Monday };
				Rectangle area = new Rectangle (10, 10, 120, 20);
				XrwDropDownCellEditorShell menu = (XrwDropDownCellEditorShell)XrwBaseCellEditorShell.FindCellEditor (cell, new XrwBinding ("Day"), shell, area);
				Click (Find (menu, "Friday"));
				PumpUntil (shell, () => cell.Day == DayOfWeek.Friday);
				Assert.Equal (DayOfWeek.Friday, cell.Day);

				// A text editor writes its text back when a press outside it ends editing.
				XrwGenericCellEditorShell text = (XrwGenericCellEditorShell)XrwBaseCellEditorShell.FindCellEditor (cell, new XrwBinding ("Name"), shell, area);
				((XrwText)text.KeyboardRequestor).Text = "new";
				XEvent press = new XEvent ();
				press.ButtonEvent.type = XEventName.ButtonPress;
				press.ButtonEvent.window = text.Window;
				press.ButtonEvent.x = -5;
				press.ButtonEvent.button = 1;
				X11lib.XSendEvent (shell.Display, text.Window, TBoolean.False, (TLong)0, ref press);
				PumpUntil (shell, () => !text.IsRealized);
				Assert.Equal ("new", cell.Name);
			}
			finally
			{
				shell.Dispose ();
			}
		}
	}
}
