/*
 * Holds background brushes and light and dark shadow colors, each with a separate focused variant,
 * and records in _setFlags which ones were set explicitly. UpdateWith uses those flags to merge a
 * template into this store, so unset template values never overwrite existing ones.
 */
using X11;

namespace Xrw
{
	public class AttributeStoreForVisibleRectObj : AttributeStoreForRectObjAndFigure
	{
		protected X11BrushInfo _backgroundBrush;
		protected X11BrushInfo _focusedBackgroundBrush;


		protected TColor _shadowColorDark;
		protected TColor _shadowColorLight;
		protected TColor _focusedShadowColorDark;
		protected TColor _focusedShadowColorLight;


		public AttributeStoreForVisibleRectObj()
		{
		}

		/// <summary>
		/// Bits 8 to 13 of _setFlags, one per attribute; the `new` modifier hides inherited members
		/// of the same names, so code in this class reads these values.
		/// </summary>
		protected static new int BACKGROUNDBRUSH_SET = (1 << 8);
		protected static new int FOCUSEDBACKGROUNDBRUSH_SET = (1 << 9);

		protected static new int SHADOWCOLORDARK_SET = (1 << 10);
		protected static new int SHADOWCOLORLIGHT_SET = (1 << 11);
		protected static new int FOCUSEDSHADOWCOLORDARK_SET = (1 << 12);
		protected static new int FOCUSEDSHADOWCOLORLIGHT_SET = (1 << 13);

		#region InjectableAttributeStore
		public override X11BrushInfo BackgroundBrush
		{
			get { return _backgroundBrush; }
			set
			{
				_backgroundBrush = value;
				// Setting the flag, even to a default or null value, marks the attribute as
				// explicit for a later UpdateWith.
				_setFlags |= BACKGROUNDBRUSH_SET;
			}
		}

		public override X11BrushInfo FocusedBackgroundBrush
		{
			get { return _focusedBackgroundBrush; }
			set
			{
				_focusedBackgroundBrush = value;
				_setFlags |= FOCUSEDBACKGROUNDBRUSH_SET;
			}
		}

		public override TColor ShadowColorDark
		{
			get { return _shadowColorDark; }
			set
			{
				_shadowColorDark = value;
				_setFlags |= SHADOWCOLORDARK_SET;
			}
		}
		public override TColor ShadowColorLight
		{
			get { return _shadowColorLight; }
			set
			{
				_shadowColorLight = value;
				_setFlags |= SHADOWCOLORLIGHT_SET;
			}
		}
		public override TColor FocusedShadowColorDark
		{
			get { return _focusedShadowColorDark; }
			set
			{
				_focusedShadowColorDark = value;
				_setFlags |= FOCUSEDSHADOWCOLORDARK_SET;
			}
		}
		public override TColor FocusedShadowColorLight
		{
			get { return _focusedShadowColorLight; }
			set
			{
				_focusedShadowColorLight = value;
				_setFlags |= FOCUSEDSHADOWCOLORLIGHT_SET;
			}
		}

		/// <summary>
		/// The base attributes are merged first, then each of the six attributes is copied only if
		/// its bit is set in the template's _setFlags.
		/// </summary>
		public void UpdateWith(AttributeStoreForVisibleRectObj templateAttributes)
		{
			base.UpdateWith(templateAttributes);
			// For example, if the template set only ShadowColorDark, its flags hold 1 << 10
			// (1024), so only the third check passes and the other five fields keep their values.
			if ((templateAttributes._setFlags & BACKGROUNDBRUSH_SET) == BACKGROUNDBRUSH_SET)
			{
				// Assigning the field directly leaves this store's _setFlags unchanged, so copied
				// values do not count as set if this store later serves as a template.
				_backgroundBrush = templateAttributes.BackgroundBrush;
			}
			if ((templateAttributes._setFlags & FOCUSEDBACKGROUNDBRUSH_SET) == FOCUSEDBACKGROUNDBRUSH_SET)
			{
				_focusedBackgroundBrush = templateAttributes.FocusedBackgroundBrush;
			}
			if ((templateAttributes._setFlags & SHADOWCOLORDARK_SET) == SHADOWCOLORDARK_SET)
			{
				_shadowColorDark = templateAttributes.ShadowColorDark;
			}
			if ((templateAttributes._setFlags & SHADOWCOLORLIGHT_SET) == SHADOWCOLORLIGHT_SET)
			{
				_shadowColorLight = templateAttributes.ShadowColorLight;
			}
			if ((templateAttributes._setFlags & FOCUSEDSHADOWCOLORDARK_SET) == FOCUSEDSHADOWCOLORDARK_SET)
			{
				_focusedShadowColorDark = templateAttributes.FocusedShadowColorDark;
			}
			if ((templateAttributes._setFlags & FOCUSEDSHADOWCOLORLIGHT_SET) == FOCUSEDSHADOWCOLORLIGHT_SET)
			{
				_focusedShadowColorLight = templateAttributes.FocusedShadowColorLight;
			}

		}
		#endregion
		
	}
}
