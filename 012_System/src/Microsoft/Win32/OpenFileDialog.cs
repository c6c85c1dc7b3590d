/*
 * Acts as an open-file dialog: settings are kept in private fields until ShowDialog creates the
 * underlying file selection dialog. Before that call each property reads and writes its own field.
 * Once the underlying dialog exists, getters read from it and setters write to both the field and
 * the dialog. ShowDialog copies the five stored settings onto a fresh dialog, runs it and returns
 * true only for an OK result. FileName stays null until a dialog exists.
 */
using System.Windows;
using System.Windows.Controls;


namespace Microsoft.Win32
{
	/// <summary />
	public class OpenFileDialog : ContentControl
	{

		/// <summary />
		private static DependencyObjectType _dType;

		/// <summary />
		private Control _xamlParent;

		/// <summary />
		protected string _name;

		/// <summary />
		private string _defaultExt = null;

		/// <summary />
		private string _filter = null;

		/// <summary />
		private int _filterIndex = 1;

		/// <summary />
		private string _initialDirectory = "";

		/// <summary />
		private bool _checkFileExists = false;

		/// <summary />
		public OpenFileDialog ()
		{
		}

		/// <summary />
		static OpenFileDialog ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (OpenFileDialog));
		}

		/// <summary />
		internal override DependencyObjectType ThemeStyleKey
		{
			get
			{
				return _dType;
			}
		}


		/// <summary />
		private Xrw.XrwFileSelectionDialog UnderlayingOpenFileDialog
		{
			get
			{
				// The cast yields null until ShowDialog has set an underlying object, and every
				// getter and setter below checks for that null.
				return UnderlayingObjectForXaml as Xrw.XrwFileSelectionDialog;
			}
		}

		/// <summary />
		public string DefaultExt
		{
			get
			{
				return UnderlayingOpenFileDialog != null ? UnderlayingOpenFileDialog.DefaultExt : _defaultExt;
			}
			set
			{
				_defaultExt = value;
				if (UnderlayingOpenFileDialog != null) {
					UnderlayingOpenFileDialog.DefaultExt = _defaultExt;
				}
			}
		}

		/// <summary />
		public string Filter
		{
			get
			{
				return UnderlayingOpenFileDialog != null ? UnderlayingOpenFileDialog.Filter : _filter;
			}
			set
			{
				_filter = value;
				if (UnderlayingOpenFileDialog != null) {
					UnderlayingOpenFileDialog.Filter = _filter;
				}
			}
		}

		/// <summary />
		public int FilterIndex
		{
			get
			{
				// This class counts FilterIndex from 1 but the underlying dialog counts from 0: an
				// underlying index of 2 reads back here as 3.
				return UnderlayingOpenFileDialog != null ? UnderlayingOpenFileDialog.FilterIndex + 1 : _filterIndex;
			}
			set
			{
				_filterIndex = value;
				if (UnderlayingOpenFileDialog != null) {
					// Converts to the underlying zero-based index, so the default 1 is sent as 0.
					UnderlayingOpenFileDialog.FilterIndex = _filterIndex - 1;
				}
			}
		}

		/// <summary />
		public string InitialDirectory
		{
			get
			{
				return UnderlayingOpenFileDialog != null ? UnderlayingOpenFileDialog.InitialPath : _initialDirectory;
			}
			set
			{
				_initialDirectory = value;
				if (UnderlayingOpenFileDialog != null) {
					UnderlayingOpenFileDialog.InitialPath = _initialDirectory;
				}
			}
		}

		/// <summary />
		public bool CheckFileExists
		{
			get
			{
				return UnderlayingOpenFileDialog != null ? UnderlayingOpenFileDialog.CheckFileExists : _checkFileExists;
			}
			set
			{
				_checkFileExists = value;
				if (UnderlayingOpenFileDialog != null) {
					UnderlayingOpenFileDialog.CheckFileExists = _checkFileExists;
				}
			}
		}

		/// <summary />
		public string FileName
		{
			get
			{
				// Null before the first ShowDialog, because no underlying dialog exists yet to
				// hold a selection.
				return UnderlayingOpenFileDialog != null ? UnderlayingOpenFileDialog.SelectedFile : null;
			}
		}

		/// <summary />
		public override object Parent
		{
			get
			{
				return _xamlParent;
			}
		}


		/// <summary />
		public bool? ShowDialog (XrwXAML.Window parent)
		{
			// Parent returns this field, so it reflects the window passed to the most recent call.
			_xamlParent = parent;
			// Each call builds a new dialog, so the fields, which the setters keep current, are
			// what carry the settings from one call to the next.
			SetUnderlayingObject (XrwXAML.XrwFileSelectionDialogForXaml.NewFileSelectionDialog (parent, null, "Open"));
			UnderlayingOpenFileDialog.DefaultExt = _defaultExt;
			UnderlayingOpenFileDialog.Filter = _filter;
			UnderlayingOpenFileDialog.FilterIndex = _filterIndex - 1;
			UnderlayingOpenFileDialog.CheckFileExists = _checkFileExists;
			UnderlayingOpenFileDialog.InitialPath = _initialDirectory;
			
			// Every result other than OK, including a cancel, becomes false, so null is never
			// returned.
			bool? dialogResult = false;
			if (UnderlayingOpenFileDialog.Run () == MessageBoxResult.OK) {
				dialogResult = true;
			}			

			return dialogResult;

		}

	}
}
