/*
 * Tests the WPF-style core that the Xrw widgets build on: dependency properties with defaults,
 * change callbacks and widget-backed metadata, bindings between a notifying source and a
 * dependency property, triggers whose setters lock once sealed, and routed event registration and
 * handler stores. The nested Element type registers its properties statically, so every test
 * creates fresh instances but shares the registered properties and the static Changes list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using Xunit;

namespace Xrw.Tests
{
	public class WpfCoreTests
	{
		class Element : DependencyObject
		{
			/// <summary>
			/// Shared by all Element instances across all tests; only the first test sets Count,
			/// which keeps its Assert.Single valid.
			/// </summary>
			public static readonly List<DependencyPropertyChangedEventArgs> Changes = new List<DependencyPropertyChangedEventArgs> ();
			/// <summary>
			/// Default 5 and a callback that records each change; the test expects the callback
			/// only when the value really changes.
			/// </summary>
			public static readonly DependencyProperty CountProperty = DependencyProperty.Register ("Count", typeof (int), typeof (Element),
				new FrameworkPropertyMetadata (5, FrameworkPropertyMetadataOptions.AffectsRender, (d, e) => Changes.Add (e)));
			/// <summary>
			/// Registered without metadata, so the test expects the default of the value type, 0.0
			/// for double.
			/// </summary>
			public static readonly DependencyProperty UnsetProperty = DependencyProperty.Register ("Unset", typeof (double), typeof (Element));
			/// <summary>
			/// Default "none"; the binding test converts between this string and the int of Source.
			/// </summary>
			public static readonly DependencyProperty TextProperty = DependencyProperty.Register ("Text", typeof (string), typeof (Element),
				new PropertyMetadata ("none"));
			// The value lives in a field of the element, as on an Xrw widget.
			public static readonly DependencyProperty WidgetProperty = DependencyProperty.Register ("Widget", typeof (string), typeof (Element),
				new XrwObjectPropertyMetadata ("", FrameworkPropertyMetadataOptions.None,
					d => ((Element)d).Widget, (d, v) => ((Element)d).Widget = (string)v));
			/// <summary>
			/// The test reads "w" back through WidgetProperty, so the getter in the metadata
			/// decides the value and its "" default is not what GetValue returns.
			/// </summary>
			public string Widget = "w";
		}

		/// <summary>
		/// Raises PropertyChanged on every set, even when the value is unchanged; the binding test
		/// listens to it to push Number into the target.
		/// </summary>
		class Source : INotifyPropertyChanged
		{
			private int _number;
			public event PropertyChangedEventHandler PropertyChanged;
			public int Number
			{
				get { return _number; }
				set { _number = value; PropertyChanged?.Invoke (this, new PropertyChangedEventArgs ("Number")); }
			}
		}

		[Fact]
		public void DependencyPropertyDefaultValueAndChangeCallback ()
		{
			Element element = new Element ();
			Assert.Equal (5, element.GetValue (Element.CountProperty));
			Assert.Equal (0.0, element.GetValue (Element.UnsetProperty));

			element.SetValue (Element.CountProperty, 7);
			// Setting the same value again must not add a second change record.
			element.SetValue (Element.CountProperty, 7);
			Assert.Equal (7, element.GetValue (Element.CountProperty));
			DependencyPropertyChangedEventArgs change = Assert.Single (Element.Changes);
			Assert.Equal (5, change.OldValue);
			Assert.Equal (7, change.NewValue);

			// Xrw metadata reads and writes the widget instead of the value store.
			Assert.Equal ("w", element.GetValue (Element.WidgetProperty));
			element.SetValue (Element.WidgetProperty, "x");
			Assert.Equal ("x", element.Widget);
		}

		[Fact]
		public void BindingUpdatesTargetAndSource ()
		{
			// Wired as FrameworkElement.SetBinding does it for a two-way binding updated on change.
			Source source = new Source ();
			Element target = new Element ();
			// The binding text is parsed so that ResolvedSourcePropertyName names the source
			// property that the handler below compares against.
			BindingExpression expression = new BindingExpression (target, Element.TextProperty, source, new Binding ("Path=Number"));
			// Source to target: only notifications for the bound property refresh the target,
			// which turns 42 into the string "42".
			source.PropertyChanged += (s, e) => { if (e.PropertyName == expression.ResolvedSourcePropertyName) expression.UpdateTarget (); };
			// Target to source: every change of Text is pushed back, so "17" is parsed to the int
			// 17.
			target.AddListener ((d, e) => expression.UpdateSource (), Element.TextProperty);

			source.Number = 42;
			Assert.Equal ("42", target.GetValue (Element.TextProperty));
			target.SetValue (Element.TextProperty, "17");
			Assert.Equal (17, source.Number);
			Assert.False (expression.HasError);

			// Text that does not parse sets HasError and leaves the source at its last good value.
			target.SetValue (Element.TextProperty, "seventeen");
			Assert.True (expression.HasError);
			Assert.Equal (17, source.Number);

			// Source has no property called Nothing, so UpdateTarget records an error instead of
			// throwing.
			BindingExpression missing = new BindingExpression (target, Element.TextProperty, source, new Binding ("Nothing"));
			missing.UpdateTarget ();
			Assert.True (missing.HasError);

			Binding binding = new Binding ("Path=Output, Mode=TwoWay, UpdateSourceTrigger=PropertyChanged");
			Assert.Equal ("Output", binding.SourcePropertyName);
			Assert.Equal (BindingMode.TwoWay, binding.Mode);
			Assert.Equal (UpdateSourceTrigger.PropertyChanged, binding.UpdateSourceTrigger);
		}

		[Fact]
		public void TriggerAppliesItsSettersAndSeals ()
		{
			Element element = new Element ();
			// Value 1 is the trigger's condition on Count, yet ProcessSettersCollection applies
			// the setters while Count is still 5, so it does not test the condition.
			Trigger trigger = new Trigger { Property = Element.CountProperty, Value = 1 };
			trigger.Setters.Add (new Setter (Element.TextProperty, "one"));
			trigger.ProcessSettersCollection (element, trigger.Setters);
			Assert.Equal ("one", element.GetValue (Element.TextProperty));

			// Sealing freezes both the collection and each setter already in it.
			trigger.Seal ();
			Assert.Throws<InvalidOperationException> (() => trigger.Setters.Add (new Setter (Element.TextProperty, "two")));
			Assert.Throws<InvalidOperationException> (() => trigger.Setters[0].Value = "two");
		}

		[Fact]
		public void RoutedEventsAreRegisteredOnceAndStoredPerElement ()
		{
			// A second registration with the same name and owner type throws, even with another
			// routing strategy.
			RoutedEvent clicked = EventManager.RegisterRoutedEvent ("Clicked", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (WpfCoreTests));
			Assert.Throws<ArgumentException> (() => EventManager.RegisterRoutedEvent ("Clicked", RoutingStrategy.Direct, typeof (RoutedEventHandler), typeof (WpfCoreTests)));

			EventHandlersStore store = new EventHandlersStore ();
			RoutedEventHandler handler = (s, e) => { };
			// The handler must be of the event's handler type; a plain EventHandler is refused.
			Assert.Throws<ArgumentException> (() => store.AddRoutedEventHandler (clicked, new EventHandler ((s, e) => { }), false));
			store.AddRoutedEventHandler (clicked, handler, false);
			Assert.True (store.Contains (clicked));
			store.RemoveRoutedEventHandler (clicked, handler);
			Assert.False (store.Contains (clicked));

			// Apart from routed events, the store keeps plain delegates under private keys, and
			// removing the only handler leaves Get returning null.
			EventPrivateKey key = new EventPrivateKey ();
			store.Add (key, handler);
			Assert.Same (handler, store.Get (key));
			store.Remove (key, handler);
			Assert.Null (store.Get (key));
		}
	}
}
