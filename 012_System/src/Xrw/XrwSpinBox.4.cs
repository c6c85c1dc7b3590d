/*
 * Lays out a row or column whose first two children are the Back and Forth command buttons and
 * whose other children are content that can be scrolled. Each layout pass measures the content. It
 * shows the navigators only when the content does not fit or ForceNavigators is set, and puts Back
 * at the start edge and Forth at the end edge. Content children are then placed from a start index
 * until space runs out. Children outside that range are unrealized, and the navigators' Sensitive
 * flags show whether more content lies before or after. The click handlers move
 * _preferredSpinOffset by one and rerun layout and Redraw with the stored geometry, so the offset
 * and _showNavigators carry state between passes.
 */
using X11;

namespace Xrw
{
	/// <summary>
	/// Keeps the navigator commands at _children indices 0 and 1 and the content from index 2 on;
	/// the overrides here skip or protect those two slots, so code that touches _children directly
	/// must keep that order.
	/// </summary>
	public class XrwSpinBox : XrwBox
	{
		/// <summary>
		/// Horizontal widget factory: position 0,0, size -1,-1 and true as the second constructor
		/// argument; the navigators get ExpandToMaxSiblingHeight, so layout stretches them to the
		/// box's inner height.
		/// </summary>
		public static XrwSpinBox NewHSpinBoxWidget(XrwCore parent)
		{
			TPoint pos = new TPoint(0, 0);
			TSize size = new TSize(-1, -1);
			XrwSpinBox spinBox = new XrwSpinBox(parent, true, ref pos, ref size);
			
			spinBox.Back.ExpandToMaxSiblingHeight = true;
			spinBox.Forth.ExpandToMaxSiblingHeight = true;
			
			return spinBox;
		}
		
		/// <summary>
		/// Vertical widget factory: switches _orientation to VERTICAL after construction and sets
		/// ExpandToMaxSiblingWidth on the navigators, so layout stretches them to the inner width.
		/// </summary>
		public static XrwSpinBox NewVSpinBoxWidget(XrwCore parent)
		{
			TPoint pos = new TPoint(0, 0);
			TSize size = new TSize(-1, -1);
			XrwSpinBox spinBox = new XrwSpinBox(parent, true, ref pos, ref size);
			
			spinBox._orientation = TOrientation.VERTICAL;

			spinBox.Back.ExpandToMaxSiblingWidth = true;
			spinBox.Forth.ExpandToMaxSiblingWidth = true;
			
			return spinBox;
		}
		
		/// <summary>
		/// Same as the horizontal widget factory but passes false as the second constructor
		/// argument.
		/// </summary>
		public static XrwSpinBox NewHSpinBoxGadget(XrwCore parent)
		{
			TPoint pos = new TPoint(0, 0);
			TSize size = new TSize(-1, -1);
			XrwSpinBox spinBox = new XrwSpinBox(parent, false, ref pos, ref size);
			
			spinBox.Back.ExpandToMaxSiblingHeight = true;
			spinBox.Forth.ExpandToMaxSiblingHeight = true;
			
			return spinBox;
		}
		
		/// <summary>
		/// Same as the vertical widget factory but passes false as the second constructor argument.
		/// </summary>
		public static XrwSpinBox NewVSpinBoxGadget(XrwCore parent)
		{
			TPoint pos = new TPoint(0, 0);
			TSize size = new TSize(-1, -1);
			XrwSpinBox spinBox = new XrwSpinBox(parent, false, ref pos,ref size);
			
			spinBox._orientation = TOrientation.VERTICAL;

			spinBox.Back.ExpandToMaxSiblingWidth = true;
			spinBox.Forth.ExpandToMaxSiblingWidth = true;
			
			return spinBox;
		}
		
		/// <summary>
		/// Slot 0 cast to XrwCommand; null when the list is empty or that child is not an
		/// XrwCommand.
		/// </summary>
		public XrwCommand Back
		{
			get { return _children.Count > 0 ? _children[0] as XrwCommand : null; }
		}

		/// <summary>
		/// Slot 1 cast to XrwCommand; null when fewer than two children exist or that child is not
		/// an XrwCommand.
		/// </summary>
		public XrwCommand Forth
		{
			get { return _children.Count > 1 ? _children[1] as XrwCommand : null; }
		}

		/// <summary>
		/// When true, the next layout pass shows the navigators even if all content fits.
		/// </summary>
		public bool ForceNavigators
		{
			get { return _forceNavigators; }
			set { _forceNavigators = value; }
		}

		/// <summary>
		/// Content-relative index, where 0 is the first child after the navigators; layout uses it
		/// only as an upper bound on the start index it computes.
		/// </summary>
		public int PreferredSpinOffset
		{
			get { return _preferredSpinOffset; }
		}

		/// <summary>
		/// Set by the last layout pass; Realize and Redraw read the backing field to decide whether
		/// the navigators are realized.
		/// </summary>
		public bool ShowNavigators
		{
			get { return _showNavigators; }
		}

