/*
 * Declares the callback signatures a grid view uses to draw a cell onto an X11 paint target and to
 * measure a cell's size and its editor offset.
 */
using System.Drawing;

namespace Xrw
{
    public delegate void DrawCellDelegate(
        X11.X11PaintEventArgs paintEventArgs, 
        Xrw.XrwIGridView gridView, 
        Xrw.XrwIGridViewElement element, 
        Xrw.XrwGridViewColumn column,
	bool fallbackToDataAsString,
	double cellInternalXOffset,
	System.Windows.Rect area
	);

    public delegate System.Windows.Size MeasureCell(
        Xrw.XrwIGridView gridView, 
        Xrw.XrwIGridViewElement element, 
        Xrw.XrwGridViewColumn column, 
	bool fallbackToDataAsString);

    /// <summary>
    /// Unlike the other two callbacks, measuring the editor offset takes no fallback-to-string
    /// flag.
    /// </summary>
    public delegate System.Windows.Size MeasureEditorOffset(
        Xrw.XrwIGridView gridView, 
        Xrw.XrwIGridViewElement element, 
        Xrw.XrwGridViewColumn column); 
}
