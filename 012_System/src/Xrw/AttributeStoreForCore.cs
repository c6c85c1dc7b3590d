namespace Xrw
{
	/// <summary>
	/// The attribute store of every widget (<see cref="XrwCore"/>): the attributes of visible rect
	/// objects. 'UpdateWith' takes the store of another widget (or of a style) as template.
	/// </summary>
	public class AttributeStoreForCore : AttributeStoreForVisibleRectObj
	{
		public AttributeStoreForCore ()
		{
		}
	}
}
