using Xrw;

namespace XrwXAML
{
	/// <summary>The rest of the ribbon panel for XAML: the attribute store the XAML element reads.</summary>
	public partial class XrwRibbonPanelForXaml
	{
		/// <summary>The attribute store of the panel (null if it holds a store of another type).</summary>
		public AttributeStoreForCore UnderlayingAttributeStore
		{
			get { return __attributeStore as AttributeStoreForCore; }
			set { __attributeStore = value; }
		}
	}
}
