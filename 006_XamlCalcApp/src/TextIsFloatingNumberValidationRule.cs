/*
 * Validation rule that accepts text made only of numeric characters, minus signs and the decimal
 * separator of the given or the invariant culture. It returns ErrorMessage at the first other
 * character.
 */
using System;
using System.Windows.Controls;
using System.Globalization;

namespace XamlCalcApp
{
	public class TextIsFloatingNumberValidationRule : ValidationRule
	{
		public const string CLASS_NAME = "TextIsFloatingNumberValidationRule";
		
		private string _errorMessage;
		
		public TextIsFloatingNumberValidationRule() {}
		
		public string ErrorMessage { get { return _errorMessage; } set { _errorMessage = value; } }
		
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			// Falls back to the thread's current culture when the caller passes none.
			if (cultureInfo == null)
				cultureInfo = CultureInfo.CurrentCulture;
			
			// Retrieve the given culture's NumberFormatInfo.NumberDecimalSeparator value.
			string current_culture_number_decimal_separator = cultureInfo.NumberFormat.NumberDecimalSeparator;

			// Retrieve the invariant-culture NumberFormatInfo.NumberDecimalSeparator value.
			string invariant_culture_number_decimal_separator = CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;

			// Test the input for number/separator chars. 
			string stringValue = (value ?? "").ToString();
			// Only each character is checked, not their order or count, so "1.2.3" and "--5" pass.
			// Null or empty input is also valid.
			foreach (char current in stringValue)
			{
				// Only the first character of each separator string is compared.
				if (!Char.IsNumber(current) && !((current == current_culture_number_decimal_separator[0]) ||
					(current == invariant_culture_number_decimal_separator[0]) || (current == '-')))
				{
					return new ValidationResult(false, ErrorMessage);
				}
			}
			
			return ValidationResult.ValidResult;
		} // End of Validate method.
	}
}
