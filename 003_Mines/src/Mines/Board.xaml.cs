namespace Mines
{
	public partial class Board
	{
		/// <summary>
		/// Every board control is built from its XAML resources before use.
		/// </summary>
		public Board ()
		{
			this.InitializeComponent (); // the Resource Pack will give us the Xaml Sources and compile the .g.cs for us ;-)
		}
	}
}
