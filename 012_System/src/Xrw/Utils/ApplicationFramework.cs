using System;
using System.Diagnostics;
using X11;

namespace Xrw.Utils
{
	/// <summary>
	/// Services of the application as a whole: a status line any part of the program can write to
	/// (the main window shows it by handling <see cref="WriteStatusText"/>) and the window icon.
	/// </summary>
	public static class ApplicationFramework
	{
		/// <summary>A status text has been written; the main window shows it.</summary>
		public static event Action<string> WriteStatusText;

		/// <summary>Write a status text (to whoever handles <see cref="WriteStatusText"/>).</summary>
		/// <param name="message">The text.</param>
		public static void WriteStatus (string message)
		{
			Action<string> handler = WriteStatusText;
			if (handler != null)
				handler (message);
			else
				SimpleLog.LogLine (TraceEventType.Information, "Status: " + message);
		}

		/// <summary>Set the icon the window manager shows for a shell from a bitmap file (.bmp).</summary>
		/// <param name="shell">The shell (application or dialog shell).</param>
		/// <param name="iconFilePath">The path of the icon file.</param>
		public static void SetWmShellIcon (XrwWmShell shell, string iconFilePath)
		{
			if (shell == null)
			{
				SimpleLog.LogLine (TraceEventType.Error, "ApplicationFramework::SetWmShellIcon () No shell to set the icon of.");
				return;
			}
			shell.SetWmShellIcon (iconFilePath);
		}
	}
}
