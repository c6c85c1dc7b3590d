/*
 * Builds a scores dialog in code: a dock panel holds a list view with five bound columns and,
 * docked at the bottom, a grid with an OK button that closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AlienSokoban;
using System.Windows.Markup;
using X11;
using Xrw;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Media;
using XrwXAML;


namespace AlienSokoban {
	public class Scores : XrwXAML.Window, System.Windows.Markup.IComponentConnector, XrwXAML.IView {
		public XrwXAML.ListView ScoresListView;
		public XrwXAML.GridView ScoresListViewGridView;
		
		#region IView members
		
		object XrwXAML.IView.DataContext {
			get {
				return base.DataContext;
			}
			set {
				base.DataContext = value;
			}
		}
		
		#endregion
		public System.Windows.Controls.DockPanel RootLayoutManager = null;
		public System.Windows.Controls.Grid ActionAreaGrid = null;
		public System.Windows.Controls.Button OkButton = null;
		
		public Scores() : base(-1, -1) {
			this.InitializeComponent();
		}
		private void ActionAreaOK_Click(object sender, System.Windows.RoutedEventArgs e) {
			this.Close();
		}
		public void Connect(int connectionId, object target) {
		}
		/// <summary>
		/// Each element is created only if its parent exists. The first list column reuses the
		/// view's existing Columns[0], and four more columns are appended after it.
		/// </summary>
		public void InitializeComponent() {
			if ((this != null)) {
				this.Background = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFF0F0F0"))));
			}
			if ((this != null)) {
				this.RootLayoutManager = new System.Windows.Controls.DockPanel();
				if ((this.RootLayoutManager != null)) {
					if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this)
								&& System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.RootLayoutManager)) {
						if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this) != null)
									&& (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this).CommandPanel != null)
									&& System.Windows.FrameworkElementExtension.IsFrameworkElement(this.RootLayoutManager)) {
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.RootLayoutManager));
						}
					}
					else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this)
								&& System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.RootLayoutManager)) {
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this) != null)
									&& System.Windows.FrameworkElementExtension.IsFrameworkElement(this.RootLayoutManager)) {
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.RootLayoutManager));
						}
					}
					else if (System.Windows.Controls.PanelExtension.IsPanel(this)) {
						System.Reflection.PropertyInfo childrenProperty = this.GetType().GetProperty("Children");
						if ((childrenProperty != null) && System.Windows.UIElementExtension.IsUIElement(this.RootLayoutManager)) {
							System.Windows.Controls.UIElementCollection collection = childrenProperty.GetValue(this, null) as System.Windows.Controls.UIElementCollection;
							if ((collection != null)) {
								collection.Add(System.Windows.UIElementExtension.ToUIElement(this.RootLayoutManager));
							}
						}
					}
					else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this)) {
						if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.RootLayoutManager)) {
							System.Windows.FrameworkElementExtension.ToIAddChild(this).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.RootLayoutManager));
						}
					}
					else if (System.Windows.Controls.ContentControlExtension.IsContentControl(this)) {
						System.Reflection.PropertyInfo contentProperty = this.GetType().GetProperty("Content");
						if ((contentProperty != null)) {
							contentProperty.SetValue(this, this.RootLayoutManager, null);
						}
					}
					else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.RootLayoutManager)) {
						System.Windows.FrameworkElementExtension.ToIAddChild(this).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.RootLayoutManager));
					}
					System.Reflection.PropertyInfo nameProperty = this.RootLayoutManager.GetType().GetProperty("Name");
					if ((nameProperty != null)) {
						nameProperty.SetValue(this.RootLayoutManager, "RootLayoutManager", null);
					}
					else if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.RootLayoutManager)) {
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Information, "Can\'t determine \'Name\' property to assign value \'RootLayoutManager\'. Continue anyway.");
					}
					try{
						System.Reflection.PropertyInfo marginProperty = this.RootLayoutManager.GetType().GetProperty("Margin");
						if ((marginProperty != null)) {
							System.Type marginPropertyType = marginProperty.PropertyType;
							System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(marginPropertyType);
							if ((converter != null) && converter.CanConvertFrom(typeof(string))) {
								object marginValue = converter.ConvertFrom("2, 5, 2, 2");
								marginProperty.SetValue(this.RootLayoutManager, marginValue, null);
							}
							else if (!marginPropertyType.IsValueType) {
								object marginValue = XrwXAML.XamlRuntimeConverter.ToObjectType("2, 5, 2, 2", marginPropertyType);
								marginProperty.SetValue(this.RootLayoutManager, marginValue, null);
							}
							else {
								object marginValue = XrwXAML.XamlRuntimeConverter.ToValueType("2, 5, 2, 2", marginPropertyType);
								marginProperty.SetValue(this.RootLayoutManager, marginValue, null);
							}
						}
						else {
							SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Margin\' property for instance \'RootLayoutManager\' to assign value \'2, 5, 2, 2\'. This might cause subsequent errors. Continue anyway.");
						}
					}
					catch (System.Exception _e) {
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t assign data binding for \'RootLayoutManager\'! {0}", _e.Message);
					}
				}
			}
			if ((this.RootLayoutManager != null)) {
				this.ActionAreaGrid = new System.Windows.Controls.Grid();
				if ((this.ActionAreaGrid != null)) {
					if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.RootLayoutManager)
								&& System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.ActionAreaGrid)) {
						if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.RootLayoutManager) != null)
									&& (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.RootLayoutManager).CommandPanel != null)
									&& System.Windows.FrameworkElementExtension.IsFrameworkElement(this.ActionAreaGrid)) {
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.RootLayoutManager)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.ActionAreaGrid));
						}
					}
					else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.RootLayoutManager)
								&& System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.ActionAreaGrid)) {
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.RootLayoutManager) != null)
									&& System.Windows.FrameworkElementExtension.IsFrameworkElement(this.ActionAreaGrid)) {
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.RootLayoutManager)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.ActionAreaGrid));
						}
					}
					else if (System.Windows.Controls.PanelExtension.IsPanel(this.RootLayoutManager)) {
						System.Reflection.PropertyInfo childrenProperty = this.RootLayoutManager.GetType().GetProperty("Children");
						if ((childrenProperty != null) && System.Windows.UIElementExtension.IsUIElement(this.ActionAreaGrid)) {
							System.Windows.Controls.UIElementCollection collection = childrenProperty.GetValue(this.RootLayoutManager, null) as System.Windows.Controls.UIElementCollection;
							if ((collection != null)) {
								collection.Add(System.Windows.UIElementExtension.ToUIElement(this.ActionAreaGrid));
							}
						}
					}
					else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.RootLayoutManager)) {
						if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.ActionAreaGrid)) {
							System.Windows.FrameworkElementExtension.ToIAddChild(this.RootLayoutManager).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.ActionAreaGrid));
						}
					}
					else if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.RootLayoutManager)) {
						System.Reflection.PropertyInfo contentProperty = this.RootLayoutManager.GetType().GetProperty("Content");
						if ((contentProperty != null)) {
							contentProperty.SetValue(this.RootLayoutManager, this.ActionAreaGrid, null);
						}
					}
					else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.RootLayoutManager) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.ActionAreaGrid)) {
						System.Windows.FrameworkElementExtension.ToIAddChild(this.RootLayoutManager).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.ActionAreaGrid));
					}
					System.Reflection.PropertyInfo nameProperty = this.ActionAreaGrid.GetType().GetProperty("Name");
					if ((nameProperty != null)) {
						nameProperty.SetValue(this.ActionAreaGrid, "ActionAreaGrid", null);
					}
					else if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.ActionAreaGrid)) {
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Information, "Can\'t determine \'Name\' property to assign value \'ActionAreaGrid\'. Continue anyway.");
					}
					if ((this.RootLayoutManager is System.Windows.Controls.DockPanel)) {
						this.RootLayoutManager.SetChildConstraints(this.ActionAreaGrid, "Bottom");
					}
					try{
						System.Reflection.PropertyInfo marginProperty = this.ActionAreaGrid.GetType().GetProperty("Margin");
						if ((marginProperty != null)) {
							System.Type marginPropertyType = marginProperty.PropertyType;
							System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(marginPropertyType);
							if ((converter != null) && converter.CanConvertFrom(typeof(string))) {
								object marginValue = converter.ConvertFrom("0, 5, 0, 0");
								marginProperty.SetValue(this.ActionAreaGrid, marginValue, null);
							}
							else if (!marginPropertyType.IsValueType) {
								object marginValue = XrwXAML.XamlRuntimeConverter.ToObjectType("0, 5, 0, 0", marginPropertyType);
								marginProperty.SetValue(this.ActionAreaGrid, marginValue, null);
							}
							else {
								object marginValue = XrwXAML.XamlRuntimeConverter.ToValueType("0, 5, 0, 0", marginPropertyType);
								marginProperty.SetValue(this.ActionAreaGrid, marginValue, null);
							}
						}
						else {
							SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Margin\' property for instance \'ActionAreaGrid\' to assign value \'0, 5, 0, 0\'. This might cause subsequent errors. Continue anyway.");
						}
					}
					catch (System.Exception _e) {
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t assign data binding for \'ActionAreaGrid\'! {0}", _e.Message);
					}
				}
			}
			if ((this.ActionAreaGrid != null)) {
				this.ActionAreaGrid.AddColumn("");
			}
			if ((this.ActionAreaGrid != null)) {
				this.ActionAreaGrid.AddColumn("100");
			}
			if ((this.ActionAreaGrid != null)) {
				this.OkButton = new System.Windows.Controls.Button();
				if ((this.OkButton != null)) {
					if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.ActionAreaGrid)
								&& System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.OkButton)) {
						if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.ActionAreaGrid) != null)
									&& (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.ActionAreaGrid).CommandPanel != null)
									&& System.Windows.FrameworkElementExtension.IsFrameworkElement(this.OkButton)) {
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.ActionAreaGrid)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.OkButton));
						}
					}
					else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.ActionAreaGrid)
								&& System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.OkButton)) {
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.ActionAreaGrid) != null)
									&& System.Windows.FrameworkElementExtension.IsFrameworkElement(this.OkButton)) {
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.ActionAreaGrid)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.OkButton));
						}
					}
					else if (System.Windows.Controls.PanelExtension.IsPanel(this.ActionAreaGrid)) {
						System.Reflection.PropertyInfo childrenProperty = this.ActionAreaGrid.GetType().GetProperty("Children");
						if ((childrenProperty != null) && System.Windows.UIElementExtension.IsUIElement(this.OkButton)) {
							System.Windows.Controls.UIElementCollection collection = childrenProperty.GetValue(this.ActionAreaGrid, null) as System.Windows.Controls.UIElementCollection;
							if ((collection != null)) {
								collection.Add(System.Windows.UIElementExtension.ToUIElement(this.OkButton));
							}
						}
					}
					else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.ActionAreaGrid)) {
						if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.OkButton)) {
							System.Windows.FrameworkElementExtension.ToIAddChild(this.ActionAreaGrid).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.OkButton));
						}
					}
					else if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.ActionAreaGrid)) {
						System.Reflection.PropertyInfo contentProperty = this.ActionAreaGrid.GetType().GetProperty("Content");
						if ((contentProperty != null)) {
							contentProperty.SetValue(this.ActionAreaGrid, this.OkButton, null);
						}
					}
					else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.ActionAreaGrid) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.OkButton)) {
						System.Windows.FrameworkElementExtension.ToIAddChild(this.ActionAreaGrid).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.OkButton));
					}
					System.Reflection.PropertyInfo nameProperty = this.OkButton.GetType().GetProperty("Name");
					if ((nameProperty != null)) {
						nameProperty.SetValue(this.OkButton, "OkButton", null);
					}
					else if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.OkButton)) {
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Information, "Can\'t determine \'Name\' property to assign value \'OkButton\'. Continue anyway.");
					}
					try{
						System.Reflection.PropertyInfo contentProperty = this.OkButton.GetType().GetProperty("Content");
						if ((contentProperty != null)) {
							System.Type contentPropertyType = contentProperty.PropertyType;
							System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(contentPropertyType);
							if ((converter != null) && converter.CanConvertFrom(typeof(string))) {
								object contentValue = converter.ConvertFrom("OK");
								contentProperty.SetValue(this.OkButton, contentValue, null);
							}
							else if (!contentPropertyType.IsValueType) {
								object contentValue = XrwXAML.XamlRuntimeConverter.ToObjectType("OK", contentPropertyType);
								contentProperty.SetValue(this.OkButton, contentValue, null);
							}
							else {
								object contentValue = XrwXAML.XamlRuntimeConverter.ToValueType("OK", contentPropertyType);
								contentProperty.SetValue(this.OkButton, contentValue, null);
							}
						}
						else {
							SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Content\' property for instance \'OkButton\' to assign value \'OK\'. This might cause subsequent errors. Continue anyway.");
						}
					}
					catch (System.Exception _e) {
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t assign data binding for \'OkButton\'! {0}", _e.Message);
					}
					System.Reflection.EventInfo clickEvent = this.OkButton.GetType().GetEvent("Click");
					if ((clickEvent != null)) {
						System.Delegate handler = System.Delegate.CreateDelegate(typeof(System.Windows.RoutedEventHandler), this, this.GetType().GetMethod("ActionAreaOK_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
						clickEvent.AddEventHandler(this.OkButton, handler);
					}
					else {
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Click\' event to assign value \'ActionAreaOK_Click\'. This might cause subsequent errors. Continue anyway.");
					}
					if ((this.ActionAreaGrid is System.Windows.Controls.Grid)) {
						this.ActionAreaGrid.SetChildConstraints(this.OkButton, "", "1", "", "", "");
					}
				}
			}
			if ((this.RootLayoutManager != null)) {
				this.ScoresListView = new XrwXAML.ListView(this.RootLayoutManager);
				if ((this.ScoresListView != null)) {
					if ((this.RootLayoutManager != null)) {
						this.RootLayoutManager.AddChild(this.ScoresListView);
					}
					this.ScoresListView.Name = "ScoresListView";
				}
			}
			if ((this.ScoresListView != null)) {
				this.ScoresListViewGridView = this.ScoresListView.View;
				if ((this.ScoresListViewGridView != null)) {
					this.ScoresListViewGridView.Name = "ScoresListViewGridView";
					Xrw.XrwGridViewColumn column = null;
					column = this.ScoresListViewGridView.Columns[0];
					column.Header = new Xrw.XrwGridViewColumnHeader(this.ScoresListViewGridView.UnderlayingGridView, "Place");
					column.Width = 40;
					column.DisplayMemberBinding = new Xrw.XrwBinding("Place");
					column = new Xrw.XrwGridViewColumn(this.ScoresListViewGridView.UnderlayingGridView, new Xrw.MeasureCell(Xrw.XrwList.MeasureCommonCell), new Xrw.MeasureEditorOffset(Xrw.XrwList.MeasureCommonCellEditorOffset), new Xrw.DrawCellDelegate(Xrw.XrwList.DrawCommonCell));
					this.ScoresListViewGridView.Columns.Add(column);
					column.Header = new Xrw.XrwGridViewColumnHeader(this.ScoresListViewGridView.UnderlayingGridView, "Score");
					column.Width = 60;
					column.DisplayMemberBinding = new Xrw.XrwBinding("Score");
					column = new Xrw.XrwGridViewColumn(this.ScoresListViewGridView.UnderlayingGridView, new Xrw.MeasureCell(Xrw.XrwList.MeasureCommonCell), new Xrw.MeasureEditorOffset(Xrw.XrwList.MeasureCommonCellEditorOffset), new Xrw.DrawCellDelegate(Xrw.XrwList.DrawCommonCell));
					this.ScoresListViewGridView.Columns.Add(column);
					column.Header = new Xrw.XrwGridViewColumnHeader(this.ScoresListViewGridView.UnderlayingGridView, "Time (s)");
					column.Width = 60;
					column.DisplayMemberBinding = new Xrw.XrwBinding("Time");
					column = new Xrw.XrwGridViewColumn(this.ScoresListViewGridView.UnderlayingGridView, new Xrw.MeasureCell(Xrw.XrwList.MeasureCommonCell), new Xrw.MeasureEditorOffset(Xrw.XrwList.MeasureCommonCellEditorOffset), new Xrw.DrawCellDelegate(Xrw.XrwList.DrawCommonCell));
					this.ScoresListViewGridView.Columns.Add(column);
					column.Header = new Xrw.XrwGridViewColumnHeader(this.ScoresListViewGridView.UnderlayingGridView, "Date");
					column.Width = 140;
					column.DisplayMemberBinding = new Xrw.XrwBinding("Date");
					column = new Xrw.XrwGridViewColumn(this.ScoresListViewGridView.UnderlayingGridView, new Xrw.MeasureCell(Xrw.XrwList.MeasureCommonCell), new Xrw.MeasureEditorOffset(Xrw.XrwList.MeasureCommonCellEditorOffset), new Xrw.DrawCellDelegate(Xrw.XrwList.DrawCommonCell));
					this.ScoresListViewGridView.Columns.Add(column);
					column.Header = new Xrw.XrwGridViewColumnHeader(this.ScoresListViewGridView.UnderlayingGridView, "Player");
					column.Width = 0;
					column.DisplayMemberBinding = new Xrw.XrwBinding("Player");
				}
			}
		}
	}
}
