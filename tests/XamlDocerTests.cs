using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using XamlDocer;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	/// <summary>
	/// The jobs of XamlDocer (008), on the sample library (002) copied to a folder of the test's
	/// own, through the program's window (its menus, its buttons' commands) and its view model.
	/// Each test has a new settings file in that folder.
	/// </summary>
	public class XamlDocerTests : IDisposable
	{
		readonly string _folder = Path.Combine (Path.GetTempPath (), "XamlDocerTests" + Guid.NewGuid ().ToString ("N"));
		readonly string _configHome = Environment.GetEnvironmentVariable ("XDG_CONFIG_HOME");
		readonly string _dll, _xml;

		public XamlDocerTests ()
		{
			Directory.CreateDirectory (_folder);
			_dll = Path.Combine (_folder, "XamlDocerTestAssembly.dll");
			_xml = Path.Combine (_folder, "XamlDocerTestAssembly.xml");
			File.Copy (Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "XamlDocerTestAssembly.dll"), _dll);
			File.Copy (Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "XamlDocerTestAssembly.xml"), _xml);
			Environment.SetEnvironmentVariable ("XDG_CONFIG_HOME", _folder);
			NextStart ();
		}

		public void Dispose ()
		{
			if (XrwApplicationFramework.Instance.ApplicationShell != null)
				XrwApplicationFramework.Instance.ApplicationShell.Dispose ();
			Environment.SetEnvironmentVariable ("XDG_CONFIG_HOME", _configHome);
			Directory.Delete (_folder, true);
		}

		/// <summary>The settings are read anew from the settings file, as on the program's next start.</summary>
		static void NextStart ()
		{
			typeof (SystemSettings).GetField ("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		}

		/// <summary>Build the window as XamlDocer.App does (its message loop is left to the test).</summary>
		static MainWindow Start ()
		{
			new XrwXAML.Application ();
			MainWindow window = new MainWindow ();
			XrwXAML.Application.Current.MainWindow = window;
			window.SetAssignedSize (new System.Windows.Size (600.0, 550.0));
			window.InitializeComponent ();
			return window;
		}

		static MainWindowViewModel Model (MainWindow window)
		{
			return (MainWindowViewModel)window.MainDock.DataContext;
		}

		/// <summary>
		/// The user's steps, one on each pass of the event loop (a modal box's loop or the
		/// program's, every 200 ms: a menu opens again only 150 ms after it has closed); a message
		/// box newly shown is noted ("title: text") and confirmed before the next step. Ten
		/// seconds later the boxes still open and the program are closed ("timed out" is noted),
		/// so a failing test ends.
		/// </summary>
		static List<string> Later (params Action[] steps)
		{
			List<string> shown = new List<string> ();
			List<XrwMessageBox> seen = new List<XrwMessageBox> ();
			Queue<Action> queue = new Queue<Action> (steps);
			DateTime end = DateTime.Now.AddSeconds (10);
			dynamic timer = NewTimer (200);
			timer.Tick += new EventHandler ((sender, e) => {
				XrwMessageBox box = Boxes<XrwMessageBox> ().Except (seen).LastOrDefault ();
				if (box != null)
				{
					seen.Add (box);
					shown.Add (box.Title + ": " + Find<XrwLabelBase> (box, label => label.Label.Length > 40).Label);
					Press (box, "OK");
				}
				else if (queue.Count > 0)
					queue.Dequeue () ();
				else if (DateTime.Now > end)
				{
					timer.Stop ();
					shown.Add ("timed out");
					foreach (XrwDialogShell dialog in Boxes<XrwDialogShell> ())
						dialog.DefaultClose ();
					XrwApplicationFramework.Instance.ApplicationShell.DefaultClose ();
				}
			});
			timer.Start ();
			return shown;
		}

		/// <summary>The modal boxes of that type that are shown.</summary>
		static List<T> Boxes<T> () where T : XrwShell
		{
			return XrwApplicationFramework.Instance.ApplicationShell.Shells.OfType<T> ().Where (box => box.IsRealized).ToList ();
		}

		/// <summary>Press a button of a box as a user does: move the pointer onto it, press and release.</summary>
		static void Press (XrwComposite box, string label)
		{
			Click (Find (box, label));
		}

		/// <summary>Enter a file into the open file dialog and confirm it.</summary>
		static void Choose (string path)
		{
			XrwFileSelectionDialog dialog = Boxes<XrwFileSelectionDialog> ().Last ();
			Find<XrwText> (dialog, text => true).Text = path;
			Press (dialog, "OK");
		}

		[Fact]
		public void ChoosingTheDllShowsItsPathFindsItsXmlAndEnablesCompile ()
		{
			MainWindow window = Start ();
			Assert.False (window.buttonCompile.IsEnabled);
			Later (() => Choose (_dll));
			window.buttonDllFile.Command.Execute (null);
			Assert.Equal (_dll, window.textblockDllFile.Text);
			Assert.Equal (_xml, window.textblockXmlFile.Text);
			Assert.True (window.buttonCompile.IsEnabled);

			// A library whose extension is upper case finds its documentation file too.
			string upper = Path.Combine (_folder, "Upper.DLL");
			File.Copy (_dll, upper);
			File.Copy (_xml, Path.Combine (_folder, "Upper.xml"));
			Later (() => Choose (upper));
			window.buttonDllFile.Command.Execute (null);
			Assert.Equal (Path.Combine (_folder, "Upper.xml"), window.textblockXmlFile.Text);
		}

		[Fact]
		public void TheXmlButtonChoosesAnotherDocumentationFile ()
		{
			string other = Path.Combine (_folder, "Other.xml");
			File.Copy (_xml, other);
			MainWindow window = Start ();
			Later (() => Choose (other));
			window.buttonXmlFile.Command.Execute (null);
			Assert.Equal (other, window.textblockXmlFile.Text);
		}

		[Fact]
		public void TogglesSwitchTheirCaptionAndWhatCompileWrites ()
		{
			MainWindow window = Start ();
			Model (window).DllFilePath = _dll;
			string internalTypePage = Path.Combine (_folder, "members", "XamlDocerTestNamespace.InternalTestClass.html");
			window.buttonCompile.Command.Execute (null);
			Assert.False (File.Exists (internalTypePage));

			window.buttonNonPublicTypes.Command.Execute (null);
			Assert.Equal ("show non-public\ntypes", window.buttonNonPublicTypes.Content);
			window.buttonCompile.Command.Execute (null);
			Assert.True (File.Exists (internalTypePage));

			window.buttonNonPublicTypes.Command.Execute (null);
			Assert.Equal ("hide non-public\ntypes", window.buttonNonPublicTypes.Content);
		}

		[Fact]
		public void CompileWritesThePagesBesideTheDllAndReportsUnknownEntries ()
		{
			File.WriteAllText (_xml, File.ReadAllText (_xml).Replace ("<members>", "<members><member name=\"T:XamlDocerTestNamespace.Missing\"/>"));
			MainWindow window = Start ();
			Model (window).DllFilePath = _dll;
			Model (window).XmlFilePath = _xml;
			window.buttonCompile.Command.Execute (null);

			string members = Path.Combine (_folder, "members");
			Assert.True (File.Exists (Path.Combine (_folder, "_index.html")));
			Assert.True (File.Exists (Path.Combine (_folder, "images", "class.gif")));
			Assert.Contains ("Class <a href=\"./XamlDocerTestNamespace.PublicTestBaseClass.html\">", File.ReadAllText (Path.Combine (members, "XamlDocerTestAssembly.dll.XamlDocerTestNamespace.html")));
			Assert.Contains ("The interface is met only by", File.ReadAllText (Path.Combine (members, "XamlDocerTestNamespace.PublicTestBaseClass.html")));
			string constructorPage = File.ReadAllText (Path.Combine (members, "XamlDocerTestNamespace.PublicTestBaseClass.PublicTestBaseClass(Int32).html"));
			Assert.Contains ("Constructor: PublicTestBaseClass(Int32)", constructorPage);
			Assert.Contains ("This is the only constructor that sets any state.", constructorPage);
			Assert.StartsWith ("Write type ", window.textblockStatus.Text);
			Assert.Contains ("Unable to find type 'XamlDocerTestNamespace.Missing'.", window.textboxCompile.Text);

			// A library that is gone is reported, and the program goes on.
			string gone = Path.Combine (_folder, "Gone.dll");
			Model (window).DllFilePath = gone;
			window.buttonCompile.Command.Execute (null);
			Assert.Equal ("Unable to load assembly '" + gone + "'. Canceled.", window.textblockStatus.Text);
		}

		[Fact]
		public void ChosenPathsComeBackOnTheNextStart ()
		{
			MainWindowViewModel model = new MainWindowViewModel ();
			model.DllFilePath = _dll;
			model.XmlFilePath = _xml;
			NextStart ();
			model = new MainWindowViewModel ();
			Assert.Equal (_dll, model.DllFilePath);
			Assert.Equal (_xml, model.XmlFilePath);
			Assert.True (model.EnableCompile);

			// An unreadable settings file gives a start without settings.
			File.WriteAllText (Path.Combine (_folder, "XamlDocer", "settings.xml"), "<settings");
			NextStart ();
			Assert.Equal ("", new MainWindowViewModel ().DllFilePath);
		}

		[Fact]
		public void HelpAndAboutShowTheirBoxesAndExitEndsTheProgram ()
		{
			MainWindow window = Start ();
			XrwComposite bar = (XrwComposite)window.menuMain.UnderlayingObjectForXaml;
			List<string> shown = Later (
				() => Press (bar, "?"), () => Press (Boxes<XrwSimpleMenu> ().Last (), "Help"),
				() => Press (bar, "?"), () => Press (Boxes<XrwSimpleMenu> ().Last (), "About"),
				() => Press (bar, "File"), () => Press (Boxes<XrwSimpleMenu> ().Last (), "Exit"));
			XrwXAML.Application.Current.Run ();

			// Each box is shown once; File > Exit ends the program's message loop.
			Assert.Equal (2, shown.Count);
			Assert.StartsWith ("Help: This application creates HTML help", shown[0]);
			Assert.StartsWith ("About: This is XamlDocer version 0.30", shown[1]);
			Assert.Null (XrwApplicationFramework.Instance.ApplicationShell);
		}
	}
}
