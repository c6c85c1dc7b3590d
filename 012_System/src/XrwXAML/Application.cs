using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Data;

using X11;
using Xrw;

namespace XrwXAML
{
	/// <summary>
	/// The application of a XAML program: it starts the program (<see cref="Main"/>), knows its main
	/// window, its resources and all its windows and popups, and runs the message loop until the main
	/// window is closed (<see cref="Run"/>). The program derives its 'App' class from it; the
	/// constructor of 'App' builds the main window ('InitializeComponent') and calls 'Run'.
	/// (The XAML preprocessing members join this class in a file of their own.)
	/// </summary>
	public partial class Application
	{
		#region Fields

		/// <summary>The application of the running program.</summary>
		private static Application _current = null;

		/// <summary>The main window.</summary>
		private Window _mainWindow = null;

		/// <summary>The resources of the application.</summary>
		private readonly ResourceDictionary _resources = new ResourceDictionary ();

		/// <summary>The resources an element finds when neither it nor the application has the key.</summary>
		private readonly ResourceDictionary _defaultResources = new ResourceDictionary ();

		/// <summary>The windows and popups that exist, in the order of their creation.</summary>
		private readonly List<WindowBase> _recentlyCreatedWindows = new List<WindowBase> ();

		/// <summary>The windows of the application.</summary>
		private readonly List<Window> _windows = new List<Window> ();

		/// <summary>The popup windows of the application.</summary>
		private readonly List<PopupWindow> _popups = new List<PopupWindow> ();

		#endregion

		#region Construction

		/// <summary>
		/// Create the application: it becomes <see cref="Current"/> before the constructor of the
		/// derived class runs, so the windows that constructor creates register with it.
		/// </summary>
		public Application ()
		{
			_current = this;
		}

		#endregion

		#region Start-up

		/// <summary>
		/// Start the program of an assembly: create its 'ApplicationManifest' (a class of that name
		/// in any namespace), apply its 'StartupTheme' to the Xrw theme and create its
		/// 'StartupClass'; without a manifest create the one class of the assembly that derives from
		/// <see cref="Application"/>. Its constructor builds the main window and runs the message
		/// loop, so this returns when the main window is closed.
		/// </summary>
		/// <param name="assembly">The assembly of the program.</param>
		/// <returns>The exit code: 0 if the program ran, -1 if the assembly has no application class to start.</returns>
		public static int Main (Assembly assembly)
		{
			if (assembly == null)
				throw new ArgumentNullException ("assembly");

			Type[] types = TypesOf (assembly);
			Type startupType = null;
			Type manifestType = Array.Find (types, (Type type) => type.Name == "ApplicationManifest" && type.IsClass && !type.IsAbstract);
			if (manifestType != null)
			{
				object manifest = Activator.CreateInstance (manifestType);
				ApplyTheme (ManifestValue (manifest, "StartupTheme"));

				string startupClass = ManifestValue (manifest, "StartupClass");
				if (!string.IsNullOrEmpty (startupClass))
					startupType = assembly.GetType (startupClass) ?? Array.Find (types, (Type type) => type.Name == startupClass);
			}
			if (startupType == null)
			{
				Type[] applicationTypes = Array.FindAll (types, (Type type) => type.IsSubclassOf (typeof (Application)) && !type.IsAbstract);
				if (applicationTypes.Length == 1)
					startupType = applicationTypes[0];
			}
			if (startupType == null || !startupType.IsSubclassOf (typeof (Application)))
			{
				SimpleLog.LogLine (TraceEventType.Error, "Application::Main () The assembly '" + assembly.GetName ().Name +
				                   "' has no manifest naming an application class and not exactly one application class.");
				return -1;
			}

			try
			{
				Activator.CreateInstance (startupType);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture (e.InnerException ?? e).Throw ();
			}
			return 0;
		}

		/// <summary>
		/// Start the program whose assembly the process was started with (see <see cref="Main"/>).
		/// </summary>
		/// <param name="args">The command line arguments.</param>
		/// <returns>The exit code.</returns>
		public static int RealMain (ref string[] args)
		{
			return Main (Assembly.GetEntryAssembly ());
		}

		/// <summary>The types of an assembly (those that load, if some do not).</summary>
		private static Type[] TypesOf (Assembly assembly)
		{
			try
			{
				return assembly.GetTypes ();
			}
			catch (ReflectionTypeLoadException e)
			{
				return Array.FindAll (e.Types, (Type type) => type != null);
			}
		}

		/// <summary>The value of a string property of the manifest, null if it has none.</summary>
		private static string ManifestValue (object manifest, string propertyName)
		{
			PropertyInfo property = manifest.GetType ().GetProperty (propertyName);
			return (property != null ? property.GetValue (manifest, null) as string : null);
		}

