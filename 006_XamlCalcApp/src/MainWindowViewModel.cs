/*
 * Serves as the calculator's view model, bound to the single view instance from MainView.Instance.
 * The constructor checks that the view exists and creates the model. It then wraps each of the
 * view's digit, decimal-point, operator and equals handlers in a RelayCommand property so XAML can
 * bind to them. The view model keeps the displayed text in CurrentValue and raises a change
 * notification only when that text actually changes.
 */
using System;
using Xrw.Utils;
using XrwXAML;

namespace XamlCalcApp
{
	/// <summary>
	/// This type of ViewModel handles all logic and data in the MVVM-pattern.
	/// https://en.wikipedia.org/wiki/Model%E2%80%93view%E2%80%93viewmodel
	/// </summary>
	public class MainWindowViewModel : ViewModelCore<MainView>
	{
		public const string CLASS_NAME = "MainViewModel";
		
		//------------------------------------------
		//           Private fields
		//------------------------------------------
		private MainModel _model = null;

		/// <summary>
		/// It starts as "0" so the display shows zero before any key is pressed.
		/// </summary>
		private string _currentValue = "0";
		
		//------------------------------------------
		//           Constructor, destructor
		//------------------------------------------
		public MainWindowViewModel() : base(MainView.Instance)
		{
			// View is filled by the base constructor from MainView.Instance. Every command below
			// dereferences it, so a missing instance is reported here with a clear message instead
			// of failing partway through the wiring.
			if (View == null)
			{
				string err = "MainWindowViewModel::ctr(): The 'View' property ";
				err += "must not be null! Subsequent functionality depends on it.";
				throw new NullReferenceException(err);
			}
			
			// A fresh model is created for each view model, and the public Model setter can
			// replace it later.
			_model = new MainModel();
			
			// Each command is built from the view handler of the same name, so pressing a digit
			// button runs code on the view rather than in this class.
			NumberZero = new RelayCommand(View.NumberZero_Action);
			NumberOne = new RelayCommand(View.NumberOne_Action);
			NumberTwo = new RelayCommand(View.NumberTwo_Action);
			NumberThree = new RelayCommand(View.NumberThree_Action);
			NumberFour = new RelayCommand(View.NumberFour_Action);
			NumberFife = new RelayCommand(View.NumberFife_Action);
			NumberSix = new RelayCommand(View.NumberSix_Action);
			NumberSeven = new RelayCommand(View.NumberSeven_Action);
			NumberEight = new RelayCommand(View.NumberEight_Action);
			NumberNine = new RelayCommand(View.NumberNine_Action);
			NumberDecimalDot = new RelayCommand(View.NumberDecimalDot_Action);
			
			// The operator and equals commands are wired the same way to their matching view
			// handlers.
			CalculateDivide = new RelayCommand(View.CalculateDivide_Action);
			CalculateMultiply = new RelayCommand(View.CalculateMultiply_Action);
			CalculateSubtract = new RelayCommand(View.CalculateSubtract_Action);
			CalculateAdd = new RelayCommand(View.CalculateAdd_Action);
			CalculateResult = new RelayCommand(View.CalculateResult_Action);
		}
		
		//---------------------------------------------------
		//       #region Public command properties
		//---------------------------------------------------
		public RelayCommand NumberZero { get; private set; }
		
		public RelayCommand NumberOne { get; private set; }
		
		public RelayCommand NumberTwo { get; private set; }
		
		public RelayCommand NumberThree { get; private set; }
		
		public RelayCommand NumberFour { get; private set; }
		
		public RelayCommand NumberFife { get; private set; }
		
		public RelayCommand NumberSix { get; private set; }
		
		public RelayCommand NumberSeven { get; private set; }
		
		public RelayCommand NumberEight { get; private set; }
		
		public RelayCommand NumberNine { get; private set; }
		
		public RelayCommand NumberDecimalDot { get; private set; }
		
		public RelayCommand CalculateDivide { get; private set; }
		
		public RelayCommand CalculateMultiply { get; private set; }
		
		public RelayCommand CalculateSubtract { get; private set; }
		
		public RelayCommand CalculateAdd { get; private set; }
		
		public RelayCommand CalculateResult { get; private set; }
		//---------------------------------------------------
		//       #endregion Public command properties.
		//---------------------------------------------------
		
		
		//---------------------------------------------------
		//       #region Public method properties
		//---------------------------------------------------
		public MainModel Model { get { return _model; } set { _model = value; } }
		
		/// <summary>
		/// The displayed value is kept as a string so partial input such as "3." can be held
		/// without being parsed.
		/// </summary>
		public string CurrentValue
		{
			get { return _currentValue; }
			set
			{
				// An equal value returns early, so setting "0" while the value is already "0"
				// notifies no listeners.
				if (_currentValue == value)
					return;
				
				_currentValue = value;
				// Bindings match on this string, so it must stay identical to the property name or
				// bound controls will not refresh.
				RaisePropertyChanged("CurrentValue");
			}
		}
		//---------------------------------------------------
		//       #endregion Public method properties.
		//---------------------------------------------------
	}
}
