/*
 * Adapts Xrw widgets for use from XAML: each class derives from an Xrw widget and also keeps the
 * WPF FrameworkElement parent and wrapper it was declared under. Instances come from static
 * factories, which fix position, size and, for containers, whether the widget gets its own window,
 * and then call a protected constructor that hands the parent's underlying object to the base
 * widget. After creation, RenewAttributeStore merges template attributes into the widget's store,
 * and Reparent moves both the XAML parent and the Xrw parent. The font and background members of
 * XrwICoreForXaml are implemented explicitly and forward to the inherited widget members. The menu
 * button factory also builds a dropdown menu, default click handlers, a relay command and, when
 * the label carries a mnemonic, an Alt key binding on the application shell.
 */
namespace XrwXAML
{
    using System;
    using System.Linq;
    using System.Windows;

    using Xrw;
    using X11;

    // Prefix 'Xrw-' for XrwButtons ( standard-button, stock-button), unnecessary for other Xrw-objects
    public class XrwMenuButtonForXaml : XrwMenuButton, XrwIComposite, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {
        /// <summary>
        /// Protected, so callers go through NewMenuButtonForXaml. The base receives the parent's
        /// underlying object cast with 'as', so an underlying object that is not an XrwCore reaches
        /// the base as null rather than throwing. Position and size go to the base by ref, so the
        /// base may change these parameter copies; the factory's own locals are structs passed by
        /// value and are not changed. The base is always passed true as its second argument here,
        /// where the container constructors below pass a caller-chosen flag.
        /// </summary>
        protected XrwMenuButtonForXaml(FrameworkElement parent, FrameworkElement wrapper, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize, string label, X11Graphic leftBitmap, Boolean leftShared, X11Graphic rightBitmap, Boolean rightShared) : base(parent.UnderlayingObjectForXaml as XrwCore, true, ref assignedPosition, ref assignedSize, label, leftBitmap, leftShared, rightBitmap, rightShared)
        {
            if (null == parent)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            // The wrapper must be non-null, because XamlWrapper hands this reference back to XAML
            // code; both references are stored only after both checks have passed.
            if (null == wrapper)
            {
                throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            _xamlWrapper = wrapper;
        }
        public void RegisterDefaultEvents()
        {
        }

        /// <summary>
        /// The getter uses 'as', so it yields null when the raw store holds anything that is not an
        /// AttributeStoreForCore. The setter writes the raw field directly, without merging, unlike
        /// RenewAttributeStore.
        /// </summary>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                return __attributeStore as AttributeStoreForCore;
            }
            set
            {
                __attributeStore = value;
            }
        }
        /// <summary>
        /// Set by the constructor and replaced by Reparent; there is no public setter, so Reparent
        /// is the only way to change it after construction.
        /// </summary>
        public System.Windows.FrameworkElement XamlParent
        {
            get
            {
                return _xamlParent;
            }
        }
        /// <summary>
        /// Fixed at construction; no member in this class reassigns it.
        /// </summary>
        public System.Windows.FrameworkElement XamlWrapper
        {
            get
            {
                return _xamlWrapper;
            }
        }

        public virtual void AddChild(XrwICompositeChildWrapper childWrapper)
        {
            System.Console.WriteLine("WARNING: " + this.GetType().Name + "::AddChild (): Not implemented!");
        }
        public virtual bool HasChild(XrwICompositeChildWrapper childWrapper)
        {
            System.Console.WriteLine("WARNING: " + this.GetType().Name + "::HasChild (): Not implemented!");
            return false;
        }
        public virtual int IndexOf(XrwICompositeChildWrapper childWrapper)
        {
            System.Console.WriteLine("WARNING: " + this.GetType().Name + "::IndexOf (): Not implemented!");
            return (-1);
        }
        public virtual void InsertChild(int index, XrwICompositeChildWrapper childWrapper)
        {
            System.Console.WriteLine("WARNING: " + this.GetType().Name + "::InsertChild (): Not implemented!");
        }
        public virtual void RemoveChild(XrwICompositeChildWrapper childWrapper)
        {
            System.Console.WriteLine("WARNING: " + this.GetType().Name + "::RemoveChild (): Not implemented!");
        }

