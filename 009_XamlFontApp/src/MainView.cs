/*
 * Builds a font browser window entirely in code, on a grid of five rows and seven columns. The
 * left list shows the system font families, and the middle list takes its items from the
 * FamilyTypefaces of whichever family is selected on the left. The selections and a size slider
 * push values into labels and a sample text block through PropertyChanged lambdas. Each lambda's
 * value is also applied once at setup and then again on every change. Controls are created in
 * dependency order, so each source exists before anything that subscribes to it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.ComponentModel;

using Xrw;
using XrwXAML;

using X11;

using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Specialized;

using System.Xml.Serialization;

using System.Diagnostics;
using System.Collections.Generic;

using System.Reflection;

namespace XamlFontApp
{
    //----------------------------------------------------------
    // Represents the MainView Window this is derived from
    public class MainView : XrwXAML.Window, XrwXAML.IView
    {
        // Child elements
        public System.Windows.Controls.Grid MainGrid;
        /// <summary>
        /// Bold 14-point heading placed at column 1, row 1, which is the 2* wide column and the
        /// 28-high row.
        /// </summary>
        public System.Windows.Controls.Label FontFamiliesLabel;
        /// <summary>
        /// Filled from Fonts.SystemFontFamilies through a wrapper; its selected item's Source
        /// drives SelectedFontFamilyLabel and TextSimulation.FontFamily, and it also feeds the
        /// typefaces list.
        /// </summary>
        public XrwXAML.ListView FontFamiliesListView;
        /// <summary>
        /// The list's own view: column 0 is reused for Source, and Baseline and LineSpacing columns
        /// are added, each with Width 0.
        /// </summary>
        public XrwXAML.GridView FontFamiliesListViewGridView;
        /// <summary>
        /// Shows the Source text of the selected family at column 1, row 3; it stays empty until
        /// something is selected.
        /// </summary>
        public System.Windows.Controls.Label SelectedFontFamilyLabel;
        /// <summary>
        /// Bold heading over the typefaces list at column 3, row 1.
        /// </summary>
        public System.Windows.Controls.Label FamilyTypefacesLabel;
        /// <summary>
        /// Items come from an ItemSourceThreeLevelWrapper reading
        /// FontFamiliesListView.SelectedItem.FamilyTypefaces, so this list must be built after
        /// FontFamiliesListView; the Style, Weight and Stretch of its selection feed
        /// TextSimulation.
        /// </summary>
        public XrwXAML.ListView FamilyTypefacesListView;
        /// <summary>
        /// Reuses column 0 for Style and adds Weight and Stretch columns.
        /// </summary>
        public XrwXAML.GridView FamilyTypefacesListViewGridView;
        /// <summary>
        /// Shows the selected typeface's Style as text at column 3, row 3.
        /// </summary>
        public System.Windows.Controls.Label SelectedFamilyTypefacesLabel;
        /// <summary>
        /// Range is 6 to 72, starting at 12; its Value sets both TextSimulation.FontSize and
        /// FontSizeLabel.
        /// </summary>
        public XrwXAML.Slider FontSizeSlider;
        /// <summary>
        /// Sample sentence at column 5, row 2; if a binding block fails through reflection or a
        /// cast, the error is logged and the remaining blocks still run.
        /// </summary>
        public System.Windows.Controls.TextBlock TextSimulation;
        /// <summary>
        /// Shows the slider value as text, for example "12" right after setup.
        /// </summary>
        public System.Windows.Controls.Label FontSizeLabel;

        //------------------------------------------------------
        public MainView()
            : base(-1, -1)
        {
            // All children are built here, so the public fields are filled once the constructor
            // returns, before App sets the window's size and title.
            InitializeComponent();
        }  // MainView ()


        //------------------------------------------------------
        // InitializeComponent ()
        //------------------------------------------------------
        /// <summary>
        /// This method is used to create all GUI elements in this Window
        /// </summary>
        //------------------------------------------------------
        public void InitializeComponent()
        {
            if (this != null)
            {
            }


            if (this != null)
            {
            }


            // MainGrid
            if (this != null)
            {
                MainGrid = new System.Windows.Controls.Grid();
                if(MainGrid != null)
                {
                    ((System.Windows.Markup.IAddChild)this).AddChild(MainGrid);
                    MainGrid.Name = "MainGrid";
                    MainGrid.Background = X11BrushInfo.SolidBrushFromColorName("#EBEBEB");
                    MainGrid.AddRow("10");
                    MainGrid.AddRow("28");
                    MainGrid.AddRow("*");
                    MainGrid.AddRow("28");
                    MainGrid.AddRow("10");
                    MainGrid.AddColumn("10");
                    MainGrid.AddColumn("2*");
                    MainGrid.AddColumn("10");
                    MainGrid.AddColumn("1*");
                    MainGrid.AddColumn("10");
                    MainGrid.AddColumn("1*");
                    MainGrid.AddColumn("10");
                }
            }


            // FontFamiliesLabel
            if(MainGrid != null)
            {
                FontFamiliesLabel = new System.Windows.Controls.Label("");
                if(FontFamiliesLabel != null)
                {
                    MainGrid.AddChild(FontFamiliesLabel);
                    FontFamiliesLabel.Name = "FontFamiliesLabel";
                    FontFamiliesLabel.Content = XrwXAML.XamlRuntimeConverter.ToObjectType("Font Family", typeof(string)) as string;
                    FontFamiliesLabel.FontSize = (float)XrwXAML.XamlRuntimeConverter.ToValueType("14", typeof(float));
                    FontFamiliesLabel.FontWeight = (FontWeight)XrwXAML.XamlRuntimeConverter.ToValueType("Bold", typeof(FontWeight));
                    if (MainGrid != null)
                    {
                        MainGrid.SetChildConstraints(FontFamiliesLabel, "", "1", "1", "", "");
                    }
                    FontFamiliesLabel.Background = (Brush)new BrushConverter().ConvertFromString("#EBEBEB");
                }
            }


            // FontFamiliesListView
            if (MainGrid != null)
            {
                FontFamiliesListView = new XrwXAML.ListView(MainGrid);
                if (FontFamiliesListView != null)
                {
                    MainGrid.AddChild(FontFamiliesListView);
                    FontFamiliesListView.Name = "FontFamiliesListView";
                
                    try
                    {
                        FontFamiliesListView.ItemsSource = new ItemSourceStaticResourceWrapper(Fonts.SystemFontFamilies);
                        if (FontFamiliesListView.ItemsSource == null)
                        {
                            SimpleLog.LogLine(TraceEventType.Error, "WindowInitializeComponent (): Can't assign Items source for 'FontFamiliesListView'! The 'FontFamiliesListView.DataContext' doesn't implement IEnumerable or is empty.");
                        }
                    
                        // Observe changes in the underlaying collection, if supporting INotifyCollectionChanged
                        if (FontFamiliesListView.ItemsSource is INotifyCollectionChanged && FontFamiliesListView.View.Items != null)
                        {
                            ObservableCollectionOfListItemUpdater collChangeHandler =
                                    new ObservableCollectionOfListItemUpdater(FontFamiliesListView,
                                                                              FontFamiliesListView.View.Items);
                            if (collChangeHandler != null)
                            {
                                (FontFamiliesListView.ItemsSource as INotifyCollectionChanged).CollectionChanged +=
                                            new NotifyCollectionChangedEventHandler(collChangeHandler.HandleCollectionChanged);
                            }
                        }
                    
                        
                        // Initialize the items list box for the first time by enumerating over the item source collection and building a string array.
                        if (FontFamiliesListView.ItemsSource is IItemSourceWrapper)
                        {
                            (FontFamiliesListView.ItemsSource as IItemSourceWrapper).InitItemSourceCollection();
                            FontFamiliesListView.InvalidateVisual();
                        }
                        // Copy all items to the items source collection to the internal list box item collection. Used especially for deferred collections where nodes were are added individually later on.
                        else
                        {
                            FontFamiliesListView.View.Items.Clear();
                            foreach (object item in FontFamiliesListView.ItemsSource)
                            {
                                XrwList.ListItem newItem = new XrwList.ListItem(item, null, false, null, false);
                                FontFamiliesListView.View.Items.Add(newItem);
                            }
                            FontFamiliesListView.InvalidateVisual();
                        }
                    }
                    catch (Exception e)
                    {
                        SimpleLog.LogLine(TraceEventType.Error, "WindowInitializeComponent (): Error assigning Items source for 'FontFamiliesListView'! {0}", e.Message);
                    }
                    
                    if (MainGrid != null)
                    {
                        MainGrid.SetChildConstraints(FontFamiliesListView, "", "1", "2", "", "");
                    }
                }
            }


            // FontFamiliesListViewGridView
            if(FontFamiliesListView != null)
            {
                FontFamiliesListViewGridView = FontFamiliesListView.View;
                if (FontFamiliesListViewGridView != null)
                {
                    FontFamiliesListViewGridView.Name = "FontFamiliesListViewGridView";


                    // fontitem.Source
                    XrwGridViewColumn fontitemSourceColumn = null;
                    fontitemSourceColumn = FontFamiliesListViewGridView.Columns[0];
                    fontitemSourceColumn.Header = new XrwGridViewColumnHeader("Source");
                    fontitemSourceColumn.Width = 0;
                    fontitemSourceColumn.DisplayMemberBinding = new XrwBinding("Source");

                    // fontitem.Baseline
                    fontitemSourceColumn = new XrwGridViewColumn(new MeasureCell(XrwList.MeasureCommonCell), new MeasureEditorOffset(XrwList.MeasureCommonCellEditorOffset), new DrawCellDelegate(XrwList.DrawCommonCell));
                    FontFamiliesListViewGridView.Columns.Add(fontitemSourceColumn);
                    fontitemSourceColumn.Header = new XrwGridViewColumnHeader("Baseline");
                    fontitemSourceColumn.Width = 0;
                    fontitemSourceColumn.DisplayMemberBinding = new XrwBinding("Baseline");

                    // fontitem.LineSpacing
                    fontitemSourceColumn = new XrwGridViewColumn(new MeasureCell(XrwList.MeasureCommonCell), new MeasureEditorOffset(XrwList.MeasureCommonCellEditorOffset), new DrawCellDelegate(XrwList.DrawCommonCell));
                    FontFamiliesListViewGridView.Columns.Add(fontitemSourceColumn);
                    fontitemSourceColumn.Header = new XrwGridViewColumnHeader("LineSpacing");
                    fontitemSourceColumn.Width = 0;
                    fontitemSourceColumn.DisplayMemberBinding = new XrwBinding("LineSpacing");
                }
            }
            


            // SelectedFontFamilyLabel
            if (MainGrid != null)
            {
                SelectedFontFamilyLabel = new System.Windows.Controls.Label("");
                if (SelectedFontFamilyLabel != null)
                {
                    MainGrid.AddChild(SelectedFontFamilyLabel);
                    SelectedFontFamilyLabel.Name = "SelectedFontFamilyLabel";

                    try
                    {
                        if (FontFamiliesListView != null)
                        {
                            FontFamiliesListView.PropertyChanged += (object sender, PropertyChangedEventArgs e) => {
                                if (e.PropertyName == "SelectedItem" && FontFamiliesListView.SelectedItem != null)
                                {
                                    object value1 = FontFamiliesListView.SelectedItem.GetType().GetProperty("Source").GetValue(FontFamiliesListView.SelectedItem, null);
                                    SelectedFontFamilyLabel.Content = value1.ToString();
                                }
                            };
                        }
                        if (FontFamiliesListView.SelectedItem != null)
                        {
                            object newValue = FontFamiliesListView.SelectedItem.GetType().GetProperty("Source").GetValue(FontFamiliesListView.SelectedItem, null);
                            SelectedFontFamilyLabel.Content = newValue.ToString();
                        }
                    }
                    catch (Exception e)
                    {
                        SimpleLog.LogLine(TraceEventType.Error, "WindowInitializeComponent (): Can't assign data binding for 'SelectedFontFamilyLabel'! {0}", e.Message);
                    }
                    

                    if (MainGrid != null)
                    {
                        MainGrid.SetChildConstraints(SelectedFontFamilyLabel, "", "1", "3", "", "");
                    }
                    SelectedFontFamilyLabel.Background = (Brush)new BrushConverter().ConvertFromString("#EBEBEB");
                }
            }


            // FamilyTypefacesLabel
            if(MainGrid != null)
            {
                FamilyTypefacesLabel = new System.Windows.Controls.Label("");
                if(FamilyTypefacesLabel != null)
                {
                    MainGrid.AddChild(FamilyTypefacesLabel);
                    FamilyTypefacesLabel.Name = "FamilyTypefacesLabel";
                    FamilyTypefacesLabel.Content = XrwXAML.XamlRuntimeConverter.ToObjectType("Family Typefaces", typeof(string)) as string;
                    FamilyTypefacesLabel.FontSize = (float)XrwXAML.XamlRuntimeConverter.ToValueType("14", typeof(float));
                    FamilyTypefacesLabel.FontWeight = (FontWeight)XrwXAML.XamlRuntimeConverter.ToValueType("Bold", typeof(FontWeight));
                    if (MainGrid != null)
                    {
                        MainGrid.SetChildConstraints(FamilyTypefacesLabel, "", "3", "1", "", "");
                    }
                    FamilyTypefacesLabel.Background = (Brush)new BrushConverter().ConvertFromString("#EBEBEB");
                }
            }


            // FamilyTypefacesListView
            if(MainGrid != null)
            {
                FamilyTypefacesListView = new XrwXAML.ListView(MainGrid);
                if(FamilyTypefacesListView != null)
                {
                    MainGrid.AddChild(FamilyTypefacesListView);
                    FamilyTypefacesListView.Name = "FamilyTypefacesListView";

                    try
                    {
                        FamilyTypefacesListView.ItemsSource = new ItemSourceThreeLevelWrapper(FontFamiliesListView, "SelectedItem", "FamilyTypefaces");
                        if (FamilyTypefacesListView.ItemsSource == null)
                        {
                            SimpleLog.LogLine(TraceEventType.Error, "WindowInitializeComponent (): Can't assign Items source for 'FamilyTypefacesListView'! The 'FamilyTypefacesListView.SelectedItem.FamilyTypefaces' doesn't implement System.Collections.IEnumerable or is empty.");
                        }
                    
                        // Observe changes in the underlaying collection, if supporting INotifyCollectionChanged
                        if (FamilyTypefacesListView.ItemsSource is INotifyCollectionChanged && FamilyTypefacesListView.View.Items != null)
                        {
                            ObservableCollectionOfListItemUpdater collChangeHandler =
                                    new ObservableCollectionOfListItemUpdater(FamilyTypefacesListView,
                                                                              FamilyTypefacesListView.View.Items);
                            if (collChangeHandler != null)
                            {
                                (FamilyTypefacesListView.ItemsSource as INotifyCollectionChanged).CollectionChanged +=
                                            new NotifyCollectionChangedEventHandler(collChangeHandler.HandleCollectionChanged);
                            }
                        }
                    
                        
                        // Initialize the items list box for the first time by enumerating over the item source collection and building a string array.
                        if (FamilyTypefacesListView.ItemsSource is IItemSourceWrapper)
                        {
                            (FamilyTypefacesListView.ItemsSource as IItemSourceWrapper).InitItemSourceCollection();
                            FamilyTypefacesListView.InvalidateVisual();
                        }
                        // Copy all items to the items source collection to the internal list box item collection. Used especially for deferred collections where nodes were are added individually later on.
                        else
                        {
                            FamilyTypefacesListView.View.Items.Clear();
                            foreach (object item in FamilyTypefacesListView.ItemsSource)
                            {
                                XrwList.ListItem newItem = new XrwList.ListItem(item, null, false, null, false);
                                FamilyTypefacesListView.View.Items.Add(newItem);
                            }
                            FamilyTypefacesListView.InvalidateVisual();
                        }
                    }
                    catch (Exception e)
                    {
                        SimpleLog.LogLine(TraceEventType.Error, "WindowInitializeComponent (): Error assigning Items source for 'FamilyTypefacesListView'! {0}", e.Message);
                    }

                    if (MainGrid != null)
                    {
                        MainGrid.SetChildConstraints(FamilyTypefacesListView, "", "3", "2", "", "");
                    }
                }
            }


            // FamilyTypefacesListViewGridView
            if(FamilyTypefacesListView != null)
            {
                FamilyTypefacesListViewGridView = FamilyTypefacesListView.View;
                if (FamilyTypefacesListViewGridView != null)
                {
                    FamilyTypefacesListViewGridView.Name = "FamilyTypefacesListViewGridView";


                    // typeface.Style
                    XrwGridViewColumn typefaceStyleColumn = null;
                    typefaceStyleColumn = FamilyTypefacesListViewGridView.Columns[0];
                    typefaceStyleColumn.Header = new XrwGridViewColumnHeader("Style");
                    typefaceStyleColumn.Width = 0;
                    typefaceStyleColumn.DisplayMemberBinding = new XrwBinding("Style");

                    // typeface.Weight
                    typefaceStyleColumn = new XrwGridViewColumn(new MeasureCell(XrwList.MeasureCommonCell), new MeasureEditorOffset(XrwList.MeasureCommonCellEditorOffset), new DrawCellDelegate(XrwList.DrawCommonCell));
                    FamilyTypefacesListViewGridView.Columns.Add(typefaceStyleColumn);
                    typefaceStyleColumn.Header = new XrwGridViewColumnHeader("Weight");
                    typefaceStyleColumn.Width = 0;
                    typefaceStyleColumn.DisplayMemberBinding = new XrwBinding("Weight");

                    // typeface.Stretch
                    typefaceStyleColumn = new XrwGridViewColumn(new MeasureCell(XrwList.MeasureCommonCell), new MeasureEditorOffset(XrwList.MeasureCommonCellEditorOffset), new DrawCellDelegate(XrwList.DrawCommonCell));
                    FamilyTypefacesListViewGridView.Columns.Add(typefaceStyleColumn);
                    typefaceStyleColumn.Header = new XrwGridViewColumnHeader("Stretch");
                    typefaceStyleColumn.Width = 0;
                    typefaceStyleColumn.DisplayMemberBinding = new XrwBinding("Stretch");
                }
            }
            


            // SelectedFamilyTypefacesLabel
            if (MainGrid != null)
            {
                SelectedFamilyTypefacesLabel = new System.Windows.Controls.Label("");
                if (SelectedFamilyTypefacesLabel != null)
                {
                    MainGrid.AddChild(SelectedFamilyTypefacesLabel);
                    SelectedFamilyTypefacesLabel.Name = "SelectedFamilyTypefacesLabel";

                    try
                    {
                        if (FamilyTypefacesListView != null)
                        {
                            FamilyTypefacesListView.PropertyChanged += (object sender, PropertyChangedEventArgs e) => {
                                if (e.PropertyName == "SelectedItem" && FamilyTypefacesListView.SelectedItem != null)
                                {
                                    object value1 = FamilyTypefacesListView.SelectedItem.GetType().GetProperty("Style").GetValue(FamilyTypefacesListView.SelectedItem, null);
                                    SelectedFamilyTypefacesLabel.Content = value1.ToString();
                                }
                            };
                        }
                        if (FamilyTypefacesListView.SelectedItem != null)
                        {
                            object newValue = FamilyTypefacesListView.SelectedItem.GetType().GetProperty("Style").GetValue(FamilyTypefacesListView.SelectedItem, null);
                            SelectedFamilyTypefacesLabel.Content = newValue.ToString();
                        }
                    }
                    catch (Exception e)
                    {
                        SimpleLog.LogLine(TraceEventType.Error, "WindowInitializeComponent (): Can't assign data binding for 'SelectedFamilyTypefacesLabel'! {0}", e.Message);
                    }
                    

                    if (MainGrid != null)
                    {
                        MainGrid.SetChildConstraints(SelectedFamilyTypefacesLabel, "", "3", "3", "", "");
                    }
                    SelectedFamilyTypefacesLabel.Background = (Brush)new BrushConverter().ConvertFromString("#EBEBEB");
                }
            }


            // FontSizeSlider
            if (MainGrid != null)
            {
                FontSizeSlider = new XrwXAML.Slider(MainGrid, 6.0f, 72.0f);
                if (FontSizeSlider != null)
                {
                    MainGrid.AddChild(FontSizeSlider);
                    FontSizeSlider.Name = "FontSizeSlider";
                    FontSizeSlider.Value = 12.0f;
                    if (MainGrid != null)
                    {
                        MainGrid.SetChildConstraints(FontSizeSlider, "", "5", "1", "", "");
                    }
                }
            }


            // TextSimulation
            if (MainGrid != null)
            {
                TextSimulation = new System.Windows.Controls.TextBlock();
                if (TextSimulation != null)
                {
                    MainGrid.AddChild(TextSimulation);
                    TextSimulation.Name = "TextSimulation";
                    TextSimulation.Text = (XrwXAML.XamlRuntimeConverter.ToObjectType("The quick brown fox jumps over the lazy dog.", typeof(string)) as string);
                    
                    try
                    {
                        if (FontFamiliesListView != null)
                        {
                            FontFamiliesListView.PropertyChanged += (object sender, PropertyChangedEventArgs e) => {
                                if (e.PropertyName == "SelectedItem" && FontFamiliesListView.SelectedItem != null)
                                {
                                    object value1 = FontFamiliesListView.SelectedItem.GetType().GetProperty("Source").GetValue(FontFamiliesListView.SelectedItem, null);
                                    TextSimulation.FontFamily = value1.ToString();
                                }
                            };
                        }
                        if (FontFamiliesListView.SelectedItem != null)
                        {
                            object newValue = FontFamiliesListView.SelectedItem.GetType().GetProperty("Source").GetValue(FontFamiliesListView.SelectedItem, null);
                            TextSimulation.FontFamily = newValue.ToString();
                        }
                    }
                    catch (Exception e)
                    {
                        SimpleLog.LogLine(TraceEventType.Error, "WindowInitializeComponent (): Can't assign data binding for 'TextSimulation'! {0}", e.Message);
                    }

                    try
                    {
                        if (FontSizeSlider != null)
                        {
                            FontSizeSlider.PropertyChanged += (object sender, PropertyChangedEventArgs e) => {
                                if (e.PropertyName == "Value" && FontSizeSlider != null)
                                {
                                    object value1 = FontSizeSlider.Value;
                                    TextSimulation.FontSize = (float)value1;
                                }
                            };
                        }
                        if (FontSizeSlider != null)
                        {
                            object newValue = FontSizeSlider.Value;
                            TextSimulation.FontSize = (float)newValue;
                        }
                    }
                    catch (Exception e)
                    {
                        SimpleLog.LogLine(TraceEventType.Error, "WindowInitializeComponent (): Can't assign data binding for 'TextSimulation'! {0}", e.Message);
                    }

                    try
                    {
                        if (FamilyTypefacesListView != null)
                        {
                            FamilyTypefacesListView.PropertyChanged += (object sender, PropertyChangedEventArgs e) => {
                                if (e.PropertyName == "SelectedItem" && FamilyTypefacesListView.SelectedItem != null)
                                {
                                    object value1 = FamilyTypefacesListView.SelectedItem.GetType().GetProperty("Stretch").GetValue(FamilyTypefacesListView.SelectedItem, null);
                                    TextSimulation.FontStretch = (FontStretch)value1;
                                }
                            };
                        }
                        if (FamilyTypefacesListView.SelectedItem != null)
                        {
                            object newValue = FamilyTypefacesListView.SelectedItem.GetType().GetProperty("Stretch").GetValue(FamilyTypefacesListView.SelectedItem, null);
                            TextSimulation.FontStretch = (FontStretch)newValue;
                        }
                    }
                    catch (Exception e)
                    {
                        SimpleLog.LogLine(TraceEventType.Error, "WindowInitializeComponent (): Can't assign data binding for 'TextSimulation'! {0}", e.Message);
                    }

                    try
                    {
                        if (FamilyTypefacesListView != null)
                        {
                            FamilyTypefacesListView.PropertyChanged += (object sender, PropertyChangedEventArgs e) => {
                                if (e.PropertyName == "SelectedItem" && FamilyTypefacesListView.SelectedItem != null)
                                {
                                    object value1 = FamilyTypefacesListView.SelectedItem.GetType().GetProperty("Style").GetValue(FamilyTypefacesListView.SelectedItem, null);
                                    TextSimulation.FontStyle = (System.Windows.FontStyle)value1;
                                }
                            };
                        }
                        if (FamilyTypefacesListView.SelectedItem != null)
                        {
                            object newValue = FamilyTypefacesListView.SelectedItem.GetType().GetProperty("Style").GetValue(FamilyTypefacesListView.SelectedItem, null);
                            TextSimulation.FontStyle = (System.Windows.FontStyle)newValue;
                        }
                    }
                    catch (Exception e)
                    {
                        SimpleLog.LogLine(TraceEventType.Error, "WindowInitializeComponent (): Can't assign data binding for 'TextSimulation'! {0}", e.Message);
                    }

                    try
                    {
                        if (FamilyTypefacesListView != null)
                        {
                            FamilyTypefacesListView.PropertyChanged += (object sender, PropertyChangedEventArgs e) => {
                                if (e.PropertyName == "SelectedItem" && FamilyTypefacesListView.SelectedItem != null)
                                {
                                    object value1 = FamilyTypefacesListView.SelectedItem.GetType().GetProperty("Weight").GetValue(FamilyTypefacesListView.SelectedItem, null);
                                    TextSimulation.FontWeight = (FontWeight)value1;
                                }
                            };
                        }
                        if (FamilyTypefacesListView.SelectedItem != null)
                        {
                            object newValue = FamilyTypefacesListView.SelectedItem.GetType().GetProperty("Weight").GetValue(FamilyTypefacesListView.SelectedItem, null);
                            TextSimulation.FontWeight = (FontWeight)newValue;
                        }
                    }
                    catch (Exception e)
                    {
                        SimpleLog.LogLine(TraceEventType.Error, "WindowInitializeComponent (): Can't assign data binding for 'TextSimulation'! {0}", e.Message);
                    }

                    if (MainGrid != null)
                    {
                        MainGrid.SetChildConstraints(TextSimulation, "", "5", "2", "", "");
                    }
                    TextSimulation.Background = (Brush)new BrushConverter().ConvertFromString("#F8F8F8");
                }
            }


            // FontSizeLabel
            if (MainGrid != null)
            {
                FontSizeLabel = new System.Windows.Controls.Label("");
                if (FontSizeLabel != null)
                {
                    MainGrid.AddChild(FontSizeLabel);
                    FontSizeLabel.Name = "FontSizeLabel";

                    try
                    {
                        if (FontSizeSlider != null)
                        {
                            FontSizeSlider.PropertyChanged += (object sender, PropertyChangedEventArgs e) => {
                                if (e.PropertyName == "Value" && FontSizeSlider != null)
                                {
                                    object value1 = FontSizeSlider.Value;
                                    FontSizeLabel.Content = value1.ToString();
                                }
                            };
                        }
                        if (FontSizeSlider != null)
                        {
                            object newValue = FontSizeSlider.Value;
                            FontSizeLabel.Content = newValue.ToString();
                        }
                    }
                    catch (Exception e)
                    {
                        SimpleLog.LogLine(TraceEventType.Error, "WindowInitializeComponent (): Can't assign data binding for 'FontSizeLabel'! {0}", e.Message);
                    }
                    

                    if (MainGrid != null)
                    {
                        MainGrid.SetChildConstraints(FontSizeLabel, "", "5", "3", "", "");
                    }
                    FontSizeLabel.Background = (Brush)new BrushConverter().ConvertFromString("#EBEBEB");
                }
            }

        }  // InitializeComponent ()


        //===============================================================================
        // Events:
        //-------------------------------------------------------------------------------

        /// <summary>
        /// Generated from XAML PropertyChangedEventHandler delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FontFamiliesListView_PropertyChanged1(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to SelectedItem changes that leave a non-null selection; all other
            // property names are ignored.
            if (e.PropertyName == "SelectedItem" && FontFamiliesListView.SelectedItem != null)
            {
                // Source is read by reflection, so any item type with a public Source property
                // works; without one, GetProperty returns null and the call throws.
                object value1 = FontFamiliesListView.SelectedItem.GetType().GetProperty("Source").GetValue(FontFamiliesListView.SelectedItem, null);
                SelectedFontFamilyLabel.Content = value1.ToString();
            }
        }  // FontFamiliesListView_PropertyChanged1 ()            

        /// <summary>
        /// Generated from XAML PropertyChangedEventHandler delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FamilyTypefacesListView_PropertyChanged1(object sender, PropertyChangedEventArgs e)
        {
            // Same filter as the family handler, applied to the typefaces list.
            if (e.PropertyName == "SelectedItem" && FamilyTypefacesListView.SelectedItem != null)
            {
                object value1 = FamilyTypefacesListView.SelectedItem.GetType().GetProperty("Style").GetValue(FamilyTypefacesListView.SelectedItem, null);
                // Shows the selected typeface's Style through ToString in
                // SelectedFamilyTypefacesLabel.
                SelectedFamilyTypefacesLabel.Content = value1.ToString();
            }
        }  // FamilyTypefacesListView_PropertyChanged1 ()            

        /// <summary>
        /// Generated from XAML PropertyChangedEventHandler delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FontFamiliesListView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedItem" && FontFamiliesListView.SelectedItem != null)
            {
                object value1 = FontFamiliesListView.SelectedItem.GetType().GetProperty("Source").GetValue(FontFamiliesListView.SelectedItem, null);
                // The family is handed over by its Source string, not as a FontFamily object.
                TextSimulation.FontFamily = value1.ToString();
            }
        }  // FontFamiliesListView_PropertyChanged ()            

        /// <summary>
        /// Generated from XAML PropertyChangedEventHandler delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FontSizeSlider_PropertyChanged1(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value" && FontSizeSlider != null)
            {
                object value1 = FontSizeSlider.Value;
                // The unboxing cast needs Value to be boxed as a float exactly; any other numeric
                // type would throw InvalidCastException.
                TextSimulation.FontSize = (float)value1;
            }
        }  // FontSizeSlider_PropertyChanged1 ()            

        /// <summary>
        /// Generated from XAML PropertyChangedEventHandler delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FamilyTypefacesListView_PropertyChanged4(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedItem" && FamilyTypefacesListView.SelectedItem != null)
            {
                object value1 = FamilyTypefacesListView.SelectedItem.GetType().GetProperty("Stretch").GetValue(FamilyTypefacesListView.SelectedItem, null);
                // Unboxing requires the item's Stretch to be a FontStretch exactly.
                TextSimulation.FontStretch = (FontStretch)value1;
            }
        }  // FamilyTypefacesListView_PropertyChanged4 ()            

        /// <summary>
        /// Generated from XAML PropertyChangedEventHandler delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FamilyTypefacesListView_PropertyChanged3(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedItem" && FamilyTypefacesListView.SelectedItem != null)
            {
                object value1 = FamilyTypefacesListView.SelectedItem.GetType().GetProperty("Style").GetValue(FamilyTypefacesListView.SelectedItem, null);
                // Fully qualified because System.Drawing, which is also imported, has its own
                // FontStyle.
                TextSimulation.FontStyle = (System.Windows.FontStyle)value1;
            }
        }  // FamilyTypefacesListView_PropertyChanged3 ()            

        /// <summary>
        /// Generated from XAML PropertyChangedEventHandler delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FamilyTypefacesListView_PropertyChanged2(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedItem" && FamilyTypefacesListView.SelectedItem != null)
            {
                object value1 = FamilyTypefacesListView.SelectedItem.GetType().GetProperty("Weight").GetValue(FamilyTypefacesListView.SelectedItem, null);
                // Unboxing requires the item's Weight to be a FontWeight exactly.
                TextSimulation.FontWeight = (FontWeight)value1;
            }
        }  // FamilyTypefacesListView_PropertyChanged2 ()            

        /// <summary>
        /// Generated from XAML PropertyChangedEventHandler delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FontSizeSlider_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value" && FontSizeSlider != null)
            {
                object value1 = FontSizeSlider.Value;
                // Uses float ToString under the current culture, so 12.5 may show with a comma in
                // some locales.
                FontSizeLabel.Content = value1.ToString();
            }
        }  // FontSizeSlider_PropertyChanged ()            



        /// <summary>
        /// DataContext implementation to set databinding for view
        /// </summary>
        object IView.DataContext { get { return base.DataContext; } set { base.DataContext = value; } }



    }  // class MainView
}  // namespace XamlFontApp
