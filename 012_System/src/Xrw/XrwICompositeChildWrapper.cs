namespace Xrw
{
	/// <summary>
	/// What a composite holds as child: an Xrw widget or figure itself, or an element of the XAML
	/// layer that wraps one (a 'FrameworkElement'). 'Unwrap' gives the Xrw object either way.
	/// </summary>
	public interface XrwICompositeChildWrapper
	{
		/// <summary>The wrapped Xrw child (the object itself if it is not a wrapper), null if none.</summary>
		XrwICompositeChild Unwrap ();
	}
}
