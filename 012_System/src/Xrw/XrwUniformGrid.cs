/*
 * Arranges child widgets in a grid of equal cells. CalculateChildLayout finds the largest child's
 * preferred size, counting each child's ChildConstraints margins, and derives column and row
 * counts unless fixed counts were set through ColumnCount or RowCount. It then splits the
 * available area into equal cells and gives realizable children a position and size in row-major
 * order until the rows are filled. MinimumSize and PreferredSize instead run CalculateSize on the
 * children's minimum or preferred sizes against a 1000 by 700 area. The fixed counts written by
 * the setters are read only when layout or sizing runs, and the getters report counts refreshed
 * only by CalculateChildLayout.
 */
using System;
using System.Windows;
using System.Windows.Media;


using X11;

namespace Xrw
{
	public partial class XrwUniformGrid : XrwConstraint
	{
		#region Initialization

		/// <summary>
		/// Protected, so instances come from NewUniformGridGadget, which passes hasOwnWindow false;
		/// the colour and expand setup runs after the base constructor has finished.
		/// </summary>
		protected XrwUniformGrid(XrwCore parent, bool hasOwnWindow,
			ref Point assignedPosition, ref Size assignedSize) : 
			base(parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			InitializeUniformGridRessources();
		}

		private void InitializeUniformGridRessources()
		{
			//The constraint widget can grow. Otherwise if the window grows 
			//there is a layout problem on the right border.
			_expandToAvailableWidth = true;
			_expandToAvailableHeight = true;

			// Background and border colours come from theme colours through AllocateClosestColor.
			BackgroundBrush = new X11SolidColorBrushInfo(AllocateClosestColor(XrwTheme.StaticBackgroundColorDark));
			_borderStyle.Color = AllocateClosestColor(XrwTheme.OuterBorderColor);

		} //InitializeUniformGridRessources

		#endregion //Initialization


		#region Creation

		/// <summary>
		/// The grid starts at the origin with a -1 by -1 size and with no events hooked, since
		/// RegisterDefaultEvents is empty.
		/// </summary>
		public static XrwUniformGrid NewUniformGridGadget(XrwCore parent)
		{
			Point assignedPosition = new Point(0, 0);
			Size assignedSize = new Size(-1.0, -1.0);

			//Subclasses can return derived types.
			//The caller should know what he is requesting.
			//Derived types can have additional setter methods like 'SetPixmap'.

			//Note: For parameter 'hasOwnWindow' = FALSE.
			//      The constraints widget can't have its own window because otherwise we get a hierarchical window
			//      and events might not be visible to the user (grabbing issue).
			XrwUniformGrid o = new XrwUniformGrid(parent, false, ref assignedPosition, ref assignedSize);

			return o;
		}

		protected static void RegisterDefaultEvents(XrwUniformGrid i)
		{

		}

		/// <summary>
		/// Logs at Warning level, runs the same cleanup path the parent uses, then suppresses
		/// finalization so a finalizer does not run it again.
		/// </summary>
		public override void Dispose()
		{
			SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, 
			                  this.GetType().Name + "::Dispose ()");

			DisposeByParent(true); //Same as Destructor

			GC.SuppressFinalize(this);
		}

		//Called by parent destructor.
		protected override void DisposeByParent(bool disposing)
		{
			// The _disposed guard turns repeated calls into no-ops; the flag is set only after the
			// base cleanup returns, so an exception there leaves it false.
			if (! _disposed)
			{
				if (disposing)
				{
					//Dispose any managed memory
				}

				base.DisposeByParent(true);

				_disposed = true;
			}
		}

		#endregion //Creation



		#region Layout

		/// <summary>
		/// The getter returns the count from the last CalculateChildLayout, not the value just set;
		/// the setter takes effect on the next layout or size query, and a value of 0 or less lets
		/// the count be derived.
		/// </summary>
		public int ColumnCount
		{
			get
			{
				return _currentColumnCount;
			}
			set
			{
				_fixedColumnCount = value;
			}
		}

