using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using Xrw;
using XrwXAML;

namespace System.Windows.Controls
{
	/// <summary>
	/// Base for single-child containers; it creates a frame that stretches to the largest sibling
	/// in both width and height.
	/// </summary>
	public class Decorator : System.Windows.FrameworkElement, IAddChild
	{	
		#region Constants and Fields
		public const string CLASS_NAME = "Decorator";
		#endregion
		
		#region Constructors and Destructors
		/// <summary>
		/// Create a decorator without an Xrw frame (the base of a border the XAML layer draws itself,
		/// the prototype of a template): its child becomes its visual child.
		/// </summary>
		public Decorator () : this (String.Empty)
		{
		}

		/// <summary>
		/// Create a decorator without an Xrw frame (see <see cref="Decorator()"/>).
		/// </summary>
		public Decorator (string label)
		{
		}

		public Decorator (FrameworkElement parent, string label)
		{
			if (parent == null)						{ throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!"); }
			if (parent.UnderlayingObject == null)	{ throw new ArgumentNullException ("parent", "The parent must wrap a 'XrwCore'!"); }
			
			// A size of (-1, -1) is passed at position (0, 0); combined with the expand flags,
			// layout sets the size.
			XrwFrameForXaml frame = new XrwFrameForXaml (parent, this, false, new System.Drawing.Point (0, 0), new System.Drawing.Size (-1, -1));
			frame.ExpandToMaxSiblingWidth = true;
			frame.ExpandToMaxSiblingHeight = true;
			
			this._underlayingObject = frame;
		}
		#endregion
		
		#region Properties
		internal XrwFrameForXaml UnderlayingFrame { get { return (this._underlayingObject as XrwFrameForXaml); } }
		#endregion
		
		
		#region IAddChild fields
		/// <summary>
		/// The element is not null-checked, so a null argument throws at the dereference.
		/// </summary>
		public void AddChild (FrameworkElement element)
		{
			if (this.UnderlayingFrame == null)		{ AddVisualChild (element); return; }
			this.UnderlayingFrame.AddChild (element.UnderlayingObject);
		}

		/// <summary>
		/// A decorator has no text content: white space (around the child element of the XAML) is
		/// ignored, any other text is refused.
		/// </summary>
		public void AddText (string text)
		{
			if (!string.IsNullOrWhiteSpace (text))	{ throw new ArgumentException ("A 'Decorator' takes no text content: '" + text + "'."); }
		}
		#endregion
	}
}
