/*
 * Tests WPF-style controls and the Xrw widgets under them: a property's default value and change
 * callback, a menu item's Click bubbling to its parent and running its command, style setters with
 * triggers, and DockPanel and Grid layout with button presses. The first three tests build
 * controls with no window. The layout tests create an Application if none exists yet, build a
 * window, and dispose both the window and its shell in a finally block. Button presses are sent as
 * X pointer events to the widget's window, and the shell is pumped to deliver them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using X11;
using Xrw.Utils;
using Xunit;

namespace Xrw.Tests
{
	/// <summary>The XAML window and its widgets are shared state: these tests run alone.</summary>
	[CollectionDefinition ("WpfControls", DisableParallelization = true)]
	public class WpfControlsCollection
	{
	}

	/// <summary>The WPF controls: properties, routed events, styles, and the grid and button on their Xrw widgets.</summary>
	[Collection ("WpfControls")]
	public class WpfControlsTests
	{
		/// <summary>
		/// Each call returns a new left-button release routed as MouseLeftButtonUpEvent, so a test
		/// can raise it straight on an element without any X event.
		/// </summary>
		static MouseButtonEventArgs LeftButtonUp ()
		{
			MouseButtonEventArgs e = new MouseButtonEventArgs (new MouseDevice (), 0, MouseButton.Left);
			e.RoutedEvent = UIElement.MouseLeftButtonUpEvent;
			return e;
		}

		[Fact]
		public void ControlPropertyHasItsDefaultValueAndChangeCallback ()
		{
			Label label = new Label ();
			// The control overrides the element's default (not focusable).
			Assert.True ((bool)label.GetValue (UIElement.FocusableProperty));
			Assert.Equal ("", label.Content);

			// The content becomes the control's child through the change callback.
			Label inner = new Label ();
			// Setting a control as Content makes the label its visual parent; setting a string
			// later detaches it, as the null parent shows.
			label.Content = inner;
			Assert.Same (inner, label.Content);
			Assert.Same (label, inner.InternalVisualParent);
			label.Content = "text";
			Assert.Null (inner.InternalVisualParent);
		}

		[Fact]
		public void ClickOfAMenuItemBubblesToItsParentAndRunsTheCommand ()
		{
			MenuItem file = new MenuItem { Header = "_File" };
			MenuItem exit = new MenuItem ();
			((IAddChild)file).AddChild (exit);
			file.DataContext = "model";
			int executed = 0;
			// The command is found by the property name "Exit" on an anonymous model object and
			// runs with a null parameter, so executed counts its runs.
			exit.SetCommand (new { Exit = new RelayCommand (p => executed++) }, "Exit", null);
			object clicked = null;
			file.Click += (s, e) => clicked = e.Source;

			// The release is raised on the child, yet the handler on the parent sees the child as
			// Source, which proves the event bubbled.
			exit.RaiseEvent (LeftButtonUp ());
			Assert.Same (exit, clicked);
			Assert.Equal (1, executed);
			Assert.True (file.HasItems);
			// The data context comes from the logical parent.
			Assert.Equal ("model", exit.DataContext);

			// A disabled item neither raises Click nor executes its command.
			exit.IsEnabled = false;
			exit.RaiseEvent (LeftButtonUp ());
			Assert.Equal (1, executed);
		}

		[Fact]
		public void StyleAppliesBaseSettersFirstAndTheSettersOfMetTriggers ()
		{
			// The base style sets Padding 1 and MinWidth 40; the derived style overrides Padding
			// with 2, and its trigger sets MinWidth 80 while IsEnabled is false.
			Style baseStyle = new Style (typeof (Label), null, new [] { new Setter (Control.PaddingProperty, new Thickness (1)), new Setter (FrameworkElement.MinWidthProperty, 40.0) });
			Trigger disabled = new Trigger { Property = UIElement.IsEnabledProperty, Value = false };
			disabled.Setters.Add (new Setter (FrameworkElement.MinWidthProperty, 80.0));
			Style style = new Style (typeof (Label), baseStyle, new [] { new Setter (Control.PaddingProperty, new Thickness (2)) }, new TriggerBase [] { disabled });

			Label enabled = new Label { Style = style };
			Assert.Equal (new Thickness (2), enabled.Padding);
			Assert.Equal (40.0, enabled.MinWidth);

			// FindTrigger looks the trigger up by its property's name, "IsEnabled".
			Label off = new Label { IsEnabled = false, Style = style };
			Assert.Equal (80.0, off.MinWidth);
			Assert.Same (disabled, off.FindTrigger ("IsEnabled"));
		}

		[Fact]
		public void ADockPanelWithoutWidgetPlacesTheWidgetsOfItsChildrenInTheirStrips ()
		{
			if (XrwXAML.Application.Current == null)
				new XrwXAML.Application ();
			// Width and Height are also set on the XAML side, so the dock is arranged in the same
			// 300×200 area as the shell.
			XrwXAML.Window window = new XrwXAML.Window (0, 0, 300, 200) { Width = 300, Height = 200 };
			XrwApplicationShell shell = (XrwApplicationShell)window.UnderlayingObjectForXaml;
			try
			{
				DockPanel dock = new DockPanel ();
				window.Content = dock;
				Label top = new Label ("top"), bottom = new Label ("bottom");
				Grid rest = new Grid ();
				foreach (FrameworkElement child in new FrameworkElement[] { top, bottom, rest })
					dock.Children.Add (child);
				// The grid gets no strip and fills what is left; with top and bottom both 20 high,
				// it sits at y 20 and is 160 high.
				dock.SetChildConstraints (top, "Top");
				dock.SetChildConstraints (bottom, "Bottom");
				FrameworkElementExtension.InvokeArrangeAndRender (window);
				// The shell draws the widgets and its own layout keeps the places the panel arranged.
				shell.CalculateChildLayout (shell.AssignedPosition, shell.AssignedSize);

				XrwCore a = (XrwCore)top.UnderlayingObjectForXaml, b = (XrwCore)bottom.UnderlayingObjectForXaml, c = (XrwCore)rest.UnderlayingObjectForXaml;
				// The grid's widget is a direct child of the shell because the dock panel has no
				// widget of its own.
				Assert.True (shell.HasChild ((XrwICompositeChildWrapper)rest));
				Assert.Equal (new System.Drawing.Rectangle (0, 0, 300, a.AssignedSize.Height), new System.Drawing.Rectangle (a.AssignedPosition, a.AssignedSize));
				Assert.Equal (new System.Drawing.Point (0, 200 - b.AssignedSize.Height), b.AssignedPosition);
				Assert.Equal (new System.Drawing.Rectangle (0, a.AssignedSize.Height, 300, 200 - a.AssignedSize.Height - b.AssignedSize.Height),
				              new System.Drawing.Rectangle (c.AssignedPosition, c.AssignedSize));
			}
			finally
			{
				window.Dispose ();
				shell.Dispose ();
			}
		}

		[Fact]
		public void GridPlacesItsChildrenInTheirCellsAndAButtonClickRunsItsCommand ()
		{
			if (XrwXAML.Application.Current == null)
				new XrwXAML.Application ();
			XrwXAML.Window window = new XrwXAML.Window (0, 0, 300, 200);
			XrwApplicationShell shell = (XrwApplicationShell)window.UnderlayingObjectForXaml;
			try
			{
				Grid grid = new Grid ();
				((IAddChild)window).AddChild (grid);
				// One 100-pixel column and one star column; an Auto row, then two star rows
				// weighted 2 and 1.
				grid.AddColumn ("100");
				grid.AddColumn ("*");
				grid.AddRow ("Auto");
				grid.AddRow ("2*");
				grid.AddRow ("*");
				Button topLeft = new Button { Content = "A" };
				Button wide = new Button { Content = "B" };
				grid.AddChild (topLeft);
				grid.AddChild (wide);
				// This puts the wide button below topLeft, starting in the first column and
				// spanning both columns, as the assertions below check.
				grid.SetChildConstraints (wide, "", "0", "1", "2", "");
				shell.CalculateChildLayout (shell.AssignedPosition, shell.AssignedSize);
				shell.Realize ();

				XrwCore a = (XrwCore)topLeft.UnderlayingObjectForXaml;
				XrwCore b = (XrwCore)wide.UnderlayingObjectForXaml;
				XrwCore form = (XrwCore)grid.UnderlayingObjectForXaml;
				// The grid's inset from its widget's edge is taken as equal on every side in the
				// width and height checks.
				int inset = a.AssignedPosition.X - form.AssignedPosition.X;
				// A pixel column, an auto row as high as the button wants, star rows sharing the rest 2:1.
				Assert.Equal (new System.Drawing.Size (100, a.PreferredSize (SizeExtension.NanSize ()).Height), a.AssignedSize);
				Assert.Equal (new System.Drawing.Point (a.AssignedPosition.X, a.AssignedPosition.Y + a.AssignedSize.Height), b.AssignedPosition);
				Assert.Equal (form.AssignedSize.Width - 2 * inset, b.AssignedSize.Width);
				// Example: a form 200 high with inset 0 and a 30-high auto row leaves 170, so the
				// 2* row gets round(170 × 2 / 3) = 113.
				Assert.Equal ((int)Math.Round ((form.AssignedSize.Height - 2 * inset - a.AssignedSize.Height) * 2 / 3.0), b.AssignedSize.Height);

				// Only a release within the double-click time of the one before is a double click.
				int doubleClicks = 0;
				wide.MouseDoubleClick += (sender, args) => doubleClicks++;
				// Releases at 10000 and 10300 are 300 ms apart and make one double click; the
				// release at 20000 comes far too late to make another.
				foreach (ulong time in new ulong[] { 10000, 10300, 20000 })
					XrwTestSupport.Pointer (shell.Display, b.Window, XEventName.ButtonRelease, 3, 3, 0, time);
				XrwTestSupport.Pump (shell);
				Assert.Equal (1, doubleClicks);

				int executed = 0;
				// No command was set during the earlier releases; from here each release adds the
				// parameter 5 to executed.
				wide.SetCommand (new { Go = new RelayCommand (p => executed += (int)p) }, "Go", 5);
				XrwTestSupport.Pointer (shell.Display, b.Window, XEventName.ButtonRelease, 3, 3);
				XrwTestSupport.Pump (shell);
				Assert.Equal (5, executed);

				// A disabled button's widget draws itself insensitive and runs nothing.
				wide.IsEnabled = false;
				// Disabling the control updates its widget's Sensitive flag at once, without a
				// pump.
				Assert.False (b.Sensitive);
				XrwTestSupport.Pointer (shell.Display, b.Window, XEventName.ButtonRelease, 3, 3);
				XrwTestSupport.Pump (shell);
				Assert.Equal (5, executed);
			}
			finally
			{
				window.Dispose ();
				shell.Dispose ();
			}
		}
	}
}
