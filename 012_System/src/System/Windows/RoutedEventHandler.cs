using System;

namespace System.Windows
{
	/// <summary>
	/// Handles a routed event that has no event data beyond <see cref="RoutedEventArgs"/>.
	/// </summary>
	public delegate void RoutedEventHandler (object sender, RoutedEventArgs e);
}
