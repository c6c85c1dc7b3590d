namespace XamlFontApp
{
	//! Main model
	public class MainModel
	{
		/** Constructor
		 */
		public MainModel()
		{
		}
	}
}
