using System;
using System.Windows.Controls;
using System.Globalization;

namespace XamlCalcApp
{
    /// <summary>
    /// Class providing TexBox validation rule binding, notifying only numbers input is allowed
    /// </summary>
    public class TextNumberValidator : ValidationRule
    {
        public const string CLASS_NAME = "TextNumberValidator";

        /// <summary>
        /// Error message shown in TextBox
        /// </summary>
        private string _errorMessage;

        /// <summary>
        /// Accepted Decimal Delimiter specified language dependent
        /// </summary>
        private String _decimalDelimiter = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        /// <summary>
        /// Empty constructor
        /// </summary>
        public TextNumberValidator()
        {
        }

        /// <summary>
        /// Error Message for error notification
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                this._errorMessage = value;
            }
        }

        /// <summary>
        /// TextBox validation checking method, usade in binding
        /// </summary>
        /// <param name="value">Value of object when where check is diven</param>
        /// <param name="cultureInfo">language info</param>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Null becomes an empty string, so null or empty input runs no loop iterations and is
            // reported valid.
            string tempValue = (value ?? string.Empty).ToString();
            for (int i = 0; i < tempValue.Length; i++)
            {
                char currentChar = tempValue[i];
                // Only the first character of the separator is compared, and the separator comes
                // from the current culture when the rule is created, not from the cultureInfo
                // argument. Char.IsNumber also accepts Unicode numerals other than 0–9.
                if (!Char.IsNumber(currentChar) && _decimalDelimiter[0] != currentChar)
                    return new ValidationResult(false, ErrorMessage);
            }
            // A passing result carries no error content, so ErrorMessage is only used on failure.
            return new ValidationResult(true, null);
        }
    }
}
