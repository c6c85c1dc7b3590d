using System.Windows;
using System.Windows.Media;

using Matrix = System.Windows.Media.Matrix;

namespace System.Windows.Controls
{
    /// <summary>
    /// This specifies the direction in which content can be stretched.
    /// </summary>
    public enum StretchDirection
    {
      /// <summary>
      /// Content can be stretched both up and down as well as left and right
      /// </summary>
      Both        = 2,

      /// <summary>
      /// Content can be stretched downward and to the right. It will not be
      /// stretched upward and to the left.
      /// </summary>
      DownOnly    = 1,

      /// <summary>
      /// Content can be stretched upward and to the left. It will not be
      /// stretched downward and to the right.
      /// </summary>
      UpOnly      = 0
    }
}
