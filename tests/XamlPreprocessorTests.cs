/*
 * Runs the XAML preprocessor program in-process and checks its output. Each test writes XAML files
 * into a fresh temporary folder, calls the program's Main by reflection with a "path=" argument or
 * with none, and captures the console text. It then reads the ".generated.cs" files the program
 * leaves next to each XAML file. The colour test calls the preprocessor's helper directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using XrwXAML;
using Xunit;

namespace Xrw.Tests
{
	public class XamlPreprocessorTests
	{
		/// <summary>
		/// The default and x: namespace declarations carried by every root element the tests write.
		/// </summary>
		const string Namespaces = "xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"";

		/// <summary>Run the XAML preprocessor program (001) with arguments; returns what it prints.</summary>
		static string RunPreprocessor (params string[] args)
		{
			// Loads the executables in the test's base folder whose names contain "Xaml" until one
			// holds the program's main class; First throws if none does.
			Type mainClass = Directory.GetFiles (AppDomain.CurrentDomain.BaseDirectory, "*Xaml*.exe")
				.Select (file => Assembly.LoadFrom (file).GetType ("XamlPreprozessor.MainClass")).First (type => type != null);
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter ();
			Console.SetOut (output);
			try
			{
				// The argument array is wrapped in an object array so Invoke passes it as Main's
				// single string[] parameter instead of spreading it.
				mainClass.GetMethod ("Main").Invoke (null, new object[] { args });
			}
			finally
			{
				// Console output goes to the StringWriter only while Main runs; finally restores
				// it even if Main throws.
				Console.SetOut (console);
			}
			return output.ToString ();
		}

		static string NewFolder ()
		{
			// Format N gives 32 hex digits with no hyphens, so each test gets a folder of its own.
			string folder = Path.Combine (Path.GetTempPath (), "xaml-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (Path.Combine (folder, "Views"));
			return folder;
		}

		[Fact]
		public void PreprocessorWritesGeneratedClassesForEveryXamlFile ()
		{
			string folder = NewFolder ();
			File.WriteAllText (Path.Combine (folder, "App.xaml"), "<Application x:Class=\"Calc.App\" " + Namespaces + " StartupUri=\"Views/MainView.xaml\"/>");
			File.WriteAllText (Path.Combine (folder, "Views", "MainView.xaml"),
				"<Window x:Class=\"Calc.MainView\" " + Namespaces + " xmlns:local=\"clr-namespace:Calc\" Title=\"Calc\" Width=\"300\" Height=\"200\">" +
				"<Grid x:Name=\"gridMain\"><Grid.RowDefinitions><RowDefinition Height=\"30\"/><RowDefinition/></Grid.RowDefinitions>" +
				"<Button x:Name=\"buttonOk\" Grid.Row=\"1\" Content=\"{Binding Caption}\" Click=\"HandleOk\"/>" +
				"<local:Gauge x:Name=\"gauge\" Value=\"3\"/></Grid></Window>");

			RunPreprocessor ("path=" + folder);

			string view = File.ReadAllText (Path.Combine (folder, "Views", "MainView.generated.cs"));
			// Only substrings are checked: row height "30" becomes AddRow, Grid.Row="1" the third
			// argument of SetChildConstraints, the Binding a "Path=Caption" string, and Click an
			// event subscription.
			foreach (string code in new[] { "namespace Calc", "public partial class MainView", "this.Title = \"Calc\";",
				"public System.Windows.Controls.Grid gridMain;", "public System.Windows.Controls.Button buttonOk;", "public Calc.Gauge gauge;",
				"gridMain.AddRow (\"30\");", "buttonOk = new System.Windows.Controls.Button ();", "RegisterToParent (gridMain, buttonOk);",
				".SetChildConstraints (buttonOk, \"\", \"\", \"1\", \"\", \"\");", "\"Path=Caption\"", "buttonOk.Click += HandleOk;",
				"gauge = new Calc.Gauge ();", "SetInstancePropertyToValue (gauge, \"Value\", \"3\");" })
				Assert.Contains (code, view);

			string app = File.ReadAllText (Path.Combine (folder, "App.generated.cs"));
			Assert.Contains ("private string _startupClass = \"Calc.App\";", app);
			// The window named by StartupUri becomes the main window, sized from its Width and
			// Height attributes.
			Assert.Contains ("this.MainWindow = new Calc.MainView ();", app);
			Assert.Contains ("this.MainWindow.SetAssignedSize (new System.Windows.Size (300, 200));", app);
		}

		[Fact]
		public void PreprocessorReportsBadInputAndDefaultsToTheCurrentFolder ()
		{
			string folder = NewFolder ();
			// Three inputs: one with no x:Class, one whose x:Class has no namespace part, and a
			// valid one in Views.
			File.WriteAllText (Path.Combine (folder, "NoClass.xaml"), "<UserControl " + Namespaces + "/>");
			File.WriteAllText (Path.Combine (folder, "NoNamespace.xaml"), "<UserControl x:Class=\"Cell\" " + Namespaces + "/>");
			File.WriteAllText (Path.Combine (folder, "Views", "Cell.xaml"), "<UserControl x:Class=\"Mines.Cell\" " + Namespaces + "/>");

			string missing = Path.Combine (folder, "missing");
			Assert.Contains ("ERROR: XamlPreprocessor: Folder '" + missing + "' doesn't exist!", RunPreprocessor ("path=" + missing));

			string currentFolder = Environment.CurrentDirectory;
			string output;
			try
			{
				// With no path argument the program works on the current directory; that setting
				// is process-wide, so finally restores it.
				Environment.CurrentDirectory = folder;
				output = RunPreprocessor ();
			}
			finally
			{
				Environment.CurrentDirectory = currentFolder;
			}
			Assert.Contains ("XAML file 'NoClass.xaml' is missing the root node's class name in attribute 'x:Class'.", output);
			Assert.Contains ("XAML file 'NoNamespace.xaml' is missing the root node's namespace name in attribute 'x:Class'.", output);
			// The search includes subfolders, so only the valid file produced output; the two
			// reported files produced none.
			Assert.Equal (new[] { "Cell.generated.cs" }, Directory.GetFiles (folder, "*.generated.cs", SearchOption.AllDirectories).Select (Path.GetFileName));
		}

		[Fact]
		public void ColoursOfTheXamlBecomeColourStringsOfTheGeneratedCode ()
		{
			string color;
			// An alpha of FF is dropped, giving #DDDDDD; any other alpha is kept, and letters come
			// out in upper case.
			Assert.True (XamlPreprocessorHelper.TryParseHtmlColor ("#FFDDDDDD", out color));
			Assert.Equal ("#DDDDDD", color);
			Assert.True (XamlPreprocessorHelper.TryParseHtmlColor ("#80a0b0c0", out color));
			Assert.Equal ("#80A0B0C0", color);
			// Each of three digits is doubled, so #abc becomes #AABBCC; five digits are rejected.
			Assert.True (XamlPreprocessorHelper.TryParseHtmlColor ("#abc", out color));
			Assert.Equal ("#AABBCC", color);
			Assert.False (XamlPreprocessorHelper.TryParseHtmlColor ("#12345", out color));

			// WPF names where X11 has another colour, and X11 names that WPF shares.
			Assert.True (XamlPreprocessorHelper.TryDetermineNamedColor ("Green", out color));
			Assert.Equal ("#008000", color);
			// TryParseHtmlColor accepts colour names as well.
			Assert.True (XamlPreprocessorHelper.TryParseHtmlColor ("SkyBlue", out color));
			Assert.Equal ("#87CEEB", color);
			Assert.False (XamlPreprocessorHelper.TryDetermineNamedColor ("Greenish", out color));
		}
	}
}
