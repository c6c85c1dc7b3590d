namespace Xrw
{
	/// <summary>
	/// Settings of an Xrw application that apply to every widget and shell.
	/// </summary>
	public static class XrwApplicationSettings
	{
		/// <summary>
		/// Whether the widgets and the programs write their "VERBOSE: ..." trace lines to the
		/// console. Off by default; a program switches it on before it creates its widgets.
		/// </summary>
		public static bool VERBOSE_OUTPUT_TO_CONSOLE = false;
	}
}
