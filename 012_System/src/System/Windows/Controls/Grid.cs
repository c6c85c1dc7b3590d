using System;
using System.Diagnostics;
using System.Windows;
using System.Xml;

using X11;
using Xrw;
using XrwXAML;

namespace System.Windows.Controls
{
	/// <summary>
	/// A panel on an Xrw grid form that lays its children out in the cells of columns and rows.
	/// A column (row) is as wide (high) as its definition says: a number of pixels ("100"), as
	/// much as its children need ("Auto" or "") or a share of the room the other columns (rows)
	/// leave ("*", "2*"). A grid without definitions has one column and one row.
	/// </summary>
	public class Grid : Panel
	{
		private static DependencyObjectType _dType;

		static Grid ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (Grid));
		}

		/// <summary>
		/// Initializes a new instance of the Grid class; at least one window must exist, the grid's
		/// widget is created in the most recently created one.
		/// </summary>
		public Grid ()
		{
			WindowBase window = RecentlyCreatedWindow;
			if (window == null)
				throw new NullReferenceException ("The current application must have at least one 'Window'!");

			XrwGridFormForXaml gridForm = XrwGridFormForXaml.NewGridGadgetForXaml (window, this);
			// A grid takes all the room its parent gives.
			gridForm.ExpandToAvailableWidth = true;
			gridForm.ExpandToAvailableHeight = true;
			SetUnderlayingObject (gridForm);
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		private XrwGridFormForXaml UnderlayingGridForm
		{
			get { return UnderlayingObjectForXaml as XrwGridFormForXaml; }
		}

		/// <summary>
		/// Appends a row.
		/// </summary>
		/// <param name="height">The height: pixels ("80"), "Auto" (or empty) or a star share ("*", "2*").</param>
		public void AddRow (string height)
		{
			UnderlayingGridForm.RowCollection.Add (new XrwGridForm.LaneDef (height));
			InvalidateVisual ();
		}

		/// <summary>
		/// Appends a column.
		/// </summary>
		/// <param name="width">The width: pixels ("80"), "Auto" (or empty) or a star share ("*", "2*").</param>
		public void AddColumn (string width)
		{
			UnderlayingGridForm.ColumnCollection.Add (new XrwGridForm.LaneDef (width));
			InvalidateVisual ();
		}

		/// <summary>
		/// Adds a child: its widget becomes a child of the grid's widget.
		/// </summary>
		public override void AddChild (FrameworkElement element)
		{
			base.AddChild (element);
			element.XrwReparent (this);
		}

		/// <summary>
		/// Places a child in a cell. Empty texts keep the defaults: no margin, column and row 0,
		/// spans of 1.
		/// </summary>
		/// <param name="element">The child.</param>
		/// <param name="margin">The margin of the child ("4", "4,2" or "4,2,4,2"), or empty.</param>
		/// <param name="column">The column (from 0).</param>
		/// <param name="row">The row (from 0).</param>
		/// <param name="columnSpan">The number of columns the child spans.</param>
		/// <param name="rowSpan">The number of rows the child spans.</param>
		public void SetChildConstraints (FrameworkElement element, string margin, string column, string row, string columnSpan, string rowSpan)
		{
			if (element == null || element.UnderlayingObjectForXaml == null) {
				SimpleLog.LogLine (TraceEventType.Error, typeof (Grid).Name + "::SetChildConstraints () Error determining the widget of element '{0}'.",
					(element != null ? element.GetType ().Name : "null"));
				return;
			}

			if (!String.IsNullOrEmpty (margin))
				element.Margin = (Thickness)new ThicknessConverter ().ConvertFrom (margin);

			element.ConstraintsBuffer = new XrwGridForm.ChildConstraints (ToInt (column, 0), ToInt (row, 0), ToInt (columnSpan, 1), ToInt (rowSpan, 1));
			element.UnderlayingObjectForXaml.Constraints = element.ConstraintsBuffer;
			InvalidateVisual ();
		}

		private static int ToInt (string text, int fallback)
		{
			int value;

			return (Int32.TryParse (text, out value)) ? value : fallback;
		}

		/// <summary>
		/// Emits the C# code that places an element in the cell its Grid.Column, Grid.Row,
		/// Grid.ColumnSpan and Grid.RowSpan attributes name; empty if it has none of them or an
		/// argument is missing.
		/// </summary>
		/// <param name="indent">The indent of the emitted lines.</param>
		/// <param name="parentInstanceName">The name of the grid instance.</param>
		/// <param name="instanceName">The name of the element instance.</param>
		/// <param name="controlNode">The XAML node of the element.</param>
		public static string PreprocessChildConstraints (string indent, string parentInstanceName, string instanceName, XmlNode controlNode)
		{
			if (String.IsNullOrEmpty (parentInstanceName)) {
				Console.WriteLine ("ERROR: " + typeof (Grid).Name + "::PreprocessChildConstraints (): Argument 'parentInstanceName' is null. Skip processing!");
				return "";
			}
			if (String.IsNullOrEmpty (instanceName)) {
				Console.WriteLine ("ERROR: " + typeof (Grid).Name + "::PreprocessChildConstraints (): Argument 'instanceName' is null. Skip processing!");
				return "";
			}
			if (controlNode == null) {
				Console.WriteLine ("ERROR: " + typeof (Grid).Name + "::PreprocessChildConstraints (): Argument 'controlNode' is null. Skip processing!");
				return "";
			}

			string column = controlNode.AttributeValue ("Grid.Column", "");
			string row = controlNode.AttributeValue ("Grid.Row", "");
			string columnSpan = controlNode.AttributeValue ("Grid.ColumnSpan", "");
			string rowSpan = controlNode.AttributeValue ("Grid.RowSpan", "");

			if (column == "" && row == "" && columnSpan == "" && rowSpan == "")
				return "";

			return indent + "if (" + parentInstanceName + " is System.Windows.Controls.Grid)\n" +
				indent + "\t(" + parentInstanceName + " as System.Windows.Controls.Grid).SetChildConstraints (" + instanceName +
				", \"\", \"" + column + "\", \"" + row + "\", \"" + columnSpan + "\", \"" + rowSpan + "\");";
		}
	}
}
