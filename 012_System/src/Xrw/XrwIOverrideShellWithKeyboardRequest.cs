namespace Xrw
{
	/// <summary>
	/// An override shell (a popup the window manager does not manage, so it never gets the keyboard
	/// focus itself) that asks for the keyboard: while it is realized, the application shell passes
	/// the key events it receives to the shell's keyboard requestor.
	/// </summary>
	public interface XrwIOverrideShellWithKeyboardRequest
	{
		/// <summary>The widget of the shell that takes the key events, null while there is none.</summary>
		XrwCore KeyboardRequestor { get; }
	}
}
