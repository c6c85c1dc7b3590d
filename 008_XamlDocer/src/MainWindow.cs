/*
 * Builds the main window's control tree in code. InitializeComponent creates a view model, stores
 * it as resource "MainViewModel" and makes it the DataContext of the dock panel. It then adds a
 * menu, a status line and a grid of labels, buttons and text blocks, each only if its parent
 * exists. Properties are bound to view-model paths, and commands are attached by name. Last,
 * Loaded is raised and the window is arranged and rendered.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using Xrw;
using XrwXAML;
using X11;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using XamlDocer;
namespace XamlDocer {
	public class MainWindow : XrwXAML.Window, System.Windows.Markup.IComponentConnector {
		new public System.Windows.Controls.DockPanel MainDock = null;
		new public System.Windows.Controls.Menu menuMain = null;
		new public System.Windows.Controls.MenuItem menuitemFile = null;
		new public System.Windows.Controls.MenuItem menuitemFileExit = null;
		new public System.Windows.Controls.Image ZZUnnamed00001 = null;
		new public System.Windows.Controls.MenuItem menuitemConfig = null;
		new public System.Windows.Controls.MenuItem menuitemHelp = null;
		new public System.Windows.Controls.MenuItem menuitemQmarkHelp = null;
		new public System.Windows.Controls.Image ZZUnnamed00002 = null;
		new public System.Windows.Controls.MenuItem menuitemQmarkAbout = null;
		new public System.Windows.Controls.Image ZZUnnamed00003 = null;
		new public System.Windows.Controls.TextBlock textblockStatus = null;
		/// <summary>
		/// Five columns and fifteen rows; textboxCompile sits at row index 13, the only star-sized
		/// row, so the compile output takes the leftover height.
		/// </summary>
		new public System.Windows.Controls.Grid gridActionArea = null;
		new public System.Windows.Controls.Label labelDllFile = null;
		new public System.Windows.Controls.Button buttonDllFile = null;
		new public System.Windows.Controls.TextBlock textblockDllFile = null;
		new public System.Windows.Controls.Label labelXmlFile = null;
		new public System.Windows.Controls.Button buttonXmlFile = null;
		new public System.Windows.Controls.TextBlock textblockXmlFile = null;
		/// <summary>
		/// Nine columns alternate star width and 8-pixel gaps, so buttons at even indices 0 to 8
		/// share the width equally.
		/// </summary>
		new public System.Windows.Controls.Grid gridNonPublicMemberButtons = null;
		new public System.Windows.Controls.Button buttonNonPublicTypes = null;
		new public System.Windows.Controls.Button buttonNonPublicProperties = null;
		new public System.Windows.Controls.Button buttonNonPublicMethods = null;
		new public System.Windows.Controls.Button buttonNonPublicFields = null;
		new public System.Windows.Controls.Button buttonNonPublicEvents = null;
		new public System.Windows.Controls.Button buttonObjectInheritedMember = null;
		new public System.Windows.Controls.Button buttonMemberDetailPages = null;
		new public System.Windows.Controls.Label labelCompile = null;
		new public System.Windows.Controls.Button buttonCompile = null;
		new public System.Windows.Controls.TextBlock textboxCompile = null;

	public MainWindow() : base(-1, -1) {
	}

	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
	public void Connect(int connectionId, object target) {
	}

	/// <summary>
	/// The resource must be added before MainDock calls FindResource. Commands fall back to
	/// SetDeferredCommand when a control has no DataContext yet. Failed bitmap loads are logged,
	/// and the menu keeps an empty image.
	/// </summary>
	public void InitializeComponent() {
		MainWindowViewModel mainViewModel = null;
		if (this != null) {
			mainViewModel = new MainWindowViewModel();
			if (mainViewModel != null) {
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(mainViewModel, "Name", "ZZUnnamed00000");
			}
		}
		Resources.Add("MainViewModel", mainViewModel);
		if (this != null) {
			Width = 600;
			Height = 550;
		}
		if (this != null) {
			MainDock = new System.Windows.Controls.DockPanel();
			if (MainDock != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(this, MainDock);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(MainDock, "Name", "MainDock");
				try {
					MainDock.DataContext = MainDock.FindResource("MainViewModel");
					if (MainDock.DataContext == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't find data context for 'MainDock'!");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data context for 'MainDock'! {0}", ex.Message);
				}
			}
		}
		if (MainDock != null) {
			menuMain = new System.Windows.Controls.Menu();
			if (menuMain != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(MainDock, menuMain);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuMain, "Name", "menuMain");
				if (MainDock is System.Windows.Controls.DockPanel) {
					MainDock.SetChildConstraints(menuMain, "Top");
				}
			}
		}
		if (menuMain != null) {
			menuitemFile = new System.Windows.Controls.MenuItem();
			if (menuitemFile != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(menuMain, menuitemFile);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuitemFile, "Name", "menuitemFile");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuitemFile, "Header", "_File");
			}
		}
		if (menuitemFile != null) {
			menuitemFileExit = new System.Windows.Controls.MenuItem();
			if (menuitemFileExit != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(menuitemFile, menuitemFileExit);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuitemFileExit, "Name", "menuitemFileExit");
				if (menuitemFileExit.DataContext != null) {
					menuitemFileExit.SetCommand(menuitemFileExit.DataContext, "MenuitemFileExit_Command", null);
				}
				else {
					menuitemFileExit.SetDeferredCommand(this, "MenuitemFileExit_Command", null);
				}
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuitemFileExit, "Header", "Exit");
			}
		}
		if (menuitemFileExit != null) {
			ZZUnnamed00001 = new System.Windows.Controls.Image(
				);
			if (ZZUnnamed00001 != null) {
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(ZZUnnamed00001, "Name", "ZZUnnamed00001");
				ImageSource imageSource = null;
				try {
					string asmLoc = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					asmLoc = asmLoc + Path.DirectorySeparatorChar + "Images/exit16.bmp";
					imageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(asmLoc));
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't create isƒSourceƒZZUnnamed00001'! {0}", ex.Message);
				}
				if (imageSource != null) {
					PropertyInfo pi = ZZUnnamed00001.GetType().GetProperty("Source");
					if (pi != null) {
						pi.SetValue(ZZUnnamed00001, imageSource, null);
					}
					else {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Source' property to assign value 'isƒSourceƒZZUnnamed00001'. This might cause subsequent errors. Continue anyway.");
					}
				}
				menuitemFileExit.Icon = ZZUnnamed00001;
			}
		}
		if (menuMain != null) {
			menuitemConfig = new System.Windows.Controls.MenuItem();
			if (menuitemConfig != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(menuMain, menuitemConfig);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuitemConfig, "Name", "menuitemConfig");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuitemConfig, "Header", "_Config");
			}
		}
		if (menuMain != null) {
			menuitemHelp = new System.Windows.Controls.MenuItem();
			if (menuitemHelp != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(menuMain, menuitemHelp);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuitemHelp, "Name", "menuitemHelp");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuitemHelp, "Header", "_?");
			}
		}
		if (menuitemHelp != null) {
			menuitemQmarkHelp = new System.Windows.Controls.MenuItem();
			if (menuitemQmarkHelp != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(menuitemHelp, menuitemQmarkHelp);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuitemQmarkHelp, "Name", "menuitemQmarkHelp");
				if (menuitemQmarkHelp.DataContext != null) {
					menuitemQmarkHelp.SetCommand(menuitemQmarkHelp.DataContext, "MenuitemQmarkHelp_Command", null);
				}
				else {
					menuitemQmarkHelp.SetDeferredCommand(this, "MenuitemQmarkHelp_Command", null);
				}
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuitemQmarkHelp, "Header", "Help");
			}
		}
		if (menuitemQmarkHelp != null) {
			ZZUnnamed00002 = new System.Windows.Controls.Image(
				);
			if (ZZUnnamed00002 != null) {
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(ZZUnnamed00002, "Name", "ZZUnnamed00002");
				ImageSource imageSource = null;
				try {
					string asmLoc = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					asmLoc = asmLoc + Path.DirectorySeparatorChar + "Images/quest16.bmp";
					imageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(asmLoc));
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't create isƒSourceƒZZUnnamed00002'! {0}", ex.Message);
				}
				if (imageSource != null) {
					PropertyInfo pi = ZZUnnamed00002.GetType().GetProperty("Source");
					if (pi != null) {
						pi.SetValue(ZZUnnamed00002, imageSource, null);
					}
					else {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Source' property to assign value 'isƒSourceƒZZUnnamed00002'. This might cause subsequent errors. Continue anyway.");
					}
				}
				menuitemQmarkHelp.Icon = ZZUnnamed00002;
			}
		}
		if (menuitemHelp != null) {
			menuitemQmarkAbout = new System.Windows.Controls.MenuItem();
			if (menuitemQmarkAbout != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(menuitemHelp, menuitemQmarkAbout);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuitemQmarkAbout, "Name", "menuitemQmarkAbout");
				if (menuitemQmarkAbout.DataContext != null) {
					menuitemQmarkAbout.SetCommand(menuitemQmarkAbout.DataContext, "MenuitemQmarkAbout_Command", null);
				}
				else {
					menuitemQmarkAbout.SetDeferredCommand(this, "MenuitemQmarkAbout_Command", null);
				}
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(menuitemQmarkAbout, "Header", "About");
			}
		}
		if (menuitemQmarkAbout != null) {
			ZZUnnamed00003 = new System.Windows.Controls.Image(
				);
			if (ZZUnnamed00003 != null) {
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(ZZUnnamed00003, "Name", "ZZUnnamed00003");
				ImageSource imageSource = null;
				try {
					string asmLoc = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
					asmLoc = asmLoc + Path.DirectorySeparatorChar + "Images/info16.bmp";
					imageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(asmLoc));
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't create isƒSourceƒZZUnnamed00003'! {0}", ex.Message);
				}
				if (imageSource != null) {
					PropertyInfo pi = ZZUnnamed00003.GetType().GetProperty("Source");
					if (pi != null) {
						pi.SetValue(ZZUnnamed00003, imageSource, null);
					}
					else {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Source' property to assign value 'isƒSourceƒZZUnnamed00003'. This might cause subsequent errors. Continue anyway.");
					}
				}
				menuitemQmarkAbout.Icon = ZZUnnamed00003;
			}
		}
		if (MainDock != null) {
			textblockStatus = new System.Windows.Controls.TextBlock();
			if (textblockStatus != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(MainDock, textblockStatus);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(textblockStatus, "Name", "textblockStatus");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(textblockStatus, "Height", "18");
				try {
					string bindingMode = "";
					if (String.IsNullOrEmpty(bindingMode) || bindingMode == "Default") {
						System.Reflection.PropertyInfo boundPropertyInfo = textblockStatus.GetType().GetProperty("Text");
						bindingMode = XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault(boundPropertyInfo) ? "TwoWay" : "OneWay";
					}
					System.Windows.DependencyProperty bindProperty = System.Windows.Controls.TextBlock.TextProperty;
					System.Windows.Data.BindingExpression bindExpr = textblockStatus.SetBinding(bindProperty, "Path=StatusText");
					if (bindExpr == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Binding failed for target control 'textblockStatus' property 'Text'  with 'Path=StatusText'");
					}
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'textblockStatus'! {0}", ex.Message);
				}
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(textblockStatus, "Background", "Silver");
				if (MainDock is System.Windows.Controls.DockPanel) {
					MainDock.SetChildConstraints(textblockStatus, "Bottom");
				}
			}
		}
		if (MainDock != null) {
			gridActionArea = new System.Windows.Controls.Grid();
			if (gridActionArea != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(MainDock, gridActionArea);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(gridActionArea, "Name", "gridActionArea");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(gridActionArea, "Background", "#FFF0F0F0");
			}
		}
		if (gridActionArea != null) {
			gridActionArea.AddColumn("6");
		}
		if (gridActionArea != null) {
			gridActionArea.AddColumn("4.0*");
		}
		if (gridActionArea != null) {
			gridActionArea.AddColumn("32");
		}
		if (gridActionArea != null) {
			gridActionArea.AddColumn("1.0*");
		}
		if (gridActionArea != null) {
			gridActionArea.AddColumn("6");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("4");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("24");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("8");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("20");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("8");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("24");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("8");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("20");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("8");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("86");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("8");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("24");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("8");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("*");
		}
		if (gridActionArea != null) {
			gridActionArea.AddRow("4");
		}
		if (gridActionArea != null) {
			labelDllFile = new System.Windows.Controls.Label();
			if (labelDllFile != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridActionArea, labelDllFile);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(labelDllFile, "Name", "labelDllFile");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(labelDllFile, "Content", "Assembly DLL file (mandatory):");
				if (gridActionArea is System.Windows.Controls.Grid) {
					gridActionArea.SetChildConstraints(labelDllFile, "", "1", "1", "", "");
				}
			}
		}
		if (gridActionArea != null) {
			buttonDllFile = new System.Windows.Controls.Button();
			if (buttonDllFile != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridActionArea, buttonDllFile);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonDllFile, "Name", "buttonDllFile");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonDllFile, "Content", "...");
				if (buttonDllFile.DataContext != null) {
					buttonDllFile.SetCommand(buttonDllFile.DataContext, "ActionareaDllFile_Command", null);
				}
				else {
					buttonDllFile.SetDeferredCommand(this, "ActionareaDllFile_Command", null);
				}
				if (gridActionArea is System.Windows.Controls.Grid) {
					gridActionArea.SetChildConstraints(buttonDllFile, "", "3", "1", "", "");
				}
			}
		}
		if (gridActionArea != null) {
			textblockDllFile = new System.Windows.Controls.TextBlock();
			if (textblockDllFile != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridActionArea, textblockDllFile);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(textblockDllFile, "Name", "textblockDllFile");
				try {
					string bindingMode = "";
					if (String.IsNullOrEmpty(bindingMode) || bindingMode == "Default") {
						System.Reflection.PropertyInfo boundPropertyInfo = textblockDllFile.GetType().GetProperty("Text");
						bindingMode = XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault(boundPropertyInfo) ? "TwoWay" : "OneWay";
					}
					System.Windows.DependencyProperty bindProperty = System.Windows.Controls.TextBlock.TextProperty;
					System.Windows.Data.BindingExpression bindExpr = textblockDllFile.SetBinding(bindProperty, "Path=DllFilePath");
					if (bindExpr == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Binding failed for target control 'textblockDllFile' property 'Text'  with 'Path=DllFilePath'");
					}
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'textblockDllFile'! {0}", ex.Message);
				}
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(textblockDllFile, "TextWrapping", "NoWrap");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(textblockDllFile, "Background", "#FFFAFAFA");
				if (gridActionArea is System.Windows.Controls.Grid) {
					gridActionArea.SetChildConstraints(textblockDllFile, "", "1", "3", "3", "");
				}
			}
		}
		if (gridActionArea != null) {
			labelXmlFile = new System.Windows.Controls.Label();
			if (labelXmlFile != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridActionArea, labelXmlFile);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(labelXmlFile, "Name", "labelXmlFile");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(labelXmlFile, "Content", "Assembly XML file (optional):");
				if (gridActionArea is System.Windows.Controls.Grid) {
					gridActionArea.SetChildConstraints(labelXmlFile, "", "1", "5", "", "");
				}
			}
		}
		if (gridActionArea != null) {
			buttonXmlFile = new System.Windows.Controls.Button();
			if (buttonXmlFile != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridActionArea, buttonXmlFile);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonXmlFile, "Name", "buttonXmlFile");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonXmlFile, "Content", "...");
				if (buttonXmlFile.DataContext != null) {
					buttonXmlFile.SetCommand(buttonXmlFile.DataContext, "ActionareaXmlFile_Command", null);
				}
				else {
					buttonXmlFile.SetDeferredCommand(this, "ActionareaXmlFile_Command", null);
				}
				if (gridActionArea is System.Windows.Controls.Grid) {
					gridActionArea.SetChildConstraints(buttonXmlFile, "", "3", "5", "", "");
				}
			}
		}
		if (gridActionArea != null) {
			textblockXmlFile = new System.Windows.Controls.TextBlock();
			if (textblockXmlFile != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridActionArea, textblockXmlFile);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(textblockXmlFile, "Name", "textblockXmlFile");
				try {
					string bindingMode = "";
					if (String.IsNullOrEmpty(bindingMode) || bindingMode == "Default") {
						System.Reflection.PropertyInfo boundPropertyInfo = textblockXmlFile.GetType().GetProperty("Text");
						bindingMode = XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault(boundPropertyInfo) ? "TwoWay" : "OneWay";
					}
					System.Windows.DependencyProperty bindProperty = System.Windows.Controls.TextBlock.TextProperty;
					System.Windows.Data.BindingExpression bindExpr = textblockXmlFile.SetBinding(bindProperty, "Path=XmlFilePath");
					if (bindExpr == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Binding failed for target control 'textblockXmlFile' property 'Text'  with 'Path=XmlFilePath'");
					}
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'textblockXmlFile'! {0}", ex.Message);
				}
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(textblockXmlFile, "TextWrapping", "NoWrap");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(textblockXmlFile, "Background", "#FFFAFAFA");
				if (gridActionArea is System.Windows.Controls.Grid) {
					gridActionArea.SetChildConstraints(textblockXmlFile, "", "1", "7", "3", "");
				}
			}
		}
		if (gridActionArea != null) {
			gridNonPublicMemberButtons = new System.Windows.Controls.Grid();
			if (gridNonPublicMemberButtons != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridActionArea, gridNonPublicMemberButtons);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(gridNonPublicMemberButtons, "Name", "gridNonPublicMemberButtons");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(gridNonPublicMemberButtons, "Background", "#FFF0F0F0");
				if (gridActionArea is System.Windows.Controls.Grid) {
					gridActionArea.SetChildConstraints(gridNonPublicMemberButtons, "", "1", "9", "3", "");
				}
			}
		}
		if (gridNonPublicMemberButtons != null) {
			gridNonPublicMemberButtons.AddColumn("*");
		}
		if (gridNonPublicMemberButtons != null) {
			gridNonPublicMemberButtons.AddColumn("8");
		}
		if (gridNonPublicMemberButtons != null) {
			gridNonPublicMemberButtons.AddColumn("*");
		}
		if (gridNonPublicMemberButtons != null) {
			gridNonPublicMemberButtons.AddColumn("8");
		}
		if (gridNonPublicMemberButtons != null) {
			gridNonPublicMemberButtons.AddColumn("*");
		}
		if (gridNonPublicMemberButtons != null) {
			gridNonPublicMemberButtons.AddColumn("8");
		}
		if (gridNonPublicMemberButtons != null) {
			gridNonPublicMemberButtons.AddColumn("*");
		}
		if (gridNonPublicMemberButtons != null) {
			gridNonPublicMemberButtons.AddColumn("8");
		}
		if (gridNonPublicMemberButtons != null) {
			gridNonPublicMemberButtons.AddColumn("*");
		}
		if (gridNonPublicMemberButtons != null) {
			gridNonPublicMemberButtons.AddRow("*");
		}
		if (gridNonPublicMemberButtons != null) {
			gridNonPublicMemberButtons.AddRow("4");
		}
		if (gridNonPublicMemberButtons != null) {
			gridNonPublicMemberButtons.AddRow("*");
		}
		if (gridNonPublicMemberButtons != null) {
			buttonNonPublicTypes = new System.Windows.Controls.Button();
			if (buttonNonPublicTypes != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridNonPublicMemberButtons, buttonNonPublicTypes);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonNonPublicTypes, "Name", "buttonNonPublicTypes");
				try {
					string bindingMode = "";
					if (String.IsNullOrEmpty(bindingMode) || bindingMode == "Default") {
						System.Reflection.PropertyInfo boundPropertyInfo = buttonNonPublicTypes.GetType().GetProperty("Content");
						bindingMode = XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault(boundPropertyInfo) ? "TwoWay" : "OneWay";
					}
					System.Windows.DependencyProperty bindProperty = System.Windows.Controls.ContentControl.ContentProperty;
					System.Windows.Data.BindingExpression bindExpr = buttonNonPublicTypes.SetBinding(bindProperty, "Path=NonPublicTypesText");
					if (bindExpr == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Binding failed for target control 'buttonNonPublicTypes' property 'Content'  with 'Path=NonPublicTypesText'");
					}
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'buttonNonPublicTypes'! {0}", ex.Message);
				}
				if (buttonNonPublicTypes.DataContext != null) {
					buttonNonPublicTypes.SetCommand(buttonNonPublicTypes.DataContext, "ActionareaNonPublicTypes_Command", null);
				}
				else {
					buttonNonPublicTypes.SetDeferredCommand(this, "ActionareaNonPublicTypes_Command", null);
				}
				if (gridNonPublicMemberButtons is System.Windows.Controls.Grid) {
					gridNonPublicMemberButtons.SetChildConstraints(buttonNonPublicTypes, "", "0", "0", "", "");
				}
			}
		}
		if (gridNonPublicMemberButtons != null) {
			buttonNonPublicProperties = new System.Windows.Controls.Button();
			if (buttonNonPublicProperties != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridNonPublicMemberButtons, buttonNonPublicProperties);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonNonPublicProperties, "Name", "buttonNonPublicProperties");
				try {
					string bindingMode = "";
					if (String.IsNullOrEmpty(bindingMode) || bindingMode == "Default") {
						System.Reflection.PropertyInfo boundPropertyInfo = buttonNonPublicProperties.GetType().GetProperty("Content");
						bindingMode = XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault(boundPropertyInfo) ? "TwoWay" : "OneWay";
					}
					System.Windows.DependencyProperty bindProperty = System.Windows.Controls.ContentControl.ContentProperty;
					System.Windows.Data.BindingExpression bindExpr = buttonNonPublicProperties.SetBinding(bindProperty, "Path=NonPublicPropertiesText");
					if (bindExpr == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Binding failed for target control 'buttonNonPublicProperties' property 'Content'  with 'Path=NonPublicPropertiesText'");
					}
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'buttonNonPublicProperties'! {0}", ex.Message);
				}
				if (buttonNonPublicProperties.DataContext != null) {
					buttonNonPublicProperties.SetCommand(buttonNonPublicProperties.DataContext, "ActionareaNonPublicProperties_Command", null);
				}
				else {
					buttonNonPublicProperties.SetDeferredCommand(this, "ActionareaNonPublicProperties_Command", null);
				}
				if (gridNonPublicMemberButtons is System.Windows.Controls.Grid) {
					gridNonPublicMemberButtons.SetChildConstraints(buttonNonPublicProperties, "", "2", "0", "", "");
				}
			}
		}
		if (gridNonPublicMemberButtons != null) {
			buttonNonPublicMethods = new System.Windows.Controls.Button();
			if (buttonNonPublicMethods != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridNonPublicMemberButtons, buttonNonPublicMethods);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonNonPublicMethods, "Name", "buttonNonPublicMethods");
				try {
					string bindingMode = "";
					if (String.IsNullOrEmpty(bindingMode) || bindingMode == "Default") {
						System.Reflection.PropertyInfo boundPropertyInfo = buttonNonPublicMethods.GetType().GetProperty("Content");
						bindingMode = XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault(boundPropertyInfo) ? "TwoWay" : "OneWay";
					}
					System.Windows.DependencyProperty bindProperty = System.Windows.Controls.ContentControl.ContentProperty;
					System.Windows.Data.BindingExpression bindExpr = buttonNonPublicMethods.SetBinding(bindProperty, "Path=NonPublicMethodsText");
					if (bindExpr == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Binding failed for target control 'buttonNonPublicMethods' property 'Content'  with 'Path=NonPublicMethodsText'");
					}
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'buttonNonPublicMethods'! {0}", ex.Message);
				}
				if (buttonNonPublicMethods.DataContext != null) {
					buttonNonPublicMethods.SetCommand(buttonNonPublicMethods.DataContext, "ActionareaNonPublicMethods_Command", null);
				}
				else {
					buttonNonPublicMethods.SetDeferredCommand(this, "ActionareaNonPublicMethods_Command", null);
				}
				if (gridNonPublicMemberButtons is System.Windows.Controls.Grid) {
					gridNonPublicMemberButtons.SetChildConstraints(buttonNonPublicMethods, "", "4", "0", "", "");
				}
			}
		}
		if (gridNonPublicMemberButtons != null) {
			buttonNonPublicFields = new System.Windows.Controls.Button();
			if (buttonNonPublicFields != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridNonPublicMemberButtons, buttonNonPublicFields);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonNonPublicFields, "Name", "buttonNonPublicFields");
				try {
					string bindingMode = "";
					if (String.IsNullOrEmpty(bindingMode) || bindingMode == "Default") {
						System.Reflection.PropertyInfo boundPropertyInfo = buttonNonPublicFields.GetType().GetProperty("Content");
						bindingMode = XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault(boundPropertyInfo) ? "TwoWay" : "OneWay";
					}
					System.Windows.DependencyProperty bindProperty = System.Windows.Controls.ContentControl.ContentProperty;
					System.Windows.Data.BindingExpression bindExpr = buttonNonPublicFields.SetBinding(bindProperty, "Path=NonPublicFieldsText");
					if (bindExpr == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Binding failed for target control 'buttonNonPublicFields' property 'Content'  with 'Path=NonPublicFieldsText'");
					}
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'buttonNonPublicFields'! {0}", ex.Message);
				}
				if (buttonNonPublicFields.DataContext != null) {
					buttonNonPublicFields.SetCommand(buttonNonPublicFields.DataContext, "ActionareaNonPublicFields_Command", null);
				}
				else {
					buttonNonPublicFields.SetDeferredCommand(this, "ActionareaNonPublicFields_Command", null);
				}
				if (gridNonPublicMemberButtons is System.Windows.Controls.Grid) {
					gridNonPublicMemberButtons.SetChildConstraints(buttonNonPublicFields, "", "6", "0", "", "");
				}
			}
		}
		if (gridNonPublicMemberButtons != null) {
			buttonNonPublicEvents = new System.Windows.Controls.Button();
			if (buttonNonPublicEvents != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridNonPublicMemberButtons, buttonNonPublicEvents);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonNonPublicEvents, "Name", "buttonNonPublicEvents");
				try {
					string bindingMode = "";
					if (String.IsNullOrEmpty(bindingMode) || bindingMode == "Default") {
						System.Reflection.PropertyInfo boundPropertyInfo = buttonNonPublicEvents.GetType().GetProperty("Content");
						bindingMode = XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault(boundPropertyInfo) ? "TwoWay" : "OneWay";
					}
					System.Windows.DependencyProperty bindProperty = System.Windows.Controls.ContentControl.ContentProperty;
					System.Windows.Data.BindingExpression bindExpr = buttonNonPublicEvents.SetBinding(bindProperty, "Path=NonPublicEventsText");
					if (bindExpr == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Binding failed for target control 'buttonNonPublicEvents' property 'Content'  with 'Path=NonPublicEventsText'");
					}
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'buttonNonPublicEvents'! {0}", ex.Message);
				}
				if (buttonNonPublicEvents.DataContext != null) {
					buttonNonPublicEvents.SetCommand(buttonNonPublicEvents.DataContext, "ActionareaNonPublicEvents_Command", null);
				}
				else {
					buttonNonPublicEvents.SetDeferredCommand(this, "ActionareaNonPublicEvents_Command", null);
				}
				if (gridNonPublicMemberButtons is System.Windows.Controls.Grid) {
					gridNonPublicMemberButtons.SetChildConstraints(buttonNonPublicEvents, "", "8", "0", "", "");
				}
			}
		}
		if (gridNonPublicMemberButtons != null) {
			buttonObjectInheritedMember = new System.Windows.Controls.Button();
			if (buttonObjectInheritedMember != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridNonPublicMemberButtons, buttonObjectInheritedMember);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonObjectInheritedMember, "Name", "buttonObjectInheritedMember");
				try {
					string bindingMode = "";
					if (String.IsNullOrEmpty(bindingMode) || bindingMode == "Default") {
						System.Reflection.PropertyInfo boundPropertyInfo = buttonObjectInheritedMember.GetType().GetProperty("Content");
						bindingMode = XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault(boundPropertyInfo) ? "TwoWay" : "OneWay";
					}
					System.Windows.DependencyProperty bindProperty = System.Windows.Controls.ContentControl.ContentProperty;
					System.Windows.Data.BindingExpression bindExpr = buttonObjectInheritedMember.SetBinding(bindProperty, "Path=ObjectInheritedMemberText");
					if (bindExpr == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Binding failed for target control 'buttonObjectInheritedMember' property 'Content'  with 'Path=ObjectInheritedMemberText'");
					}
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'buttonObjectInheritedMember'! {0}", ex.Message);
				}
				if (buttonObjectInheritedMember.DataContext != null) {
					buttonObjectInheritedMember.SetCommand(buttonObjectInheritedMember.DataContext, "ActionareaObjectInheritedMember_Command", null);
				}
				else {
					buttonObjectInheritedMember.SetDeferredCommand(this, "ActionareaObjectInheritedMember_Command", null);
				}
				if (gridNonPublicMemberButtons is System.Windows.Controls.Grid) {
					gridNonPublicMemberButtons.SetChildConstraints(buttonObjectInheritedMember, "", "0", "2", "", "");
				}
			}
		}
		if (gridNonPublicMemberButtons != null) {
			buttonMemberDetailPages = new System.Windows.Controls.Button();
			if (buttonMemberDetailPages != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridNonPublicMemberButtons, buttonMemberDetailPages);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonMemberDetailPages, "Name", "buttonMemberDetailPages");
				try {
					string bindingMode = "";
					if (String.IsNullOrEmpty(bindingMode) || bindingMode == "Default") {
						System.Reflection.PropertyInfo boundPropertyInfo = buttonMemberDetailPages.GetType().GetProperty("Content");
						bindingMode = XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault(boundPropertyInfo) ? "TwoWay" : "OneWay";
					}
					System.Windows.DependencyProperty bindProperty = System.Windows.Controls.ContentControl.ContentProperty;
					System.Windows.Data.BindingExpression bindExpr = buttonMemberDetailPages.SetBinding(bindProperty, "Path=MemberDetailPagesText");
					if (bindExpr == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Binding failed for target control 'buttonMemberDetailPages' property 'Content'  with 'Path=MemberDetailPagesText'");
					}
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'buttonMemberDetailPages'! {0}", ex.Message);
				}
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonMemberDetailPages, "IsEnabled", "False");
				if (buttonMemberDetailPages.DataContext != null) {
					buttonMemberDetailPages.SetCommand(buttonMemberDetailPages.DataContext, "ActionareaMemberDetailPages_Command", null);
				}
				else {
					buttonMemberDetailPages.SetDeferredCommand(this, "ActionareaMemberDetailPages_Command", null);
				}
				if (gridNonPublicMemberButtons is System.Windows.Controls.Grid) {
					gridNonPublicMemberButtons.SetChildConstraints(buttonMemberDetailPages, "", "8", "2", "", "");
				}
			}
		}
		if (gridActionArea != null) {
			labelCompile = new System.Windows.Controls.Label();
			if (labelCompile != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridActionArea, labelCompile);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(labelCompile, "Name", "labelCompile");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(labelCompile, "Content", "Compile results:");
				if (gridActionArea is System.Windows.Controls.Grid) {
					gridActionArea.SetChildConstraints(labelCompile, "", "1", "11", "", "");
				}
			}
		}
		if (gridActionArea != null) {
			buttonCompile = new System.Windows.Controls.Button();
			if (buttonCompile != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridActionArea, buttonCompile);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonCompile, "Name", "buttonCompile");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonCompile, "Content", "Compile");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonCompile, "FontSize", "14");
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(buttonCompile, "FontWeight", "Bold");
				try {
					string bindingMode = "";
					if (String.IsNullOrEmpty(bindingMode) || bindingMode == "Default") {
						System.Reflection.PropertyInfo boundPropertyInfo = buttonCompile.GetType().GetProperty("IsEnabled");
						bindingMode = XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault(boundPropertyInfo) ? "TwoWay" : "OneWay";
					}
					System.Windows.DependencyProperty bindProperty = System.Windows.UIElement.IsEnabledProperty;
					System.Windows.Data.BindingExpression bindExpr = buttonCompile.SetBinding(bindProperty, "Path=EnableCompile");
					if (bindExpr == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Binding failed for target control 'buttonCompile' property 'IsEnabled'  with 'Path=EnableCompile'");
					}
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'buttonCompile'! {0}", ex.Message);
				}
				if (buttonCompile.DataContext != null) {
					buttonCompile.SetCommand(buttonCompile.DataContext, "ActionareaCompile_Command", null);
				}
				else {
					buttonCompile.SetDeferredCommand(this, "ActionareaCompile_Command", null);
				}
				if (gridActionArea is System.Windows.Controls.Grid) {
					gridActionArea.SetChildConstraints(buttonCompile, "", "3", "11", "", "");
				}
			}
		}
		if (gridActionArea != null) {
			textboxCompile = new System.Windows.Controls.TextBlock();
			if (textboxCompile != null) {
				System.Windows.FrameworkElementExtension.RegisterToParent(gridActionArea, textboxCompile);
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(textboxCompile, "Name", "textboxCompile");
				try {
					string bindingMode = "";
					if (String.IsNullOrEmpty(bindingMode) || bindingMode == "Default") {
						System.Reflection.PropertyInfo boundPropertyInfo = textboxCompile.GetType().GetProperty("Text");
						bindingMode = XrwXAML.Application.IsControlPropertyBindingTwoWayByDefault(boundPropertyInfo) ? "TwoWay" : "OneWay";
					}
					System.Windows.DependencyProperty bindProperty = System.Windows.Controls.TextBlock.TextProperty;
					System.Windows.Data.BindingExpression bindExpr = textboxCompile.SetBinding(bindProperty, "Path=Output");
					if (bindExpr == null) {
						X11.SimpleLog.LogLine(TraceEventType.Error, "Binding failed for target control 'textboxCompile' property 'Text'  with 'Path=Output'");
					}
				}
				catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'textboxCompile'! {0}", ex.Message);
				}
				System.Windows.FrameworkElementExtension.SetInstancePropertyToValue(textboxCompile, "Background", "#FFF6F6F6");
				if (gridActionArea is System.Windows.Controls.Grid) {
					gridActionArea.SetChildConstraints(textboxCompile, "", "1", "13", "3", "");
				}
			}
		}
		RoutedEventArgs loadedArgs = new System.Windows.RoutedEventArgs(System.Windows.FrameworkElement.LoadedEvent, this);
		RaiseEvent(loadedArgs);
		FrameworkElementExtension.InvokeArrangeAndRender(this);
	}
}
}