		/// <summary>
		/// Same split as ColumnCount: the getter returns the last computed row count, and the
		/// setter stores a fixed count that is used only when it is greater than 0.
		/// </summary>
		public int RowCount
		{
			get
			{
				return _currentRowCount;
			}
			set
			{
				_fixedRowCount = value;
			}
		}



		public partial class ChildConstraints
		{
			/// <summary>
			/// The left plus right margins widen a child's measured width and are taken out of its
			/// cell; top plus bottom do the same for height.
			/// </summary>
			public ChildConstraints(int margin)
			{
				LeftMargin = 0;
				RightMargin = 0;
				TopMargin = 0;
				BottomMargin = 0;

				LeftMargin = margin;
				RightMargin = margin;
				TopMargin = margin;
				BottomMargin = margin;
			}

			public ChildConstraints(int leftMargin, int rightMargin, int topMargin, int bottomMargin)
			{
				LeftMargin = 0;
				RightMargin = 0;
				TopMargin = 0;
				BottomMargin = 0;

				LeftMargin = leftMargin;
				RightMargin = rightMargin;
				TopMargin = topMargin;
				BottomMargin = bottomMargin;
			}
		}

		/// <summary>
		/// A null child is ignored; text that int.TryParse rejects, including null, gives margin 0
		/// because TryParse sets its out value to 0 on failure.
		/// </summary>
		public void SetChildConstraints(XrwICompositeChild child, string margin)
		{
			if (child != null)
			{
				int marginInt = 0;
				int.TryParse(margin, out marginInt);
				child.Constraints = new ChildConstraints(marginInt);
			}
		}
		
		/// <summary>
		/// Each side is parsed on its own, so one bad value zeroes only that side: "4", "x", "2",
		/// "2" gives left 4, right 0, top 2, bottom 2.
		/// </summary>
		public void SetChildConstraints(XrwCore child, string leftMargin, string rightMargin, string topMargin, string bottomMargin)
		{
			if (child != null)
			{
				int leftMarginInt = 0;
				int.TryParse(leftMargin, out leftMarginInt);
				int rightMarginInt = 0;
				int.TryParse(rightMargin, out rightMarginInt);
				int topMarginInt = 0;
				int.TryParse(topMargin, out topMarginInt);
				int bottomMarginInt = 0;
				int.TryParse(bottomMargin, out bottomMarginInt);
				child.Constraints = new ChildConstraints(leftMarginInt, rightMarginInt, topMarginInt, bottomMarginInt);
			}
		}


