using System;
using System.Windows;
using X11;

namespace System.Windows.Media.Animation
{
  /// <summary>
  /// Stub. Partial implementation.
  /// </summary>
  public class AnimationTimeline
  {
    /// <summary>
    /// Gets or sets a value that allows the timing system to begin playback of the animation
    /// slightly later than the intended syncronization point. This supports large-scale
    /// syncronization where many systems are cooperating.
    /// </summary>
    public Object BeginTime;

    public AnimationTimeline() : base()
    {
    }
  }
}
