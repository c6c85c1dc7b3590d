/*
 * Builds the high-score window in code: a dock panel holds a bottom grid with the OK button in its
 * 100-wide second column, plus a list view whose five columns bind to the ScoreItem properties by
 * name. Pressing OK closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Media;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using X11;
using Xrw;
using XrwXAML;

namespace Mines
{
	/// <summary>
	/// Interaction logic for the scores window.
	/// </summary>
	public class Scores : XrwXAML.Window, System.Windows.Markup.IComponentConnector, XrwXAML.IView
	{		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mines.Scores"/> class.
		/// </summary>
		public Scores() : base(-1, -1)
		{
			// The element fields stay null until this has run.
			InitializeComponent ();
		}
		
		/// <summary>
		/// Forwards to the base window's DataContext, so callers holding only the interface share
		/// the same value.
		/// </summary>
		object XrwXAML.IView.DataContext {
			get { return base.DataContext; }
			set { base.DataContext = value; }
		}
		
		/// <summary>
		/// This function is invoked whenever the Ok button is pressed.
		/// </summary>
		private void ActionAreaOK_Click (object sender, RoutedEventArgs e)
		{
			// InitializeComponent finds this method by reflection under this exact name to hook
			// OkButton's Click, so renaming it breaks that lookup.
			base.Close();
		}

		#region IComponentConnector

        public void Connect(int connectionId, object target)
        {
            // No connection ids are handled, so nothing gets attached here.
            switch (connectionId)
            {
                default:
                    break;
            }
            return;
        }

        #endregion IComponentConnector

        #region InitializeComponent

        /// <summary>
        /// The root layout manager of the window.
        /// </summary>
        public System.Windows.Controls.DockPanel RootLayoutManager = null;

        /// <summary>
        /// The grid holding the action area.
        /// </summary>
        public System.Windows.Controls.Grid ActionAreaGrid = null;

        /// <summary>
        /// Button to close the window.
        /// </summary>
        public System.Windows.Controls.Button OkButton = null;

        /// <summary>
        /// Defines a control for viewing and organizing data items.
        /// </summary>
        public XrwXAML.ListView ScoresListView = null;

        /// <summary>
        /// Taken from ScoresListView.View, which already has the first column; the other four are
        /// added to it.
        /// </summary>
        public XrwXAML.GridView ScoresListViewGridView = null;

        /// <summary>
        /// Initialize the component by connecting all children, by setting properties, or attaching event handlers.
        /// </summary>
        public void InitializeComponent()
        {
            //
            // <Window>
            //
            if (this != null)
                base.Background = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#FFF0F0F0"));
            //
            // <DockPanel>
            //
            RootLayoutManager = new System.Windows.Controls.DockPanel();
            if (this != null && RootLayoutManager != null)
            {
                if (this.IsRibbon() && RootLayoutManager.IsRibbonApplicationMenuItem ())
                {
                    if (this.RibbonApplicationMenu() != null && this.RibbonApplicationMenu().CommandPanel != null && RootLayoutManager.IsFrameworkElement())
                        this.RibbonApplicationMenu().ToIAddChild().AddChild(RootLayoutManager.ToFrameworkElement());
                }
                else if (this.IsRibbonSplitButton () && RootLayoutManager.IsRibbonMenuItem ())
                {
                    if (this.RibbonSplitButtonMenu() != null && RootLayoutManager.IsFrameworkElement())
                        this.RibbonSplitButtonMenu().ToIAddChild().AddChild(RootLayoutManager.ToFrameworkElement());
                }
                else if (this.IsPanel())
                {
                    PropertyInfo pinfoChildren = this.GetType().GetProperty("Children");
                    if (pinfoChildren != null && RootLayoutManager.IsUIElement())
                    {
                        UIElementCollection ChildrenCollection = pinfoChildren.GetValue(this, null) as UIElementCollection;
                        if (ChildrenCollection != null)
                            ChildrenCollection.Add(RootLayoutManager.ToUIElement());
                    }
                }
                else if (this.IsItemsControl())
                {
                    if (RootLayoutManager.IsFrameworkElement())
                        this.ToIAddChild().AddChild(RootLayoutManager.ToFrameworkElement());
                }
                else if (this.IsContentControl())
                {
                    PropertyInfo pinfoContent = this.GetType().GetProperty("Content");
                    if (pinfoContent != null)
                        pinfoContent.SetValue(this, RootLayoutManager, null);
                }
                else if (this.ImplementsIAddChild() && RootLayoutManager.IsFrameworkElement())
                    this.ToIAddChild().AddChild(RootLayoutManager.ToFrameworkElement());
                PropertyInfo pinfo_name = RootLayoutManager.GetType().GetProperty("Name");
                if (pinfo_name != null)
                    pinfo_name.SetValue(RootLayoutManager, "RootLayoutManager", null);
                else
                    SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'RootLayoutManager'. Continue anyway.");
                try
                {					
					PropertyInfo pinfo = RootLayoutManager.GetType().GetProperty("Margin");
					if (pinfo != null)
						{
						Type endtype = pinfo.PropertyType;
						TypeConverter converter = TypeDescriptor.GetConverter(endtype);
						if (converter != null && converter.CanConvertFrom(typeof(string)))
						{
					        object pobj = converter.ConvertFrom("2");
					        pinfo.SetValue(RootLayoutManager, pobj, null);
						}
						else if(!endtype.IsValueType)
						{
					        object pobj = XrwXAML.XamlRuntimeConverter.ToObjectType("2", endtype);
					        pinfo.SetValue(RootLayoutManager, pobj, null);
						}
						else
						{
					        object pobj = XrwXAML.XamlRuntimeConverter.ToValueType("2", endtype);
					        pinfo.SetValue(RootLayoutManager, pobj, null);
						}

					}
					else
						SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Margin' property for instance 'RootLayoutManager' to assign value '2'. This might cause subsequent errors. Continue anyway.");

                }
                catch (Exception e)
                {
                    SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'RootLayoutManager'! {0}", e.Message);
                }
            }
            //
            // <Grid>
            //
            if (RootLayoutManager != null)
            {
                ActionAreaGrid = new System.Windows.Controls.Grid();
                if (ActionAreaGrid != null)
                {
                    if (RootLayoutManager.IsRibbon() && ActionAreaGrid.IsRibbonApplicationMenuItem ())
                    {
                        if (RootLayoutManager.RibbonApplicationMenu() != null && RootLayoutManager.RibbonApplicationMenu().CommandPanel != null && ActionAreaGrid.IsFrameworkElement())
                            RootLayoutManager.RibbonApplicationMenu().ToIAddChild().AddChild(ActionAreaGrid.ToFrameworkElement());
                    }
                    else if (RootLayoutManager.IsRibbonSplitButton () && ActionAreaGrid.IsRibbonMenuItem ())
                    {
                        if (RootLayoutManager.RibbonSplitButtonMenu() != null && ActionAreaGrid.IsFrameworkElement())
                            RootLayoutManager.RibbonSplitButtonMenu().ToIAddChild().AddChild(ActionAreaGrid.ToFrameworkElement());
                    }
                    else if (RootLayoutManager.IsPanel())
                    {
                        PropertyInfo pinfoChildren = RootLayoutManager.GetType().GetProperty("Children");
                        if (pinfoChildren != null && ActionAreaGrid.IsUIElement())
                        {
                            UIElementCollection ChildrenCollection = pinfoChildren.GetValue(RootLayoutManager, null) as UIElementCollection;
                            if (ChildrenCollection != null)
                                ChildrenCollection.Add(ActionAreaGrid.ToUIElement());
                        }
                    }
                    else if (RootLayoutManager.IsItemsControl())
                    {
                        if (ActionAreaGrid.IsFrameworkElement())
                            RootLayoutManager.ToIAddChild().AddChild(ActionAreaGrid.ToFrameworkElement());
                    }
                    else if (RootLayoutManager.IsContentControl())
                    {
                        PropertyInfo pinfoContent = RootLayoutManager.GetType().GetProperty("Content");
                        if (pinfoContent != null)
                            pinfoContent.SetValue(RootLayoutManager, ActionAreaGrid, null);
                    }
                    else if (RootLayoutManager.ImplementsIAddChild() && ActionAreaGrid.IsFrameworkElement())
                        RootLayoutManager.ToIAddChild().AddChild(ActionAreaGrid.ToFrameworkElement());
                    PropertyInfo pinfo_name = ActionAreaGrid.GetType().GetProperty("Name");
                    if (pinfo_name != null)
                        pinfo_name.SetValue(ActionAreaGrid, "ActionAreaGrid", null);
                    else
                        SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'ActionAreaGrid'. Continue anyway.");
                    if (RootLayoutManager is System.Windows.Controls.DockPanel)
                        RootLayoutManager.SetChildConstraints(ActionAreaGrid, "Bottom");
                }
            }
            if (ActionAreaGrid != null)
                ActionAreaGrid.AddColumn("");
            if (ActionAreaGrid != null)
                ActionAreaGrid.AddColumn("100");
            //
            // <Button>
            //
            if (ActionAreaGrid != null)
            {
                OkButton = new System.Windows.Controls.Button();
                if (ActionAreaGrid != null && OkButton != null)
                {
                    if (ActionAreaGrid.IsRibbon() && OkButton.IsRibbonApplicationMenuItem ())
                    {
                        if (ActionAreaGrid.RibbonApplicationMenu() != null && ActionAreaGrid.RibbonApplicationMenu().CommandPanel != null && OkButton.IsFrameworkElement())
                            ActionAreaGrid.RibbonApplicationMenu().ToIAddChild().AddChild(OkButton.ToFrameworkElement());
                    }
                    else if (ActionAreaGrid.IsRibbonSplitButton () && OkButton.IsRibbonMenuItem ())
                    {
                        if (ActionAreaGrid.RibbonSplitButtonMenu() != null && OkButton.IsFrameworkElement())
                            ActionAreaGrid.RibbonSplitButtonMenu().ToIAddChild().AddChild(OkButton.ToFrameworkElement());
                    }
                    else if (ActionAreaGrid.IsPanel())
                    {
                        PropertyInfo pinfoChildren = ActionAreaGrid.GetType().GetProperty("Children");
                        if (pinfoChildren != null && OkButton.IsUIElement())
                        {
                            UIElementCollection ChildrenCollection = pinfoChildren.GetValue(ActionAreaGrid, null) as UIElementCollection;
                            if (ChildrenCollection != null)
                                ChildrenCollection.Add(OkButton.ToUIElement());
                        }
                    }
                    else if (ActionAreaGrid.IsItemsControl())
                    {
                        if (OkButton.IsFrameworkElement())
                            ActionAreaGrid.ToIAddChild().AddChild(OkButton.ToFrameworkElement());
                    }
                    else if (ActionAreaGrid.IsContentControl())
                    {
                        PropertyInfo pinfoContent = ActionAreaGrid.GetType().GetProperty("Content");
                        if (pinfoContent != null)
                            pinfoContent.SetValue(ActionAreaGrid, OkButton, null);
                    }
                    else if (ActionAreaGrid.ImplementsIAddChild() && OkButton.IsFrameworkElement())
                        ActionAreaGrid.ToIAddChild().AddChild(OkButton.ToFrameworkElement());
                    PropertyInfo pinfo_name = OkButton.GetType().GetProperty("Name");
                    if (pinfo_name != null)
                        pinfo_name.SetValue(OkButton, "OkButton", null);
                    else
                        SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'OkButton'. Continue anyway.");
                    try
                    {
						PropertyInfo pinfo = OkButton.GetType().GetProperty("Content");
						if (pinfo != null)
						{
							Type endtype = pinfo.PropertyType;
							TypeConverter converter = TypeDescriptor.GetConverter(endtype);
							if (converter != null && converter.CanConvertFrom(typeof(string)))
							{
						        object pobj = converter.ConvertFrom("OK");
						        pinfo.SetValue(OkButton, pobj, null);
							}
							else if(!endtype.IsValueType)
							{
						        object pobj = XrwXAML.XamlRuntimeConverter.ToObjectType("OK", endtype);
						        pinfo.SetValue(OkButton, pobj, null);
							}
							else
							{
						        object pobj = XrwXAML.XamlRuntimeConverter.ToValueType("OK", endtype);
						        pinfo.SetValue(OkButton, pobj, null);
							}

						}					
						else
							SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Content' property for instance 'OkButton' to assign value 'OK'. This might cause subsequent errors. Continue anyway.");

                    }
                    catch (Exception e)
                    {
                        SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'OkButton'! {0}", e.Message);
                    }
                    EventInfo event_Click = OkButton.GetType().GetEvent("Click");
                    if (event_Click != null)
                    {
                        Delegate d = Delegate.CreateDelegate(typeof(System.Windows.RoutedEventHandler), this, this.GetType().GetMethod("ActionAreaOK_Click", BindingFlags.NonPublic | BindingFlags.Instance));
                        event_Click.AddEventHandler(OkButton, d);
                    }
                    else
                        SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Click' event to assign value 'ActionAreaOK_Click'. This might cause subsequent errors. Continue anyway.");
                    if (ActionAreaGrid is System.Windows.Controls.Grid)
                    ActionAreaGrid.SetChildConstraints(OkButton, "", "1", "", "", "");
                }
            }
            //
            // <ListView>
            //
            if (RootLayoutManager != null)
            {
                ScoresListView = new XrwXAML.ListView(RootLayoutManager);
                if (ScoresListView != null)
                {
                    if (RootLayoutManager != null)
                        RootLayoutManager.AddChild(ScoresListView);
                    ScoresListView.Name = "ScoresListView";
                }
            }
            if (ScoresListView != null)
            {
                ScoresListViewGridView = ScoresListView.View;
                if (ScoresListViewGridView != null)
                {
                    ScoresListViewGridView.Name = "ScoresListViewGridView";
                    XrwGridViewColumn columnInstance = null;
                    columnInstance = ScoresListViewGridView.Columns [0];
                    columnInstance.Header = new XrwGridViewColumnHeader(ScoresListViewGridView.UnderlayingGridView, "Place");
                    columnInstance.Width = 40;
                    columnInstance.DisplayMemberBinding = new XrwBinding("Place");
                    columnInstance = new XrwGridViewColumn(ScoresListViewGridView.UnderlayingGridView, new MeasureCell(XrwList.MeasureCommonCell), new MeasureEditorOffset(XrwList.MeasureCommonCellEditorOffset), new DrawCellDelegate(XrwList.DrawCommonCell));
                    ScoresListViewGridView.Columns.Add(columnInstance);
                    columnInstance.Header = new XrwGridViewColumnHeader(ScoresListViewGridView.UnderlayingGridView, "Score");
                    columnInstance.Width = 60;
                    columnInstance.DisplayMemberBinding = new XrwBinding("Score");
                    columnInstance = new XrwGridViewColumn(ScoresListViewGridView.UnderlayingGridView, new MeasureCell(XrwList.MeasureCommonCell), new MeasureEditorOffset(XrwList.MeasureCommonCellEditorOffset), new DrawCellDelegate(XrwList.DrawCommonCell));
                    ScoresListViewGridView.Columns.Add(columnInstance);
                    columnInstance.Header = new XrwGridViewColumnHeader(ScoresListViewGridView.UnderlayingGridView, "Time (s)");
                    columnInstance.Width = 60;
                    columnInstance.DisplayMemberBinding = new XrwBinding("Time");
                    columnInstance = new XrwGridViewColumn(ScoresListViewGridView.UnderlayingGridView, new MeasureCell(XrwList.MeasureCommonCell), new MeasureEditorOffset(XrwList.MeasureCommonCellEditorOffset), new DrawCellDelegate(XrwList.DrawCommonCell));
                    ScoresListViewGridView.Columns.Add(columnInstance);
                    columnInstance.Header = new XrwGridViewColumnHeader(ScoresListViewGridView.UnderlayingGridView, "Date");
                    columnInstance.Width = 140;
                    columnInstance.DisplayMemberBinding = new XrwBinding("Date");
                    columnInstance = new XrwGridViewColumn(ScoresListViewGridView.UnderlayingGridView, new MeasureCell(XrwList.MeasureCommonCell), new MeasureEditorOffset(XrwList.MeasureCommonCellEditorOffset), new DrawCellDelegate(XrwList.DrawCommonCell));
                    ScoresListViewGridView.Columns.Add(columnInstance);
                    columnInstance.Header = new XrwGridViewColumnHeader(ScoresListViewGridView.UnderlayingGridView, "Player");
                    columnInstance.Width = 0;
                    columnInstance.DisplayMemberBinding = new XrwBinding("Player");
                }
            }
            return;
        }

        #endregion InitializeComponent
	}
}
