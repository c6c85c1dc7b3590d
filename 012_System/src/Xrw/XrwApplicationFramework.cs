namespace Xrw
{
	/// <summary>
	/// The application as a whole (a single instance): it knows the application shell, the main
	/// window every other window and message box belongs to.
	/// </summary>
	public class XrwApplicationFramework
	{
		private static readonly XrwApplicationFramework _instance = new XrwApplicationFramework ();

		private XrwApplicationShell _applicationShell = null;

		private XrwApplicationFramework ()
		{
		}

		/// <summary>The single instance.</summary>
		public static XrwApplicationFramework Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// The application shell; set when it is created, null before and after it is disposed.
		/// </summary>
		public XrwApplicationShell ApplicationShell
		{
			get { return _applicationShell; }
			internal set { _applicationShell = value; }
		}
	}
}
