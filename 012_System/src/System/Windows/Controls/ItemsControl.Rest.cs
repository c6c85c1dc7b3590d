using System;

namespace System.Windows.Controls
{
	/// <summary>The text content of an items control.</summary>
	public partial class ItemsControl
	{
		/// <summary>
		/// Adds text content: an items control holds elements only, so white space (around the
		/// child elements of the XAML) is ignored and any other text is refused.
		/// </summary>
		/// <param name="text">The text.</param>
		protected virtual void InternalAddText (string text)
		{
			if (!String.IsNullOrWhiteSpace (text))
				throw new ArgumentException ("A '" + GetType ().Name + "' takes no text content: '" + text + "'.");
		}
	}
}
