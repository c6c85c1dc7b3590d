using System.Reflection;
using System.Windows.Controls;
using System.Windows.Markup;

using SrcChess2;

namespace SrcChess2Example
{
	/// <summary>
	/// Shows the two chess controls of SrcChess2 side by side in one window: the move list on the
	/// left, the lost pieces on the right.
	/// </summary>
	public class App : XrwXAML.Application
	{
		public App ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// Builds the window with its two controls, then runs until the window is closed.
		/// </summary>
		public override void InitializeComponent ()
		{
			MainWindow = new XrwXAML.Window (-1, -1);
			MainWindow.SetAssignedSize (new System.Drawing.Size (400, 200));
			MainWindow.Title = "SrcChess2 Controls";

			Grid grid = new Grid ();
			((IAddChild)MainWindow).AddChild (grid);
			grid.AddColumn ("*");
			grid.AddColumn ("*");
			MoveViewer moveViewer = new MoveViewer ();
			grid.AddChild (moveViewer);
			LostPiecesControl lostPieces = new LostPiecesControl ();
			grid.AddChild (lostPieces);
			grid.SetChildConstraints (lostPieces, "", "1", "0", "", "");

			Run ();
		}

		public static int Main ()
		{
			return XrwXAML.Application.Main (Assembly.GetExecutingAssembly ());
		}
	}
}
