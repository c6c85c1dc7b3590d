/*
 * Holds one tab page of a ribbon as a constraint container that accepts only XrwRibbonPanel
 * children; AddChild and InsertChild log an error and drop anything else. The tab keeps a styled
 * label that TabHeaderPreferredSize measures on its surface. CalculateChildLayout places the
 * panels left to right at their preferred widths and full available height. When that is too wide,
 * it steps panel button size policies down from the last panel backwards. When there is spare
 * width, it steps them up from the first panel forwards. After either change it lays the panels
 * out again. MinimumSize and PreferredSize add margin, border and frame to a 16 by 93 base, unless
 * a larger fixed size is set. Redraw only forwards to the panels.
 */
using System;
using System.Collections.Generic;
using X11;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// 
	/// </summary>
	public class XrwRibbonTab : XrwConstraint
	{
		/// <summary>
		/// 
		/// </summary>
		public static XrwRibbonTab NewRibbonTabGadget(XrwRibbon parent, string text)
		{
			System.Drawing.Point assignedPosition = new System.Drawing.Point(0,0);
			System.Drawing.Size assignedSize = new System.Drawing.Size(-1,-1);

			// Passes no window flag and registers no event handlers.
			XrwRibbonTab ribbonTab = new XrwRibbonTab(parent, ref assignedPosition, ref assignedSize, text);

			return ribbonTab;
		}

		#region IDisposable Member
		/// <summary>
		/// 
		/// </summary>
		public override void Dispose()
		{
			SimpleLog.LogLine(System.Diagnostics.TraceEventType.Verbose, GetType().Name + "::Dispose ()");
			DisposeByParent(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// 
		/// </summary>
		protected override void DisposeByParent(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					// objects implementing IDisposable
				} // objects not implementing IDisposable

				// The base always receives true, whatever value of disposing arrived here.
				base.DisposeByParent(true);

				_disposed = true;
			}

		}
		#endregion IDisposable Member

		/// <summary>
		/// 
		/// </summary>
		internal StyleList Styles { 
			get { 
				return _styles; 
			} 
		}

		/// <summary>
		/// 
		/// </summary>
		public StyleText Lines { 
			get { 
				return _label; 
			} 
		}

		/// <summary>
		/// 
		/// </summary>
		public string Label { 
			get { 
				// Flattens the styled lines back into one string.
				return _label.TotalText(); 
			} 
			set { 
				// Replaces the whole StyleText using the current styles and surface, so an object
				// obtained earlier from Lines no longer reflects the label.
				_label = new StyleText(value, _styles, _surface, true); 
				} 
			}

		/// <summary>
		/// Header with is focus state
		/// </summary>
		public bool HeaderFocused { 
			get { 
				return _headerFocused;
			} 
			
			// Only code inside the assembly can change the focus state.
			internal set {
				_headerFocused = value;
			}
		}

		/// <summary>
		/// key selected the group
		/// </summary>
		public virtual bool Selected {
			get {
				return _selected;
			}
			
			internal set {
				this._selected = value;
			}
		}

		#region Convenience
		/// <summary>
		/// 
		/// </summary>
		public override int BorderWidth { 
			get { 
				return _borderStyle.Width; 
			} 
			set { 
				// The value is dropped; the width always comes from _borderStyle.
				SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, GetType().Name + "::BorderWidth setter not available.");
			} 
		}

		/// <summary>
		/// 
		/// </summary>
		public override int FrameWidth { 
			get { 
				return this.AttributeStore.FrameWidth; 
			} 
			set { 
				// The value is dropped; the width always comes from the attribute store.
				SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, GetType().Name + "::FrameWidth setter not available.");
			} 
		}
		#endregion Convenience

		/// <summary>
		/// 
		/// </summary>
		public System.Drawing.Size TabHeaderPreferredSize()
		{
			System.Drawing.Size[] cursorPositions = null;
			// Measures the label from its Start to its End with the tab's graphics context; the
			// per-cursor sizes are discarded.
			return _surface.TextBoundings(_gc, _styles, _label, _label.Start, _label.End, out cursorPositions);
		}

		/// <summary>
		/// 
		/// </summary>
		public override void CalculateChildLayout(System.Drawing.Point assignedPosition, System.Drawing.Size availableSize)
		{
			// The tolerance comes from the parent's HorzSpacing, or 0 when the parent is not an
			// XrwConstraint, while the panels are spaced by this tab's own _horzSpacing.
			int defaultSpacing = (Parent is XrwConstraint) ? (Parent as XrwConstraint).HorzSpacing : 0;

			System.Drawing.Point thisChildsPosition = new System.Drawing.Point(assignedPosition.X, assignedPosition.Y);

			List<ChildData> panelsPreferredSizes = new List<ChildData>();

			int totalWidth = 0;

			for(int i = 0; i < _children.Count; i++)
			{
				XrwRibbonPanel rp = _children[i].Unwrap() as XrwRibbonPanel;

				if(rp != null)
				{
					
					System.Drawing.Size preferredSize = rp.PreferredSize();
					// Size is a struct, so the recorded entry keeps the preferred height even
					// though the height is changed below.
					panelsPreferredSizes.Add(new ChildData(rp, preferredSize));

					preferredSize.Height = availableSize.Height;						

					GeometryManagerAccess.SetAssignedGeometry(rp, thisChildsPosition, preferredSize);

					// totalWidth sums only panel widths; the spacing between panels advances the
					// position but is not counted.
					thisChildsPosition.X += preferredSize.Width + _horzSpacing;
					totalWidth += preferredSize.Width;					
				}
			}


			int reduceSizeBy = 0;
			int increaseSizeBy = 0;
			// reduceSizeBy is still 0, so this tests available < totalWidth + defaultSpacing.
			// Example: panels 120, 100 and 110 give 330, and with spacing 4 an available width of
			// 300 enters the shrink path.
			if(availableSize.Width < totalWidth - reduceSizeBy + defaultSpacing)
			{
				for(int i = _children.Count -1; i >= 0 ; i--)
				{
					// Using the child index for panelsPreferredSizes needs one entry per child,
					// which holds while every child is a panel, as AddChild and InsertChild
					// require.
					XrwRibbonPanel rp = panelsPreferredSizes[i].Widget as XrwRibbonPanel;

					if(rp != null)
					{
						// Works from the last panel backwards. Continuing the example, the third
						// panel dropping from 110 to 80 gives reduceSizeBy 30, and 300 > 300
						// fails. The second dropping from 100 to 70 gives 60, and 300 > 270 stops
						// the loop.
						if(rp.ReduceButtonSizePolicyFromLargeToMedium())
						{
							System.Drawing.Size ps = rp.PreferredSize();

							if(panelsPreferredSizes[i].PreferredSize.Width > ps.Width)
							{
								reduceSizeBy += panelsPreferredSizes[i].PreferredSize.Width - ps.Width;
								// This stop test leaves out defaultSpacing, unlike the entry test.
								if(availableSize.Width > totalWidth - reduceSizeBy)
								{
									break;
								}							
							}
						}
					}
				}

				// Medium-to-small reduction runs only if large-to-medium did not free enough, and
				// it adds to the same reduceSizeBy total.
				if(availableSize.Width < totalWidth - reduceSizeBy + defaultSpacing)
				{
					for(int i = _children.Count -1; i >= 0 ; i--)
					{
						XrwRibbonPanel rp = panelsPreferredSizes[i].Widget as XrwRibbonPanel;

						if(rp != null)
						{
							if(rp.ReduceButtonSizePolicyFromMediumToSmall())
							{
								System.Drawing.Size ps = rp.PreferredSize();

								if(panelsPreferredSizes[i].PreferredSize.Width > ps.Width)
								{
									reduceSizeBy += panelsPreferredSizes[i].PreferredSize.Width - ps.Width;
									if(availableSize.Width > totalWidth - reduceSizeBy)
									{
										break;
									}							
								}
							}
						}
					}
				}
			}
			else if(availableSize.Width > totalWidth + defaultSpacing)
			{
				for(int i = 0; i < _children.Count; i++)
				{
					XrwRibbonPanel rp = panelsPreferredSizes[i].Widget as XrwRibbonPanel;

					if(rp != null)
					{
						// Set when any later panel is at small size; it blocks this panel from
						// growing medium to large but still lets it grow small to medium.
						bool nextChildSmaller = false;
						for(int j = i + 1; j < _children.Count; j++)
						{
							if(panelsPreferredSizes[j].Widget is XrwRibbonPanel)
							{								
								nextChildSmaller |= (panelsPreferredSizes[j].Widget as XrwRibbonPanel).IsButtonSizePolicyReducedToSmall();
								if(nextChildSmaller)
								{
									break;
								}
							}

						}


						if(rp.IncreaseButtonSizePolicyFromSmallToMedium())
						{
							System.Drawing.Size ps = rp.PreferredSize();

							if(panelsPreferredSizes[i].PreferredSize.Width < ps.Width)
							{
								increaseSizeBy += ps.Width - panelsPreferredSizes[i].PreferredSize.Width;
								// If the growth no longer fits, the width is taken back out of
								// increaseSizeBy, the policy is stepped down again, and growing
								// stops.
								if(availableSize.Width < totalWidth + increaseSizeBy + defaultSpacing)
								{
									increaseSizeBy -= ps.Width - panelsPreferredSizes[i].PreferredSize.Width;
									rp.ReduceButtonSizePolicyFromMediumToSmall();
									break;									
								}							
							}
						}
						else if(!nextChildSmaller && rp.IncreaseButtonSizePolicyFromMediumToLarge())
						{
							System.Drawing.Size ps = rp.PreferredSize();

							if(panelsPreferredSizes[i].PreferredSize.Width < ps.Width)
							{
								increaseSizeBy += ps.Width - panelsPreferredSizes[i].PreferredSize.Width;
								if(availableSize.Width < totalWidth + increaseSizeBy + defaultSpacing)
								{
									increaseSizeBy -= ps.Width - panelsPreferredSizes[i].PreferredSize.Width;
									rp.ReduceButtonSizePolicyFromLargeToMedium();
									break;									
								}							
							}
						}
					}
				}
			}
			else // widget is within tolerance range, no childs are resized
			{
				return;
			}

			// The second pass runs only when the accumulated net change is nonzero.
			if(reduceSizeBy != 0 || increaseSizeBy != 0)
			{
				thisChildsPosition = new System.Drawing.Point(assignedPosition.X, assignedPosition.Y);
				for(int i = 0; i < _children.Count; i++)
				{
					XrwRibbonPanel rp = _children[i].Unwrap() as XrwRibbonPanel;

					if(rp != null)
					{	
						System.Drawing.Size preferredSize = rp.PreferredSize();
						// The panel lays out its own children before its new geometry is set, so
						// it uses its position from the first pass.
						rp.CalculateChildLayout(rp.AssignedPosition, preferredSize);
				
						preferredSize.Height = availableSize.Height;						

						GeometryManagerAccess.SetAssignedGeometry(rp, thisChildsPosition, preferredSize);

						thisChildsPosition.X += preferredSize.Width + _horzSpacing;
					}
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public override System.Drawing.Size MinimumSize()
		{
			// Width grows to the widest panel minimum; the height stays at its base value before
			// decoration.
			System.Drawing.Size minimalSize = new System.Drawing.Size(16, 93);

			// in width use maximal
			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				XrwRibbonPanel rp = wrapper.Unwrap() as XrwRibbonPanel;

				if(rp != null)
				{
					System.Drawing.Size preferredSize = rp.MinimumSize();
					minimalSize.Width = Math.Max(minimalSize.Width, preferredSize.Width);
				}
			}
			
			// A fixed width wins only if it exceeds content plus margin, borders and frames, and
			// it then replaces that total. Example: 120 content, margin 4, border 1 and frame 2
			// give 130; fixed 150 gives 150, while fixed 100 gives 130.
			if(_fixedSize.Width > 0
			   && _fixedSize.Width > minimalSize.Width
			   				  + Margin.WidthAsInt
							  + _borderStyle.Width*2
							  + this.AttributeStore.FrameWidth*2)
			{
				minimalSize.Width = _fixedSize.Width;
			}
			else
			{				
				minimalSize.Width += Margin.WidthAsInt
							  + _borderStyle.Width*2
							  + this.AttributeStore.FrameWidth*2;
			}				
							
			// Same rule for the height, starting from 93.
			if(_fixedSize.Height > 0
			   && _fixedSize.Height > minimalSize.Height
			   				  + Margin.HeightAsInt
							  + _borderStyle.Width*2
							  + this.AttributeStore.FrameWidth*2)
			{
				minimalSize.Height = _fixedSize.Height;
			}
			else
			{				
				minimalSize.Height += Margin.HeightAsInt
							   + _borderStyle.Width*2
							   + this.AttributeStore.FrameWidth*2;
			}

			return minimalSize;
		}

		/// <summary>
		/// 
		/// </summary>
		public override System.Drawing.Size PreferredSize()
		{
			System.Drawing.Size preferredSize = new System.Drawing.Size(16, 93);

			foreach (XrwICompositeChildWrapper wrapper in _children)
			{
				XrwRibbonPanel rp = wrapper as XrwRibbonPanel;

				if(rp != null)
				{
					System.Drawing.Size childPreferredSize = rp.PreferredSize();
					preferredSize.Width = Math.Max(preferredSize.Width, childPreferredSize.Width);
				}
			}
			
			// Same fixed-size rule as MinimumSize, applied to the preferred width.
			if(_fixedSize.Width > 0
			   && _fixedSize.Width > preferredSize.Width
			   				  + Margin.WidthAsInt
							  + _borderStyle.Width*2
							  + this.AttributeStore.FrameWidth*2)
			{
				preferredSize.Width = _fixedSize.Width;
			}
			else
			{				
				preferredSize.Width += Margin.WidthAsInt
							  + _borderStyle.Width*2
							  + this.AttributeStore.FrameWidth*2;
			}				
				
						
			if(_fixedSize.Height > 0
			   && _fixedSize.Height > preferredSize.Height
			   				  + Margin.HeightAsInt
							  + _borderStyle.Width*2
							  + this.AttributeStore.FrameWidth*2)
			{
				preferredSize.Height = _fixedSize.Height;
			}
			else
			{				
				preferredSize.Height += Margin.HeightAsInt
							   + _borderStyle.Width*2
							   + this.AttributeStore.FrameWidth*2;
			}				

			return preferredSize;
		}

		/// <summary>
		/// 
		/// </summary>
		override protected void Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			
			// Nothing is drawn until a non-empty size has been assigned.
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
			{
				return ;
			}

			// The tab paints nothing of its own here; each panel is asked to redraw with its own
			// wrapper.
			foreach(XrwICompositeChildWrapper w in this._children)
			{
				XrwRibbonPanel p = w.Unwrap() as XrwRibbonPanel;
				if (p != null)
				{
				   p.InvokeRedraw(p.AsXrwICompositeChildWrapper);
				}
			}
		}

		/// <summary>
		/// establishes a parent/child relation between this widget and the childWrapper
		/// </summary>
		public override void AddChild(XrwICompositeChildWrapper childWrapper) {
			// A null or non-panel child is logged and ignored instead of throwing.
			if (childWrapper == null || !(childWrapper.Unwrap() is XrwRibbonPanel)) // here the object type must be checked
			{

				SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, GetType().Name + "::AddChild expects a XrwRibbonPanel as child.");
				return;
			}
			base.AddChild(childWrapper);
		}

		/// <summary>
		/// establishes a parent/child relation between this widget and the childWrapper
		/// </summary>
		public override void InsertChild(int index, XrwICompositeChildWrapper childWrapper) {
			if (childWrapper == null || !(childWrapper.Unwrap() is XrwRibbonPanel)) // here the object type must be checked
			{
				SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, GetType().Name + "::InsertChild expects a XrwRibbonPanel as child.");
				return;
			}
			base.InsertChild(index, childWrapper);
		}
	} // XrwRibbonTab
} // Xrw
