using System;
using System.Windows;
using System.Windows.Markup;

using XrwXAML;

namespace System.Windows.Controls
{
	/// <summary>
	/// A control composed of other elements (the content its XAML defines), on an Xrw frame that
	/// holds the widgets of the content.
	/// </summary>
	public class UserControl : ContentControl
	{
		private static DependencyObjectType _dType;

		static UserControl ()
		{
			_dType = DependencyObjectType.FromClrType (typeof (UserControl));
		}

		/// <summary>
		/// Initializes a new instance of the UserControl class; at least one window must exist, the
		/// control's frame is created in the most recently created one.
		/// </summary>
		public UserControl ()
		{
			WindowBase window = RecentlyCreatedWindow;
			if (window == null)
				throw new NullReferenceException ("The current application must have at least one 'Window'!");

			XrwFrameForXaml frame = new XrwFrameForXaml (window, this, false, new System.Drawing.Point (0, 0), new System.Drawing.Size (-1, -1));
			frame.ExpandToMaxSiblingWidth = true;
			frame.ExpandToMaxSiblingHeight = true;
			SetUnderlayingObject (frame);
		}

		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		private XrwFrameForXaml UnderlayingFrame
		{
			get { return UnderlayingObjectForXaml as XrwFrameForXaml; }
		}

		/// <summary>
		/// The content: an element set as content goes into the control's frame, as an added child
		/// does.
		/// </summary>
		public new object Content
		{
			get { return base.Content; }
			set
			{
				object previous = base.Content;
				base.Content = value;
				if (value is FrameworkElement && value != previous)
					InternalAddChild (value as FrameworkElement);
			}
		}

		/// <summary>
		/// Adds the content (the generated code of the control's XAML adds its root element so).
		/// </summary>
		/// <param name="element">The content.</param>
		public void AddChild (FrameworkElement element)
		{
			((IAddChild)this).AddChild (element);
		}

		/// <summary>
		/// Makes an element the content: its widget goes into the control's frame.
		/// </summary>
		protected override void InternalAddChild (FrameworkElement element)
		{
			if (element == null)
				return;

			if (element.UnderlayingObjectForXaml != null) {
				UnderlayingFrame.AddChild (element);
				element.XrwReparent (this);
			}
			base.Content = element;
		}
	}
}
