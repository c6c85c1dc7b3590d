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

		/// <summary>
		/// Take over the attributes the template store has been given (see
		/// 'AttributeStoreForVisibleRectObj.UpdateWith').
		/// </summary>
		/// <param name="templateAttributes">The template store.</param>
		public void UpdateWith (AttributeStoreForCore templateAttributes)
		{
			base.UpdateWith (templateAttributes);
		}
	}
}
