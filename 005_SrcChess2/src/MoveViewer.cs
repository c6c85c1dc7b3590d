using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace SrcChess2
{
  /// <summary>
  /// Display data of a single move list item.
  /// </summary>
  public class MoveItem
  {
    /// <summary>
    /// Values are stored as given and shown as text, so null or empty strings just leave a blank
    /// cell.
    /// </summary>
    public MoveItem(string step, string who, string move)
    {
      Step = step;
      Who = who;
      Move = move;
    }

    public string Step { get; set; }
    public string Who { get; set; }
    public string Move { get; set; }
  }

  /// <summary>
  /// Collection of move details
  /// </summary>
  public class MoveItemList : ObservableCollection<MoveItem>
  {
    /// <summary>
    /// Constructor
    /// Initialize the MoveItemList with some sample moves.
    /// </summary>
    public MoveItemList()
    {
      // The list is never empty after construction; these four entries show in the move viewer
      // through the MoveListData resource.
      this.Add(new MoveItem("1a",  "White pawn",      "D2-D4"));
      this.Add(new MoveItem("1b",  "Black pawn",      "D7-D5"));
      this.Add(new MoveItem("2a",  "White knight",    "B1-C3"));
      this.Add(new MoveItem("2b",  "Black knight",    "B8-C6"));
    }
  }

  /// <summary>
  /// User control contents of a user control
  /// </summary>
  public partial class MoveViewer : UserControl
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public MoveViewer()
    {
      // Builds the list view whose columns bind to Step, Who and Move.
      this.InitializeComponent();
    }
  }
}
