/*
 * Holds a MainModel for the main view through a plain read/write property and passes a null
 * MainView to the ViewModelCore base constructor.
 */
namespace XamlFontApp
{
	//! Main view model
	public class MainViewModel : XrwXAML.ViewModelCore<MainView>
	{
		//! Class name
		public const string CLASS_NAME = "MainViewModel";

		#region  Private members
		//! Model
		private MainModel _model = null;
		#endregion  Private members

		/** Constructor
		 */
		public MainViewModel() : base((MainView)null)
		{
		}

		/*****************************
		 * Public properties
		 *****************************/
		#region  Public properties
		//! Model
		public MainModel Model
		{
			get
			{
				return _model;
			}
			// The setter stores any value, including null, without validation or change
			// notification.
			set
			{
				_model = value;
			}
		}
		#endregion  Public properties
	}
}