		public override System.Collections.ObjectModel.ReadOnlyCollection<XrwCore> Children
		{
			get
			{
				// Builds a new list on each call holding only the content children, so callers
				// never see Back and Forth, and a list already returned does not reflect later
				// additions.
				System.Collections.Generic.List<XrwCore> children = new System.Collections.Generic.List<XrwCore>();
				
				for (int i = 2; i < _children.Count; i++) {
					children.Add(_children[i]);
				}
				
				return children.AsReadOnly();
			}
		}
		
		
		public override void CalculateChildLayout (TPoint assignedPosition, TSize availableSize)
		{
			if (_orientation == TOrientation.HORIZONTAL)
			{
				CalculateChildLayoutHSpinBox(assignedPosition, availableSize);
			}
			else
			{
				CalculateChildLayoutVSpinBox(assignedPosition, availableSize);
			}
		}
		
		/// <summary>
		/// Measures the content, decides on navigators, distributes spare width, then picks the
		/// visible range, places it, unrealizes the rest and updates navigator sensitivity.
		/// </summary>
		private void CalculateChildLayoutHSpinBox (TPoint assignedPosition, TSize availableSize)
		{
			// Pixel-position, an der das erste Child plaziert wird
			TPoint childPosition =
				new TPoint(
					assignedPosition.X + _borderWidth + _frameWidth,
					assignedPosition.Y + _borderWidth + _frameWidth);

			// Working list that pairs each child with its measured preferred size; the passes
			// below adjust these sizes before SetAssignedGeometry applies them.
			System.Collections.Generic.List<XrwComposite.ChildData> children =
				new System.Collections.Generic.List<XrwComposite.ChildData>();
			
			// Meta-Daten der Boxlayout-Children berechnen,
			//    - Anzahl der stretchable Children bestimmen
			//		Falls die Anzahl der stretchable-Children größer Null ist, wird anschließend der
			//		übrige zur Verfügung stehende Platz gleichmäßig proportional unter den
			//		stretchables Children aufgeteilt.
			//    - bevorzugte Größe jedes Childs abfragen und speichern
			//    - max. bevorzugte Breite jedes Childs abfragen und speichern
			//    - gesamte bevorzugte Breite aller Children speichern
			//    - max. bevorzugte Breite zwischen allen Children bestmmen
			int expandableCount = 0;
			// Counts ExpandToAvailableWidth children; it is decremented in the sizing loop, so the
			// last such child can take the remainder.
			int expandedCount = 0;
			int totalPreferredWidth = 0;
			int maxPreferredWidth = 0;
			// Sum of the ExpandToMaxSiblingWidth children's widths; together with expandableCount
			// and maxPreferredWidth it gives the width needed to raise them all to the widest.
			int totalExpandableMaxPreferredWidth = 0;
			int totalExpandablePreferredWidth = 0;
			int totalExpandableMinPreferredWidth = 0;
			// Only content children are measured here; the navigators are measured later, and only
			// if they are shown.
			for (int i = 2; i < _children.Count; i++)
			{
				TSize childPreferredSize = _children[i].PreferredSize();
				
				children.Add(new XrwComposite.ChildData(_children[i], childPreferredSize));
				
				if (_children[i].ExpandToMaxSiblingWidth)
				{
					expandableCount++;
					totalExpandableMaxPreferredWidth += childPreferredSize.Width;
				}
				
				if (_children[i].ExpandToAvailableWidth)
				{
					expandedCount++;
					totalExpandablePreferredWidth += childPreferredSize.Width;
					totalExpandableMinPreferredWidth += childPreferredSize.Width - _children[i].MinimumSize().Width;
				}
							
				totalPreferredWidth += childPreferredSize.Width;
				// Because i starts at 2 this test always holds, so every content child, the first
				// included, adds one _horzSpacing.
				if (i > 0)
					totalPreferredWidth += _horzSpacing;
				
				if (maxPreferredWidth < childPreferredSize.Width)
					maxPreferredWidth = childPreferredSize.Width;
			}
			
			// Example: available width 200 and frame 2 leave 196; a content total of 210 exceeds
			// that, so the navigators are shown.
			if ((availableSize.Width - _frameWidth - _frameWidth < totalPreferredWidth) || _forceNavigators)
			{
				_showNavigators = true;
				
				TSize childPreferredSize = _children[0].PreferredSize();
				// Inserting at 0 and 1 mirrors _children, so from here on indices 0 and 1 of the
				// working list are the navigators; this needs _children to hold both of them.
				children.Insert(0, new XrwComposite.ChildData(_children[0], childPreferredSize));
				
				childPreferredSize = _children[1].PreferredSize();
				children.Insert(1, new XrwComposite.ChildData(_children[1], childPreferredSize));
				
				totalPreferredWidth += _horzSpacing * 2;
			}
			else
			{
				_showNavigators = false;
			}
			
			// verfügbare Weite berechnen. Falls keine Children stretchable sind
			//    und die Container-Box mehr Platz als benötigt zur Verfügung hat,
			//    wird der Gesamt-Gap ermittelt und der Children-Gap auf Null reduziert.
			int widthLeft =
					(availableSize.Width - _frameWidth - _frameWidth <= totalPreferredWidth) ||
					(expandedCount <= 0 && totalExpandableMaxPreferredWidth <= 0)
				? 0 : availableSize.Width - totalPreferredWidth - _frameWidth - _frameWidth;

			// widthLeft is 0 when the content overflows or nothing can stretch, otherwise it is
			// the spare width. gap3 is the part needed to raise the max-sibling children to
			// maxPreferredWidth, capped by widthLeft, and gap2 is the rest. Example: widthLeft
			// 100, max 60, children of 40 and 60 give min(100, 120-100) = 20 and gap2 = 80.
			int gap3 = (int) System.Math.Min((double) widthLeft, (double) maxPreferredWidth * expandableCount - totalExpandableMaxPreferredWidth);
			
			int gap2 = widthLeft - gap3;
			
			// Running remainder of gap2; the last expanding child takes whatever is left, so
			// integer rounding loses no pixels.
			int gap = gap2;
			
			// ggf. am Anfang der Box Abstand lassen
			if (expandedCount == 0 && gap2 > 0)
			{
				// With no ExpandToAvailableWidth child the spare width stays unused, and the start
				// is shifted by gap2 scaled by _childAlign; with 0.5 and gap2 80 the content
				// starts 40 pixels further right.
				childPosition.X += (int) (gap2 * _childAlign);
			}
			// Children ihre jeweilige maximale bevorzugte Breite zuweisen.
			//    Falls ein Child stretchable ist, und noch Platz an der unteren Kante
			//       des Containers verfügbar ist, erhält das Child als Breite
			//       den Rest der sich ergibt, wenn die max. mögliche bevorzugte
			//       Breite von der verfügbaren Breite abgezogen wird.
			//       Die auf diese Weise zugewiesene bevorz. Breite wird vom reservierten
			//       Platz abgezogen.
			foreach (XrwComposite.ChildData childData in children)
			{
				if (childData.Widget.ExpandToMaxSiblingWidth)
				{
					// Each max-sibling child grows by its shortfall to maxPreferredWidth, limited
					// by what is left of gap3, so children earlier in list order are served first.
					int addGap = System.Math.Min(gap3, maxPreferredWidth - childData.PreferredSize.Width);
					childData.PreferredSize.Width += addGap;
					gap3 -= addGap;
				}
				
				if (childData.Widget.ExpandToAvailableWidth)
				{
					if (gap2 > 0 && totalExpandablePreferredWidth > 0)
					{
						int addGap = 0;
						
						// Example: gap2 10 and widths 20 and 10 (total 30); the first gets
						// 10*20/30 = 6, leaving 4, and the second, now with expandedCount 1, takes
						// those 4.
						if (expandedCount == 1)
							addGap = gap;
						else
							addGap = gap2 * childData.PreferredSize.Width / totalExpandablePreferredWidth;
						
						childData.PreferredSize.Width += addGap;
						gap -= addGap;
					}
					
					// The decrement runs even when no gap is handed out, so the count reaches 1
					// exactly at the last expanding child.
					expandedCount--;
				}
				
				// Falls widget.ExpandToAvailableHeight==True oder widget.ExpandToMaxSiblingHeight==True
				//    wird die PreferredHeight bei Bedarf bis auf die MaximumHeight angehoben.
				if (childData.Widget.ExpandToAvailableHeight || childData.Widget.ExpandToMaxSiblingHeight)
				{
					// Stretches the height to the inner height; this is how the navigators from
					// the horizontal factories fill the box.
					if (childData.PreferredSize.Height < availableSize.Height - _frameWidth - _frameWidth)
					{
						childData.PreferredSize.Height = availableSize.Height - _frameWidth - _frameWidth;
					}
				}
				// ist die vorgewünschte Größe größer als die liegt Maximum ...
				if (childData.PreferredSize.Height > availableSize.Height - _frameWidth - _frameWidth)
				{
					// dann wird die vorgewünschte Breite seitens der Container
					//    an die Höhe gekoppelt ...
					childData.PreferredSize.Height = availableSize.Height - _frameWidth - _frameWidth;
				}
			} // foreach
			
			// Walks back from the last child, adding widths and spacing after the navigator
			// widths, and keeps the smallest index whose tail still fits in availableSize.Width;
			// if even the last child does not fit, showStart stays at the last index.
			int showStart = children.Count - 1;
			int widthNeeded = 0;
			if (ShowNavigators)
			{
				widthNeeded += children[0].PreferredSize.Width + _horzSpacing;
				widthNeeded += children[1].PreferredSize.Width + _horzSpacing;
			}
			
			for (int i = children.Count - 1; i >= (ShowNavigators ? 2 : 0); i--)
			{
				widthNeeded += children[i].PreferredSize.Width;
				if (i < children.Count - 1)
					widthNeeded += _horzSpacing;
				
				if (widthNeeded <= (int) availableSize.Width)
				{
					showStart = i;
				}
				else
					break;
			}
			
			// Converts showStart to a content index, caps it by PreferredSpinOffset and converts
			// it back. Example: 5 content children plus navigators (count 7) where the last three
			// fit give 4, then 2; offset 0 leads to list index 2, offset 3 keeps 2 and leads to 4,
			// so scrolling stops once the trailing children fill the box.
			if ((showStart > 0) && ShowNavigators)
				showStart = System.Math.Max(0, showStart - 2);
			
			if (showStart > PreferredSpinOffset)
				showStart = PreferredSpinOffset;
			
			if (ShowNavigators)
				showStart += 2;
			
			// Starts at the full available width; the navigator widths come off first, since they
			// sit at list indices 0 and 1.
			int widthLeft2 = availableSize.Width;
			int showEnd = children.Count;
			for (int i = 0; i < children.Count; i++)
			{
				XrwComposite.ChildData child = children[i];
				
				// Back takes the inner start corner, and content placement moves past it.
				if ((child.Widget == Back) && ShowNavigators)
				{
					TPoint childPos1 = new TPoint(
							assignedPosition.X + _borderWidth + _frameWidth,
							assignedPosition.Y + _borderWidth + _frameWidth
						);
					
					GeometryManagerAccess.SetAssignedGeometry(child.Widget, childPos1, child.PreferredSize);
					
					widthLeft2 -= (child.PreferredSize.Width + _horzSpacing);
					childPosition.X += child.PreferredSize.Width + _horzSpacing;
				}
				else if ((child.Widget == Forth) && ShowNavigators)
				{
					// Forth is aligned so its right edge meets the inner right edge; childPosition
					// is not advanced, because the content runs from the left.
					TPoint childPos1 = new TPoint(
							assignedPosition.X + availableSize.Width - _borderWidth - _frameWidth - child.PreferredSize.Width,
							assignedPosition.Y + _borderWidth + _frameWidth
						);
					
					GeometryManagerAccess.SetAssignedGeometry(child.Widget, childPos1, child.PreferredSize);
					
					widthLeft2 -= (child.PreferredSize.Width + _horzSpacing);
				}
				else if (i >= showStart)
				{
					// Content before showStart gets no geometry. From showStart on, each child is
					// placed while it fits and realized if the box already is; the first child
					// that does not fit becomes showEnd and ends the loop, so later children are
					// not placed.
					if (widthLeft2 >= child.PreferredSize.Width)
					{
						GeometryManagerAccess.SetAssignedGeometry(child.Widget, childPosition, child.PreferredSize);
					
						widthLeft2 -= (child.PreferredSize.Width + _horzSpacing);
						childPosition.X += child.PreferredSize.Width + _horzSpacing;
						
						if (IsRealized && !child.Widget.IsRealized)
						{
							child.Widget.Realize();
						}
					}
					else
					{
						showEnd = i;
						break;
					}
				}
				
			} // foreach child
			
			// Content scrolled off before the window is unrealized, so earlier geometry does not
			// leave it visible.
			for (int i = ShowNavigators ? 2 : 0; i < showStart; i++)
			{
				XrwComposite.ChildData child = children[i];
				
				if (child.Widget.IsRealized)
				{
					child.Widget.Unrealize();
				}
			}
			
			// The same for content from showEnd on, which did not fit after the window.
			for (int i = showEnd; i < children.Count; i++)
			{
				XrwComposite.ChildData child = children[i];

				if (child.Widget.IsRealized)
				{
					child.Widget.Unrealize();
				}
			}

			// Back is sensitive only when content is hidden before the window, and Forth only when
			// content is hidden after it; both are set even when the navigators are hidden.
			if (showStart <= (ShowNavigators ? 2 : 0))
			{
				Back.Sensitive = false;
			}
			else
			{
				Back.Sensitive = true;
			}
						
			if (showEnd >= children.Count)
			{
				Forth.Sensitive = false;
			}
			else
			{
				Forth.Sensitive = true;
			}
		}

