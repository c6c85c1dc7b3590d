using System;

namespace Xrw
{
	/// <summary>
	/// A column of a grid view (a list or a tree): its header, its width, the binding that takes the
	/// cell value from an item's data, and the functions that measure and draw its cells.
	/// </summary>
	public class XrwGridViewColumn
	{
		#region Construction

		/// <summary>Create a column with the functions that measure and draw its cells.</summary>
		/// <param name="measureCell">Measures a cell.</param>
		/// <param name="measureEditorOffset">Measures the offset of a cell editor from the cell's corner.</param>
		/// <param name="drawCell">Draws a cell.</param>
		public XrwGridViewColumn (MeasureCell measureCell, MeasureEditorOffset measureEditorOffset, DrawCellDelegate drawCell)
		{
			MeasureCell = measureCell;
			MeasureEditorOffset = measureEditorOffset;
			DrawCell = drawCell;
		}

		/// <summary>Create a column for a grid view with the functions that measure and draw its cells.</summary>
		/// <param name="gridView">The grid view the column is made for (the column does not depend on it).</param>
		/// <param name="measureCell">Measures a cell.</param>
		/// <param name="measureEditorOffset">Measures the offset of a cell editor from the cell's corner.</param>
		/// <param name="drawCell">Draws a cell.</param>
		public XrwGridViewColumn (XrwIGridView gridView, MeasureCell measureCell, MeasureEditorOffset measureEditorOffset, DrawCellDelegate drawCell)
			: this (measureCell, measureEditorOffset, drawCell)
		{
		}

		#endregion

		#region Properties

		/// <summary>The header; null for none.</summary>
		public XrwGridViewColumnHeader Header { get; set; }

		/// <summary>The fixed width of the cells' content in pixels; 0 (or less) to size the column by its content.</summary>
		public double Width { get; set; }

		/// <summary>The width of the cells' content in pixels, as the last layout gave it.</summary>
		public double ActualWidth { get; set; }

		/// <summary>Whether the cells can be edited.</summary>
		public bool Editable { get; set; }

		/// <summary>The binding that takes a cell's value from an item's data; null to show the data itself.</summary>
		public XrwBinding DisplayMemberBinding { get; set; }

		/// <summary>Measures a cell.</summary>
		public MeasureCell MeasureCell { get; private set; }

		/// <summary>Measures the offset of a cell editor from the cell's corner.</summary>
		public MeasureEditorOffset MeasureEditorOffset { get; private set; }

		/// <summary>Draws a cell.</summary>
		public DrawCellDelegate DrawCell { get; private set; }

		#endregion

		#region Cell values

		/// <summary>
		/// The value of an item's cell and its type, through the display member binding. Without a
		/// binding (or without a property of the binding's name) the value is a string: the item's
		/// data as text if 'fallbackToDataAsString' is set, otherwise empty.
		/// </summary>
		/// <param name="element">The item.</param>
		/// <param name="fallbackToDataAsString">True to show the data itself if the binding does not apply.</param>
		/// <param name="value">Receives the value (null without data).</param>
		/// <param name="type">Receives the type of the value (null without data).</param>
		/// <returns>True if the binding gave the value.</returns>
		public bool TryGetValueAndType (XrwIGridViewElement element, bool fallbackToDataAsString, out object value, out Type type)
		{
			value = null;
			type = null;
			if (element == null || element.Data == null)
				return false;

			if (DisplayMemberBinding != null)
				return DisplayMemberBinding.TryGetDataValueAndType (element.Data, fallbackToDataAsString, out value, out type);

			type = typeof (string);
			value = (fallbackToDataAsString ? element.Data.ToString () : string.Empty);
			return false;
		}

		/// <summary>The value of an item's cell as text (see 'TryGetValueAndType'); empty if there is none.</summary>
		/// <param name="element">The item.</param>
		/// <param name="fallbackToDataAsString">True to show the data itself if the binding does not apply.</param>
		public string GetValue (XrwIGridViewElement element, bool fallbackToDataAsString)
		{
			object value;
			Type type;
			TryGetValueAndType (element, fallbackToDataAsString, out value, out type);
			return (value != null ? value.ToString () : string.Empty);
		}

		/// <summary>Set the value of an item's cell through the display member binding.</summary>
		/// <param name="element">The item.</param>
		/// <param name="value">The new value.</param>
		/// <returns>True if the value has been set; false without data or binding.</returns>
		public bool SetValue (XrwIGridViewElement element, object value)
		{
			if (element == null || DisplayMemberBinding == null)
				return false;
			return DisplayMemberBinding.TrySetDataValue (element.Data, value);
		}

		#endregion
	}
}
