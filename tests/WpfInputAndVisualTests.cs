/*
 * Tests routing, hit testing, rendering and key mapping of the UIElement layer on small trees of
 * Node elements. Node keeps its own child list and exposes it through VisualChildrenCount and
 * GetVisualChild. It counts every child lookup in ChildVisits, which lets the render test see
 * which elements were walked. Each test builds its tree with Add, then arranges it, raises events
 * or renders from the root.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Xunit;

using XKeySym = X11.X11lib.XKeySym;

namespace Xrw.Tests
{
	public class WpfInputAndVisualTests
	{
		class Node : UIElement
		{
			private readonly List<Visual> _children = new List<Visual> ();
			/// <summary>
			/// Incremented each time the framework asks this node for a child, so it counts the
			/// walks into the subtree below it.
			/// </summary>
			public int ChildVisits;

			public Node Add (Node child)
			{
				_children.Add (child);
				// The own list answers GetVisualChild, and AddVisualChild ties the child to this
				// node in the visual tree.
				AddVisualChild (child);
				return child;
			}

			protected override int VisualChildrenCount { get { return _children.Count; } }

			protected override Visual GetVisualChild (int index)
			{
				ChildVisits++;
				return _children [index];
			}
		}

		[Fact]
		public void RoutedEventsBubbleUntilHandledAndDirectEventsStay ()
		{
			Node root = new Node ();
			Node parent = root.Add (new Node ());
			Node child = parent.Add (new Node ());
			List<string> calls = new List<string> ();

			child.AddHandler (UIElement.LostFocusEvent, new RoutedEventHandler ((s, e) => calls.Add ("child")));
			parent.AddHandler (UIElement.LostFocusEvent, new RoutedEventHandler ((s, e) => {
				calls.Add ("parent");
				Assert.Same (parent, s);
				Assert.Same (child, e.Source);
				e.Handled = true;
			}));
			root.AddHandler (UIElement.LostFocusEvent, new RoutedEventHandler ((s, e) => calls.Add ("root")));
			// Registered with handledEventsToo, so it still runs after the parent marks the event
			// handled; the plain root handler does not.
			root.AddHandler (UIElement.LostFocusEvent, new RoutedEventHandler ((s, e) => calls.Add ("root, handled too")), true);
			child.RaiseEvent (new RoutedEventArgs (UIElement.LostFocusEvent, null));
			Assert.Equal (new [] { "child", "parent", "root, handled too" }, calls);

			calls.Clear ();
			parent.MouseEnter += (s, e) => calls.Add ("parent enter");
			child.MouseEnter += (s, e) => calls.Add ("child enter");
			// MouseEnter is a direct event, so when it is raised on the child only the child's
			// handler runs, not the parent's.
			MouseEventArgs enter = new MouseEventArgs (new MouseDevice (), 0);
			enter.RoutedEvent = UIElement.MouseEnterEvent;
			child.RaiseEvent (enter);
			Assert.Equal (new [] { "child enter" }, calls);
		}

		[Fact]
		public void InputHitTestFindsInnermostEnabledElement ()
		{
			Node window = new Node ();
			Node panel = window.Add (new Node ());
			Node button = panel.Add (new Node ());
			// Each Arrange rect is relative to the parent, so the panel starts at x 50 and the
			// button at 50 + 10 = 60.
			window.Arrange (new Rect (0, 0, 200, 100));
			panel.Arrange (new Rect (50, 0, 100, 100));
			button.Arrange (new Rect (10, 20, 30, 10));

			// Offsets add up: the button covers (60,20)-(90,30) in the window.
			Assert.Same (button, window.InputHitTest (new Point (70, 25)));
			// (70,35) lies below the button's bottom edge at 30 but inside the panel, so the panel
			// is hit.
			Assert.Same (panel, window.InputHitTest (new Point (70, 35)));
			Assert.Same (window, window.InputHitTest (new Point (10, 10)));
			// x 210 is beyond the window's width of 200, so nothing is hit.
			Assert.Null (window.InputHitTest (new Point (210, 10)));
			// A disabled element is skipped, and the hit falls to its parent.
			button.IsEnabled = false;
			Assert.Same (panel, window.InputHitTest (new Point (70, 25)));

			MouseEventArgs args = new MouseEventArgs (new MouseDevice (), 0);
			// (5,5) relative to the button is (65,25) in the window and (15,25) relative to the
			// panel, which starts at x 50.
			args.SetPosition (new Point (5, 5), button);
			Assert.Equal (new Point (65, 25), args.GetPosition (null));
			Assert.Equal (new Point (15, 25), args.MouseDevice.GetPosition (panel));
		}

		[Fact]
		public void RenderReachesOnlyDirtyElements ()
		{
			Node window = new Node ();
			Node panel = window.Add (new Node ());
			Node leaf = panel.Add (new Node ());

			// The first render walks the whole tree; the second finds nothing dirty and does not
			// ask the panel for its child again.
			window.Render ();
			Assert.Equal (1, panel.ChildVisits);
			window.Render ();
			Assert.Equal (1, panel.ChildVisits);

			// Invalidating an element makes every element above it render again.
			leaf.InvalidateVisual ();
			window.Render ();
			// Window and panel are each walked a second time because they lie on the path down to
			// the leaf.
			Assert.Equal (2, window.ChildVisits);
			Assert.Equal (2, panel.ChildVisits);
		}

		[Fact]
		public void KeyCvtMapsKeySymsWithModifiers ()
		{
			Assert.Equal (Key.S, KeyCvt.ToKey (XKeySym.XK_lowercase_s, 's', ModifierKeys.None));
			Assert.Equal (Key.S, KeyCvt.ToKey ((XKeySym) 0x53, 'S', ModifierKeys.Shift));
			// Function, keypad and right-hand modifier keysyms map to their own Key values
			// whatever character comes with them.
			Assert.Equal (Key.F5, KeyCvt.ToKey (XKeySym.XK_F5, '\0', ModifierKeys.None));
			Assert.Equal (Key.NumPad3, KeyCvt.ToKey (XKeySym.XK_KP_3, '3', ModifierKeys.None));
			Assert.Equal (Key.RightCtrl, KeyCvt.ToKey (XKeySym.XK_Control_R, '\0', ModifierKeys.None));
			// Without Shift the slash has no Key, so the result is Key.None.
			Assert.Equal (Key.None, KeyCvt.ToKey (XKeySym.XK_slash, '/', ModifierKeys.None));
			// Unknown symbol: the character decides.
			Assert.Equal (Key.D4, KeyCvt.ToKey ((XKeySym) 0x10000a4, '4', ModifierKeys.None));

			// Shift+7 types '/' on a German keyboard, the reverse of KeyConverter.KeyToKeySym.
			Key key = KeyCvt.ToKey (XKeySym.XK_slash, '/', ModifierKeys.Shift);
			Assert.Equal (Key.D7, key);
			KeyEventArgs args = new KeyEventArgs (InputManager.Current.PrimaryKeyboardDevice, null, 0, key);
			// The Shift gesture matches and the plain one does not, so Matches compares the
			// modifiers as well as the key.
			Assert.True (new KeyGesture (Key.D7, ModifierKeys.Shift).Matches (null, args));
			Assert.False (new KeyGesture (Key.D7, ModifierKeys.None).Matches (null, args));
		}
	}
}