		/// <summary>
		/// Mirrors the horizontal pass along the height: heights are summed and distributed, widths
		/// are stretched or capped to the inner width, and Back sits at the top and Forth at the
		/// bottom.
		/// </summary>
		private void CalculateChildLayoutVSpinBox (TPoint assignedPosition, TSize availableSize)
		{
			// Pixel-position, an der das erste Child plaziert wird
			TPoint childPosition =
				new TPoint(
					assignedPosition.X + _borderWidth + _frameWidth,
					assignedPosition.Y + _borderWidth + _frameWidth);

			System.Collections.Generic.List<XrwComposite.ChildData> children =
				new System.Collections.Generic.List<XrwComposite.ChildData>();
			
			// Meta-Daten der Boxlayout-Children berechnen,
			//    - Anzahl der stretchable Children bestimmen
			//		Falls die Anzahl der stretchable-Children größer Null ist, wird anschließend der
			//		übrige zur Verfügung stehende Platz gleichmäßig proportional unter den
			//		stretchables Children aufgeteilt.
			//    - bevorzugte Größe jedes Childs abfragen und speichern
			//    - max. bevorzugte Höhe jedes Childs abfragen und speichern
			//    - gesamte bevorzugte Höhe aller Children speichern
			//    - max. bevorzugte Höhe zwischen allen Children bestmmen
			int expandableCount = 0;
			int expandedCount = 0;
			int totalPreferredHeight = 0;
			int maxPreferredHeight = 0;
			int totalExpandableMaxPreferredHeight = 0;
			int totalExpandablePreferredHeight = 0;
			int totalExpandableMinPreferredHeight = 0;
			for (int i = 2; i < _children.Count; i++)
			{
				TSize childPreferredSize = _children[i].PreferredSize();
				children.Add(new XrwComposite.ChildData(_children[i], childPreferredSize));
				
				if (_children[i].ExpandToMaxSiblingHeight)
				{
					expandableCount++;
					totalExpandableMaxPreferredHeight += childPreferredSize.Height;
				}
				
				if (_children[i].ExpandToAvailableHeight)
				{
					expandedCount++;
					totalExpandablePreferredHeight += childPreferredSize.Height;
					totalExpandableMinPreferredHeight += childPreferredSize.Height - _children[i].MinimumSize().Height;
				}
							
				totalPreferredHeight += childPreferredSize.Height;
				// As in the horizontal pass, i is at least 2, so each content child adds one
				// _vertSpacing.
				if (i > 0)
					totalPreferredHeight += _vertSpacing;
				
				if (maxPreferredHeight < childPreferredSize.Height)
					maxPreferredHeight = childPreferredSize.Height;
			}
			
			// Navigators appear when the content height exceeds the height inside both frames, or
			// when forced.
			if ((availableSize.Height - _frameWidth - _frameWidth < totalPreferredHeight) || _forceNavigators)
			{
				_showNavigators = true;
				
				TSize childPreferredSize = _children[0].PreferredSize();
				children.Insert(0, new XrwComposite.ChildData(_children[0], childPreferredSize));
				
				childPreferredSize = _children[1].PreferredSize();
				children.Insert(1, new XrwComposite.ChildData(_children[1], childPreferredSize));
				
				totalPreferredHeight += _vertSpacing * 2;
			}
			else
			{
				_showNavigators = false;
			}
			
			// verfügbare Höhe berechnen. Falls keine Children stretchable sind
			//    und die Container-Box mehr Platz als benötigt zur Verfügung hat,
			//    wird der Gesamt-Gap ermittelt und der Children-Gap auf Null reduziert.
			int heightLeft =
					(availableSize.Height - _frameWidth - _frameWidth <= totalPreferredHeight) ||
					(expandedCount <= 0 && totalExpandableMaxPreferredHeight <= 0)
				? 0 : availableSize.Height - _frameWidth - _frameWidth - totalPreferredHeight;

			// Example: heightLeft 50, maxPreferredHeight 30, two max-sibling children of 20 and 30
			// give gap3 = min(50, 10) = 10 and gap2 = 40.
			int gap3 = (int) System.Math.Min((double) heightLeft, (double) maxPreferredHeight * expandableCount - totalExpandableMaxPreferredHeight);
			
			int gap2 = heightLeft - gap3;
			
			int gap = gap2;
			
			// ggf. am Anfang der Box Abstand lassen
			if (expandedCount == 0 && gap2 > 0)
			{
				childPosition.Y += (int) (gap2 * _childAlign);
			}
			// Children ihre jeweilige maximale bevorzugte Höhe zuweisen.
			//    Falls ein Child stretchable ist, und noch Platz an der unteren Kante
			//       des Containers verfügbar ist, erhält das Child als Höhe
			//       den Rest der sich ergibt, wenn die max. mögliche bevorzugte
			//       Höhe von der verfügbaren Höhe abgezogen wird.
			//       Die auf diese Weise zugewiesene bevorz. Höhe wird vom reservierten
			//       Platz abgezogen.
			foreach (XrwComposite.ChildData childData in children)
			{
				if (childData.Widget.ExpandToMaxSiblingHeight)
				{
					int addGap = System.Math.Min(gap3, maxPreferredHeight - childData.PreferredSize.Height);
					childData.PreferredSize.Height += addGap;
					gap3 -= addGap;
				}
				
				if (childData.Widget.ExpandToAvailableHeight)
				{
					if (gap2 > 0 && totalExpandablePreferredHeight > 0)
					{
						int addGap = 0;
						
						if (expandedCount == 1)
							addGap = gap;
						else
							addGap = gap2 * childData.PreferredSize.Height / totalExpandablePreferredHeight;
						
						childData.PreferredSize.Height += addGap;
						gap -= addGap;
					}
					
					expandedCount--;
				}
				
				// Falls widget.ExpandToAvailableWidth==True oder widget.ExpandToMaxSiblingWidth==True
				//    wird die PreferredWidth bei Bedarf bis auf die MaximumWidth angehoben.
				if (childData.Widget.ExpandToAvailableWidth || childData.Widget.ExpandToMaxSiblingWidth)
				{
					// Widens the child to the inner width; this is how the navigators from the
					// vertical factories fill the box.
					if (childData.PreferredSize.Width < availableSize.Width - _frameWidth - _frameWidth)
					{
						childData.PreferredSize.Width = availableSize.Width - _frameWidth - _frameWidth;
					}
				}
				// ist die vorgewünschte Größe größer als die liegt Maximum ...
				if (childData.PreferredSize.Width > availableSize.Width - _frameWidth - _frameWidth)
				{
					// dann wird die vorgewünschte Breite seitens der Container
					//    an die Breite gekoppelt ...
					childData.PreferredSize.Width = availableSize.Width - _frameWidth - _frameWidth;
				}
			} // foreach
			
			// The start index is found as in the horizontal pass, walking back from the last child
			// while the tail fits in availableSize.Height.
			int showStart = children.Count - 1;
			int heightNeeded = 0;
			if (ShowNavigators)
			{
				heightNeeded += children[0].PreferredSize.Height + _vertSpacing;
				heightNeeded += children[1].PreferredSize.Height + _vertSpacing;
			}
			
			for (int i = children.Count - 1; i >= (ShowNavigators ? 2 : 0); i--)
			{
				heightNeeded += children[i].PreferredSize.Height;
				if (i < children.Count - 1)
					heightNeeded += _vertSpacing;
				
				if (heightNeeded <= (int) availableSize.Height)
				{
					showStart = i;
				}
				else
					break;
			}
			
			// Converts to a content index, caps by PreferredSpinOffset and converts back, as in
			// the horizontal pass.
			if ((showStart > 0) && ShowNavigators)
				showStart = System.Math.Max(0, showStart - 2);
			
			if (showStart > PreferredSpinOffset)
				showStart = PreferredSpinOffset;
			
			if (ShowNavigators)
				showStart += 2;
			
			int heightLeft2 = availableSize.Height;
			int showEnd = children.Count;
			for (int i = 0; i < children.Count; i++)
			{
				XrwComposite.ChildData child = children[i];
				
				if ((child.Widget == Back) && ShowNavigators)
				{
					TPoint childPos1 = new TPoint(
							assignedPosition.X + _borderWidth + _frameWidth,
							assignedPosition.Y + _borderWidth + _frameWidth
						);
					
					GeometryManagerAccess.SetAssignedGeometry(child.Widget, childPos1, child.PreferredSize);
					
					heightLeft2 -= (child.PreferredSize.Height + _vertSpacing);
					childPosition.Y += child.PreferredSize.Height + _vertSpacing;
				}
				else if ((child.Widget == Forth) && ShowNavigators)
				{
					// Forth is aligned so its bottom edge meets the inner bottom edge, and
					// childPosition is not advanced.
					TPoint childPos1 = new TPoint(
							assignedPosition.X + _borderWidth + _frameWidth,
							assignedPosition.Y + availableSize.Height - _borderWidth - _frameWidth - child.PreferredSize.Height
						);
					
					GeometryManagerAccess.SetAssignedGeometry(child.Widget, childPos1, child.PreferredSize);
					
					heightLeft2 -= (child.PreferredSize.Height + _vertSpacing);
				}
				else if (i >= showStart)
				{
					// The first content child that does not fit the remaining height becomes
					// showEnd and stops placement.
					if (heightLeft2 >= child.PreferredSize.Height)
					{
						GeometryManagerAccess.SetAssignedGeometry(child.Widget, childPosition, child.PreferredSize);
					
						heightLeft2 -= (child.PreferredSize.Height + _vertSpacing);
						childPosition.Y += child.PreferredSize.Height + _vertSpacing;
						
						if (IsRealized && !child.Widget.IsRealized)
						{
							child.Widget.Realize();
						}
					}
					else
					{
						showEnd = i;
						break;
					}
				}
				
			} // foreach child
			
			for (int i = ShowNavigators ? 2 : 0; i < showStart; i++)
			{
				XrwComposite.ChildData child = children[i];
				
				if (child.Widget.IsRealized)
				{
					child.Widget.Unrealize();
				}
			}
			
			for (int i = showEnd; i < children.Count; i++)
			{
				XrwComposite.ChildData child = children[i];

				if (child.Widget.IsRealized)
				{
					child.Widget.Unrealize();
				}
			}

			// Sensitivity follows whether content is hidden above (Back) or below (Forth) the
			// window.
			if (showStart <= (ShowNavigators ? 2 : 0))
			{
				Back.Sensitive = false;
			}
			else
			{
				Back.Sensitive = true;
			}
						
			if (showEnd >= children.Count)
			{
				Forth.Sensitive = false;
			}
			else
			{
				Forth.Sensitive = true;
			}
		}		
		
