using System.Collections.ObjectModel;

using Xrw;

namespace XrwXAML
{
	/// <summary>
	/// Keeps the items of a list view in step with the collection its items source wraps: added
	/// objects become new items, removed objects lose their item, a reset refills the items; then
	/// the selection is restored and the list view redrawn. (The successor of the name
	/// 'ObservableCollectionOfGridViewElementUpdater'.)
	/// </summary>
	public class ObservableCollectionOfListItemUpdater : ObservableCollectionOfGridViewElementUpdater
	{
		/// <summary>Create the updater of a list view's items.</summary>
		/// <param name="control">The list view.</param>
		/// <param name="items">The items of its view.</param>
		public ObservableCollectionOfListItemUpdater (ListView control, ObservableCollection<XrwIGridViewElement> items)
			: base (control, items)
		{
		}
	}
}
