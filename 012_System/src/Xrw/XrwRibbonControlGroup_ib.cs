/*
 * Defines the node kinds held by a ribbon control group. The abstract base stores help text, a
 * mandatory 16x16 image, a flag saying whether that image is shared, and the Selected and Focused
 * state that the group reads and writes. The three concrete kinds add no members of their own; the
 * group tests their types in SetSelection to decide how a click changes selection. A node owns its
 * image unless it is marked shared, and releases it either through Dispose or through the
 * finalizer.
 */
using System;
using System.Windows;
using System.Diagnostics;

using System.Diagnostics.CodeAnalysis;

using System.Drawing;

using X11;
namespace Xrw
{
	public partial class XrwRibbonControlGroup {

		public abstract partial class XrwRibbonControlGroupNode : IDisposable
		{
			/// <summary>
			/// Fields are cleared before validation. If the constructor then throws
			/// ArgumentNullException for a null image or ArgumentException for a size other than
			/// 16x16, the finalizer, which still runs for a partly constructed object, finds no
			/// image to dispose.
			/// </summary>
			public XrwRibbonControlGroupNode (string helpText, X11IPicture image, bool imageShared)
			{
				_image = null;
				_imageShared = false;
				this.Selected = false;
				this.Focused = false;
				this._disposed = false;

				if (image == null) {
					throw new ArgumentNullException ("image");
				}
				if (image != null)
				{
					if (image.Width != 16 || image.Height != 16)
					{
						throw new ArgumentException ("The image must be of size " + 16 + "x" + 16 + ".");
					}
				}
				this.HelpText = helpText;
				_image = image;
				_imageShared = imageShared;
			}

			public void Dispose ()
			{
				SimpleLog.LogLine (TraceEventType.Verbose, this.GetType().Name + "::Dispose ()");
				Dispose (true);
				GC.SuppressFinalize(this);
			}

			/// <summary>
			/// The image is disposed only when it is not shared, on both the Dispose and finalizer
			/// paths; a shared image stays the caller's responsibility. Nulling it and setting
			/// _disposed makes later calls no-ops.
			/// </summary>
			protected virtual void Dispose (Boolean disposing)
			{
				if (this._disposed == false)
				{
					if (disposing)
					{
					}
					if (this._image != null && this._imageShared == false)
					{
						this._image.Dispose();
						this._image = null;
					}
					this._disposed = true;
				}
			}
			    
			/// <summary>
			/// Passes false, so only the image release in Dispose(Boolean) runs, not the
			/// disposing-only block.
			/// </summary>
			~XrwRibbonControlGroupNode ()
			{
				Dispose (false);
			}

			public X11IPicture Image {
				get {
					return _image;
				}
			}
			public Boolean ImageShared {
				get {
					return _imageShared;
				}
			}
		}

		/// <summary>
		/// A radio node is exclusive within its group. A click selects it and clears the other
		/// radio nodes, and SelectedRadioNodeIndex keeps exactly one selected whenever any radio
		/// node exists. The same 16x16 check is applied to the X11Graphic before it is stored.
		/// </summary>
		public class XrwRibbonControlGroupRadioNode : XrwRibbonControlGroupNode
		{
			public XrwRibbonControlGroupRadioNode (string helpText, X11Graphic image, bool imageShared)
				:base (helpText, image, imageShared)
			{
				if (image == null) {
					throw new ArgumentNullException ("image");
				}
				if (image != null)
				{
					if (image.Width != 16 || image.Height != 16)
					{
						throw new ArgumentException ("The image must be of size " + 16 + "x" + 16 + ".");
					}
				}
				this.HelpText = helpText;
				_image = image;
				_imageShared = imageShared;
			}
		}
		/// <summary>
		/// A toggle node's Selected flag flips on each click, independently of every other node in
		/// the group.
		/// </summary>
		public class XrwRibbonControlGroupToggleNode : XrwRibbonControlGroupNode
		{
			public XrwRibbonControlGroupToggleNode (string helpText, X11Graphic image, bool imageShared)
				:base (helpText, image, imageShared)
			{
				if (image == null) {
					throw new ArgumentNullException ("image");
				}
				if (image != null)
				{
					if (image.Width != 16 || image.Height != 16)
					{
						throw new ArgumentException ("The image must be of size " + 16 + "x" + 16 + ".");
					}
				}
				this.HelpText = helpText;
				_image = image;
				_imageShared = imageShared;
			}
		}
		/// <summary>
		/// An exclusive toggle node flips on click, and turning one on clears the other exclusive
		/// toggles; unlike a radio node, all of them may be off.
		/// </summary>
		public class XrwRibbonControlGroupExclusiveToggleNode : XrwRibbonControlGroupNode
		{
			public XrwRibbonControlGroupExclusiveToggleNode (string helpText, X11Graphic image, bool imageShared)
				:base (helpText, image, imageShared)
			{
				if (image == null) {
					throw new ArgumentNullException ("image");
				}
				if (image != null)
				{
					if (image.Width != 16 || image.Height != 16)
					{
						throw new ArgumentException ("The image must be of size " + 16 + "x" + 16 + ".");
					}
				}
				this.HelpText = helpText;
				_image = image;
				_imageShared = imageShared;
			}
		}
	}
}