		public override TSize MinimumSize()
		{
			if (_orientation == TOrientation.HORIZONTAL)
			{
				return MinimumSizeHSpinBox();
			}
			else
			{
				return MinimumSizeVSpinBox();
			}
		}
		
		/// <summary>
		/// Example: content minimums 50x20, border 1 and frame 2 give 56x26; with content and
		/// _horzSpacing 2 the width becomes 56+4+32 = 92. Only positive child minimums count.
		/// </summary>
		private TSize MinimumSizeHSpinBox()
		{
			TSize minSize = new TSize(0, 0);
			
			for (int i = 2; i < _children.Count; i++)
			{
				TSize childMinSize = _children[i].MinimumSize();
				if (childMinSize.Width > 0)
					minSize.Width = System.Math.Max(minSize.Width, childMinSize.Width);
				if (childMinSize.Height > 0)
					minSize.Height = System.Math.Max(minSize.Height, childMinSize.Height);
			}
			
			minSize.Add((_borderWidth + _frameWidth) * 2, (_borderWidth + _frameWidth) * 2);

			// The extra width is added only when at least one content child exists.
			if (_children.Count > 2)
				minSize.Width += (_horzSpacing * 2) + 32;
			
			// A positive fixed width above the minimum replaces it, with both borders added.
			if ((_fixedSize.Width > 0) && (_fixedSize.Width > minSize.Width))
			{
				minSize.Width = _fixedSize.Width + _borderWidth * 2;
			}
			
			if ((_fixedSize.Height > 0) && (_fixedSize.Height > minSize.Height))
			{
				minSize.Height = _fixedSize.Height + _borderWidth * 2;
			}

			// Both dimensions are floored at 16, also for an empty box.
			if (minSize.Width < 16)
				minSize.Width = 16;
			if (minSize.Height < 16)
				minSize.Height = 16;
			
			return minSize;
		}

