using System;

namespace System.Windows.Input
{
	//
	// Summary:
	//     Describes an input gesture, such as a mouse or keyboard gesture, that can be
	//     explicitly associated with a command. Classes that derive from InputGesture
	//     support a wide range of design-time user interface (UI) serialization.
	public abstract class InputGesture
	{
		/// <summary>
		/// Derived classes decide matching; the base holds no gesture state.
		/// </summary>
		public const string CLASS_NAME = "InputGesture";
		//
		// Summary:
		//     When overridden in a derived class, returns true if the input that is associated
		//     with the specified System.Object and System.Windows.Input.InputEventArgs matches
		//     the gesture.
		//
		// Parameters:
		//   targetElement:
		//     The System.Object to use as the target of the input gesture.
		//
		//   inputEventArgs:
		//     The System.Windows.Input.InputEventArgs associated with the input.
		//
		// Returns:
		//     true if the input matches the gesture; otherwise, false.
		public abstract Boolean Matches(Object targetElement, InputEventArgs inputEventArgs);
	}
}
