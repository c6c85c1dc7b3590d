namespace Xrw
{
	/// <summary>
	/// The size of the items of a grid view: one width per column and the height of all rows.
	/// </summary>
	public class TMultiColumnSize
	{
		/// <summary>Create a size of zero for a number of columns.</summary>
		/// <param name="columns">The number of columns.</param>
		public TMultiColumnSize (int columns)
		{
			Widths = new double[columns < 0 ? 0 : columns];
			Height = 0;
		}

		/// <summary>The width of each column, in pixels.</summary>
		public double[] Widths { get; private set; }

		/// <summary>The height of all rows together, in pixels.</summary>
		public double Height { get; set; }

		/// <summary>The sum of the column widths, in pixels.</summary>
		public double TotalWidth
		{
			get
			{
				double total = 0;
				foreach (double width in Widths)
					total += width;
				return total;
			}
		}
	}
}