		private TSize MinimumSizeVSpinBox()
		{
			TSize minSize = new TSize(0, 0);
			
			for (int i = 2; i < _children.Count; i++)
			{
				TSize childMinSize = _children[i].MinimumSize();
				if (childMinSize.Width > 0)
					minSize.Width = System.Math.Max(minSize.Width, childMinSize.Width);
				if (childMinSize.Height > 0)
					minSize.Height = System.Math.Max(minSize.Height, childMinSize.Height);
			}
			
			minSize.Add((_borderWidth + _frameWidth) * 2, (_borderWidth + _frameWidth) * 2);

			if (_children.Count > 2)
				minSize.Height += (_vertSpacing * 2) + 32;
			
			if ((_fixedSize.Width > 0) && (_fixedSize.Width > minSize.Width))
			{
				minSize.Width = _fixedSize.Width + _borderWidth * 2;
			}
			
			if ((_fixedSize.Height > 0) && (_fixedSize.Height > minSize.Height))
			{
				minSize.Height = _fixedSize.Height + _borderWidth * 2;
			}

			if (minSize.Width < 16)
				minSize.Width = 16;
			if (minSize.Height < 16)
				minSize.Height = 16;
			
			return minSize;
		}		
		
		
		public override TSize PreferredSize()
		{
			if (_orientation == TOrientation.HORIZONTAL)
			{
				return PreferredSizeHSpinBox();
			}
			else
			{
				return PreferredSizeVSpinBox();
			}
		}
		