		//Called by realize () and parent's CalculateLayout.
		//
		//assignedPosition is the position assigned by parent window / gadget.
		//assignedPosition is in (global) window coordinates.
		//Term: Gadget size (without its children).
		public override void CalculateChildLayout(Point assignedPosition, Size availableSize)
		{
			// Border width plus frame width on one side; the doubled value covers both sides of an
			// axis.
			double surroundingBorderWidth = _borderStyle.Width + ((XrwObject)this).AttributeStore.FrameWidth;
			double surroundingBorderWidth2 = surroundingBorderWidth + surroundingBorderWidth;

			double preferredWidthOfBiggestChild = 0;
			double preferredHeightOfBiggestChild = 0;

			//Find out preferred size of largest child.
			for (int i = 0; i < _children.Count; i++)
			{
				XrwICompositeChild child = _children[i].Unwrap();

				if (child != null && child.IsRealizable)
				{
					XrwCore childDirect = child.AsRealizable;
					// Children without ChildConstraints are measured and later placed with zero
					// margins.
					ChildConstraints cc = childDirect.Constraints as ChildConstraints;
					if (cc == null) 
					{
						cc = new ChildConstraints(0);
					}
					Size preferredSizeChild = childDirect.PreferredSize(SizeExtension.NanSize()); //No availableSize available.
					preferredSizeChild.Width += cc.LeftMargin + cc.RightMargin;
					preferredSizeChild.Height += cc.TopMargin + cc.BottomMargin;
					// The first child seeds the maxima; if it is not realizable the maxima stay 0
					// and later children raise them through Math.Max.
					if (i == 0)
					{
						preferredWidthOfBiggestChild = preferredSizeChild.Width;
						preferredHeightOfBiggestChild = preferredSizeChild.Height;
					}
					else
					{
						preferredWidthOfBiggestChild = Math.Max(preferredSizeChild.Width, preferredWidthOfBiggestChild);
						preferredHeightOfBiggestChild = Math.Max(preferredSizeChild.Height, preferredHeightOfBiggestChild);
					}
				}
			} //for


			// The counts are reset before the empty check, so a grid with no children reports the
			// fixed counts as its current ones.
			_currentColumnCount = _fixedColumnCount;
			_currentRowCount = _fixedRowCount;

			if (_children.Count == 0)
			{
				return;
			}


			//1st step: Compute number of columns.
			//---------------
			if (_fixedColumnCount > 0) 
			{
				_currentColumnCount = _fixedColumnCount;
			}
			else
			{
				if (preferredWidthOfBiggestChild > availableSize.Width)
				{
					_currentColumnCount = 1;
				}
				else
				{
					// Truncated by the cast: available width 300, spacing 10 and widest 90 give
					// 310 / 100 = 3.1, so 3 columns.
					_currentColumnCount = (int) Math.Max(1, (availableSize.Width + _horzSpacing) / 
					                                        (preferredWidthOfBiggestChild + _horzSpacing));
				}

				// Two children in a wide area therefore get 2 columns, not more.
				if (_currentColumnCount > _children.Count)
				{
					_currentColumnCount = _children.Count;
				}
			}


			//2nd step: Calculate rows.
			//---------------
			if (_fixedRowCount > 0)
			{
				_currentRowCount = _fixedRowCount;
			}
			else
			{
				if (preferredHeightOfBiggestChild > availableSize.Height)
				{
					_currentRowCount = 1;
				}
				else
				{
					// Integer ceiling division: 7 children in 3 columns give 1 + 6/3 = 3 rows, and
					// 6 children give 1 + 5/3 = 2.
					_currentRowCount = 1 + (_children.Count - 1) / _currentColumnCount;
				}

				// Limits rows to the tallest cells that fit: with height 200 and tallest 50, 1 +
				// 199/50 = 4.98, so 3 rows stay 3 but 6 rows become 4 after the cast truncates.
				_currentRowCount = (int)Math.Min(_currentRowCount,
					1 + (availableSize.Height - 1) /
					preferredHeightOfBiggestChild);
			}


			int nextColumn = 0;
			int nextRow = 0;

			// Cells share the space left after gaps, the grid's Margin and both borders: width
			// 300, 3 columns, spacing 10, margin 0, border 2 gives (300 - 20 - 0 - 4) / 3 = 92.
			Size idealSizeOfChildren = new Size(
				((availableSize.Width - (_currentColumnCount - 1) * _horzSpacing - Margin.Width - surroundingBorderWidth2) /
				 _currentColumnCount),
				((availableSize.Height - (_currentRowCount - 1) * _vertSpacing - Margin.Height - surroundingBorderWidth2) /
				 _currentRowCount)
			);
			// A fixed size replaces the computed cell size on that axis, whatever space is
			// available.
			if (IsFixedWidth)
			{
				idealSizeOfChildren.Width = _fixedSize.Width;
			}
			if (IsFixedHeight)
			{
				idealSizeOfChildren.Height = _fixedSize.Height;
			}

			//Process child list.
			for (int i = 0; i < _children.Count; i++)
			{
				// Column and row offsets step by cell plus spacing from the inner edge: with cell
				// 92 and spacing 10, the third column starts 204 in.
				Point assignedPositionChild = new Point(
					assignedPosition.X + nextColumn * (idealSizeOfChildren.Width + _horzSpacing) + 
					Margin.Left + 
					surroundingBorderWidth,
					assignedPosition.Y + nextRow * (idealSizeOfChildren.Height + _vertSpacing) + 
					Margin.Top + 
					surroundingBorderWidth
				);

				XrwICompositeChild child = _children[i].Unwrap();

				if (child != null && child.IsRealizable)
				{
					XrwCore childDirect = child.AsRealizable;
					ChildConstraints cc = childDirect.Constraints as ChildConstraints;
					if (cc == null) 
					{
						cc = new ChildConstraints(0);
					}
					// The child's own margins come out of its cell: it is shifted by left and top
					// and shrunk by both margins on each axis.
					assignedPositionChild.X += cc.LeftMargin;
					assignedPositionChild.Y += cc.TopMargin;
					
					Size idealSizeOfChild = idealSizeOfChildren;
					idealSizeOfChild.Width -= cc.LeftMargin + cc.RightMargin;
					idealSizeOfChild.Height -= cc.TopMargin + cc.BottomMargin;

					GeometryManagerAccess.SetAssignedGeometry(childDirect, 
					                                          assignedPositionChild,
					                                          idealSizeOfChild);
				}


				// The cursor advances for unrealizable entries too, so they still take up a cell.
				nextColumn++;
				if (nextColumn >= _currentColumnCount)
				{
					nextColumn = 0;
					nextRow++;
				}

				// Children beyond columns times rows get no geometry in this pass.
				if (nextRow >= _currentRowCount)
				{
					break;
				}
			} //for
		}


