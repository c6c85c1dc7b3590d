using System;

namespace System.Windows
{
	/// <summary>
	/// An object that can be sealed: after <see cref="Seal"/> it can no longer be changed.
	/// </summary>
	internal interface ISealable
	{
		/// <summary>
		/// Gets whether the object can be sealed.
		/// </summary>
		bool CanSeal { get; }

		/// <summary>
		/// Gets whether the object is sealed.
		/// </summary>
		bool IsSealed { get; }

		/// <summary>
		/// Seals the object.
		/// </summary>
		void Seal ();
	}
}