		/// <summary>
		/// Sums the content widths, each plus one spacing, and takes the tallest height; the
		/// navigator widths are not included. The result is raised to MinimumSizeHSpinBox, and a
		/// positive fixed size wins when it is at least the minimum, otherwise the minimum does.
		/// </summary>
		private TSize PreferredSizeHSpinBox()
		{
			TSize preferredSize = new TSize(0, 0);
			
			for (int i = 2; i < _children.Count; i++)
			{
				TSize childPreferredSize = _children[i].PreferredSize();
				
				if (childPreferredSize.Width > 0)
					preferredSize.Width += childPreferredSize.Width;
				
				if (childPreferredSize.Height > 0)
					preferredSize.Height = System.Math.Max(preferredSize.Height, childPreferredSize.Height);
				
				if (i > 0)
					preferredSize.Width += _horzSpacing;
			}

			preferredSize.Add((_borderWidth + _frameWidth) * 2, (_borderWidth + _frameWidth) * 2);
			
			TSize minSize = MinimumSizeHSpinBox();
			preferredSize.Width = System.Math.Max(preferredSize.Width, minSize.Width);
			preferredSize.Height = System.Math.Max(preferredSize.Height, minSize.Height);
			
			if ((_fixedSize.Width > 0) && (_fixedSize.Width >= minSize.Width))
			{
				preferredSize.Width = _fixedSize.Width;
			}
			else if (_fixedSize.Width > 0)
			{
				preferredSize.Width = minSize.Width;
			}
			
			if ((_fixedSize.Height > 0) && (_fixedSize.Height >= minSize.Height))
			{
				preferredSize.Height = _fixedSize.Height;
			}
			else if (_fixedSize.Height > 0)
			{
				preferredSize.Height = minSize.Height;
			}
		
			return preferredSize;
		}

