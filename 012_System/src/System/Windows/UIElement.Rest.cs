using System;
using System.Windows.Media;

using X11;
using Xrw;

namespace System.Windows
{
	/// <summary>
	/// The drawing hooks of an element and the Xrw object it stands for.
	/// </summary>
	public partial class UIElement
	{
		/// <summary>
		/// Draws the element's own content into the drawing context; the base element has none.
		/// </summary>
		/// <param name="drawingContext">The context that records the drawing into the element's shader pipe.</param>
		protected virtual void OnRender (DrawingContext drawingContext)
		{
		}

		/// <summary>
		/// Opens a drawing context that records into the element's pipe of the current shader tree.
		/// </summary>
		internal virtual DrawingContext RenderOpen ()
		{
			return new DrawingContext (this, ShaderTree.CurrentTree);
		}

		/// <summary>
		/// Gets the Xrw widget or figure the element stands for; an element that wraps none gives null.
		/// </summary>
		public virtual XrwICompositeChild Unwrap ()
		{
			return null;
		}
	}
}
