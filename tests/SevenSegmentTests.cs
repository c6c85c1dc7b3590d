using System;
using System.Linq;
using System.Reflection;
using System.Windows.ExtControls;
using System.Windows.Media;
using System.Windows.Shapes;
using XamlSevenSegment;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	/// <summary>
	/// The jobs of the digital clock (011_System/XamlSevenSegment.csproj) and its seven-segment
	/// control, on the main window as App builds it.
	/// </summary>
	public class SevenSegmentTests : IDisposable
	{
		readonly XrwXAML.Application _application = new XrwXAML.Application ();
		readonly MainWindow _window;

		public SevenSegmentTests ()
		{
			_application.MainWindow = _window = new MainWindow ();
		}

		public void Dispose ()
		{
			if (XrwApplicationFramework.Instance.ApplicationShell != null)
				XrwApplicationFramework.Instance.ApplicationShell.Dispose ();
		}

		static Polygon Segment (SimpleSevenSegment digit, int index)
		{
			return (Polygon)typeof (SimpleSevenSegment).GetField ("_segment" + index, BindingFlags.NonPublic | BindingFlags.Instance).GetValue (digit);
		}

		/// <summary>The bars that are on, top, centre, bottom, top left, top right, bottom left, bottom right: "1010111".</summary>
		static string Lit (SimpleSevenSegment digit)
		{
			return string.Concat (Enumerable.Range (0, 7).Select (i => ((SolidColorBrush)Segment (digit, i).Fill).Color == digit.SegmentFillOn ? "1" : "0"));
		}

		/// <summary>
		/// Which bars of the seconds digit are green on the screen, then which colon dots are, and
		/// the window manager's request to close the window.
		/// </summary>
		string OnScreen (XrwApplicationShell shell)
		{
			string green = "";
			SimpleSevenSegment seconds = _window.SingleSeconds;
			XrwCore canvas = (XrwCore)seconds.canvasSimpleSevenSegment.UnderlayingObjectForXaml;
			for (int i = 0; i < 7; i++)
			{
				XrwFigure bar = (XrwFigure)Segment (seconds, i).UnderlayingObjectForXaml;
				XrwCanvas.ChildConstraints place = (XrwCanvas.ChildConstraints)bar.Constraints;
				System.Windows.Rect bounds = bar.GeometryBounds;
				green += (Pixel (canvas, (int)(place.Left + bounds.X + bounds.Width / 2), (int)(place.Top + bounds.Y + bounds.Height / 2)) == 0x22CC22UL ? "1" : "0");
			}
			foreach (ColumnForSevenSegment colon in new[] { _window.HoursMinutesDelimiter, _window.MinutesSecondsDelimiter })
			foreach (System.Windows.Controls.Viewbox dot in new[] { colon.viewboxUpperDot, colon.viewboxLowerDot })
			{
				System.Drawing.Rectangle area = ((XrwCore)dot.UnderlayingObjectForXaml).ContentArea ();
				green += (Pixel (shell, area.X + area.Width / 2, area.Y + area.Height / 2) == 0x22CC22UL ? "1" : "0");
			}

			RequestClose (shell.Display, shell.Window);
			return green;
		}

		[Fact]
		public void TheDigitLightsTheBarsOfEachNumberOfALetterAndNoneForABlank ()
		{
			SimpleSevenSegment digit = _window.TenHours;
			string[] numbers = { "1011111", "0000101", "1110110", "1110101", "0101101", "1111001", "1111011", "1000101", "1111111", "1111101" };
			for (int n = 0; n < 10; n++)
			{
				digit.DisplayCharacter = (char)('0' + n);
				Assert.Equal (numbers[n], Lit (digit));
			}
			digit.DisplayCharacter = 'h';
			Assert.Equal ("0101111", Lit (digit));
			digit.DisplayCharacter = ' ';
			Assert.Equal ("0000000", Lit (digit));
		}

		[Fact]
		public void TheWindowShowsTheTimeInGreenDigitsWithColonsAndClosingItEndsTheProgram ()
		{
			_window.SetAssignedSize (new System.Drawing.Size (780, 208));
			XrwApplicationShell shell = (XrwApplicationShell)_window.UnderlayingObjectForXaml;
			SimpleSevenSegment[] digits = { _window.TenHours, _window.SingleHours, _window.TenMinutes, _window.SingleMinutes, _window.TenSeconds, _window.SingleSeconds };
			var clock = XrwClientMessageBasedTimerManager.Instance.RegisteredTimer.ToArray ().Last ();
			string first = null, shown = null, lit = null, onScreen = null;
			DateTime tick = DateTime.MinValue;
			int ticks = 0;
			// Once the seconds have changed after the first paint, the next tick (at the latest the
			// hundredth) looks at the screen, which shows the change by then, and closes the window.
			clock.Tick += (sender, e) =>
			{
				if (lit != null || ++ticks > 100)
				{
					if (onScreen == null)
						onScreen = OnScreen (shell);
					return;
				}
				string now = new string (digits.Select (digit => digit.DisplayCharacter).ToArray ());
				first = first ?? now;
				if (now == first)
					return;
				shown = now;
				tick = DateTime.Now;
				lit = Lit (_window.SingleSeconds);
			};
			_application.Run ();

			Assert.Contains (shown, new[] { tick.ToString ("HHmmss"), tick.AddSeconds (-1).ToString ("HHmmss") });
			Assert.Equal (lit + "1111", onScreen);
			// The digits took the size of their grid cells.
			Assert.InRange (_window.SingleSeconds.Width, 100, 110);
			Assert.InRange (_window.SingleSeconds.Height, 170, 180);
			Assert.True (shell.IsDisposed);
		}
	}
}
