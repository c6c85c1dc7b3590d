/*
 * Chess board control subclass that only forwards construction to its base.
 */
namespace SrcChess2
{
  public class LocalChessBoardControl : ChessBoardControl
  {
    #region ConstructionAndDestruction
    public LocalChessBoardControl() : base()
    {
    }
    #endregion
  }
}