        /// <summary>
        /// Chooses between replace and merge. If the current store is null or not an
        /// AttributeStoreForCore, the template is assigned as the new store; otherwise the existing
        /// store absorbs the template through UpdateWith. The return value is read back through the
        /// AttributeStore property and cast again, so it reflects whatever that property holds
        /// after the assignment or merge, and is null if that value is not an
        /// AttributeStoreForCore.
        /// </summary>
        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            var attributeStore = base.AttributeStore as AttributeStoreForCore;
            if (null == attributeStore)
            {
                base.AttributeStore = templateAttributes;
            }
            else
            {
                attributeStore.UpdateWith(templateAttributes);
            }
            return base.AttributeStore as AttributeStoreForCore;
        }

        /// <summary>
        /// A null parent throws before anything changes. The XAML parent is stored first and the
        /// Xrw parent second, so if the Parent assignment throws, XamlParent already points to the
        /// new element. Reparenting does not add a key binding for the mnemonic; that binding is
        /// made only in NewMenuButtonForXaml.
        /// </summary>
        public void Reparent(System.Windows.FrameworkElement parent) {
            if (null == parent)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            Parent = parent.ToReparentableXrwCore();
        }

        /// <summary>
        /// Builds a complete menu button: it parses the label for a mnemonic, creates the widget at
        /// position (20, 20) with size (-1, -1), attaches a new simple menu as its dropdown,
        /// subscribes the default press and click handlers, creates the default relay command and,
        /// if possible, registers an Alt+mnemonic key binding. A null label throws on the first
        /// Contains call.
        /// </summary>
        public static XrwMenuButtonForXaml NewMenuButtonForXaml(FrameworkElement parent, FrameworkElement wrapper, string label)
        {
            // Determine mnemonic
            char mnemonic = '\0';
            if (label.Contains("_") == true)
            {
                // Only the first underscore counts; any later underscores stay in the text. For
                // "A__B", uscorePos is 1, the mnemonic is '_' and the label becomes
                // "<markup>A<u>_</u>B</markup>".
                int uscorePos = label.IndexOf("_");
                // An underscore in the last position has no character after it, so no mnemonic is
                // taken and the label keeps its underscore unchanged. For "Save_", uscorePos is 4
                // and the length is 5, so 4 < 4 fails.
                if (uscorePos < label.Length -1)
                {
                    mnemonic = label[uscorePos + 1];
                    // The underscore is dropped and the following character is wrapped in
                    // underline tags. For "_File", uscorePos is 0: the prefix is "", the
                    // underlined part is "F" and the rest is "ile", which gives
                    // "<markup><u>F</u>ile</markup>" with mnemonic 'F'.
                    label = "<markup>" + label.Substring(0, uscorePos) + "<u>" + label.Substring(uscorePos + 1, 1) + "</u>" + label.Substring(uscorePos + 2) + "</markup>";
                }
            }

            // Create menu-button
            System.Drawing.Point newPosition = new System.Drawing.Point(20, 20);
            // These locals are copied into the constructor's parameters, so anything the base does
            // through its ref arguments is never read back here.
            System.Drawing.Size newSize = new System.Drawing.Size(-1, -1);

            // No left or right bitmap is passed, and neither is marked as shared.
            XrwMenuButtonForXaml widget = new XrwMenuButtonForXaml(parent, wrapper, newPosition, newSize, label, null, false, null, false);
            // Add list as dropdown
            XrwSimpleMenuForXaml list = XrwSimpleMenuForXaml.NewSimpleMenuForXaml(parent, wrapper);
            // The dropdown is created under the same XAML parent and wrapper as the button, and
            // its default events are registered before it is linked to the button.
            list.RegisterDefaultEvents();

            // Only this factory sets the dropdown and the handlers below; a button made through
            // the protected constructor alone has neither.
            widget._dropdown = list;
            widget.ButtonPress += widget.HandleButtonPressDefault;
            widget.Clicked += widget.HandleClickDefault;

            // The command pairs the default execute action with its can-execute check. It is
            // created before the key binding below is built from Execute_CommandDefault.
            widget._execute_CommandDefault = new Xrw.Utils.RelayCommand(widget.MenuButton_Execute_ActionDefault, widget.MenuButton_Execute_CanActionDefault);

            // If there is a mnemonic it is used as accelerator: Register key gesture binding with application shell
            XrwApplicationShell applicationShell = widget.ApplicationShell;
            // The application shell is read once, at creation time. If the widget has no shell
            // yet, no binding is registered here or later in this class, even when the label has a
            // mnemonic.
            if (null != applicationShell)
            {
                // Mnemonic key if defined
                if ('\0' != mnemonic)
                {
                    // Create key sym
                    X11lib.XKeySym keySym = X11lib.ToXKeySym(mnemonic);
                    // A zero key sym means the mnemonic character could not be mapped, so the
                    // binding is skipped rather than registered for key sym 0.
                    if (keySym != (X11lib.XKeySym) 0)
                    {
                        // Create binding key pattern
                        Xrw.Utils.KeyGestureBinding keyGestureBinding =
                            new Xrw.Utils.KeyGestureBinding(widget.Execute_CommandDefault, null, null, keySym, System.Windows.Input.ModifierKeys.Alt);

                        // Register binding key
                        applicationShell.InputReceiver.Add(keyGestureBinding);
                    }
                }
            }

            return widget;
        }

        /// <summary>
        /// Inside an explicit interface implementation, the simple name BackgroundBrush resolves to
        /// the inherited widget property, not to this interface member, so the accessors forward to
        /// the widget rather than calling themselves.
        /// </summary>
        X11.X11BrushInfo XrwICoreForXaml.BackgroundBrush
        {
            get
            {
                return BackgroundBrush;
            }
            set
            {
                BackgroundBrush = value;
            }
        }

        /// <summary>
        /// Each font getter and setter below forwards to the inherited widget method of the same
        /// name and returns its result unchanged; the Boolean results come straight from the
        /// widget's setters.
        /// </summary>
        string XrwICoreForXaml.GetFontFamily()
        {
            return GetFontFamily();
        }
        Boolean XrwICoreForXaml.SetFontFamily(string fontFamilyName)
        {
            return SetFontFamily(fontFamilyName);
        }
        float XrwICoreForXaml.GetFontSize()
        {
            return GetFontSize();
        }
        Boolean XrwICoreForXaml.SetFontSize(float fontSize)
        {
            return SetFontSize(fontSize);
        }
        System.Windows.FontStretch XrwICoreForXaml.GetFontStretch()
        {
            return GetFontStretch();
        }
        Boolean XrwICoreForXaml.SetFontStretch(System.Windows.FontStretch fontStretch)
        {
            return SetFontStretch(fontStretch);
        }
        System.Windows.FontStyle XrwICoreForXaml.GetFontStyle()
        {
            return GetFontStyle();
        }
        Boolean XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle)
        {
            return SetFontStyle(fontStyle);
        }
        System.Windows.FontWeight XrwICoreForXaml.GetFontWeight()
        {
            return GetFontWeight();
        }
        Boolean XrwICoreForXaml.SetFontWeight(System.Windows.FontWeight fontWeight)
        {
            return SetFontWeight(fontWeight);
        }
    }

    // Prefix 'Xrw-' for Boxes, unnecessary for other Xrw-objects
    public class XrwBoxForXaml : XrwBox, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {
        /// <summary>
        /// Same validation and storing as the menu button constructor, but the caller decides
        /// through hasOwnWindow whether the base box gets its own window; the factories below pass
        /// true for the widget variants and false for the gadget variants.
        /// </summary>
        protected XrwBoxForXaml(FrameworkElement parent, FrameworkElement wrapper, Boolean hasOwnWindow, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize) : base(parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize)
        {
            if (null == parent)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            if (null == wrapper)
            {
                throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            _xamlWrapper = wrapper;
        }
        public void RegisterDefaultEvents()
        {
        }

        /// <summary>
        /// Reads through 'as', so it returns null whenever the raw store is not an
        /// AttributeStoreForCore; writing bypasses the merge done by RenewAttributeStore.
        /// </summary>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                return __attributeStore as AttributeStoreForCore;
            }
            set
            {
                __attributeStore = value;
            }
        }
        public System.Windows.FrameworkElement XamlParent
        {
            get
            {
                return _xamlParent;
            }
        }
        public System.Windows.FrameworkElement XamlWrapper
        {
            get
            {
                return _xamlWrapper;
            }
        }

        /// <summary>
        /// Horizontal box with its own window (true). It keeps whatever orientation the base
        /// constructor leaves, unlike the vertical factory below, which overrides it.
        /// </summary>
        public static XrwBoxForXaml NewHBoxWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            System.Drawing.Point newPosition = new System.Drawing.Point(0, 0);
            System.Drawing.Size newSize = new System.Drawing.Size(-1, -1);

            return new XrwBoxForXaml(parent, wrapper, true, newPosition, newSize);
        }

        /// <summary>
        /// Same as the horizontal widget factory, plus a vertical orientation set right after
        /// construction.
        /// </summary>
        public static XrwBoxForXaml NewVBoxWidgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            System.Drawing.Point newPosition = new System.Drawing.Point(0, 0);
            System.Drawing.Size newSize = new System.Drawing.Size(-1, -1);

            XrwBoxForXaml box = new XrwBoxForXaml(parent, wrapper, true, newPosition, newSize);
            // Writes the field directly instead of calling SetOrientation, so the child-count
            // check in SetOrientation is not applied here.
            box._orientation = TOrientation.ORIENTATION_VERTICAL;

            return box;
        }

        /// <summary>
        /// Gadget variant: it passes false for hasOwnWindow and otherwise matches the horizontal
        /// widget factory.
        /// </summary>
        public static XrwBoxForXaml NewHBoxGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            System.Drawing.Point newPosition = new System.Drawing.Point(0, 0);
            System.Drawing.Size newSize = new System.Drawing.Size(-1, -1);

            return new XrwBoxForXaml(parent, wrapper, false, newPosition, newSize);
        }

        /// <summary>
        /// Gadget variant of the vertical box: no own window, orientation set to vertical after
        /// construction.
        /// </summary>
        public static XrwBoxForXaml NewVBoxGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            System.Drawing.Point newPosition = new System.Drawing.Point(0, 0);
            System.Drawing.Size newSize = new System.Drawing.Size(-1, -1);

            XrwBoxForXaml box = new XrwBoxForXaml(parent, wrapper, false, newPosition, newSize);
            box._orientation = TOrientation.ORIENTATION_VERTICAL;

            return box;
        }

        /// <summary>
        /// Replaces a missing or differently typed store with the template, or merges the template
        /// into an existing AttributeStoreForCore through UpdateWith, and then returns the store as
        /// read back through the property.
        /// </summary>
        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            var attributeStore = base.AttributeStore as AttributeStoreForCore;
            if (null == attributeStore)
            {
                base.AttributeStore = templateAttributes;
            }
            else
            {
                attributeStore.UpdateWith(templateAttributes);
            }
            return base.AttributeStore as AttributeStoreForCore;
        }

        /// <summary>
        /// Null is rejected first; then the XAML parent is updated before the Xrw parent, so a
        /// failure in the Parent setter leaves only the XAML side changed.
        /// </summary>
        public void Reparent(System.Windows.FrameworkElement parent)
        {
            if (null == parent)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            Parent = parent.ToReparentableXrwCore();
        }

        /// <summary>
        /// Orientation may change only while the box is empty. With one or more children, the call
        /// leaves _orientation untouched and returns false; with zero children, it sets the field
        /// and returns true. Internal, so only this assembly can call it.
        /// </summary>
        internal Boolean SetOrientation(TOrientation orientation)
        {
            if (_children.Count > 0)
            {
                return false;
            }
            _orientation = orientation;
            return true;
        }

        /// <summary>
        /// Forwards to the inherited BackgroundBrush; the simple name inside an explicit
        /// implementation refers to the class member, so there is no recursion.
        /// </summary>
        X11.X11BrushInfo XrwICoreForXaml.BackgroundBrush {
            get
            {
                return BackgroundBrush;
            }
            set
            {
                BackgroundBrush = value;
            }
        }

        /// <summary>
        /// The font members from here on forward to the widget's own methods and pass their results
        /// through unchanged.
        /// </summary>
        string XrwICoreForXaml.GetFontFamily() {
            return GetFontFamily();
        }
        Boolean XrwICoreForXaml.SetFontFamily(string fontFamilyName) {
            return SetFontFamily(fontFamilyName);
        }
        float XrwICoreForXaml.GetFontSize() {
            return GetFontSize();
        }
        Boolean XrwICoreForXaml.SetFontSize(float fontSize) {
            return SetFontSize(fontSize);
        }
        System.Windows.FontStretch XrwICoreForXaml.GetFontStretch() {
            return GetFontStretch();
        }
        Boolean XrwICoreForXaml.SetFontStretch(System.Windows.FontStretch fontStretch) {
            return SetFontStretch(fontStretch);
        }
        System.Windows.FontStyle XrwICoreForXaml.GetFontStyle() {
            return GetFontStyle();
        }
        Boolean XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle) {
            return SetFontStyle(fontStyle);
        }
        System.Windows.FontWeight XrwICoreForXaml.GetFontWeight() {
            return GetFontWeight();
        }
        Boolean XrwICoreForXaml.SetFontWeight(System.Windows.FontWeight fontWeight) {
            return SetFontWeight(fontWeight);
        }
    }

    // Prefix 'Xrw-' for UniformGrids, unnecessary for other Xrw-objects
    public class XrwUniformGridForXaml : XrwUniformGrid, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {
        /// <summary>
        /// Takes the same checks and arguments as the box constructor; the only factory in this
        /// class passes false for hasOwnWindow.
        /// </summary>
        protected XrwUniformGridForXaml(FrameworkElement parent, FrameworkElement wrapper, Boolean hasOwnWindow, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize) : base(parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize)
        {
            if (null == parent)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            if (null == wrapper)
            {
                throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            _xamlWrapper = wrapper;
        }
        public void RegisterDefaultEvents()
        {
        }

        /// <summary>
        /// Typed view of the raw attribute store; null when the stored object is not an
        /// AttributeStoreForCore.
        /// </summary>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                return __attributeStore as AttributeStoreForCore;
            }
            set
            {
                __attributeStore = value;
            }
        }
        public System.Windows.FrameworkElement XamlParent
        {
            get
            {
                return _xamlParent;
            }
        }
        public System.Windows.FrameworkElement XamlWrapper
        {
            get
            {
                return _xamlWrapper;
            }
        }

        /// <summary>
        /// The uniform grid is created only as a gadget, at (0, 0) with size (-1, -1) and no own
        /// window.
        /// </summary>
        public static XrwUniformGridForXaml NewUniformGridGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            System.Drawing.Point newPosition = new System.Drawing.Point(0, 0);
            System.Drawing.Size newSize = new System.Drawing.Size(-1, -1);

            return new XrwUniformGridForXaml(parent, wrapper, false, newPosition, newSize);
        }
        /// <summary>
        /// If the current store is null or of another type, the template is assigned in its place;
        /// if it is an AttributeStoreForCore, UpdateWith folds the template into it. The result is
        /// read back through AttributeStore.
        /// </summary>
        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            var attributeStore = base.AttributeStore as AttributeStoreForCore;
            if (null == attributeStore)
            {
                base.AttributeStore = templateAttributes;
            }
            else
            {
                attributeStore.UpdateWith(templateAttributes);
            }
            return base.AttributeStore as AttributeStoreForCore;
        }

        /// <summary>
        /// Throws on a null parent before changing state; then updates the XAML parent and, from
        /// it, the Xrw parent, in that order.
        /// </summary>
        public void Reparent(System.Windows.FrameworkElement parent)
        {
            if (null == parent)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            Parent = parent.ToReparentableXrwCore();
        }

        /// <summary>
        /// Explicit implementation forwarding to the inherited property; code must cast to
        /// XrwICoreForXaml to reach this accessor.
        /// </summary>
        X11.X11BrushInfo XrwICoreForXaml.BackgroundBrush {
            get
            {
                return BackgroundBrush;
            }
            set
            {
                BackgroundBrush = value;
            }
        }

        /// <summary>
        /// Forwarders to the inherited font methods; results are returned as the widget reports
        /// them.
        /// </summary>
        string XrwICoreForXaml.GetFontFamily() {
            return GetFontFamily();
        }
        Boolean XrwICoreForXaml.SetFontFamily(string fontFamilyName) {
            return SetFontFamily(fontFamilyName);
        }
        float XrwICoreForXaml.GetFontSize() {
            return GetFontSize();
        }
        Boolean XrwICoreForXaml.SetFontSize(float fontSize) {
            return SetFontSize(fontSize);
        }
        System.Windows.FontStretch XrwICoreForXaml.GetFontStretch() {
            return GetFontStretch();
        }
        Boolean XrwICoreForXaml.SetFontStretch(System.Windows.FontStretch fontStretch) {
            return SetFontStretch(fontStretch);
        }
        System.Windows.FontStyle XrwICoreForXaml.GetFontStyle() {
            return GetFontStyle();
        }
        Boolean XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle) {
            return SetFontStyle(fontStyle);
        }
        System.Windows.FontWeight XrwICoreForXaml.GetFontWeight() {
            return GetFontWeight();
        }
        Boolean XrwICoreForXaml.SetFontWeight(System.Windows.FontWeight fontWeight) {
            return SetFontWeight(fontWeight);
        }
    }

    // Prefix 'Xrw-' for Gadgets, unnecessary for other Xrw-objects
    public class XrwDockPanelForXaml : XrwDockPanel, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {
        /// <summary>
        /// Matches the other container constructors; NewDockPanelGadgetForXaml always passes false
        /// for hasOwnWindow.
        /// </summary>
        protected XrwDockPanelForXaml(FrameworkElement parent, FrameworkElement wrapper, Boolean hasOwnWindow, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize) : base(parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize)
        {
            if (null == parent)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            if (null == wrapper)
            {
                throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            _xamlWrapper = wrapper;
        }
        public void RegisterDefaultEvents()
        {
        }

        /// <summary>
        /// Returns the raw store cast with 'as' and sets the raw field with no merge.
        /// </summary>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                return __attributeStore as AttributeStoreForCore;
            }
            set
            {
                __attributeStore = value;
            }
        }
        public System.Windows.FrameworkElement XamlParent
        {
            get
            {
                return _xamlParent;
            }
        }
        public System.Windows.FrameworkElement XamlWrapper
        {
            get
            {
                return _xamlWrapper;
            }
        }

        /// <summary>
        /// The dock panel is made only as a gadget: position (0, 0), size (-1, -1), no own window.
        /// </summary>
        public static XrwDockPanelForXaml NewDockPanelGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            System.Drawing.Point newPosition = new System.Drawing.Point(0, 0);
            System.Drawing.Size newSize = new System.Drawing.Size(-1, -1);

            return new XrwDockPanelForXaml(parent, wrapper, false, newPosition, newSize);
        }
        /// <summary>
        /// Replaces the store with the template when there is no AttributeStoreForCore yet, and
        /// otherwise merges through UpdateWith; the returned value is read again from
        /// AttributeStore.
        /// </summary>
        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            var attributeStore = base.AttributeStore as AttributeStoreForCore;
            if (null == attributeStore)
            {
                base.AttributeStore = templateAttributes;
            }
            else
            {
                attributeStore.UpdateWith(templateAttributes);
            }
            return base.AttributeStore as AttributeStoreForCore;
        }

        /// <summary>
        /// A null parent throws. Otherwise the stored XAML parent changes first and the Xrw parent
        /// is then derived from it through ToReparentableXrwCore.
        /// </summary>
        public void Reparent(System.Windows.FrameworkElement parent)
        {
            if (null == parent)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            Parent = parent.ToReparentableXrwCore();
        }

        /// <summary>
        /// The explicit interface member forwards to the inherited BackgroundBrush in both
        /// directions.
        /// </summary>
        X11.X11BrushInfo XrwICoreForXaml.BackgroundBrush
        {
            get
            {
                return BackgroundBrush;
            }
            set
            {
                BackgroundBrush = value;
            }
        }

        /// <summary>
        /// The font accessors below delegate to the inherited widget methods of the same name.
        /// </summary>
        string XrwICoreForXaml.GetFontFamily()
        {
            return GetFontFamily();
        }
        Boolean XrwICoreForXaml.SetFontFamily(string fontFamilyName)
        {
            return SetFontFamily(fontFamilyName);
        }
        float XrwICoreForXaml.GetFontSize()
        {
            return GetFontSize();
        }
        Boolean XrwICoreForXaml.SetFontSize(float fontSize)
        {
            return SetFontSize(fontSize);
        }
        System.Windows.FontStretch XrwICoreForXaml.GetFontStretch()
        {
            return GetFontStretch();
        }
        Boolean XrwICoreForXaml.SetFontStretch(System.Windows.FontStretch fontStretch)
        {
            return SetFontStretch(fontStretch);
        }
        System.Windows.FontStyle XrwICoreForXaml.GetFontStyle()
        {
            return GetFontStyle();
        }
        Boolean XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle)
        {
            return SetFontStyle(fontStyle);
        }
        System.Windows.FontWeight XrwICoreForXaml.GetFontWeight()
        {
            return GetFontWeight();
        }
        Boolean XrwICoreForXaml.SetFontWeight(System.Windows.FontWeight fontWeight)
        {
            return SetFontWeight(fontWeight);
        }
    }

    // Prefix 'Xrw-' for Grids, unnecessary for other Xrw-objects
    public class XrwGridFormForXaml : XrwGridForm, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml, XrwICoreForXamlExt, XrwIConstraintForXaml
    {
        /// <summary>
        /// Same constructor pattern as the other containers; the grid additionally implements
        /// XrwICoreForXamlExt and XrwIConstraintForXaml, which the members further down serve.
        /// </summary>
        protected XrwGridFormForXaml(FrameworkElement parent, FrameworkElement wrapper, Boolean hasOwnWindow, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize) : base(parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize)
        {
            if (null == parent)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            if (null == wrapper)
            {
                throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            _xamlWrapper = wrapper;
        }
        public void RegisterDefaultEvents()
        {
        }

        /// <summary>
        /// Typed access to the raw store: the getter casts with 'as', and the setter stores the
        /// value as given.
        /// </summary>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                return __attributeStore as AttributeStoreForCore;
            }
            set
            {
                __attributeStore = value;
            }
        }
        public System.Windows.FrameworkElement XamlParent
        {
            get
            {
                return _xamlParent;
            }
        }
        public System.Windows.FrameworkElement XamlWrapper
        {
            get
            {
                return _xamlWrapper;
            }
        }

        /// <summary>
        /// The grid form is made only as a gadget at (0, 0) with size (-1, -1) and no own window.
        /// </summary>
        public static XrwGridFormForXaml NewGridGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            System.Drawing.Point newPosition = new System.Drawing.Point(0, 0);
            System.Drawing.Size newSize = new System.Drawing.Size(-1, -1);

            return new XrwGridFormForXaml(parent, wrapper, false, newPosition, newSize);
        }
        /// <summary>
        /// Takes the first entry of ChildrenFullAccess and unwraps it. The result is null when
        /// there are no children, because FirstOrDefault returns null and the '?.' skips Unwrap, or
        /// when the unwrapped object is not an XrwIObjectForXaml. Children after the first are
        /// ignored.
        /// </summary>
        public XrwIObjectForXaml Child
        {
            get
            {
                return ChildrenFullAccess.FirstOrDefault()?.Unwrap() as XrwIObjectForXaml;
            }
        }
        /// <summary>
        /// Internal accessors expose the column and row definitions to this assembly without a
        /// setter, so callers can change the collections' contents but cannot swap them out.
        /// </summary>
        internal LaneDefCollection ColumnCollection
        {
            get
            {
                return _columnCollection;
            }
        }
        internal LaneDefCollection RowCollection
        {
            get
            {
                return _rowCollection;
            }
        }

        /// <summary>
        /// Returns the grid itself typed as XrwCore, so code that holds the grid through an
        /// interface can reach its base widget without a cast.
        /// </summary>
        public XrwCore Implementation
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Assigns the template when no AttributeStoreForCore is present, or merges it into the
        /// existing one with UpdateWith, and then returns the property's value cast again.
        /// </summary>
        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            var attributeStore = base.AttributeStore as AttributeStoreForCore;
            if (null == attributeStore)
            {
                base.AttributeStore = templateAttributes;
            }
            else
            {
                attributeStore.UpdateWith(templateAttributes);
            }
            return base.AttributeStore as AttributeStoreForCore;
        }

        /// <summary>
        /// A null check comes first; the XAML parent is then stored, and only after that is the Xrw
        /// parent replaced with the result of ToReparentableXrwCore.
        /// </summary>
        public void Reparent(System.Windows.FrameworkElement parent)
        {
            if (null == parent)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            Parent = parent.ToReparentableXrwCore();
        }

        /// <summary>
        /// The explicit interface member forwards to the inherited ResetToOneChild and returns its
        /// result unchanged.
        /// </summary>
        XrwICompositeChildWrapper XrwIConstraintForXaml.ResetToOneChild(XrwICompositeChildWrapper childWrapper)
        {
            return ResetToOneChild(childWrapper);
        }

        /// <summary>
        /// Forwards to the inherited property; an explicit implementation cannot be named
        /// unqualified, so this does not recurse.
        /// </summary>
        X11.X11BrushInfo XrwICoreForXaml.BackgroundBrush {
            get
            {
                return BackgroundBrush;
            }
            set
            {
                BackgroundBrush = value;
            }
        }

        /// <summary>
        /// Interface font getters and setters delegate one-to-one to the inherited widget methods.
        /// </summary>
        string XrwICoreForXaml.GetFontFamily() {
            return GetFontFamily();
        }
        Boolean XrwICoreForXaml.SetFontFamily(string fontFamilyName) {
            return SetFontFamily(fontFamilyName);
        }
        float XrwICoreForXaml.GetFontSize() {
            return GetFontSize();
        }
        Boolean XrwICoreForXaml.SetFontSize(float fontSize) {
            return SetFontSize(fontSize);
        }
        System.Windows.FontStretch XrwICoreForXaml.GetFontStretch() {
            return GetFontStretch();
        }
        Boolean XrwICoreForXaml.SetFontStretch(System.Windows.FontStretch fontStretch) {
            return SetFontStretch(fontStretch);
        }
        System.Windows.FontStyle XrwICoreForXaml.GetFontStyle() {
            return GetFontStyle();
        }
        Boolean XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle) {
            return SetFontStyle(fontStyle);
        }
        System.Windows.FontWeight XrwICoreForXaml.GetFontWeight() {
            return GetFontWeight();
        }
        Boolean XrwICoreForXaml.SetFontWeight(System.Windows.FontWeight fontWeight) {
            return SetFontWeight(fontWeight);
        }
    }

    // Prefix 'Xrw-' for Gadgets, unnecessary for other Xrw-objects
    public class XrwViewportForXaml : XrwViewport, XrwICompositeChild, XrwIObjectForXaml, XrwICoreForXaml
    {
        /// <summary>
        /// Shares the container constructor pattern; the viewport factory passes false for
        /// hasOwnWindow.
        /// </summary>
        protected XrwViewportForXaml(FrameworkElement parent, FrameworkElement wrapper, Boolean hasOwnWindow, System.Drawing.Point assignedPosition, System.Drawing.Size assignedSize) : base(parent.UnderlayingObjectForXaml as XrwCore, hasOwnWindow, ref assignedPosition, ref assignedSize)
        {
            if (null == parent)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            if (null == wrapper)
            {
                throw new System.ArgumentNullException("wrapper", "The wrapper must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            _xamlWrapper = wrapper;
        }
        public void RegisterDefaultEvents()
        {
        }

        /// <summary>
        /// The getter yields null unless the raw store is an AttributeStoreForCore; the setter
        /// writes the value through unchanged.
        /// </summary>
        public AttributeStoreForCore UnderlayingAttributeStore
        {
            get
            {
                return __attributeStore as AttributeStoreForCore;
            }
            set
            {
                __attributeStore = value;
            }
        }
        public System.Windows.FrameworkElement XamlParent
        {
            get
            {
                return _xamlParent;
            }
        }
        public System.Windows.FrameworkElement XamlWrapper
        {
            get
            {
                return _xamlWrapper;
            }
        }

        /// <summary>
        /// The viewport is made only as a gadget, at (0, 0) with size (-1, -1) and no own window.
        /// </summary>
        public static XrwViewportForXaml NewViewportGadgetForXaml(FrameworkElement parent, FrameworkElement wrapper)
        {
            System.Drawing.Point newPosition = new System.Drawing.Point(0, 0);
            System.Drawing.Size newSize = new System.Drawing.Size(-1, -1);

            return new XrwViewportForXaml(parent, wrapper, false, newPosition, newSize);
        }
        /// <summary>
        /// When the current store is null or of another type, the template becomes the store;
        /// otherwise UpdateWith merges it in. The return value is the property read back and cast.
        /// </summary>
        public AttributeStoreForCore RenewAttributeStore(AttributeStoreForCore templateAttributes)
        {
            var attributeStore = base.AttributeStore as AttributeStoreForCore;
            if (null == attributeStore)
            {
                base.AttributeStore = templateAttributes;
            }
            else
            {
                attributeStore.UpdateWith(templateAttributes);
            }
            return base.AttributeStore as AttributeStoreForCore;
        }

        /// <summary>
        /// Null is rejected before any change; the XAML parent is updated first, and then the Xrw
        /// parent is derived from it.
        /// </summary>
        public void Reparent(System.Windows.FrameworkElement parent)
        {
            if (null == parent)
            {
                throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
            }
            _xamlParent = parent;
            Parent = parent.ToReparentableXrwCore();
        }

        /// <summary>
        /// Both accessors pass straight through to the inherited BackgroundBrush.
        /// </summary>
        X11.X11BrushInfo XrwICoreForXaml.BackgroundBrush {
            get
            {
                return BackgroundBrush;
            }
            set
            {
                BackgroundBrush = value;
            }
        }

        /// <summary>
        /// The remaining members forward the interface's font calls to the inherited widget methods
        /// and return their results as given.
        /// </summary>
        string XrwICoreForXaml.GetFontFamily() {
            return GetFontFamily();
        }
        Boolean XrwICoreForXaml.SetFontFamily(string fontFamilyName) {
            return SetFontFamily(fontFamilyName);
        }
        float XrwICoreForXaml.GetFontSize() {
            return GetFontSize();
        }
        Boolean XrwICoreForXaml.SetFontSize(float fontSize) {
            return SetFontSize(fontSize);
        }
        System.Windows.FontStretch XrwICoreForXaml.GetFontStretch() {
            return GetFontStretch();
        }
        Boolean XrwICoreForXaml.SetFontStretch(System.Windows.FontStretch fontStretch) {
            return SetFontStretch(fontStretch);
        }
        System.Windows.FontStyle XrwICoreForXaml.GetFontStyle() {
            return GetFontStyle();
        }
        Boolean XrwICoreForXaml.SetFontStyle(System.Windows.FontStyle fontStyle) {
            return SetFontStyle(fontStyle);
        }
        System.Windows.FontWeight XrwICoreForXaml.GetFontWeight() {
            return GetFontWeight();
        }
        Boolean XrwICoreForXaml.SetFontWeight(System.Windows.FontWeight fontWeight) {
            return SetFontWeight(fontWeight);
        }
    }
}
