/*
 * Adapts the Xrw frame for the XAML layer. The constructor records the XAML parent and wrapper
 * elements, rejects null for either, and sets a flat frame one unit wide with no border. A change
 * to Sensitive flows down to child cores and recolours the dark shadow of the wrapper's underlying
 * core. Reparent keeps the XAML parent and the Xrw parent in step, and the explicit
 * XrwICoreForXaml members forward to the inherited brush and font accessors.
 */
using System;
using System.Windows;
using System.Windows.Media;

using X11;

namespace XrwXAML
{
	internal class XrwFrameForXaml: Xrw.XrwFrame, Xrw.XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml, XrwICoreForXamlExt, XrwIConstraintForXaml
	{
		#region Initialization

		/// <summary>
		/// The Xrw parent is the XAML parent's UnderlayingObjectForXaml cast with as, so an object
		/// that is not an XrwCore reaches the base as null.
		/// </summary>
		public XrwFrameForXaml(FrameworkElement parent, FrameworkElement wrapper, 
			                   bool hasOwnWindow, Point assignedPosition, Size assignedSize) 
			: base (parent.UnderlayingObjectForXaml as Xrw.XrwCore, 
			      hasOwnWindow, ref assignedPosition, ref assignedSize) 
		{
			if (parent == null) { throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!"); }
			if (wrapper == null) { throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!"); }

			_xamlParent = parent;
			_xamlWrapper = wrapper;

			BorderWidth = 0;
			FrameType = TFrameType.Flat;
			FrameWidth = 1;
		}

		/// <summary>
		/// Hooks the default enter and leave handlers; calling it twice subscribes them twice.
		/// </summary>
		public void RegisterDefaultEvents() 
		{
			this.Enter += HandleEnterDefault;
			this.Leave += HandleLeaveDefault;
		}
		#endregion //Initialization


		#region Creation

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
		/// Null when there is no child wrapper or when the unwrapped child does not implement
		/// XrwIObjectForXaml.
		/// </summary>
		public XrwIObjectForXaml Child
		{
			get
			{
				Xrw.XrwICompositeChildWrapper wrapper = base.Child;
				
				return wrapper == null ? null : wrapper.Unwrap() as XrwIObjectForXaml;
			}
		}

		public Xrw.XrwCore Implementation
		{
			get
			{
				return this;
			}
		}

		public override bool Sensitive
		{
			get
			{
				return base.Sensitive;
			}
			set
			{
				// An unchanged value returns at once, skipping the child loop and the recolouring.
				if (base.Sensitive == value)
				{
					return;
				}

				base.Sensitive = value;

				// Children that are XrwCore get the same value, which runs each child's own
				// Sensitive setter.
				foreach (Xrw.XrwICompositeChildWrapper childWrapper in base.Children)
				{
					Xrw.XrwICompositeChild child = childWrapper.Unwrap();
					if (child is Xrw.XrwCore)
					{
						(child as Xrw.XrwCore).Sensitive = value;
					}
				}

				#region Color Support
				
				// The shadow colour is set on the wrapper's underlying core rather than on this
				// frame, using the normal dark shadow colour when sensitive and the insensitive
				// one otherwise.
				if (base.Sensitive && XamlWrapper != null && XamlWrapper.UnderlayingObjectForXaml is Xrw.XrwCore)
				{
					(XamlWrapper.UnderlayingObjectForXaml as Xrw.XrwCore).ShadowColorDark = 
						(XamlWrapper.UnderlayingObjectForXaml as Xrw.XrwCore).AllocateClosestColor(Xrw.XrwTheme.ShadowFrameColorDark);
				}
				else if (!base.Sensitive && XamlWrapper != null && XamlWrapper.UnderlayingObjectForXaml is Xrw.XrwCore)
				{
					(XamlWrapper.UnderlayingObjectForXaml as Xrw.XrwCore).ShadowColorDark = 
						(XamlWrapper.UnderlayingObjectForXaml as Xrw.XrwCore).AllocateClosestColor(Xrw.XrwTheme.ShadowFrameColorDarkInsensitive);
				}

				#endregion //Color Support
			}
		}

		/// <summary>
		/// Always reports Both, and assigned values are discarded.
		/// </summary>
		public System.Windows.Controls.StretchDirection StretchDirection
		{
			get
			{
				return System.Windows.Controls.StretchDirection.Both;
			}
			set
			{ }
		}

		public Stretch Stretch
		{
			get
			{
				return base.Stretch;
			}
			set
			{
				base.Stretch = value;
			}
		}

		/// <summary>
		/// If the current store is not an AttributeStoreForCore, the template object itself becomes
		/// the store. Otherwise the template is merged in with UpdateWith. The store in effect
		/// afterwards is returned.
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
			// Null is rejected before anything changes, so both parents are updated together or
			// not at all.
			if (parent == null) { throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!"); }

			_xamlParent = parent;
			base.Parent = parent.ToReparentableXrwCore();
		}

		/// <summary>
		/// Explicit interface member that forwards to the inherited ResetToOneChild.
		/// </summary>
		Xrw.XrwICompositeChildWrapper XrwIConstraintForXaml.ResetToOneChild(Xrw.XrwICompositeChildWrapper childWrapper)
		{
			return ResetToOneChild(childWrapper);
		}
		#endregion //Creation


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

		/// <summary>
		/// Each font member forwards to the inherited method and returns its result unchanged.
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
	} //class XrwFrameForXaml
} //namespace XrwXAML
