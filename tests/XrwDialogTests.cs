/*
 * Builds the file and font selection dialogs and the cell editors on a new application shell. Each
 * test sends clicks or a close request, lets the dialog's Run loop or Until process them, and then
 * checks the result and the value written back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using X11;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw.Tests
{
	/// <summary>The modal dialogs, driven by clicks sent to the X server of DISPLAY.</summary>
	public class XrwDialogTests
	{
		[Fact]
		public void FileDialogBrowsesIntoAFolderAndReturnsTheFileChosen ()
		{
			string root = Path.Combine (Path.GetTempPath (), "XrwDialogTests" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (Path.Combine (root, "sub"));
			File.WriteAllText (Path.Combine (root, "a.txt"), "");
			File.WriteAllText (Path.Combine (root, "a.log"), "");
			File.WriteAllText (Path.Combine (root, ".hidden"), "");
			File.WriteAllText (Path.Combine (root, "sub", "b.txt"), "");
			XrwApplicationShell shell = NewShell (200, 100);
			try
			{
				XrwFileSelectionDialog dialog = Child ((p, s) => new XrwFileSelectionDialog (shell, ref p, ref s, "Files", Path.Combine (root, "sub")));
				// The first filter pair keeps only *.txt, so a.log is not listed; the dot-file is
				// not listed either.
				dialog.Filter = "Text|*.txt|All|*";
				// Setting InitialPath after construction lists root instead of sub, as the asserts
				// below show.
				dialog.InitialPath = root;
				Assert.NotNull (Find (dialog, "sub"));
				Assert.NotNull (Find (dialog, "a.txt"));
				Assert.Null (Find (dialog, "a.log"));
				Assert.Null (Find (dialog, ".hidden"));

				// The entries of "sub" exist only once the click on it has been processed: a timer
				// on the dialog's event loop clicks on through.
				int step = 0;
				dynamic timer = NewTimer (50);
				timer.Tick += new EventHandler ((sender, e) => {
					// The timer waits until the dialog is realized before clicking.
					if (step == 0 && dialog.IsRealized)
					{
						Click (Find (dialog, "sub"));
						step = 1;
					}
					else if (step == 1 && Find (dialog, "b.txt") != null && Find (dialog, "a.txt") == null)
					{
						// Step 1 acts only once the listing has switched to sub, so no click hits
						// an entry of the old listing; step 2 makes later ticks do nothing.
						Click (Find (dialog, "b.txt"));
						Click (Find (dialog, "OK"));
						step = 2;
					}
				});
				timer.Start ();
				// Run blocks in the dialog's loop, where the timer ticks, until OK ends it.
				Assert.Equal (MessageBoxResult.OK, RunWatched (dialog.Window, dialog.Run));
				timer.Stop ();
				Assert.Equal (Path.Combine (root, "sub", "b.txt"), dialog.SelectedFile);
			}
			finally
			{
				shell.Dispose ();
				// The temporary tree is removed even when an assert fails.
				Directory.Delete (root, true);
			}
		}

		[Fact]
		public void CancellingADialogReturnsCancel ()
		{
			WithNewShell (200, 100, shell =>
			{
				Point p = new Point (0, 0);
				Size s = new Size (-1, -1);
				XrwFileSelectionDialog files = new XrwFileSelectionDialog (shell, ref p, ref s, "Files", Path.GetTempPath ());
				// The Cancel click is sent before Run and is handled once Run's loop starts.
				Click (Find (files, "Cancel"));
				Assert.Equal (MessageBoxResult.Cancel, RunWatched (files.Window, files.Run));
				Assert.Null (files.SelectedFile);

				// Closing the window (the window manager's close button) cancels, too.
				XrwBitmapAndVectorFontSelectionDialog fonts = new XrwBitmapAndVectorFontSelectionDialog (shell, ref p, ref s, "Fonts");
				Assert.NotNull (Find (fonts, "misc-fixed"));
				RequestClose (fonts.Window);
				// The font dialog reports through its own result enum, not MessageBoxResult.
				Assert.Equal (XrwDialogShell.Result.XRW_RESULT_CANCEL, RunWatched (fonts.Window, fonts.Run));
			});
		}

		class Cell
		{
			public string Name { get; set; }
			public DayOfWeek Day { get; set; }
		}

		[Fact]
		public void CellEditorsWriteTheEditedValueBack ()
		{
			WithNewShell (200, 100, shell =>
			{
				Cell cell = new Cell { Name = "old", Day = DayOfWeek.Monday };
				Rectangle area = new Rectangle (10, 10, 120, 20);
				// FindCellEditor picks the editor from the bound property: the enum Day gets a
				// drop-down, the string Name a text editor, as the casts require.
				XrwDropDownCellEditorShell menu = (XrwDropDownCellEditorShell)XrwBaseCellEditorShell.FindCellEditor (cell, new XrwBinding ("Day"), shell, area);
				Click (Find (menu, "Friday"));
				Until (shell, () => cell.Day == DayOfWeek.Friday);
				Assert.Equal (DayOfWeek.Friday, cell.Day);

				// A text editor writes its text back when a press outside it ends editing.
				XrwGenericCellEditorShell text = (XrwGenericCellEditorShell)XrwBaseCellEditorShell.FindCellEditor (cell, new XrwBinding ("Name"), shell, area);
				((XrwText)text.KeyboardRequestor).Text = "new";
				// x = -5 lies left of the editor's window, so the press is outside it.
				Pointer (shell.Display, text.Window, XEventName.ButtonPress, -5, 0);
				Until (shell, () => !text.IsRealized);
				Assert.Equal ("new", cell.Name);
			});
		}
	}
}
