/// <summary>
/// Empty class whose only member is a constructor that does nothing.
/// </summary>
class Placeholder
{
	public Placeholder()
	{
	}
}
