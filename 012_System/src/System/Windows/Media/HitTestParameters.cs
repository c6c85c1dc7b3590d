namespace System.Windows.Media
{
	/// <summary>
	/// What a hit test tests against; a visual handles the kinds of parameters it knows.
	/// </summary>
	public abstract class HitTestParameters
	{
	}
}
