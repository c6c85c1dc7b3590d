using System;
using System.Windows;

namespace System.ComponentModel
{
	/// <summary>
	/// An element that tells when it loses the keyboard focus; a two-way binding with the
	/// LostFocus trigger writes back to its source then.
	/// </summary>
	public interface INotifyFocusChanged
	{
		/// <summary>
		/// Occurs when the element loses the keyboard focus.
		/// </summary>
		event RoutedEventHandler LostFocus;
	}
}
