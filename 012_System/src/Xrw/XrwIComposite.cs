namespace Xrw
{
	/// <summary>
	/// An object that takes children: a composite widget, or a widget that forwards its children to
	/// a popup (a menu button to its menu).
	/// </summary>
	public interface XrwIComposite
	{
		/// <summary>Add a child after the existing children.</summary>
		void AddChild (XrwICompositeChildWrapper childWrapper);

		/// <summary>Insert a child at the indicated index.</summary>
		void InsertChild (int index, XrwICompositeChildWrapper childWrapper);

		/// <summary>Remove a child.</summary>
		void RemoveChild (XrwICompositeChildWrapper childWrapper);

		/// <summary>Whether the indicated object is a child.</summary>
		bool HasChild (XrwICompositeChildWrapper childWrapper);

		/// <summary>The index of a child, -1 if it is none.</summary>
		int IndexOf (XrwICompositeChildWrapper childWrapper);
	}
}
