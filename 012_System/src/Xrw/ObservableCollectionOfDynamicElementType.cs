using System;
using System.Collections.ObjectModel;

namespace Xrw
{
	/// <summary>
	/// The items of a grid view, which tell their changes. The elements may stand for objects of
	/// another type, the dynamic element type: a selected element is converted to it (through the
	/// type converter of that type) before it is handed out.
	/// </summary>
	/// <typeparam name="T">The type of the elements.</typeparam>
	public class ObservableCollectionOfDynamicElementType<T> : ObservableCollection<T>
	{
		/// <summary>The type the elements are handed out as; null to hand them out as they are.</summary>
		public Type DynamicElementType { get; set; }
	}
}
