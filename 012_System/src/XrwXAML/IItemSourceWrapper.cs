namespace XrwXAML
{
	/// <summary>
	/// An items source that wraps the collection a view shows and reports its changes: it fills the
	/// view on demand.
	/// </summary>
	public interface IItemSourceWrapper
	{
		/// <summary>Report the whole collection (a reset with all items) to the listeners.</summary>
		void InitItemSourceCollection ();
	}
}
