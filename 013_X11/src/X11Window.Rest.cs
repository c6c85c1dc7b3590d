using System;
using System.IO;
using Xrw;

namespace X11
{
	/// <summary>
	/// X11 native window class: its constructor, application icon and status line.
	/// </summary>
	public partial class X11Window : XrwApplicationShell
	{
		/// <summary>
		/// The application icon, a 16 by 16 bitmap shipped beside the program.
		/// </summary>
		private static readonly string APPICON_FILEPATH = Path.Combine (Path.GetDirectoryName (typeof (X11Window).Assembly.Location), "XrwIcon16.bmp");

		/// <summary>
		/// The status line at the bottom of the window; every status text ends up here.
		/// </summary>
		private XrwLabel _labelStatus;

		/// <summary>
		/// Create the main window (not yet mapped); <see cref="Run"/> fills and shows it.
		/// </summary>
		/// <param name="assignedPosition">
		/// The position of the window on the screen.
		/// </param>
		/// <param name="assignedSize">
		/// The requested size of the window; it receives the size given.
		/// </param>
		public X11Window (ref TPoint assignedPosition, ref TSize assignedSize)
			: base (ref assignedPosition, ref assignedSize)
		{
		}
	}
}
