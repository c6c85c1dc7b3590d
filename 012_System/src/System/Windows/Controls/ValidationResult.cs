/*
 * Holds the outcome of checking a value, a validity flag plus optional error content compared by
 * value, and the abstract rule type whose Validate produces such an outcome for a value and a
 * culture.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace System.Windows.Controls {
	public class ValidationResult {
		private Boolean _isValid;
		private Object _errorContent;

		public ValidationResult(Boolean isValid, Object errorContent) {
			this._isValid = isValid;
			this._errorContent = errorContent;
		}

		public Object ErrorContent {
			get {
				return this._errorContent;
			}
		}

		public Boolean IsValid {
			get {
				return this._isValid;
			}
		}

		/// <summary>
		/// The result of a value that passes a rule: valid, without error content.
		/// </summary>
		public static ValidationResult ValidResult {
			// Creates a new instance on each call, so compare the result with == or Equals rather
			// than by reference.
			get {
				return new ValidationResult(true, null);
			}
		}

		public Boolean Equals(ValidationResult validationResult) {
			if (Object.ReferenceEquals(validationResult, null)) {
				return false;
			}
		
			// Error content is compared with Object's == operator, so it matches only the same
			// instance or two nulls, not an equal copy.
			if (this._isValid == validationResult._isValid && this._errorContent == validationResult._errorContent) {
				return true;
			} else {
				return false;
			}
		}
		
		public override Boolean Equals(Object obj) {
			return (obj is ValidationResult) && this.Equals((ValidationResult)obj);
		}
		
		public override Int32 GetHashCode() {
			// XOR of the flag's hash and the content's hash, with null content counting as 0.
			return this._isValid.GetHashCode() ^ (this._errorContent == null ? 0 : this._errorContent.GetHashCode());
		}
		
		/// <summary>
		/// Two nulls are equal and a null never equals a non-null; otherwise Equals decides.
		/// </summary>
		public static Boolean operator ==(ValidationResult left, ValidationResult right) {
			if (Object.ReferenceEquals(left, right)) {
				return true;
			}
			
			if (Object.ReferenceEquals(left, null )) {
				return false;
			}
			
			if (Object.ReferenceEquals(right, null)) {
				return false;
			}
			
			return left.Equals(right);
		}
		
		public static Boolean operator !=(ValidationResult left, ValidationResult right) {
			if (Object.ReferenceEquals(left, right)) {
				return false;
			}
			
			if (Object.ReferenceEquals(left, null)) {
				return true;
			}
			
			if (Object.ReferenceEquals(right, null)) {
				return true;
			}
			
			return !(left.Equals(right));
		}
	}

	public abstract class ValidationRule {
		public abstract ValidationResult Validate(Object value, CultureInfo cultureInfo);

		protected ValidationRule() {
		}
	}
}
