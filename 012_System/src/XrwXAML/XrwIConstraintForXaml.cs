using Xrw;

namespace XrwXAML
{
	/// <summary>A constraint widget for XAML that holds one child (a border, a frame).</summary>
	public interface XrwIConstraintForXaml
	{
		/// <summary>Make the indicated child the only one.</summary>
		/// <param name="childWrapper">The new child.</param>
		/// <returns>The child that was replaced, null if there was none.</returns>
		XrwICompositeChildWrapper ResetToOneChild (XrwICompositeChildWrapper childWrapper);
	}
}
