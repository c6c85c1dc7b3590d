using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;

using Xrw;

namespace XrwXAML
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
			this.UnderlayingFrame.AddChild (element.UnderlayingObject);
		}
		#endregion
	}
}
