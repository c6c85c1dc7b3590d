using System.Drawing;
using X11;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	/// <summary>The Xrw ribbon, in an application shell on the X server of DISPLAY.</summary>
	public class XrwRibbonTests
	{
		/// <summary>A ribbon that tells where it draws a tab header.</summary>
		class Ribbon : XrwRibbon
		{
			public Ribbon (XrwCore parent, ref Point p, ref Size s) : base (parent, ref p, ref s) { }
			public Rectangle Header (int index) { return HeaderAreas ()[index]; }
		}

		static X11Graphic Icon (XrwCore widget)
		{
			return XrwTheme.GetGraphic (widget.Display, widget.Screen, X11Graphic.StockIcon.FONT_16X16);
		}

		/// <summary>Send a button event at a position of the shell's window.</summary>
		static void Send (XrwApplicationShell shell, XEventName type, Point at)
		{
			Pointer (shell.Display, shell.Window, type, at.X, at.Y);
		}

		static Point Center (Rectangle area)
		{
			return new Point (area.X + area.Width / 2, area.Y + area.Height / 2);
		}

		[Fact]
		public void PressOnAHeaderShowsTheTabWithItsPanels ()
		{
			XrwApplicationShell shell = NewShell (400, 160);
			try
			{
				Point p = new Point (0, 0);
				Size s = new Size (-1, -1);
				Ribbon ribbon = new Ribbon (shell, ref p, ref s);
				shell.AddChild (ribbon);
				XrwRibbonPanel[] panels = new XrwRibbonPanel[2];
				for (int i = 0; i < 2; i++)
				{
					XrwRibbonTab tab = XrwRibbonTab.NewRibbonTabGadget (ribbon, "Tab " + i);
					ribbon.AddChild (tab);
					panels[i] = XrwRibbonPanel.NewRibbonPanelGadget (tab, "Panel " + i);
					tab.AddChild (panels[i]);
					panels[i].AddChild (XrwRibbonButton.NewRibbonButtonGadget (panels[i], "Button", Icon (shell), true, Icon (shell), true));
				}
				Show (shell);
				Assert.True (panels[0].IsRealized && !panels[1].IsRealized);

				Send (shell, XEventName.ButtonPress, Center (ribbon.Header (1)));
				Until (shell, () => panels[1].IsRealized);
				Assert.Same (ribbon.SelectedTab, panels[1].Parent);
				Assert.False (panels[0].IsRealized);
				// The pointer on the tab area now reaches the button of the second tab.
				Assert.Same (panels[1].Children[0], XrwApplicationShell.FindTarget (shell, Centre (panels[1]).X, panels[1].AssignedPosition.Y + 10));
			}
			finally
			{
				shell.Dispose ();
			}
		}

		[Fact]
		public void ControlGroupsKeepOneRadioNodeAndAtMostOneExclusiveToggleNode ()
		{
			XrwApplicationShell shell = NewShell (300, 100);
			try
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
			}
			finally
			{
				shell.Dispose ();
			}
		}

		[Fact]
		public void SplitButtonAndApplicationMenuButtonOpenTheirMenus ()
		{
			XrwApplicationShell shell = NewShell (400, 160);
			try
			{
				Point p = new Point (0, 0);
				Size s = new Size (-1, -1);
				Ribbon ribbon = new Ribbon (shell, ref p, ref s);
				shell.AddChild (ribbon);
				XrwRibbonTab tab = XrwRibbonTab.NewRibbonTabGadget (ribbon, "Tab");
				ribbon.AddChild (tab);
				XrwRibbonPanel panel = XrwRibbonPanel.NewRibbonPanelGadget (tab, "Split");
				tab.AddChild (panel);
				XrwRibbonSplitButton split = XrwRibbonSplitButton.NewRibbonSplitButton (panel, "Info", Icon (shell), true, Icon (shell), true);
				panel.AddChild (split);
				split.Menu.AddChild (XrwSme.NewSmeGadget (split.Menu, "About"));
				XrwSme entry = XrwSme.NewSmeGadget (ribbon.ApplicationMenu, "New");
				ribbon.ApplicationMenu.CommandPanel.AddChild (entry);
				Show (shell);

				Send (shell, XEventName.ButtonPress, Centre (split));
				// The application menu button leads the header row.
				Send (shell, XEventName.ButtonPress, new Point (ribbon.Header (0).X - 10, ribbon.Header (0).Y + 5));
				Until (shell, () => split.Menu.IsRealized && ribbon.ApplicationMenu.IsRealized);
				Assert.Equal (split.GetWinwowPositionOnScreen ().Y + split.AssignedSize.Height + 3, split.Menu.GetWinwowPositionOnScreen ().Y);

				// A release on an entry closes the application menu.
				Pointer (shell.Display, ribbon.ApplicationMenu.Window, XEventName.ButtonRelease, Centre (entry).X, Centre (entry).Y);
				Until (shell, () => !ribbon.ApplicationMenu.IsRealized);
			}
			finally
			{
				shell.Dispose ();
			}
		}
	}
}
