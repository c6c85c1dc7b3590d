namespace Mines {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using X11;
    using XrwXAML;
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : XrwXAML.Window, System.Windows.Markup.IComponentConnector, XrwXAML.IView {
        
        private void InitializeComponentPart2() {
            if ((this != null)) {
                this.Background = ((System.Windows.Media.Brush)(new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#FFDDDDDD"))))));
            }
            if ((this != null)) {
                this.dockpanelMain = new System.Windows.Controls.DockPanel();
                if ((this.dockpanelMain != null)) {
                    if ((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.dockpanelMain))) {
                        if ((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this) != null) 
                                    && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this).CommandPanel != null)) 
                                    && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.dockpanelMain))) {
                            System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.dockpanelMain));
                        }
                    }
                    else {
                        if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.dockpanelMain))) {
                            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this) != null) 
                                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.dockpanelMain))) {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.dockpanelMain));
                            }
                        }
                        else {
                            if ((System.Windows.Controls.PanelExtension.IsPanel(this) != false)) {
                                System.Reflection.PropertyInfo ChildrenProperty = this.GetType().GetProperty("Children");
                                if (((ChildrenProperty != null) 
                                            && System.Windows.UIElementExtension.IsUIElement(this.dockpanelMain))) {
                                    System.Windows.Controls.UIElementCollection Children = ChildrenProperty.GetValue(this, null) as System.Windows.Controls.UIElementCollection;
                                    if ((Children != null)) {
                                        Children.Add(System.Windows.UIElementExtension.ToUIElement(this.dockpanelMain));
                                    }
                                }
                            }
                            else {
                                if ((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this) != false)) {
                                    if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.dockpanelMain) != false)) {
                                        System.Windows.FrameworkElementExtension.ToIAddChild(this).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.dockpanelMain));
                                    }
                                }
                                else {
                                    if ((System.Windows.Controls.ContentControlExtension.IsContentControl(this) != false)) {
                                        System.Reflection.PropertyInfo ContentProperty = this.GetType().GetProperty("Content");
                                        if ((ContentProperty != null)) {
                                            ContentProperty.SetValue(this, this.dockpanelMain, null);
                                        }
                                    }
                                    else {
                                        if ((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.dockpanelMain))) {
                                            System.Windows.FrameworkElementExtension.ToIAddChild(this).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.dockpanelMain));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.dockpanelMain.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.dockpanelMain, "dockpanelMain", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'dockpanelMain\'. Continue anyway.");
                    }
                    try {
                        this.dockpanelMain.DataContext = global::XrwXAML.XalmRuntimeHelper.FindResource("MainViewModel", this.dockpanelMain);
                        if ((this.dockpanelMain.DataContext == null)) {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t find data context for \'dockpanelMain\'!");
                        }
                    }
                    catch (System.Exception dockpanelMainException) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t assign data context for \'dockpanelMain\'! {0}", new object[] {
                                    dockpanelMainException.Message});
                    }
                }
            }
            if ((this.dockpanelMain != null)) {
                this.MainMenu = new System.Windows.Controls.Menu();
                if ((this.MainMenu != null)) {
                    if ((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.dockpanelMain) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.MainMenu))) {
                        if ((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.dockpanelMain) != null) 
                                    && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.dockpanelMain).CommandPanel != null)) 
                                    && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MainMenu))) {
                            System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.dockpanelMain)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MainMenu));
                        }
                    }
                    else {
                        if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.dockpanelMain) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.MainMenu))) {
                            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.dockpanelMain) != null) 
                                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MainMenu))) {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.dockpanelMain)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MainMenu));
                            }
                        }
                        else {
                            if ((System.Windows.Controls.PanelExtension.IsPanel(this.dockpanelMain) != false)) {
                                System.Reflection.PropertyInfo ChildrenProperty = this.dockpanelMain.GetType().GetProperty("Children");
                                if (((ChildrenProperty != null) 
                                            && System.Windows.UIElementExtension.IsUIElement(this.MainMenu))) {
                                    System.Windows.Controls.UIElementCollection Children = ChildrenProperty.GetValue(this.dockpanelMain, null) as System.Windows.Controls.UIElementCollection;
                                    if ((Children != null)) {
                                        Children.Add(System.Windows.UIElementExtension.ToUIElement(this.MainMenu));
                                    }
                                }
                            }
                            else {
                                if ((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.dockpanelMain) != false)) {
                                    if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MainMenu) != false)) {
                                        System.Windows.FrameworkElementExtension.ToIAddChild(this.dockpanelMain).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MainMenu));
                                    }
                                }
                                else {
                                    if ((System.Windows.Controls.ContentControlExtension.IsContentControl(this.dockpanelMain) != false)) {
                                        System.Reflection.PropertyInfo ContentProperty = this.dockpanelMain.GetType().GetProperty("Content");
                                        if ((ContentProperty != null)) {
                                            ContentProperty.SetValue(this.dockpanelMain, this.MainMenu, null);
                                        }
                                    }
                                    else {
                                        if ((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.dockpanelMain) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MainMenu))) {
                                            System.Windows.FrameworkElementExtension.ToIAddChild(this.dockpanelMain).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MainMenu));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.MainMenu.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.MainMenu, "MainMenu", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'MainMenu\'. Continue anyway.");
                    }
                    if ((this.dockpanelMain is System.Windows.Controls.DockPanel)) {
                        this.dockpanelMain.SetChildConstraints(this.MainMenu, "Top");
                    }
                }
            }
            if ((this.MainMenu != null)) {
                this.MenuItemFile = new System.Windows.Controls.MenuItem();
                if ((this.MenuItemFile != null)) {
                    if ((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.MainMenu) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.MenuItemFile))) {
                        if ((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MainMenu) != null) 
                                    && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MainMenu).CommandPanel != null)) 
                                    && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFile))) {
                            System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MainMenu)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFile));
                        }
                    }
                    else {
                        if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.MainMenu) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.MenuItemFile))) {
                            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MainMenu) != null) 
                                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFile))) {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MainMenu)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFile));
                            }
                        }
                        else {
                            if ((System.Windows.Controls.PanelExtension.IsPanel(this.MainMenu) != false)) {
                                System.Reflection.PropertyInfo ChildrenProperty = this.MainMenu.GetType().GetProperty("Children");
                                if (((ChildrenProperty != null) 
                                            && System.Windows.UIElementExtension.IsUIElement(this.MenuItemFile))) {
                                    System.Windows.Controls.UIElementCollection Children = ChildrenProperty.GetValue(this.MainMenu, null) as System.Windows.Controls.UIElementCollection;
                                    if ((Children != null)) {
                                        Children.Add(System.Windows.UIElementExtension.ToUIElement(this.MenuItemFile));
                                    }
                                }
                            }
                            else {
                                if ((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.MainMenu) != false)) {
                                    if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFile) != false)) {
                                        System.Windows.FrameworkElementExtension.ToIAddChild(this.MainMenu).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFile));
                                    }
                                }
                                else {
                                    if ((System.Windows.Controls.ContentControlExtension.IsContentControl(this.MainMenu) != false)) {
                                        System.Reflection.PropertyInfo ContentProperty = this.MainMenu.GetType().GetProperty("Content");
                                        if ((ContentProperty != null)) {
                                            ContentProperty.SetValue(this.MainMenu, this.MenuItemFile, null);
                                        }
                                    }
                                    else {
                                        if ((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.MainMenu) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFile))) {
                                            System.Windows.FrameworkElementExtension.ToIAddChild(this.MainMenu).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFile));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.MenuItemFile.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.MenuItemFile, "MenuItemFile", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'MenuItemFile\'. Continue anyway.");
                    }
                    try {
                        System.Reflection.PropertyInfo DataBinding_Target_MenuItemHeaderProperty = this.MenuItemFile.GetType().GetProperty("Header");
                        if ((DataBinding_Target_MenuItemHeaderProperty != null)) {
                            System.Type t = DataBinding_Target_MenuItemHeaderProperty.PropertyType;
                            System.ComponentModel.TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(t);
                            if (((conv != null) 
                                        && conv.CanConvertFrom(typeof(string)))) {
                                object convertedValue = conv.ConvertFrom("_File ");
                                DataBinding_Target_MenuItemHeaderProperty.SetValue(this.MenuItemFile, convertedValue, null);
                            }
                            else {
                                if ((t.IsValueType == false)) {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToObjectType("_File ", t);
                                    DataBinding_Target_MenuItemHeaderProperty.SetValue(this.MenuItemFile, convertedValue, null);
                                }
                                else {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToValueType("_File ", t);
                                    DataBinding_Target_MenuItemHeaderProperty.SetValue(this.MenuItemFile, convertedValue, null);
                                }
                            }
                        }
                        else {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Header\' property for instance \'MenuItemFile\' to assi" +
                                    "gn value \'_File \'. This might cause subsequent errors. Continue anyway.");
                        }
                    }
                    catch (System.Exception MenuItemFileheaderValueException) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t assign data binding for \'MenuItemFile\'! {0}", new object[] {
                                    MenuItemFileheaderValueException.Message});
                    }
                }
            }
            if ((this.MenuItemFile != null)) {
                this.MenuItemFileRestart = new System.Windows.Controls.MenuItem();
                if ((this.MenuItemFileRestart != null)) {
                    if ((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.MenuItemFile) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.MenuItemFileRestart))) {
                        if ((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemFile) != null) 
                                    && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemFile).CommandPanel != null)) 
                                    && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFileRestart))) {
                            System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemFile)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFileRestart));
                        }
                    }
                    else {
                        if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.MenuItemFile) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.MenuItemFileRestart))) {
                            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MenuItemFile) != null) 
                                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFileRestart))) {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MenuItemFile)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFileRestart));
                            }
                        }
                        else {
                            if ((System.Windows.Controls.PanelExtension.IsPanel(this.MenuItemFile) != false)) {
                                System.Reflection.PropertyInfo ChildrenProperty = this.MenuItemFile.GetType().GetProperty("Children");
                                if (((ChildrenProperty != null) 
                                            && System.Windows.UIElementExtension.IsUIElement(this.MenuItemFileRestart))) {
                                    System.Windows.Controls.UIElementCollection Children = ChildrenProperty.GetValue(this.MenuItemFile, null) as System.Windows.Controls.UIElementCollection;
                                    if ((Children != null)) {
                                        Children.Add(System.Windows.UIElementExtension.ToUIElement(this.MenuItemFileRestart));
                                    }
                                }
                            }
                            else {
                                if ((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.MenuItemFile) != false)) {
                                    if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFileRestart) != false)) {
                                        System.Windows.FrameworkElementExtension.ToIAddChild(this.MenuItemFile).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFileRestart));
                                    }
                                }
                                else {
                                    if ((System.Windows.Controls.ContentControlExtension.IsContentControl(this.MenuItemFile) != false)) {
                                        System.Reflection.PropertyInfo ContentProperty = this.MenuItemFile.GetType().GetProperty("Content");
                                        if ((ContentProperty != null)) {
                                            ContentProperty.SetValue(this.MenuItemFile, this.MenuItemFileRestart, null);
                                        }
                                    }
                                    else {
                                        if ((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.MenuItemFile) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFileRestart))) {
                                            System.Windows.FrameworkElementExtension.ToIAddChild(this.MenuItemFile).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFileRestart));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.MenuItemFileRestart.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.MenuItemFileRestart, "MenuItemFileRestart", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'MenuItemFileRestart\'. Continue" +
                                " anyway.");
                    }
                    System.Reflection.EventInfo XrwXAML_ClickEvent = this.MenuItemFileRestart.GetType().GetEvent("Click");
                    if ((XrwXAML_ClickEvent != null)) {
                        System.Delegate XrwXAML_Handler = System.Delegate.CreateDelegate(typeof(System.Windows.RoutedEventHandler), this, this.GetType().GetMethod("MenuItemFileRestart_Click", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)));
                        XrwXAML_ClickEvent.AddEventHandler(this.MenuItemFileRestart, XrwXAML_Handler);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Click\' event to assign value \'MenuItemFileRestart_Click\'. T" +
                                "his might cause subsequent errors. Continue anyway.");
                    }
                    try {
                        System.Reflection.PropertyInfo DataBinding_Target_HeaderProperty = this.MenuItemFileRestart.GetType().GetProperty("Header");
                        if ((DataBinding_Target_HeaderProperty != null)) {
                            System.Type t = DataBinding_Target_HeaderProperty.PropertyType;
                            System.ComponentModel.TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(t);
                            if (((conv != null) 
                                        && conv.CanConvertFrom(typeof(string)))) {
                                object convertedValue = conv.ConvertFrom("Restart");
                                DataBinding_Target_HeaderProperty.SetValue(this.MenuItemFileRestart, convertedValue, null);
                            }
                            else {
                                if ((t.IsValueType == false)) {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToObjectType("Restart", t);
                                    DataBinding_Target_HeaderProperty.SetValue(this.MenuItemFileRestart, convertedValue, null);
                                }
                                else {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToValueType("Restart", t);
                                    DataBinding_Target_HeaderProperty.SetValue(this.MenuItemFileRestart, convertedValue, null);
                                }
                            }
                        }
                        else {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Header\' property for instance \'MenuItemFileRestart\' to ass" +
                                    "ign value \'Restart\'. This might cause subsequent errors. Continue anyway.");
                        }
                    }
                    catch (System.Exception MenuItemFileRestartheaderValueException) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t assign data binding for \'MenuItemFileRestart\'! {0}", new object[] {
                                    MenuItemFileRestartheaderValueException.Message});
                    }
                }
            }
            if ((this.MenuItemFileRestart != null)) {
                this.ZZUnnamed00082 = new System.Windows.Controls.Image();
                if ((this.ZZUnnamed00082 != null)) {
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.ZZUnnamed00082.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.ZZUnnamed00082, "ZZUnnamed00082", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'ZZUnnamed00082\'. Continue any" +
                                "way.");
                    }
                    System.Windows.Media.ImageSource hiddenISource = null;
                    try {
                        string assemblyDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        assemblyDir = (assemblyDir + (System.IO.Path.DirectorySeparatorChar + "Images/copy16.bmp"));
                        hiddenISource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(assemblyDir));
                    }
                    catch (System.Exception isƒSourceƒZZUnnamed00082Exception) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t create isƒSourceƒZZUnnamed00082\'! {0}", new object[] {
                                    isƒSourceƒZZUnnamed00082Exception.Message});
                    }
                    if ((hiddenISource != null)) {
                        System.Reflection.PropertyInfo XrwXAML_SourceProperty = this.ZZUnnamed00082.GetType().GetProperty("Source");
                        if ((XrwXAML_SourceProperty != null)) {
                            XrwXAML_SourceProperty.SetValue(this.ZZUnnamed00082, hiddenISource, null);
                        }
                        else {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Source\' property to assign value \'isƒSourceƒZZUnnamed00082\'. Th" +
                                    "is might cause subsequent errors. Continue anyway.");
                        }
                    }
                    this.MenuItemFileRestart.Icon = this.ZZUnnamed00082;
                }
            }
            if ((this.MenuItemFile != null)) {
                this.MenuItemFileScore = new System.Windows.Controls.MenuItem();
                if ((this.MenuItemFileScore != null)) {
                    if ((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.MenuItemFile) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.MenuItemFileScore))) {
                        if ((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemFile) != null) 
                                    && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemFile).CommandPanel != null)) 
                                    && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFileScore))) {
                            System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemFile)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFileScore));
                        }
                    }
                    else {
                        if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.MenuItemFile) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.MenuItemFileScore))) {
                            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MenuItemFile) != null) 
                                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFileScore))) {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MenuItemFile)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFileScore));
                            }
                        }
                        else {
                            if ((System.Windows.Controls.PanelExtension.IsPanel(this.MenuItemFile) != false)) {
                                System.Reflection.PropertyInfo ChildrenProperty = this.MenuItemFile.GetType().GetProperty("Children");
                                if (((ChildrenProperty != null) 
                                            && System.Windows.UIElementExtension.IsUIElement(this.MenuItemFileScore))) {
                                    System.Windows.Controls.UIElementCollection Children = ChildrenProperty.GetValue(this.MenuItemFile, null) as System.Windows.Controls.UIElementCollection;
                                    if ((Children != null)) {
                                        Children.Add(System.Windows.UIElementExtension.ToUIElement(this.MenuItemFileScore));
                                    }
                                }
                            }
                            else {
                                if ((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.MenuItemFile) != false)) {
                                    if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFileScore) != false)) {
                                        System.Windows.FrameworkElementExtension.ToIAddChild(this.MenuItemFile).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFileScore));
                                    }
                                }
                                else {
                                    if ((System.Windows.Controls.ContentControlExtension.IsContentControl(this.MenuItemFile) != false)) {
                                        System.Reflection.PropertyInfo ContentProperty = this.MenuItemFile.GetType().GetProperty("Content");
                                        if ((ContentProperty != null)) {
                                            ContentProperty.SetValue(this.MenuItemFile, this.MenuItemFileScore, null);
                                        }
                                    }
                                    else {
                                        if ((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.MenuItemFile) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFileScore))) {
                                            System.Windows.FrameworkElementExtension.ToIAddChild(this.MenuItemFile).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFileScore));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.MenuItemFileScore.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.MenuItemFileScore, "MenuItemFileScore", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'MenuItemFileScore\'. Continue " +
                                "anyway.");
                    }
                    System.Reflection.EventInfo XrwXAML_ClickEvent = this.MenuItemFileScore.GetType().GetEvent("Click");
                    if ((XrwXAML_ClickEvent != null)) {
                        System.Delegate XrwXAML_Handler = System.Delegate.CreateDelegate(typeof(System.Windows.RoutedEventHandler), this, this.GetType().GetMethod("MenuItemFileScore_Click", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)));
                        XrwXAML_ClickEvent.AddEventHandler(this.MenuItemFileScore, XrwXAML_Handler);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Click\' event to assign value \'MenuItemFileScore_Click\'. T" +
                                "his might cause subsequent errors. Continue anyway.");
                    }
                    try {
                        System.Reflection.PropertyInfo DataBinding_Target_HeaderProperty = this.MenuItemFileScore.GetType().GetProperty("Header");
                        if ((DataBinding_Target_HeaderProperty != null)) {
                            System.Type t = DataBinding_Target_HeaderProperty.PropertyType;
                            System.ComponentModel.TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(t);
                            if (((conv != null) 
                                        && conv.CanConvertFrom(typeof(string)))) {
                                object convertedValue = conv.ConvertFrom("Score");
                                DataBinding_Target_HeaderProperty.SetValue(this.MenuItemFileScore, convertedValue, null);
                            }
                            else {
                                if ((t.IsValueType == false)) {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToObjectType("Score", t);
                                    DataBinding_Target_HeaderProperty.SetValue(this.MenuItemFileScore, convertedValue, null);
                                }
                                else {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToValueType("Score", t);
                                    DataBinding_Target_HeaderProperty.SetValue(this.MenuItemFileScore, convertedValue, null);
                                }
                            }
                        }
                        else {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Header\' property for instance \'MenuItemFileScore\' to ass" +
                                    "ign value \'Score\'. This might cause subsequent errors. Continue anyway.");
                        }
                    }
                    catch (System.Exception MenuItemFileScoreheaderValueException) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t assign data binding for \'MenuItemFileScore\'! {0}", new object[] {
                                    MenuItemFileScoreheaderValueException.Message});
                    }
                }
            }
            if ((this.MenuItemFileScore != null)) {
                this.ZZUnnamed00083 = new System.Windows.Controls.Image();
                if ((this.ZZUnnamed00083 != null)) {
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.ZZUnnamed00083.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.ZZUnnamed00083, "ZZUnnamed00083", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'ZZUnnamed00083\'. Continue any" +
                                "way.");
                    }
                    System.Windows.Media.ImageSource hiddenISource = null;
                    try {
                        string assemblyDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        assemblyDir = (assemblyDir + (System.IO.Path.DirectorySeparatorChar + "Images/paste16.bmp"));
                        hiddenISource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(assemblyDir));
                    }
                    catch (System.Exception isƒSourceƒZZUnnamed00083Exception) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t create isƒSourceƒZZUnnamed00083\'! {0}", new object[] {
                                    isƒSourceƒZZUnnamed00083Exception.Message});
                    }
                    if ((hiddenISource != null)) {
                        System.Reflection.PropertyInfo XrwXAML_SourceProperty = this.ZZUnnamed00083.GetType().GetProperty("Source");
                        if ((XrwXAML_SourceProperty != null)) {
                            XrwXAML_SourceProperty.SetValue(this.ZZUnnamed00083, hiddenISource, null);
                        }
                        else {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Source\' property to assign value \'isƒSourceƒZZUnnamed00083\'. Th" +
                                    "is might cause subsequent errors. Continue anyway.");
                        }
                    }
                    this.MenuItemFileScore.Icon = this.ZZUnnamed00083;
                }
            }
            if ((this.MenuItemFile != null)) {
                System.Windows.Controls.MenuItem ME = System.Windows.Controls.MenuItemExtension.ToMenuItem(this.MenuItemFile);
                if ((((ME != null) 
                            && ME.HasItems) 
                            && (ME != null))) {
                    ((System.Windows.Markup.IAddChild)(ME)).AddChild(((System.Windows.FrameworkElement)(System.Windows.Controls.MenuItem.SEPARATOR)));
                }
                System.Windows.Controls.Primitives.StatusBar TE = System.Windows.Controls.Primitives.StatusBarExtension.ToStatusBar(this.MenuItemFile);
                if ((((TE != null) 
                            && TE.HasItems) 
                            && (TE != null))) {
                    ((System.Windows.Markup.IAddChild)(TE)).AddChild(((System.Windows.FrameworkElement)(System.Windows.Controls.Primitives.StatusBar.SEPARATOR)));
                }
            }
            if ((this.MenuItemFile != null)) {
                this.MenuItemFileEdit = new System.Windows.Controls.MenuItem();
                if ((this.MenuItemFileEdit != null)) {
                    if ((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.MenuItemFile) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.MenuItemFileEdit))) {
                        if ((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemFile) != null) 
                                    && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemFile).CommandPanel != null)) 
                                    && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFileEdit))) {
                            System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemFile)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFileEdit));
                        }
                    }
                    else {
                        if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.MenuItemFile) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.MenuItemFileEdit))) {
                            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MenuItemFile) != null) 
                                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFileEdit))) {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MenuItemFile)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFileEdit));
                            }
                        }
                        else {
                            if ((System.Windows.Controls.PanelExtension.IsPanel(this.MenuItemFile) != false)) {
                                System.Reflection.PropertyInfo ChildrenProperty = this.MenuItemFile.GetType().GetProperty("Children");
                                if (((ChildrenProperty != null) 
                                            && System.Windows.UIElementExtension.IsUIElement(this.MenuItemFileEdit))) {
                                    System.Windows.Controls.UIElementCollection Children = ChildrenProperty.GetValue(this.MenuItemFile, null) as System.Windows.Controls.UIElementCollection;
                                    if ((Children != null)) {
                                        Children.Add(System.Windows.UIElementExtension.ToUIElement(this.MenuItemFileEdit));
                                    }
                                }
                            }
                            else {
                                if ((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.MenuItemFile) != false)) {
                                    if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFileEdit) != false)) {
                                        System.Windows.FrameworkElementExtension.ToIAddChild(this.MenuItemFile).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFileEdit));
                                    }
                                }
                                else {
                                    if ((System.Windows.Controls.ContentControlExtension.IsContentControl(this.MenuItemFile) != false)) {
                                        System.Reflection.PropertyInfo ContentProperty = this.MenuItemFile.GetType().GetProperty("Content");
                                        if ((ContentProperty != null)) {
                                            ContentProperty.SetValue(this.MenuItemFile, this.MenuItemFileEdit, null);
                                        }
                                    }
                                    else {
                                        if ((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.MenuItemFile) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemFileEdit))) {
                                            System.Windows.FrameworkElementExtension.ToIAddChild(this.MenuItemFile).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemFileEdit));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.MenuItemFileEdit.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.MenuItemFileEdit, "MenuItemFileEdit", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'MenuItemFileEdit\'. Continue an" +
                                "yway.");
                    }
                    System.Reflection.EventInfo XrwXAML_ClickEvent = this.MenuItemFileEdit.GetType().GetEvent("Click");
                    if ((XrwXAML_ClickEvent != null)) {
                        System.Delegate XrwXAML_Handler = System.Delegate.CreateDelegate(typeof(System.Windows.RoutedEventHandler), this, this.GetType().GetMethod("MenuItemFileExit_Click", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)));
                        XrwXAML_ClickEvent.AddEventHandler(this.MenuItemFileEdit, XrwXAML_Handler);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Click\' event to assign value \'MenuItemFileExit_Click\'. T" +
                                "his might cause subsequent errors. Continue anyway.");
                    }
                    try {
                        System.Reflection.PropertyInfo DataBinding_Target_HeaderProperty = this.MenuItemFileEdit.GetType().GetProperty("Header");
                        if ((DataBinding_Target_HeaderProperty != null)) {
                            System.Type t = DataBinding_Target_HeaderProperty.PropertyType;
                            System.ComponentModel.TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(t);
                            if (((conv != null) 
                                        && conv.CanConvertFrom(typeof(string)))) {
                                object convertedValue = conv.ConvertFrom("Exit");
                                DataBinding_Target_HeaderProperty.SetValue(this.MenuItemFileEdit, convertedValue, null);
                            }
                            else {
                                if ((t.IsValueType == false)) {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToObjectType("Exit", t);
                                    DataBinding_Target_HeaderProperty.SetValue(this.MenuItemFileEdit, convertedValue, null);
                                }
                                else {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToValueType("Exit", t);
                                    DataBinding_Target_HeaderProperty.SetValue(this.MenuItemFileEdit, convertedValue, null);
                                }
                            }
                        }
                        else {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Header\' property for instance \'MenuItemFileEdit\' to assi" +
                                    "gn value \'Exit\'. This might cause subsequent errors. Continue anyway.");
                        }
                    }
                    catch (System.Exception MenuItemFileEditheaderValueException) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t assign data binding for \'MenuItemFileEdit\'! {0}", new object[] {
                                    MenuItemFileEditheaderValueException.Message});
                    }
                }
            }
            if ((this.MenuItemFileEdit != null)) {
                this.ZZUnnamed00084 = new System.Windows.Controls.Image();
                if ((this.ZZUnnamed00084 != null)) {
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.ZZUnnamed00084.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.ZZUnnamed00084, "ZZUnnamed00084", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'ZZUnnamed00084\'. Continue any" +
                                "way.");
                    }
                    System.Windows.Media.ImageSource hiddenISource = null;
                    try {
                        string assemblyDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        assemblyDir = (assemblyDir + (System.IO.Path.DirectorySeparatorChar + "Images/exit16.bmp"));
                        hiddenISource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(assemblyDir));
                    }
                    catch (System.Exception isƒSourceƒZZUnnamed00084Exception) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t create isƒSourceƒZZUnnamed00084\'! {0}", new object[] {
                                    isƒSourceƒZZUnnamed00084Exception.Message});
                    }
                    if ((hiddenISource != null)) {
                        System.Reflection.PropertyInfo XrwXAML_SourceProperty = this.ZZUnnamed00084.GetType().GetProperty("Source");
                        if ((XrwXAML_SourceProperty != null)) {
                            XrwXAML_SourceProperty.SetValue(this.ZZUnnamed00084, hiddenISource, null);
                        }
                        else {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Source\' property to assign value \'isƒSourceƒZZUnnamed00084\'. Th" +
                                    "is might cause subsequent errors. Continue anyway.");
                        }
                    }
                    this.MenuItemFileEdit.Icon = this.ZZUnnamed00084;
                }
            }
            if ((this.MainMenu != null)) {
                this.MenuItemQmark = new System.Windows.Controls.MenuItem();
                if ((this.MenuItemQmark != null)) {
                    if ((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.MainMenu) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.MenuItemQmark))) {
                        if ((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MainMenu) != null) 
                                    && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MainMenu).CommandPanel != null)) 
                                    && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemQmark))) {
                            System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MainMenu)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemQmark));
                        }
                    }
                    else {
                        if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.MainMenu) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.MenuItemQmark))) {
                            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MainMenu) != null) 
                                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemQmark))) {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MainMenu)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemQmark));
                            }
                        }
                        else {
                            if ((System.Windows.Controls.PanelExtension.IsPanel(this.MainMenu) != false)) {
                                System.Reflection.PropertyInfo ChildrenProperty = this.MainMenu.GetType().GetProperty("Children");
                                if (((ChildrenProperty != null) 
                                            && System.Windows.UIElementExtension.IsUIElement(this.MenuItemQmark))) {
                                    System.Windows.Controls.UIElementCollection Children = ChildrenProperty.GetValue(this.MainMenu, null) as System.Windows.Controls.UIElementCollection;
                                    if ((Children != null)) {
                                        Children.Add(System.Windows.UIElementExtension.ToUIElement(this.MenuItemQmark));
                                    }
                                }
                            }
                            else {
                                if ((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.MainMenu) != false)) {
                                    if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemQmark) != false)) {
                                        System.Windows.FrameworkElementExtension.ToIAddChild(this.MainMenu).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemQmark));
                                    }
                                }
                                else {
                                    if ((System.Windows.Controls.ContentControlExtension.IsContentControl(this.MainMenu) != false)) {
                                        System.Reflection.PropertyInfo ContentProperty = this.MainMenu.GetType().GetProperty("Content");
                                        if ((ContentProperty != null)) {
                                            ContentProperty.SetValue(this.MainMenu, this.MenuItemQmark, null);
                                        }
                                    }
                                    else {
                                        if ((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.MainMenu) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemQmark))) {
                                            System.Windows.FrameworkElementExtension.ToIAddChild(this.MainMenu).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemQmark));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.MenuItemQmark.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.MenuItemQmark, "MenuItemQmark", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'MenuItemQmark\'. Continue anyway" +
                                ".");
                    }
                    try {
                        System.Reflection.PropertyInfo DataBinding_Target_MenuItemHeaderProperty = this.MenuItemQmark.GetType().GetProperty("Header");
                        if ((DataBinding_Target_MenuItemHeaderProperty != null)) {
                            System.Type t = DataBinding_Target_MenuItemHeaderProperty.PropertyType;
                            System.ComponentModel.TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(t);
                            if (((conv != null) 
                                        && conv.CanConvertFrom(typeof(string)))) {
                                object convertedValue = conv.ConvertFrom("_?");
                                DataBinding_Target_MenuItemHeaderProperty.SetValue(this.MenuItemQmark, convertedValue, null);
                            }
                            else {
                                if ((t.IsValueType == false)) {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToObjectType("_?", t);
                                    DataBinding_Target_MenuItemHeaderProperty.SetValue(this.MenuItemQmark, convertedValue, null);
                                }
                                else {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToValueType("_?", t);
                                    DataBinding_Target_MenuItemHeaderProperty.SetValue(this.MenuItemQmark, convertedValue, null);
                                }
                            }
                        }
                        else {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Header\' property for instance \'MenuItemQmark\' to assign value" +
                                    " \'_?\'. This might cause subsequent errors. Continue anyway.");
                        }
                    }
                    catch (System.Exception MenuItemQmarkheaderValueException) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t assign data binding for \'MenuItemQmark\'! {0}", new object[] {
                                    MenuItemQmarkheaderValueException.Message});
                    }
                }
            }
            if ((this.MenuItemQmark != null)) {
                this.MenuItemQmarkHelp = new System.Windows.Controls.MenuItem();
                if ((this.MenuItemQmarkHelp != null)) {
                    if ((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.MenuItemQmark) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.MenuItemQmarkHelp))) {
                        if ((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemQmark) != null) 
                                    && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemQmark).CommandPanel != null)) 
                                    && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemQmarkHelp))) {
                            System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemQmark)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemQmarkHelp));
                        }
                    }
                    else {
                        if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.MenuItemQmark) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.MenuItemQmarkHelp))) {
                            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MenuItemQmark) != null) 
                                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemQmarkHelp))) {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MenuItemQmark)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemQmarkHelp));
                            }
                        }
                        else {
                            if ((System.Windows.Controls.PanelExtension.IsPanel(this.MenuItemQmark) != false)) {
                                System.Reflection.PropertyInfo ChildrenProperty = this.MenuItemQmark.GetType().GetProperty("Children");
                                if (((ChildrenProperty != null) 
                                            && System.Windows.UIElementExtension.IsUIElement(this.MenuItemQmarkHelp))) {
                                    System.Windows.Controls.UIElementCollection Children = ChildrenProperty.GetValue(this.MenuItemQmark, null) as System.Windows.Controls.UIElementCollection;
                                    if ((Children != null)) {
                                        Children.Add(System.Windows.UIElementExtension.ToUIElement(this.MenuItemQmarkHelp));
                                    }
                                }
                            }
                            else {
                                if ((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.MenuItemQmark) != false)) {
                                    if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemQmarkHelp) != false)) {
                                        System.Windows.FrameworkElementExtension.ToIAddChild(this.MenuItemQmark).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemQmarkHelp));
                                    }
                                }
                                else {
                                    if ((System.Windows.Controls.ContentControlExtension.IsContentControl(this.MenuItemQmark) != false)) {
                                        System.Reflection.PropertyInfo ContentProperty = this.MenuItemQmark.GetType().GetProperty("Content");
                                        if ((ContentProperty != null)) {
                                            ContentProperty.SetValue(this.MenuItemQmark, this.MenuItemQmarkHelp, null);
                                        }
                                    }
                                    else {
                                        if ((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.MenuItemQmark) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemQmarkHelp))) {
                                            System.Windows.FrameworkElementExtension.ToIAddChild(this.MenuItemQmark).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemQmarkHelp));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.MenuItemQmarkHelp.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.MenuItemQmarkHelp, "MenuItemQmarkHelp", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'MenuItemQmarkHelp\'. Continue " +
                                "anyway.");
                    }
                    System.Reflection.EventInfo XrwXAML_ClickEvent = this.MenuItemQmarkHelp.GetType().GetEvent("Click");
                    if ((XrwXAML_ClickEvent != null)) {
                        System.Delegate XrwXAML_Handler = System.Delegate.CreateDelegate(typeof(System.Windows.RoutedEventHandler), this, this.GetType().GetMethod("MenuItemQmarkHelp_Click", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)));
                        XrwXAML_ClickEvent.AddEventHandler(this.MenuItemQmarkHelp, XrwXAML_Handler);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Click\' event to assign value \'MenuItemQmarkHelp_Click\'. T" +
                                "his might cause subsequent errors. Continue anyway.");
                    }
                    try {
                        System.Reflection.PropertyInfo DataBinding_Target_HeaderProperty = this.MenuItemQmarkHelp.GetType().GetProperty("Header");
                        if ((DataBinding_Target_HeaderProperty != null)) {
                            System.Type t = DataBinding_Target_HeaderProperty.PropertyType;
                            System.ComponentModel.TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(t);
                            if (((conv != null) 
                                        && conv.CanConvertFrom(typeof(string)))) {
                                object convertedValue = conv.ConvertFrom("Help");
                                DataBinding_Target_HeaderProperty.SetValue(this.MenuItemQmarkHelp, convertedValue, null);
                            }
                            else {
                                if ((t.IsValueType == false)) {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToObjectType("Help", t);
                                    DataBinding_Target_HeaderProperty.SetValue(this.MenuItemQmarkHelp, convertedValue, null);
                                }
                                else {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToValueType("Help", t);
                                    DataBinding_Target_HeaderProperty.SetValue(this.MenuItemQmarkHelp, convertedValue, null);
                                }
                            }
                        }
                        else {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Header\' property for instance \'MenuItemQmarkHelp\' to assi" +
                                    "gn value \'Help\'. This might cause subsequent errors. Continue anyway.");
                        }
                    }
                    catch (System.Exception MenuItemQmarkHelpheaderValueException) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t assign data binding for \'MenuItemQmarkHelp\'! {0}", new object[] {
                                    MenuItemQmarkHelpheaderValueException.Message});
                    }
                }
            }
            if ((this.MenuItemQmarkHelp != null)) {
                this.ZZUnnamed00085 = new System.Windows.Controls.Image();
                if ((this.ZZUnnamed00085 != null)) {
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.ZZUnnamed00085.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.ZZUnnamed00085, "ZZUnnamed00085", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'ZZUnnamed00085\'. Continue any" +
                                "way.");
                    }
                    System.Windows.Media.ImageSource hiddenISource = null;
                    try {
                        string assemblyDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        assemblyDir = (assemblyDir + (System.IO.Path.DirectorySeparatorChar + "Images/quest16.bmp"));
                        hiddenISource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(assemblyDir));
                    }
                    catch (System.Exception isƒSourceƒZZUnnamed00085Exception) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t create isƒSourceƒZZUnnamed00085\'! {0}", new object[] {
                                    isƒSourceƒZZUnnamed00085Exception.Message});
                    }
                    if ((hiddenISource != null)) {
                        System.Reflection.PropertyInfo XrwXAML_SourceProperty = this.ZZUnnamed00085.GetType().GetProperty("Source");
                        if ((XrwXAML_SourceProperty != null)) {
                            XrwXAML_SourceProperty.SetValue(this.ZZUnnamed00085, hiddenISource, null);
                        }
                        else {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Source\' property to assign value \'isƒSourceƒZZUnnamed00085\'. Th" +
                                    "is might cause subsequent errors. Continue anyway.");
                        }
                    }
                    this.MenuItemQmarkHelp.Icon = this.ZZUnnamed00085;
                }
            }
            if ((this.MenuItemQmark != null)) {
                this.MenuItemQmarkAbout = new System.Windows.Controls.MenuItem();
                if ((this.MenuItemQmarkAbout != null)) {
                    if ((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.MenuItemQmark) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.MenuItemQmarkAbout))) {
                        if ((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemQmark) != null) 
                                    && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemQmark).CommandPanel != null)) 
                                    && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemQmarkAbout))) {
                            System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.MenuItemQmark)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemQmarkAbout));
                        }
                    }
                    else {
                        if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.MenuItemQmark) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.MenuItemQmarkAbout))) {
                            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MenuItemQmark) != null) 
                                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemQmarkAbout))) {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.MenuItemQmark)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemQmarkAbout));
                            }
                        }
                        else {
                            if ((System.Windows.Controls.PanelExtension.IsPanel(this.MenuItemQmark) != false)) {
                                System.Reflection.PropertyInfo ChildrenProperty = this.MenuItemQmark.GetType().GetProperty("Children");
                                if (((ChildrenProperty != null) 
                                            && System.Windows.UIElementExtension.IsUIElement(this.MenuItemQmarkAbout))) {
                                    System.Windows.Controls.UIElementCollection Children = ChildrenProperty.GetValue(this.MenuItemQmark, null) as System.Windows.Controls.UIElementCollection;
                                    if ((Children != null)) {
                                        Children.Add(System.Windows.UIElementExtension.ToUIElement(this.MenuItemQmarkAbout));
                                    }
                                }
                            }
                            else {
                                if ((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.MenuItemQmark) != false)) {
                                    if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemQmarkAbout) != false)) {
                                        System.Windows.FrameworkElementExtension.ToIAddChild(this.MenuItemQmark).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemQmarkAbout));
                                    }
                                }
                                else {
                                    if ((System.Windows.Controls.ContentControlExtension.IsContentControl(this.MenuItemQmark) != false)) {
                                        System.Reflection.PropertyInfo ContentProperty = this.MenuItemQmark.GetType().GetProperty("Content");
                                        if ((ContentProperty != null)) {
                                            ContentProperty.SetValue(this.MenuItemQmark, this.MenuItemQmarkAbout, null);
                                        }
                                    }
                                    else {
                                        if ((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.MenuItemQmark) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.MenuItemQmarkAbout))) {
                                            System.Windows.FrameworkElementExtension.ToIAddChild(this.MenuItemQmark).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.MenuItemQmarkAbout));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.MenuItemQmarkAbout.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.MenuItemQmarkAbout, "MenuItemQmarkAbout", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'MenuItemQmarkAbout\'. Continue" +
                                " anyway.");
                    }
                    System.Reflection.EventInfo XrwXAML_ClickEvent = this.MenuItemQmarkAbout.GetType().GetEvent("Click");
                    if ((XrwXAML_ClickEvent != null)) {
                        System.Delegate XrwXAML_Handler = System.Delegate.CreateDelegate(typeof(System.Windows.RoutedEventHandler), this, this.GetType().GetMethod("MenuItemQmarkAbout_Click", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)));
                        XrwXAML_ClickEvent.AddEventHandler(this.MenuItemQmarkAbout, XrwXAML_Handler);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Click\' event to assign value \'MenuItemQmarkAbout_Click\'. T" +
                                "his might cause subsequent errors. Continue anyway.");
                    }
                    try {
                        System.Reflection.PropertyInfo DataBinding_Target_HeaderProperty = this.MenuItemQmarkAbout.GetType().GetProperty("Header");
                        if ((DataBinding_Target_HeaderProperty != null)) {
                            System.Type t = DataBinding_Target_HeaderProperty.PropertyType;
                            System.ComponentModel.TypeConverter conv = System.ComponentModel.TypeDescriptor.GetConverter(t);
                            if (((conv != null) 
                                        && conv.CanConvertFrom(typeof(string)))) {
                                object convertedValue = conv.ConvertFrom("About");
                                DataBinding_Target_HeaderProperty.SetValue(this.MenuItemQmarkAbout, convertedValue, null);
                            }
                            else {
                                if ((t.IsValueType == false)) {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToObjectType("About", t);
                                    DataBinding_Target_HeaderProperty.SetValue(this.MenuItemQmarkAbout, convertedValue, null);
                                }
                                else {
                                    object convertedValue = global::XrwXAML.XamlRuntimeConverter.ToValueType("About", t);
                                    DataBinding_Target_HeaderProperty.SetValue(this.MenuItemQmarkAbout, convertedValue, null);
                                }
                            }
                        }
                        else {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Header\' property for instance \'MenuItemQmarkAbout\' to ass" +
                                    "ign value \'About\'. This might cause subsequent errors. Continue anyway.");
                        }
                    }
                    catch (System.Exception MenuItemQmarkAboutheaderValueException) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t assign data binding for \'MenuItemQmarkAbout\'! {0}", new object[] {
                                    MenuItemQmarkAboutheaderValueException.Message});
                    }
                }
            }
            if ((this.MenuItemQmarkAbout != null)) {
                this.ZZUnnamed00086 = new System.Windows.Controls.Image();
                if ((this.ZZUnnamed00086 != null)) {
                    System.Reflection.PropertyInfo XrwXAML_NameProperty = this.ZZUnnamed00086.GetType().GetProperty("Name");
                    if ((XrwXAML_NameProperty != null)) {
                        XrwXAML_NameProperty.SetValue(this.ZZUnnamed00086, "ZZUnnamed00086", null);
                    }
                    else {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'ZZUnnamed00086\'. Continue any" +
                                "way.");
                    }
                    System.Windows.Media.ImageSource hiddenISource = null;
                    try {
                        string assemblyDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                        assemblyDir = (assemblyDir + (System.IO.Path.DirectorySeparatorChar + "Images/info16.bmp"));
                        hiddenISource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(assemblyDir));
                    }
                    catch (System.Exception isƒSourceƒZZUnnamed00086Exception) {
                        global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t create isƒSourceƒZZUnnamed00086\'! {0}", new object[] {
                                    isƒSourceƒZZUnnamed00086Exception.Message});
                    }
                    if ((hiddenISource != null)) {
                        System.Reflection.PropertyInfo XrwXAML_SourceProperty = this.ZZUnnamed00086.GetType().GetProperty("Source");
                        if ((XrwXAML_SourceProperty != null)) {
                            XrwXAML_SourceProperty.SetValue(this.ZZUnnamed00086, hiddenISource, null);
                        }
                        else {
                            global::X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "Can\'t determine \'Source\' property to assign value \'isƒSourceƒZZUnnamed00086\'. Th" +
                                    "is might cause subsequent errors. Continue anyway.");
                        }
                    }
                    this.MenuItemQmarkAbout.Icon = this.ZZUnnamed00086;
                }
            }
        }
    }
}
