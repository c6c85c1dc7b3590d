using System.Windows;
using Xrw;


namespace System.Windows.Media
	{
	/// <summary>Represents the geometry of a simple shape that describes the outline of a 'Path'.</summary>
	public sealed class StreamGeometry : Geometry
		{
		#region -  Construction (private)  -

		/// <summary>
		/// The constructor is private, so this type cannot be created from outside the class.
		/// </summary>
		private StreamGeometry()
			{
			}

		#endregion
		}
	}