		/// <summary>
		/// Vertical counterpart: sums heights with spacing and takes the widest width, then applies
		/// the same minimum and fixed-size rules.
		/// </summary>
		private TSize PreferredSizeVSpinBox()
		{
			TSize preferredSize = new TSize(0, 0);
			
			for (int i = 2; i < _children.Count; i++)
			{
				TSize childPreferredSize = _children[i].PreferredSize();
				
				if (childPreferredSize.Width > 0)
					preferredSize.Width = System.Math.Max(preferredSize.Width, childPreferredSize.Width);
				
				if (childPreferredSize.Height > 0)
					preferredSize.Height += childPreferredSize.Height;
				
				if (i > 0)
					preferredSize.Height += _vertSpacing;
			}

			preferredSize.Add((_borderWidth + _frameWidth) * 2, (_borderWidth + _frameWidth) * 2);
			
			TSize minSize = MinimumSizeVSpinBox();
			preferredSize.Width = System.Math.Max(preferredSize.Width, minSize.Width);
			preferredSize.Height = System.Math.Max(preferredSize.Height, minSize.Height);
			
			if ((_fixedSize.Width > 0) && (_fixedSize.Width >= minSize.Width))
			{
				preferredSize.Width = _fixedSize.Width;
			}
			else if (_fixedSize.Width > 0)
			{
				preferredSize.Width = minSize.Width;
			}
			
			if ((_fixedSize.Height > 0) && (_fixedSize.Height >= minSize.Height))
			{
				preferredSize.Height = _fixedSize.Height;
			}
			else if (_fixedSize.Height > 0)
			{
				preferredSize.Height = minSize.Height;
			}
		
			return preferredSize;
		}		
		
