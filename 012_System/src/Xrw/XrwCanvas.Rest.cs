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
    }
  }
}
