/*
 * Adapts XrwSme for the XAML layer and keeps the XAML parent and wrapper elements beside the Xrw
 * object. It is always built as a gadget, since the constructor passes hasOwnWindow false with the
 * label and fixed values for the remaining base parameters. Reparent keeps the XAML and Xrw
 * parents in step, and the explicit XrwICoreForXaml members forward to the inherited brush and
 * font accessors.
 */
using System;
using System.Windows;

using X11;

namespace XrwXAML
{
	internal class XrwSmeForXaml : Xrw.XrwSme, Xrw.XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
	{
		#region Initialization

		/// <summary>
		/// Protected, so NewSmeGadgetForXaml is the way to create one; the trailing null and false
		/// arguments are fixed and are not taken from the caller.
		/// </summary>
		protected XrwSmeForXaml(FrameworkElement parent, FrameworkElement wrapper,
			                    Point assignedPosition, Size assignedSize, 
			                    string label) :
			base (parent.UnderlayingObjectForXaml as Xrw.XrwCore, false, 
			      ref assignedPosition, ref assignedSize, label, null, false, null, false
			     )
		{
			if (parent == null) { throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!"); }
			if (wrapper == null) { throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!"); }

			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}

		/// <summary>
		/// Empty: no default events are hooked.
		/// </summary>
		public void RegisterDefaultEvents() 
		{
		
		}
		#endregion //Initialization


		#region Creation


		//This is the creator for gadgets.
		//Don't mix up 'hasOwnWindow' and 'hasOwnXID' (later in the constructor)!
		public static XrwSmeForXaml NewSmeGadgetForXaml(
			FrameworkElement parent, FrameworkElement wrapper, string label)
		{
			// The position and size are copied into the constructor, so changes the base makes
			// through its ref parameters stay in the constructor's copies.
			Point assignedPosition = new Point(0, 0);
			Size assignedSize = new Size(-1.0, -1.0);

			//Subclasses can return derived types.
			//The caller should know what he is requesting.
			//Derived types can have additional setter methods like 'SetPixmap'.

			XrwSmeForXaml o = new XrwSmeForXaml(parent, wrapper,
			                                     assignedPosition, assignedSize, label);

			return o;
		}

		/// <summary>
		/// The getter yields null when the store is not an AttributeStoreForCore; the setter stores
		/// any value as given.
		/// </summary>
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

		/// <summary>
		/// With no core store, the template object itself becomes the store. Otherwise UpdateWith
		/// merges the template into the existing store. Either way the store in effect afterwards
		/// is returned.
		/// </summary>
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
			// Null is rejected before any change, so the XAML parent and the Xrw parent are always
			// updated together.
			if (parent == null) { throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!"); }

			_xamlParent = parent;
			base.Parent = parent.ToReparentableXrwCore();
		}

		#endregion //Creation


		#region Coloring

		/// <summary>
		/// Lets XrwICoreForXaml callers read and write the inherited BackgroundBrush.
		/// </summary>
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

		/// <summary>
		/// The font members forward to the inherited methods and return their results unchanged.
		/// </summary>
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
