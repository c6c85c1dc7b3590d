/*
 * Turns a compiled .NET assembly and its XML documentation file into a folder of linked HTML help
 * pages, driven from a window through bindable properties and RelayCommand actions. The
 * file-picker commands set and persist the DLL and XML paths, and the toggle commands only rewrite
 * label texts. The compile command does the work in order: it turns the labels into private flags,
 * fills the shared DocerTree by reflection, attaches summaries, remarks, examples, parameters and
 * returns from the XML <members> list, writes the icon files, and renders the welcome page, the
 * index tree and a page per namespace and type. The steps share state through the singleton tree,
 * the persisted path settings and the private flags. Progress goes to StatusText, while failures
 * inside reflection, the XML merge and the index and type pages are caught and appended to Output.
 */
using System;
using System.IO;
using System.Windows;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Input;
using System.Xml;
using Xrw.Utils; // RelayCommand

namespace XamlDocer
{
    /// <summary>
    /// This class is the main viewmodel of the MVVM design pattern
    /// </summary>
    public partial class MainWindowViewModel : INotifyPropertyChanged
    {
        #region notifyPropertyChanged
        /// <summary>
        /// Raised by OnPropertyChanged from every bindable setter. The setters raise it on each
        /// assignment, even when the value does not change, so the view refreshes even for a
        /// repeated status message.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region construction
        /// <summary>
        /// constructor of class
        /// </summary>
        public MainWindowViewModel()
        {
            // Creates the model first. It is exposed only through Model, and none of the
            // constructor steps below read it.
            _model = new MainModel();

            // MenuItem command initialization
            _menuitemFileExit_Command = new RelayCommand(MenuItem_FileExit_Action, MenuItem_FileExit_CanAction);

            // Each RelayCommand pairs an action with a can-execute method. All thirteen
            // can-execute methods in this class return true, so every menu item and button stays
            // usable whatever files are loaded.
            _menuitemQmarkHelp_Command = new RelayCommand(MenuitemQmarkHelp_Action, MenuitemQmarkHelp_CanAction);
            _menuitemQmarkAbout_Command = new RelayCommand(MenuitemQmarkAbout_Action, MenuitemQmarkAbout_CanAction);

            // TextBlock, TextBox, Label, Button command initialization
            _actionareaDllFile_Command = new RelayCommand(ActionareaDllFile_Action, ActionareaDllFile_CanAction);
            // The file pickers set DllFilePath and XmlFilePath. The compile command reads both and
            // performs the whole generation run.
            _actionareaXmlFile_Command = new RelayCommand(ActionareaXmlFile_Action, ActionareaXmlFile_CanAction);
            _actionareaCompile_Command = new RelayCommand(ActionareaCompile_Action, ActionareaCompile_CanAction);

            // These six toggle commands only swap 'show' and 'hide' inside their label texts.
            // Nothing else changes until the compile action turns those texts into the private
            // flags that reflection and the page writers read.
            _actionareaNonPublicTypes_Command = new RelayCommand(ActionareaNonPublicTypes_Action, ActionareaNonPublicTypes_CanAction);
            _actionareaNonPublicProperties_Command = new RelayCommand(ActionareaNonPublicProperties_Action, ActionareaNonPublicProperties_CanAction);
            _actionareaNonPublicMethods_Command = new RelayCommand(ActionareaNonPublicMethods_Action, ActionareaNonPublicMethods_CanAction);
            _actionareaNonPublicFields_Command = new RelayCommand(ActionareaNonPublicFields_Action, ActionareaNonPublicFields_CanAction);
            _actionareaNonPublicEvents_Command = new RelayCommand(ActionareaNonPublicEvents_Action, ActionareaNonPublicEvents_CanAction);
            _actionareaObjectInheritedMember_Command = new RelayCommand(ActionareaObjectInheritedMember_Action, ActionareaObjectInheritedMember_CanAction);
            _actionareaMemberDetailPages_Command = new RelayCommand(ActionareaMemberDetailPages_Action, ActionareaMemberDetailPages_CanAction);

            // Restores the last XML path from the settings store. The XmlFilePath setter writes
            // the settings back and raises notification, so this assignment saves the same value
            // again before the window is shown.
            XmlFilePath = SystemSettings.Instance["XmlFilePath"];
            // Compiling is marked possible at startup when the stored XML file still exists; the
            // stored DLL path is not checked for this.
            if(File.Exists(XmlFilePath))
            {
                EnableCompile = true;
            }
            // Restored after the XML check. The DllFilePath setter likewise writes the settings
            // again.
            DllFilePath = SystemSettings.Instance["DllFilePath"];
        }
        #endregion

        #region model
        /// <summary>
        /// Backing field for Model. The constructor fills it and the setter can replace it, but the
        /// setter raises no change notification, so bindings do not see a replacement.
        /// </summary>
        MainModel _model = null;

