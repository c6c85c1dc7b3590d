using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Media.Animation;

using System.Runtime.CompilerServices;

using MS.Internal;
using MS.Internal.KnownBoxes;


using Transform = System.Windows.Media.Transform;

using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace System.Windows.Controls
{
    /// <summary>
    /// State of the clock.
    /// </summary>
    public enum MediaState
    {
        /// <summary>
        /// The media will be in its default behavior.
        /// </summary>
        Manual,

        /// <summary>
        /// Theoretically Play instructs the clock to go to Active. Media clock can still be held off with SpeedRatio 0.
        /// In media case it currently Resumes the MediaPlayer
        /// </summary>
        Play,

        /// <summary>
        /// Close causes never goes to Active. In media case it Closes the MediaPlayer
        /// </summary>
        Close,

        /// <summary>
        /// Pause suspends a live MediaClock.In media case it Pauses the MediaPlayer
        /// </summary>
        Pause,

        /// <summary>
        /// Stop Cancels the current clock.In media case it Stops and rewinds the MediaPlayer
        /// </summary>
        Stop,
    }
}
