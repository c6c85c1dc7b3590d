using System;

namespace System.Windows.Media
{
	/// <summary>
	/// Moves by an offset.
	/// </summary>
	public sealed class TranslateTransform : Transform
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TranslateTransform"/> class that does not
		/// move.
		/// </summary>
		public TranslateTransform ()
		{
		}

	}
}
