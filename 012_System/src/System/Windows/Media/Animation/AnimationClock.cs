using System.Windows;
using X11;

namespace System.Windows.Media.Animation
{
  /// <summary>
  /// Stub. Partial implementation.
  /// </summary>
  public class AnimationClock
  {
    /// <summary>
    /// Carries no state.
    /// </summary>
    public AnimationClock()
    {
    }
  }
}
