using System;
using System.Windows;

using X11;

namespace XrwXAML
{
	/// <summary>
	/// Wraps a label and forwards mouse enter, leave and button-release events to the XAML wrapper.
	/// </summary>
	internal class XrwLabelForXaml : Xrw.XrwLabel, Xrw.XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
	{
		#region Initialization

		/// <summary>
		/// parent is used in the base call before the null check runs.
		/// </summary>
		protected XrwLabelForXaml(FrameworkElement parent, FrameworkElement wrapper,
			                      bool hasOwnWindow, Point assignedPosition, Size assignedSize, 
			                      string label) :
			base (parent.UnderlayingObjectForXaml as Xrw.XrwCore, hasOwnWindow, 
			      ref assignedPosition, ref assignedSize, label, null, false, null, false
			     )
		{
			if (parent == null) { throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!"); }
			if (wrapper == null) { throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!"); }

			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}

		public void RegisterDefaultEvents() 
		{
			// Handlers are added on each call, so calling this twice would raise every event
			// twice.
			this.Enter += HandleEnterDefault;
			this.Leave += HandleLeaveDefault;
			this.ButtonRelease += HandleButtonRelease;
		}
		#endregion //Initialization


		#region Creation


		//This is the creator for widgets with an own window.
		//Don't mix up 'hasOwnWindow' and 'hasOwnXID' (later in the constructor)!
		public static XrwLabelForXaml NewLabelWidgetForXaml(
			FrameworkElement parent, FrameworkElement wrapper, string text)
		{
			Point assignedPosition = new Point(0, 0);
			Size assignedSize = new Size(-1.0, -1.0);

			//Subclasses can return derived types.
			//The caller should know what he is requesting.
			//Derived types can have additional setter methods like 'SetPixmap'.

			XrwLabelForXaml o = 
				new XrwLabelForXaml(parent, wrapper,
				                    true, assignedPosition, assignedSize, text);
			// Only the windowed creator centres the text and clears the background; the gadget
			// creator leaves the base defaults.
			o.HorzTextAlign = 0.5f;
			o.VertTextAlign = 0.5f; //By default, a label is centered vertically.
			o.SetBackgroundTransparent();
			o.RegisterDefaultEvents(); //Assign the label to the label instance.

			return o;
		}

		//This is the creator for gadgets.
		//The 'owner' is the parent window of the created gadget.
		public static XrwLabelForXaml NewLabelGadgetForXaml(
			FrameworkElement parent, FrameworkElement wrapper, string text)
		{
			Point assignedPosition = new Point(0, 0);
			Size assignedSize = new Size(-1.0, -1.0);

			//Subclasses can return derived types.
			//The caller should know what he is requesting.
			//Derived types can have additional setter methods like 'SetPixmap'.

			XrwLabelForXaml o = 
				new XrwLabelForXaml(parent, wrapper,
				                    false, assignedPosition, assignedSize, text);
			o.RegisterDefaultEvents(); //Assign the label to the label instance.

			return o;
		}

		public Xrw.AttributeStoreForCore UnderlayingAttributeStore
		{
			get
			{
				return __attributeStore as Xrw.AttributeStoreForCore;
			}
			set
			{
				__attributeStore = value;
			}
		}


		private FrameworkElement _xamlParent;

		public FrameworkElement XamlParent
		{
			get
			{
				return _xamlParent;
			}
		}

		private FrameworkElement _xamlWrapper;

		public FrameworkElement XamlWrapper
		{
			get
			{
				return _xamlWrapper;
			}
		}

		int _space = 1;
		public int Spacing
		{
			get
			{
				return _space;
			}
			set
			{
				_space = value;
			}
		}

		public Xrw.AttributeStoreForCore RenewAttributeStore(Xrw.AttributeStoreForCore templateAttributes)
		{
			Xrw.AttributeStoreForCore a =	this.AttributeStore as Xrw.AttributeStoreForCore;
			if (a == null)
			{
				AttributeStore = templateAttributes;
			}
			else
			{
				a.UpdateWith(templateAttributes);
			}

			return AttributeStore as Xrw.AttributeStoreForCore;
		}


		/* This function is used by GUI designer. */
		public void Reparent(FrameworkElement parent)
		{
			if (parent == null) { throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!"); }

			_xamlParent = parent;
			base.Parent = parent.ToReparentableXrwCore();
		}
		
		#endregion //Creation

		#region Handler
		protected void HandleEnterDefault(Xrw.XrwRectObj source, Xrw.XrwCrossingEvent e)
		{
			// The X event time is cast to int, so values above int.MaxValue wrap around.
			_xamlWrapper.RaiseMouseEnter(source, null, (int)e.Event.time);
		}
		protected void HandleLeaveDefault(Xrw.XrwRectObj source, Xrw.XrwCrossingEvent e)
		{
			_xamlWrapper.RaiseMouseLeave(source, null, (int)e.Event.time);
		}
		protected void HandleButtonRelease(Xrw.XrwRectObj source, Xrw.XrwButtonEvent e)
		{
			// Forwards the button number and the position in the window's coordinates.
			_xamlWrapper.RaiseMouseUp(source, null, 
				new Point((int)e.Event.x, (int)e.Event.y), (int)e.Event.time, (int)e.Event.button);
		}
		#endregion //Handler

		#region Coloring

		X11BrushInfo XrwICoreForXaml.BackgroundBrush
		{
			get
			{
				 return this.BackgroundBrush;
			}
			set
			{
				this.BackgroundBrush = value;
			}
		}
		#endregion //Coloring

		#region Fonts

		string XrwICoreForXaml.GetFontFamily()
		{
			return GetFontFamily();
		}

		bool XrwICoreForXaml.SetFontFamily(string fontFamilyName)
		{
			return SetFontFamily(fontFamilyName);
		}

		float XrwICoreForXaml.GetFontSize()
		{
			return GetFontSize();
		}

		bool XrwICoreForXaml.SetFontSize(float fontSize)
		{
			return SetFontSize(fontSize);
		}

		FontStretch XrwICoreForXaml.GetFontStretch()
		{
			return GetFontStretch();
		}

		bool XrwICoreForXaml.SetFontStretch(FontStretch fontStretch)
		{
			return SetFontStretch(fontStretch);
		}

		FontStyle XrwICoreForXaml.GetFontStyle()
		{
			return GetFontStyle();
		}

		bool XrwICoreForXaml.SetFontStyle(FontStyle fontStyle)
		{
			return SetFontStyle(fontStyle);
		}

		FontWeight XrwICoreForXaml.GetFontWeight()
		{
			return GetFontWeight();
		}

		bool XrwICoreForXaml.SetFontWeight(FontWeight fontWeight)
		{
			return SetFontWeight(fontWeight);
		}
		#endregion //Fonts
	}
}
