using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using X11;
using XamlFontApp;
using Xunit;
using static Xrw.Tests.XrwTestSupport;

namespace Xrw.Tests
{
	/// <summary>
	/// The jobs of XamlFontApp (009) on the fonts of the test's X server (xfonts-base), through its
	/// main view as XamlFontApp.App builds it; the user's clicks and drags are sent as X events.
	/// </summary>
	public class XamlFontAppTests : IDisposable
	{
		readonly MainView _view;

		/// <summary>Build and show the main view as XamlFontApp.App does (the message loop is left to the test).</summary>
		public XamlFontAppTests ()
		{
			new XrwXAML.Application ();
			_view = new MainView ();
			XrwXAML.Application.Current.MainWindow = _view;
			Pump (ShowWindow (_view, 750, 400));
		}

		public void Dispose ()
		{
			XrwApplicationFramework.Instance.ApplicationShell.Dispose ();
		}

		/// <summary>Send pointer events to a widget's window (at x, y of the widget) and process them.</summary>
		static void Send (XrwCore widget, uint state, params object[] typeXY)
		{
			for (int i = 0; i < typeXY.Length; i += 3)
				Pointer (widget.Display, widget.Window, (XEventName)typeXY[i], (int)typeXY[i + 1] + (widget.HasOwnWindow ? 0 : widget.AssignedPosition.X),
				         (int)typeXY[i + 2] + (widget.HasOwnWindow ? 0 : widget.AssignedPosition.Y), state);
			Pump (XrwApplicationFramework.Instance.ApplicationShell);
		}

		/// <summary>Click the row of a list view that shows the object (where the list drew it).</summary>
		static void Click (XrwXAML.ListView listView, object data)
		{
			XrwList list = (XrwList)listView.View.UnderlayingObjectForXaml;
			Rect row = list.Items.Cast<XrwList.ListItem> ().First (item => item.Data == data).LastDrawnArea;
			int y = (int)(row.Y + row.Height / 2);
			Send (list, 0, XEventName.ButtonPress, 5, y, XEventName.ButtonRelease, 5, y);
		}

		static FontFamily Family (string source)
		{
			return Fonts.SystemFontFamilies.First (family => family.Source == source);
		}

		/// <summary>Drag the slider with the first button held, in small steps from x0 to x1.</summary>
		void Drag (int x0, int x1)
		{
			XrwCore scale = (XrwCore)_view.FontSizeSlider.UnderlayingObjectForXaml;
			int y = scale.AssignedSize.Height / 2, step = Math.Sign (x1 - x0) * 2;
			for (int x = x0; x != x1; x += step)
				Send (scale, (uint)XModifierMask.Button1Mask, XEventName.MotionNotify, x, y);
		}

		[Fact]
		public void TheLeftListShowsTheServersFontFamiliesWithSourceBaselineAndLineSpacing ()
		{
			Assert.Equal (Fonts.SystemFontFamilies, _view.FontFamiliesListView.View.Items.Select (item => item.Data));
			Assert.Equal (new[] { "Source", "Baseline", "LineSpacing" }, _view.FontFamiliesListViewGridView.Columns.Select (column => column.Header.Text.TotalText ()));
			FontFamily fixedFamily = Family ("Misc-Fixed");
			Assert.InRange (fixedFamily.Baseline, 0.5f, 1f);
			Assert.InRange (fixedFamily.LineSpacing, fixedFamily.Baseline, 1.5f);
		}

		[Fact]
		public void SelectingAFamilyShowsItsNameAndListsItsTypefacesInsteadOfThoseOfTheFamilyBefore ()
		{
			Click (_view.FontFamiliesListView, Family ("Sony-Fixed"));
			Click (_view.FontFamiliesListView, Family ("Misc-Fixed"));

			Assert.Equal ("Misc-Fixed", _view.SelectedFontFamilyLabel.Content);
			Assert.Equal (Family ("Misc-Fixed").FamilyTypefaces, _view.FamilyTypefacesListView.View.Items.Select (item => item.Data));
			Assert.Equal (new[] { "Style", "Weight", "Stretch" }, _view.FamilyTypefacesListViewGridView.Columns.Select (column => column.Header.Text.TotalText ()));
		}

		[Fact]
		public void AListGivenAnotherSourceNoLongerFollowsTheFamilyListAndCanBeUnbound ()
		{
			XrwXAML.ListView typefaces = new XrwXAML.ListView (_view.MainGrid);
			typefaces.ItemsSource = new XrwXAML.ItemSourceThreeLevelWrapper (_view.FontFamiliesListView, "SelectedItem", "FamilyTypefaces");
			object[] other = { "first", "second" };
			typefaces.ItemsSource = other;
			Click (_view.FontFamiliesListView, Family ("Misc-Fixed"));
			Assert.Equal (other, typefaces.View.Items.Select (item => item.Data));

			typefaces.ItemsSource = null;
			Assert.Empty (typefaces.View.Items);
		}

		[Fact]
		public void SelectingATypefaceShowsItsStyleAndAppliesItToTheSample ()
		{
			Click (_view.FontFamiliesListView, Family ("Misc-Fixed"));
			FamilyTypeface face = Family ("Misc-Fixed").FamilyTypefaces.First (f => f.Style == System.Windows.FontStyle.Oblique && f.Weight == FontWeight.Medium);
			Click (_view.FamilyTypefacesListView, face);

			Assert.Equal ("Oblique", _view.SelectedFamilyTypefacesLabel.Content);
			Assert.Equal (System.Windows.FontStyle.Oblique, _view.TextSimulation.FontStyle);
			Assert.Equal (FontWeight.Medium, _view.TextSimulation.FontWeight);
			Assert.Equal (face.Stretch, _view.TextSimulation.FontStretch);
			// The sample text is drawn in that font.
			Assert.Equal ("The quick brown fox jumps over the lazy dog.", _view.TextSimulation.Text);
			Assert.StartsWith ("-misc-fixed-medium-o-", ((XrwCore)_view.TextSimulation.UnderlayingObjectForXaml).DefaultFontData.Name);
		}

		[Fact]
		public void TheSliderSetsTheSampleSizeFrom6To72AndShowsIt ()
		{
			Assert.Equal ("12", _view.FontSizeLabel.Content);
			int width = ((XrwCore)_view.FontSizeSlider.UnderlayingObjectForXaml).AssignedSize.Width;

			Drag (0, width);
			Assert.Equal ("72", _view.FontSizeLabel.Content);
			Assert.Equal (72.0, _view.TextSimulation.FontSize);
			Drag (width, 0);
			Assert.Equal ("6", _view.FontSizeLabel.Content);
			Assert.Equal (6.0, _view.TextSimulation.FontSize);
		}
	}
}
