using System;

namespace System.Windows.Controls
{
	/// <summary>The storage of the header: derived controls keep it in their widget.</summary>
	public partial class HeaderedItemsControl
	{
		/// <summary>The header of a control that keeps it itself.</summary>
		private string _header = null;

		/// <summary>
		/// Gets the header; derived controls read it from their widget.
		/// </summary>
		/// <returns>The header, or null.</returns>
		protected virtual string InternalGetHeader ()
		{
			return _header;
		}

		/// <summary>
		/// Sets the header; derived controls write it to their widget.
		/// </summary>
		/// <param name="text">The header: a string, or null.</param>
		/// <returns>True if the control has to be drawn anew.</returns>
		protected virtual bool InternalSetHeader (object text)
		{
			_header = (string)text;
			return true;
		}
	}
}
