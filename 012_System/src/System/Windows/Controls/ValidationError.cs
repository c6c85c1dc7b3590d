using System;

namespace System.Windows.Controls
{
	/// <summary>
	/// <para lang="en">An object that provides information about a validation error.</para>
	/// <para lang="de">Ein Objekt, welches Informationen über einem Validierungsfehler bereitstellt.</para>
	/// </summary>
	/// <remarks>
	/// <para lang="en">In a binding operation, a validation rule checks the value of the target property to determine whether it is in a valid format or within a valid range. An ErrorTemplate is then used to provide detailed information about the validation error when the value of a target property is not valid.</para>
	/// <para lang="de">In a Bindungsoperation, prüft eine Validierungsregel, ob der Wert des Zieleigenschaft eine gültiges Format oder einen gültigen Wertebereich hat. Ein Fehlertemplate wird anschließend genutzt, um detaillierte Informationen über den Validierungsfehler bereitzustellen, wenn der Wert der Zieleigenschaft ungültig ist.</para>
	/// <example>
	/// <para lang="en">This sample shows how to use a ValidationError object to check whether text that is entered in a TextBox is valid.</para>
	/// <para lang="de">Dieses Beispiel zeigt wie man ein ValidationError-Objekt verwendet, um zu überprüfen, ob Text, welcher in einer TextBox eingegeben wird, gültig ist.</para>
	/// <code lang="C#">
	/// if (tbTest.Text == "Test")
	/// {
	/// 	ValidationError validationError = new ValidationError (new ExceptionValidationRule(), tbTest.GetBindingExpression(TextBox.TextProperty));
	/// 	validationError.ErrorContent = "The text cannot be set to 'Test'.";
	/// 	Validation.MarkInvalid(tbTest.GetBindingExpression(TextBox.TextProperty), validationError);
	/// }
	/// else
	/// 	Validation.ClearInvalid (tbTest.GetBindingExpression(TextBox.TextProperty));
	/// </code>
	/// </example>
	/// </remarks>
	public class ValidationError
	{
		/// <summary>
		/// <para lang="en">The validation rule that is responsible for the validation error.</para>
		/// <para lang="de">Die Validierungsregel, welche für den Validierungsfehler verantwortlich ist.</para>
		/// </summary>
		private ValidationRule _ruleInError;
		/// <summary>
		/// <para lang="en">The binding whose value is not valid.</para>
		/// <para lang="de">Die Bindung, deren Wert ungültig ist.</para>
		/// </summary>
		private object _bindingInError;
		/// <summary>
		/// <para lang="en">The content that is provided for the error, typically an error message that is based on the ErrorContent property of an exception, if the value is caused by an exception.</para>
		/// <para lang="de">Der Inhalt, welcher für den Fheler bereitgestellt wird, typischerweise eine Fehlermeldung, welche auf der ErrorContent-Eigenschaft einer Ausnahme basiert, wenn der Wert von der Ausnahme verursacht wird.</para>
		/// </summary>
		private object _errorContent;
		/// <summary>
		/// <para lang="en">The exception that caused the error.</para>
		/// <para lang="de">Die Ausnahme, welche den Fehler verursacht hat.</para>
		/// </summary>
		private System.Exception _exception;

		/// <summary>
		/// <para lang="en">Initializes a new instance of the ValidationError class.</para>
		/// <para lang="de">Initialisiert eine neue Instanz der ValidationError-Klasse.</para>
		/// </summary>
		/// <param name="ruleInError">
		/// <para lang="en">The validation rule that is responsible for the validation error</para>
		/// <para lang="de">Die Validierungsregel, welche für den Validierungsfehler verantwortlich ist.</para>
		/// </param>
		/// <param name="bindingInError">
		/// <para lang="en">The binding whose value is not valid.</para>
		/// <para lang="de">Die Bindung, deren Wert miht gültig ist.</para>
		/// </param>
		public ValidationError (ValidationRule ruleInError, object bindingInError)
		{
			// This form leaves ErrorContent and Exception null; callers set ErrorContent
			// afterwards, as in the class example.
			_ruleInError = ruleInError;
			_bindingInError = bindingInError;
		}

		/// <summary>
		/// <para lang="en">Initializes a new instance of the ValidationError class.</para>
		/// <para lang="de">Initialisiert eine neue Instanz der ValidationError-Klasse.</para>
		/// </summary>
		/// <param name="ruleInError">
		/// <para lang="en">The validation rule that is responsible for the validation error.</para>
		/// <para lang="de">Die Validierungsregel, welche für den Validierungsfehler verantwortlich ist.</para>
		/// </param>
		/// <param name="bindingInError">
		/// <para lang="en">The binding whose value is not valid.</para>
		/// <para lang="de">Die Bindung, deren Wert nicht gültig ist.</para>
		/// </param>
		/// <param name="errorContent">
		/// <para lang="en">The content that is provided for the error, typically an error message.</para>
		/// <para lang="de">Der Inhalt, welcher für den Fehler bereitgestellt wird, typischerweise eine Fehlermeldung.</para>
		/// </param>
		/// <param name="exception">
		/// <para lang="en">The exception that caused the error.</para>
		/// <para lang="de">Die Ausnahme, welche den Fehler verusacht hat.</para>
		/// </param>
		public ValidationError (ValidationRule ruleInError, object bindingInError, object errorContent, System.Exception exception)
		{
			// Arguments are stored as given, with no null checks, so any of the four may be null.
			_ruleInError = ruleInError;
			_bindingInError = bindingInError;
			_errorContent = errorContent;
			_exception = exception;
		}

		/// <summary>
		/// <para lang="en">Gets the binding whose value is not valid.</para>
		/// <para lang="de">Ruft die Bindung ab, deren Wert nicht gültig ist.</para>
		/// </summary>
		public object BindingInError
		{
			// Read-only: the binding is fixed at construction, while the rule, content and
			// exception can be replaced later.
			get 
			{
				return _bindingInError;
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets the context that is provided for the error, typically an error message.</para>
		/// <para lang="de">Ruft den Kontext, welcher für den Fehler bereitgestellt wird, typischerweise eine Fehlermeldung , ab oder legt diesen fest.</para>
		/// </summary>
		public object ErrorContent
		{
			get 
			{
				return _errorContent;
			}
			// The content is an object, not a string, so an error template may show any object;
			// nothing here converts it.
			set 
			{
				_errorContent = value;
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets the exception that caused the error.</para>
		/// <para lang="de">Ruft die Ausnahme, welche den Fehler verursacht hat, ab oder legt diese fest.</para>
		/// </summary>
		public System.Exception Exception
		{
			get 
			{
				return _exception;
			}
			// Setting this does not update ErrorContent; the two are kept independently.
			set 
			{
				_exception = value;
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets the validation rule that is responsible for the validation error.</para>
		/// <para lang="de">Ruft die Validierungsregel, welche für den Validierungfehler verantwortlich ist, ab oder legt diese fest.</para>
		/// </summary>
		public ValidationRule RuleInError
		{
			get 
			{
				return _ruleInError;
			}
			// No null check, so a caller can clear the rule after construction.
			set 
			{
				_ruleInError = value;
			}
		}
	}
}
