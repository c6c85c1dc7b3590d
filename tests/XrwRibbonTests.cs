using System.Drawing;
using X11;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	/// <summary>The Xrw ribbon, in an application shell on the X server of DISPLAY.</summary>
	public class XrwRibbonTests
	{
		static X11Graphic Icon (XrwCore widget)
		{
			return XrwTheme.GetGraphic (widget.Display, widget.Screen, X11Graphic.StockIcon.FONT_16X16);
		}

		/// <summary>Send a button event at a position of the shell's window.</summary>
		static void Send (XrwApplicationShell shell, XEventName type, Point at)
		{
			Pointer (shell.Display, shell.Window, type, at.X, at.Y);
		}

		[Fact]
		public void ControlGroupsKeepOneRadioNodeAndAtMostOneExclusiveToggleNode ()
		{
			WithNewShell (300, 100, shell =>
			{
				XrwRibbonPanel panel = XrwRibbonPanel.NewRibbonPanelGadget (shell, "Groups");
				shell.AddChild (panel);
				XrwRibbonControlGroup radios = XrwRibbonControlGroup.NewRibbonControlGroup (panel);
				XrwRibbonControlGroup toggles = XrwRibbonControlGroup.NewRibbonControlGroup (panel);
				panel.AddChild (radios);
				panel.AddChild (toggles);
				for (int i = 0; i < 3; i++)
					radios.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupRadioNode ("radio", Icon (shell), true));
				for (int i = 0; i < 2; i++)
					toggles.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupExclusiveToggleNode ("toggle", Icon (shell), true));
				string seen = "";
				radios.Clicked += source => seen += radios.SelectedRadioNodeIndex ();
				int launches = 0;
				panel.ButtonRelease += (source, e) => launches++;
				Show (shell);

				// Only the dialog launcher (at the right end of the label strip) raises the panel's ButtonRelease.
				Rectangle area = new Rectangle (panel.AssignedPosition, panel.AssignedSize);
				Send (shell, XEventName.ButtonRelease, new Point (area.Right - 10, area.Bottom - 10));
				Send (shell, XEventName.ButtonRelease, new Point (area.Left + 10, area.Bottom - 10));

				// Node i of a group lies in the 20 pixel cell starting 1 pixel inside the group.
				System.Func<XrwRibbonControlGroup, int, Point> node = (g, i) => new Point (g.AssignedPosition.X + 11 + 20 * i, g.AssignedPosition.Y + 11);
				Point[] clicks = { node (radios, 2), node (radios, 1), node (radios, 1), node (toggles, 0), node (toggles, 1) };
				foreach (Point click in clicks)
					Send (shell, XEventName.ButtonRelease, click);
				Until (shell, () => seen.Length == 3 && toggles.Nodes[1].Selected);
				// Clicked sees the selection the click has made.
				Assert.Equal ("211", seen);
				Assert.Equal (1, launches);
				Assert.Equal (new[] { false, true, false }, radios.Nodes.ConvertAll (n => n.Selected).ToArray ());
				Assert.False (toggles.Nodes[0].Selected);

				Send (shell, XEventName.ButtonRelease, node (toggles, 1));
				Until (shell, () => !toggles.Nodes[1].Selected);
				Assert.False (toggles.Nodes[0].Selected);
			});
		}
	}
}
