using System;
using System.Windows;
using System.Windows.Controls;
using XamlCalcApp;
using Xunit;

namespace Xrw.Tests
{
	/// <summary>The jobs of XamlCalcApp (006): its buttons, bound to the view model's commands, and its display.</summary>
	public class XamlCalcAppTests : IDisposable
	{
		readonly MainView _view;

		/// <summary>Build the window as XamlCalcApp.App does (its message loop is left to the test).</summary>
		public XamlCalcAppTests ()
		{
			new XrwXAML.Application ();
			XrwXAML.Application.Current.MainWindow = _view = new MainView ();
		}

		public void Dispose ()
		{
			XrwApplicationFramework.Instance.ApplicationShell.Dispose ();
		}

		/// <summary>Press the buttons one after the other; returns the display's text.</summary>
		string Press (params Button[] buttons)
		{
			foreach (Button button in buttons)
				button.Command.Execute (null);
			Assert.Equal (((MainWindowViewModel)_view.DataContext).CurrentValue, _view.textboxDisplay.Text);
			return _view.textboxDisplay.Text;
		}

		[Fact]
		public void DigitsAndOneDecimalPointEnterANumber ()
		{
			Assert.Same (_view, MainView.Instance);
			Assert.Equal ("0", _view.textboxDisplay.Text);
			MainView v = _view;
			// The leading zero is replaced, a second point is ignored.
			Assert.Equal ("12.57", Press (v.buttonZero, v.buttonOne, v.buttonTwo, v.buttonDecimalDot, v.buttonFive, v.buttonDecimalDot, v.buttonSeven));
		}

		[Fact]
		public void OperationsChainFromLeftToRightAndEqualsShowsTheResult ()
		{
			MainView v = _view;
			Assert.Equal ("5", Press (v.buttonTwo, v.buttonAdd, v.buttonThree, v.buttonMultiply));
			// A second operator in a row replaces the first.
			Assert.Equal ("4", Press (v.buttonDivide, v.buttonMultiply, v.buttonFour));
			Assert.Equal ("20", Press (v.buttonResult));
			// After '=' a digit starts a new number; the result goes on as first operand.
			Assert.Equal ("11", Press (v.buttonSubtract, v.buttonNine, v.buttonResult));
			Assert.Equal ("-0.5", Press (v.buttonZero, v.buttonDecimalDot, v.buttonFive, v.buttonSubtract, v.buttonOne, v.buttonResult));
			Assert.Equal ("-Infinity", Press (v.buttonDivide, v.buttonZero, v.buttonResult));
		}

		[Fact]
		public void TextTypedIntoTheDisplayThatIsNoNumberIsRefused ()
		{
			TextBox display = _view.textboxDisplay;
			display.Text = "-1.5x";
			Assert.Equal ("0", display.Text);
			display.Text = "-1.5";
			// The pointer leaves the display; the typed number goes on as the first operand.
			display.RaiseEvent (new RoutedEventArgs (UIElement.LostFocusEvent, display));
			Assert.Equal ("1.5", Press (_view.buttonAdd, _view.buttonThree, _view.buttonResult));
		}
	}
}
