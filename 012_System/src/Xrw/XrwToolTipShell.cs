using System;
using X11;

namespace Xrw
{
	/// <summary>Represents a instance of type 'XrwToolTipShell'!</summary>
	public partial class XrwToolTipShell : XrwOverrideShell
	{
		/// <summary>Secure that the required resources are prepared.</summary>
		/// <param name="label">The text of the tool tip</param>
		private void InitializeToolTipResources(string label)
		{
			// Fill the tool tip with the theme's dark tool tip color, mapped to the closest color
			// the display can allocate.
			this.BackgroundBrush =
				new X11SolidColorBrushInfo( AllocateClosestColor( XrwTheme.TooltipBackgroundColorDark ) );

			// Draw a one pixel border and no frame, so the tip stays a thin outlined box around
			// its text.
			this._borderStyle.Width = 1;
			this.AttributeStore.FrameWidth = 0;

			this._frameType = TFrameTypeExt.None;

			// The label is created as a gadget without its own window, so it paints into this
			// shell's window and adds no window of its own.
			this._labelWidget =
				XrwLabel.NewLabelGadget( this, label, null, false, null, false );

			this.AddChild( this._labelWidget );
		}

		/// <summary>Create a tool tip instance at the specified assigned position</summary>
		/// <param name="parent">Specifies the parent that manages all controls. This must never be null. Also you must not register this instance to the parent!</param>
		/// <param name="label">The text of the tool tip</param>
		public static XrwToolTipShell NewToolTipShell(XrwCore parent, string label)
		{
			// A size of -1 by -1 leaves width and height open, so the layout derives them from the
			// label text. The position starts at the origin until the caller places the tip.
			var assignedPosition = new System.Drawing.Point(0, 0);
			var assignedSize	 = new System.Drawing.Size(-1, -1);

			return new XrwToolTipShell( parent, ref assignedPosition, ref assignedSize, label );
		}


		/// <summary>Dispose the object.</summary>
		public override void Dispose ()
		{
			X11.SimpleLog.LogLine( System.Diagnostics.TraceEventType.Verbose, this.GetType ().Name + "::Dispose ()" );

			// DisposeByParent runs only once, so a second call to Dispose reaches it and does
			// nothing more.
			this.DisposeByParent( true );
			System.GC.SuppressFinalize( this );
		}

		/// <summary>Release manual resources independent from this parental behaviour
		/// (so it is only called if you dispose this instance manually not via FinalizeXrw then).
		/// So dispose clean and only if it is really needed!
		/// If overriden free the resources that are not applicating to 'DisposeByParent ()'.
		/// Must only be called by internal parents, not by any users!</summary>
		/// <param name="disposing">Specify if this instance is disposing or finalizing</param>
		protected override void DisposeByParent(bool disposing)
		{
			// The _disposed flag makes the release idempotent: the base release runs at most once,
			// however many parents or callers invoke it.
			if (!_disposed) {
				base.DisposeByParent( disposing );

				_disposed = true;
			}
		}
	}
}
