/*
 * Wraps the toolkit scale for XAML use. Horizontal and vertical factories set the direction,
 * stretch the scale to the available width and derive the step size from the thumb range. The
 * thumb range and value properties are redeclared and forward unchanged to the base.
 * RegisterDefaultEvents hands the instance to the base class's static registration.
 */
using System;
using X11;
using Xrw;
using d = System.Drawing;
using utils = Xrw.Utils;
using sysutils = System.Windows.Input;
using System.Windows;

namespace XrwXAML {

	internal class XrwScaleForXaml : XrwScale, XrwICoreForXaml, XrwIRangeForXaml, XrwIObjectForXaml {

		/// <summary>
		/// Every scale made here has its own window, since hasOwnWindow is passed as true.
		/// </summary>
		protected XrwScaleForXaml(
			FrameworkElement parent,
			FrameworkElement wrapper,
			d.Point assignedPosition, d.Size assignedSize,
			float thumbMinValue, float thumbMaxValue)
		: base(
			parent.UnderlayingObject as XrwCore,
			true,
			ref assignedPosition, ref assignedSize,
			thumbMinValue, thumbMaxValue) {

			if (parent == null)
				throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			if (wrapper == null)
				throw new ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");

			_xamlParent = parent;
			_xamlWrapper = wrapper;
		}

		public static XrwScaleForXaml NewHScaleForXaml(
			FrameworkElement parent,
			System.Windows.Controls.Control wrapper,
			float thumbMinValue, float thumbMaxValue) {

			d.Point position = new d.Point(0, 0);
			d.Size size = new d.Size(-1, -1);

			XrwScaleForXaml sc = new XrwScaleForXaml(parent, wrapper, position, size, thumbMinValue, thumbMaxValue);
			// Direction is fixed right after construction through the base field, not through a
			// property.
			sc._isHorizontal = true;
			sc.ExpandToAvailableWidth = true;
			// One step is a hundredth of the range. For example, min 0 and max 200 give a step of
			// 2, and min 0 and max 1 give 0.01. Equal bounds give a step of 0.
			sc._rangeStepWidth = (thumbMaxValue - thumbMinValue) / 100;

			return sc;
		}

		public static XrwScaleForXaml NewVScaleForXaml(
			FrameworkElement parent,
			System.Windows.Controls.Control wrapper,
			float thumbMinValue, float thumbMaxValue) {

			d.Point position = new d.Point(0, 0);
			d.Size size = new d.Size(-1, -1);

			XrwScaleForXaml sc = new XrwScaleForXaml(parent, wrapper, position, size, thumbMinValue, thumbMaxValue);
			sc._isHorizontal = false;
			sc.ExpandToAvailableWidth = true;
			// Same step rule as the horizontal factory: (max - min) / 100.
			sc._rangeStepWidth = (thumbMaxValue - thumbMinValue) / 100;

			return sc;
		}

		/// <summary>
		/// Not called by either factory, so callers attach default handlers themselves.
		/// </summary>
		public void RegisterDefaultEvents() {
			XrwScale.RegisterDefaultEvents(this);
		}


		private System.Windows.FrameworkElement _xamlParent;
		private System.Windows.FrameworkElement _xamlWrapper;

		public System.Windows.FrameworkElement XamlParent {
			get {
				return _xamlParent;
			}
		}

		public System.Windows.FrameworkElement XamlWrapper {
			get {
				return _xamlWrapper;
			}
		}


		/// <summary>
		/// These three properties hide the base ones with new and forward get and set unchanged, so
		/// the values, checks and side effects are those of the base.
		/// </summary>
		public new float ThumbMaxValue {
			get {
				return base.ThumbMaxValue;
			}
			set {
				base.ThumbMaxValue = value;
			}
		}

		public new float ThumbMinValue {
			get {
				return base.ThumbMinValue;
			}
			set {
				base.ThumbMinValue = value;
			}
		}

		public new float ThumbValue {
			get {
				return base.ThumbValue;
			}
			set {
				base.ThumbValue = value;
			}
		}


		/// <summary>
		/// Keeps XamlParent and the toolkit Parent in step. Parent becomes null when the new
		/// parent's underlying object is not an XrwCore.
		/// </summary>
		public void Reparent(System.Windows.FrameworkElement parent) {
			if (parent == null)
				throw new ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");

			_xamlParent = parent;
			Parent = parent.UnderlayingObject as XrwCore;
		}

	}

}
