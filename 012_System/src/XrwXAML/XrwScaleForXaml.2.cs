/*
 * Wraps an Xrw scale, a range control with a thumb, for XAML. Two factories build it horizontally
 * or vertically. Each factory sets the orientation flag, asks the scale to expand to the available
 * width, and derives the step width as one hundredth of the value range. The three Thumb*
 * properties publish the base range values through XrwIRangeForXaml. The usual attribute-store and
 * reparenting members let the XAML layer adjust the scale later.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using X11;
using Gdk;

using Xrw;

namespace XrwXAML {
  internal class XrwScaleForXaml : XrwScale, XrwICoreForXaml, XrwIRangeForXaml {
    #region includes of XrwIObjectForXaml
    #region accessors
    public AttributeStoreForCore UnderlayingAttributeStore {
      get { return __attributeStore as AttributeStoreForCore; }
      set { __attributeStore = value; }
    }

    public FrameworkElement XamlParent {
      get { return _xamlParent; }
    }

    public FrameworkElement XamlWrapper {
      get { return _xamlWrapper; }
    }
    #endregion // accessors
    #endregion // includes of XrwIObjectForXaml

    #region includes of XrwIRangeForXaml
    #region accessors
    /// <summary>
    /// Each Thumb* property reads and writes the base member of the same name, so the interface and
    /// the Xrw scale share one value.
    /// </summary>
    public float ThumbMaxValue {
      get { return base.ThumbMaxValue; }
      set { base.ThumbMaxValue = value; }
    }
	
    public float ThumbMinValue {
      get { return base.ThumbMinValue; }
      set { base.ThumbMinValue = value; }
    }
	
    public float ThumbValue {
      get { return base.ThumbValue; }
      set { base.ThumbValue = value; }
    }
    #endregion // accessors
    #endregion // includes of XrwIRangeForXaml

    #region includes of XrwICompositeChild
    /// <summary>
    /// Installs the template when no AttributeStoreForCore exists yet, otherwise merges it with
    /// UpdateWith.
    /// </summary>
    public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes) { //PRE: templateAttributes != null as specified in interface
      AttributeStoreForCore store = AttributeStore as AttributeStoreForCore;

      if (store == null) {
        AttributeStore = templateAttributes; // this will implicitly cast templateAttributes to InjectableAttributeStore
      }
      else {
        store.UpdateWith(templateAttributes);
      }

      return (AttributeStore as AttributeStoreForCore);
    }

    /// <summary>
    /// A null parent throws before either link changes; XamlParent is updated first, then the Xrw
    /// Parent.
    /// </summary>
    public void Reparent(FrameworkElement parent) {
      if (parent == null) {
	throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
      }
      _xamlParent = parent;
      Parent = parent.ToReparentableXrwCore(); // the original Xrw parent will stay to remain in an undefined state that should not be accesed anyway
    }
    #endregion // includes of XrwICompositeChild

    /// <summary>
    /// The base receives true as its second argument, together with the thumb range.
    /// </summary>
    protected XrwScaleForXaml(FrameworkElement parent,
			      FrameworkElement wrapper,
			      Point assignedPosition,
			      Size assignedSize,
			      float thumbMinValue, float thumbMaxValue) : base(parent.UnderlayingObjectForXaml as XrwCore, true,
											       ref assignedPosition, ref assignedSize,
											       thumbMinValue, thumbMaxValue) {
      if (parent == null) {
	throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
      }
      if (wrapper == null) {
	throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
      }
      _xamlParent = parent;
      _xamlWrapper = wrapper;
    }
	
    #region static constructors and other methods
    public static XrwScaleForXaml NewHScaleForXaml(FrameworkElement parent, Control wrapper,
						   float thumbMinValue, float thumbMaxValue) {
      Point location = new Point(0.0, 0.0);
      Size size = new Size(-1.0, -1.0);
      XrwScaleForXaml result = new XrwScaleForXaml(parent, wrapper, location, size, thumbMinValue, thumbMaxValue);
      result._isHorizontal      = true;
      result.ExpandToAvailableWidth    = true;
      // The step is one hundredth of the range: bounds 0 to 50 give 0.5, and equal bounds give a
      // step of 0.
      result._rangeStepWidth    = (thumbMaxValue - thumbMinValue) / 100.0f;
      return (result);
    }

    public static XrwScaleForXaml NewVScaleForXaml(FrameworkElement parent, Control wrapper,
						   float thumbMinValue, float thumbMaxValue) {
      Point location = new Point(0.0, 0.0);
      Size size = new Size(-1.0, -1.0);
      XrwScaleForXaml result = new XrwScaleForXaml(parent, wrapper, location, size, thumbMinValue, thumbMaxValue);
      // Same construction and step rule as the horizontal factory; only _isHorizontal differs.
      result._isHorizontal      = false;
      result.ExpandToAvailableWidth    = true;
      result._rangeStepWidth    = (thumbMaxValue - thumbMinValue) / 100.0f;
      return (result);
    }
    #endregion // static constructors and other methods

    /// <summary>
    /// Delegates to the inherited overload with this instance as the target.
    /// </summary>
    public void RegisterDefaultEvents() {
      RegisterDefaultEvents(this);
    }
  }
}