		/// <summary>
		/// Apply a start-up theme to the Xrw theme: the name of a style of
		/// <see cref="XrwTheme.GeneralStyle"/>, a GTK theme ("Gtk2Clearlooks": the GTK look) or
		/// "WinThreshold" (the flat look of Windows 10). An empty name keeps the style.
		/// </summary>
		private static void ApplyTheme (string theme)
		{
			if (string.IsNullOrEmpty (theme))
				return;

			XrwTheme.GeneralStyle style;
			if (Enum.TryParse (theme, true, out style))
				XrwTheme.Style = style;
			else if (theme.StartsWith ("Gtk", StringComparison.OrdinalIgnoreCase))
				XrwTheme.Style = XrwTheme.GeneralStyle.Gtk;
			else if (string.Equals (theme, "WinThreshold", StringComparison.OrdinalIgnoreCase))
				XrwTheme.Style = XrwTheme.GeneralStyle.XRW_SET_METRO;
			else
				SimpleLog.LogLine (TraceEventType.Warning, "Application::ApplyTheme () Unknown start-up theme '" + theme + "'; the style stays " + XrwTheme.Style + ".");
		}

		#endregion

		#region Properties

		/// <summary>The application of the running program, null before one is created.</summary>
		public static Application Current
		{
			get { return _current; }
		}

		/// <summary>The main window: the message loop of <see cref="Run"/> ends when it is closed.</summary>
		public Window MainWindow
		{
			get { return _mainWindow; }
			set { _mainWindow = value; }
		}

		/// <summary>The resources of the application (after those of the elements, before the default resources).</summary>
		public ResourceDictionary Resources
		{
			get { return _resources; }
		}

		/// <summary>The resources an element finds when neither it, its ancestors nor the application have the key.</summary>
		public ResourceDictionary DefaultResources
		{
			get { return _defaultResources; }
		}

		/// <summary>
		/// The window or popup created last that still exists (the parent of the elements created now);
		/// one whose shell is disposed (with the application shell) no longer exists.
		/// </summary>
		public WindowBase XrwRecentlyCreatedWindow
		{
			get { return _recentlyCreatedWindows.FindLast ((WindowBase window) => !(window.UnderlayingObjectForXaml is XrwCore) || !((XrwCore)window.UnderlayingObjectForXaml).IsDisposed); }
		}

		#endregion

		#region Window registration

		/// <summary>Register a window or popup as the one created last.</summary>
		/// <param name="window">The window or popup.</param>
		public void XrwRegisterRecentlyCreatedWindow (WindowBase window)
		{
			if (window == null)
				return;
			_recentlyCreatedWindows.Remove (window);
			_recentlyCreatedWindows.Add (window);
		}

		/// <summary>Forget a window or popup (it is disposed): the one created before it becomes the one created last.</summary>
		/// <param name="window">The window or popup.</param>
		public void XrwUnregisterRecentlyCreatedWindow (WindowBase window)
		{
			_recentlyCreatedWindows.Remove (window);
		}

		/// <summary>Register a window; the first window becomes the main window unless the program sets one.</summary>
		/// <param name="window">The window.</param>
		public void XrwRegisterWindow (Window window)
		{
			if (window == null || _windows.Contains (window))
				return;
			_windows.Add (window);
			if (_mainWindow == null)
				_mainWindow = window;
		}

		/// <summary>Forget a window (it is disposed).</summary>
		/// <param name="window">The window.</param>
		public void XrwUnregisterWindow (Window window)
		{
			_windows.Remove (window);
		}

		/// <summary>Register a popup window.</summary>
		/// <param name="popup">The popup window.</param>
		public void XrwRegisterPopup (PopupWindow popup)
		{
			if (popup != null && !_popups.Contains (popup))
				_popups.Add (popup);
		}

		/// <summary>Forget a popup window (it is disposed).</summary>
		/// <param name="popup">The popup window.</param>
		public void XrwUnregisterPopup (PopupWindow popup)
		{
			_popups.Remove (popup);
		}

		#endregion

		#region Running

		/// <summary>
		/// Build the application's windows; the derived class (its 'App') builds its main window here
		/// and calls <see cref="Run"/>. The base runs the main window a derived class has set.
		/// </summary>
		public virtual void InitializeComponent ()
		{
			Run ();
		}

		/// <summary>
		/// Show the main window and run the message loop until it is closed; then the application
		/// shell with all windows is disposed and the display closed. Every event goes to the Xrw
		/// widgets first; the events of a window's or popup's own X window then also go to that
		/// window (layout, rendering and input of the XAML elements).
		/// </summary>
		/// <exception cref="InvalidOperationException">The application has no main window.</exception>
		public void Run ()
		{
			XrwIWindowForXaml shell = (_mainWindow != null ? _mainWindow.UnderlayingWmShell : null);
			if (shell == null)
				throw new InvalidOperationException ("The application has no main window to run.");

			XrwCore core = shell.AsRealizable;
			core.CalculateChildLayout (core.AssignedPosition, core.AssignedSize);
			core.Realize ();

			XrwApplicationShell applicationShell = XrwApplicationFramework.Instance.ApplicationShell;
			while (applicationShell != null && !applicationShell.IsDisposed && !core.IsDisposed && core.IsRealized)
				XrwDoEvent ();

			if (applicationShell != null && !applicationShell.IsDisposed)
				applicationShell.Dispose ();
		}

