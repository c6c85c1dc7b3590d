namespace Xrw
{
	/// <summary>
	/// Marks an Xrw object that carries a geometry (a figure) and can stand for it wherever a
	/// geometry is wrapped (see <see cref="BaseGeometryWrapper"/>).
	/// </summary>
	public interface XrwGeometryWrapper
	{
	}
}
