using System.Windows;
using X11;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// The attributes of an Xrw object that can be injected from outside: set one by one (by the
	/// application or the XAML layer) or merged from a template store (a style), so several objects
	/// can share one look. Every Xrw object keeps its attributes in a store of the kind that fits it
	/// (see 'XrwObject.AttributeStore').
	/// </summary>
	public abstract class InjectableAttributeStore
	{
		/// <summary>The brush that fills the background.</summary>
		public abstract X11BrushInfo BackgroundBrush { get; set; }

		/// <summary>The brush that fills the background while the object is focused.</summary>
		public abstract X11BrushInfo FocusedBackgroundBrush { get; set; }

		/// <summary>The dark colour of a three-dimensional frame.</summary>
		public abstract TColor ShadowColorDark { get; set; }

		/// <summary>The light colour of a three-dimensional frame.</summary>
		public abstract TColor ShadowColorLight { get; set; }

		/// <summary>The dark frame colour while the object is focused.</summary>
		public abstract TColor FocusedShadowColorDark { get; set; }

		/// <summary>The light frame colour while the object is focused.</summary>
		public abstract TColor FocusedShadowColorLight { get; set; }

		/// <summary>The width of the frame in pixels.</summary>
		public abstract int FrameWidth { get; set; }

		/// <summary>The opacity, from 0.0 (transparent) to 1.0 (opaque).</summary>
		public abstract double Opacity { get; set; }

		/// <summary>The tool tip text, null if none.</summary>
		public abstract string ToolTip { get; set; }

		/// <summary>The space to keep free around the object.</summary>
		public abstract Thickness Margin { get; set; }

		/// <summary>The constraints the parent's layout reads.</summary>
		public abstract object Constraints { get; set; }

		/// <summary>The name of the object.</summary>
		public abstract string Name { get; set; }

		/// <summary>Any object the application attaches to the object.</summary>
		public abstract object Tag { get; set; }

		/// <summary>
		/// The text styles; only the stores of objects that draw styled text have them (see
		/// 'AttributeStoreForStylableText'), every other store has none (null).
		/// </summary>
		public virtual StyleList Styles
		{
			get { return null; }
		}
	}
}