		/// <summary>
		/// Process one event (wait for it): the Xrw widgets get it, then the window or popup whose
		/// own X window it is reported to. Modal windows process their events with this, too.
		/// </summary>
		internal void XrwDoEvent ()
		{
			XrwApplicationShell applicationShell = XrwApplicationFramework.Instance.ApplicationShell;
			if (applicationShell == null || applicationShell.IsDisposed)
				return;

			XEvent xevent = new XEvent ();
			X11lib.XFlush (applicationShell.Display);
			X11lib.XPeekEvent (applicationShell.Display, ref xevent);
			applicationShell.DoEvent ();

			WindowBase target = FindWindow (xevent.AnyEvent.window);
			Window window = target as Window;
			PopupWindow popup = target as PopupWindow;
			if (window == null && popup == null)
				return;

			switch (xevent.type)
			{
			case XEventName.Expose:
				if (window != null) window.ProcessExpose (ref xevent.ExposeEvent); else popup.ProcessExpose (ref xevent.ExposeEvent);
				break;
			case XEventName.ConfigureNotify:
				if (window != null) window.ProcessConfigure (ref xevent.ConfigureEvent); else popup.ProcessConfigure (ref xevent.ConfigureEvent);
				break;
			case XEventName.ButtonPress:
			case XEventName.ButtonRelease:
				if (window != null) window.ProcessButtonEvent (ref xevent.ButtonEvent); else popup.ProcessButtonEvent (ref xevent.ButtonEvent);
				break;
			case XEventName.MotionNotify:
				if (window != null) window.ProcessMotionNotify (ref xevent.MotionEvent); else popup.ProcessMotionNotify (ref xevent.MotionEvent);
				break;
			case XEventName.EnterNotify:
			case XEventName.LeaveNotify:
				if (window != null) window.ProcessCrossing (ref xevent.CrossingEvent); else popup.ProcessCrossing (ref xevent.CrossingEvent);
				break;
			case XEventName.FocusIn:
			case XEventName.FocusOut:
				if (window != null) window.ProcessFocusChange (ref xevent.FocusChangeEvent); else popup.ProcessFocusChange (ref xevent.FocusChangeEvent);
				break;
			}
		}

		/// <summary>The registered window or popup whose shell owns an X window, null if none does (or it is closed).</summary>
		private WindowBase FindWindow (IntPtr xWindow)
		{
			foreach (Window window in _windows)
			{
				XrwCore core = window.UnderlayingObjectForXaml as XrwCore;
				if (core != null && !core.IsDisposed && core.IsRealized && core.Window == xWindow)
					return window;
			}
			foreach (PopupWindow popup in _popups)
			{
				XrwCore core = popup.UnderlayingObjectForXaml as XrwCore;
				if (core != null && !core.IsDisposed && core.IsRealized && core.Window == xWindow)
					return popup;
			}
			return null;
		}

		#endregion

		#region Binding defaults

		/// <summary>
		/// Whether the bindings of a control property are two-way unless they say otherwise: the
		/// property is marked '[BindsTwoWayByDefault (true)]'.
		/// </summary>
		/// <param name="propertyInfo">The control property.</param>
		public static bool IsControlPropertyBindingTwoWayByDefault (PropertyInfo propertyInfo)
		{
			if (propertyInfo == null)
				return false;
			BindsTwoWayByDefaultAttribute attribute = Attribute.GetCustomAttribute (propertyInfo, typeof (BindsTwoWayByDefaultAttribute), true) as BindsTwoWayByDefaultAttribute;
			return (attribute != null && attribute.BindsTwoWayByDefault);
		}

		/// <summary>
		/// When a binding of a control property that says 'Default' writes back to its source: the
		/// text the user types into a two-way property (marked '[BindsTwoWayByDefault (true)]', of
		/// type 'string', as 'TextBox.Text') when the control loses the focus, every other property
		/// at each change.
		/// </summary>
		/// <param name="propertyInfo">The control property.</param>
		public static UpdateSourceTrigger GetControlPropertyDefaultUpdateSourceTriggerAttribute (PropertyInfo propertyInfo)
		{
			if (propertyInfo != null && propertyInfo.PropertyType == typeof (string) && IsControlPropertyBindingTwoWayByDefault (propertyInfo))
				return UpdateSourceTrigger.LostFocus;
			return UpdateSourceTrigger.PropertyChanged;
		}

		#endregion
	}
}
