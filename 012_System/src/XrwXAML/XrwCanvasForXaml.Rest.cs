using Xrw;

namespace XrwXAML
{
	/// <summary>The rest of the canvas for XAML: the attribute store the XAML element reads.</summary>
	public partial class XrwCanvasForXaml
	{
		/// <summary>The attribute store of the canvas (null if it holds a store of another type).</summary>
		public AttributeStoreForCore UnderlayingAttributeStore
		{
			get { return __attributeStore as AttributeStoreForCore; }
			set { __attributeStore = value; }
		}
	}
}
