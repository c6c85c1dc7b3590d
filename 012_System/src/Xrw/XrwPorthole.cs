using System;
using System.Windows.Controls;
using System.Diagnostics;
using System.Drawing;

namespace Xrw {
	/// <summary>
	/// Ein Container fuer Elemente mit einer festen Groesse.
	/// </summary>
	public class XrwPorthole : XrwConstraint {

		protected XrwPorthole(XrwCore parent, bool hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			: base(parent, hasOwnWindow, ref assignedPosition, ref assignedSize) {
			_backgroundBrush = StaticBackgroundSolidBrush;
			_borderStyle.Color = AllocateClosestColor(XrwTheme.OuterBorderColor);
		}

		public static XrwPorthole NewPortholeGadget(XrwCore parent) {
			Point assignedPosition = new Point(0, 0);
			// Size (-1, -1) leaves the geometry unassigned until layout runs.
			Size assignedSize = new Size(-1, -1);

			return new XrwPorthole(parent, false, ref assignedPosition, ref assignedSize);
		}

		/// <summary>
		/// Logs a verbose message.
		/// Should be overwritten in derived classes.
		/// </summary>
		public override void Dispose() {
			X11.SimpleLog.LogLine(TraceEventType.Verbose, this.GetType().Name + "::Dispose ()", new object[0]);
			DisposeByParent(true);
			GC.SuppressFinalize(this);
		}

		protected override void DisposeByParent(bool disposing) {
			if (!_disposed) {
				if (disposing) {
				}
				base.DisposeByParent(true);
				_disposed = true;
			}
		}

		/// <summary>
		/// Gibt den realisierten Chile zurück.
		/// </summary>
		public XrwICompositeChild RealizedChild {
			// Returns the first realized child in list order, or null when none is realized or the
			// list is empty.
			get {
				for (int i = 0; i < _children.Count; i++) {
					if (_children[i].Unwrap().IsRealizable) {
						XrwCore child = _children[i].Unwrap().AsRealizable;
						if (child.IsRealized) {
							return _children[i].Unwrap();
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Realisiert genau ein Child und rearidiert automatisch alle andere.
		/// </summary>
		/// <param name="child">YrwICompositeChild.</param>
		public void RealizeChild(XrwICompositeChild child) {
			if (child == null) {
				return;
			}

			// Makes a repeated call for the child already showing a no-op, so its window is not
			// unrealized and realized again.
			if (child == RealizedChild) {
				return;
			}

			// A child that does not belong to this porthole is ignored; otherwise the visible
			// child would be hidden without a replacement.
			if (!HasChild(child)) return;

			// RealizedChild unrealisieren.
			if (RealizedChild != null && RealizedChild.IsRealizable) {
				XrwCore realizedChild = RealizedChild.AsRealizable;
				realizedChild.Unrealize();
			}

			// Child realisieren.
			if (child.IsRealizable) {
				XrwCore xrwChild = child.AsRealizable;
				// A child whose Visibility is not Visible stays unrealized, so after the switch
				// RealizedChild may return null.
				if (xrwChild != null && (xrwChild.Visibility == Visibility.Visible)) {
					xrwChild.Realize();
				}
			}
		}

		/// <summary>
		/// Legt die Layoutergebnisse fuer die Widgets aus _children im Attribut
		/// _layoutResults ab.
		/// </summary>
		/// <param name="assignedPosition"></param>
		/// <param name="availableSize"></param>
		public override void CalculateChildLayout(Point assignedPosition, Size availableSize) {
			// Thickness counts once per side, so every size below adds it twice.
			int thickness = _borderStyle.Width + _frameWidth;

			// All children share one origin inside margin and border, so they overlap in the same
			// spot.
			Point pt = new Point(assignedPosition.X + _margin.LeftAsInt + thickness,
								 assignedPosition.Y + _margin.TopAsInt + thickness);

			for (int i = 0; i < _children.Count; i++) {
				if (_children[i].Unwrap().IsRealizable) {
					XrwCore child = _children[i].Unwrap().AsRealizable;
					Size prefSize = child.PreferredSize();
					Size minSize = child.MinimumSize();

					// Alle Childs auf gleiche Groesse ziehen. Entweder die Minimalbreite des Widgets oder wenn es
					// angezeigt werden soll, ist die Breite des angezeigten Widgets.
					if (child.ExpandToAvailableWidth) {
						// Example: available width 200, margin width 10, thickness 3 gives 184; a
						// child with minimum width 150 gets 184, one with 190 keeps 190.
						if (minSize.Width < availableSize.Width - _margin.WidthAsInt - (thickness * 2)) {
							prefSize.Width = availableSize.Width - _margin.WidthAsInt - (thickness * 2);
						} else {
							prefSize.Width = minSize.Width;
						}
					}
					if (child.ExpandToAvailableHeight) {
						if (minSize.Height < availableSize.Height - _margin.HeightAsInt - (thickness * 2)) {
							prefSize.Height = availableSize.Height - _margin.HeightAsInt - (thickness * 2);
						} else {
							prefSize.Height = minSize.Height;
						}
					}
					GeometryManagerAccess.SetAssignedGeometry(child, pt, prefSize);
				}
			}
		}

		public override Size MinimumSize() {
			int thickness = _borderStyle.Width + _frameWidth;

			Size minSize = new Size(0, 0);

			for (int i = 0; i < _children.Count; i++) {
				if (_children[i].Unwrap().IsRealizable) {
					XrwCore child = _children[i].Unwrap().AsRealizable;
					Size childSize = child.MinimumSize();
					if (childSize.Width > minSize.Width) {
						minSize.Width = childSize.Width;
					}
					if (childSize.Height > minSize.Height) {
						minSize.Height = childSize.Height;
					}
				}
			}
			// A fixed width wins only if it holds the children plus margin and border; with fixed
			// width 100 against content 120, the result is 120.
			if ((_fixedSize.Width > 0) && (_fixedSize.Width >= minSize.Width + _margin.WidthAsInt + (thickness * 2))) {
				minSize.Width = _fixedSize.Width;
			} else {
				minSize.Width += _margin.WidthAsInt + (thickness * 2);
			}
			if ((_fixedSize.Height > 0) && (_fixedSize.Height >= minSize.Height + _margin.HeightAsInt + (thickness * 2))) {
				minSize.Height = _fixedSize.Height;
			} else {
				minSize.Height += _margin.HeightAsInt + (thickness * 2);
			}
			return minSize;
		}

		public override Size PreferredSize() {
			Size prefSize = new Size(0, 0);

			for (int i = 0; i < _children.Count; i++) {
				if (_children[i].Unwrap().IsRealizable) {
					XrwCore child = _children[i].Unwrap().AsRealizable;
					Size tempSize = child.PreferredSize();
					if (tempSize.Width > prefSize.Width) {
						prefSize.Width = tempSize.Width;
					}
					if (tempSize.Height > prefSize.Height) {
						prefSize.Height = tempSize.Height;
					}
				}
			}
			prefSize.Width = prefSize.Width + _margin.WidthAsInt + (_borderStyle.Width * 2) + (_frameWidth * 2);
			prefSize.Height = prefSize.Height + _margin.HeightAsInt + (_borderStyle.Width * 2) + (_frameWidth * 2);

			// Die aktuelle (mindest) Size vom Fenster holen.
			Size minSize = MinimumSize();

			// Sicherstellen, dass keine Dimension der zurueckgegebenen Größe kleiner als die Minimumgroesse ist.
			prefSize.Width = Math.Max(prefSize.Width, minSize.Width);
			// Never smaller than MinimumSize, so a child preference below the minimum cannot
			// shrink the porthole.
			prefSize.Height = Math.Max(prefSize.Height, minSize.Height);

			// Fixed Size beachten.
			if ((_fixedSize.Width > 0) && (_fixedSize.Width >= minSize.Width)) {
				prefSize.Width = _fixedSize.Width;
			} else if (_fixedSize.Width > 0) {
				prefSize.Width = minSize.Width;
			}
			if ((_fixedSize.Height > 0) && (_fixedSize.Height >= minSize.Height)) {
				prefSize.Height = _fixedSize.Height;
			} else if (_fixedSize.Height > 0) {
				prefSize.Height = minSize.Height;
			}

			return prefSize;
		}

		/// <summary>
		/// Realisiert das Widget. Die Method muss in den abgeleiteten
		/// Klassen Ÿberschrieben und mit base aufgerufen werden.
		/// </summary>
		public override void Realize() {
			if (_realized) return;

			base.Realize();

			// Child Realisieren (sichscharfschalten).
			if (_children.Count > 0 && _children[0].Unwrap().IsRealizable) {
				XrwCore child = _children[0].Unwrap().AsRealizable;
				if (child.Visibility == Visibility.Visible) {
					child.Realize();
				}
			}
		}

		/// <summary>
		/// Inserts a child to the end of the _children list. This function should be overwritten
		/// in all derived classes to check for the consistency.
		/// </summary>
		/// <param name="child"></param>
		public override void AddChild(XrwICompositeChild child) {
			InsertChild(-1, child);
		}
		/// <summary>
		/// Inserts a child at the given position. This functions should overwritten
		/// in all derived classes to realize the child, if the parent widget is realized.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="newChild"></param>
		public override void InsertChild(int index, XrwICompositeChild newChild) {
			if (newChild == null) {
				return;
			}
			if (index < 0 || index > _children.Count) {
				index = _children.Count;
			}
			// If it is the first child to add and the container is already realized, realize the child.
			if (_children.Count == 0 && _realized) {
				if (newChild.IsRealizable) {
					XrwCore xrw = newChild.AsRealizable;
					if (xrw != null && (xrw.Visibility == Visibility.Visible)) {
						xrw.Realize();
					}
				}
			// If the new child is already realized, unrealize the old children.
			} else if (newChild.IsRealizable) {
				XrwCore xrw = newChild.AsRealizable;
				if (xrw != null && xrw.IsRealized) {
					for (int i = 0; i < _children.Count; i++) {
						if (_children[i].Unwrap().IsRealizable) {
							XrwCore child = _children[i].Unwrap().AsRealizable;
							if (child != null && child.IsRealized) {
								child.Unrealize();
							}
						}
					}
				}
			}
			_children.Insert(index, (XrwICompositeChildWrapper)newChild);
			XrwCore widget = (newChild as XrwCore);
			if (widget != null) {
				widget.Parent = this;
			}
			OnChildAdded(newChild);
		}

		/// <summary>
		/// Removes the given child. Must be overwritten in all derived classes. If only removing a widget
		/// is not possible, an ArgumentException should be thrown.
		/// </summary>
		/// <param name="child"></param>
		public override void RemoveChild(XrwICompositeChild child) {
			if (child == null) {
				return;
			}
			_children.Remove((XrwICompositeChildWrapper)child);
			XrwCore widget = (child as XrwCore);
			if (widget != null) {
				// A removed widget is handed to the application shell rather than left pointing at
				// this porthole.
				widget.Parent = ApplicationShell;
			}
			// Unrealize the removed child if it is realized.
			if (child.IsRealizable) {
				XrwCore xrwChild = child.AsRealizable;
				if (xrwChild.IsRealized) {
					xrwChild.Unrealize();
				}
			}
			OnChildRemoved(child);
		}

	}	// XrwPorthole
}