		/// <summary>
		/// Measures children by their minimum sizes against a 1000 by 700 area, then adds the
		/// grid's Margin and both borders unless a fixed size is larger than that sum, in which
		/// case the fixed size is used.
		/// </summary>
		public override Size MinimumSize() 
		{
			double surroundingBorderWidth = _borderStyle.Width + ((XrwObject)this).AttributeStore.FrameWidth; 
			double surroundingBorderWidth2 = surroundingBorderWidth + surroundingBorderWidth;

			Size returnSize;

			Size tempSize = CalculateSize(false, new Size(1000, 700));

			if (_fixedSize.Width > 0 && _fixedSize.Width > tempSize.Width + Margin.Width + surroundingBorderWidth2)
			{
				tempSize.Width = _fixedSize.Width;
			}
			else
			{
				tempSize.Width += Margin.Width + surroundingBorderWidth2;
			}
			if (_fixedSize.Height > 0 && _fixedSize.Height > tempSize.Height + Margin.Height + surroundingBorderWidth2)
			{
				tempSize.Height = _fixedSize.Height;
			}
			else
			{
				tempSize.Height += Margin.Height + surroundingBorderWidth2;
			}

			// Both axes are then raised to at least 16.
			returnSize = tempSize;

			//WORKAROUND
			if (returnSize.Width < 16)
			{
				returnSize.Width = 16;
			}
			if (returnSize.Height < 16)
			{
				returnSize.Height = 16;
			}

			return returnSize;
		}


		/// <summary>
		/// Ignores availableSize: uses the children's preferred sizes against 1000 by 700, adds
		/// Margin and both borders, and never returns less than MinimumSize on either axis.
		/// </summary>
		public override Size PreferredSize(Size availableSize)
		{
			//Layout manager have already found out widths for our rectObjs.
			//so we need to calculate our prefered size.

			double surroundingBorderWidth = _borderStyle.Width + ((XrwObject)this).AttributeStore.FrameWidth;
			double surroundingBorderWidth2 = surroundingBorderWidth + surroundingBorderWidth;

			Size returnSize;

			returnSize = CalculateSize(true, new Size(1000, 700));
			returnSize.Add(Margin.Width + surroundingBorderWidth2,
			               Margin.Height + surroundingBorderWidth2);

			Size mSize = MinimumSize();
			returnSize.Width = Math.Max(returnSize.Width, mSize.Width);
			returnSize.Height = Math.Max(returnSize.Height, mSize.Height);

			return returnSize;
		}

