using System.Collections.Generic;
using System.Linq;
using SrcChess2;
using Xunit;

namespace Xrw.Tests
{
	/// <summary>The move viewer of SrcChess2 (005), as its example program shows it.</summary>
	public class SrcChess2Tests
	{
		[Fact]
		public void TheMoveViewersListHoldsTheSampleMovesInItsThreeColumns ()
		{
			new XrwXAML.Application ();
			XrwXAML.Window window = new XrwXAML.Window (-1, -1);
			try
			{
				XrwXAML.GridView view = new MoveViewer ().listViewMoveList.View;
				// Each row as its three columns (Step, Who, Move) show it.
				IEnumerable<string> rows = view.ListItems.Select (item => string.Join (" | ", view.Columns.Select (column => column.GetValue (item, false))));
				Assert.Equal (new string[] { "1a | White pawn | D2-D4", "1b | Black pawn | D7-D5", "2a | White knight | B1-C3", "2b | Black knight | B8-C6" }, rows);
			}
			finally
			{
				((XrwApplicationShell)window.UnderlayingObjectForXaml).Dispose ();
			}
		}
	}
}
