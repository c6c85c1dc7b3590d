namespace System.Windows
{
	/// <summary>
	/// How a routed event travels through the element tree.
	/// </summary>
	public enum RoutingStrategy
	{
		/// <summary>
		/// From the source up to the root.
		/// </summary>
		Bubble,
		/// <summary>
		/// Only to the source itself.
		/// </summary>
		Direct,
	}
}
