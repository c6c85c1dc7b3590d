namespace XrwXAML
{
	/// <summary>A view of a view model: the element whose data context the view model is.</summary>
	public interface IView
	{
		/// <summary>The data context (the view model).</summary>
		object DataContext { get; set; }
	}
}
