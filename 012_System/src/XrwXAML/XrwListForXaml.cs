/*
 * Adapts the Xrw list for the XAML layer and keeps the XAML parent and wrapper elements beside the
 * Xrw object. NewListForXaml builds it at the origin with a -1 by -1 size. The constructor passes
 * hasOwnWindow true to the base. Reparent keeps the XAML and Xrw parents in step, and the explicit
 * XrwICoreForXaml members forward to the inherited brush and font accessors.
 */
using System;
using System.Windows;

using X11;

namespace XrwXAML
{
	internal class XrwListForXaml : Xrw.XrwList, Xrw.XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
	{
		#region Initialization

		/// <summary>
		/// Protected, so NewListForXaml is the way to create one; parent and wrapper must both be
		/// non-null.
		/// </summary>
		protected XrwListForXaml(FrameworkElement parent, FrameworkElement wrapper,
			                     Point assignedPosition, Size assignedSize) :
			base (parent.UnderlayingObjectForXaml as Xrw.XrwCore, true, 
			      ref assignedPosition, ref assignedSize
			     )
		{
			if (parent == null) { throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!"); }
			if (wrapper == null) { throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!"); }

			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}

		/// <summary>
		/// Empty: no default events are hooked for the list.
		/// </summary>
		public void RegisterDefaultEvents() 
		{
		
		}
		#endregion //Initialization


		#region Creation
		public static XrwListForXaml NewListForXaml(
			FrameworkElement parent, FrameworkElement wrapper)
		{
			Point assignedPosition = new Point(0, 0);
			// Point and Size are structs passed by value to the constructor, so changes the base
			// makes through its ref parameters do not reach these locals.
			Size assignedSize = new Size(-1.0, -1.0);

			//Subclasses can return derived types.
			//The caller should know what he is requesting.
			//Derived types can have additional setter methods like 'SetPixmap'.

			XrwListForXaml o = new XrwListForXaml(parent, wrapper, assignedPosition, assignedSize);

			return o;
		}

		/// <summary>
		/// The getter yields null when the store is not an AttributeStoreForCore.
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
		/// Replaces a missing or non-core store with the template object itself, or else merges the
		/// template into the existing store; returns the store in effect afterwards.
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
			// Checks for null first, then updates the XAML parent and the Xrw parent together.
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
