using System;
using System.Collections.Generic;

namespace System.Windows.Media
{
	/// <summary>
	/// A transform made of other transforms, applied in the order of <see cref="Children"/>.
	/// </summary>
	public sealed class TransformGroup : Transform
	{
		/// <summary>
		/// The transforms of the group.
		/// </summary>
		private readonly List<Transform> _children = new List<Transform> ();

		/// <summary>
		/// Initializes a new empty instance of the <see cref="TransformGroup"/> class.
		/// </summary>
		public TransformGroup ()
		{
		}

		/// <summary>
		/// Gets the transforms of the group, the first is applied first.
		/// </summary>
		public List<Transform> Children
		{
			get { return _children; }
		}

		/// <summary>
		/// Gets the product of the matrices of the children.
		/// </summary>
		public override Matrix Value
		{
			get
			{
				Matrix value = Matrix.Identity;
				foreach (Transform child in _children)
				{
					if (child != null)
						value = Matrix.Multiply (value, child.Value);
				}
				return value;
			}
		}

		/// <summary>
		/// A matrix applied after the group becomes its last child.
		/// </summary>
		protected override void Append (Matrix matrix)
		{
			_children.Add (new MatrixTransform (matrix));
		}

		/// <summary>
		/// A matrix applied before the group becomes its first child.
		/// </summary>
		protected override void Prepend (Matrix matrix)
		{
			_children.Insert (0, new MatrixTransform (matrix));
		}
	}
}
