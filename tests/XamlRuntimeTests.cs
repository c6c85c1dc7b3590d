using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Xunit;

namespace Xrw.Tests
{
	/// <summary>The manifest <see cref="XrwXAML.Application.Main"/> finds in this assembly.</summary>
	public class ApplicationManifest
	{
		public string StartupUri { get { return "MainWindow.xaml"; } }
		public string StartupClass { get { return "Xrw.Tests.XamlRuntimeTestApp"; } }
		public string StartupTheme { get { return ""; } }
	}

	/// <summary>An application as the programs write it: its constructor builds the main window and runs.</summary>
	public class XamlRuntimeTestApp : XrwXAML.Application
	{
		public static XamlRuntimeTestApp Started;
		public static bool RunReturned;

		public XamlRuntimeTestApp ()
		{
			Started = this;
			InitializeComponent ();
		}

		public override void InitializeComponent ()
		{
			MainWindow = new XrwXAML.Window (200, 100);
			MainWindow.SetAssignedSize (new System.Drawing.Size (220, 120));
			MainWindow.Title = "Runtime";

			// The user closes the window through the window manager.
			XrwCore shell = MainWindow.UnderlayingObjectForXaml as XrwCore;
			XrwTestSupport.RequestClose (shell.Display, shell.Window);

			Run ();
			RunReturned = true;
		}
	}

	public class XamlRuntimeTests
	{
		[Fact]
		public void MainStartsTheManifestClassAndReturnsWhenTheMainWindowCloses ()
		{
			Assert.Equal (0, XrwXAML.Application.Main (typeof (XamlRuntimeTests).Assembly));

			Assert.NotNull (XamlRuntimeTestApp.Started);
			Assert.Same (XamlRuntimeTestApp.Started, XrwXAML.Application.Current);
			Assert.True (XamlRuntimeTestApp.RunReturned);
			// The window's configure event reached the XAML window, which took over the size.
			Assert.Equal (220.0, XamlRuntimeTestApp.Started.MainWindow.Width);
			// The loop disposed the application shell and closed the display; its window no longer
			// takes the elements created now.
			Assert.Null (XrwApplicationFramework.Instance.ApplicationShell);
			Assert.Null (FrameworkElement.RecentlyCreatedWindow);
		}

		[Fact]
		public void AttributeStringsConvertToThePropertyTypes ()
		{
			Assert.Equal (14f, XrwXAML.XamlRuntimeConverter.ToValueType ("14", typeof (float)));
			Assert.Equal (0.1, XrwXAML.XamlRuntimeConverter.ToValueType (".1", typeof (double)));
			Assert.Equal (FontWeight.Bold, XrwXAML.XamlRuntimeConverter.ToValueType ("Bold", typeof (FontWeight)));
			Assert.Equal (new Thickness (8, 8, 12, 12), XrwXAML.XamlRuntimeConverter.ToValueType ("8,8,12,12", typeof (Thickness)));
			Assert.Equal ("OK", XrwXAML.XamlRuntimeConverter.ToObjectType ("OK", typeof (object)));
			Assert.IsAssignableFrom<SolidColorBrush> (XrwXAML.XamlRuntimeConverter.ToObjectType ("#FF4444", typeof (Brush)));
			Assert.ThrowsAny<Exception> (() => XrwXAML.XamlRuntimeConverter.ToValueType ("many", typeof (int)));
		}

		private class Bound
		{
			[BindsTwoWayByDefault (true)] public string Text { get; set; }
			[BindsTwoWayByDefault (true)] public double Value { get; set; }
			public string Label { get; set; }
		}

		[Fact]
		public void BindingDefaultsComeFromTheControlProperty ()
		{
			Assert.True (XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault (typeof (Bound).GetProperty ("Value")));
			Assert.False (XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault (typeof (Bound).GetProperty ("Label")));
			// Typed text is written back when the focus leaves, everything else at each change.
			Assert.Equal (UpdateSourceTrigger.LostFocus, XrwXAML.Application.GetControlPropertyDefaultUpdateSourceTriggerAttribute (typeof (Bound).GetProperty ("Text")));
			Assert.Equal (UpdateSourceTrigger.PropertyChanged, XrwXAML.Application.GetControlPropertyDefaultUpdateSourceTriggerAttribute (typeof (Bound).GetProperty ("Value")));
		}
	}
}
