using Xunit;

// The X11 tests share one application shell per process (XrwApplicationFramework.Instance) and
// the XAML application (Application.Current): test classes must not run at the same time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
	/// <summary>Marks a method the runtime calls when the test assembly is loaded (C# 9; net48 lacks it).</summary>
	[AttributeUsage (AttributeTargets.Method)]
	sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Xrw.Tests
{
	/// <summary>
	/// Holds a connection to the X server for the whole run: when its last client leaves, the X server
	/// resets and drops the connections opened meanwhile, so a test opening its display right after
	/// another closed its own would fail at random.
	/// </summary>
	static class XServerConnection
	{
		static System.IntPtr _display;

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Open ()
		{
			_display = X11.X11lib.XOpenDisplay (null);
		}
	}
}
