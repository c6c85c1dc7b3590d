namespace Xrw
{
	/// <summary>
	/// What a composite knows of each of its children: a widget (realizable, it has a geometry and is
	/// drawn) or a figure (drawn by its parent), with its name, tag and the constraints its parent's
	/// layout reads.
	/// </summary>
	public interface XrwICompositeChild
	{
		/// <summary>The name of the child.</summary>
		string Name { get; set; }

		/// <summary>Any object the application attaches to the child.</summary>
		object Tag { get; set; }

		/// <summary>Whether the child is a widget (an <see cref="XrwCore"/>) that can be realized.</summary>
		bool IsRealizable { get; }

		/// <summary>The child as widget, null if it is none.</summary>
		XrwCore AsRealizable { get; }

		/// <summary>
		/// The constraints the parent's layout reads (for example 'XrwCanvas.ChildConstraints');
		/// their type is the parent's business.
		/// </summary>
		object Constraints { get; set; }
	}
}
