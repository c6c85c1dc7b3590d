using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace XamlCalcApp
{
	/// <summary>
	/// The calculator window: its display and buttons come from MainView.xaml, the view model's
	/// commands call the actions below. The actions keep the calculation: the pending operand and
	/// operator, and whether the next digit starts a new number. Operations chain from left to
	/// right ("2 + 3 * 4 =" shows 5, then 20). Numbers are doubles, so a division by zero shows
	/// "Infinity" ("NaN" for 0 / 0), as double arithmetic gives.
	/// </summary>
	public partial class MainView : XrwXAML.Window, XrwXAML.IView
	{
		public const string CLASS_NAME = "MainView";

		private static MainView _instance = null;

		/// <summary>The rule that text typed into the display must pass; text that fails is refused.</summary>
		private TextIsFloatingNumberValidationRule _displayRule = new TextIsFloatingNumberValidationRule ();

		/// <summary>The last display text that passed the rule; refused text is replaced by it.</summary>
		private string _validDisplayText = "0";

		/// <summary>The first operand of the pending operation, or the last result.</summary>
		private double _pendingOperand = 0;

		/// <summary>The operator ("+", "-", "*", "/") waiting for its second operand, or null.</summary>
		private string _pendingOperator = null;

		/// <summary>Whether the next digit starts a new number (after an operator or '=').</summary>
		private bool _startNewNumber = true;

		public MainView ()
			: base (-1, -1)
		{
			// The view model, created by InitializeComponent as a resource, reads Instance.
			_instance = this;
			InitializeComponent ();
			textboxDisplay.AddListener (HandleDisplayTextChanged, TextBox.TextProperty);
		}

		/// <summary>The calculator window; null until it is created.</summary>
		public static MainView Instance
		{
			get { return _instance; }
		}

		private MainWindowViewModel ViewModel
		{
			get { return (MainWindowViewModel)DataContext; }
		}

		#region Actions of the view model's commands

		public void NumberZero_Action (object parameter) { EnterDigit ("0"); }

		public void NumberOne_Action (object parameter) { EnterDigit ("1"); }

		public void NumberTwo_Action (object parameter) { EnterDigit ("2"); }

		public void NumberThree_Action (object parameter) { EnterDigit ("3"); }

		public void NumberFour_Action (object parameter) { EnterDigit ("4"); }

		public void NumberFife_Action (object parameter) { EnterDigit ("5"); }

		public void NumberSix_Action (object parameter) { EnterDigit ("6"); }

		public void NumberSeven_Action (object parameter) { EnterDigit ("7"); }

		public void NumberEight_Action (object parameter) { EnterDigit ("8"); }

		public void NumberNine_Action (object parameter) { EnterDigit ("9"); }

		/// <summary>Adds the decimal point to the number, unless it has one ("0." starts a new number).</summary>
		public void NumberDecimalDot_Action (object parameter)
		{
			if (_startNewNumber)
				ViewModel.CurrentValue = "0.";
			else if (ViewModel.CurrentValue.IndexOf ('.') < 0)
				ViewModel.CurrentValue += ".";
			_startNewNumber = false;
		}

		public void CalculateDivide_Action (object parameter) { ChooseOperator ("/"); }

		public void CalculateMultiply_Action (object parameter) { ChooseOperator ("*"); }

		public void CalculateSubtract_Action (object parameter) { ChooseOperator ("-"); }

		public void CalculateAdd_Action (object parameter) { ChooseOperator ("+"); }

		/// <summary>Completes the pending operation and shows its result.</summary>
		public void CalculateResult_Action (object parameter)
		{
			Calculate ();
			_pendingOperator = null;
		}

		#endregion

		/// <summary>Appends a digit to the number, or starts a new number with it (a lone "0" is replaced).</summary>
		private void EnterDigit (string digit)
		{
			if (_startNewNumber || ViewModel.CurrentValue == "0")
				ViewModel.CurrentValue = digit;
			else
				ViewModel.CurrentValue += digit;
			_startNewNumber = false;
		}

		/// <summary>
		/// Completes the pending operation if a second operand was entered (chaining left to right)
		/// and makes the operator the pending one; a second operator in a row replaces the first.
		/// </summary>
		private void ChooseOperator (string op)
		{
			if (!_startNewNumber)
				Calculate ();
			_pendingOperator = op;
		}

		/// <summary>
		/// Applies the pending operator to the pending operand and the displayed number (takes the
		/// displayed number if no operator is pending) and shows the result.
		/// </summary>
		private void Calculate ()
		{
			string text = ViewModel.CurrentValue.Replace (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
			double operand;
			if (!Double.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out operand))
				operand = 0;

			switch (_pendingOperator)
			{
			case "+": operand = _pendingOperand + operand; break;
			case "-": operand = _pendingOperand - operand; break;
			case "*": operand = _pendingOperand * operand; break;
			case "/": operand = _pendingOperand / operand; break;
			}
			_pendingOperand = operand;
			ViewModel.CurrentValue = operand.ToString (CultureInfo.InvariantCulture);
			_startNewNumber = true;
		}

		/// <summary>
		/// Checks text typed into the display (text that differs from the view model's value) with
		/// the floating-number rule: text that passes is the number being entered, text that fails
		/// is refused (the display and the view model go back to the last text that passed).
		/// </summary>
		private void HandleDisplayTextChanged (DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			string text = (e.NewValue ?? "").ToString ();
			if (text != ViewModel.CurrentValue)
			{
				if (!_displayRule.Validate (text, CultureInfo.CurrentCulture).IsValid)
				{
					ViewModel.CurrentValue = _validDisplayText;
					textboxDisplay.Text = _validDisplayText;
					return;
				}
				_startNewNumber = false;
			}
			_validDisplayText = text;
		}
	}
}
