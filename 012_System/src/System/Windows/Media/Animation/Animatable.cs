namespace System.Windows.Media.Animation
{
	/// <summary>
	/// Base of the freezable media objects (transforms, path figures) whose dependency properties
	/// could be animated; the framework runs no animations, so it adds nothing to Freezable.
	/// </summary>
	public abstract class Animatable : Freezable
	{
	}
}