		/// <summary>
		/// Navigators are realized only if the last layout showed them. Every content child is
		/// realized here; the next layout pass unrealizes those outside the visible range.
		/// </summary>
		public override void Realize()
		{
			if (_realized)
				return;
			
			base.Realize ();

			if (_showNavigators)
				Back.Realize();

			if (_showNavigators)
				Forth.Realize();
			
			for (int i = 2; i < _children.Count; i++)
			{
				_children[i].Realize();
			}
		}

		/// <summary>
		/// A non-null child is appended after the navigators and existing content; no duplicate
		/// check is made before OnChildAdded.
		/// </summary>
		public override void AddChild (XrwCore child)
		{
			if (child == null)
				return;
			
			_children.Add(child);
			child._parent = this;
			
			OnChildAdded(child);
		}

		/// <summary>
		/// Reports false for the navigators, so callers treat them as internal.
		/// </summary>
		public override bool HasChild (XrwCore child)
		{
			if (child == Back)
				return false;
			if (child == Forth)
				return false;
			
			return _children.Contains(child);
		}
		
		/// <summary>
		/// Indices are content-relative: 0 becomes 2, just after the navigators, a negative index
		/// appends, and an index past the end is clamped to the end.
		/// </summary>
		public override void InsertChild (int index, XrwCore child)
		{
			if (child == null)
				return;
			
			if (index < 0)
				index = _children.Count;
			else
				index += 2; // navigators must not be moved
			
			if (index > _children.Count)
				index = _children.Count;
			
			_children.Insert(index, child);
			child._parent = this;
			
			OnChildAdded(child);
		}
		
		/// <summary>
		/// Refuses the navigators with a console message. Otherwise the child is removed, its
		/// _parent is cleared and OnChildRemoved fires; these last two steps run even if the child
		/// was not in the list.
		/// </summary>
		public override void RemoveChild (XrwCore child)
		{
			if (child == null)
				return;

			if (child == Back)
			{
				System.Console.WriteLine("ERROR: XrwSpinBox::RemoveChild (); Parameter 'child' must not be Back button!");
				return;
			}
			else if (child == Forth)
			{
				System.Console.WriteLine("ERROR: XrwSpinBox::RemoveChild (); Parameter 'child' must not be Forth button!");
				return;
			}
			
			_children.Remove(child);
			child._parent = null;
		
			OnChildRemoved(child);
		}
		
		/// <summary>
		/// Brings the navigators' realized state in line with _showNavigators, then redraws them
		/// and the content children that lack their own window.
		/// </summary>
		protected override void Redraw ()
		{
			if (!_realized)
				return;
			
			base.Redraw ();
			
			if (_showNavigators)
			{
				if (!Back.IsRealized)
					Back.Realize();
				Back.InvokeRedraw();
			}
			else
			{
				if (Back.IsRealized)
					Back.Unrealize();
			}

			if (_showNavigators)
			{
				if (!Forth.IsRealized)
					Forth.Realize();
				Forth.InvokeRedraw();
			}
			else
			{
				if (Forth.IsRealized)
					Forth.Unrealize();
			}
			
			for (int i = 2; i < _children.Count; i++)
			{
				if (_children[i].HasOwnWindow == false)
					_children[i].InvokeRedraw();
			}
		}

		/// <summary>
		/// Upper bound: the last content index, count-3 with navigators and count-1 without; with 5
		/// content children plus navigators that is 4. At or past the bound the offset is clamped
		/// and no relayout runs. Otherwise the offset is incremented and layout reruns with the
		/// stored position and size.
		/// </summary>
		void HandleForthButtonClickedDefault (XrwRectObj source)
		{
			if (_preferredSpinOffset >= (_showNavigators ? _children.Count - 3 : _children.Count - 1))
			{
				_preferredSpinOffset = (_showNavigators ? _children.Count - 3 : _children.Count - 1);
				return;
			}
			
			_preferredSpinOffset++;
			
			this.CalculateChildLayout(_assignedPosition, _assignedSize);
			this.Redraw();
		}
		
		/// <summary>
		/// Floors the offset at 0 without a relayout; otherwise it decrements the offset and reruns
		/// layout and Redraw.
		/// </summary>
		void HandleBackButtonClickedDefault (XrwRectObj source)
		{
			if (_preferredSpinOffset <= 0)
			{
				_preferredSpinOffset = 0;
				return;
			}
			
			_preferredSpinOffset--;
			
			this.CalculateChildLayout(_assignedPosition, _assignedSize);
			this.Redraw();
		}
	}
}
