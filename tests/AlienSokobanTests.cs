using System.Linq;
using System.Windows.Media;
using AlienSokoban;
using AlienSokoban.Controls;
using X11;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	/// <summary>The job of AlienSokoban (004_AlienSokoban/AlienSokoban.csproj): its window shows the faint alien background.</summary>
	public class AlienSokobanTests
	{
		[Fact]
		public void TheWindowShowsTheShapesOfTheBackgroundControlAtATenthOfTheirOpacity ()
		{
			// Build the window as AlienSokoban.App does (its message loop is left to the test).
			new XrwXAML.Application ();
			MainWindow window = new MainWindow ();
			XrwApplicationShell shell = (XrwApplicationShell)window.UnderlayingObjectForXaml;
			try
			{
				// The canvas holds the 64 shapes of the XAML in its order; legs, bodies and eyes
				// have radial gradients, the mouths are black.
				BackgroundControl background = window.ZZUnnamed00084;
				XrwComposite canvas = (XrwComposite)background.Layer_2.UnderlayingObjectForXaml;
				Assert.Equal (64, canvas.ChildrenFullAccess.Count);
				Assert.Same (background.Alien4_LeftLeg.UnderlayingObjectForXaml, canvas.ChildrenFullAccess.First ().Unwrap ());
				Assert.Same (background.Alien1_RightNail3.UnderlayingObjectForXaml, canvas.ChildrenFullAccess.Last ().Unwrap ());
				Assert.Equal (16, canvas.ChildrenFullAccess.Count (child => ((XrwFigure)child.Unwrap ()).Fill is RadialGradientBrush));
				RadialGradientBrush body = Assert.IsType<RadialGradientBrush> (background.Alien2_Body.Fill);
				Assert.Equal (new[] { "#FF00FF00", "#FF14D800", "#FF0D8301" }, body.GradientStops.Select (stop => stop.Color.ToString ()));
				Assert.Equal (0.1, background.Opacity);

				ShowWindow (window, 820, 840);
				XrwCore canvasWidget = (XrwCore)canvas;

				// A tenth of white, of a green body, and of the black pupil and mouth over the grey window.
				Assert.Equal (0xE0E0E0UL, PixelWhenDrawn (shell, canvasWidget, 5, 5, 0xE0E0E0UL));
				ulong green = Pixel (canvasWidget, 60, 200);
				Assert.InRange (green >> 16, 0xC0UL, 0xD0UL);
				Assert.InRange ((green >> 8) & 0xFF, 0xD8UL, 0xE0UL);
				Assert.Equal (0xC7C7C7UL, Pixel (canvasWidget, 185, 145));
				// The mouth path is drawn into its box (Canvas.Left 46, Top 284, 262 x 114).
				Assert.Equal (0xC7C7C7UL, Pixel (canvasWidget, 200, 345));

				// Made larger as a user does, the viewbox scales the 800 x 800 drawing to fill the
				// window (UniformToFill: by the larger ratio, 1200 / 800): the pupil moves to its scaled place.
				X11lib.XResizeWindow (shell.Display, shell.Window, (TUint)1200, (TUint)1000);
				Until (shell, () => canvasWidget.AssignedSize.Width > 1100);
				double scale = ((XrwFrame)window.ZZUnnamed00083.UnderlayingObjectForXaml).ChildScale.X;
				Assert.InRange (scale, 1.45, 1.5);
				System.Drawing.Point origin = canvasWidget.AssignedPosition;
				Assert.Equal (0xC7C7C7UL, PixelWhenDrawn (shell, canvasWidget, origin.X + (int)(185 * scale), origin.Y + (int)(145 * scale), 0xC7C7C7UL));
				Assert.NotEqual (0xC7C7C7UL, Pixel (canvasWidget, 185, 145));
			}
			finally
			{
				shell.Dispose ();
			}
		}
	}
}
