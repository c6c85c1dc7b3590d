using System.Windows;
using System.Runtime.CompilerServices;
using MS.Internal.KnownBoxes;

namespace System.Windows.Controls
{
    /// <summary>
    /// Defines the orientation of a control or its content.
    /// </summary>
    public enum Orientation
    {
	    /// <summary>
	    /// Arranged horizontally
	    /// </summary>
        Horizontal  = 0,
	    /// <summary>
	    /// Arranged vertically
	    /// </summary>
        Vertical    = 1,
    }
}