        public MainModel Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
            }
        }
        #endregion

        #region model_properties
        /// <summary>
        /// Backing field for DllFilePath. It stays empty until the constructor copies the stored
        /// setting into the property.
        /// </summary>
        string _dllFile = "";

        /// <summary>
        /// Path of the assembly to document. ActionareaCompile_Action derives the output folder
        /// from it, so the images, the members folder and _index.html are written beside the DLL.
        /// </summary>
        public string DllFilePath
        {
            get
            {
                return _dllFile;
            }
            set
            {
                _dllFile = value;
                // Every assignment stores the value in the shared settings and calls WriteSettings
                // at once. A chosen path therefore survives a restart even if no compile run
                // follows.
                SystemSettings.Instance["DllFilePath"] = _dllFile;
                SystemSettings.Instance.WriteSettings();
                OnPropertyChanged("DllFilePath");
            }
        }

        /// <summary>
        /// Backing field for XmlFilePath. It stays empty until the constructor restores the stored
        /// setting.
        /// </summary>
        string _xmlFile = "";

        /// <summary>
        /// Path of the documentation XML that is merged into the reflected tree. With an empty or
        /// nonexistent path a compile run still proceeds on reflection data alone, and the pages
        /// show '-' where summaries would be.
        /// </summary>
        public string XmlFilePath
        {
            get
            {
                return _xmlFile;
            }
            set
            {
                _xmlFile = value;
                // Persisted the same way as DllFilePath, on every assignment, including the one
                // made in the constructor.
                SystemSettings.Instance["XmlFilePath"] = _xmlFile;
                SystemSettings.Instance.WriteSettings();
                OnPropertyChanged("XmlFilePath");
            }
        }

        /// <summary>
        /// Backing field for EnableCompile. It stays false until the constructor or the DLL picker
        /// finds an existing file.
        /// </summary>
        bool _enableCompile = false;

        /// <summary>
        /// Bindable flag that the constructor and the DLL picker set according to whether the
        /// relevant file exists.
        /// </summary>
        public bool EnableCompile
        {
            get
            {
                return _enableCompile;
            }
            set
            {
                _enableCompile = value;
                OnPropertyChanged("EnableCompile");
            }
        }

        /// <summary>
        /// Backing field for the message log. The compile action resets it to empty before
        /// reflection starts.
        /// </summary>
        string _output = "";

        /// <summary>
        /// Message log for the view. Errors and 'Unable to find' lines are appended with a newline
        /// between entries, and each append raises notification, so the view shows the log growing
        /// during a run.
        /// </summary>
        public string Output
        {
            get
            {
                return _output;
            }
            set
            {
                // Every append assigns the whole string again, which raises one notification per
                // message.
                _output = value;
                OnPropertyChanged("Output");
            }
        }

        /// <summary>
        /// Backing field for the one-line progress text.
        /// </summary>
        string _statusText = "";

        /// <summary>
        /// Progress line that each phase overwrites: reading the assembly, reading the XML, writing
        /// each type. A run that stops early sets a 'Canceled' message here instead.
        /// </summary>
        public string StatusText
        {
            get
            {
                return _statusText;
            }
            set
            {
                _statusText = value;
                OnPropertyChanged("StatusText");
            }
        }

        /// <summary>
        /// Toggle label texts, whose wording is the state. The compile action sets each show flag
        /// by testing whether its label contains 'show'. The embedded line break splits each button
        /// caption over two lines.
        /// </summary>
        string _nonPublicTypesText = "hide non-public\ntypes";
        string _nonPublicEventsText = "hide non-public\nevents";
        string _nonPublicFieldsText = "hide non-public\nfields";
        string _nonPublicMethodsText = "hide non-public\nmethods";
        string _nonPublicPropertiesText = "hide non-public\nproperties";
        /// <summary>
        /// This is the only label that starts with 'show'. That matches the default true of
        /// _showObjectInheritedMember, so inherited members are collected until the user toggles
        /// it.
        /// </summary>
        string _objectInheritedMemberText = "show object\ninherited member";
        /// <summary>
        /// The compile action looks for 'create' in this text. The initial wording contains 'skip'
        /// instead, so the member-detail flag stays false and member names are written without
        /// links.
        /// </summary>
        string _memberDetailPagesText = "skip member\ndetails page";

        /// <summary>
        /// Each label property raises change notification on assignment, so the button caption
        /// updates right after a toggle command rewrites it. The six label properties below follow
        /// the same pattern.
        /// </summary>
        public string NonPublicPropertiesText
        {
            get
            {
                return _nonPublicPropertiesText;
            }
            set
            {
                _nonPublicPropertiesText = value;
                OnPropertyChanged("NonPublicPropertiesText");
            }
        }

        public string NonPublicMethodsText
        {
            get
            {
                return _nonPublicMethodsText;
            }
            set
            {
                _nonPublicMethodsText = value;
                OnPropertyChanged("NonPublicMethodsText");
            }
        }

        public string NonPublicFieldsText
        {
            get
            {
                return _nonPublicFieldsText;
            }
            set
            {
                _nonPublicFieldsText = value;
                OnPropertyChanged("NonPublicFieldsText");
            }
        }

        public string NonPublicEventsText
        {
            get
            {
                return _nonPublicEventsText;
            }
            set
            {
                _nonPublicEventsText = value;
                OnPropertyChanged("NonPublicEventsText");
            }
        }

        public string NonPublicTypesText
        {
            get
            {
                return _nonPublicTypesText;
            }
            set
            {
                _nonPublicTypesText = value;
                OnPropertyChanged("NonPublicTypesText");
            }
        }

        public string ObjectInheritedMemberText
        {
            get
            {
                return _objectInheritedMemberText;
            }
            set
            {
                _objectInheritedMemberText = value;
                OnPropertyChanged("ObjectInheritedMemberText");
            }
        }

        public string MemberDetailPagesText
        {
            get
            {
                return _memberDetailPagesText;
            }
            set
            {
                _memberDetailPagesText = value;
                OnPropertyChanged("MemberDetailPagesText");
            }
        }

        /// <summary>
        /// Flags read by ReadMembers and by the page writers. The compile action overwrites all
        /// seven from the label texts before any reading or writing, so these initial values matter
        /// only to code that runs before the first compile.
        /// </summary>
        bool _showNonPublicEvents = false;
        bool _showNonPublicTypes = false;
        bool _showNonPublicFields = false;
        bool _showNonPublicMethods = false;
        bool _showNonPublicProperties = false;
        /// <summary>
        /// true lets reflection collect members inherited from base types; false adds DeclaredOnly
        /// to every binding-flag scope in ReadMembers.
        /// </summary>
        bool _showObjectInheritedMember = true;
        /// <summary>
        /// When true, member names in the type tables become links to per-member pages named after
        /// the type and the member.
        /// </summary>
        bool _createMemberDetailPages = false;
        #endregion

        #region command_properties
        /// <summary>
        /// Command backing fields, each assigned once in the constructor. The properties below
        /// expose them to the view as ICommand, so the concrete RelayCommand type stays private.
        /// </summary>
        RelayCommand _menuitemFileExit_Command = null;
        RelayCommand _menuitemQmarkHelp_Command = null;
        RelayCommand _menuitemQmarkAbout_Command = null;
        RelayCommand _actionareaDllFile_Command = null;
        RelayCommand _actionareaXmlFile_Command = null;
        RelayCommand _actionareaCompile_Command = null;
        RelayCommand _actionareaNonPublicTypes_Command = null;
        RelayCommand _actionareaNonPublicProperties_Command = null;
        RelayCommand _actionareaNonPublicMethods_Command = null;
        RelayCommand _actionareaNonPublicFields_Command = null;
        RelayCommand _actionareaNonPublicEvents_Command = null;
        RelayCommand _actionareaObjectInheritedMember_Command = null;
        RelayCommand _actionareaMemberDetailPages_Command = null;

        public ICommand MenuitemFileExit_Command
        {
            get
            {
                return _menuitemFileExit_Command;
            }
        }

        public ICommand MenuitemQmarkHelp_Command
        {
            get
            {
                return _menuitemQmarkHelp_Command;
            }
        }

        public ICommand MenuitemQmarkAbout_Command
        {
            get
            {
                return _menuitemQmarkAbout_Command;
            }
        }

        public ICommand ActionareaDllFile_Command
        {
            get
            {
                return _actionareaDllFile_Command;
            }
        }

        public ICommand ActionareaXmlFile_Command
        {
            get
            {
                return _actionareaXmlFile_Command;
            }
        }

        public ICommand ActionareaCompile_Command
        {
            get
            {
                return _actionareaCompile_Command;
            }
        }

        public ICommand ActionareaNonPublicTypes_Command
        {
            get
            {
                return _actionareaNonPublicTypes_Command;
            }
        }

        public ICommand ActionareaNonPublicProperties_Command
        {
            get
            {
                return _actionareaNonPublicProperties_Command;
            }
        }

        public ICommand ActionareaNonPublicMethods_Command
        {
            get
            {
                return _actionareaNonPublicMethods_Command;
            }
        }

        public ICommand ActionareaNonPublicFields_Command
        {
            get
            {
                return _actionareaNonPublicFields_Command;
            }
        }

        public ICommand ActionareaNonPublicEvents_Command
        {
            get
            {
                return _actionareaNonPublicEvents_Command;
            }
        }

        public ICommand ActionareaObjectInheritedMember_Command
        {
            get
            {
                return _actionareaObjectInheritedMember_Command;
            }
        }

        public ICommand ActionareaMemberDetailPages_Command
        {
            get
            {
                return _actionareaMemberDetailPages_Command;
            }
        }
        #endregion

        #region commands
        /// <summary>
        /// This method is triggered when the File/Exit menu item is clicked
        /// </summary>
        /// <param name="o"></param>
        void MenuItem_FileExit_Action(object o)
        {
            // Closes the main window through XrwXAML.Application.Current, so the viewmodel needs
            // no reference to the window object.
            XrwXAML.Application.Current.MainWindow.Close();
        }

        bool MenuItem_FileExit_CanAction(object o)
        {
            return true;
        }

        void MenuitemQmarkHelp_Action(object o)
        {    
            // Shows a fixed help text in a modal information box; no viewmodel state changes.
            MessageBox.Show("This application creates HTML help for assemblies.\n\nThe application supports X11 32 Bit, X11 64 Bit and Microsoft Windows platforms.\nAll platforms use ***exactly the same*** XAML file for GUI definition and code behind.\nThe X11 trageted applications use XrwXAML Mono controls, the Window targeted application uses WPF .NET controls.", "Help", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        bool MenuitemQmarkHelp_CanAction(object o)
        {
            return true;
        }

        void MenuitemQmarkAbout_Action(object o)
        {
            // Shows a fixed about text in a modal information box; no viewmodel state changes.
            MessageBox.Show("This is XamlDocer version 0.30, an application that creates HTML help for assemblies.\n\nIt also demonstrates how to use the XrwXAML DockPanel, Menu, Label, Button and TextBlock including\nRelayCommand (ICommand implementation) to transfer user interaction within a XAML defined GUI.\nThis application is a complete MVVM sample since it also implements the ModelView to feed back results to the GUI.\n\nThe application supports X11 32 Bit, X11 64 Bit and Microsoft Windows platforms.\nAll platforms use ***exactly the same*** XAML file for GUI definition and code behind.\nThe X11 trageted applications use XrwXAML Mono controls, the Window targeted application uses WPF .NET controls.", "About", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        bool MenuitemQmarkAbout_CanAction(object o)
        {
            return true;
        }

        void ActionareaDllFile_Action(object o)
        {
            // Starts as null. ShowDialog returns a nullable bool, and only an explicit true below
            // counts as a confirmed choice, so cancel (false) and null both leave everything
            // unchanged.
            bool? selectResult = null;
            Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
            // Limits the picker to files ending in .dll.
            fileDialog.Filter = ".NET assembly DLL|*.dll";
            fileDialog.FilterIndex = 0;
            // Opens in the folder of the running application, taken from the executing assembly's
            // location, rather than in the folder of the previously chosen DLL.
            fileDialog.InitialDirectory = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName;
            // The dialog refuses names of files that do not exist.
            fileDialog.CheckFileExists = true;

            // Modal and owned by the main window; it returns when the user confirms or cancels.
            selectResult = fileDialog.ShowDialog(XrwXAML.Application.Current.MainWindow);
            if (selectResult == true)
            {
                // The path is assigned, and thereby persisted, before the existence check, so a
                // path that fails the check below is still stored.
                DllFilePath = fileDialog.FileName;
                // Checked again after the dialog. If the file is gone, the compile flag is cleared
                // instead.
                if(File.Exists(DllFilePath))
                {
                    EnableCompile = true;
                    // Looks for documentation with the same base name in the same folder, so
                    // Foo.dll leads to Foo.xml. If that file is absent, the previous XmlFilePath
                    // stays, and it may belong to another assembly.
                    string xmlFilePath = Path.ChangeExtension(DllFilePath, ".xml");
                    if(File.Exists(xmlFilePath))
                    {
                        XmlFilePath = xmlFilePath;
                    }
                }
                else
                {
                    EnableCompile = false;
                }
            }
        }

        bool ActionareaDllFile_CanAction(object o)
        {
            return true;
        }
 
        void ActionareaXmlFile_Action(object o)
        {
            bool? selectResult = null;
            // Same dialog setup as the DLL picker but filtered to .xml files. A confirmed choice
            // replaces XmlFilePath and persists it, and EnableCompile is left as it was.
            Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.Filter = ".NET assembly documentation XML|*.xml";
            fileDialog.FilterIndex = 0;
            fileDialog.InitialDirectory = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName;
            fileDialog.CheckFileExists = true;
            
            selectResult = fileDialog.ShowDialog(XrwXAML.Application.Current.MainWindow);
            if (selectResult == true)
            {
                XmlFilePath = fileDialog.FileName;
            }
        }
        
        /// <summary>
        /// Flips the label between 'show' and 'hide'. The 'show' test runs first, so the initial
        /// 'hide non-public properties' becomes 'show non-public properties' on one click and
        /// returns on the next. The compile action later reads whichever word is there.
        /// </summary>
        void ActionareaNonPublicProperties_Action(object o)
        {
            if(NonPublicPropertiesText.Contains("show"))
            {
                NonPublicPropertiesText = NonPublicPropertiesText.Replace("show", "hide");
            }
            else
            {
                NonPublicPropertiesText = NonPublicPropertiesText.Replace("hide", "show");
            }
        }

        bool ActionareaNonPublicProperties_CanAction(object o)
        {
            return true;
        }

        /// <summary>
        /// Same show/hide flip as the properties toggle, applied to the methods label.
        /// </summary>
        void ActionareaNonPublicMethods_Action(object o)
        {
            if(NonPublicMethodsText.Contains("show"))
            {
                NonPublicMethodsText = NonPublicMethodsText.Replace("show", "hide");
            }
            else
            {
                NonPublicMethodsText = NonPublicMethodsText.Replace("hide", "show");
            }
        }

        bool ActionareaNonPublicMethods_CanAction(object o)
        {
            return true;
        }

        /// <summary>
        /// Same show/hide flip, applied to the fields label.
        /// </summary>
        void ActionareaNonPublicFields_Action(object o)
        {
            if(NonPublicFieldsText.Contains("show"))
            {
                NonPublicFieldsText = NonPublicFieldsText.Replace("show", "hide");
            }
            else
            {
                NonPublicFieldsText = NonPublicFieldsText.Replace("hide", "show");
            }
        }

        bool ActionareaNonPublicFields_CanAction(object o)
        {
            return true;
        }

        /// <summary>
        /// Same show/hide flip, applied to the events label.
        /// </summary>
        void ActionareaNonPublicEvents_Action(object o)
        {
            if(NonPublicEventsText.Contains("show"))
            {
                NonPublicEventsText = NonPublicEventsText.Replace("show", "hide");
            }
            else
            {
                NonPublicEventsText = NonPublicEventsText.Replace("hide", "show");
            }
        }

        bool ActionareaNonPublicEvents_CanAction(object o)
        {
            return true;
        }

        /// <summary>
        /// Same flip for the types label. The index and the namespace pages consult the resulting
        /// flag when deciding whether to list a non-exported type.
        /// </summary>
        void ActionareaNonPublicTypes_Action(object o)
        {
            if(NonPublicTypesText.Contains("show"))
            {
                NonPublicTypesText = NonPublicTypesText.Replace("show", "hide");
            }
            else
            {
                NonPublicTypesText = NonPublicTypesText.Replace("hide", "show");
            }
        }

        bool ActionareaNonPublicTypes_CanAction(object o)
        {
            return true;
        }

        /// <summary>
        /// Same flip for inherited members. Because this label starts with 'show', the first click
        /// turns inherited members off for the next compile.
        /// </summary>
        void ActionareaObjectInheritedMember_Action(object o)
        {
            if(ObjectInheritedMemberText.Contains("show"))
            {
                ObjectInheritedMemberText = ObjectInheritedMemberText.Replace("show", "hide");
            }
            else
            {
                ObjectInheritedMemberText = ObjectInheritedMemberText.Replace("hide", "show");
            }
        }

        bool ActionareaObjectInheritedMember_CanAction(object o)
        {
            return true;
        }

        void ActionareaMemberDetailPages_Action(object o)
        {
        }

        bool ActionareaMemberDetailPages_CanAction(object o)
        {
            return true;
        }
        
        bool ActionareaXmlFile_CanAction(object o)
        {
            return true;
        }

        /// <summary>
        /// Performs one complete generation run. It derives the output folder, snapshots the labels
        /// into flags, loads the assembly, rebuilds the shared tree by reflection and merges the
        /// XML documentation. It then writes the icons, the welcome page, the index and all type
        /// and member pages. Each step relies on the previous one having filled the tree or the
        /// flags, so the order cannot be rearranged freely.
        /// </summary>
        void ActionareaCompile_Action(object o)
        {
            // The output folder is the DLL's directory including its trailing separator. With '/'
            // as separator, '/lib/Foo.dll' has its last separator at index 4, so the substring
            // below is '/lib/'.
            int idx = DllFilePath.LastIndexOf(Path.DirectorySeparatorChar);
            // A bare file name without any separator gives -1. The run then ends with a status
            // message before anything is cleared or written.
            if(idx < 0 || idx >= DllFilePath.Length)
            {
                StatusText = "Unable to determine output path. Canceled.";
                return;
            }

            // The separator is kept so that later code can append names such as images or
            // _index.html directly.
            string outputPath = DllFilePath.Substring(0, idx + 1);

            #region Checkboxes
            // Snapshot of the toggle labels into flags. This has to happen before ReadMembers,
            // because reflection already reads _showObjectInheritedMember and the page writers
            // read the other flags while writing.
            if(NonPublicPropertiesText.Contains("show"))
            {
                _showNonPublicProperties = true;
            }
            else
            {
                _showNonPublicProperties = false;
            }

            if(NonPublicMethodsText.Contains("show"))
            {
                _showNonPublicMethods = true;
            }
            else
            {
                _showNonPublicMethods = false;
            }

            if(NonPublicFieldsText.Contains("show"))
            {
                _showNonPublicFields = true;
            }
            else
            {
                _showNonPublicFields = false;
            }

            if(NonPublicEventsText.Contains("show"))
            {
                _showNonPublicEvents = true;
            }
            else
            {
                _showNonPublicEvents = false;
            }

            if(NonPublicTypesText.Contains("show"))
            {
                _showNonPublicTypes = true;
            }
            else
            {
                _showNonPublicTypes = false;
            }

            if(ObjectInheritedMemberText.Contains("show"))
            {
                _showObjectInheritedMember = true;
            }
            else
            {
                _showObjectInheritedMember = false;
            }

            // This flag tests for the word 'create' rather than 'show'.
            if(MemberDetailPagesText.Contains("create"))
            {
                _createMemberDetailPages = true;
            }
            else
            {
                _createMemberDetailPages = false;
            }
            #endregion

            Assembly assembly = null;
            try
            {
                // LoadFile loads from the exact path given. Any failure, such as a missing file or
                // a file that is not a .NET assembly, is caught and turned into null, so the run
                // ends with a status message instead of an exception.
                assembly = Assembly.LoadFile(DllFilePath);
            }
            catch (Exception)
            {
                assembly = null;
            }
            if(assembly == null)
            {
                StatusText = "Unable to load assembly '" + DllFilePath + "'. Canceled.";
                return;
            }
            // Output is emptied and the tree obtained from DocerTree.Instance is cleared, so this
            // run's nodes are not mixed with those of an earlier run.
            Output = "";
            DocerTree root = DocerTree.Instance;
            root.Clear();

            // Reflection goes first because the XML merge only attaches text to nodes that already
            // exist. XML entries with no reflected counterpart are reported in Output and are not
            // added.
            ReadMembers(assembly);

            // Read once so the existence test and the load use the same value.
            string xmlFilePath = XmlFilePath;
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities that the XML may
            // reference.
            doc.XmlResolver = null;
            // Without a usable path the document stays empty, and the null checks below turn that
            // into a run without XML data.
            if (!String.IsNullOrEmpty(xmlFilePath) && File.Exists(xmlFilePath))
            {
                doc.Load(xmlFilePath);
            }
            // XmlNodeList's indexer returns null for an index out of range, so an empty document
            // yields null here. Index 1 relies on the XML declaration sitting at index 0.
            XmlNode rootNode = doc.ChildNodes[1]; // ChildNodes[1] is expected to be the <doc> element
            XmlNode assemblyNode = null;
            XmlNode membersNode = null;
            if (rootNode != null)
            {
                // When several children share a name, the last one is kept.
                foreach (XmlNode n in rootNode.ChildNodes) // n could be <assembly> or a <members> elements
                {
                    if (n != null && n.Name == "assembly")
                    {
                        assemblyNode = n;
                    }
                    if (n != null && n.Name == "members")
                    {
                        membersNode = n;
                    }
                }
            }
            // Both elements are required; a file with <members> but no <assembly> is not merged.
            if (assemblyNode != null && membersNode != null)
            {
                ReadMembers(membersNode);
            }

            // Icons are written before the pages that refer to them as ./images and ../images.
            WriteImageFiles(outputPath);

            // Only the first root node after a by-name sort is documented. The null check also
            // protects WriteWelcomeFile, which dereferences its node without testing it.
            if (root.RootNodes.Count > 0 && root.RootNodes[0] != null)
            {
                root.RootNodes.Sort((DocerNode d1, DocerNode d2) => d1.Name.CompareTo(d2.Name));
                // The welcome step must come first. It empties the members folder, and the index
                // step then writes every namespace, type and member page into that folder.
                WriteWelcomeFile(outputPath, root.RootNodes[0]);
                WriteIndexFile(outputPath, root.RootNodes[0]);
            }
        }

        bool ActionareaCompile_CanAction(object o)
        {
            return true;
        }
        #endregion

        #region OnProperyChanged
        /// <summary>
        /// Raises PropertyChanged, with this viewmodel as sender, when at least one handler is
        /// attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Provide the CSS style block used by all generated HTML pages
        /// </summary>
        /// <returns>The style element as text.</returns>
        private string HtmlStyle()
        {
            // Stylesheet embedded in every generated page. calcC places the index panel at the
            // left (8px in, 280px wide) and calcD places the details panel from 300px. Each states
            // a plain height or width before its calc() value, so a browser that rejects calc()
            // keeps the earlier declaration. compact tightens the line height of the index lists,
            // and code sets the monospace style used for <c> spans and syntax blocks.
            return "    <style type=\"text/css\">\n" +
                "      .compact {line-height: 0.8em;}\n" +
                "      .gray {background: #C0C0C0;}\n" +
                "      .typemembertable {border: 1px solid #BBBBBB; border-collapse: collapse; width: 100%}\n" +
                "      .typememberrow {border-collapse: collapse;}\n" +
                "      .typememberrow_greay {border-collapse: collapse; background: #C0C0C0;}\n" +
                "      .typemembercell {border: 1px solid #BBBBBB; border-collapse: collapse;}\n" +
                "      .blankcell {border: 0;}\n" +
                "      .code {font-weight: bold; font-size: smaller; font-family: Consolas,Monaco,Lucida Console,Liberation Mono,DejaVu Sans Mono,Bitstream Vera Sans Mono,Courier New, monospace;}\n" +
                "      .calcC {position:absolute; left:8px; width:280px; height: 93%; height: calc(100vh - 7em);}\n" +
                "      .calcD {position:absolute; left:300px; width: 90%; height: 93%; height: calc(100vh - 7em); /* Firefox */ width: -moz-calc(75% - 100px); /* WebKit */ width: -webkit-calc(75% - 100px); /* Opera */ width: -o-calc(75% - 100px); /* Standard */ width: calc(100vw - 312px);}\n" +
                "    </style>";
        }

        /// <summary>
        /// Read all types and type members from the assembly directly
        /// </summary>
        /// <param name="assembly"></param>
        void ReadMembers(Assembly assembly)
        {
            // Fills the tree from reflection: one assembly node, one node per kept type, and
            // member nodes for fields, properties, constructors, methods and events. Every member
            // kind is queried in eight binding-flag scopes, public and non-public crossed with
            // instance and static, each once plain and once DeclaredOnly. If
            // FindOrCreateTypeMember hands back the existing node for a name already seen, that
            // member keeps the BindingFlags of the last scope that returned it.
            DocerTree root = DocerTree.Instance;
            
            // A null assembly leaves the tree untouched.
            if (assembly == null)
            {
                return;
            }

            // One try covers the whole type loop. An exception at any type therefore ends reading
            // for all later types, while the nodes added so far stay in the tree.
            try
            {
                // The assembly node is keyed by the manifest module's file name, such as Foo.dll.
                DocerNode assemblyNode = root.FindOrCreateAssemblyDocerNode(assembly.ManifestModule.Name);
                if (assemblyNode != null)
                {
                    // This stores the runtime type of the Assembly object itself, not a type
                    // declared in the assembly.
                    assemblyNode.DeterminedType = assembly.GetType();

                    StatusText = "Read assembly file '" + DllFilePath + "' for type details.";
    
                    // GetTypes returns nested and non-public types as well, so filtering by
                    // visibility is left to the page writers. If some type cannot be loaded,
                    // GetTypes throws and the catch below reports it.
                    foreach (Type type in assembly.GetTypes()) // get all types directly from assembly
                    {
                        // Types ending in NamespaceDoc carry namespace documentation. The XML
                        // reader attaches their text to the namespace node, so they get no type
                        // node of their own. The next test drops compiler-generated helper types
                        // by name.
                        if (type.FullName.EndsWith("NamespaceDoc")) continue;
                        // don't show these types
                        if (!type.FullName.Contains("PrivateImplementationDetails") &&
                            !type.FullName.Contains("$ArrayType$"))
                        {
                            // The display-friendly full name is the node's key, so XML 'T:'
                            // entries must convert to the same string to be found later.
                            string safeTypeName = DocerNode.ToDisplayFriendlyTypeName(type.FullName);
                            DocerNode typeNode = assemblyNode.FindOrCreateTypeDocerNode(safeTypeName);
                            if (typeNode != null)
                            {
                                // Kept for the page writers, which take visibility and the
                                // base-type chain from it.
                                typeNode.DeterminedType = type;

                                // Determine real root type (inheritance can only exists immediately below class type)
                                // (1) determine element type directly below root
                                typeNode.FullName = safeTypeName;
                                typeNode.Attributes = type.Attributes.ToString();
                                typeNode.BaseType = type.BaseType;
                                // RootType climbs from the direct base while the next base exists,
                                // stopping early at Enum or at a type for which IsStruct() reports
                                // true. For class C : B with B : object, and IsStruct() false for
                                // both, it moves to B, then to object, and stops because object
                                // has no base. For an enum it stays Enum, and for an interface
                                // both values are null.
                                typeNode.RootType = type.BaseType;
                                while (
                                    typeNode.RootType != null && 
                                    typeNode.RootType != typeof(Enum) &&
                                    typeNode.RootType.IsStruct() == false &&
                                    typeNode.RootType.BaseType != null)
                                {
                                    typeNode.RootType = typeNode.RootType.BaseType;
                                }
                                
                                // fill interfaces for type
                                string infstr = "";
                                // Collects short interface names joined by ', ', for example
                                // 'IDisposable, IComparable'. GetInterfaces also returns
                                // interfaces implemented by base types and interfaces inherited by
                                // other interfaces.
                                foreach (Type i in type.GetInterfaces())
                                {
                                    if (infstr == "")
                                    {
                                        infstr += i.Name;
                                    }
                                    else
                                    {
                                        infstr += ", " + i.Name;
                                    }

                                }
                                // The joined names go through the same display conversion as type
                                // names.
                                typeNode.Interfaces = DocerNode.ToDisplayFriendlyTypeName(infstr);

                                // Fill members
                                for (int protectionScope = 0; protectionScope < 8; protectionScope++)
                                {
                                    // Scopes 0 to 3 are public instance, public static, non-public
                                    // instance and non-public static; scopes 4 to 7 repeat them
                                    // with DeclaredOnly. No scope sets FlattenHierarchy, so static
                                    // members of base classes are never returned.
                                    BindingFlags protectionFlags = BindingFlags.Default;
                                    if (protectionScope == 0) // only public non-static
                                        protectionFlags = BindingFlags.Instance | BindingFlags.Public;
                                    if (protectionScope == 1) // only public static
                                        protectionFlags = BindingFlags.Static | BindingFlags.Public;
                                    if (protectionScope == 2) // only non-public non-static
                                        protectionFlags = BindingFlags.Instance | BindingFlags.NonPublic;
                                    if (protectionScope == 3) // only non-public static
                                        protectionFlags = BindingFlags.Static | BindingFlags.NonPublic;
                                    if (protectionScope == 4) // only public non-static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public;
                                    if (protectionScope == 5) // only public static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public;
                                    if (protectionScope == 6) // only non-public non-static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic;
                                    if (protectionScope == 7) // only non-public static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.NonPublic;

                                    // With the inherited-member toggle off, every scope becomes
                                    // declared-only, so scopes 0 to 3 return the same sets as
                                    // scopes 4 to 7.
                                    if (!_showObjectInheritedMember)
                                    {
                                        protectionFlags |= BindingFlags.DeclaredOnly;
                                    }
                                    
                                    FieldInfo[] fields = type.GetFields(protectionFlags);
                                    foreach (FieldInfo fieldInfo in fields)
                                    {
                                        // Any 'System.' text is removed from a field name before
                                        // it becomes the member key.
                                        TypeMemberDocerNode fm = typeNode.FindOrCreateTypeMember(
                                            fieldInfo.Name.Replace("System.", ""), TypeMemberDocerNodeType.Field);
                                        // Written on each pass that returns the member, so the
                                        // last matching scope decides the stored flags.
                                        fm.BindingFlags = protectionFlags;
                                        fm.Attributes = fieldInfo.Attributes.ToString();
                                        fm.DataType = fieldInfo.FieldType.ToString();
                                        // The declaring type feeds the 'Inherited from' note on
                                        // the type page. A by-reference '&' in its name becomes '
                                        // ByRef'.
                                        fm.DeclaringType = DocerNode.ToDisplayFriendlyTypeName(
                                            fieldInfo.DeclaringType.ToString()).Replace("&", " ByRef");
                                    } // foreach (FieldInfo fieldInfo in fields)
                                } // for (int protectionScope = 0; protectionScope < 8; protectionScope++)
                                // Sorted with string.CompareTo, a culture-aware comparison; the
                                // tables list members in this order.
                                typeNode.FieldMember.Sort((TypeMemberDocerNode d1, TypeMemberDocerNode d2) => d1.Name.CompareTo(d2.Name));

                                // Fill members
                                for (int protectionScope = 0; protectionScope < 8; protectionScope++)
                                {
                                    BindingFlags protectionFlags = BindingFlags.Default;
                                    if (protectionScope == 0) // only public non-static
                                        protectionFlags = BindingFlags.Instance | BindingFlags.Public;
                                    if (protectionScope == 1) // only public static
                                        protectionFlags = BindingFlags.Static | BindingFlags.Public;
                                    if (protectionScope == 2) // only non-public non-static
                                        protectionFlags = BindingFlags.Instance | BindingFlags.NonPublic;
                                    if (protectionScope == 3) // only non-public static
                                        protectionFlags = BindingFlags.Static | BindingFlags.NonPublic;
                                    if (protectionScope == 4) // only public non-static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public;
                                    if (protectionScope == 5) // only public static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public;
                                    if (protectionScope == 6) // only non-public non-static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic;
                                    if (protectionScope == 7) // only non-public static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.NonPublic;

                                    if (!_showObjectInheritedMember)
                                    {
                                        protectionFlags |= BindingFlags.DeclaredOnly;
                                    }
                                    // The same eight scopes apply to properties. Explicitly
                                    // implemented interface properties carry qualified names, so
                                    // System.Collections.IEnumerator.Current is stored as
                                    // Collections.IEnumerator.Current.
                                    PropertyInfo[] properties = type.GetProperties(protectionFlags);
                                    foreach (PropertyInfo propertyInfo in properties)
                                    {
                                        TypeMemberDocerNode pm = typeNode.FindOrCreateTypeMember(
                                            propertyInfo.Name.Replace("System.", ""), TypeMemberDocerNodeType.Property);
                                        pm.BindingFlags = protectionFlags;
                                        pm.Attributes = propertyInfo.Attributes.ToString();
                                        // The property type keeps its full name; only the member
                                        // name has 'System.' removed.
                                        pm.DataType = propertyInfo.PropertyType.ToString();
                                        pm.DeclaringType = DocerNode.ToDisplayFriendlyTypeName(
                                            propertyInfo.DeclaringType.ToString()).Replace("&", " ByRef");
                                    } // foreach (PropertyInfo propertyInfo in properties)
                                } // for (int protectionScope = 0; protectionScope < 8; protectionScope++)
                                typeNode.PropertyMember.Sort((TypeMemberDocerNode d1, TypeMemberDocerNode d2) => d1.Name.CompareTo(d2.Name));

                                for (int protectionScope = 0; protectionScope < 8; protectionScope++)
                                {
                                    BindingFlags protectionFlags = BindingFlags.Default;
                                    if (protectionScope == 0) // only public non-static
                                        protectionFlags = BindingFlags.Instance | BindingFlags.Public;
                                    if (protectionScope == 1) // only public static
                                        protectionFlags = BindingFlags.Static | BindingFlags.Public;
                                    if (protectionScope == 2) // only non-public non-static
                                        protectionFlags = BindingFlags.Instance | BindingFlags.NonPublic;
                                    if (protectionScope == 3) // only non-public static
                                        protectionFlags = BindingFlags.Static | BindingFlags.NonPublic;
                                    if (protectionScope == 4) // only public non-static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public;
                                    if (protectionScope == 5) // only public static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public;
                                    if (protectionScope == 6) // only non-public non-static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic;
                                    if (protectionScope == 7) // only non-public static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.NonPublic;

                                    if (!_showObjectInheritedMember)
                                    {
                                        protectionFlags |= BindingFlags.DeclaredOnly;
                                    }

                                    // Constructors are stored as method nodes. With Static and
                                    // NonPublic set, GetConstructors also returns a static
                                    // constructor.
                                    ConstructorInfo[] constructors = type.GetConstructors(protectionFlags);
                                    foreach (ConstructorInfo constructorInfo in constructors)
                                    {
                                        // ToString gives text such as 'Void .ctor(System.Int32)'.
                                        // 'System.' is removed, and everything up to the first
                                        // space (the return type) is cut, leaving '.ctor(Int32)'.
                                        // The parameters are then unqualified, and '.ctor' is
                                        // renamed '#ctor', the spelling XML documentation IDs use
                                        // for constructors.
                                        string detailedName = constructorInfo.ToString().Replace("System.", "");
                                        int idx = detailedName.IndexOf(' ');
                                        // Text without a space after its first character is kept
                                        // whole.
                                        detailedName = idx > 0 ? detailedName.Substring(idx + 1) : detailedName;
                                        detailedName = TypeMemberDocerNode.UnqualifyParameters(detailedName, true); 
                                        detailedName = TypeMemberDocerNode.ToDisplayFriendlyName(detailedName.Replace(".ctor", "#ctor"), true);
                                        TypeMemberDocerNode cm = typeNode.FindOrCreateTypeMember(
                                            detailedName, TypeMemberDocerNodeType.Method);
                                        cm.BindingFlags = protectionFlags;
                                        cm.Attributes = constructorInfo.Attributes.ToString();
                                        // Nested-type '+' separators become '.' before the display
                                        // conversion, matching the dotted form used in XML IDs.
                                        cm.DeclaringType = DocerNode.ToDisplayFriendlyTypeName(
                                            constructorInfo.DeclaringType.ToString().Replace("+", "."));
                                    } // foreach (ConstructorInfo constructorInfo in constructors)
                                } // for (int protectionScope = 0; protectionScope < 8; protectionScope++)
                                // Sorted now and again after the methods are added, so
                                // constructors and methods end up in one alphabetical list.
                                typeNode.MethodMember.Sort((TypeMemberDocerNode d1, TypeMemberDocerNode d2) => d1.Name.CompareTo(d2.Name));

                                for (int protectionScope = 0; protectionScope < 8; protectionScope++)
                                {
                                    BindingFlags protectionFlags = BindingFlags.Default;
                                    if (protectionScope == 0) // only public non-static
                                        protectionFlags = BindingFlags.Instance | BindingFlags.Public;
                                    if (protectionScope == 1) // only public static
                                        protectionFlags = BindingFlags.Static | BindingFlags.Public;
                                    if (protectionScope == 2) // only non-public non-static
                                        protectionFlags = BindingFlags.Instance | BindingFlags.NonPublic;
                                    if (protectionScope == 3) // only non-public static
                                        protectionFlags = BindingFlags.Static | BindingFlags.NonPublic;
                                    if (protectionScope == 4) // only public non-static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public;
                                    if (protectionScope == 5) // only public static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public;
                                    if (protectionScope == 6) // only non-public non-static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic;
                                    if (protectionScope == 7) // only non-public static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.NonPublic;
                                    
                                    if (!_showObjectInheritedMember)
                                    {
                                        protectionFlags |= BindingFlags.DeclaredOnly;
                                    }
                                    
                                    // GetMethods also returns property accessors, which the get_
                                    // and set_ prefix test below drops.
                                    MethodInfo[] methodInfos = type.GetMethods(protectionFlags);
                                    foreach (MethodInfo methodInfo in methodInfos)
                                    {
                                        if (methodInfo.Name.StartsWith("get_") ||
                                            methodInfo.Name.StartsWith("set_"))
                                        {
                                            // skip these method since they are implementation of get/set properties
                                            continue;
                                        }
                                        // Same derivation as for constructors. 'Int32
                                        // Parse(System.String)' loses 'System.' and its return
                                        // type to become 'Parse(String)', and a by-reference
                                        // parameter written 'Int32&' ends as 'Int32 ByRef' after
                                        // the last Replace.
                                        string detailedName = methodInfo.ToString().Replace("System.", "");
                                        int idx = detailedName.IndexOf(' ');
                                        detailedName = idx > 0 ? detailedName.Substring(idx + 1) : detailedName;
                                        detailedName = TypeMemberDocerNode.UnqualifyParameters(detailedName, true);
                                        detailedName = TypeMemberDocerNode.ToDisplayFriendlyName(detailedName, true).Replace("&", " ByRef");
                                        TypeMemberDocerNode mm = typeNode.FindOrCreateTypeMember(
                                            detailedName, TypeMemberDocerNodeType.Method);
                                        mm.BindingFlags = protectionFlags;
                                        mm.Attributes = methodInfo.Attributes.ToString();
                                        // The return type keeps its full name, since 'System.' is
                                        // removed only from the member name.
                                        mm.DataType = methodInfo.ReturnType.ToString();
                                        mm.DeclaringType = DocerNode.ToDisplayFriendlyTypeName(
                                            methodInfo.DeclaringType.ToString().Replace("+", "."));
                                    } // foreach (MethodInfo methodInfo in methodInfos)
                                } // for (int protectionScope = 0; protectionScope < 8; protectionScope++)
                                // Sorted again so the methods just added join the constructors in
                                // name order.
                                typeNode.MethodMember.Sort((TypeMemberDocerNode d1, TypeMemberDocerNode d2) => d1.Name.CompareTo(d2.Name));

                                for (int protectionScope = 0; protectionScope < 8; protectionScope++)
                                {
                                    BindingFlags protectionFlags = BindingFlags.Default;
                                    if (protectionScope == 0) // only public non-static
                                        protectionFlags = BindingFlags.Instance | BindingFlags.Public;
                                    if (protectionScope == 1) // only public static
                                        protectionFlags = BindingFlags.Static | BindingFlags.Public;
                                    if (protectionScope == 2) // only non-public non-static
                                        protectionFlags = BindingFlags.Instance | BindingFlags.NonPublic;
                                    if (protectionScope == 3) // only non-public static
                                        protectionFlags = BindingFlags.Static | BindingFlags.NonPublic;
                                    if (protectionScope == 4) // only public non-static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public;
                                    if (protectionScope == 5) // only public static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public;
                                    if (protectionScope == 6) // only non-public non-static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic;
                                    if (protectionScope == 7) // only non-public static declared only
                                        protectionFlags = BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.NonPublic;

                                    if (!_showObjectInheritedMember)
                                    {
                                        protectionFlags |= BindingFlags.DeclaredOnly;
                                    }

                                    // Events are keyed by name alone; the handler delegate type is
                                    // stored as the data type.
                                    EventInfo[] events = type.GetEvents(protectionFlags);
                                    foreach (EventInfo eventInfo in events)
                                    {
                                        string detailedName = eventInfo.Name.Replace("System.", "");
                                        detailedName = TypeMemberDocerNode.ToDisplayFriendlyName(detailedName, true).Replace("&", " ByRef");

                                        TypeMemberDocerNode em = typeNode.FindOrCreateTypeMember(
                                            detailedName, TypeMemberDocerNodeType.Event);
                                        em.BindingFlags = protectionFlags;
                                        em.Attributes = eventInfo.Attributes.ToString();
                                        em.DataType = eventInfo.EventHandlerType.ToString();
                                        em.DeclaringType = DocerNode.ToDisplayFriendlyTypeName(
                                            eventInfo.DeclaringType.ToString().Replace("+", "."));
                                    } // foreach (EventInfo eventInfo in events)
                                } // for (int protectionScope = 0; protectionScope < 8; protectionScope++)
                                typeNode.EventMember.Sort((TypeMemberDocerNode d1, TypeMemberDocerNode d2) => d1.Name.CompareTo(d2.Name));
                            }
                        }
                    } // foreach( Type type in assembly.GetTypes())
                }
            }
            catch (Exception e)
            {
                // The error and its stack trace are appended after earlier messages and also
                // echoed to the console.
                if (!String.IsNullOrEmpty(Output))
                {
                    Output = Output + "\nERROR " + e.Message + "\n" + e.StackTrace;
                }
                else
                {
                    Output = "ERROR " + e.Message + "\n" + e.StackTrace;
                }
                // The console copy appears whether or not any view shows Output.
                Console.WriteLine(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Read all types, type members, and their embedded XML details from the XML file
        /// </summary>
        /// <param name="membersNode"></param>
        void ReadMembers(XmlNode membersNode)
        {
            // Merges the XML documentation into the nodes created by reflection. The prefix of
            // each member's 'name' attribute selects the target: T: type or namespace, F: field,
            // P: property, M: method, E: event; anything else is logged as unknown. Child elements
            // are copied as InnerXml, so markup such as <see> and <c> survives for FormatText. One
            // try covers the loop, so an exception at one entry ends the merge for all later ones.
            DocerTree root = DocerTree.Instance;
            XmlNode childNode = null;

            try
            {
                // The progress line names the XML file being merged.
                StatusText = "Read XML file '" + XmlFilePath + "' for type details.";
                for (int iChildNode = 0; iChildNode < membersNode.ChildNodes.Count; iChildNode++)
                {
                    childNode = membersNode.ChildNodes[iChildNode];
                    // Comments, whitespace and other non-element nodes have null Attributes, and
                    // elements without attributes have a count of 0; both are skipped.
                    if (childNode != null && childNode.Attributes != null &&
                        childNode.Attributes.Count > 0)
                    {
                        // read node's 'name' attribute
                        string name = childNode.AttributeValue("name");
                        if (!String.IsNullOrEmpty(name))
                        {
                            // 'T:Ns.Widget' becomes 'Ns.Widget' before the display conversion,
                            // which must produce the same key that reflection used.
                            if (name.StartsWith("T:"))
                            {
                                string n1 = DocerNode.ToDisplayFriendlyTypeName(name.Replace("T:", ""));
                                // 'T:Ns.Sub.NamespaceDoc' documents namespace Ns.Sub. Removing
                                // '.NamespaceDoc' gives the namespace node that receives the text.
                                if (n1.EndsWith("NamespaceDoc"))
                                {
                                    DocerNode typeNode = root.FindDocerNode(n1.Replace(".NamespaceDoc", ""), DocerNodeType.Namespace);
                                    if (typeNode != null)
                                    {
                                        // For each child element, code and summary overwrite
                                        // earlier values, while examples and remarks accumulate in
                                        // document order.
                                        foreach (XmlNode n in childNode)
                                        {
                                            if (n.Name == "code")
                                            {
                                                typeNode.Code = n.InnerXml;
                                            }
                                            if (n.Name == "example")
                                            {
                                                typeNode.Examples.Add(n.InnerXml);
                                            }
                                            if (n.Name == "summary")
                                            {
                                                typeNode.Summary = n.InnerXml;
                                            }
                                            if (n.Name == "remarks")
                                            {
                                                typeNode.Remarks.Add(n.InnerXml);
                                            }
                                        } // foreach (XmlNode n in childNode)
                                    } // if (typeNode != null)
                                } // if (n1.EndsWith("NamespaceDoc"))
                                else
                                {
                                    DocerNode typeNode = root.FindDocerNode(n1, DocerNodeType.Type);
                                    if (typeNode != null)
                                    {
                                        // Same element handling as for namespace documentation.
                                        foreach (XmlNode n in childNode)
                                        {
                                            if (n.Name == "code")
                                            {
                                                typeNode.Code = n.InnerXml;
                                            }
                                            if (n.Name == "example")
                                            {
                                                typeNode.Examples.Add(n.InnerXml);
                                            }
                                            if (n.Name == "summary")
                                            {
                                                typeNode.Summary = n.InnerXml;
                                            }
                                            if (n.Name == "remarks")
                                            {
                                                typeNode.Remarks.Add(n.InnerXml);
                                            }
                                        } // foreach (XmlNode n in childNode)
                                    } // if (typeNode != null)
                                    else
                                    {
                                        // A type documented in the XML but without a reflected
                                        // node, such as one dropped by the helper-type filter, is
                                        // only reported.
                                        if (!String.IsNullOrEmpty(Output))
                                        {
                                            Output = Output + "\nUnable to find type '" + n1 + "'.";
                                        }
                                        else
                                        {
                                            Output = "Unable to find type '" + n1 + "'.";
                                        }
                                        Console.WriteLine("Unable to find type '" + n1 + "'.");
                                        root.FindDocerNode(n1, DocerNodeType.Type);
                                    }
                                } // if (n1.EndsWith("NamespaceDoc")) else
                            } // if (name.StartsWith("T:"))
                            else if (name.StartsWith("F:"))
                            {
                                // Field IDs are matched by their full dotted name without the
                                // prefix and without any 'System.', so 'F:Ns.Widget.Count'
                                // searches for 'Ns.Widget.Count'.
                                string n = name.Replace("F:", "").Replace("System.", "");
                                TypeMemberDocerNode tmn = root.FindTypeMemberDocerNode(n, TypeMemberDocerNodeType.Field);
                                if (tmn != null)
                                {
                                    // Fields take code, example, remarks and summary; other
                                    // elements, such as <value>, are ignored.
                                    foreach (XmlNode c in childNode)
                                    {
                                        if (c.Name == "code")
                                        {
                                            tmn.Code = c.InnerXml;
                                        }
                                        if (c.Name == "example")
                                        {
                                            tmn.Examples.Add(c.InnerXml);
                                        }
                                        if (c.Name == "remarks")
                                        {
                                            tmn.Remarks.Add(c.InnerXml);
                                        }
                                        if (c.Name == "summary")
                                        {
                                            tmn.Summary = c.InnerXml;
                                        }
                                    } // foreach (XmlNode c in childNode)
                                } // if (tmn != null)
                                else
                                {
                                    if (!String.IsNullOrEmpty(Output))
                                    {
                                        Output = Output + "\nUnable to find field '" + n + "'.";
                                    }
                                    else
                                    {
                                        Output = "Unable to find field '" + n + "'.";
                                    }
                                    Console.WriteLine("Unable to find field '" + n + "'.");
                                    root.FindTypeMemberDocerNode(n, TypeMemberDocerNodeType.Field);
                                } // if (tmn != null) else
                            } // if (name.StartsWith("F:"))
                            else if (name.StartsWith("P:"))
                            {
                                string n = name.Replace("P:", "").Replace("System.", "");
                                // Properties are looked up the same way as fields.
                                TypeMemberDocerNode tmn = root.FindTypeMemberDocerNode(n, TypeMemberDocerNodeType.Property);
                                if (tmn != null)
                                {
                                    foreach (XmlNode c in childNode)
                                    {
                                        if (c.Name == "code")
                                        {
                                            tmn.Code = c.InnerXml;
                                        }
                                        if (c.Name == "example")
                                        {
                                            tmn.Examples.Add(c.InnerXml);
                                        }
                                        // Properties also take <exception> entries and a <value>,
                                        // where a later <value> replaces an earlier one.
                                        if (c.Name == "exception")
                                        {
                                            tmn.Exceptions.Add(c.InnerXml);
                                        }
                                        if (c.Name == "remarks")
                                        {
                                            tmn.Remarks.Add(c.InnerXml);
                                        }
                                        if (c.Name == "summary")
                                        {
                                            tmn.Summary = c.InnerXml;
                                        }
                                        if (c.Name == "value")
                                        {
                                            tmn.Value = c.InnerXml;
                                        }
                                    } // foreach (XmlNode c in childNode)
                                } // if (tmn != null)
                                else
                                {
                                    if (!String.IsNullOrEmpty(Output))
                                    {
                                        Output = Output + "\nUnable to find property '" + n + "'.";
                                    }
                                    else
                                    {
                                        Output = "Unable to find property '" + n + "'.";
                                    }
                                    Console.WriteLine("Unable to find property '" + n + "'.");
                                    root.FindTypeMemberDocerNode(n, TypeMemberDocerNodeType.Property);
                                } // if (tmn != null) else
                            } // if (name.StartsWith("P:"))
                            else if (name.StartsWith("M:"))
                            {
                                // Method IDs carry qualified parameter lists.
                                // 'M:Ns.Widget.Resize(System.Int32)' becomes
                                // 'Ns.Widget.Resize(Int32)' and then passes through the same
                                // unqualifying and display conversion as the reflected names, so
                                // both sides produce matching text.
                                string n1 = name.Replace("M:", "").Replace("System.", "");
                                n1 = TypeMemberDocerNode.UnqualifyParameters(n1, true);
                                n1 = TypeMemberDocerNode.ToDisplayFriendlyName(n1, true);
                                TypeMemberDocerNode tmn = root.FindTypeMemberDocerNode(n1, TypeMemberDocerNodeType.Method);
                                if (tmn != null)
                                {
                                    foreach (XmlNode c in childNode)
                                    {
                                        if (c.Name == "code")
                                        {
                                            tmn.Code = c.InnerXml;
                                        }
                                        if (c.Name == "example")
                                        {
                                            tmn.Examples.Add(c.InnerXml);
                                        }
                                        if (c.Name == "exception")
                                        {
                                            tmn.Exceptions.Add(c.InnerXml);
                                        }
                                        if (c.Name == "param")
                                        {
                                            // The parameter's name is the value of its first
                                            // attribute, normally the name attribute; a <param>
                                            // without attributes gets an empty name. Parameters
                                            // accumulate in document order.
                                            tmn.Parameters.Add(new StringAssociation((c.Attributes.Count > 0 && c.Attributes[0] != null ? c.Attributes[0].Value : ""), c.InnerXml));
                                        }
                                        if (c.Name == "remarks")
                                        {
                                            tmn.Remarks.Add(c.InnerXml);
                                        }
                                        if (c.Name == "returns")
                                        {
                                            // Only methods take <returns>, and a later one
                                            // replaces an earlier one.
                                            tmn.Returns = c.InnerXml;
                                        }
                                        if (c.Name == "summary")
                                        {
                                            tmn.Summary = c.InnerXml;
                                        }
                                    } // foreach (XmlNode c in childNode)
                                } // if (tmn != null)
                                else
                                {
                                    if (!String.IsNullOrEmpty(Output))
                                    {
                                        Output = Output + "\nUnable to find method '" + n1 + "'.";
                                    }
                                    else
                                    {
                                        Output = "Unable to find method '" + n1 + "'.";
                                    }
                                    Console.WriteLine("Unable to find method '" + n1 + "'.");
                                    root.FindTypeMemberDocerNode(n1, TypeMemberDocerNodeType.Method);
                                } // if (tmn != null) else
                            } // if (name.StartsWith("M:"))
                            else if (name.StartsWith("E:"))
                            {
                                string n = name.Replace("E:", "").Replace("System.", "");
                                // Events are looked up by dotted name, like fields and properties.
                                TypeMemberDocerNode tmn = root.FindTypeMemberDocerNode(n, TypeMemberDocerNodeType.Event);
                                if (tmn != null)
                                {
                                    foreach (XmlNode c in childNode)
                                    {
                                        if (c.Name == "code")
                                        {
                                            tmn.Code = c.InnerXml;
                                        }
                                        if (c.Name == "example")
                                        {
                                            tmn.Examples.Add(c.InnerXml);
                                        }
                                        if (c.Name == "exception")
                                        {
                                            tmn.Exceptions.Add(c.InnerXml);
                                        }
                                        if (c.Name == "param")
                                        {
                                            // Events accept <param> entries too, stored the same
                                            // way as for methods.
                                            tmn.Parameters.Add(new StringAssociation((c.Attributes.Count > 0 && c.Attributes[0] != null ? c.Attributes[0].Value : ""), c.InnerXml));
                                        }
                                        if (c.Name == "remarks")
                                        {
                                            tmn.Remarks.Add(c.InnerXml);
                                        }
                                        if (c.Name == "summary")
                                        {
                                            tmn.Summary = c.InnerXml;
                                        }
                                    } // foreach (XmlNode c in childNode)
                                } // if (tmn != null)
                                else
                                {
                                    if (!String.IsNullOrEmpty(Output))
                                    {
                                        Output = Output + "\nUnable to find event '" + n + "'.";
                                    }
                                    else
                                    {
                                        Output = "Unable to find event '" + n + "'.";
                                    }
                                    Console.WriteLine("Unable to find event '" + n + "'.");
                                    root.FindTypeMemberDocerNode(n, TypeMemberDocerNodeType.Event);
                                } // if (tmn != null) else
                            } // if (name.StartsWith("E:"))
                            else
                            {
                                // Covers other ID prefixes, such as 'N:' for namespaces, which
                                // this reader does not map to nodes.
                                if (!String.IsNullOrEmpty(Output))
                                {
                                    Output = Output + "\nUnknown element type: " + name;
                                }
                                else
                                {
                                    Output = "Unknown element type: " + name;
                                }
                                Console.WriteLine("Unknown element type: " + name);
                            }
                        } // if(!string.IsNullOrEmpty(name))
                    } // if (childNode != null)
                } // for (int iChildNode = 0; iChildNode < membersNode.ChildNodes.Count; iChildNode++)
            }
            catch (Exception e)
            {
                if (!String.IsNullOrEmpty(Output))
                {
                    Output = Output + "\nERROR " + e.Message + "\n" + e.StackTrace;
                }
                else
                {
                    Output = "ERROR " + e.Message + "\n" + e.StackTrace;
                }
                Console.WriteLine("ERROR " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Returns the inner text of the first child of &lt;assembly&gt;, which in a
        /// compiler-generated documentation file is the &lt;name&gt; element. A null node, or one
        /// without children, gives an empty string.
        /// </summary>
        string GetAssemblyName(XmlNode assemblyNode)
        {
            if (assemblyNode != null && 
                assemblyNode.ChildNodes != null && 
                assemblyNode.ChildNodes.Count > 0)
            {
                return assemblyNode.ChildNodes[0].InnerText;
            }
            return "";
        }

        public void WriteImageFiles(string outputFolderPath)
        {
            // Icons go to an images subfolder of the output folder, created when absent. The index
            // refers to it as ./images, and pages in the members folder refer to it as ../images.
            DirectoryInfo outputImageFolderPath = new DirectoryInfo(outputFolderPath + "images" + Path.DirectorySeparatorChar);
            if (!outputImageFolderPath.Exists)
            {
                outputImageFolderPath.Create();
            }

            // Each literal holds one GIF icon as hexadecimal text, which StringToByteArray turns
            // into bytes when the file is written below.
            string abstractGIFHexLiteral = "47494638396110001000B300000073D63994DE5A7BA56363636384AD6394DE7B7B7B7B9CBDFFFFDEFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF21F904010000FF002C000000001000100000044030C949AB9566DC9B773501A079D2110A64020A80489A0601A09B51A0B27B999AD1D29F003037A21C0A83E4C0370B0225440A688090B68A868C52A2DCA6BE9E08003B";
            string classGIFHexLiteral = "47494638396110001000B3FF00000000FF00FF00FFFF009999C0C0C0FFFF0099990099000099999900000000000000000000000000000000000000000021F90401000004002C0000000010001000000443904802A6BD12948AAF2E5B377D856170630696A717709A0920340D04C701B71242E13A0B8AE0A30445C41432B9B41429CD1A4030144D0783AA4780D56200D9A6521201003B";
            string constantGIFHexLiteral = "47494638396110001000A2FF00000000FFFFFFC0C0C0CCCCCC99999900000000000000000021F90401000002002C000000001000100040032E28BADC4C61C429812338672780FF1F277290644ED643ADE9E8BEF0489C74ABCCD167DA023EE8B9866FF58B193909003B";
            string delegateGIFHexLiteral = "47494638396110001000A2FF00000000FFFFFFFF00FF990099C0C0C0CCCCCC99999900000021F90401000004002C000000001000100000034D48BAD0BE5099422B88CBC47231D110071964699A9711146BCB026DCACEB1008B2AFD0A3C2C4FA45583674BB96A80620A58207106B641E3739C01A452590018E434705517E0457098CF0F8F3A01003B";
            string enumGIFHexLiteral = "47494638396110001000A2FF00000000C0C0C0FFFF00CCCCCC99999900000000000000000021F90401000001002C000000001000100040033418BADC4A62C409A6042E40C905DE96978D6403765F78956CEB12704C8CC4055403A6C9B077471F1BEE46D4D57CC35191E82A2500003B";
            string enumitemGIFHexLiteral = "47494638396110001000B3FF00000000FFFFFFFF00FF9900990000FF00009900FFFF009999C0C0C0FFFF00999900FF0000990000CCCCCC99999900000021F90401000008002C000000001000100000044C10C949ABBD98BACD1D7649138E9EE588401A961528BE4927736AB305789E03F0ED1082C0A1104C19118E0000C108181007654BA83004068B8254136878BBDF2557A7134F1CC6F431C36E5B22003B";
            string eventGIFHexLiteral = "4749463839610A000C00B3000067553C96782DA38F5CD0C093E78484F0B580E7CE5AF5D68EDEDED2E7E4D8EBE7DEF7EFDBEFE7E7FFF7E7F7F7F7FFFFFF21F9040100000F002C000000000A000C00000439F0BD36CE19430C696C2904E03C8BB11C20A0701E11ACA4090A88F4745EBA0A02201CA184ED5171D56CC580D09600068EC8827228490860D408003B";
            string errorGIFHexLiteral = "4749463839611000100091FF00FFFFFFC0C0C0FF0000CCCCCC21F90401000001002C000000001000100000022E8C8FA9CB3102C568B18A5501A8E9455D4D87057263B69906994688055F8707959078D6AD9CC4BC42933486C44501003B";
            string exceptionGIFHexLiteral = "47494638396110001000A2FF00000000FFFFFFC0C0C0CCCCCC99999900000000000000000021F90401000002002C000000001000100040033428BADC3B240A1280B595C04978FC04E00857698DA812411D7505B0E8B86F95DE78AE53706FCFBE9EACC10B0E1945DF51C7142400003B";
            string extensionmethodGIFHexLiteral = "4749463839610F001000B3000021448E7C2C7E3D69C86296F9964498B75CB7C96FC9DDB7E6EF9CEFFF9CFFF4C0F4F7D6F7EFDEEFF7DEF7F7E7F7FFFFFF21F9040100000F002C000000000F001000000452F0496698BC789A53335E8692209DF76C494A5A1E6120E9489885F1CA016DBF04910B83C1E55033047A3913A3760C2C1E8060661908B04C93C0E1121562B903C1170A880ACE5806E07CBE7AD4EDF143CD8A00003B";
            string fieldGIFHexLiteral = "47494638396110001000A2FF0000000000FFFF009999C0C0C099999900000000000000000021F90401000003002C000000001000100000032B38BADCFEB09128C3A4830461A9E61C007D5B00880F410204EA681ADB8E81A9BAA98D8F27B6ECBEA0109300003B";
            string forewardGIFHexLiteral = "47494638396113001000B30D00CCCCFF3366CC6699FF5B84D6A3C2FF9999FF33669999CCFF99CCCC999999A3C2E0CCFFFF003399FFFFFF00000000000021F9040100000D002C000000001300100000043AB0C949ABBD38EBCD7901DDB40402C82904599419500CA9400A6CD2D8127004C4E0073C93E56038501801046661104A0C4A8CC219AA5AAFD84904003B";
            string globalGIFHexLiteral = "47494638396110001000A2FF00000000FFFFFFFF00FF99009900FFFF009999C0C0C000000021F90401000006002C000000001000100000033968BADCAEE03D40A25C94D46BB22E96E311451962DA678A29690627A482B01077250D08FC0D809DC18067136184C41B03805436984E23479200003B";
            string importGIFHexLiteral = "4749463839610A000A00B30000000000848484FFFF80FF808080FF8000FF8080FFFF0080FFFF80C0FF80FFFF0000FFFF0080FF0000FF4000FFFFFFFFFF21F904010000FF002C000000000A000A0000041CF0C949AB0D6166BD5F001C200202E80542AA82D8489A98669E9A6547003B";
            string infoGIFHexLiteral = "4749463839610A000A00B30900FF0400FF5D5AC6C3C6D6D3D6FFCF008486848C8E8C000000FFFFCEFFFFFF00000000000000000000000000000000000021F90401000009002C000000000A000A00000428D0C839440006E97D08DE5A772419478CE4569C439222C35120855B16436883FA0BA287A030E88A00003B";
            string intrinsicGIFHexLiteral = "47494638396110001000A2FF00000000FFFFFF00009900FFFFC0C0C099999900000000000021F90401000004002C000000001000100000033B48BADCFE4DC849A9AA78AA12BAFF5DB17D43597A22C115EC00BC031BA485699FE1E60231EBAF3A130835FAC97CB3D110445B3237C6280B42AD3A12003B";
            string interfaceGIFHexLiteral = "47494638396110001000A2FF00000000FFFFFFC0C0C0CCCCCC99999900000000000000000021F90401000002002C000000001000100000033028BADCFE30CA09070164C80146E09A40104D169C96F861E375BE803870408D792829D4A102AEBD87E546291A8FC84902003B";
            string macroGIFHexLiteral = "47494638396110001000A2FF00000000FFFFFF0000FF00009900FFFFC0C0C000000000000021F90401000005002C000000001000100000032658BADCFE0EC84925BCAB4ECC97185F088ECC4004678A0603F30D702C779056D1B54DE17CDF24003B";
            string mapGIFHexLiteral = "4749463839611000100080FF00000000C0C0C021F90401000001002C00000000100010000002148C8FA9CBED0F199820DA40E97DB9EE0F86A25300003B";
            string mapitemGIFHexLiteral = "47494638396110001000B3FF00000000FFFFFFFF00FF9900990000FF00009900FFFF009999C0C0C0999900FF0000990000CCCCCC99999900000000000021F90401000008002C000000001000100000044010C949ABBD386BC0BBFE55270260D59C68DA784813BC304C526E4308C151E0F3E4928B80017108F424AE43C21018280A465380419D568FAD9816BB1A894A9808003B";
            string methodGIFHexLiteral = "47494638396110000B00B300007C2C7E9B479CC56BC9D27BD29CA7ADD3B3C8EF98EFF7AAF7D6D6ADEBE7ADF7F7ADECD6ECF7D6F7F7DEF7F7E7F7FFFFFF21F9040100000F002C0000000010000B00000443F0C949DB70344F6BAEA6CB701C1D362908413C83411AE5F704026C078F9220E91A0C35580020A3010D81A144D77B2C7E03C090287B0AA480854CF20464B793C5F71101003B";
            string modulGIFHexLiteral = "47494638396110001000A2FF00000000FF00FF00FFFFC0C0C0FFFF0000000000000000000021F90401000003002C000000001000100000033938BADCBE003E482208F1816A6F6EC066611F244218A85803BBB64ED90A59C89621EDA5EFAAB798940D425B856680622F46534E8CB2A7F49900003B";
            string namespaceGIFHexLiteral = "47494638396110001000800000000000FFFFFF21F90401000001002C00000000100010000002228C8FA9CB01701E9388266B7084955F9F81E1A23962697EE4298EDDE4A1CD4CD74701003B";
            string operatorGIFHexLiteral = "4749463839611000100080FF00000000C0C0C021F90401000001002C00000000100010000002238C8F89A01DBCDC8B12CE07728E567AA58562F795CE78406463AD6978A146FBA9265200003B";
            string parameterGIFHexLiteral = "4749463839610A000A00B30000000000848484FFFF80FF808080FF8000FF8080FFFF0080FFFF80C0FF80FFFF0000FFFF0080FF0000FF4000FFFFFFFFFF21F9040100000F002C000000000A000A00000419F0C9496500750281F3DB5D067A1FF7895CE06D6A0504302945003B";
            string propertyGIFHexLiteral = "47494638396110001000B30000362E2B40803270624CD2AD378E9E84CBC088A6BFEBD0D1D5FFEF6BFDE989D3E6FFE6EFF3EFF7FFF3FBFFF7FFFFFFFFFF21F9040100000F002C0000000010001000000466F0C9496B2DE514C289D004752402629A83C0514B399CC8301081611B048900A84C1B0A454E5028016429414D58F4140780A8407978B4168F8300AA92D0AA974F4B64612CCE02B2ED71B329D213F0C4615EBCD50676FB1E9F3BE8767C5E538485531688881100003B";
            string protectedmethodGIFHexLiteral = "47494638396111001000B30F00A754A8F09FF1EDE5ABEAD2EBCFB478F5EAF3EDE5D3A5AFADF5C630823183A481308E6D21F8D868DDBC5ACF88CFFFFFFF21F9040100000F002C0000000011001000000464F0C949DF70A56A7903DED435045E4609C271140EE97E20D0BA0120A1A9FAC8800B24A09D63E8F8011F06829230B000648928302960301402CE53DA24A0160D84623230361F5E46233C2627CE4802822136042586C6D57E97E8C57D7E0D0B7C7D05847D11003B";
            string returnGIFHexLiteral = "4749463839610A000A00B30000000000848484E7E784FFFF8080FF8080FFFF0080FFFF80C0FF80FFFF8080FF0000FFFF0080FF0000FF4000FFFFFFFFFF21F9040100000F002C000000000A000A00000418F0C949EB04C03E2072E51E058A5B5705E3695A411B6A5404003B";
            string sealedGIFHexLiteral = "47494638396110001000B30000107BBD1484CE2184CE2B8ECE3994CE52A5D662A9D66FB1DA7BBDDE8CBDE78CC6E7A0CEEFB5D6EFDEEFF7EFF7FFFFFFFF21F904010000FF002C000000001000100000045FF049B9C44261CD3D85F70537155F19841C01220829285CB312C4A112CD1678084D1F82018AE2B11106358F663310D47E2A1887E1191C6C20D143B1FB1096DA04A030081CB41316E27A463358EC0398B33E3818B5B668BDA9A111227A0F1100003B";
            string staticGIFHexLiteral = "47494638396110001000B300000000001008001010003129004A4A00736300424242777777948400ADADADCECECED6C600EFEFEFF7E700FFFF00FFFFFF21F9040100000F002C0000000010001000000449F0C949ABBD386305442904005C89E09CA87001A7200ACB68B10EC04880B19ECD906725940321BB304488132231B3490E0547E33073F8440BEBAD32102A8B140360F0F15135E8F42402003B";
            string structGIFHexLiteral = "47494638396110001000B3FF00000000FFFFFFFF00FF99009900FFFF009999C0C0C0FFFF0099990000000000000000000000000000000000000000000021F90401000006002C0000000010001000000447D0C86900BD171C8BF3095B3769E08170187998C8997E6BEB7AA50C08E818B7B780A7B6C1C0F7CB9C080021312701109EC921B3F224140AC9A9F379B54C9B56AC8802108FC9E308003B";
            string templateGIFHexLiteral = "4749463839611000100080FF00000000C0C0C021F90401000001002C00000000100010000002238C8FA9CBED6F809C9281784356B96A8E78D1B161C9559AE717A65B29B2DC04D5F65D00003B";
            string typedefGIFHexLiteral = "47494638396110001000A2FF00000000FFFFFFC0C0C0CCCCCC99999900000000000000000021F90401000002002C000000001000100000033028BADCFE303A422B8924687D611E60D03D59009CE8D97CC0B601ABD6BAE64ACD2EFCE02FC4CB3E5A6D9742498E484102003B";
            string unionGIFHexLiteral = "47494638396110001000A2FF0000000000FFFF009999C0C0C0FFFF0099990099999900000021F90401000003002C000000001000100000033138BADCFE3042201920B45E82E52645910D23C981E20204E5150246BC06AC952A732008AD4AEB3C0FB034095670C7642501003B";

            // File.WriteAllBytes replaces existing files, so every run rewrites the full icon set.
            // No exception handling wraps these writes, so an I/O error leaves both this method
            // and the compile action.
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "abstract.gif", StringToByteArray(abstractGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "class.gif", StringToByteArray(classGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "constant.gif", StringToByteArray(constantGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "delegate.gif", StringToByteArray(delegateGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "enum.gif", StringToByteArray(enumGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "enumitem.gif", StringToByteArray(enumitemGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "event.gif", StringToByteArray(eventGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "error.gif", StringToByteArray(errorGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "exception.gif", StringToByteArray(exceptionGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "extensionmethod.gif", StringToByteArray(extensionmethodGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "field.gif", StringToByteArray(fieldGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "foreward.gif", StringToByteArray(forewardGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "global.gif", StringToByteArray(globalGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "import.gif", StringToByteArray(importGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "info.gif", StringToByteArray(infoGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "intrinsic.gif", StringToByteArray(intrinsicGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "interface.gif", StringToByteArray(interfaceGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "macro.gif", StringToByteArray(macroGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "map.gif", StringToByteArray(mapGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "mapitem.gif", StringToByteArray(mapitemGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "modul.gif", StringToByteArray(modulGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "method.gif", StringToByteArray(methodGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "namespace.gif", StringToByteArray(namespaceGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "operator.gif", StringToByteArray(operatorGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "parameter.gif", StringToByteArray(parameterGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "property.gif", StringToByteArray(propertyGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "protectedmethod.gif", StringToByteArray(protectedmethodGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "sealed.gif", StringToByteArray(sealedGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "return.gif", StringToByteArray(returnGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "static.gif", StringToByteArray(staticGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "struct.gif", StringToByteArray(structGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "template.gif", StringToByteArray(templateGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "typedef.gif", StringToByteArray(typedefGIFHexLiteral));
            File.WriteAllBytes(outputFolderPath + "images" + Path.DirectorySeparatorChar + "union.gif", StringToByteArray(unionGIFHexLiteral));
        }

        /// <summary>
        /// Colours keywords blue with &lt;font&gt; tags by plain string replacement, without
        /// tokenizing. A keyword matches only between delimiters: spaces, &amp;nbsp; entities, a
        /// tag's closing '&gt;' before it, or '(' after it for typeof, nameof, return, for, do and
        /// if. In ' return null;' only return is coloured, because null is followed by ';' and not
        /// by a space.
        /// </summary>
        public string FormatCode(string code)
        {
            // Null and empty input return unchanged.
            if (code == null || String.IsNullOrEmpty(code))
            {
                return code;
            }

            // First pass: keywords surrounded by ordinary spaces, plus the forms with '(' directly
            // after the keyword.
            code = code.Replace(" public ", " <font color=\"blue\">public</font> ").Replace(" private ", " <font color=\"blue\">private</font> ");
            code = code.Replace(" protected ", " <font color=\"blue\">protected</font> ").Replace(" internal ", " <font color=\"blue\">internal</font> ");
            code = code.Replace(" class ", " <font color=\"blue\">class</font> ").Replace(" enum ", " <font color=\"blue\">enum</font> ");
            code = code.Replace(" abstract ", " <font color=\"blue\">abstract</font> ").Replace(" sealed ", " <font color=\"blue\">sealed</font> ");
            code = code.Replace(" typeof ", " <font color=\"blue\">typeof</font> ").Replace(" nameof ", " <font color=\"blue\">nameof</font> ");
            code = code.Replace(" typeof(", " <font color=\"blue\">typeof</font>(").Replace(" nameof(", " <font color=\"blue\">nameof</font>(");
            code = code.Replace(" true ", " <font color=\"blue\">true</font> ").Replace(" false ", " <font color=\"blue\">false</font> ");
            code = code.Replace(" return ", " <font color=\"blue\">return</font> ").Replace(" null ", " <font color=\"blue\">null</font> ");
            code = code.Replace(" return(", " <font color=\"blue\">return</font>(").Replace(" void ", " <font color=\"blue\">void</font> ");
            code = code.Replace(" for ", " <font color=\"blue\">for</font> ").Replace(" do ", " <font color=\"blue\">do</font> ");
            code = code.Replace(" for(", " <font color=\"blue\">for</font>(").Replace(" do(", " <font color=\"blue\">do</font>(");
            code = code.Replace(" if ", " <font color=\"blue\">if</font> ").Replace(" else ", " <font color=\"blue\">else</font> ");
            code = code.Replace(" if(", " <font color=\"blue\">if</font>(").Replace(" elseif ", " <font color=\"blue\">elseif</font> ");
            code = code.Replace(" endfor ", " <font color=\"blue\">endfor</font>(").Replace(" endfor", " <font color=\"blue\">endfor</font>");

            // Code coming from ExtractCode carries &nbsp; for indents, so the same keywords are
            // matched again with &nbsp; delimiters.
            code = code.Replace("&nbsp;public&nbsp;", "&nbsp;<font color=\"blue\">public</font>&nbsp;").Replace("&nbsp;private&nbsp;", "&nbsp;<font color=\"blue\">private</font>&nbsp;");
            code = code.Replace("&nbsp;protected&nbsp;", "&nbsp;<font color=\"blue\">protected</font>&nbsp;").Replace("&nbsp;internal&nbsp;", "&nbsp;<font color=\"blue\">internal</font>&nbsp;");
            code = code.Replace("&nbsp;class&nbsp;", "&nbsp;<font color=\"blue\">class</font>&nbsp;").Replace("&nbsp;enum&nbsp;", "&nbsp;<font color=\"blue\">enum</font>&nbsp;");
            code = code.Replace("&nbsp;abstract&nbsp;", "&nbsp;<font color=\"blue\">abstract</font>&nbsp;").Replace("&nbsp;sealed&nbsp; ", "&nbsp;<font color=\"blue\">sealed</font>&nbsp;");
            code = code.Replace("&nbsp;typeof&nbsp;", "&nbsp;<font color=\"blue\">typeof</font>&nbsp;").Replace("&nbsp;nameof&nbsp;", "&nbsp;<font color=\"blue\">nameof</font>&nbsp;");
            code = code.Replace("&nbsp;typeof(", "&nbsp;<font color=\"blue\">typeof</font>(").Replace("&nbsp;nameof(", "&nbsp;<font color=\"blue\">nameof</font>(");
            code = code.Replace("&nbsp;true&nbsp;", "&nbsp;<font color=\"blue\">true</font>&nbsp;").Replace("&nbsp;false&nbsp;", "&nbsp;<font color=\"blue\">false</font>&nbsp;");
            code = code.Replace("&nbsp;return&nbsp;", "&nbsp;<font color=\"blue\">return</font>&nbsp;").Replace("&nbsp;null&nbsp;", "&nbsp;<font color=\"blue\">null</font>&nbsp;");
            code = code.Replace("&nbsp;return(", "&nbsp;<font color=\"blue\">return</font>(").Replace("&nbsp;void&nbsp;", "&nbsp;<font color=\"blue\">void</font>&nbsp;");
            code = code.Replace("&nbsp;for&nbsp;", "&nbsp;<font color=\"blue\">for</font>&nbsp;").Replace("&nbsp;do&nbsp;", "&nbsp;<font color=\"blue\">do</font>&nbsp;");
            code = code.Replace("&nbsp;for(", "&nbsp;<font color=\"blue\">for</font>(").Replace("&nbsp;do(", "&nbsp;<font color=\"blue\">do</font>(");
            code = code.Replace("&nbsp;if&nbsp;", "&nbsp;<font color=\"blue\">if</font>&nbsp;").Replace("&nbsp;else&nbsp;", "&nbsp;<font color=\"blue\">else</font>&nbsp;");
            code = code.Replace("&nbsp;if(", "&nbsp;<font color=\"blue\">if</font>(").Replace("&nbsp;elseif&nbsp;", "&nbsp;<font color=\"blue\">elseif</font>&nbsp;");
            code = code.Replace("&nbsp;endfor&nbsp;", "&nbsp;<font color=\"blue\">endfor</font>&nbsp;").Replace("&nbsp;endfor", "&nbsp;<font color=\"blue\">endfor</font>");

            // Third pass: keywords right after a tag end, such as the <br/> that begins a line
            // coming from ExtractCode. Tags inserted by the earlier passes end in '>' followed by
            // the keyword and '</font>', never by the keyword and '&nbsp;' or '(', so nothing gets
            // wrapped twice.
            code = code.Replace(">public&nbsp;", "><font color=\"blue\">public</font>&nbsp;").Replace(">private&nbsp;", "><font color=\"blue\">private</font>&nbsp;");
            code = code.Replace(">protected&nbsp;", "><font color=\"blue\">protected</font>&nbsp;").Replace(">internal&nbsp;", "><font color=\"blue\">internal</font>&nbsp;");
            code = code.Replace(">class&nbsp;", "><font color=\"blue\">class</font>&nbsp;").Replace(">enum&nbsp;", "><font color=\"blue\">enum</font>&nbsp;");
            code = code.Replace(">abstract&nbsp;", "><font color=\"blue\">abstract</font>&nbsp;").Replace(">sealed&nbsp; ", "><font color=\"blue\">sealed</font>&nbsp;");
            code = code.Replace(">typeof&nbsp;", "><font color=\"blue\">typeof</font>&nbsp;").Replace(">nameof&nbsp;", "><font color=\"blue\">nameof</font>&nbsp;");
            code = code.Replace(">typeof(", "><font color=\"blue\">typeof</font>(").Replace(">nameof(", "><font color=\"blue\">nameof</font>(");
            code = code.Replace(">true&nbsp;", "><font color=\"blue\">true</font>&nbsp;").Replace(">false&nbsp;", "><font color=\"blue\">false</font>&nbsp;");
            code = code.Replace(">return&nbsp;", "><font color=\"blue\">return</font>&nbsp;").Replace(">null&nbsp;", "><font color=\"blue\">null</font>&nbsp;");
            code = code.Replace(">return(", "><font color=\"blue\">return</font>(").Replace(">void&nbsp;", "><font color=\"blue\">void</font>&nbsp;");
            code = code.Replace(">for&nbsp;", "><font color=\"blue\">for</font>&nbsp;").Replace(">do&nbsp;", "><font color=\"blue\">do</font>&nbsp;");
            code = code.Replace(">for(", "><font color=\"blue\">for</font>(").Replace(">do(", "><font color=\"blue\">do</font>(");
            code = code.Replace(">if&nbsp;", "><font color=\"blue\">if</font>&nbsp;").Replace(">else&nbsp;", "><font color=\"blue\">else</font>&nbsp;");
            code = code.Replace(">if(", "><font color=\"blue\">if</font>(").Replace(">elseif&nbsp;", "><font color=\"blue\">elseif</font>&nbsp;");
            code = code.Replace(">endfor&nbsp", "><font color=\"blue\">endfor</font>&nbsp").Replace(">endfor", "><font color=\"blue\">endfor</font>");

            return code;
        }

        /// <summary>
        /// Turns XML documentation markup into HTML. &lt;c&gt; becomes a code span, and each
        /// &lt;see cref="..." /&gt; becomes a link or a code span; only the self-closing form with
        /// a space before '/&gt;' is recognised. A cref naming a known type or member becomes an
        /// anchor to ./&lt;name&gt;.html, while an unknown one such as 'T:Ns.Gone' becomes a code
        /// span showing 'Ns.Gone'.
        /// </summary>
        public string FormatText(string text)
        {
            // Null and empty texts return unchanged, so callers can pass absent summaries
            // directly.
            if (String.IsNullOrEmpty(text))
            {
                return text;
            }

            // Every <c> pair becomes a span with the code class from HtmlStyle.
            text = text.Replace("<c>", "<span class=\"code\">").Replace("</c>", "</span>");

            int idx = text.IndexOf("<see cref=\"");
            // The closing marker is searched from ten characters after the opening one. The start
            // is clamped to the last index, so a match near the end never makes IndexOf throw.
            int idx2 = text.IndexOf("\" />", Math.Min(text.Length - 1, idx + 10));
            // Runs while an opening marker precedes a closing one. Every branch removes the
            // opening marker from its replacement, so each iteration consumes one statement and
            // the next search finds the following one.
            while(idx >= 0 && idx2 > 0 && idx < idx2 && idx2 + 4 <= text.Length)
            {
                string seeStatement = text.Substring(idx, idx2 + 4 - idx);
                string reformatedStatement = "";
                // The cref, without 'T:' or '!:' prefixes, is tried as a type first; it is tried
                // as a member only if no type matches.
                DocerNode node = DocerTree.Instance.FindDocerNode(
                    seeStatement.Replace("<see cref=\"", "").Replace("\" />", "").Replace("T:", "").Replace("!:", ""), 
                    DocerNodeType.Type);
                TypeMemberDocerNode member = null;
                if (node == null)
                {
                    // Field is the default when no member prefix is found; the prefix tests use
                    // Contains on the whole statement.
                    TypeMemberDocerNodeType memberType = TypeMemberDocerNodeType.Field;
                    if(seeStatement.Contains("F:"))
                    {
                        memberType = TypeMemberDocerNodeType.Field;
                    }
                    else if (seeStatement.Contains("P:"))
                    {
                        memberType = TypeMemberDocerNodeType.Property;
                    }
                    else if (seeStatement.Contains("M:"))
                    {
                        memberType = TypeMemberDocerNodeType.Method;
                    }
                    else if (seeStatement.Contains("E:"))
                    {
                        memberType = TypeMemberDocerNodeType.Event;
                    }
                    // All four member prefixes are removed whichever one matched, so
                    // 'M:Ns.Widget.Resize(Int32)' searches for 'Ns.Widget.Resize(Int32)'.
                    member = DocerTree.Instance.FindTypeMemberDocerNode(
                        seeStatement.Replace("<see cref=\"", "").Replace("\" />", "").Replace("F:", "").Replace("P:", "").Replace("M:", "").Replace("E:", ""), 
                        memberType);
                }
                if (node != null)
                {
                    // The display-friendly form of the statement is computed first, and then its
                    // markers become anchor tags.
                    reformatedStatement = TypeMemberDocerNode.CalculateDisplayFriendlyName(
                        seeStatement, "Constructor", false);
                    // The href takes the cref as written. The prefix stripping after the branches
                    // also cleans the href, so 'T:Ns.Widget' links to ./Ns.Widget.html.
                    reformatedStatement = reformatedStatement.Replace("<see cref=\"", "<a href=\"./" + 
                        seeStatement.Replace("<see cref=\"", "").Replace("\" />", "") + ".html\">").Replace("\" />", "</a>");
                }
                else if (member != null)
                {
                    reformatedStatement = TypeMemberDocerNode.CalculateDisplayFriendlyName(
                        seeStatement, "Constructor", false);
                    // Members get the same href pattern as types.
                    reformatedStatement = reformatedStatement.Replace("<see cref=\"", "<a href=\"./" + 
                        seeStatement.Replace("<see cref=\"", "").Replace("\" />", "") + ".html\">").Replace("\" />", "</a>");
                }
                else
                {
                    // Unresolved references are shown as code-styled text.
                    reformatedStatement = seeStatement.Replace("<see cref=\"", "<span class=\"code\">").Replace("\" />", "</span>");
                }
                // Strips every documentation-ID prefix from the rewritten statement, href
                // included.
                reformatedStatement = reformatedStatement.Replace("N:", "").Replace("T:", "").Replace("!:", "").Replace("F:", "").Replace("P:", "").Replace("M:", "").Replace("E:", "");
                // Replaces all copies of this statement at once, so repeated references are
                // handled in one iteration.
                text = text.Replace(seeStatement, reformatedStatement);

                // The next search restarts from the beginning of the rewritten text.
                idx = text.IndexOf("<see cref=\"");
                idx2 = text.IndexOf("\" />", Math.Min(text.Length - 1, idx + 10));
            }

            return text;
        }

        /// <summary>
        /// Pulls the first &lt;code&gt;...&lt;/code&gt; block out of text, which loses it through
        /// the ref parameter, and returns it prepared for HTML. Common indentation is removed,
        /// leading spaces are kept as &amp;nbsp;, and source lines are joined with nothing between
        /// them, so visible line breaks must come from &lt;br /&gt; markup inside the block. Text
        /// with no code block is left alone and an empty string comes back; null or empty text
        /// comes back unchanged.
        /// </summary>
        public string ExtractCode(ref string text)
        {
            if (text == null || String.IsNullOrEmpty(text))
            {
                return text;
            }

            string strCode = "";
            int idx = text.IndexOf("<code>");
            // Same clamped search as in FormatText, here starting six characters after '<code>'.
            int idx2 = text.IndexOf("</code>", Math.Min(text.Length - 1, idx + 6));
            if (idx >= 0 && idx2 > 0 && idx < idx2 && idx2 + 7 <= text.Length)
            {
                // The slice includes both tags, so the Replace below removes the whole block from
                // text.
                strCode = text.Substring(idx, idx2 + 7 - idx);
                // Every copy of the block is removed from the caller's text, not only the first.
                text = text.Replace(strCode, "");
                strCode = strCode.Replace("<code>", "").Replace("</code>", "");

                // Smallest leading-space count over the non-empty lines, capped at 32. Indents of
                // 8 and 12 give 8, and if every line is indented 40, only 32 spaces are removed.
                int maxUnused = 32;
                string[] codeLines = strCode.Split(new char[] { '\n' });
                if (codeLines.Length > 0)
                {
                    for (int l = 0; l < codeLines.Length; l++)
                    {
                        // Empty lines do not lower the minimum.
                        if (codeLines[l].Length == 0)
                        {
                            continue;
                        }
                        int c = 0;
                        // Only spaces count as indentation; a tab ends the count.
                        for (; c < codeLines[l].Length && codeLines[l][c] == ' '; c++) ;
                        if (c < maxUnused)
                        {
                            maxUnused = c;
                        }
                    }
                    // Rebuilt from the lines, which are concatenated without any separator.
                    strCode = "";
                    if (maxUnused >= 0)
                    {
                        for (int l = 0; l < codeLines.Length; l++)
                        {
                            if (codeLines[l].Length > maxUnused)
                            {
                                // After the indent is cut, a leading space becomes &nbsp; so HTML
                                // keeps it. With indent 4, "      b();" becomes "&nbsp; b();".
                                if (codeLines[l][maxUnused] == ' ')
                                {
                                    strCode = strCode + "&nbsp;" + codeLines[l].Substring(maxUnused + 1);
                                }
                                else
                                {
                                    strCode += codeLines[l].Substring(maxUnused);
                                }
                            }
                            else if (codeLines[l].Length > 0)
                            {
                                // A non-empty line no longer than the indent can only consist of
                                // spaces; its first space is kept as &nbsp;.
                                if (codeLines[l][0] == ' ')
                                {
                                    strCode = strCode + "&nbsp;" + codeLines[l].Substring(1);
                                }
                                else
                                {
                                    strCode += codeLines[l];
                                }
                            }
                        }
                    }
                }
                // Split already removed the line feeds, and '<br />' is shortened to '<br/>'
                // before the return.
                strCode = strCode.Replace("\n", "").Replace("<br />", "<br/>");
            }

            // Each pair of spaces becomes a space plus &nbsp;, so runs of spaces survive HTML
            // whitespace collapsing.
            return strCode.Replace("  ", " &nbsp;");
        }

        /// <summary>
        /// Decodes two hex digits per byte, so '4A0F' gives 0x4A and 0x0F. Null or empty input
        /// yields an empty array. An odd length makes the final Substring reach past the end and
        /// throw, and a non-hex digit makes Convert.ToByte throw.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            if (hex == null || hex.Length == 0)
            {
                return new byte[] { };
            }

            // Half the text length, rounded down.
            byte[] data = new byte[hex.Length / 2];

            for (int index = 0; index < hex.Length; index += 2)
            {
                // Base-16 conversion accepts upper- and lower-case digits.
                data[index / 2] = Convert.ToByte(hex.Substring(index, 2), 16);
            }

            return data;
        }

        /// <summary>
        /// Prepares the members folder and writes welcome.html into it, the page the index's
        /// content frame shows first. Returns at once unless the node is an assembly node.
        /// </summary>
        private void WriteWelcomeFile(string outputFolderPath, DocerNode assemblyNode)
        {
            if (assemblyNode.NodeType != DocerNodeType.Assembly)
            {
                return;
            }

            // The members folder holds every namespace, type and member page.
            DirectoryInfo outputNameSpaceFolderInfo = new DirectoryInfo(outputFolderPath + "members" + Path.DirectorySeparatorChar);
            if (!outputNameSpaceFolderInfo.Exists)
            {
                outputNameSpaceFolderInfo.Create();
            }
            else
            {
                // An existing members folder is emptied of its files, though not of its
                // subfolders, so pages from an earlier run do not linger next to the new ones.
                FileInfo[] files = outputNameSpaceFolderInfo.GetFiles();
                for(int f = 0; f < files.Length; f++)
                {
                    // Nothing here catches a failed delete; the exception leaves both this method
                    // and the compile action.
                    files[f].Delete();
                }
            }
            // StreamWriter replaces an existing file, and the using block closes it even when a
            // write throws.
            using (StreamWriter detailStream = new StreamWriter(outputFolderPath + "members" + Path.DirectorySeparatorChar + "welcome.html"))
            {
                detailStream.WriteLine("<html>");
                detailStream.WriteLine("  <header>");
                detailStream.WriteLine("    <title>" + assemblyNode.Name + " - auto generated HTML help for .NET/MONO library</title>");
                detailStream.WriteLine(HtmlStyle());
                detailStream.WriteLine("  </header>");
                detailStream.WriteLine("  <body>");
                detailStream.WriteLine("    <font size=\"+2\">Welcome to library documatation for library: " + assemblyNode.Name + "</font>");
                detailStream.WriteLine("  </body>");
                detailStream.WriteLine("</html>");
            }
        }

        /// <summary>
        /// Writes _index.html in the output folder, with a left panel holding the collapsible type
        /// tree and a right iframe named contentrfame that the tree links target. Writing the tree
        /// also writes every namespace, type and member page through WriteTypeNode.
        /// </summary>
        private void WriteIndexFile(string outputFolderPath, DocerNode assemblyNode)
        {
            // A null or non-assembly node produces no index file.
            if (assemblyNode == null)
            {
                return;
            }
            if (assemblyNode.NodeType != DocerNodeType.Assembly)
            {
                return;
            }

            // The index sits directly in the output folder, beside the images and members folders.
            using (StreamWriter indexFile = new StreamWriter(outputFolderPath + "_index.html"))
            {
                indexFile.WriteLine("<html>");
                indexFile.WriteLine("  <header>");
                indexFile.WriteLine("    <title>" + assemblyNode.Name + " - auto generated HTML help for .NET/MONO library</title>");
                indexFile.WriteLine(HtmlStyle());
                // toggle_visibility shows or hides the div that WriteTypeNode opens under each
                // namespace, found by the id that div was given.
                indexFile.WriteLine("    <script type=\"text/javascript\">");
                indexFile.WriteLine("    //<!--");
                indexFile.WriteLine("        function toggle_visibility(id) {");
                indexFile.WriteLine("           var e = document.getElementById(id);");
                indexFile.WriteLine("           if(e.style.display == 'block')");
                indexFile.WriteLine("              e.style.display = 'none';");
                indexFile.WriteLine("           else");
                indexFile.WriteLine("              e.style.display = 'block';");
                indexFile.WriteLine("        }");
                indexFile.WriteLine("     //-->");
                indexFile.WriteLine("  </script>");
                indexFile.WriteLine("  </header>");
                indexFile.WriteLine("  <body>");
                indexFile.WriteLine("    <font size=\"+2\"><b>" + assemblyNode.Name + " - auto generated HTML help for .NET/MONO library</b></font>");
                indexFile.WriteLine("    <div id=\"layout\">");
                // The index panel uses calcC with a scrolling inner div, so a long tree scrolls
                // independently of the details frame.
                indexFile.WriteLine("      <div id=\"indexpanel\" class=\"calcC\">");
                indexFile.WriteLine("        <p><font size=\"+1\"><b>Content</b></font></p>");
                indexFile.WriteLine("        <div id=\"index\" class=\"compact\" style=\"overflow:auto; height:inherit;\">");

                try
                {
                    // Used only for the progress text; cur counts the top-level children actually
                    // written.
                    int max = assemblyNode.CountPublicChildTypes;
                    int cur = 0;
                    // Top-level children are written in their stored order; deeper levels are
                    // sorted inside WriteTypeNode.
                    foreach (DocerNode typeNode in assemblyNode.ChildTypes)
                    {
                        // Every top-level child, namespace or type, must be exported or allowed by
                        // the non-public toggle.
                        if (typeNode.IsExported || _showNonPublicTypes)
                        {
                            cur++;
                            StatusText = "Write type '" + typeNode.Name + "' " + cur.ToString() + " of " + max.ToString();
                            WriteTypeNode(indexFile, "          ", typeNode, outputFolderPath, assemblyNode);
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure while writing the tree is caught, so the closing markup and the
                    // content frame still follow.
                    if (!String.IsNullOrEmpty(Output))
                    {
                        Output = Output + "\nERROR " + e.Message + "\n" + e.StackTrace;
                    }
                    else
                    {
                        Output = "ERROR " + e.Message + "\n" + e.StackTrace;
                    }
                    Console.WriteLine("ERROR " + e.Message + "\n" + e.StackTrace);
                }

                indexFile.WriteLine("        </div>");
                indexFile.WriteLine("      </div>");
                // The details panel uses calcD to fill the remaining width beside the index.
                indexFile.WriteLine("      <div id=\"contentpanel\" class=\"calcD\">");
                indexFile.WriteLine("        <p><font size=\"+1\"><b>Details</b></font><br/></p>");
                // The frame starts on welcome.html, and tree links load pages into it by its name.
                indexFile.WriteLine("        <iframe id=\"contentrfame\" name=\"contentrfame\" style=\"overflow:auto; width:inherit; height:inherit; border-color:#F8F8F8; border-style:groove; border-width:1px;\" src=\"./members/welcome.html\"></iframe>");
                indexFile.WriteLine("      </div>");
                indexFile.WriteLine("    </div>");
                indexFile.WriteLine("  </body>");
                indexFile.WriteLine("</html>");
            }
        }

        private void WriteTypeNode(StreamWriter indexFile, string indent, DocerNode typeDN, string outputFolderPath, DocerNode assemblyNode)
        {
            // Returns without writing when the node or the assembly node is null or when the
            // latter is not an assembly, so nothing is added to the index.
            if (typeDN == null)
            {
                return;
            }
            if (assemblyNode == null)
            {
                return;
            }
            if (assemblyNode.NodeType != DocerNodeType.Assembly)
            {
                return;
            }

            // This name serves as the page file name and, for a namespace, as the id of the child
            // div that the toggle script looks up.
            string safeTypeName = typeDN.GetSafeFileName();
            string structName = assemblyNode.Name;
            string nameSpace = typeDN.GetDisplayNamespace();

            if (typeDN.NodeType == DocerNodeType.Namespace)
            {
                // A click on the namespace line toggles its child div, and the line's anchor also
                // loads the namespace page into the content frame.
                string img = "<img title=\"namespaceImg\" id=\"namespaceImg\" alt=\"[N]\" src=\"./images/namespace.gif\" border=\"0\"></img> ";
                indexFile.WriteLine("          <div class=\"compact\" OnClick=\"javascript:toggle_visibility('" + safeTypeName + "');\">" + indent + "&nbsp;&diams;&nbsp;<a href=\"./members/" + safeTypeName + ".html\" target=\"contentrfame\"><nobr>" + img + typeDN.Name + "</nobr></a></div></br>");
                // Raises this call's indent after the namespace line; the recursive calls give
                // children two further &nbsp;.
                indent += "&nbsp;&nbsp;";
            }
            else
            {
                string img = "";
                // The first matching test picks the icon, in the order struct, interface, import,
                // enum, class, with typedef as the fallback.
                if (typeDN.IsStruct)
                {
                    img += "<img title=\"structImg\" id=\"structImg\" alt=\"[S]\" src=\"./images/struct.gif\" border=\"0\"></img> ";
                }
                else if (typeDN.IsInterface)
                {
                    img += "<img title=\"interfaceImg\" id=\"interfaceImg\" alt=\"[I]\" src=\"./images/interface.gif\" border=\"0\"></img> ";
                }
                else if (typeDN.IsImport)
                {
                    img += "<img title=\"importImg\" id=\"importImg\" alt=\"[I]\" src=\"./images/import.gif\" border=\"0\"></img> ";
                }
                else if (typeDN.IsEnum)
                {
                    img += "<img title=\"enumImg\" id=\"enumImg\" alt=\"[E]\" src=\"./images/enum.gif\" border=\"0\"></img> ";
                }
                else if (typeDN.IsClass)
                {
                    img += "<img title=\"classImg\" id=\"classImg\" alt=\"[C]\" src=\"./images/class.gif\" border=\"0\"></img> ";
                }
                else
                {
                    img += "<img title=\"typedefImg\" id=\"typedefImg\" alt=\"[D]\" src=\"./images/typedef.gif\" border=\"0\"></img> ";
                }
                // Type lines carry no toggle; their nested types follow directly beneath with
                // deeper indent.
                indexFile.WriteLine("          <div class=\"compact\">" + indent + "&nbsp;&nbsp;&bull;&nbsp;<a href=\"./members/" + safeTypeName + ".html\" target=\"contentrfame\"><nobr>" + img + typeDN.Name + "</nobr></a></div></br>");
            }

            if (typeDN.NodeType == DocerNodeType.Namespace)
            {
                try
                {
                    // Namespace page: summary, child namespaces, child types with badges and
                    // visibility, then remarks.
                    using (StreamWriter detailStream = new StreamWriter(outputFolderPath + "members" + Path.DirectorySeparatorChar + safeTypeName + ".html"))
                    {
                        detailStream.WriteLine("<html>");
                        detailStream.WriteLine("  <header>");
                        detailStream.WriteLine("    <title>" + typeDN.Name + " - auto generated HTML help for .NET/MONO library</title>");
                        detailStream.WriteLine(HtmlStyle());
                        detailStream.WriteLine("  </header>");
                        detailStream.WriteLine("  <body>");
                        // Pages in the members folder reach the icons one level up, through
                        // ../images.
                        detailStream.WriteLine("    <img title=\"namespaceImg\" id=\"namespaceImg\" alt=\"[N]\" src=\"../images/namespace.gif\" border=\"0\"></img> <font size=\"+2\">Namespace: " + nameSpace + "</font><br/>");
                        detailStream.WriteLine("    <h4>Summary</h4>");
                        string summary = FormatText(typeDN.Summary);
                        if (!String.IsNullOrEmpty(summary))
                        {
                            detailStream.WriteLine("    <p>" + summary + "</p>");
                        }
                        else
                        {
                            detailStream.WriteLine("    <p>-</p>");
                        }

                        // Sorting here orders both lists on this page; the recursion at the end of
                        // the method sorts the same list again.
                        typeDN.ChildTypes.Sort((DocerNode d1, DocerNode d2) => d1.Name.CompareTo(d2.Name));

                        detailStream.WriteLine("    <h4>Subordinated namespaces</h4>");
                        int cur = 0;
                        foreach (DocerNode cn in typeDN.ChildTypes)
                        {
                            if (cn.NodeType == DocerNodeType.Namespace)
                            {
                                // Child namespaces are listed by name, without links.
                                detailStream.WriteLine("    <p class=\"compact\">" + cn.Name + "</p>");
                                cur++;
                            }
                        }
                        if (cur == 0)
                        {
                            detailStream.WriteLine("    <p>-</p>");
                        }

                        detailStream.WriteLine("    <h4>Subordinated types</h4>");
                        cur = 0;
                        foreach (DocerNode cn in typeDN.ChildTypes)
                        {
                            if (cn.NodeType != DocerNodeType.Namespace)
                            {
                                // Same filter as the index tree, so the page lists the same types
                                // the tree shows.
                                if (!cn.IsExported && !_showNonPublicTypes)
                                {
                                    continue;
                                }
                                string img = "";
                                if (cn.IsSealed)
                                {
                                    img += "<img title=\"sealedImg\" id=\"sealedImg\" alt=\"[S]\" src=\"../images/sealed.gif\" border=\"0\"></img> ";
                                }
                                // The !IsInterface test keeps interfaces, which reflection marks
                                // abstract, from getting the abstract badge here.
                                if (cn.IsAbstract && !cn.IsInterface)
                                {
                                    img += "<img title=\"abstractImg\" id=\"abstractImg\" alt=\"[A]\" src=\"../images/abstract.gif\" border=\"0\"></img> ";
                                }
                                if (cn.IsStatic)
                                {
                                    img += "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\" border=\"0\"></img> ";
                                }

                                // The trailing space in each description separates it from the
                                // type name that follows.
                                string typeDesc = "Type";
                                if (cn.IsStruct)
                                {
                                    typeDesc = "Structure ";
                                    img += "<img title=\"structImg\" id=\"structImg\" alt=\"[S]\" src=\"../images/struct.gif\" border=\"0\"></img> ";
                                }
                                else if (cn.IsInterface)
                                {
                                    typeDesc = "Interface ";
                                    img += "<img title=\"interfaceImg\" id=\"interfaceImg\" alt=\"[S]\" src=\"../images/interface.gif\" border=\"0\"></img> ";
                                }
                                else if (cn.IsImport)
                                {
                                    typeDesc = "Import ";
                                    img += "<img title=\"importImg\" id=\"importImg\" alt=\"[S]\" src=\"../images/import.gif\" border=\"0\"></img> ";
                                }
                                else if (cn.IsEnum)
                                {
                                    typeDesc = "Enum ";
                                    img += "<img title=\"enumImg\" id=\"enumImg\" alt=\"[E]\" src=\"../images/enum.gif\" border=\"0\"></img> ";
                                }
                                else if (cn.IsClass)
                                {
                                    typeDesc = "Class ";
                                    img += "<img title=\"classImg\" id=\"classImg\" alt=\"[C]\" src=\"../images/class.gif\" border=\"0\"></img> ";
                                }
                                else
                                {
                                    typeDesc = "Typedef ";
                                    img += "<img title=\"typedefImg\" id=\"typedefImg\" alt=\"[D]\" src=\"../images/typedef.gif\" border=\"0\"></img> ";
                                }
                                // Visibility is read from the reflected type: a public top-level
                                // type or a public nested type counts as public.
                                if (!cn.DeterminedType.IsPublic && !cn.DeterminedType.IsNestedPublic)
                                {
                                    detailStream.WriteLine("    <p class=\"compact\">" + img + "non-public " + typeDesc + "<a href=\"./" + cn.GetSafeFileName() + ".html\">" + cn.Name + "</a></p>");
                                }
                                else
                                {
                                    detailStream.WriteLine("    <p class=\"compact\">" + img + "public " + typeDesc + "<a href=\"./" + cn.GetSafeFileName() + ".html\">" + cn.Name + "</a></p>");
                                }
                                cur++;
                            }
                        }
                        if (cur == 0)
                        {
                            detailStream.WriteLine("    <p>-</p>");
                        }

                        detailStream.WriteLine("    <h4>Remarks</h4>");
                        if (typeDN.Remarks.Count > 0)
                        {
                            // Each remark becomes a paragraph; one that formats to empty prints
                            // '-'.
                            foreach (string remark in typeDN.Remarks)
                            {
                                string reformattedRemark = FormatText(remark);
                                if (!String.IsNullOrEmpty(reformattedRemark))
                                {
                                    detailStream.WriteLine("    <p>" + reformattedRemark + "</p>");
                                }
                                else
                                {
                                    detailStream.WriteLine("    <p>-</p>");
                                }
                            }
                        }
                        else
                        {
                            detailStream.WriteLine("    <p>-</p>");
                        }
                        detailStream.WriteLine("  </body>");
                        detailStream.WriteLine("</html>");
                    }
                }
                catch (Exception e)
                {
                    // A failure while writing this page is reported, but the index line already
                    // exists and the child recursion below still runs.
                    if (!String.IsNullOrEmpty(Output))
                    {
                        Output = Output + "\nERROR " + e.Message + "\n" + e.StackTrace;
                    }
                    else
                    {
                        Output = "ERROR " + e.Message + "\n" + e.StackTrace;
                    }
                    Console.WriteLine(e.Message + "\n" + e.StackTrace);
                }
            }
            else
            {
                try
                {
                    using (StreamWriter detailStream = new StreamWriter(outputFolderPath + "members" + Path.DirectorySeparatorChar + safeTypeName + ".html"))
                    {
                        detailStream.WriteLine("<html>");
                        detailStream.WriteLine("  <header>");
                        detailStream.WriteLine("    <title>" + typeDN.Name + " - auto generated HTML help for .NET/MONO library</title>");
                        detailStream.WriteLine(HtmlStyle());
                        detailStream.WriteLine("  </header>");
                        detailStream.WriteLine("  <body>");

                        // Type page: badges, summary, namespace and assembly, containment and
                        // inheritance hierarchies, syntax, interfaces, member tables, remarks and
                        // examples. Enums and nodes with IsProbablyTypeDefinition skip syntax,
                        // interfaces, constructors, properties, methods, events and examples.
                        string img = "";
                        if (typeDN.IsSealed)
                        {
                            img += "<img title=\"sealedImg\" id=\"sealedImg\" alt=\"[S]\" src=\"../images/sealed.gif\" border=\"0\"></img> ";
                        }
                        // Unlike on the namespace page, this badge makes no exception for
                        // interfaces.
                        if (typeDN.IsAbstract)
                        {
                            img += "<img title=\"abstractImg\" id=\"abstractImg\" alt=\"[A]\" src=\"../images/abstract.gif\" border=\"0\"></img> ";
                        }
                        if (typeDN.IsStatic)
                        {
                            img += "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\" border=\"0\"></img> ";
                        }

                        // typeDesc starts as 'Type', but every branch below replaces it, the last
                        // one with 'Typedef '.
                        string typeDesc = "Type";
                        if (typeDN.IsStruct)
                        {
                            typeDesc = "Structure ";
                            img += "<img title=\"structImg\" id=\"structImg\" alt=\"[S]\" src=\"../images/struct.gif\" border=\"0\"></img> ";
                        }
                        else if (typeDN.IsInterface)
                        {
                            typeDesc = "Interface ";
                            img += "<img title=\"interfaceImg\" id=\"interfaceImg\" alt=\"[S]\" src=\"../images/interface.gif\" border=\"0\"></img> ";
                        }
                        else if (typeDN.IsImport)
                        {
                            typeDesc = "Import ";
                            img += "<img title=\"importImg\" id=\"importImg\" alt=\"[S]\" src=\"../images/import.gif\" border=\"0\"></img> ";
                        }
                        else if (typeDN.IsEnum)
                        {
                            typeDesc = "Enum ";
                            img += "<img title=\"enumImg\" id=\"enumImg\" alt=\"[E]\" src=\"../images/enum.gif\" border=\"0\"></img> ";
                        }
                        else if (typeDN.IsClass)
                        {
                            typeDesc = "Class ";
                            img += "<img title=\"classImg\" id=\"classImg\" alt=\"[C]\" src=\"../images/class.gif\" border=\"0\"></img> ";
                        }
                        else
                        {
                            typeDesc = "Typedef ";
                            img += "<img title=\"typedefImg\" id=\"typedefImg\" alt=\"[D]\" src=\"../images/typedef.gif\" border=\"0\"></img> ";
                        }

                        detailStream.WriteLine("    " + img + "<font size=\"+2\">" + typeDesc + ": " + typeDN.Name + "</font><br/>");

                        detailStream.WriteLine("    <h4>Summary</h4>");
                        string summary = FormatText(typeDN.Summary);
                        if (!String.IsNullOrEmpty(summary))
                        {
                            detailStream.WriteLine("    <p>" + summary + "</p>");
                        }
                        else
                        {
                            detailStream.WriteLine("    <p>-</p>");
                        }
                        detailStream.WriteLine("    <p><b>Namespace:</b> " + nameSpace + "</p>");
                        // The assembly shown is the assembly node's Name.
                        detailStream.WriteLine("    <p><b>Assembly:</b> " + structName + "</p>");

                        detailStream.WriteLine("    <h4>Containment Hierarchy</h4>");
                        string hierarchyIndent = "    ";
                        // WriteLinkToParentType produces the chain of enclosing nodes and may
                        // change hierarchyIndent through the ref argument; the nested-type lines
                        // below indent from whatever value it leaves.
                        detailStream.WriteLine(typeDN.WriteLinkToParentType(false, ref hierarchyIndent) + 
                            (typeDN.ChildTypes.Count > 0 ? "<br />" : ""));
                        if (typeDN.ChildTypes.Count > 0)
                        {
                            hierarchyIndent += "&nbsp;&nbsp;";
                            // Nested types are linked when exported or when non-public types are
                            // shown, and are otherwise printed as plain names; no <br /> follows
                            // the last one.
                            for (int c = 0; c < typeDN.ChildTypes.Count; c++)
                            {
                                detailStream.WriteLine(hierarchyIndent + 
                                    (typeDN.ChildTypes[c].IsExported || _showNonPublicTypes ? "<a href=\"./" + 
                                    typeDN.ChildTypes[c].GetSafeFileName() + ".html\">" + 
                                    typeDN.ChildTypes[c].Name + "</a>" : typeDN.ChildTypes[c].Name) + 
                                    (c < typeDN.ChildTypes.Count - 1 ? "<br />" : ""));
                            }
                        }

                        detailStream.WriteLine("    <h4>Inheritance Hierarchy</h4>");
                        // Base-class chain gathered upward from this type. The walk stops at a
                        // type without a base, or at the first base that FindTypeDocerNode does
                        // not find in this assembly. For C : B : A with A's base not found, the
                        // list is C, B, A.
                        List<DocerNode> inheritanceHierarchy = new List<DocerNode>();
                        bool not_at_top = true;
                        DocerNode curType = typeDN;
                        inheritanceHierarchy.Add(curType);
                        while (not_at_top)
                        {
                            // The chain is followed through the reflected DeterminedType of each
                            // node found.
                            Type baseType = curType.DeterminedType.BaseType;
                            if (baseType == null)
                            {
                                not_at_top = false;
                                break;
                            }
                            curType = assemblyNode.FindTypeDocerNode(
                                DocerNode.ToDisplayFriendlyTypeName(baseType.FullName));
                            if (curType == null)
                            {
                                not_at_top = false;
                                break;
                            }
                            inheritanceHierarchy.Add(curType);
                        }
                        string indent2 = "";
                        // Printed top-down with growing indent: A first, then B two &nbsp; in,
                        // then C four in. The type itself (d = 0) is never a link and gets no <br
                        // />.
                        for (int d = inheritanceHierarchy.Count - 1; d >= 0; d--)
                        {
                            curType = inheritanceHierarchy[d];
                            detailStream.WriteLine(indent2 + ((curType.IsExported || _showNonPublicTypes) && d > 0 ? "<a href=\"./" + curType.GetSafeFileName() + ".html\">" +
                                curType.Name + "</a>" :
                                curType.Name) + (d > 0 ? "<br />" : ""));
                            indent2 += "&nbsp;&nbsp;";
                        }
                        // The list is then replaced by the assembly's flat list of all type nodes,
                        // which is searched for types derived directly from this one.
                        inheritanceHierarchy.Clear();
                        indent2 += "&nbsp;&nbsp;";
                        inheritanceHierarchy = assemblyNode.ChildTypesAsFlatList();
                        foreach (DocerNode docerNode in inheritanceHierarchy)
                        {
                            // A node is listed when its base type's display name equals this
                            // type's FullName; the extra indent places these lines below the type.
                            if (docerNode.DeterminedType != null && 
                                docerNode.DeterminedType.BaseType != null &&
                                DocerNode.ToDisplayFriendlyTypeName(docerNode.DeterminedType.BaseType.FullName) == typeDN.FullName)
                            {
                                detailStream.WriteLine("<br />" + indent2 + (docerNode.IsExported || _showNonPublicTypes ? "<a href=\"./" + 
                                    docerNode.GetSafeFileName() + ".html\">" +
                                    docerNode.Name + "</a>" : docerNode.Name));
                            }
                        }

                        // The syntax block appears only when an XML <code> element was attached to
                        // the type.
                        if (!typeDN.IsEnum && !typeDN.IsProbablyTypeDefinition && typeDN.Code != null && !String.IsNullOrEmpty(typeDN.Code))
                        {
                            detailStream.WriteLine("    <h4>Syntax</h4>");
                            // FormatCode colours the keywords, and the result sits in a
                            // code-styled span inside a one-cell table.
                            detailStream.WriteLine("    <table class=\"typemembertable\"><tr><td><span class=\"code\">" + FormatCode(typeDN.Code) + "</span></td></tr></table>");
                        }

                        if (!typeDN.IsEnum && !typeDN.IsProbablyTypeDefinition)
                        {
                            detailStream.WriteLine("    <h4>Interfaces</h4>");
                            // The text comes from the reflected interface list built in
                            // ReadMembers; an empty list prints the fallback sentence.
                            if (typeDN.Interfaces != null && !string.IsNullOrEmpty(typeDN.Interfaces)) {
                                detailStream.WriteLine("    <p>" + typeDN.Interfaces + "</p>");
                            }
                            else {
                                detailStream.WriteLine("    <p>No public interfaces implemented.</p>");
                            }
                        }

                        #region Members Table
                        if (!typeDN.IsEnum && !typeDN.IsProbablyTypeDefinition)
                        {
                            detailStream.WriteLine("    <h4>Constructors</h4>");
                            // The count only chooses between a table and the fallback sentence;
                            // rows are then filtered by IsExported and the methods toggle.
                            if (typeDN.CountExportedCreatorMethodMember() > 0)
                            {
                                // The header row has four cells; data rows put the description in
                                // a cell spanning two columns.
                                detailStream.WriteLine("    <table class=\"typemembertable\">\n" +
                                    "      <tr class=\"typememberrow_greay\">\n" +
                                    "        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Constructor</b></td>" +
                                    "        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Description</b></td>\n" +
                                    "      </tr>");
                                foreach (TypeMemberDocerNode memberNode in typeDN.MethodMember)
                                {
                                    if (!memberNode.IsExported && !_showNonPublicMethods) continue;
                                    // A member counts as a constructor when its name contains
                                    // 'ctor', which covers '#ctor', '.cctor' and '#cctor' alike.
                                    // The methods table uses the same test to leave them out.
                                    if(memberNode.Name != null && (memberNode.Name.Contains("#ctor") || memberNode.Name.Contains("ctor"))
                                        || memberNode.Name != null && (memberNode.Name.Contains("#cctor") || memberNode.Name.Contains("cctor")))
                                    {
                                        // Member page file: the type's page name, a dot, the
                                        // member's name from GetSafeFileName, and .html. For type
                                        // page Ns.Widget and member name Resize that is
                                        // Ns.Widget.Resize.html.
                                        string memberSafeFileName = safeTypeName + "." + 
                                            memberNode.GetSafeFileName(typeDN.Name) + ".html";
                                        detailStream.WriteLine(
                                            "      <tr class=\"typememberrow\">\n" +
                                            "        <td class=\"typemembercell\" style=\"text-align: right;\">" +
                                            "<img title=\"methodImg\" id=\"methodImg\" alt=\"[C]\" src=\"../images/method.gif\">" +
                                            "</td>\n");
                                        // Names become links only when member detail pages are
                                        // enabled; WriteTypeMemberNode is called in both cases.
                                        if (_createMemberDetailPages)
                                        {
                                            detailStream.WriteLine(
                                            "        <td class=\"typemembercell\"><a href=\"./" + memberSafeFileName + "\">" +
                                                (memberNode.Name != null ? memberNode.Name : "&nbsp;") + "</a></td>\n" +
                                            "        <td class=\"typemembercell\" colspan=\"2\">" +
                                                (memberNode.Summary != null ? FormatText(memberNode.Summary) : "&nbsp;") + "</td>\n" +
                                            "      </tr>");
                                        }
                                        else
                                        {
                                            detailStream.WriteLine(
                                            "        <td class=\"typemembercell\">" +
                                                (memberNode.Name != null ? memberNode.Name : "&nbsp;") + "</td>\n" +
                                            "        <td class=\"typemembercell\" colspan=\"2\">" +
                                                (memberNode.Summary != null ? FormatText(memberNode.Summary) : "&nbsp;") + "</td>\n" +
                                            "      </tr>");
                                        }
                                        // One extra row per <param> taken from the XML, in
                                        // document order.
                                        foreach (StringAssociation parameter in memberNode.Parameters)
                                        {
                                            detailStream.WriteLine(
                                            "      <tr class=\"typememberrow\">\n" +
                                            "        <td class=\"blankcell\">&nbsp;</td><td class=\"typemembercell\" colspan=\"2\"><img title=\"parameterImg\" id=\"parameterImg\" alt=\"[P]\" src=\"../images/parameter.gif\"> <i>Param: " +
                                                (parameter.Name != null && !String.IsNullOrEmpty(parameter.Name) ? parameter.Name : "") + "</i></td>" +
                                            "<td class=\"typemembercell\"><i>" +
                                                (parameter.Value != null && !String.IsNullOrEmpty(parameter.Value) ? FormatText(parameter.Value) : "") + "</i></td>\n" +
                                            "      </tr>");
                                        }
                                        // A return row is added only when the XML supplied
                                        // <returns> text.
                                        if (memberNode.Returns != null && !String.IsNullOrEmpty(memberNode.Returns))
                                        {
                                            detailStream.WriteLine(
                                            "      <tr class=\"typememberrow\">\n" +
                                            "        <td class=\"blankcell\">&nbsp;</td><td class=\"typemembercell\" colspan=\"2\"><img title=\"returnImg\" id=\"returnImg\" alt=\"[R]\" src=\"../images/return.gif\"> <i>Return</i>" +
                                            "<td class=\"typemembercell\"><i>" +
                                                FormatText(memberNode.Returns) + "</i></td>\n" +
                                            "      </tr>");
                                        }
                                        // Receives the full path of the member page, plus the kind
                                        // label, the type name, the namespace and the assembly
                                        // node.
                                        WriteTypeMemberNode(memberNode, (outputFolderPath + "members" + Path.DirectorySeparatorChar + memberSafeFileName), "Constructor",
                                            typeDN.Name, nameSpace, assemblyNode);
                                    }
                                } //foreach (TypeMemberDocerNode memberNode in typeDN.MethodMember)
                                detailStream.WriteLine("    </table>");
                            } // if (typeDN.CountExportedCreatorMethodMember() > 0)
                            else
                            {
                                detailStream.WriteLine("    <p>No public constructors available.</p>");
                            }
                        }

                        if (!typeDN.IsEnum && !typeDN.IsProbablyTypeDefinition)
                        {
                            detailStream.WriteLine("    <h4>Properties</h4>");
                            if (typeDN.CountExportedPropertyMember() > 0)
                            {
                                // Header row with three cells: icon, name and description.
                                detailStream.WriteLine("    <table class=\"typemembertable\">\n" +
                                    "      <tr class=\"typememberrow_greay\">\n" +
                                    "        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Property</b></td><td><b>Description</b></td>\n" +
                                    "      </tr>");
                                foreach (TypeMemberDocerNode memberNode in typeDN.PropertyMember)
                                {
                                    // Hidden non-public properties are skipped before any row or
                                    // page is written for them.
                                    if (!memberNode.IsExported && !_showNonPublicProperties) continue;
                                    string memberSafeFileName = safeTypeName + "." +
                                        memberNode.GetSafeFileName(typeDN.Name) + ".html";
                                    // The icon is set anew for each row because img still holds
                                    // the page's type badges.
                                    img = "<img title=\"propertyImg\" id=\"propertyImg\" alt=\"[P]\" src=\"../images/property.gif\" border=\"0\"></img>";
                                    // The static badge is prepended when the stored attribute text
                                    // contains 'static' in any letter case.
                                    if (!String.IsNullOrEmpty(memberNode.Attributes) && memberNode.Attributes.ToLower().Contains("static"))
                                    {
                                        img = "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\" border=\"0\"></img>" + img;
                                    }

                                    string memberSummary = FormatText(memberNode.Summary);

                                    string memberInherits = "";
                                    // A member whose declaring type differs from this type, as
                                    // gathered while inherited members are shown, gets an
                                    // 'Inherited from' note.
                                    if (typeDN.FullName != memberNode.DeclaringType)
                                    {
                                        memberInherits = "Inherited from " + memberNode.DeclaringType + ".";
                                    }
                                    detailStream.WriteLine(
                                        "      <tr class=\"typememberrow\">\n" +
                                        "        <td class=\"typemembercell\" style=\"text-align: right;\">" + img + "</td>\n");
                                    // Description cell: the summary. With no summary and no note,
                                    // &nbsp; keeps the cell from collapsing, and with both, a <br
                                    // /> separates them. No summary and declaring type Ns.Base
                                    // gives just 'Inherited from Ns.Base.'.
                                    if (_createMemberDetailPages)
                                    {
                                        detailStream.WriteLine(
                                        "        <td class=\"typemembercell\"><a href=\"./" + memberSafeFileName + "\">" +
                                                (memberNode.Name != null ? memberNode.Name : "&nbsp;") + "</a></td>\n" +
                                        "        <td class=\"typemembercell\">" +
                                                (!String.IsNullOrEmpty(memberSummary) ? memberSummary :
                                                String.IsNullOrEmpty(memberInherits) ? "&nbsp;" : "") +
                                                (!String.IsNullOrEmpty(memberSummary) && !String.IsNullOrEmpty(memberInherits) ? "<br />\n          " : "") +
                                                (!String.IsNullOrEmpty(memberInherits) ? memberInherits : "") + "</td>\n" +
                                        "</td>\n" +
                                        "      </tr>");
                                    }
                                    else
                                    {
                                        detailStream.WriteLine(
                                        "        <td class=\"typemembercell\">" +
                                                (memberNode.Name != null ? memberNode.Name : "&nbsp;") + "</td>\n" +
                                        "        <td class=\"typemembercell\">" +
                                                (!String.IsNullOrEmpty(memberSummary) ? memberSummary :
                                                String.IsNullOrEmpty(memberInherits) ? "&nbsp;" : "") +
                                                (!String.IsNullOrEmpty(memberSummary) && !String.IsNullOrEmpty(memberInherits) ? "<br />\n          " : "") +
                                                (!String.IsNullOrEmpty(memberInherits) ? memberInherits : "") + "</td>\n" +
                                        "</td>\n" +
                                        "      </tr>");
                                    }
                                    WriteTypeMemberNode(memberNode, (outputFolderPath + "members" + Path.DirectorySeparatorChar + memberSafeFileName), "Property",
                                        typeDN.Name, nameSpace, assemblyNode);
                                }
                                detailStream.WriteLine("    </table>");
                            } // if (typeDN.CountExportedPropertyMember() > 0)
                            else
                            {
                                detailStream.WriteLine("    <p>No public properties available.</p>");
                            }
                        }

                        if (!typeDN.IsEnum && !typeDN.IsProbablyTypeDefinition)
                        {
                            detailStream.WriteLine("    <h4>Methods</h4>");
                            // This count leaves constructors out, matching the filter on the rows
                            // below.
                            if (typeDN.CountExportedNonCreatorMethodMember() > 0)
                            {
                                detailStream.WriteLine("    <table class=\"typemembertable\">\n" +
                                    "      <tr class=\"typememberrow_greay\">\n" +
                                    "        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Method</b></td>" +
                                    "        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Description</b></td>\n" +
                                    "      </tr>");
                                foreach (TypeMemberDocerNode memberNode in typeDN.MethodMember)
                                {
                                    if (!memberNode.IsExported && !_showNonPublicMethods) continue;
 
                                    // don't show constructors within method list
                                    if (memberNode.Name == null || (!memberNode.Name.Contains("#ctor") && !memberNode.Name.Contains("ctor")))
                                    {
                                        if (memberNode.Name == null || (!memberNode.Name.Contains("#cctor") && !memberNode.Name.Contains("cctor")))
                                        {
                                            string memberSafeFileName = safeTypeName + "." + 
                                                memberNode.GetSafeFileName(typeDN.Name) + ".html";
                                            img = "<img title=\"methodImg\" id=\"methodImg\" alt=\"[P]\" src=\"../images/method.gif\">";
                                            if (!String.IsNullOrEmpty(memberNode.Attributes) && memberNode.Attributes.ToLower().Contains("static"))
                                            {
                                                img = "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\" border=\"0\"></img>" + img;
                                            }

                                            // FormatText returns null for a null summary, which
                                            // the IsNullOrEmpty tests below handle.
                                            string memberSummary = FormatText(memberNode.Summary);

                                            string memberInherits = "";
                                            if (typeDN.FullName != memberNode.DeclaringType)
                                            {
                                                memberInherits = "Inherited from " + memberNode.DeclaringType + ".";
                                            }
                                            detailStream.WriteLine(
                                                "      <tr class=\"typememberrow\">\n" +
                                                "        <td class=\"typemembercell\" style=\"text-align: right;\">" +
                                                    img + "</td>\n");
                                            if (_createMemberDetailPages)
                                            {
                                                detailStream.WriteLine(
                                                    "        <td class=\"typemembercell\"><a href=\"./" + memberSafeFileName + "\">" +
                                                    (memberNode.Name != null ? memberNode.Name : "&nbsp;") + "</a></td>\n" +
                                                    "        <td class=\"typemembercell\" colspan=\"2\">" +
                                                    (!String.IsNullOrEmpty(memberSummary) ? memberSummary :
                                                    String.IsNullOrEmpty(memberInherits) ? "&nbsp;" : "") +
                                                    (!String.IsNullOrEmpty(memberSummary) && !String.IsNullOrEmpty(memberInherits) ? "<br />\n          " : "") +
                                                    (!String.IsNullOrEmpty(memberInherits) ? memberInherits : "") + "</td>\n" +
                                                    "      </tr>");
                                            }
                                            else
                                            {
                                                detailStream.WriteLine(
                                                    "        <td class=\"typemembercell\">" +
                                                    (memberNode.Name != null ? memberNode.Name : "&nbsp;") + "</td>\n" +
                                                    "        <td class=\"typemembercell\" colspan=\"2\">" +
                                                    (!String.IsNullOrEmpty(memberSummary) ? memberSummary :
                                                    String.IsNullOrEmpty(memberInherits) ? "&nbsp;" : "") +
                                                    (!String.IsNullOrEmpty(memberSummary) && !String.IsNullOrEmpty(memberInherits) ? "<br />\n          " : "") +
                                                    (!String.IsNullOrEmpty(memberInherits) ? memberInherits : "") + "</td>\n" +
                                                    "      </tr>");
                                            }
                                            foreach (StringAssociation parameter in memberNode.Parameters)
                                            {
                                                detailStream.WriteLine(
                                                "      <tr class=\"typememberrow\">\n" +
                                                "        <td class=\"blankcell\">&nbsp;</td><td class=\"typemembercell\" colspan=\"2\"><img title=\"parameterImg\" id=\"parameterImg\" alt=\"[P]\" src=\"../images/parameter.gif\"> <i>Param: " +
                                                    (parameter.Name != null && !String.IsNullOrEmpty(parameter.Name) ? parameter.Name : "") + "</i></td>" +
                                                    "<td class=\"typemembercell\"><i>" +
                                                    (parameter.Value != null && !String.IsNullOrEmpty(parameter.Value) ? FormatText(parameter.Value) : "") + "</i></td>\n" +
                                                "      </tr>");
                                            }
                                            if (memberNode.Returns != null && !String.IsNullOrEmpty(memberNode.Returns))
                                            {
                                                detailStream.WriteLine(
                                                "      <tr class=\"typememberrow\">\n" +
                                                "        <td class=\"blankcell\">&nbsp;</td><td class=\"typemembercell\" colspan=\"2\"><img title=\"returnImg\" id=\"returnImg\" alt=\"[P]\" src=\"../images/return.gif\"> <i>Return</i>" +
                                                "<td class=\"typemembercell\"><i>" +
                                                    FormatText(memberNode.Returns) + "</i></td>\n" +
                                                "      </tr>");
                                            }
                                            WriteTypeMemberNode(memberNode, (outputFolderPath + "members" + Path.DirectorySeparatorChar + memberSafeFileName), "Method",
                                                typeDN.Name, nameSpace, assemblyNode);
                                        }
                                    }
                                } //foreach (TypeMemberDocerNode memberNode in typeDN.MethodMember)
                                detailStream.WriteLine("    </table>");
                            } // if (typeDN.CountExportedNonCreatorMethodMember() > 0)
                            else
                            {
                                detailStream.WriteLine("    <p>No public methods available.</p>");
                            }
                        }

                        // Fields are written for every kind of type, so an enum page lists its
                        // values here.
                        detailStream.WriteLine("    <h4>Fields</h4>");
                        if (typeDN.CountExportedFieldMember() > 0)
                        {
                            detailStream.WriteLine("    <table class=\"typemembertable\">\n" +
                                "      <tr class=\"typememberrow_greay\">\n" +
                                "        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Field</td><td><b>Description</b></td>\n" +
                                "      </tr>");
                            foreach (TypeMemberDocerNode memberNode in typeDN.FieldMember)
                            {
                                // Hidden non-public fields are skipped entirely.
                                if (!memberNode.IsExported && !_showNonPublicFields) continue;
                                string memberSafeFileName = safeTypeName + "." + 
                                    memberNode.GetSafeFileName(typeDN.Name) + ".html";
                                img = "<img title=\"fieldImg\" id=\"fieldImg\" alt=\"[F]\" src=\"../images/field.gif\" border=\"0\"></img>";
                                if (!String.IsNullOrEmpty(memberNode.Attributes) && memberNode.Attributes.ToLower().Contains("static"))
                                {
                                    img = "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\" border=\"0\"></img>" + img;
                                }

                                string memberSummary = FormatText(memberNode.Summary);

                                string memberInherits = "";
                                if (typeDN.FullName != memberNode.DeclaringType)
                                {
                                    memberInherits = "Inherited from " + memberNode.DeclaringType + ".";
                                }
                                detailStream.WriteLine(
                                    "      <tr class=\"typememberrow\">\n" +
                                    "        <td class=\"typemembercell\" style=\"text-align: right;\">" + img + "</td>\n");
                                if (_createMemberDetailPages)
                                {
                                    detailStream.WriteLine(
                                    "        <td class=\"typemembercell\"><a href=\"./" + memberSafeFileName + "\">" +
                                            (memberNode.Name != null ? memberNode.Name : "&nbsp;") + "</a></td>\n" +
                                    "        <td class=\"typemembercell\">" +
                                            (!String.IsNullOrEmpty(memberSummary) ? memberSummary :
                                            String.IsNullOrEmpty(memberInherits) ? "&nbsp;" : "") +
                                            (!String.IsNullOrEmpty(memberSummary) && !String.IsNullOrEmpty(memberInherits) ? "<br />\n          " : "") +
                                            (!String.IsNullOrEmpty(memberInherits) ? memberInherits : "") + "</td>\n" +
                                    "      </tr>");
                                }
                                else
                                {
                                    detailStream.WriteLine(
                                    "        <td class=\"typemembercell\">" +
                                            (memberNode.Name != null ? memberNode.Name : "&nbsp;") + "</td>\n" +
                                    "        <td class=\"typemembercell\">" +
                                            (!String.IsNullOrEmpty(memberSummary) ? memberSummary :
                                            String.IsNullOrEmpty(memberInherits) ? "&nbsp;" : "") +
                                            (!String.IsNullOrEmpty(memberSummary) && !String.IsNullOrEmpty(memberInherits) ? "<br />\n          " : "") +
                                            (!String.IsNullOrEmpty(memberInherits) ? memberInherits : "") + "</td>\n" +
                                    "      </tr>");
                                }
                                WriteTypeMemberNode(memberNode, (outputFolderPath + "members" + Path.DirectorySeparatorChar + memberSafeFileName), "Field",
                                    typeDN.Name, nameSpace, assemblyNode);
                            }
                            detailStream.WriteLine("    </table>");
                        } // if (typeDN.CountExportedFieldMember() > 0)
                        else
                        {
                            detailStream.WriteLine("    <p>No public fields available.</p>");
                        }

                        if (!typeDN.IsEnum && !typeDN.IsProbablyTypeDefinition)
                        {
                            detailStream.WriteLine("    <h4>Events</h4>");
                            // Events use the same row layout as properties, with the event icon.
                            if (typeDN.CountExportedEventMember() > 0)
                            {
                                detailStream.WriteLine("    <table class=\"typemembertable\">\n" +
                                    "      <tr class=\"typememberrow_greay\">\n" +
                                    "        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Event</b></td><td><b>Description</b></td>\n" +
                                    "      </tr>");
                                foreach (TypeMemberDocerNode memberNode in typeDN.EventMember)
                                {
                                    if (!memberNode.IsExported && !_showNonPublicEvents) continue;
                                    string memberSafeFileName = safeTypeName + "." + 
                                        memberNode.GetSafeFileName(typeDN.Name) + ".html";
                                    img = "<img title=\"eventImg\" id=\"eventImg\" alt=\"[E]\" src=\"../images/event.gif\">";
                                    if (!String.IsNullOrEmpty(memberNode.Attributes) && memberNode.Attributes.ToLower().Contains("static"))
                                    {
                                        img = "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\" border=\"0\"></img>" + img;
                                    }

                                    string memberSummary = FormatText(memberNode.Summary);
                                    
                                    string memberInherits = "";
                                    if (typeDN.FullName != memberNode.DeclaringType)
                                    {
                                        memberInherits = "Inherited from " + memberNode.DeclaringType + ".";
                                    }
                                    detailStream.WriteLine(
                                        "      <tr class=\"typememberrow\">\n" +
                                        "        <td class=\"typemembercell\" style=\"text-align: right;\">" + img + "</td>\n");
                                    if (_createMemberDetailPages)
                                    {
                                        detailStream.WriteLine(
                                        "        <td class=\"typemembercell\"><a href=\"./" + memberSafeFileName + "\">" +
                                                (memberNode.Name != null ? memberNode.Name : "&nbsp;") + "</a></td>\n" +
                                        "        <td class=\"typemembercell\">" +
                                                (!String.IsNullOrEmpty(memberSummary) ? memberSummary :
                                                String.IsNullOrEmpty(memberInherits) ? "&nbsp;" : "") +
                                                (!String.IsNullOrEmpty(memberSummary) && !String.IsNullOrEmpty(memberInherits) ? "<br />\n          " : "") +
                                                (!String.IsNullOrEmpty(memberInherits) ? memberInherits : "") + "</td>\n" +
                                        "      </tr>");
                                    }
                                    else
                                    {
                                        detailStream.WriteLine(
                                        "        <td class=\"typemembercell\">" +
                                                (memberNode.Name != null ? memberNode.Name : "&nbsp;") + "</td>\n" +
                                        "        <td class=\"typemembercell\">" +
                                                (!String.IsNullOrEmpty(memberSummary) ? memberSummary :
                                                String.IsNullOrEmpty(memberInherits) ? "&nbsp;" : "") +
                                                (!String.IsNullOrEmpty(memberSummary) && !String.IsNullOrEmpty(memberInherits) ? "<br />\n          " : "") +
                                                (!String.IsNullOrEmpty(memberInherits) ? memberInherits : "") + "</td>\n" +
                                        "      </tr>");
                                    }
                                    WriteTypeMemberNode(memberNode, (outputFolderPath + "members" + Path.DirectorySeparatorChar + memberSafeFileName), "Event",
                                        typeDN.Name, nameSpace, assemblyNode);
                                }
                                detailStream.WriteLine("    </table>");
                            } // if (typeDN.CountExportedEventMember() > 0)
                            else
                            {
                                detailStream.WriteLine("    <p>No public events available.</p>");
                            }
                        }
                        #endregion

                        // Remarks are written for every type, one paragraph per <remarks> element
                        // merged from the XML.
                        detailStream.WriteLine("    <h4>Remarks</h4>");
                        if (typeDN.Remarks.Count > 0)
                        {
                            foreach (string remark in typeDN.Remarks)
                            {
                                string reformattedRemark = FormatText(remark);
                                if (!String.IsNullOrEmpty(reformattedRemark))
                                {
                                    detailStream.WriteLine("    <p>" + reformattedRemark + "</p>");
                                }
                                else
                                {
                                    detailStream.WriteLine("    <p>-</p>");
                                }
                            }
                        }
                        else
                        {
                            detailStream.WriteLine("    <p>-</p>");
                        }

                        if (!typeDN.IsEnum && !typeDN.IsProbablyTypeDefinition)
                        {
                            detailStream.WriteLine("    <h4>Examples</h4>");
                            // A type without examples prints a single '-'.
                            if (typeDN.Examples.Count > 0)
                            {
                                foreach (string example in typeDN.Examples)
                                {
                                    string reformattedRemark = example;
                                    // ExtractCode removes the first <code> block from the example.
                                    // The remaining prose is formatted as text and the code is
                                    // shown in a table below it, so an example that is only code
                                    // prints '-' for its prose.
                                    string code = ExtractCode(ref reformattedRemark);
                                    if (!String.IsNullOrEmpty(reformattedRemark))
                                    {
                                        detailStream.WriteLine("    <p>" + FormatText(reformattedRemark) + "</p>");
                                    }
                                    else
                                    {
                                        detailStream.WriteLine("    <p>-</p>");
                                    }
                                    if (!String.IsNullOrEmpty(code))
                                    {
                                        detailStream.WriteLine("    <table class=\"typemembertable\"><tr><td><span class=\"code\">" +
                                            FormatCode(code) + "</span></td></tr></table>");
                                    }
                                }
                            }
                            else
                            {
                                detailStream.WriteLine("    <p>-</p>");
                            }
                        }
                        detailStream.WriteLine("  </body>");
                        detailStream.WriteLine("</html>");
                    }
                }
                catch (Exception e)
                {
                    if (!String.IsNullOrEmpty(Output))
                    {
                        Output = Output + "\nERROR " + e.Message + "\n" + e.StackTrace;
                    }
                    else
                    {
                        Output = "ERROR " + e.Message + "\n" + e.StackTrace;
                    }
                    Console.WriteLine(e.Message + "\n" + e.StackTrace);
                }
            }
            // Opens the hidden container for this namespace's children. It closes after the
            // recursion, so one click hides the whole subtree.
            if (typeDN.NodeType == DocerNodeType.Namespace)
            {
                indexFile.WriteLine("          <div class=\"compact\" id=\"" + safeTypeName + "\" style=\"display: none\">");
            }
            // Ordering by name gives every nested level of the index its alphabetical order.
            typeDN.ChildTypes.Sort((DocerNode d1, DocerNode d2) => d1.Name.CompareTo(d2.Name));

            // Namespaces are written before types, so sub-namespaces appear above the types of the
            // same namespace.
            foreach (DocerNode childDN in typeDN.ChildTypes)
            {
                if (childDN.NodeType == DocerNodeType.Namespace)
                {
                    WriteTypeNode(indexFile, indent + "&nbsp;&nbsp;", childDN, outputFolderPath, assemblyNode);
                }
            }
            foreach (DocerNode childDN in typeDN.ChildTypes)
            {
                if (childDN.NodeType != DocerNodeType.Namespace)
                {
                    // A hidden type is skipped together with its nested types, since the recursion
                    // never reaches them.
                    if (!childDN.IsExported && !_showNonPublicTypes)
                    {
                        continue;
                    }
                    WriteTypeNode(indexFile, indent + "&nbsp;&nbsp;", childDN, outputFolderPath, assemblyNode);
                }
            }
            if (typeDN.NodeType == DocerNodeType.Namespace)
            {
                // Closes the div opened for this namespace's children.
                indexFile.WriteLine("          </div>");
            }
        }
    } // class MainWindowViewModel
} // namespace end
