/*
 * Acts as a save-file dialog on the same pattern as the open dialog. DefaultExt, Filter and
 * CheckFileExists are kept in fields until ShowDialog creates the underlying file selection
 * dialog. After that, getters read from the dialog and setters write to both. ShowDialog runs the
 * dialog and returns true only for OK.
 */
using System.Windows;
using System.Windows.Controls;


namespace Microsoft.Win32
{
	/// <summary />
	public class SaveFileDialog : ContentControl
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
		private bool _checkFileExists = false;

		/// <summary />
		public SaveFileDialog ()
		{
		}

		/// <summary />
		static SaveFileDialog ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (SaveFileDialog));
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
		private Xrw.XrwFileSelectionDialog UnderlayingSaveFileDialog
		{
			get
			{
				// Null until ShowDialog has run, which switches every property from its field to
				// the underlying dialog.
				return UnderlayingObjectForXaml as Xrw.XrwFileSelectionDialog;
			}
		}

		/// <summary />
		public string DefaultExt
		{
			get
			{
				return UnderlayingSaveFileDialog != null ? UnderlayingSaveFileDialog.DefaultExt : _defaultExt;
			}
			set
			{
				_defaultExt = value;
				if (UnderlayingSaveFileDialog != null) {
					UnderlayingSaveFileDialog.DefaultExt = _defaultExt;
				}
			}
		}

		/// <summary />
		public string Filter
		{
			get
			{
				return UnderlayingSaveFileDialog != null ? UnderlayingSaveFileDialog.Filter : _filter;
			}
			set
			{
				_filter = value;
				if (UnderlayingSaveFileDialog != null) {
					UnderlayingSaveFileDialog.Filter = _filter;
				}
			}
		}


		/// <summary />
		public bool CheckFileExists
		{
			get
			{
				return UnderlayingSaveFileDialog != null ? UnderlayingSaveFileDialog.CheckFileExists : _checkFileExists;
			}
			set
			{
				_checkFileExists = value;
				if (UnderlayingSaveFileDialog != null) {
					UnderlayingSaveFileDialog.CheckFileExists = _checkFileExists;
				}
			}
		}


		/// <summary />
		public string FileName
		{
			get
			{
				// There is no selection to report before the first ShowDialog, so this is null.
				return UnderlayingSaveFileDialog != null ? UnderlayingSaveFileDialog.SelectedFile : null;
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
			_xamlParent = parent;
			// Passes "Save as" where the open dialog passes "Open". A new dialog is built on each
			// call, so only the stored fields carry settings across calls.
			SetUnderlayingObject (XrwXAML.XrwFileSelectionDialogForXaml.NewFileSelectionDialog (parent, null, "Save as"));
			UnderlayingSaveFileDialog.DefaultExt = _defaultExt;
			UnderlayingSaveFileDialog.Filter = _filter;
			// Only these three settings are copied; this class sets no initial path or filter
			// index.
			UnderlayingSaveFileDialog.CheckFileExists = _checkFileExists;

			// Cancel and any other non-OK result map to false; null is never returned.
			bool? dialogResult = false;
			if (UnderlayingSaveFileDialog.Run () == MessageBoxResult.OK) {
				dialogResult = true;
			}

			return dialogResult;
		}

	}
}