		/// <summary>
		/// Uses the largest child size, preferred or minimum as the flag selects, with a column and
		/// row count that may be fractional. The result already includes Margin, border and frame
		/// on both sides. With no children both counts stay 0, so each axis falls to 16 plus those
		/// extras.
		/// </summary>
		private Size CalculateSize(bool preferredSize, Size availableSize)
		{
			double maxPreferredWidth = 0;
			double maxPreferredHeight = 0;

			//Determine maximum preferred width and height
			for (int i = 0; i < _children.Count; i++)
			{
				XrwICompositeChild child = _children[i].Unwrap();
				if (child != null && child.IsRealizable)
				{
					XrwCore childDirect = child.AsRealizable;
					Size sizeOfChild;
					if (preferredSize)
					{
						sizeOfChild = childDirect.PreferredSize(SizeExtension.NanSize());
					}
					else
					{
						sizeOfChild = childDirect.MinimumSize();
					}

					if (i == 0)
					{
						maxPreferredWidth = sizeOfChild.Width;
						maxPreferredHeight = sizeOfChild.Height;
					}
					else
					{
						maxPreferredWidth = Math.Max(sizeOfChild.Width, maxPreferredWidth);
						maxPreferredHeight = Math.Max(sizeOfChild.Height, maxPreferredHeight);
					}
				}
			} //for

			double calculatedCols = 0;
			double calculatedRows = 0;
			
			//Calculate number of columns
			if (_fixedColumnCount > 0)
			{//Calculate based on user defined columns
				calculatedCols = _fixedColumnCount;
			}
			else if (_fixedRowCount > 0)
			{//Calculate based on user defined rows
				// Integer ceiling division: 7 children with 3 fixed rows give 1 + 6/3 = 3 columns.
				calculatedCols = 1 + (_children.Count - 1) / _fixedRowCount;
			}
			else if (maxPreferredWidth >= availableSize.Width)
			{//Optimize for width
				calculatedCols = 1;
			}
			else if (_children.Count == 1)
			{//Cannot calculate, keep defaults
				calculatedCols = 1;
			}
			else if (_children.Count > 1)
			{//Calculate two or more child grid
				// Not truncated, so the count can be fractional: width 1000, spacing 10 and widest
				// 90 give 1010 / 100 = 10.1.
				calculatedCols = Math.Max(1, 
					(availableSize.Width + _horzSpacing) / 
					(maxPreferredWidth + _horzSpacing));
			}


			//Calculate number of rows
			if (_fixedRowCount > 0)
			{//Calculate based on user defined rows
				calculatedRows = _fixedRowCount;
			}
			else if (maxPreferredHeight > availableSize.Height)
			{
				//Needs minimal Max preferred Height
				calculatedRows = 1;
			}
			else if (_children.Count == 1)
			{//Cannot calculate, keep defaults
				calculatedRows = 1;
			}
			else if (_children.Count > 1)
			{//Calculate two or more child grid


				// calculatedCols is a double, so this divides in floating point: 5 children in 2
				// columns give 1 + 4/2 = 3, but in 10.1 columns about 1.4.
				calculatedRows = 1 + (_children.Count - 1) / calculatedCols;
				double idealHeight = maxPreferredHeight * calculatedRows;

				// If full-height rows overflow, the count drops to what fits: height 700, tallest
				// 300 and 3 rows give 900 > 700, so max(1, 700/300) is about 2.33.
				if (idealHeight > availableSize.Height)
				{
					calculatedRows = Math.Max(1, availableSize.Height / maxPreferredHeight);
				}
			}

			//Calculate minimum and total size
			double minWidth = Math.Max(16, calculatedCols * maxPreferredWidth);
			// Each axis is held at 16 or more before Margin, border and frame on both sides are
			// added.
			double minHeight = Math.Max(16, calculatedRows * maxPreferredHeight);

			Size returnSize = new Size(minWidth + 
			                           Margin.Width + 
			                           _borderStyle.Width * 2 + 
			                           ((XrwObject)this).AttributeStore.FrameWidth * 2,
			                           minHeight + 
			                           Margin.Height + 
			                           _borderStyle.Width * 2 + 
			                           ((XrwObject)this).AttributeStore.FrameWidth * 2
			);

			return returnSize;
		}
		#endregion //Layout
	} //class XrwUniformGrid
} //namespace Xrw
