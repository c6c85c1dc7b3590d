/*
 * Provides a ribbon tab, a container that accepts only ribbon panels and lays them out in a row.
 * CalculateChildLayout places the panels at their preferred widths. If the row is too wide, it
 * steps button sizes down from the right. If there is spare room, it steps them up from the left
 * and then places the panels again. MinimumSize and PreferredSize add margin and border to the
 * widest panel, unless a larger fixed size is set. The label is styled text measured on the tab's
 * surface for the header.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Xrw;
using X11;
using X11.Text;
using X11.XLib;
using Xrw.XrwUtilities;
using Xrw.XrwUtilities.Translations;
using Xrw.XrwUtilities.XRM;


namespace Xrw {
public partial class XrwRibbonTab : XrwConstraint
{

  /// <summary>
  /// Starts at the origin with a size of (-1, -1), both passed by reference to the constructor. No
  /// default event handlers are attached here.
  /// </summary>
  public static XrwRibbonTab NewRibbonTabGadget(XrwRibbon parent, string text)
   {
    Point xpos = new Point(0, 0);
    Size xdim = new Size(-1, -1);
    XrwRibbonTab w = new XrwRibbonTab(parent, ref xpos, ref xdim, text);
    return w;
   }

  public override void Dispose()
   {
    SimpleLog.LogLine(System.Diagnostics.TraceEventType.Verbose, this.GetType().Name + "::Dispose ()");
    // Cleanup has already been done here, so the finalizer is skipped.
    this.DisposeByParent(true);
    GC.SuppressFinalize(this);
   }

  protected override void DisposeByParent(bool disposing)
   {
    // The disposed flag guards against repeated calls, so base cleanup runs only once.
    if (!this._disposed)
     {
      if (disposing)
       {
	// Free any other managed objects here.
       }
       base.DisposeByParent(true);
       this._disposed = true;
     }
   }

  //-----------------------
  // public properties.
  //-----------------------

  internal X11.Text.StyleList Styles
   {
    get
     {
      return this._styles;
     }
   }

  public X11.Text.StyleText Lines
   {
    get
     {
      return this._label;
     }
   }

  public string Label
   {
    get
     {
      return this._label.TotalText();
     }
    set
     {
      // Each assignment builds a new StyleText from the current styles and surface. Lines then
      // returns that new object.
      this._label = new StyleText(value, this._styles, this._surface, true);
     }
   }

  public bool HeaderFocused
   {
    get
     {
      return this._headerFocused;
     }
    internal set
     {
      this._headerFocused = value;
     }
   }

  public virtual bool Selected
   {
    get
     {
      return this._selected;
     }
    internal set
     {
      this._selected = value;
     }
   }

  public override double BorderWidth
   {
    get
     {
      return this._borderStyle.Width;
     }
    set
     {
      // The value is ignored; the width always comes from the border style.
      SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, this.GetType().Name + "::BorderWidth setter not available.");
     }
   }

  public override double FrameWidth
   {
    get
     {
      return this.AttributeStore.FrameWidth;
     }
    set
     {
      // The value is ignored; the width always comes from the attribute store.
      SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, this.GetType().Name + "::FrameWidth setter not available.");
     }
   }

  /// <summary>
  /// The availableSize argument is not used. The result is the bounding size of the whole label
  /// text under the tab's styles.
  /// </summary>
  public Size TabHeaderPreferredSize(Size availableSize)
   {
    Size[] subTextWidth = null;
    Size xres = this._surface.TextBoundings
		(this._gc, this._styles, this._label,
		this._label.Start, this._label.End, out subTextWidth);
    return xres;
   }

  public override void CalculateChildLayout(Point assignedPosition, Size availableSize)
   {
    // The parent's horizontal spacing is the slack kept free when deciding whether the panels fit.
    // It is 0 if the parent is not a constraint.
    int marginWidth = (this.Parent is XrwConstraint) ? (this.Parent as XrwConstraint).HorzSpacing : 0;
    Point childPosition = new Point(assignedPosition.X, assignedPosition.Y);
    List<XrwComposite.ChildData> childrenData = new List<XrwComposite.ChildData>();
    double preferredWidth = 0;
    // First pass: each panel is placed left to right at its natural width and the full available
    // height. preferredWidth adds up only the panel widths, not the spacing between them.
    for (int j = 0; j < this._children.Count; j++)
     {
      XrwICompositeChildWrapper cw = this._children[j];
      XrwRibbonPanel w = cw.Unwrap() as XrwRibbonPanel;
      if (w != null)
       {
	Size preferedSize = w.PreferredSize(SizeExtension.NanSize());
	childrenData.Add(new XrwComposite.ChildData(w, preferedSize));
	// adjust page size to the available height:
	preferedSize.Height = availableSize.Height;

	// not a elegant solution, but feasible:
	// -------------------------------------
	GeometryManagerAccess.SetAssignedGeometry(w, childPosition, preferedSize);
	// -------------------------------------
	childPosition.X += (preferedSize.Width + this._horzSpacing);
	// collect the size in order to determine header width
	preferredWidth += preferedSize.Width;
       }
     }
    double preferredWidthReduction = 0;
    double preferredWidthGain = 0;
    // reduce?
    if (availableSize.Width < preferredWidth - preferredWidthReduction + marginWidth)
     {
      // Walks from the rightmost panel, stepping large buttons down to medium. Example: available
      // 500, panels sum 560, margin 4. If the last panel shrinks from 200 to 150 (reduction 50),
      // 500 > 510 fails. If the next one shrinks from 180 to 140 (reduction 90), 500 > 470 holds
      // and the loop stops.
      for (int j = this._children.Count-1; j >= 0; j--)
       {
	XrwRibbonPanel w = childrenData[j].Widget as XrwRibbonPanel;
	if (w != null)
	 {
	  if (false == w.ReduceButtonSizePolicyFromLargeToMedium())
	   {
	    // A panel that cannot step down is skipped, and the search goes on to its left.
	    continue;
	   }
	  Size x = w.PreferredSize(SizeExtension.NanSize());
	  if (childrenData[j].PreferredSize.Width > x.Width)
	   {
	    preferredWidthReduction += childrenData[j].PreferredSize.Width - x.Width;
	    if (availableSize.Width > preferredWidth - preferredWidthReduction)
	     {
	      break;
	     }
	   }
	 }
       }
      // Only if large to medium was not enough does a second right-to-left pass step medium
      // buttons down to small.
      if (availableSize.Width < preferredWidth - preferredWidthReduction + marginWidth)
       {
	for (int j = this._children.Count-1; j >= 0; j--)
	 {
	  XrwRibbonPanel w = childrenData[j].Widget as XrwRibbonPanel;
	  if (w != null)
	   {
	    if (false == w.ReduceButtonSizePolicyFromMediumToSmall())
	     {
	      continue;
	     }
	    Size x = w.PreferredSize(SizeExtension.NanSize());
	    if (childrenData[j].PreferredSize.Width > x.Width)
	     {
	      preferredWidthReduction += childrenData[j].PreferredSize.Width - x.Width;
	      if (availableSize.Width > preferredWidth - preferredWidthReduction)
	       {
		break;
	       }
	     }
	   }
	 }
       }
     }
    // enlarge?
    else if (availableSize.Width > preferredWidth + marginWidth)
     {
      // Enlarge pass from the left: a panel grows one step, small to medium, or else medium to
      // large.
      for (int j = 0; j < this._children.Count; j++)
       {
	XrwRibbonPanel w = childrenData[j].Widget as XrwRibbonPanel;
	if (w != null)
	 {
	  bool smallerPanelFollowing = false;
	  // Looks for any later panel that is still small, which blocks growing this panel to large.
	  for (int k = j+1; k < this._children.Count; k++)
	   {
	    if (childrenData[k].Widget is XrwRibbonPanel)
	     {
	      smallerPanelFollowing |= (childrenData[k].Widget as XrwRibbonPanel).IsButtonSizePolicyReducedToSmall();
	      if (smallerPanelFollowing)
	       {
	        break;
	       }
	     }
	   }
	  // we will avoid to set large size if a later
	  // panel got a small size.
	  if (w.IncreaseButtonSizePolicyFromSmallToMedium())
	   {
	    Size x = w.PreferredSize(SizeExtension.NanSize());
	    if (childrenData[j].PreferredSize.Width < x.Width)
	     {
	      preferredWidthGain += x.Width - childrenData[j].PreferredSize.Width;
	      // If this growth overflows the available width, the gain is taken back, the panel is
	      // stepped down again, and no further panels are tried.
	      if (availableSize.Width < preferredWidth + preferredWidthGain + marginWidth)
	       {
		// undo:
		preferredWidthGain -= (x.Width - childrenData[j].PreferredSize.Width);
		w.ReduceButtonSizePolicyFromMediumToSmall();
		break;
	       }
	     }
	   }
	  else if (smallerPanelFollowing == false && w.IncreaseButtonSizePolicyFromMediumToLarge())
	   {
	    Size x = w.PreferredSize(SizeExtension.NanSize());
	    if (childrenData[j].PreferredSize.Width < x.Width)
	     {
	      preferredWidthGain += x.Width - childrenData[j].PreferredSize.Width;
	      if (availableSize.Width < preferredWidth + preferredWidthGain + marginWidth)
	       {
		// undo:
		preferredWidthGain -= (x.Width - childrenData[j].PreferredSize.Width);
		w.ReduceButtonSizePolicyFromLargeToMedium();
		break;
	       }
	     }
	   }
	 }
       }
     }
    else { // nothing to do.
	   // note: availableSize.Width == preferredSize.Width => currentWidth == preferredWidth
      return;
     }
    // position children if size changed:
    if (preferredWidthReduction != 0 || preferredWidthGain != 0)
     {
      childPosition = new Point(assignedPosition.X, assignedPosition.Y);
      for (int j = 0; j < this._children.Count; j++)
       {
        XrwICompositeChildWrapper cw = this._children[j];
	XrwRibbonPanel w = cw.Unwrap() as XrwRibbonPanel;
	if (w != null)
	 {
	  Size preferedSize = w.PreferredSize(SizeExtension.NanSize());
	  w.CalculateChildLayout(w.AssignedPosition, preferedSize);
	  preferedSize.Height = availableSize.Height;
	  // -------------------------------------
	  GeometryManagerAccess.SetAssignedGeometry(w, childPosition, preferedSize);
	  // -------------------------------------
	  childPosition.X += (preferedSize.Width + this._horzSpacing);
	 }
       }
     }
   }

  public override Size MinimumSize()
   {
    double borderWidth = this._borderStyle.Width + this.AttributeStore.FrameWidth;
    double doubleBorderWidth = borderWidth + borderWidth;
    // 16 by 93 is the starting size. The width may grow to the widest panel, but the height stays
    // 93 plus margin and border.
    Size xres = new Size(16, 93);

    foreach (var cw in this._children)
     {
      XrwRibbonPanel w = cw.Unwrap() as XrwRibbonPanel;
      if (w != null)
       {
	Size childSize = w.MinimumSize();
	xres.Width = Math.Max(xres.Width, childSize.Width);
       }
     }

    // A fixed width wins only if it is larger than the computed width. Example: border 1 + frame 1
    // gives 4 for both sides. With margin 6 and a widest panel of 120, the result is 130. A fixed
    // width of 200 gives 200.
    if (this._fixedSize.Width > 0 &&
	this._fixedSize.Width > (xres.Width + this.Margin.Width + doubleBorderWidth))
     {
      xres.Width = this._fixedSize.Width;
     }
    else
     {
      xres.Width += this.Margin.Width + doubleBorderWidth;
     }
    if (this._fixedSize.Height > 0 &&
	this._fixedSize.Height > (xres.Height + this.Margin.Height + doubleBorderWidth))
     {
      xres.Height = this._fixedSize.Height;
     }
    else
     {
      xres.Height += this.Margin.Height + doubleBorderWidth;
     }
    return xres;
   }

  public override Size PreferredSize(Size availableSize)
   {
    double borderWidth = this._borderStyle.Width + this.AttributeStore.FrameWidth;
    double doubleBorderWidth = borderWidth + borderWidth;
    // Follows the same sizing rules as MinimumSize, but takes each panel's preferred width
    // measured with an unbounded (NaN) size.
    Size xres = new Size(16, 93);

    foreach (var cw in this._children)
     {
      XrwRibbonPanel w = cw as XrwRibbonPanel;
      if (w != null)
       {
	Size childSize = w.PreferredSize(SizeExtension.NanSize());
	xres.Width = Math.Max(xres.Width, childSize.Width);
       }
     }

    if (this._fixedSize.Width > 0 &&
	this._fixedSize.Width > (xres.Width + this.Margin.Width + doubleBorderWidth))
     {
      xres.Width = this._fixedSize.Width;
     }
    else
     {
      xres.Width += this.Margin.Width + doubleBorderWidth;
     }
    if (this._fixedSize.Height > 0 &&
	this._fixedSize.Height > (xres.Height + this.Margin.Height + doubleBorderWidth))
     {
      xres.Height = this._fixedSize.Height;
     }
    else
     {
      xres.Height += this.Margin.Height + doubleBorderWidth;
     }
    return xres;
   }

  protected override void Redraw(X11.X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
   {
    // Nothing is drawn while the tab has no area in either direction.
    if (this._assignedSize.Width < 1 || this._assignedSize.Height < 1)
     {
      return;
     }
    // The tab draws nothing itself here; each panel child is asked to redraw itself.
    foreach (var child in this._children)
     {
      XrwRibbonPanel w = child.Unwrap() as XrwRibbonPanel;
      if (w != null)
       {
	w.InvokeRedraw(w.AsXrwICompositeChildWrapper);
       }
     }
   }

  public override void AddChild(XrwICompositeChildWrapper childWrapper)
   {
    // A null child or a non-panel child is logged as an error and not added. This keeps every
    // layout and sizing loop working only with panels.
    if (childWrapper == null ||
	childWrapper.Unwrap() is XrwRibbonPanel == false)
     {
      SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error,
			this.GetType().Name + "::AddChild expects a XrwRibbonPanel as child.");
      return;
     }
    base.AddChild(childWrapper);
   }

  public override void InsertChild(int index, XrwICompositeChildWrapper childWrapper)
   {
    // Uses the same panel-only rule as AddChild. A rejected child leaves the child list unchanged.
    if (childWrapper == null ||
	childWrapper.Unwrap() is XrwRibbonPanel == false)
     {
      SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error,
			this.GetType().Name + "::InsertChild expects a XrwRibbonPanel as child.");
      return;
     }
    base.InsertChild(index, childWrapper);
   }
 }

}
