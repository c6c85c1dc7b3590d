using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using X11;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Xrw
{
	/// <summary>
	/// A dialog to select a file: it shows the current folder, lists its folders (first, and the
	/// parent folder as "..") and its files that match the filter; clicking a folder opens it,
	/// clicking a file puts its name into the file name field, which also takes a typed name. OK
	/// (or Return) ends the dialog with the file named there (<see cref="SelectedFile"/>), Cancel
	/// (or Escape, or closing the window) ends it without one.
	/// </summary>
	public class XrwFileSelectionDialog : XrwDialogShell
	{
		#region Constants

		/// <summary>The size of a dialog created without one.</summary>
		public const int DEFAULT_WIDTH = 420;
		public const int DEFAULT_HEIGHT = 340;

		/// <summary>The label of the entry that opens the parent folder.</summary>
		public const string PARENT_FOLDER_LABEL = "..";

		#endregion

		#region Fields

		/// <summary>The folder whose content is listed.</summary>
		private string _currentFolder = "";

		/// <summary>The file the dialog has ended with, null if it has been cancelled.</summary>
		private string _selectedFile = null;

		/// <summary>The extension added to a file name without one, null for none.</summary>
		private string _defaultExt = null;

		/// <summary>The filter: pairs of a description and patterns ("Text|*.txt;*.text|All|*"), null to list every file.</summary>
		private string _filter = null;

		/// <summary>The index of the filter pair in use (from 0); an index out of range uses the first pair.</summary>
		private int _filterIndex = 0;

		/// <summary>Whether only an existing file ends the dialog with OK.</summary>
		private bool _checkFileExists = false;

		/// <summary>The folder the dialog has started in.</summary>
		private string _initialPath = "";

		/// <summary>The label that shows the current folder.</summary>
		private XrwLabel _folderLabel = null;

		/// <summary>The viewport that scrolls the entries.</summary>
		private XrwViewport _viewport = null;

		/// <summary>The box that holds the entries of the current folder.</summary>
		private XrwBox _entryBox = null;

		/// <summary>The row of the file name field.</summary>
		private XrwBox _nameBox = null;

		/// <summary>The row of the buttons.</summary>
		private XrwBox _buttonBox = null;

		/// <summary>The file name field.</summary>
		private XrwText _fileName = null;

		/// <summary>The folder to list once the clicked entry has done with its event, null if none.</summary>
		private string _pendingFolder = null;

		#endregion

		#region Construction

		/// <summary>
		/// Create a file selection dialog that lists a start folder.
		/// </summary>
		/// <param name="parent">The application shell the dialog belongs to.</param>
		/// <param name="assignedPosition">The position of the window on the screen; it receives the position given.</param>
		/// <param name="assignedSize">The size of the window, (-1, -1) for the default size; it receives the size given.</param>
		/// <param name="title">The title of the window.</param>
		/// <param name="startFolder">The folder listed first (the current directory if it does not exist).</param>
		public XrwFileSelectionDialog (XrwApplicationShell parent, ref Point assignedPosition, ref Size assignedSize, string title, string startFolder)
			: base (parent, ref assignedPosition, ref assignedSize, title)
		{
			InitializeDialogResources ();
			ClientMessage += HandlePendingFolder;
			_initialPath = (Directory.Exists (startFolder ?? "") ? startFolder : Environment.CurrentDirectory);
			ShowFolder (_initialPath);

			Size size = (assignedSize.Width > 0 && assignedSize.Height > 0 ? assignedSize : new Size (DEFAULT_WIDTH, DEFAULT_HEIGHT));
			MoveResize (assignedPosition, size);
			assignedPosition = AssignedPosition;
			assignedSize = AssignedSize;
		}

		/// <summary>
		/// Create a file selection dialog that lists the current directory, from the geometry of
		/// the WPF layer (see <see cref="InitialPath"/> to list another folder).
		/// </summary>
		/// <param name="parent">The application shell the dialog belongs to.</param>
		/// <param name="assignedPosition">The position of the window on the screen; it receives the position given.</param>
		/// <param name="assignedSize">The size of the window, (-1, -1) for the default size; it receives the size given.</param>
		/// <param name="title">The title of the window.</param>
		public XrwFileSelectionDialog (XrwApplicationShell parent, ref System.Windows.Point assignedPosition, ref System.Windows.Size assignedSize, string title)
			: this (parent, (Point)assignedPosition, (Size)assignedSize, title)
		{
			assignedPosition = AssignedPosition;
			assignedSize = AssignedSize;
		}

		/// <summary>Create a file selection dialog that lists the current directory, from a geometry passed by value.</summary>
		private XrwFileSelectionDialog (XrwApplicationShell parent, Point assignedPosition, Size assignedSize, string title)
			: this (parent, ref assignedPosition, ref assignedSize, title, Environment.CurrentDirectory)
		{
		}

		/// <summary>
		/// Build the content: the folder label above the list of entries, the file name field and
		/// the Cancel and OK buttons (with Escape and Return) below it.
		/// </summary>
		private void InitializeDialogResources ()
		{
			_folderLabel = XrwLabel.NewLabelGadget (this, "");
			_folderLabel.HorzTextAlign = 0.0f;
			AddChild (_folderLabel);

			_viewport = XrwViewport.NewViewportGadget (this);
			AddChild (_viewport);
			_entryBox = XrwBox.NewVBoxWidget (_viewport);
			_entryBox.ChildAlign = 0.0f;
			_viewport.AddChild (_entryBox);

			_nameBox = XrwBox.NewHBoxGadget (this);
			_nameBox.HorzSpacing = XrwTheme.DlgShellPrimaryChildSpacing;
			AddChild (_nameBox);
			_nameBox.AddChild (XrwLabel.NewLabelGadget (_nameBox, "File name:"));
			_fileName = XrwText.NewTextWidget (_nameBox);
			_fileName.ExpandToAvailableWidth = true;
			_nameBox.AddChild (_fileName);

			_buttonBox = AddCancelOkButtons (Cancel, Confirm);
		}

		#endregion

		#region Layout

		/// <summary>
		/// Lay out the content: the folder label at the top, the file name field and the buttons at
		/// the bottom, the list of entries in the height left between.
		/// </summary>
		/// <param name="assignedPosition">Unused: the content is laid out in the dialog's window.</param>
		/// <param name="availableSize">The size of the dialog.</param>
		public override void CalculateChildLayout (Point assignedPosition, Size availableSize)
		{
			LayOutColumn (availableSize, new XrwCore[] { _folderLabel }, _viewport, new XrwCore[] { _nameBox, _buttonBox });
		}

		#endregion

		#region Properties

		/// <summary>The file the dialog has ended with (a full path), null if it has been cancelled.</summary>
		public string SelectedFile
		{
			get { return _selectedFile; }
		}

		/// <summary>The extension added to a file name without one (with or without the dot), null for none.</summary>
		public string DefaultExt
		{
			get { return _defaultExt; }
			set { _defaultExt = value; }
		}

		/// <summary>
		/// The filter of the listed files: pairs of a description and its patterns, separated by
		/// '|' ("Text files|*.txt;*.text|All files|*"); null or empty to list every file.
		/// </summary>
		public string Filter
		{
			get { return _filter; }
			set
			{
				_filter = value;
				ShowFolder (_currentFolder);
			}
		}

		/// <summary>The index of the filter pair in use (from 0); an index out of range uses the first pair.</summary>
		public int FilterIndex
		{
			get { return _filterIndex; }
			set
			{
				_filterIndex = value;
				ShowFolder (_currentFolder);
			}
		}

		/// <summary>Whether only an existing file ends the dialog with OK.</summary>
		public bool CheckFileExists
		{
			get { return _checkFileExists; }
			set { _checkFileExists = value; }
		}

		/// <summary>The folder the dialog starts in; setting an existing folder lists it.</summary>
		public string InitialPath
		{
			get { return _initialPath; }
			set
			{
				if (string.IsNullOrEmpty (value) || !Directory.Exists (value))
					return;

				_initialPath = value;
				ShowFolder (value);
			}
		}

		#endregion

		#region Listing

		/// <summary>
		/// List a folder: the parent folder (if any), its folders and the files that match the
		/// filter, each sorted by name; names starting with a dot are hidden.
		/// </summary>
		/// <param name="folder">The folder.</param>
		private void ShowFolder (string folder)
		{
			if (string.IsNullOrEmpty (folder))
				return;

			string[] folders = new string[0];
			List<string> files = new List<string> ();
			try
			{
				folder = Path.GetFullPath (folder);
				folders = Directory.GetDirectories (folder);
				foreach (string pattern in FilterPatterns ())
				{
					foreach (string file in Directory.GetFiles (folder, pattern))
					{
						if (!files.Contains (file))
							files.Add (file);
					}
				}
			}
			catch (Exception ex)
			{
				SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::ShowFolder () The folder '" + folder + "' can not be listed: " + ex.Message);
				return;
			}
			Array.Sort (folders, StringComparer.Ordinal);
			files.Sort (StringComparer.Ordinal);

			_currentFolder = folder;
			_folderLabel.Label = folder;
			RemoveEntries (_entryBox);

			DirectoryInfo parentFolder = Directory.GetParent (folder);
			if (parentFolder != null)
				AddEntry (_entryBox, PARENT_FOLDER_LABEL, parentFolder.FullName, X11Graphic.StockIcon.FOLDER_16X16, HandleEntryClicked);
			foreach (string path in folders)
			{
				if (!Path.GetFileName (path).StartsWith ("."))
					AddEntry (_entryBox, Path.GetFileName (path), path, X11Graphic.StockIcon.FOLDER_16X16, HandleEntryClicked);
			}
			foreach (string path in files)
			{
				if (!Path.GetFileName (path).StartsWith ("."))
					AddEntry (_entryBox, Path.GetFileName (path), path, X11Graphic.StockIcon.FILE_16X16, HandleEntryClicked);
			}

			if (_realized)
			{
				CalculateChildLayout (AssignedPosition, AssignedSize);
				InvokeRedraw ();
			}
		}

		/// <summary>The file patterns of the filter pair in use ("*" if there is no filter).</summary>
		private string[] FilterPatterns ()
		{
			string[] parts = (_filter ?? "").Split ('|');
			if (parts.Length < 2)
				return new string[] { "*" };

			int index = (_filterIndex >= 0 && _filterIndex < parts.Length / 2 ? _filterIndex : 0);
			List<string> patterns = new List<string> ();
			foreach (string pattern in parts[2 * index + 1].Split (';'))
			{
				if (pattern.Trim ().Length > 0)
					patterns.Add (pattern.Trim ());
			}
			return (patterns.Count > 0 ? patterns.ToArray () : new string[] { "*" });
		}

		/// <summary>
		/// An entry has been clicked: a file's name goes into the file name field; a folder is
		/// listed on the next pass of the event loop (a client message to the dialog), since
		/// listing replaces the clicked entry.
		/// </summary>
		private void HandleEntryClicked (XrwRectObj source)
		{
			string path = source.Tag as string;
			if (path == null)
				return;

			if (!Directory.Exists (path))
			{
				_fileName.Text = Path.GetFileName (path);
				_fileName.InvokeRedraw ();
				return;
			}

			_pendingFolder = path;
			XEvent message = new XEvent ();
			message.ClientMessageEvent.type = XEventName.ClientMessage;
			message.ClientMessageEvent.display = _display;
			message.ClientMessageEvent.window = _window;
			message.ClientMessageEvent.message_type = ApplicationShell.GenericClientMessage;
			message.ClientMessageEvent.send_event = TBoolean.True;
			message.ClientMessageEvent.format = 32;
			message.ClientMessageEvent.ptr1 = _window;
			X11lib.XSendEvent (_display, _window, TBoolean.True, (TLong)XEventMask.NoEventMask, ref message);
		}

		/// <summary>The client message sent on a click on a folder entry has arrived: list the folder.</summary>
		private void HandlePendingFolder (XrwRectObj source, XrwClientMessageEvent e)
		{
			if (_pendingFolder == null || e.Event.message_type != ApplicationShell.GenericClientMessage || e.Event.ptr1 != _window)
				return;

			string folder = _pendingFolder;
			_pendingFolder = null;
			ShowFolder (folder);
			e.Result = 1;
		}

		#endregion

		#region Modal loop

		/// <summary>
		/// Show the dialog and process the events of the application until it ends.
		/// </summary>
		/// <returns>OK if a file has been selected (<see cref="SelectedFile"/>), else Cancel.</returns>
		public new MessageBoxResult Run ()
		{
			_selectedFile = null;
			return (base.Run () == Result.XRW_RESULT_OK ? MessageBoxResult.OK : MessageBoxResult.Cancel);
		}

		/// <summary>
		/// OK: the name of the file name field, within the current folder, ends the dialog (with
		/// the default extension added if it has none). A folder name lists that folder instead;
		/// an empty name, or a file that does not exist while <see cref="CheckFileExists"/> is
		/// set, leaves the dialog open.
		/// </summary>
		private void Confirm (object parameter)
		{
			string name = (_fileName.Text ?? "").Trim ();
			if (name.Length == 0)
				return;

			string path = Path.Combine (_currentFolder, name);
			if (Directory.Exists (path))
			{
				_fileName.Text = "";
				ShowFolder (path);
				return;
			}
			if (Path.GetExtension (path).Length == 0 && !string.IsNullOrEmpty (_defaultExt))
				path += "." + _defaultExt.TrimStart ('.');
			if (_checkFileExists && !File.Exists (path))
			{
				SimpleLog.LogLine (TraceEventType.Warning, GetType ().Name + "::Confirm () The file '" + path + "' does not exist.");
				return;
			}

			_selectedFile = Path.GetFullPath (path);
			End (Result.XRW_RESULT_OK, MessageBoxResult.OK);
		}

		/// <summary>Cancel: the dialog ends without a file.</summary>
		private void Cancel (object parameter)
		{
			End (Result.XRW_RESULT_CANCEL, MessageBoxResult.Cancel);
		}

		/// <summary>
		/// The window is to be closed (the window manager's close button): the dialog ends
		/// without a file.
		/// </summary>
		/// <param name="source">The dialog.</param>
		/// <param name="e">The close request; it is marked as processed.</param>
		protected void HandleDialogClose (XrwRectObj source, XrwClientMessageEvent e)
		{
			Cancel (null);
			e.Result = 1;
		}

		#endregion
	}
}
