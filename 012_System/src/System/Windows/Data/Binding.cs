using System;

namespace System.Windows.Data
{
	/// <summary>
	/// The base of the bindings.
	/// </summary>
	public abstract class BindingBase
	{
		/// <summary>
		/// Initializes a binding.
		/// </summary>
		protected BindingBase ()
		{
		}
	}

	/// <summary>
	/// Binds a property of an element to a property of a data source (usually the DataContext).
	/// </summary>
	public class Binding : BindingBase
	{
		private string _sourcePropertyName;
		private BindingMode _mode = BindingMode.Default;
		private UpdateSourceTrigger _updateSourceTrigger = UpdateSourceTrigger.Default;

		/// <summary>
		/// Initializes a binding from the text of a XAML binding without braces: the name of the
		/// source property ("Name" or "Path=Name"), optionally followed by comma separated
		/// "Mode=..." and "UpdateSourceTrigger=..." settings, e.g.
		/// "Path=Output, Mode=TwoWay, UpdateSourceTrigger=PropertyChanged".
		/// </summary>
		/// <exception cref="ArgumentException">A setting is unknown or has an unknown value.</exception>
		public Binding (string path)
		{
			if (string.IsNullOrEmpty (path))
				return;

			foreach (string part in path.Split (','))
			{
				string setting = part.Trim ();
				int equals = setting.IndexOf ('=');
				if (equals < 0)
				{
					_sourcePropertyName = setting;
					continue;
				}

				string name = setting.Substring (0, equals).Trim ();
				string value = setting.Substring (equals + 1).Trim ();
				if (name == "Path")
					_sourcePropertyName = value;
				else if (name == "Mode")
					_mode = (BindingMode)Enum.Parse (typeof (BindingMode), value);
				else if (name == "UpdateSourceTrigger")
					_updateSourceTrigger = (UpdateSourceTrigger)Enum.Parse (typeof (UpdateSourceTrigger), value);
				else
					throw new ArgumentException ("Unknown setting '" + name + "' in binding '" + path + "'.");
			}
		}

		/// <summary>
		/// Gets the name of the bound property of the source, or null.
		/// </summary>
		public string SourcePropertyName
		{
			get { return _sourcePropertyName; }
		}

		/// <summary>
		/// Gets or sets the direction of the data flow.
		/// </summary>
		public BindingMode Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		/// <summary>
		/// Gets or sets when the target value is written back to the source.
		/// </summary>
		public UpdateSourceTrigger UpdateSourceTrigger
		{
			get { return _updateSourceTrigger; }
			set { _updateSourceTrigger = value; }
		}
	}
}
