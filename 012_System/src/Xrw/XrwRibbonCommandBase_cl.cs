/*
 * Defines the common base for ribbon command widgets. The constructor passes its arguments to the
 * XrwSimple base and then installs the ribbon focused, selected and focused-selected background
 * brushes. Disposal guards against running twice and hands off to the base chain. Border width and
 * frame width can be read but not set.
 */
using System;
using System.Diagnostics;

using System.Diagnostics.CodeAnalysis;

using System.Drawing;
using X11;

namespace Xrw
{
	public abstract partial class XrwRibbonCommandBase : XrwSimple
	{
		/// <summary>
		/// The three ribbon brushes are assigned only after the base constructor has run, so any
		/// focused brush chosen there is replaced by the ribbon default.
		/// </summary>
		public XrwRibbonCommandBase (XrwCore parent, Boolean hasOwnWindow, ref Point assignedPosition, ref Size assignedSize)
			:base (parent, hasOwnWindow, ref assignedPosition, ref assignedSize)
		{
			this.FocusedBackgroundBrush = RibbonFocusedBackgroundBrush;
			_selectedBackgroundBrush = RibbonSelectedBackgroundBrush;
			_focusedSelectedBackgroundBrush = RibbonFocusedSelectedBackgroundBrush;
		}

		#region IDisposable
		/// <summary>
		/// Routes through DisposeByParent(true) and then suppresses finalization, because the whole
		/// cleanup has already happened on this path.
		/// </summary>
		public override void Dispose ()
		{
			SimpleLog.LogLine (TraceEventType.Verbose, this.GetType().Name + "::Dispose ()");
			DisposeByParent (true);
			GC.SuppressFinalize(this);
		}
		protected override void DisposeByParent (bool disposing)
		{
			// The _disposed flag turns a second call into a no-op, and the base always receives
			// true whatever this call was given.
			if (this._disposed == false)
			{
				if (disposing)
				{
				}
				base.DisposeByParent (true);
				this._disposed = true;
			}
		}
		#endregion

		#region Properties
		public X11BrushInfo FocusedSelectedBackgroundBrush {
			get {
				return _focusedSelectedBackgroundBrush;
			}
			set {
				_focusedSelectedBackgroundBrush = value;
			}
		}
		public X11BrushInfo SelectedBackgroundBrush {
			get {
				return _selectedBackgroundBrush;
			}
			set {
				_selectedBackgroundBrush = value;
			}
		}

		/// <summary>
		/// Width always comes from _borderStyle, and the setter only logs a warning and discards
		/// the value.
		/// </summary>
		public override Int32 BorderWidth {
			get {return _borderStyle.Width;}
			set {
				SimpleLog.LogLine (TraceEventType.Warning, this.GetType().Name + "::BorderWidth setter not available.");
			}
		}

		/// <summary>
		/// Width is read from AttributeStore, and assignments are logged as warnings and dropped.
		/// </summary>
		public override Int32 FrameWidth {
			get {return AttributeStore.FrameWidth;}
			set {
				SimpleLog.LogLine (TraceEventType.Warning, this.GetType().Name + "::FrameWidth setter not available.");
			}
		}
		#endregion
	}
}
