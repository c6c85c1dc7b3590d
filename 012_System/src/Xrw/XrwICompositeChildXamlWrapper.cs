using System.Windows;

namespace Xrw
{
	/// <summary>
	/// A child wrapper of the XAML layer: the element that wraps an Xrw widget or figure, whose
	/// style triggers may change the look of the widget while it is drawn.
	/// </summary>
	public interface XrwICompositeChildXamlWrapper : XrwICompositeChildWrapper
	{
		/// <summary>Place the element (and so the wrapped widget) within the indicated rectangle.</summary>
		/// <param name="finalRect">The rectangle assigned by the parent's layout.</param>
		void Arrange (Rect finalRect);

		/// <summary>The first style trigger whose condition is met now, null if none.</summary>
		TriggerBase FindTriggerOnCondition ();

		/// <summary>The setter of the indicated property within a trigger, null if the trigger has none.</summary>
		/// <param name="trigger">The trigger to search.</param>
		/// <param name="propertyName">The name of the property the setter sets.</param>
		Setter FindSetter (TriggerBase trigger, string propertyName);
	}
}
