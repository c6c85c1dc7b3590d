namespace Xrw {
  public partial class XrwCanvas {
    /// <summary>The position of a canvas child: its distance to the left, right, top and bottom edge of the canvas.</summary>
    public partial class ChildConstraints {
      /// <summary>The distance of the child to the left edge of the canvas.</summary>
      public double Left;
      /// <summary>The distance of the child to the right edge of the canvas.</summary>
      public double Right;
      /// <summary>The distance of the child to the top edge of the canvas.</summary>
      public double Top;
      /// <summary>The distance of the child to the bottom edge of the canvas.</summary>
      public double Bottom;
      /// <summary>The factors the child is scaled by with the canvas, after it is placed (see <see cref="XrwCanvas.CalculateChildLayout"/>).</summary>
      public System.Windows.Point Scale = new System.Windows.Point(1, 1);
    }
  }
}
