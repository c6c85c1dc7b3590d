using System.Windows;
using X11;

namespace Xrw
{
	/// <summary>
	/// The attribute store of rect objects and figures: geometry related attributes (margin,
	/// arrangement, flow direction, frame width, constraints), opacity, tool tip, name and tag.
	/// Every attribute assigned is marked in '_setFlags', so 'UpdateWith' merges exactly the
	/// attributes a template store has been given. The colours and brushes are kept, but not merged
	/// from templates: that is the business of 'AttributeStoreForVisibleRectObj'.
	/// </summary>
	public class AttributeStoreForRectObjAndFigure : InjectableAttributeStore
	{
		/// <summary>
		/// The attributes assigned to this store, one bit each. This store uses bits 0 to 7; the
		/// derived stores use the bits above.
		/// </summary>
		protected int _setFlags = 0;

		protected static int MARGIN_SET = (1 << 0);
		protected static int HORIZONTALARRANGEMENT_SET = (1 << 1);
		protected static int VERTICALARRANGEMENT_SET = (1 << 2);
		protected static int FLOWDIRECTION_SET = (1 << 3);
		protected static int FRAMEWIDTH_SET = (1 << 4);
		protected static int OPACITY_SET = (1 << 5);
		protected static int TOOLTIP_SET = (1 << 6);
		protected static int CONSTRAINTS_SET = (1 << 7);

		private Thickness _margin = new Thickness (0.0);
		private HorizontalAlignment _horizontalArrangement = HorizontalAlignment.Stretch;
		private VerticalAlignment _verticalArrangement = VerticalAlignment.Stretch;
		private FlowDirection _flowDirection = FlowDirection.LeftToRight;
		private int _frameWidth = 0;
		private double _opacity = 1.0;
		private string _toolTip = null;
		private object _constraints = null;

		public AttributeStoreForRectObjAndFigure ()
		{
		}

		#region InjectableAttributeStore

		public override X11BrushInfo BackgroundBrush { get; set; }

		public override X11BrushInfo FocusedBackgroundBrush { get; set; }

		public override TColor ShadowColorDark { get; set; } = TColor.Black;

		public override TColor ShadowColorLight { get; set; } = TColor.Black;

		public override TColor FocusedShadowColorDark { get; set; } = TColor.Black;

		public override TColor FocusedShadowColorLight { get; set; } = TColor.Black;

		public override int FrameWidth
		{
			get { return _frameWidth; }
			set
			{
				_frameWidth = value;
				_setFlags |= FRAMEWIDTH_SET;
			}
		}

		public override double Opacity
		{
			get { return _opacity; }
			set
			{
				_opacity = value;
				_setFlags |= OPACITY_SET;
			}
		}

		public override string ToolTip
		{
			get { return _toolTip; }
			set
			{
				_toolTip = value;
				_setFlags |= TOOLTIP_SET;
			}
		}

		public override Thickness Margin
		{
			get { return _margin; }
			set
			{
				_margin = value;
				_setFlags |= MARGIN_SET;
			}
		}

		public override object Constraints
		{
			get { return _constraints; }
			set
			{
				_constraints = value;
				_setFlags |= CONSTRAINTS_SET;
			}
		}

		/// <summary>The name of the object; it belongs to the object, so it is never merged.</summary>
		public override string Name { get; set; }

		/// <summary>The tag of the object; it belongs to the object, so it is never merged.</summary>
		public override object Tag { get; set; }

		#endregion

		/// <summary>How the object is arranged horizontally within the space its parent gives it.</summary>
		public HorizontalAlignment HorizontalArrangement
		{
			get { return _horizontalArrangement; }
			set
			{
				_horizontalArrangement = value;
				_setFlags |= HORIZONTALARRANGEMENT_SET;
			}
		}

		/// <summary>How the object is arranged vertically within the space its parent gives it.</summary>
		public VerticalAlignment VerticalArrangement
		{
			get { return _verticalArrangement; }
			set
			{
				_verticalArrangement = value;
				_setFlags |= VERTICALARRANGEMENT_SET;
			}
		}

		/// <summary>The direction text and children flow in.</summary>
		public FlowDirection FlowDirection
		{
			get { return _flowDirection; }
			set
			{
				_flowDirection = value;
				_setFlags |= FLOWDIRECTION_SET;
			}
		}

		/// <summary>
		/// Take over the attributes the template store has been given (its set-bits); attributes the
		/// template never got keep their current value here. The set-bits of this store stay as
		/// they are.
		/// </summary>
		/// <param name="templateAttributes">The template store (for example that of a style).</param>
		public void UpdateWith (AttributeStoreForRectObjAndFigure templateAttributes)
		{
			if (templateAttributes == null)
				return;

			int flags = templateAttributes._setFlags;
			if ((flags & MARGIN_SET) == MARGIN_SET)
				_margin = templateAttributes._margin;
			if ((flags & HORIZONTALARRANGEMENT_SET) == HORIZONTALARRANGEMENT_SET)
				_horizontalArrangement = templateAttributes._horizontalArrangement;
			if ((flags & VERTICALARRANGEMENT_SET) == VERTICALARRANGEMENT_SET)
				_verticalArrangement = templateAttributes._verticalArrangement;
			if ((flags & FLOWDIRECTION_SET) == FLOWDIRECTION_SET)
				_flowDirection = templateAttributes._flowDirection;
			if ((flags & FRAMEWIDTH_SET) == FRAMEWIDTH_SET)
				_frameWidth = templateAttributes._frameWidth;
			if ((flags & OPACITY_SET) == OPACITY_SET)
				_opacity = templateAttributes._opacity;
			if ((flags & TOOLTIP_SET) == TOOLTIP_SET)
				_toolTip = templateAttributes._toolTip;
			if ((flags & CONSTRAINTS_SET) == CONSTRAINTS_SET)
				_constraints = templateAttributes._constraints;
		}
	}
}
