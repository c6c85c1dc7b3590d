/*
 * Fills a user control's cell container with five small bitmap images, loaded at construction from
 * an Images folder next to the executing assembly, one Image control per file.
 */
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace SrcChess2
{
  /// <summary>
  /// Lost chess piece display control
  /// </summary>
  public partial class LostPiecesControl : UserControl
  {
    #region ConstructionAndDestruction
    /// <summary>
    /// Default constructor.
    /// </summary>
    public LostPiecesControl()
    {
      // Must run before filling, since it loads the markup that sets up CellContainer.
      this.InitializeComponent();
      this.FillCellContainer();
    }
    #endregion
    #region InternalMethods
    /// <summary>
    /// Appends rather than replaces, so each call adds five more images to CellContainer.
    /// </summary>
    public void FillCellContainer()
    {
      BitmapImage bitmapImage = null;
      Image imageControl = null;

      // Add first five images
      for (int i = 0; i < 5; i++)
      {
        // Determine image path
        string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        // Indexes 0 to 3 select their own file; index 4, the last, falls to the else branch.
        if (i == 0)
          path = path + Path.DirectorySeparatorChar + "Images" + Path.DirectorySeparatorChar + "copy16.bmp";
        else if (i == 1)
          path = path + Path.DirectorySeparatorChar + "Images" + Path.DirectorySeparatorChar + "exit16.bmp";
        else if (i == 2)
          path = path + Path.DirectorySeparatorChar + "Images" + Path.DirectorySeparatorChar + "info16.bmp";
        else if (i == 3)
          path = path + Path.DirectorySeparatorChar + "Images" + Path.DirectorySeparatorChar + "paste16.bmp";
        else
          path = path + Path.DirectorySeparatorChar + "Images" + Path.DirectorySeparatorChar + "quest16.bmp";

        // Create Image Control and add to cell container
        bitmapImage = new BitmapImage(new System.Uri(path));
        imageControl = new Image();
        imageControl.Source = bitmapImage;
        // Added in index order, so copy16 comes first and quest16 last.
        CellContainer.Children.Add(imageControl);
      }
    }
    #endregion
  }
}
