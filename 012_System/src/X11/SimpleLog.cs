using System;
using System.Diagnostics;

namespace X11
{
	/// <summary>
	/// Minimal console logger of the framework. A line is written if its level is at least as
	/// important as <see cref="LogLevel"/> (Critical is the most important, Verbose the least).
	/// Errors and critical messages go to the standard error stream, all others to standard output.
	/// </summary>
	public static class SimpleLog
	{
		private static readonly object _lock = new object ();

		/// <summary>The least important level that is still written (default: Warning).</summary>
		public static TraceEventType LogLevel = TraceEventType.Warning;

		/// <summary>Tell whether a message of the indicated level would be written.</summary>
		/// <param name="level">The level of the message.</param>
		/// <returns>True if the level passes the current <see cref="LogLevel"/>.</returns>
		public static bool IsLogged (TraceEventType level)
		{
			// Critical = 1, Error = 2, Warning = 4, Information = 8, Verbose = 16; the activity
			// codes (Start, Stop ...) are treated like Verbose.
			int value = (int)level;
			if (value > (int)TraceEventType.Verbose)
				value = (int)TraceEventType.Verbose;
			return value <= (int)LogLevel;
		}

		/// <summary>Write one line of the indicated level.</summary>
		/// <param name="level">The level of the message.</param>
		/// <param name="message">The message text.</param>
		public static void LogLine (TraceEventType level, string message)
		{
			if (!IsLogged (level))
				return;

			lock (_lock)
			{
				var writer = (level == TraceEventType.Critical || level == TraceEventType.Error) ? Console.Error : Console.Out;
				writer.WriteLine ("{0} {1}: {2}", DateTime.Now.ToString ("HH:mm:ss.fff"), level, message);
				writer.Flush ();
			}
		}

		/// <summary>Write one line of the indicated level, composed with <see cref="string.Format(string, object[])"/>.</summary>
		/// <param name="level">The level of the message.</param>
		/// <param name="format">The composite format string.</param>
		/// <param name="args">The objects to format.</param>
		public static void LogLine (TraceEventType level, string format, params object[] args)
		{
			if (!IsLogged (level))
				return;

			string message;
			try
			{
				message = (args == null || args.Length == 0 ? format : string.Format (format, args));
			}
			catch (FormatException)
			{
				message = format + " [" + string.Join (", ", args) + "]";
			}
			LogLine (level, message);
		}
	}
}
