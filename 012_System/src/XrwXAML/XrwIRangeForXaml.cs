namespace XrwXAML
{
	/// <summary>A widget for XAML that sets a value within a range (a scale under a 'Slider').</summary>
	public interface XrwIRangeForXaml
	{
		/// <summary>The smallest value.</summary>
		float ThumbMinValue { get; set; }

		/// <summary>The greatest value.</summary>
		float ThumbMaxValue { get; set; }

		/// <summary>The value.</summary>
		float ThumbValue { get; set; }

		/// <summary>The step the value moves by.</summary>
		float ThumbStepWidth { get; set; }
	}
}
