using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Xrw
{
	/// <summary>
	/// The children of a composite as the composite hands them out: a read-only view of its list, so
	/// children are added and removed only through the composite's methods.
	/// </summary>
	public class ReadonlyCompositeChildWrapperCollection : ReadOnlyCollection<XrwICompositeChildWrapper>
	{
		/// <summary>
		/// Create a read-only view of a list of children; later changes of the list show through.
		/// </summary>
		/// <param name="children">The list of children.</param>
		public ReadonlyCompositeChildWrapperCollection (IList<XrwICompositeChildWrapper> children)
			: base (children)
		{
		}
	}
}
