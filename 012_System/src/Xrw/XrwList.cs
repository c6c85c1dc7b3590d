/*
 * Displays a collection of ListItem entries inside an X11 widget as detail rows, a wrapping list
 * or an icon grid, and turns mouse input into selection, hover focus, commands and in-place edits.
 * Setup runs InitializeListRessources, which fills the style lists, brushes and stock check
 * pictures and then hooks the button, motion and collection-change handlers. Size requests pass
 * through ListContentPreferredSize, which asks each column's MeasureCell delegate; the detail-view
 * path also writes each column's ActualWidth, which row drawing and edit hit testing read later.
 * Redraw paints background, border and frame, then RedrawContent picks a layout by View, and each
 * layout stores every item's LastDrawnArea, which FindListItem uses for hit testing. The static
 * Measure and Draw helpers work through XrwIGridView and size or paint a single cell. Picture
 * fields carry Shared flags that decide whether the list or the item disposes them.
 */
#pragma warning disable 0168, 1591

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;

using X11;
using X11.Text;

namespace Xrw
{
	public partial class XrwList :
		XrwSimple, /* visible */
		XrwIStylableText,
		XrwIGridView
	{
		#region common members
		#region lifetime management
		/// <summary>
		/// Puts one style into each of the insensitive and inverse lists and adds a default text
		/// style to AttributeStore.Styles. Index 0 of each list is what the color, font-data and
		/// Set*Font members read, so those members only return real values after this has run. It
		/// ends by subscribing the default handlers, and because subscription uses +=, calling it
		/// twice would run every handler twice per event.
		/// </summary>
		void InitializeListRessources ()
		{
			TColor color = AllocateClosestColor (XrwTheme.InsensitiveTextColor);
			this._insensitiveStyles.Add (new X11.Text.Style (color, TColor.FallbackTransparentWhite, false, false, FallbackFontData));
			TColor invtextColor = AllocateClosestColor (XrwTheme.InverseTextColor);
			this._inverseStyles.Add (new X11.Text.Style (invtextColor, TColor.FallbackTransparentWhite, false, false, FallbackFontData));
			BackgroundBrush = EditableBackgroundBrush;
			// Redraw paints this brush flat with its LowestColor whenever the widget is not
			// Sensitive, instead of the normal background brush.
			this._insensitiveBackgroundBrush	= EditableFocusedBackgroundBrush;
			this._itemSelectedBackgroundBrush	= InteractiveCollectionItemSelectedBackgroundBrush;
			this._itemFocusedSelectedBackgroundBrush	= InteractiveCollectionItemFocusedSelectedBackgroundBrush;
			// The three stock 16x16 pictures come from the theme and are flagged shared, so
			// neither DisposeByParent nor the Set*Bitmap methods dispose them. They render bool
			// and ThreeState cell values: checkmark for on, spacer for off, minus for unset.
			this._offBitmap	= XrwTheme.GetGraphic (this._surface.Display, this._surface.ScreenNumber, X11Graphic.StockIcon.SpacerMonochrom_16x16);
			this._offBitmapShared	= true;
			this._onBitmap	= XrwTheme.GetGraphic (this._surface.Display, this._surface.ScreenNumber, X11Graphic.StockIcon.CheckmarkMonochrom_16x16);
			this._onBitmapShared	= true;
			this._unsetBitmap	= XrwTheme.GetGraphic (this._surface.Display, this._surface.ScreenNumber, X11Graphic.StockIcon.MinusMonochrom_16x16);
			this._unsetBitmapShared	= true;
			X11.Text.Style defaultStyle = new X11.Text.Style (AllocateClosestColor (XrwTheme.TextColor), TColor.FallbackTransparentWhite, false, false, FallbackFontData);
			if (defaultStyle == null) {
				throw new NullReferenceException ("Unable to initialize the default style.");
			}
			// TextColor, DefaultFontStyle, DefaultFontData and SetDefaultFont all read Styles[0],
			// and this style fills that slot when the store held no styles before.
			AttributeStore.Styles.Add (defaultStyle);
			RegisterDefaultEvents (this);
		}

		/// <summary>
		/// Places the new list at 0,0 with a size of -1 by -1; both are passed by reference because
		/// the constructor takes them that way.
		/// </summary>
		public static XrwList NewListWidget (
			XrwCore parent)
		{
			System.Drawing.Point position	= new System.Drawing.Point (0, 0);
			System.Drawing.Size size		= new System.Drawing.Size (-1, -1);
			return new XrwList (parent, true, ref position, ref size);
		}

		/// <summary>
		/// Static and taking the list as a parameter, so the same wiring can be applied to any
		/// XrwList instance. The collection listener is what later raises SizePreferenceChanged
		/// when items are added, replaced, moved or reset.
		/// </summary>
		protected static void RegisterDefaultEvents (
			XrwList l)
		{
			l.ButtonRelease	+= new ButtonReleaseDelegate (l.HandleButtonReleaseDefault);
			l.Motion		+= new MotionDelegate (l.HandleMotionDefault);
			l._items.CollectionChanged += new NotifyCollectionChangedEventHandler (l.HandleItemsCollectionChanged);
		}

		/// <summary>
		/// _ignoreEventDelegates is set before teardown, so the On* raisers return early and no
		/// subscriber sees selection or size events while items and pictures are being released.
		/// </summary>
		public override void Dispose ()
		{
			SimpleLog.LogLine (TraceEventType.Verbose, this.GetType ().Name + "::Dispose ()");
			this._ignoreEventDelegates	= true;
			DisposeByParent (true);
			System.GC.SuppressFinalize (this);
		}

		/// <summary>
		/// The _disposed guard makes repeated calls do nothing. With disposing true it clears the
		/// columns, disposes each item so that the item frees its own non-shared pictures, and then
		/// empties the item collection.
		/// </summary>
		protected override void DisposeByParent (bool disposing)
		{
			if (!this._disposed) {
				if (disposing) {
					this._columns.Clear ();
					foreach (ListItem i in this._items) {
						i.Dispose ();
					}
					this._items.Clear ();
				}
				// Only pictures the list owns, meaning those not flagged shared, are disposed and
				// nulled. The theme pictures from InitializeListRessources stay alive because they
				// are flagged shared.
				if ((this._offBitmap != null) && !this._offBitmapShared) {
					this._offBitmap.Dispose ();
					this._offBitmap = null;
				}
				if ((this._onBitmap != null) && !this._onBitmapShared) {
					this._onBitmap.Dispose ();
					this._onBitmap = null;
				}
				if ((this._unsetBitmap != null) && !this._unsetBitmapShared) {
					this._unsetBitmap.Dispose ();
					this._unsetBitmap = null;
				}
				// The base class is always told disposing is true, whatever this call received,
				// and _disposed is set only after the base has finished.
				base.DisposeByParent (true);
				this._disposed	= true;
			}
		}
		#endregion

		#region events
		/// <summary>
		/// EntrySelectionChanged fires once per item whose Selected flag is changed by the mouse
		/// handlers or SetSelectionForList. SizePreferenceChanged fires after an item change alters
		/// the preferred size. ItemCommandInvoke fires on a quick second release over an item that
		/// is already selected.
		/// </summary>
		public event ListEntrySelectionChangedDelegate			EntrySelectionChanged;
		public event SizePreferenceChangedDelegate				SizePreferenceChanged;
		public event ListItemCommandInvokeDelegate				ItemCommandInvoke;
		#endregion

		#region properties
		/// <summary>
		/// The store is created on first read and created again on the next read if null is
		/// assigned, so callers of Styles never get a null store through this getter.
		/// </summary>
		internal override InjectableAttributeStore AttributeStore {
			get {
				if (this.__attributeStore == null) {
					this.__attributeStore = new AttributeStoreForStylableText ();
				}
				return this.__attributeStore;
			}
			set {
				this.__attributeStore = value;
			}
		}

		public XrwGridViewColumnCollection Columns {
			get {
				return this._columns;
			}
		}

		public StyleList Styles {
			get {
				return this.AttributeStore.Styles;
			}
		}

		public StyleList InsensitiveStyles {
			get {
				return this._insensitiveStyles;
			}
		}

		/// <summary>
		/// Returns the very same list as Styles, so anything changed through one of them shows up
		/// in the other.
		/// </summary>
		public StyleList AlternativeStyles {
			get {
				return this.Styles;
			}
		}

		public StyleList InverseStyles {
			get {
				return this._inverseStyles;
			}
		}

		/// <summary>
		/// Reads the foreground of Styles[0]. When the list is empty it allocates the theme text
		/// color anew on every read, and the setter does nothing at all.
		/// </summary>
		public TColor TextColor {
			get {
				return (this.Styles.Count > 0) ? this.Styles [0].ForeColor : AllocateClosestColor (XrwTheme.TextColor);
			}
			set {
				if (this.Styles.Count > 0) {
					this.Styles [0].ForeColor	= value;
				}
			}
		}

		/// <summary>
		/// Uses index 0 of the insensitive list. The empty-list fallback is the normal theme text
		/// color, not the insensitive one, and setting a value on an empty list is ignored.
		/// </summary>
		public TColor InsensitiveTextColor {
			get {
				return (this._insensitiveStyles.Count > 0) ? this._insensitiveStyles [0].ForeColor : AllocateClosestColor (XrwTheme.TextColor);
			}
			set {
				if (this._insensitiveStyles.Count > 0) {
					this._insensitiveStyles [0].ForeColor	= value;
				}
			}
		}

		/// <summary>
		/// Uses index 0 of the inverse list, which draws text on selected sensitive items. The
		/// empty-list fallback is also the normal theme text color.
		/// </summary>
		public TColor InverseTextColor {
			get {
				return (this._inverseStyles.Count > 0) ? this._inverseStyles [0].ForeColor : AllocateClosestColor (XrwTheme.TextColor);
			}
			set {
				if (this._inverseStyles.Count > 0) {
					this._inverseStyles [0].ForeColor	= value;
				}
			}
		}

		/// <summary>
		/// Null when Styles is empty. GetFontColor then answers black, and SetFontColor reports
		/// false.
		/// </summary>
		public override ITextStyle DefaultFontStyle {
			get {
				return (this.Styles.Count > 0) ? this.Styles [0] : null;
			}
		}

		public override X11FontData DefaultFontData {
			get {
				return (this.Styles.Count > 0) ? this.Styles [0].FontData : null;
			}
		}

		public X11FontData InsensitiveFontData {
			get {
				return (this._insensitiveStyles.Count > 0) ? this._insensitiveStyles [0].FontData : null;
			}
		}

		public X11FontData InverseFontData {
			get {
				return (this._inverseStyles.Count > 0) ? this._inverseStyles [0].FontData : null;
			}
		}

		/// <summary>
		/// Painted over the selected brush for items that are both selected and focused. Focus
		/// follows the mouse pointer through HandleMotionDefault.
		/// </summary>
		public X11BrushInfo FocusedSelectedBackgroundBrush {
			get {
				return this._itemFocusedSelectedBackgroundBrush;
			}
			set {
				this._itemFocusedSelectedBackgroundBrush	= value;
			}
		}

		protected X11BrushInfo InsensitiveBackgroundBrush {
			get {
				return this._insensitiveBackgroundBrush;
			}
			set {
				this._insensitiveBackgroundBrush	= value;
			}
		}

		/// <summary>
		/// Drawn for a false bool or an off ThreeState cell value. OffBitmapShared tells whether
		/// the list will dispose it.
		/// </summary>
		public X11.X11IPicture OffBitmap {
			get {
				return this._offBitmap;
			}
		}

		public bool OffBitmapShared {
			get {
				return this._offBitmapShared;
			}
		}

		public X11.X11IPicture OnBitmap {
			get {
				return this._onBitmap;
			}
		}

		public bool OnBitmapShared {
			get {
				return this._onBitmapShared;
			}
		}

		public X11.X11IPicture UnsetBitmap {
			get {
				return this._unsetBitmap;
			}
		}

		public bool UnsetBitmapShared {
			get {
				return this._unsetBitmapShared;
			}
		}
		#endregion

		/// <summary>
		/// Disposes the current picture only if the list owns it, then takes the new picture and
		/// its flag. Passing offShared false hands ownership to the list, which then disposes the
		/// picture on the next replacement or in DisposeByParent. The new picture therefore must
		/// not be the current owned picture, because that one is disposed before it is stored.
		/// </summary>
		public void SetOffBitmap (
			X11IPicture offBitmap,
			bool offShared)
		{
			if ((this._offBitmap != null) && !this._offBitmapShared) {
				this._offBitmap.Dispose ();
				this._offBitmap = null;
			}
			this._offBitmap = offBitmap;
			this._offBitmapShared = offShared;
		}

		/// <summary>
		/// Same ownership hand-over as SetOffBitmap, applied to the picture drawn for a true bool
		/// or an on ThreeState value.
		/// </summary>
		public void SetOnBitmap (
			X11IPicture onBitmap,
			bool onShared)
		{
			if ((this._onBitmap != null) && !this._onBitmapShared) {
				this._onBitmap.Dispose ();
				this._onBitmap = null;
			}
			this._onBitmap = onBitmap;
			this._onBitmapShared = onShared;
		}

		/// <summary>
		/// Same ownership hand-over as SetOffBitmap, applied to the picture drawn for a ThreeState
		/// value that is neither on nor off.
		/// </summary>
		public void SetUnsetBitmap (
			X11IPicture unsetBitmap,
			bool unsetShared)
		{
			if ((this._unsetBitmap != null) && !this._unsetBitmapShared) {
				this._unsetBitmap.Dispose ();
				this._unsetBitmap = null;
			}
			this._unsetBitmap = unsetBitmap;
			this._unsetBitmapShared = unsetShared;
		}

		/// <summary>
		/// Hit-tests against each item's LastDrawnArea as stored by the most recent redraw, so the
		/// result reflects what was last painted rather than the current layout. The first item in
		/// collection order whose area contains the point wins, and its area is copied into
		/// itemArea. Sensitivity is not considered here.
		/// </summary>
		public XrwIGridViewElement FindListItem (
			System.Windows.Point position,
			ref System.Windows.Rect itemArea)
		{
			// A widget without an assigned area has no drawn items to hit.
			if ((this._assignedSize.Width < 1) || (this._assignedSize.Height < 1)) {
				return null;
			}

			if (this.Items.Count < 0) {
				return null;
			}
			
			foreach (ListItem i in _items) {
				System.Windows.Rect dummyRa	= i.LastDrawnArea;
				if (dummyRa.Contained (position.X, position.Y)) {
					itemArea	= i.LastDrawnArea;
					return i;
				}
			}
			return null;
		}

		/// <summary>
		/// Walks the items and compares by reference, counting positions from 0. For example, a
		/// match on the third item returns 2, and no match returns -1.
		/// </summary>
		public int IndexOf (XrwIGridViewElement item)
		{
			int result	= -1;
			foreach (ListItem it in this._items) {
				result++;
				if (it == item)
					return result;
			}
			return -1;
		}

		#region XrwISimpleComponent implementation
		/// <summary>
		/// Reads and writes the foreground of Styles[0] through DefaultFontStyle. SetFontColor
		/// returns false when there is no style to change.
		/// </summary>
		public override TColor GetFontColor ()
		{
			return (this.DefaultFontStyle != null) ? this.DefaultFontStyle.ForeColor : TColor.Black;
		}

		public override bool SetFontColor (
			TColor fontColor)
		{
			if (this.DefaultFontStyle != null) {
				this.DefaultFontStyle.ForeColor	= fontColor;
				return true;
			}
			return false;
		}

		/// <summary>
		/// PrepareFont resolves the specification into fontData, and the method returns false if
		/// nothing resolved or if there are no styles. The font id of Styles[0] is captured before
		/// the loop, and every style still using that id gets the new font. So if styles 0 and 2
		/// use font A and style 1 uses font B, only styles 0 and 2 switch. Capturing the id first
		/// matters because the loop replaces Styles[0] itself on its first pass.
		/// </summary>
		public override bool SetDefaultFont (
			string fontSpecification,
			X11FontService.FuzzyficationPreference maxFuzzification)
		{
			X11FontData fontData	= null;
			this.PrepareFont (fontSpecification, maxFuzzification, ref fontData);
			if (fontData == null) {
				return false;
			}
			if (this.Styles.Count <= 0) {
				return false;
			}
			XID exchangeId	= this.Styles [0].FontData.FontResourceId;
			for (int i = 0; i < this.Styles.Count; i++) {
				if (this.Styles [i].FontData.FontResourceId == exchangeId) {
					this.Styles [i].FontData	= fontData;
				}
			}
			return true;
		}

		/// <summary>
		/// Same replacement rule as SetDefaultFont, applied to the insensitive styles, with the
		/// fuzzification preference fixed to LettersFirst.
		/// </summary>
		public bool SetInsensitiveFont (
			string fontSpecification)
		{
			X11FontData fontData	= null;
			this.PrepareFont (fontSpecification, X11.X11FontService.FuzzyficationPreference.LettersFirst, ref fontData);
			if (fontData == null) {
				return false;
			}
			if (this._insensitiveStyles.Count <= 0) {
				return false;
			}
			XID exchangeId	= this._insensitiveStyles [0].FontData.FontResourceId;
			for (int i = 0; i < this._insensitiveStyles.Count; i++) {
				if (this._insensitiveStyles [i].FontData.FontResourceId == exchangeId) {
					this._insensitiveStyles [i].FontData	= fontData;
				}
			}
			return true;
		}

		/// <summary>
		/// Same replacement rule as SetDefaultFont, applied to the inverse styles used for selected
		/// text, again fixed to LettersFirst.
		/// </summary>
		public bool SetInverseFont (
			string fontSpecification)
		{
			X11FontData fontData	= null;
			this.PrepareFont (fontSpecification, X11.X11FontService.FuzzyficationPreference.LettersFirst, ref fontData);
			if (fontData == null) {
				return false;
			}
			if (this._inverseStyles.Count <= 0) {
				return false;
			}
			XID exchangeId	= this._inverseStyles [0].FontData.FontResourceId;
			for (int i = 0; i < this._inverseStyles.Count; i++) {
				if (this._inverseStyles [i].FontData.FontResourceId == exchangeId) {
					this._inverseStyles [i].FontData	= fontData;
				}
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Returns two candidate sizes so a caller can compare two widths in one call. In detail
		/// view both entries are the same size, optionally widened to the header texts. In other
		/// views entry 0 wraps the content into givenWidth1, and entry 1 wraps it into givenWidth2
		/// when that is positive or else repeats entry 0.
		/// </summary>
		public System.Windows.Size[] PreferredSizeGridView (
			bool considerHeaderWidths,
			double headerFrameWidth,
			double givenWidth1,
			double givenWidth2)
		{
			System.Windows.Size[] result	= new System.Windows.Size [2];
			if (this._view == ViewType.Detail) {
				result [0]	= InternalPreferredSizeDetailsView (considerHeaderWidths, headerFrameWidth);
				result [1]	= result [0];
			} else {
				TMultiColumnSize contentDim	= ListContentPreferredSize ();
				System.Windows.Size preferredSize	= new System.Windows.Size (contentDim.TotalWidth, contentDim.Height);
				result [0]	= InternalPreferredSizeIconView (preferredSize, givenWidth1);
				if (givenWidth2 > 0) {
					result [1]	= InternalPreferredSizeIconView (preferredSize, givenWidth2);
				} else {
					result [1]	= result [0];
				}
			}
			return result;
		}

		/// <summary>
		/// availableSize is not consulted. Non-detail views pass a given width of -1, so their
		/// content is never wrapped into several stacks here.
		/// </summary>
		public override System.Drawing.Size PreferredSize (
			System.Windows.Size availableSize)
		{
			if (this._view == ViewType.Detail) {
				return InternalPreferredSizeDetailsView (false, 0);
			}
			TMultiColumnSize contentDim	= ListContentPreferredSize ();
			System.Windows.Size preferredSize	= new System.Windows.Size (contentDim.TotalWidth, contentDim.Height);
			return InternalPreferredSizeIconView (preferredSize, -1);
		}

		/// <summary>
		/// Has a side effect: it writes every column's ActualWidth, which RedrawDetailOrTileView
		/// and HandleEditRequest read, so those widths are only current after this has run. Each
		/// column takes its widest cell, is widened to its header when requested, and is overridden
		/// by a positive fixed column Width. The result adds Margin, twice the border-plus-frame
		/// depth and 4 pixels per column. For example, border 1, frame 2 and three columns add 6
		/// plus 12 to the content width.
		/// </summary>
		private System.Windows.Size InternalPreferredSizeDetailsView (
			bool considerHeaderWidths,
			double headerFrameWidth)
		{
			TMultiColumnSize contentDim	= ListContentPreferredSize ();
			for (int i = 0; i < this._columns.Count; i++) {
				if (considerHeaderWidths) {
					System.Windows.Size hcDim	= XrwList.MeasureHeaderCell (this, this._columns [i], headerFrameWidth);
					contentDim.Widths [i]	= Math.Max (contentDim.Widths [i], hcDim.Width);
				}
				if (this._columns [i].Width > 0) {
					contentDim.Widths [i]	= this._columns [i].Width;
				}
				this._columns [i].ActualWidth = contentDim.Widths [i];
			}
			double borderDep		= (this._borderStyle.Width + this.AttributeStore.FrameWidth);
			double borderDepDoubled	= (borderDep + borderDep);
			System.Windows.Size result	= new System.Windows.Size (contentDim.TotalWidth + this.Margin.Width + borderDepDoubled +
				(this._columns.Count * 2 * 2),
				contentDim.Height + this.Margin.Height + borderDepDoubled);
			// The minimum size wins over content. A positive fixed dimension then replaces the
			// result even if it is smaller than the content, except that it is raised to the
			// minimum; a fixed width of 40 with a minimum of 60 yields 60.
			System.Windows.Size minSize	= MinimumSize ();
			result.Width	= Math.Max (result.Width, minSize.Width);
			result.Height	= Math.Max (result.Height, minSize.Height);
			if ((this._fixedSize.Width > 0) && (this._fixedSize.Width >= minSize.Width)) {
				result.Width	= this._fixedSize.Width;
			} else if (this._fixedSize.Width > 0) {
				result.Width	= minSize.Width;
			}
			if ((this._fixedSize.Height > 0) && (this._fixedSize.Height >= minSize.Height)) {
				result.Height	= this._fixedSize.Height;
			} else if (this._fixedSize.Height > 0) {
				result.Height	= minSize.Height;
			}
			return result;
		}


		/// <summary>
		/// Counts how many columns of columnWidth fit in availableWidth with 2 pixels between them,
		/// truncating the result. Clamping both operands to at least 1 keeps the division defined.
		/// For example, 202 available and 48 wide gives 200 / 50 = 4. A tiny width such as 0 with a
		/// 48-wide column gives 1 / 50 = 0 stacks.
		/// </summary>
		private int PossibleStacks (
			double availableWidth,
			double columnWidth)
		{
			return (int)(Math.Max (1.0, availableWidth - 2.0) / Math.Max (1.0, columnWidth + 2.0));
		}

		/// <summary>
		/// With a positive givenWidth that fits more than one stack, the height becomes the average
		/// item height times the row count, and the width becomes stacks times width plus 2 per
		/// stack plus 2. For example, content 40x200 for 10 items at width 130 gives 128 / 42 = 3
		/// stacks, ceil(10 / 3) = 4 rows, height 20 * 4 = 80 and width 120 + 6 + 2 = 128.
		/// </summary>
		private System.Windows.Size InternalPreferredSizeIconView (
			System.Windows.Size contentSize,
			double givenWidth)
		{
			System.Windows.Size result	= contentSize;
			if (givenWidth > 0) {
				int possibleStacks	= PossibleStacks (givenWidth, result.Width);
				if (possibleStacks > 1) {
					double totalItems	= this._items.Count;
					double possibleItems	= possibleStacks;
					if (this._items.Count > 0) {
						result.Height	= (result.Height / this._items.Count) * (int)(Math.Ceiling (totalItems / possibleItems));
					}
					result.Width	= (result.Width * possibleStacks) + (possibleStacks * 2) + 2;
				}
			}
			double borderDep		= (this._borderStyle.Width + this.AttributeStore.FrameWidth);
			double borderDepDoubled	= (borderDep + borderDep);
			// From here on the margin, border, minimum and fixed-size rules match the detail-view
			// calculation.
			result.Add (this.Margin.Width + borderDepDoubled, this.Margin.Height + borderDepDoubled);
			System.Windows.Size minSize	= MinimumSize ();
			result.Width	= Math.Max (result.Width, minSize.Width);
			result.Height	= Math.Max (result.Height, minSize.Height);
			if ((this._fixedSize.Width > 0) && (this._fixedSize.Width >= minSize.Width)) {
				result.Width	= this._fixedSize.Width;
			} else if (this._fixedSize.Width > 0) {
				result.Width	= minSize.Width;
			}
			if ((this._fixedSize.Height > 0) && (this._fixedSize.Height >= minSize.Height)) {
				result.Height	= this._fixedSize.Height;
			} else if (this._fixedSize.Height > 0) {
				result.Height	= minSize.Height;
			}
			return result;
		}

		/// <summary>
		/// Starts every column width and the height at zero. For each ListItem it keeps the widest
		/// cell per column and adds the tallest cell of the item, at least 16, plus a 2-pixel gap.
		/// Entries that are not ListItem instances are skipped, and with no columns every item
		/// still adds 18. For example, items whose tallest cells are 14 and 20 give a height of 18
		/// + 22 = 40.
		/// </summary>
		private TMultiColumnSize ListContentPreferredSize ()
		{
			TMultiColumnSize contentDim	= new TMultiColumnSize (this._columns.Count);
			for (int j = 0; j < this._columns.Count; j++) {
				contentDim.Widths [j]	= 0;
			}
			contentDim.Height	= 0;
			for (int i = 0; i < this._items.Count; i++) {
				ListItem li	= this._items [i] as ListItem;
				if (li == null) {
					continue;
				}
				double maxItemHeight	= 0;
				for (int j = 0; j < this._columns.Count; j++) {
					// A column without a MeasureCell delegate is logged as an error, and its cell
					// counts as 16x16 so measuring can continue.
					System.Windows.Size cellSize	= new System.Windows.Size (16, 16);
					if (this._columns [j].MeasureCell == null) {
						SimpleLog.LogLine (TraceEventType.Error, this.GetType ().Name + "::ListContentPreferredSize () column " + (j + 1).ToString () + " without MeasureCell delegate!");
					} else {
						cellSize	= this._columns [j].MeasureCell (this, li, this._columns [j], (j == 0));
					}
					contentDim.Widths [j]	= Math.Max (cellSize.Width, contentDim.Widths [j]);
					maxItemHeight			= Math.Max (cellSize.Height, maxItemHeight);
					// Outside detail view only column 0 is measured, so the widths of all other
					// columns stay 0.
					if (this._view != ViewType.Detail) {
						break;
					}
				}
				contentDim.Height			+= Math.Max (maxItemHeight, 16) + 2;
			}
			return contentDim;
		}

		#region specific members
		/// <summary>
		/// Paints nothing until the widget is realized and has an assigned area. The brush depends
		/// on Sensitive, and a XAML wrapper, whether given directly or reached through an object
		/// that carries one, may replace the brush and the shadow colors through its triggers.
		/// Background, border and frame are painted even when there are no items, and item content
		/// is drawn last.
		/// </summary>
		protected override void Redraw (
			X11PaintEventArgs paintEventArgs,
			XrwICompositeChildWrapper wrapper)
		{
			if (!this._realized) {
				return;
			}
			if ((this._assignedSize.Width < 1) || (this._assignedSize.Height < 1)) {
				return;
			}
			X11BrushInfo backgroundBrush		= null;
			if (this.Sensitive) {
				backgroundBrush	= this.BackgroundBrush;
			} else {
				backgroundBrush	= this.InsensitiveBackgroundBrush;
			}
			TColor shadowColorDark				= this.AttributeStore.ShadowColorDark;
			TColor shadowColorLight				= this.AttributeStore.ShadowColorLight;
			XrwICompositeChildXamlWrapper xWrapper	= wrapper as XrwICompositeChildXamlWrapper;
			if ((xWrapper == null) && (wrapper is XrwXAML.XrwIObjectForXaml)) {
				xWrapper	= (wrapper as XrwXAML.XrwIObjectForXaml).XamlWrapper;
			}
			if (xWrapper != null) {
				XrwCore.ApplyTriggers (xWrapper, this.Sensitive,
					false, false, false,
					ref backgroundBrush, ref shadowColorDark, ref shadowColorLight);
			} else {
			}

			if (this.Sensitive) {
				this.DrawBackground (paintEventArgs.Graphics,
					paintEventArgs.ClipRectangle,
					TFrameTypeExt.None,
					0,
					0,
					backgroundBrush);
			} else {
				this.DrawRectangleFlat (paintEventArgs.Graphics,
					paintEventArgs.ClipRectangle,
					backgroundBrush.LowestColor);
			}
			// The border is drawn around the clip rectangle inflated by Margin, while the frame
			// below uses ClientArea.
			if (this._borderStyle.Width > 0) {
				this.DrawBorder (paintEventArgs.Graphics,
					System.Windows.Rect.Inflate (paintEventArgs.ClipRectangle, this.Margin),
					this._borderStyle.Width,
					this._borderStyle.Color);
			}
			System.Windows.Rect clientArea	= this.ClientArea ();
			if (this._frameType != TFrameTypeExt.None) {
				this.DrawFrame (paintEventArgs.Graphics,
					clientArea,
					this._frameType,
					this.AttributeStore.FrameWidth,
					this._frameCornerRadius,
					shadowColorDark,
					shadowColorLight);
			}
			if (this._items.Count <= 0) {
				return;
			}
			RedrawContent (paintEventArgs, false);
			return;
		}

		/// <summary>
		/// Selects the layout by View: Detail uses rows, List uses a wrapping text grid, and every
		/// other view uses the icon grid. All layouts start at offset 0.
		/// </summary>
		internal void RedrawContent (
			X11PaintEventArgs paintEventArgs,
			bool onlyMarkedItems)
		{
			if (!this._realized) {
				return;
			}
			if ((this._assignedSize.Width < 1) || (this._assignedSize.Height < 1)) {
				return;
			}
			System.Windows.Rect contentArea	= this.ContentArea ();
			if (this._view == ViewType.Detail) {
				RedrawDetailOrTileView (paintEventArgs, contentArea, 0, 0);
			} else if (this._view == ViewType.List) {
				RedrawListView (paintEventArgs, contentArea, 0, 0);
			} else {
				RedrawIconView (paintEventArgs, contentArea, 0, 0);
			}
		}

		/// <summary>
		/// Each item gets a row 16 high spanning the full content width, and offsetY advances 18
		/// per item, which is the same 2-pixel gap that ListContentPreferredSize adds. Selected
		/// rows get the selected brush and, if focused, the focused-selected brush on top.
		/// Unselected rows are repainted with the widget background, so a row that lost its
		/// selection is cleared.
		/// </summary>
		protected void RedrawDetailOrTileView (
			X11PaintEventArgs paintEventArgs,
			System.Windows.Rect contentArea,
			int offsetX,
			int offsetY)
		{
			if (this._items.Count == 0) {
				return;
			}
			foreach (ListItem item in this._items) {
				item.LastDrawnArea	= new System.Windows.Rect (contentArea.X, contentArea.Y + offsetY, contentArea.Width, 16);
				if (item.Selected) {
					paintEventArgs.Graphics.NativeSurface.SetForeground (
						paintEventArgs.Graphics.NativeGC, this._itemSelectedBackgroundBrush.HighestColor);
					DrawBackground (paintEventArgs.Graphics,
						item.LastDrawnArea,
						TFrameTypeExt.None, 0, 0,
						this._itemSelectedBackgroundBrush);
					if (item.Focused) {
						paintEventArgs.Graphics.NativeSurface.SetForeground (
							paintEventArgs.Graphics.NativeGC, this._itemFocusedSelectedBackgroundBrush.HighestColor);
						DrawBackground (paintEventArgs.Graphics,
							item.LastDrawnArea,
							TFrameTypeExt.None, 0, 0,
							this._itemFocusedSelectedBackgroundBrush);
					} else {
						paintEventArgs.Graphics.NativeSurface.SetForeground (
							paintEventArgs.Graphics.NativeGC, this._itemSelectedBackgroundBrush.HighestColor);
						DrawBackground (paintEventArgs.Graphics,
							item.LastDrawnArea,
							TFrameTypeExt.None, 0, 0,
							this._itemSelectedBackgroundBrush);
					}
				} else {
					DrawBackground (paintEventArgs.Graphics,
						item.LastDrawnArea,
						TFrameTypeExt.None, 0, 0,
						this.BackgroundBrush);
				}

				double runningOnX	= 0;
				for (int j = 0; j < this._columns.Count; j++) {
					// A cell spans the column's ActualWidth from the last detail-view size
					// calculation, plus 4. Column 0 starts at contentArea.X and each later column
					// at the running sum of the preceding cell widths. For example, ActualWidths
					// of 50 and 30 put the third column at 54 + 34 = 88.
					double columnWidth	= this._columns [j].ActualWidth + 4;
					// A missing DrawCell delegate is logged and the cell is left blank, but its
					// width still advances the running position.
					if (this._columns [j].DrawCell == null) {
						SimpleLog.LogLine (TraceEventType.Error, this.GetType ().Name + "::RedrawList () column " + (j + 1).ToString () + " without DrawCell delegate!");
					} else {
						System.Windows.Rect cellArea	= new System.Windows.Rect ((j == 0) ? contentArea.X : runningOnX, contentArea.Y + offsetY, columnWidth, 16);
						int cellInternalXOffset	= 0;
						// Only the first column draws the item's small picture, and DrawIndentIcon
						// returns the x offset at which that cell's text starts.
						if (j == 0) {
							cellInternalXOffset	= DrawIndentIcon (this, item, this._columns [j], offsetX, cellArea);
						}
						this._columns [j].DrawCell (paintEventArgs, this, item, this._columns [j], (j == 0), cellInternalXOffset, cellArea);
					}
					runningOnX	+= columnWidth;
				}
				offsetY	+= 18;
			}
		}

		/// <summary>
		/// All items share one cell size: the largest column-0 measurement plus 4 pixels of width,
		/// clamped to the content area. Column 0 must exist. Cells are laid out row by row starting
		/// at 2,2 with 2-pixel gaps, stacksX to a row. For example, a 200-wide area and 48-wide
		/// cells give 3 per row, at x = 2, 52 and 102.
		/// </summary>
		protected void RedrawListView (
			X11PaintEventArgs paintEventArgs,
			System.Windows.Rect contentArea,
			int offsetX,
			int offsetY)
		{
			if (this._items.Count == 0) {
				return;
			}
			System.Windows.Size maxCellDim	= new System.Windows.Size (0, 0);
			foreach (ListItem item in this._items) {
				System.Windows.Size cellDim	= XrwList.MeasureCommonCell (this, item, this._columns [0], true);
				maxCellDim.Width	= Math.Max (maxCellDim.Width, cellDim.Width);
				maxCellDim.Height	= Math.Max (maxCellDim.Height, cellDim.Height);
			}
			maxCellDim.Width		+= 4;
			if (maxCellDim.Width > contentArea.Width) {
				maxCellDim.Width	= contentArea.Width;
			}
			if (maxCellDim.Height > contentArea.Height) {
				maxCellDim.Height	= contentArea.Height;
			}
			int stacksX				= PossibleStacks (contentArea.Width, maxCellDim.Width);
			int stackedSoFarX		= 0;
			int stackedSoFarY		= 0;
			foreach (ListItem item in this._items) {
				item.LastDrawnArea	= new System.Windows.Rect (stackedSoFarX * (maxCellDim.Width + 2) + 2, stackedSoFarY * (maxCellDim.Height + 2) + 2, maxCellDim.Width, maxCellDim.Height);

				// Unselected items get no background of their own here, unlike the detail view.
				if (item.Selected) {
					paintEventArgs.Graphics.NativeSurface.SetForeground (
						paintEventArgs.Graphics.NativeGC, this._itemSelectedBackgroundBrush.HighestColor);
					DrawBackground (paintEventArgs.Graphics,
						item.LastDrawnArea,
						TFrameTypeExt.None, 0, 0,
						this._itemSelectedBackgroundBrush);
					if (item.Focused) {
						paintEventArgs.Graphics.NativeSurface.SetForeground (
							paintEventArgs.Graphics.NativeGC, this._itemFocusedSelectedBackgroundBrush.HighestColor);
						DrawBackground (paintEventArgs.Graphics,
							item.LastDrawnArea,
							TFrameTypeExt.None, 0, 0,
							this._itemFocusedSelectedBackgroundBrush);
					} else {
						paintEventArgs.Graphics.NativeSurface.SetForeground (
							paintEventArgs.Graphics.NativeGC, this._itemSelectedBackgroundBrush.HighestColor);
						DrawBackground (paintEventArgs.Graphics,
							item.LastDrawnArea,
							TFrameTypeExt.None, 0, 0,
							this._itemSelectedBackgroundBrush);
					}
				}

				int cellInternalXOffset = DrawIndentIcon (this, item, this._columns [0], 0, item.LastDrawnArea);
				// Text is painted by the static details-view helper directly, not by the column's
				// DrawCell delegate.
				XrwList.DrawCommonCellDetailsView (paintEventArgs, this, item, this._columns [0], true, cellInternalXOffset, item.LastDrawnArea);

				// The row wraps once the last stack of the row is used. With stacksX of 0 or 1
				// every item starts a new row.
				if (stackedSoFarX >= (stacksX - 1)) {
					stackedSoFarX	= 0;
					stackedSoFarY++;
				} else {
					stackedSoFarX++;
				}
			}
		}

		/// <summary>
		/// The shared cell size comes from the first item only, so every cell uses the picture size
		/// and view of Items[0]. Clamping, row wrapping and selection backgrounds work as in
		/// RedrawListView, and the picture and text of each cell come from DrawCommonCellIconView.
		/// </summary>
		protected void RedrawIconView (
			X11PaintEventArgs paintEventArgs,
			System.Windows.Rect contentArea,
			int offsetX,
			int offsetY)
		{
			if (this._items.Count == 0) {
				return;
			}
			System.Windows.Size maxCellDim	= XrwList.MeasureCommonCell (this, Items [0], this._columns [0], true);
			if (maxCellDim.Width > contentArea.Width) {
				maxCellDim.Width	= contentArea.Width;
			}
			if (maxCellDim.Height > contentArea.Height) {
				maxCellDim.Height	= contentArea.Height;
			}
			int stacksX				= PossibleStacks (contentArea.Width, maxCellDim.Width);
			int stackedSoFarX		= 0;
			int stackedSoFarY		= 0;
			foreach (ListItem item in this._items) {
				item.LastDrawnArea	= new System.Windows.Rect (stackedSoFarX * (maxCellDim.Width + 2) + 2, stackedSoFarY * (maxCellDim.Height + 2) + 2, maxCellDim.Width, maxCellDim.Height);

				if (item.Selected) {
					paintEventArgs.Graphics.NativeSurface.SetForeground (
						paintEventArgs.Graphics.NativeGC, this._itemSelectedBackgroundBrush.HighestColor);
					DrawBackground (paintEventArgs.Graphics,
						item.LastDrawnArea,
						TFrameTypeExt.None, 0, 0,
						this._itemSelectedBackgroundBrush);
					if (item.Focused) {
						paintEventArgs.Graphics.NativeSurface.SetForeground (
							paintEventArgs.Graphics.NativeGC, this._itemFocusedSelectedBackgroundBrush.HighestColor);
						DrawBackground (paintEventArgs.Graphics,
							item.LastDrawnArea,
							TFrameTypeExt.None, 0, 0,
							this._itemFocusedSelectedBackgroundBrush);
					} else {
						paintEventArgs.Graphics.NativeSurface.SetForeground (
							paintEventArgs.Graphics.NativeGC, this._itemSelectedBackgroundBrush.HighestColor);
						DrawBackground (paintEventArgs.Graphics,
							item.LastDrawnArea,
							TFrameTypeExt.None, 0, 0,
							this._itemSelectedBackgroundBrush);
					}
				}

				XrwList.DrawCommonCellIconView (paintEventArgs, this, item, this._columns [0], true, item.LastDrawnArea);

				if (stackedSoFarX >= (stacksX - 1)) {
					stackedSoFarX	= 0;
					stackedSoFarY++;
				} else {
					stackedSoFarX++;
				}
			}
		}
		#endregion
		#endregion

		#region events
		/// <summary>
		/// The delegate is copied into a local before the null check, so an unsubscribe between the
		/// check and the call cannot cause a null invocation. Nothing is raised once Dispose has
		/// set _ignoreEventDelegates.
		/// </summary>
		internal virtual void OnEntrySelectionChanged (
			XrwIGridViewElement entry)
		{
			if (this._ignoreEventDelegates) {
				return;
			}
			ListEntrySelectionChangedDelegate eh	= this.EntrySelectionChanged;
			if (eh != null) {
				eh (this, entry);
			}
		}

		/// <summary>
		/// Raised by HandleItemsCollectionChanged when the preferred size no longer matches the
		/// assigned size. It is suppressed after Dispose like the other raisers.
		/// </summary>
		internal virtual void OnSizePreferenceChanged ()
		{
			if (this._ignoreEventDelegates) {
				return;
			}
			SizePreferenceChangedDelegate eh	= this.SizePreferenceChanged;
			if (eh != null) {
				eh (this);
			}
		}

		/// <summary>
		/// Raised from the single-selection branch when a selected item is released twice within
		/// the double-click time.
		/// </summary>
		internal virtual void OnItemCommandInvoke (
			XrwIGridViewElement entry)
		{
			if (this._ignoreEventDelegates) {
				return;
			}
			ListItemCommandInvokeDelegate eh	= this.ItemCommandInvoke;
			if (eh != null) {
				eh (this, entry);
			}
		}

		/// <summary>
		/// Resolves the pointer to an item through the last drawn areas, then applies shift range
		/// selection, ctrl toggling or single selection. Whether or not an item was hit, it records
		/// the release time for double-click detection, requests a redraw and marks the event
		/// handled. Any earlier release anywhere in the widget therefore counts as the first click.
		/// </summary>
		protected void HandleButtonReleaseDefault (
			XrwRectObj source,
			XrwButtonEvent e)
		{
			System.Windows.Rect itemArea	= new System.Windows.Rect (0, 0, 0, 0);
			XrwIGridViewElement foundItem	= FindListItem (new System.Windows.Point (e.Event.x, e.Event.y), ref itemArea);
			if (foundItem != null) {
				bool shiftDown	= ((e.Event.state & KeyButtonMask.Shift) == KeyButtonMask.Shift);
				bool ctrlDown	= ((e.Event.state & KeyButtonMask.Control) == KeyButtonMask.Control);
				if (this.MultiSelect && shiftDown) {
					// Multi selection with expansion between two marked items.
					int startingAt		= -1;
					// The range starts at the first item that is either selected or the clicked
					// item. It ends at the clicked item or, once a selected run has begun, just
					// before the next unselected item. Items before the start keep their state,
					// items inside the range are selected, and items after it are deselected.
					// Sensitive is not checked in this branch.
					int endingAt		= -1;
					ThreeState state	= ThreeState.unset;
					for (int i = 0; i < this._items.Count; i++) {
						if (startingAt < 0) {
							// Found start.
							if ((this._items [i].Selected) && (this._items [i] == foundItem)) {
								startingAt	= i;
								endingAt	= i;
								state		= ThreeState.on;
							} else if ((this._items [i].Selected) && (this._items [i] != foundItem)) {
								startingAt	= i;
							} else if ((!this._items [i].Selected) && (this._items [i] == foundItem)) {
								startingAt	= i;
								state		= ThreeState.off;
							}
						} else if (endingAt < 0) {
							// Found until target, evaluate end.
							if (this._items [i] == foundItem) {
								endingAt	= i;
							} else if ((!this._items [i].Selected) && (state == ThreeState.on)) {
								endingAt	= Math.Max (0, i - 1);
							} else if ((this._items [i].Selected) && (state == ThreeState.off) &&
								(state == ThreeState.off)) {
								state		= ThreeState.on;
							}
						}

						// Example: items 0 to 5 with only item 1 selected and a shift-click on
						// item 4 select 1 to 4 and deselect 5. With item 3 selected and a
						// shift-click on item 1, the range runs from 1 up to 3, and items 4 and 5
						// are deselected.
						if ((startingAt >= 0) && (i >= startingAt)) {
							if (endingAt < 0) {
								if (!this._items [i].Selected) {
									(this._items [i] as ListItem).Selected	= true;
									OnEntrySelectionChanged (this._items [i] as ListItem);
								}
							} else if (i <= endingAt) {
								if (!this._items [i].Selected) {
									(this._items [i] as ListItem).Selected	= true;
									OnEntrySelectionChanged (this._items [i] as ListItem);
								}
							} else {
								if (this._items [i].Selected) {
									(this._items [i] as ListItem).Selected	= false;
									OnEntrySelectionChanged (this._items [i] as ListItem);
								}
							}
						}
					}
				} else if (this.MultiSelect && ctrlDown) {
					// Inverting of selection.
					if (foundItem.Sensitive) {
						// Ctrl toggles just the clicked item, and only when it is sensitive.
						foundItem.Selected	= !foundItem.Selected;
						OnEntrySelectionChanged (foundItem);
					}
				} else {
					// Single selection.
					if (foundItem.Sensitive) {
						// Only items in other states are deselected.
						foreach (ListItem item in this._items) {
							// Insensitive items keep their selection even in single-selection
							// mode.
							if ((item != foundItem) && item.Selected && item.Sensitive) {
								item.Selected	= false;
								OnEntrySelectionChanged (item);
							}
						}
						if (!foundItem.Selected) {
							if (foundItem.Sensitive) {
								foundItem.Selected	= true;
								OnEntrySelectionChanged (foundItem);
							}
						} else if (foundItem.Sensitive) {
							// A second release on an already selected item either invokes its
							// command, when it comes within DoubleClickTime of the previous
							// release, or else opens an editor if the item is editable.
							if ((e.Event.time - this._lastButtonReleaseEvent) < XrwTheme.DoubleClickTime) {
								OnItemCommandInvoke (foundItem);
							} else if (foundItem.Editable) {
								HandleEditRequest (e.Event, foundItem, itemArea);
							}
						}
					}
				}
			}
			this._lastButtonReleaseEvent	= e.Event.time;
			InvokeRedraw (this.AsXrwICompositeChildWrapper);
			e.Result	= EventResult.Handled;
		}

		/// <summary>
		/// Finds the first editable column whose horizontal span contains the click, measuring
		/// spans from 0 with ActualWidth plus a gap of 2 after column 0 and 4 after later columns.
		/// For example, widths of 50 and 30 give spans 0 to 50 and 52 to 82. Bool values are
		/// toggled in place, ThreeState values cycle unset, off, on, unset, and any other type
		/// opens a cell editor.
		/// </summary>
		protected void HandleEditRequest (
			XButtonEvent evt,
			XrwIGridViewElement selection,
			System.Windows.Rect selectionArea)
		{
			int atColumn			= -1;
			double columnStart		= 0;
			for (int i = 0; i < this._columns.Count; i++) {
				double columnWidth	= this._columns [i].ActualWidth;
				if (this._columns [i].Editable &&
					(evt.x >= columnStart) && (evt.x <= (columnStart + columnWidth))) {
					atColumn		= i;
					break;
				}
				columnStart		+= columnWidth + (2 * ((i == 0) ? 1 : 2));
			}
			if (atColumn >= 0) {
				Type type		= null;
				object value	= null;
				if (this._columns [atColumn].TryGetValueAndType (selection, true, out value, out type)) {
					if (type == typeof (bool)) {
						bool boolVal	= false;
						// If parsing fails boolVal stays false, so the stored value becomes true.
						Boolean.TryParse (value.ToString (), out boolVal);
						boolVal			= !boolVal;
						this._columns [atColumn].SetValue (selection, boolVal);
					} else if (type == typeof (ThreeState)) {
						ThreeState ts	= ThreeState.unset;
						ThreeState.TryParse (value.ToString (), out ts);
						// A value that does not parse stays unset and therefore becomes off.
						if (ts == ThreeState.unset) {
							ts	= ThreeState.off;
						} else if (ts == ThreeState.off) {
							ts	= ThreeState.on;
						} else {
							ts	= ThreeState.unset;
						}
						this._columns [atColumn].SetValue (selection, ts);
					} else {
						double columnWidth	= this._columns [atColumn].ActualWidth;
						System.Windows.Point puPos	= PreferredPopupPosition ();
						System.Windows.Size edOffset	= this._columns [atColumn].MeasureEditorOffset (this,
							selection, this._columns [atColumn]);
						// The editor rectangle is the column start plus the popup origin plus the
						// editor offset, as wide as the column plus 4 minus the offset, and as
						// high as the row minus the offset. This keeps the editor clear of the
						// cell's picture.
						System.Windows.Rect specialArea	= new System.Windows.Rect (columnStart + puPos.X + edOffset.Width, selectionArea.Y + puPos.Y + edOffset.Height,
							columnWidth + 4 - edOffset.Width, selectionArea.Height - edOffset.Height);
						XrwBinding binding	= this._columns [atColumn].DisplayMemberBinding;
						// No editor is opened for items without data or for columns without a
						// DisplayMemberBinding.
						if ((selection.Data != null) && (binding != null)) {
							XrwBaseCellEditorShell.FindCellEditor (selection.Data, binding, this, specialArea);
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears focus on every item first and then focuses the item under the pointer. Because
		/// the clear runs first, the hovered item is always unfocused when tested, so any motion
		/// over an item repaints. Only the content is repainted, using fresh graphics over
		/// ClipArea, so the background and frame are left as they are.
		/// </summary>
		protected void HandleMotionDefault (
			XrwRectObj source,
			XrwMotionEvent e)
		{
			bool needRedrawList	= SetFocusedForList (false);
			System.Windows.Point pos		= new System.Windows.Point (e.Event.x, e.Event.y);
			System.Windows.Rect itemArea	= new System.Windows.Rect (0, 0, 0, 0);
			XrwIGridViewElement foundItem	= FindListItem (pos, ref itemArea);
			if (foundItem != null) {
				if (!foundItem.Focused) {
					needRedrawList	= true;
				}
				foundItem.Focused	= true;
			}
			if (needRedrawList) {
				X11PaintEventArgs paintEventArgs	= new X11PaintEventArgs (new X11Graphics (this._surface, this._gc), this.ClipArea ());
				RedrawContent (paintEventArgs, true);
			}
			e.Result	= EventResult.Handled;
		}

		/// <summary>
		/// Remove actions are not among those listed. For the four listed actions the preferred
		/// size is recomputed and compared with the assigned size, and any difference raises
		/// SizePreferenceChanged so a parent can lay the widget out again.
		/// </summary>
		protected void HandleItemsCollectionChanged (object sender, NotifyCollectionChangedEventArgs e)
		{
			if ((e.Action == NotifyCollectionChangedAction.Add) ||
				(e.Action == NotifyCollectionChangedAction.Replace) ||
				(e.Action == NotifyCollectionChangedAction.Move) ||
				(e.Action == NotifyCollectionChangedAction.Reset)) {
				CSize currentSize	= this._assignedSize;
				System.Windows.Size preferedSize	= PreferredSize (System.Windows.SizeExtension.NanSize ());
				if ((currentSize.Width != preferedSize.Width) ||
					(currentSize.Height != preferedSize.Height)
					) {
					OnSizePreferenceChanged ();
				}
			}
		}

		/// <summary>
		/// An expose triggers a full Redraw through fresh graphics built over ClipArea, including
		/// background, border, frame and items.
		/// </summary>
		internal override void OnExpose (
			XrwExposeEvent e)
		{
			X11PaintEventArgs paintEventArgs	= new X11PaintEventArgs (new X11Graphics (this._surface, this._gc), ClipArea ());
			Redraw (paintEventArgs, AsXrwICompositeChildWrapper);
			e.Result	= EventResult.Handled;
		}
		#endregion

		#region XrwIGridView implementation
		/// <summary>
		/// These explicit members let the static measuring and drawing helpers, which only see
		/// XrwIGridView, reach this widget's surface, GC and fallback font.
		/// </summary>
		X11Surface XrwIGridView.Surface {
			get {
				return this.Surface;
			}
		}

		IntPtr XrwIGridView.GC {
			get {
				return this.GC;
			}
		}

		X11FontData XrwIGridView.FallbackFontData {
			get {
				return this.FallbackFontData;
			}
		}

		public virtual ObservableCollectionOfDynamicElementType<XrwIGridViewElement> Items {
			get {
				return this._items;
			}
		}

		/// <summary>
		/// Fixed at 2, the same pixel gap that the layout arithmetic in this class writes as a
		/// literal 2.
		/// </summary>
		public int Space {
			get {
				return 2;
			}
		}

		public X11BrushInfo SelectedBackgroundBrush {
			get {
				return this._itemSelectedBackgroundBrush;
			}
			set {
				this._itemSelectedBackgroundBrush	= value;
			}
		}

		/// <summary>
		/// The setter only stores the value. It neither repaints nor raises SizePreferenceChanged,
		/// so the new view takes effect at the next size request and redraw.
		/// </summary>
		public ViewType View {
			get {
				return this._view;
			}
			set {
				this._view	= value;
			}
		}

		public bool MultiSelect {
			get {
				return this._multiSelect;
			}
			set {
				this._multiSelect	= value;
			}
		}

		/// <summary>
		/// Returns the first selected item in collection order, or null. When the collection has a
		/// DynamicElementType, the item is first converted through that type's TypeDescriptor
		/// converter and the result is cast back to XrwIGridViewElement.
		/// </summary>
		public XrwIGridViewElement SelectedItem ()
		{
			foreach (ListItem item in this._items) {
				if (item.Selected) {
					if (this._items.DynamicElementType != null) {
						TypeConverter myConvert	= TypeDescriptor.GetConverter (this._items.DynamicElementType);
						object result			= myConvert.ConvertTo (item, this._items.DynamicElementType);
						return (XrwIGridViewElement)result;
					} else {
						return item;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns every selected ListItem in collection order, without the type conversion that
		/// SelectedItem applies.
		/// </summary>
		public List<XrwIGridViewElement> SelectedItems ()
		{
			List<XrwIGridViewElement> result	= new List<XrwIGridViewElement> ();
			foreach (ListItem item in this._items) {
				if (item.Selected) {
					result.Add (item);
				}
			}
			return result;
		}

		/// <summary>
		/// Raises EntrySelectionChanged for each item whose state actually changes, and returns
		/// true if any did. It does not repaint, so the caller must redraw.
		/// </summary>
		public bool SetSelectionForList (
			bool selected)
		{
			bool notifyUpper	= false;
			foreach (ListItem item in Items) {
				if (item.Selected != selected) {
					item.Selected	= selected;
					OnEntrySelectionChanged (item);
					notifyUpper		= true;
				}
			}
			return notifyUpper;
		}

		/// <summary>
		/// Changes focus without raising events and returns true if any item changed.
		/// HandleMotionDefault uses that result to decide whether to repaint.
		/// </summary>
		public bool SetFocusedForList (
			bool focused)
		{
			bool notifyUpper	= false;
			foreach (ListItem item in Items) {
				if (item.Focused != focused) {
					item.Focused	= focused;
					notifyUpper		= true;
				}
			}
			return notifyUpper;
		}

		/// <summary>
		/// Returns zero for a missing view, column or header. Otherwise it measures the header text
		/// with the normal styles and adds headerFrameWidth on both sides in each direction, so a
		/// 40x12 text with a frame of 2 measures 44x16.
		/// </summary>
		public static System.Windows.Size MeasureHeaderCell (
			XrwIGridView gridView,
			XrwGridViewColumn column,
			double headerFrameWidth)
		{
			if ((gridView == null) || (column == null) || (column.Header == null)) {
				return new System.Windows.Size (0, 0);
			}
			System.Windows.Size[] dummyStencil	= null;
			System.Windows.Size result			= gridView.Surface.TextBoundings (gridView.GC, gridView.Styles,
				column.Header.Text,
				column.Header.Text.Start, column.Header.Text.End, ref dummyStencil);
			result.Add (headerFrameWidth * 2, headerFrameWidth * 2);
			return result;
		}

		/// <summary>
		/// Detail and List views measure text plus the small picture, while LargeIcon, SmallIcon
		/// and any other view measure a picture box with room for two text lines.
		/// </summary>
		public static System.Windows.Size MeasureCommonCell (
			XrwIGridView gridView,
			XrwIGridViewElement item,
			XrwGridViewColumn column,
			bool fallbackToDataAsString)
		{
			if ((gridView.View == ViewType.Detail) || gridView.View == ViewType.List) {
				return MeasureCommonCellDetailsView (gridView, item, column, fallbackToDataAsString);
			} else {
				return MeasureCommonCellIconView (gridView, item, column, fallbackToDataAsString);
			}
		}

		/// <summary>
		/// The first column, or any column when the view has no columns, reserves an indent of the
		/// small picture's width plus 4 and its height, or 2 without a picture. Other columns
		/// reserve nothing. For example, a 16x16 picture with a 40x13 text gives 20 + 2 + 40 = 62
		/// by 16, and empty text gives just the indent.
		/// </summary>
		private static System.Windows.Size MeasureCommonCellDetailsView (
			XrwIGridView gridView,
			XrwIGridViewElement item,
			XrwGridViewColumn column,
			bool fallbackToDataAsString)
		{
			System.Windows.Size result	= new System.Windows.Size (0, 0);
			if ((gridView == null) || (item == null) || (column == null)) {
				return result;
			}
			int measuredIndent		= 0;
			int measuredContentHeight	= 0;
			if ((gridView.Columns != null) && (gridView.Columns.Count > 0) && (gridView.Columns [0] != column)) {
			} else {
				ListItem li	= item as ListItem;
				if ((li != null) && (li.SmallBitmap != null)) {
					measuredIndent			= li.SmallBitmap.Width + 4;
					measuredContentHeight	= li.SmallBitmap.Height;
				} else {
					measuredIndent			= 2;
				}
			}
			string text				= column.GetValue (item, fallbackToDataAsString);
			if (!string.IsNullOrEmpty (text)) {
				StyleText texter		= new StyleText (text, gridView.Styles, gridView.Surface, false);
				System.Windows.Size[] dummyCalc	= null;
				System.Windows.Size textDim		= gridView.Surface.TextBoundings (
					gridView.GC, gridView.Styles, texter, texter.Start, texter.End, ref dummyCalc);
				result.Width				= textDim.Width + (measuredIndent > 0 ? measuredIndent + 2 : 0);
				result.Height				= Math.Max (textDim.Height, measuredContentHeight);
			} else {
				result.Width				= measuredIndent;
				result.Height				= measuredContentHeight;
			}
			return result;
		}

		/// <summary>
		/// The picture box is the LargeIcon picture plus 4, a 36x36 default for LargeIcon, twice
		/// the small picture width plus 4 for SmallIcon, or 36x20 otherwise. The height adds 2 plus
		/// two text lines measured from a sample string, and the text itself never widens the cell.
		/// For example, a 32x32 large picture with 13-pixel lines gives 36 by 64.
		/// </summary>
		private static System.Windows.Size MeasureCommonCellIconView (
			XrwIGridView gridView,
			XrwIGridViewElement item,
			XrwGridViewColumn column,
			bool fallbackToDataAsString)
		{
			System.Windows.Size result		= new System.Windows.Size (0, 0);
			if ((gridView == null) || (item == null) || (column == null)) {
				return result;
			}
			int measuredWidth				= 0;
			int measuredHeight				= 0;
			ListItem li						= item as ListItem;
			if ((gridView.View == ViewType.LargeIcon) && (li != null) && (li.LargeBitmap != null)) {
				measuredWidth				= li.LargeBitmap.Width + 4;
				measuredHeight				= li.LargeBitmap.Height + 4;
			} else if (gridView.View == ViewType.LargeIcon) {
				measuredWidth				= 32 + 4;
				measuredHeight				= 32 + 4;
			} else if ((gridView.View == ViewType.SmallIcon) && (li != null) && (li.SmallBitmap != null)) {
				measuredWidth				= (li.SmallBitmap.Width << 1) + 4;
				measuredHeight				= li.SmallBitmap.Height + 4;
			} else {
				measuredWidth				= 32 + 4;
				measuredHeight				= 16 + 4;
			}
			StyleText texter				= new StyleText ("XXX", gridView.Styles, gridView.Surface, false);
			System.Windows.Size[] dummyCalc	= null;
			System.Windows.Size textDim		= gridView.Surface.TextBoundings (
				gridView.GC, gridView.Styles, texter,
				texter.Start, texter.End, ref dummyCalc);
			result.Width				= measuredWidth;
			result.Height				= measuredHeight + 2 + (textDim.Height * 2);
			return result;
		}

		/// <summary>
		/// Gives the offset from the cell origin at which an editor should start, so that the
		/// editor does not cover the cell's picture.
		/// </summary>
		public static System.Windows.Size MeasureCommonCellEditorOffset (
			XrwIGridView gridView,
			XrwIGridViewElement item,
			XrwGridViewColumn column)
		{
			if ((gridView.View == ViewType.Detail) || gridView.View == ViewType.List) {
				return MeasureCommonCellEditorOffsetDetailsView (gridView, item, column);
			} else {
				return MeasureCommonCellEditorOffsetIconView (gridView, item, column);
			}
		}

		/// <summary>
		/// Only the first column is shifted, by 1 plus the small picture width plus 4, so a 16-wide
		/// picture gives 21. Without a picture the offset is 0.
		/// </summary>
		private static System.Windows.Size MeasureCommonCellEditorOffsetDetailsView (
			XrwIGridView gridView,
			XrwIGridViewElement item,
			XrwGridViewColumn column)
		{
			System.Windows.Size result	= new System.Windows.Size (0, 0);
			if ((gridView == null) || (item == null) || (column == null)) {
				return result;
			}
			if ((gridView.Columns != null) && (gridView.Columns.Count > 0) && (gridView.Columns [0] != column)) {
				return result;
			}
			int measuredIndent			= 0;
			ListItem li					= item as ListItem;
			if ((li != null) && (li.SmallBitmap != null)) {
				measuredIndent			= 1 + li.SmallBitmap.Width + 4;
			}
			result.Width				= measuredIndent;
			return result;
		}

		/// <summary>
		/// Shifts the editor down past the picture box plus 2, placing it over the text area. A
		/// 32-high large picture gives 38, and the defaults give 38 for LargeIcon and 22 otherwise.
		/// </summary>
		private static System.Windows.Size MeasureCommonCellEditorOffsetIconView (
			XrwIGridView gridView,
			XrwIGridViewElement item,
			XrwGridViewColumn column)
		{
			System.Windows.Size result	= new System.Windows.Size (0, 0);
			if ((gridView == null) || (item == null) || (column == null)) {
				return result;
			}
			int measuredHeight			= 0;
			ListItem li					= item as ListItem;
			if ((gridView.View == ViewType.LargeIcon) && (li != null) && (li.LargeBitmap != null)) {
				measuredHeight			= li.LargeBitmap.Height + 4;
			} else if (gridView.View == ViewType.LargeIcon) {
				measuredHeight			= 32 + 4;
			} else if ((gridView.View == ViewType.SmallIcon) && (li != null) && (li.SmallBitmap != null)) {
				measuredHeight			= li.SmallBitmap.Height + 4;
			} else {
				measuredHeight			= 16 + 4;
			}
			result.Height				= measuredHeight + 2;
			return result;
		}

		/// <summary>
		/// Draws the small picture 2 pixels after the indent, centered vertically in the cell. It
		/// returns the x offset at which cell text starts: indent + (Width + indent + 4) with a
		/// picture, for example 20 for a 16-wide picture at indent 0, or indent + 2 without one.
		/// </summary>
		private static int DrawIndentIcon(
			XrwList				list,
			ListItem			listItem,
			XrwGridViewColumn	column,
			int					indent,
			System.Windows.Rect	cellArea)
		{
			int result					= indent;
			if ((list == null) || (listItem == null) || (column == null)) {
				return result;
			}
			int measuredIndent			= 0;
			if ((listItem != null) && (listItem.SmallBitmap != null)) {
				listItem.SmallBitmap.Draw (list.Surface.Drawable, list.GC,
					(int)(cellArea.X + indent + 2), (int)(cellArea.Y + ((cellArea.Height - listItem.SmallBitmap.Height) / 2)));
				measuredIndent			= listItem.SmallBitmap.Width + indent + 4;
			} else {
				measuredIndent			= 2;
			}
			result						= indent + measuredIndent;
			return result;
		}


		/// <summary>
		/// Chooses between the row-style and icon-style painter using the same view split as
		/// MeasureCommonCell.
		/// </summary>
		public static void DrawCommonCell (
			X11PaintEventArgs paintEventArgs,
			XrwIGridView gridView,
			XrwIGridViewElement item,
			XrwGridViewColumn column,
			bool fallbackToDataAsString,
			double cellInternalXOffset,
			System.Windows.Rect cellArea)
		{
			if ((gridView.View == ViewType.Detail) || gridView.View == ViewType.List) {
				DrawCommonCellDetailsView (paintEventArgs, gridView, item, column, fallbackToDataAsString, cellInternalXOffset, cellArea);
			} else {
				DrawCommonCellIconView (paintEventArgs, gridView, item, column, fallbackToDataAsString, cellArea);
			}
		}

		/// <summary>
		/// Sets the text color by sensitivity, then paints by value type. Bool and ThreeState
		/// values become the on, off or unset picture, vertically centered after
		/// cellInternalXOffset, decided by comparing the value's string with the TrueString,
		/// OnString and OffString constants. Other values are drawn as text to the right of the
		/// offset, and empty text draws nothing.
		/// </summary>
		private static void DrawCommonCellDetailsView (
			X11PaintEventArgs paintEventArgs,
			XrwIGridView gridView,
			XrwIGridViewElement item,
			XrwGridViewColumn column,
			bool fallbackToDataAsString,
			double cellInternalXOffset,
			System.Windows.Rect cellArea)
		{
			if ((paintEventArgs == null) || (gridView == null) || (item == null) || (column == null)) {
				return;
			}
			paintEventArgs.Graphics.NativeSurface.SetForeground (
				paintEventArgs.Graphics.NativeGC, (item.Sensitive) ? gridView.TextColor : gridView.InsensitiveTextColor);
			object value	= null;
			Type type		= null;
			column.TryGetValueAndType (item, fallbackToDataAsString, out value, out type);
			if (type == typeof (bool)) {
				if (value.ToString () == bool.TrueString) {
					gridView.OnBitmap.Draw (paintEventArgs.Graphics.NativeSurface.Drawable,
						paintEventArgs.Graphics.NativeGC,
						(int) (cellArea.X + cellInternalXOffset + 2),
						(int) (cellArea.Y + ((cellArea.Height - gridView.OnBitmap.Height) / 2.0d)));
				} else {
					gridView.OffBitmap.Draw (paintEventArgs.Graphics.NativeSurface.Drawable,
						paintEventArgs.Graphics.NativeGC,
						(int) (cellArea.X + cellInternalXOffset + 2),
						(int) (cellArea.Y + ((cellArea.Height - gridView.OffBitmap.Height) / 2.0d)));
				}
			} else if (type == typeof (ThreeState)) {
				if (value.ToString () == ThreeState.OnString) {
					gridView.OnBitmap.Draw (paintEventArgs.Graphics.NativeSurface.Drawable,
						paintEventArgs.Graphics.NativeGC,
						(int) (cellArea.X + cellInternalXOffset + 2),
						(int) (cellArea.Y + ((cellArea.Height - gridView.OnBitmap.Height) / 2.0d)));
				} else if (value.ToString () == ThreeState.OffString) {
					gridView.OffBitmap.Draw (paintEventArgs.Graphics.NativeSurface.Drawable,
						paintEventArgs.Graphics.NativeGC,
						(int) (cellArea.X + cellInternalXOffset + 2),
						(int) (cellArea.Y + ((cellArea.Height - gridView.OffBitmap.Height) / 2.0d)));
				} else {
					gridView.UnsetBitmap.Draw (paintEventArgs.Graphics.NativeSurface.Drawable,
						paintEventArgs.Graphics.NativeGC,
						(int) (cellArea.X + cellInternalXOffset + 2),
						(int) (cellArea.Y + ((cellArea.Height - gridView.UnsetBitmap.Height) / 2.0d)));
				}
			} else {
				string text			= value == null ? "" : value.ToString ();
				if (!string.IsNullOrEmpty (text)) {
					System.Windows.Rect textArea	= new System.Windows.Rect (cellArea.X + cellInternalXOffset, cellArea.Y, cellArea.Width - cellInternalXOffset, cellArea.Height);
					// Selected sensitive items use the inverse styles so the text stands out on
					// the selection brush, and insensitive items always use the insensitive styles
					// whether selected or not.
					if (item.Selected) {
						if (item.Sensitive) {
							StyleText texter		= new StyleText (text, gridView.InverseStyles, gridView.Surface, false);
							((XrwVisibleRectObj)gridView).DrawTextLineCliped (paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC,
								gridView.InverseStyles, false,
								texter, 0, textArea,
								0, 0.5f, false);
						} else {
							StyleText texter		= new StyleText (text, gridView.InsensitiveStyles, gridView.Surface, false);
							((XrwVisibleRectObj)gridView).DrawTextLineCliped (paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC,
								gridView.InsensitiveStyles, false,
								texter, 0, textArea,
								0, 0.5f, false);
						}
					} else {
						if (item.Sensitive) {
							StyleText texter		= new StyleText (text, gridView.Styles, gridView.Surface, false);
							((XrwVisibleRectObj)gridView).DrawTextLineCliped (paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC,
								gridView.Styles, false,
								texter, 0, textArea,
								0, 0.5f, false);
						} else {
							StyleText texter		= new StyleText (text, gridView.InsensitiveStyles, gridView.Surface, false);
							((XrwVisibleRectObj)gridView).DrawTextLineCliped (paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC,
								gridView.InsensitiveStyles, false,
								texter, 0, textArea,
								0, 0.5f, false);
						}
					}
				}
			}
		}

		/// <summary>
		/// gridView must be an XrwList, because the pictures are drawn through the cast list. The
		/// item's picture for the current view is centered horizontally 2 pixels below the cell
		/// top. Values go into a bottom strip two text lines plus 2 high, where bool and ThreeState
		/// pictures are centered.
		/// </summary>
		private static void DrawCommonCellIconView (
			X11PaintEventArgs paintEventArgs,
			XrwIGridView gridView,
			XrwIGridViewElement item,
			XrwGridViewColumn column,
			bool fallbackToDataAsString,
			System.Windows.Rect cellArea)
		{
			if ((paintEventArgs == null) || (gridView == null) || (item == null) || (column == null)) {
				return;
			}
			XrwList list					= gridView as XrwList;
			ListItem li						= item as ListItem;
			if ((li != null) && (list.View == ViewType.SmallIcon) && (li.SmallBitmap != null)) {
				li.SmallBitmap.Draw (list.Surface.Drawable, list.GC,
					(int)(cellArea.X + (cellArea.Width - li.SmallBitmap.Width) / 2),
					(int)(cellArea.Y + 2));
			}
			if ((li != null) && (list.View == ViewType.LargeIcon) && (li.LargeBitmap != null)) {
				li.LargeBitmap.Draw (list.Surface.Drawable, list.GC,
					(int)(cellArea.X + (cellArea.Width - li.LargeBitmap.Width) / 2),
					(int)(cellArea.Y + 2));
			}
			StyleText texter	= new StyleText ("XXX", gridView.Styles, gridView.Surface, false);
			System.Windows.Size[] dummyCalc	= null;
			System.Windows.Size textDim		= paintEventArgs.Graphics.NativeSurface.TextBoundings (
				paintEventArgs.Graphics.NativeGC,
				gridView.Styles, texter,
				texter.Start, texter.End, ref dummyCalc);
			System.Windows.Rect textArea	= new System.Windows.Rect (
				cellArea.X, cellArea.Bottom - (textDim.Height * 2) - 2, cellArea.Width, (textDim.Height * 2) + 2);
			paintEventArgs.Graphics.NativeSurface.SetForeground (
				paintEventArgs.Graphics.NativeGC, (item.Sensitive) ? gridView.TextColor : gridView.InsensitiveTextColor);
			object value	= null;
			Type type		= null;
			// When the column yields no value, the item's Data string is used instead, or an empty
			// string when there is no data.
			if (!column.TryGetValueAndType (item, fallbackToDataAsString, out value, out type)) {
				value			= (item != null) && (item.Data != null) ? item.Data.ToString () : "";
			}
			if (type == typeof (bool)) {
				if (value.ToString () == bool.TrueString) {
					gridView.OnBitmap.Draw (paintEventArgs.Graphics.NativeSurface.Drawable,
						paintEventArgs.Graphics.NativeGC,
						(int)(textArea.X + (textArea.Width - gridView.OnBitmap.Width) / 2),
						(int)(textArea.Y + (textArea.Height - gridView.OnBitmap.Height) / 2));
				} else {
					gridView.OffBitmap.Draw (paintEventArgs.Graphics.NativeSurface.Drawable,
						paintEventArgs.Graphics.NativeGC,
						(int)(textArea.X + (textArea.Width - gridView.OffBitmap.Width) / 2),
						(int)(textArea.Y + (textArea.Height - gridView.OffBitmap.Height) / 2));
				}
			} else if (type == typeof (ThreeState)) {
				if (value.ToString () == ThreeState.OnString) {
					gridView.OnBitmap.Draw (paintEventArgs.Graphics.NativeSurface.Drawable,
						paintEventArgs.Graphics.NativeGC,
						(int)(textArea.X + (textArea.Width - gridView.OnBitmap.Width) / 2),
						(int)(textArea.Y + (textArea.Height - gridView.OnBitmap.Height) / 2));
				} else if (value.ToString () == ThreeState.OffString) {
					gridView.OffBitmap.Draw (paintEventArgs.Graphics.NativeSurface.Drawable,
						paintEventArgs.Graphics.NativeGC,
						(int)(textArea.X + (textArea.Width - gridView.OffBitmap.Width) / 2),
						(int)(textArea.Y + (textArea.Height - gridView.OffBitmap.Height) / 2));
				} else {
					gridView.UnsetBitmap.Draw (paintEventArgs.Graphics.NativeSurface.Drawable,
						paintEventArgs.Graphics.NativeGC,
						(int)(textArea.X + (textArea.Width - gridView.UnsetBitmap.Width) / 2),
						(int)(textArea.Y + (textArea.Height - gridView.UnsetBitmap.Height) / 2));
				}
			} else {
				string text	= value == null ? "" : value.ToString ();
				if (!string.IsNullOrEmpty (text)) {
					if (item.Selected) {
						if (item.Sensitive) {
							StyleText texter2		= new StyleText (text, gridView.InverseStyles, gridView.Surface, false);
							((XrwVisibleRectObj)gridView).DrawTextLineCliped (paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC,
								gridView.InverseStyles, false,
								texter2, 0, textArea,
								0, 0.5f, false);
						} else {
							StyleText texter2		= new StyleText (text, gridView.InsensitiveStyles, gridView.Surface, false);
							((XrwVisibleRectObj)gridView).DrawTextLineCliped (paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC,
								gridView.InsensitiveStyles, false,
								texter2, 0, textArea,
								0, 0.5f, false);
						}
					} else {
						if (item.Sensitive) {
							StyleText texter2		= new StyleText (text, gridView.Styles, gridView.Surface, false);
							((XrwVisibleRectObj)gridView).DrawTextLineCliped (paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC,
								gridView.Styles, false,
								texter2, 0, textArea,
								0, 0.5f, false);
						} else {
							StyleText texter2		= new StyleText (text, gridView.InsensitiveStyles, gridView.Surface, false);
							((XrwVisibleRectObj)gridView).DrawTextLineCliped (paintEventArgs.Graphics.NativeSurface, paintEventArgs.Graphics.NativeGC,
								gridView.InsensitiveStyles, false,
								texter2, 0, textArea,
								0, 0.5f, false);
						}
					}
				}
			}
		}
		#endregion

		#region supplementary classes
		public partial class ListItem : IDisposable, XrwIGridViewElement
		{
			/// <summary>
			/// Resets every field, then validates the pictures before storing anything, so a bad
			/// size throws ArgumentException and leaves nothing stored. The large picture must be
			/// 32x32 and the small one IMAGE_SIZE square. A new item is sensitive, full-row,
			/// unselected, unfocused and not editable, and its shared flags decide whether it
			/// disposes its pictures.
			/// </summary>
			public ListItem (
				object data,
				X11.X11IPicture largeBitmap,
				bool largeBitmapShared,
				X11.X11IPicture smallBitmap,
				bool smallBitmapShared)
			{
				this._largeBitmap	= null;
				this._largeBitmapShared	= false;
				this._smallBitmap	= null;
				this._smallBitmapShared	= false;
				this._sensitive		= true;
				this._fullRowSelect	= true;
				this._selected		= false;
				this._focused		= false;
				this._editable		= false;
				this._disposed		= false;
				if (largeBitmap != null) {
					if (largeBitmap.Width != 32 || largeBitmap.Height != 32) {
						throw new ArgumentException ("The large bitmap must be of size " + 32 + "x" + 32 + ".");
					}
				}
				if (smallBitmap != null) {
					if (smallBitmap.Width != IMAGE_SIZE || smallBitmap.Height != IMAGE_SIZE) {
						throw new ArgumentException ("The small bitmap must be of size " + IMAGE_SIZE + "x" + IMAGE_SIZE + ".");
					}
				}
				this._data			= data;
				this._largeBitmap	= largeBitmap;
				this._largeBitmapShared	= largeBitmapShared;
				this._smallBitmap	= smallBitmap;
				this._smallBitmapShared	= smallBitmapShared;
			}

			public void Dispose ()
			{
				SimpleLog.LogLine (TraceEventType.Verbose, this.GetType ().Name + "::Dispose ()");
				Dispose (true);
				System.GC.SuppressFinalize (this);
			}

			/// <summary>
			/// Pictures not flagged shared are disposed on both paths, including from the finalizer
			/// where disposing is false. The _disposed flag makes repeated calls do nothing.
			/// </summary>
			protected virtual void Dispose (
				bool disposing)
			{
				if (!this._disposed) {
					if (disposing) {
					}
					if ((this._largeBitmap != null) && !this._largeBitmapShared) {
						this._largeBitmap.Dispose ();
						this._largeBitmap = null;
					}
					if ((this._smallBitmap != null) && !this._smallBitmapShared) {
						this._smallBitmap.Dispose ();
						this._smallBitmap = null;
					}
					this._disposed		= true;
				}
			}

			~ListItem ()
			{
				Dispose (false);
			}

			#region properties
			/// <summary>
			/// The list never disposes Data. Text calls ToString on it, so reading Text with null
			/// Data throws NullReferenceException.
			/// </summary>
			[Category ("Common")]
			[Description ("The data representing object. The data provider is responsible for lifetime operations.")]
			[DisplayName ("Data")]
			public object Data {
				get {
					return this._data;
				}
				set {
					this._data				= value;
				}
			}

			[Category ("Common")]
			[Description ("The default display text from the data representing object.")]
			[DisplayName ("Text")]
			public string Text {
				get {
					return this._data.ToString ();
				}
			}

			/// <summary>
			/// Gates ctrl toggling and single selection in the button handler, and selects the
			/// insensitive styles and text color when the item is drawn.
			/// </summary>
			[Category ("Feasibilities")]
			[Description ("The feasibility to get selected.")]
			[DisplayName ("Sensitive")]
			public bool Sensitive {
				get {
					return this._sensitive;
				}
				set {
					this._sensitive	= value;
				}
			}

			[Category ("Feasibilities")]
			[Description ("The feasibility to highlight selection spanning the complete width of the tree view control.")]
			[DisplayName ("FullRowSelect")]
			public bool FullRowSelect {
				get {
					return this._fullRowSelect;
				}
				set {
					this._fullRowSelect	= value;
				}
			}

			/// <summary>
			/// A plain store with no notification. The list's handlers raise EntrySelectionChanged
			/// themselves after changing it.
			/// </summary>
			[Category ("State")]
			[Description ("The selected indicator of the list item.")]
			[DisplayName ("Selected")]
			public bool Selected {
				get {
					return this._selected;
				}
				set {
					this._selected	= value;
				}
			}

			/// <summary>
			/// Set by the motion handler for the hovered item, and chooses the focused-selected
			/// brush when the item is also selected.
			/// </summary>
			[Category ("State")]
			[Description ("The focused indicator of the list item.")]
			[DisplayName ("Focused")]
			public bool Focused {
				get {
					return this._focused;
				}
				set {
					this._focused	= value;
				}
			}

			/// <summary>
			/// Checked before a second click on a selected item opens HandleEditRequest.
			/// </summary>
			[Category ("Feasibilities")]
			[Description ("The feasibility to edit the value.")]
			[DisplayName ("Editable")]
			public bool Editable {
				get {
					return this._editable;
				}
				set {
					this._editable	= value;
				}
			}

			/// <summary>
			/// Always false, so list items never report children.
			/// </summary>
			public bool ProvidesChildren {
				get {
					return false;
				}
			}

			/// <summary>
			/// Only the list's redraw methods set this, through the internal setter, and
			/// FindListItem reads it. Until the item has been drawn once it holds the default
			/// rectangle.
			/// </summary>
			public System.Windows.Rect LastDrawnArea {
				get {
					return this._lastDrawnArea;
				}
				internal set {
					this._lastDrawnArea	= value;
				}
			}

			public X11.X11IPicture LargeBitmap {
				get {
					return this._largeBitmap;
				}
			}

			public bool LargeBitmapShared {
				get {
					return this._largeBitmapShared;
				}
			}

			public X11.X11IPicture SmallBitmap {
				get {
					return this._smallBitmap;
				}
			}

			public bool SmallBitmapShared {
				get {
					return this._smallBitmapShared;
				}
			}
			#endregion
		} // Xrw.List.ListItem
		#endregion
	} // Xrw.List
} // namespace
