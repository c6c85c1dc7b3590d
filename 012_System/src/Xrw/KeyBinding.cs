namespace Xrw
{
	// //     Associates a KeyBinding and a command.
	public class KeyBinding {
		/// <summary>
		/// Holds no key or command yet and lives in a different namespace from the other input
		/// types.
		/// </summary>
		public KeyBinding() {
		}
    }
}
