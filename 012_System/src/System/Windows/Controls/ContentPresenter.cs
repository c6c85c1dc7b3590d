/*
 * Shows one piece of content inside a framework element backed by a label core built on the most
 * recently created window. The static constructor makes this type an owner of ContentControl's
 * Content property with OnContentChanged as callback, and creates two shared templates: one
 * installs UIElement content directly, the other wraps other content in a TextBlock. On every
 * change, OnContentChanged chooses a template by content type and reuses an existing TextBlock for
 * strings. It then invalidates the presenter and, if present, the main window's shade. Every
 * constructor ends in the two-argument one, which throws when no window exists yet.
 */
using System;
using System.Diagnostics;
using X11;
using XrwXAML;

namespace System.Windows.Controls
{
    /// <summary>
    /// Represents a ContentPresenter class which is 'a thin wrapper' around Label Core.
    /// </summary>
    public class ContentPresenter : FrameworkElement
    {
        #region Static stuff

        static DependencyObjectType _dType;
        public static readonly DependencyProperty ContentProperty;
        static DataTemplate StringDataTemplate;
        static DataTemplate UIElementDataTemplate;
        public static readonly DependencyProperty ContentStringFormatProperty;

        #endregion Static stuff
        #region Constructors

        /// <summary>
        /// Each public constructor chains to the two-argument one, so the same window check and
        /// label setup apply to all four.
        /// </summary>
        public ContentPresenter()
            : this(false, "")
        {
        }

        public ContentPresenter(string text)
            : this(false, text)
        {
        }

        public ContentPresenter(bool needsOwnWindow)
            : this(needsOwnWindow, "")
        {
        }

        /// <summary>
        /// Throws when no window has been created yet; needsOwnWindow selects the widget factory
        /// (true) or the gadget factory (false) for the label core, which receives this presenter
        /// and the initial text.
        /// </summary>
        public ContentPresenter(bool needsOwnWindow, string text)
        {
            var window = FrameworkElement.RecentlyCreatedWindow;
            if (window == null)
            {
                throw new NullReferenceException("The current application must have at least one 'Window'!");
            }

            XrwLabelForXaml coreLabel = null;
            if (needsOwnWindow)
            {
                coreLabel = XrwLabelForXaml.NewLabelWidgetForXaml(window, this, text);
            }
            else
            {
                coreLabel = XrwLabelForXaml.NewLabelGadgetForXaml(window, this, text);
            }

            coreLabel.ShadowColorLight = coreLabel.ShadowColorDark;

            coreLabel.FrameType = TFrameType.RAISED;
            coreLabel.FrameWidth = 0;

            //
            // Set transparent Background
            //
            coreLabel.SetBackgroundTransparent();
            


            SetUnderlayingObject(coreLabel);


            // hack, just ensure only Label Core is used now...
            coreLabel.HorzTextAlign = 0.5f;
            coreLabel.VertTextAlign = 0.5f;
        }

        /// <summary>
        /// Runs once before the type is first used. AddOwner shares ContentControl's Content
        /// property identity but attaches this type's metadata, so changes on a presenter go to
        /// OnContentChanged and affect render, measure and arrange; the default is null.
        /// </summary>
        static ContentPresenter()
        {
            _dType = DependencyObjectType.FromClrType(typeof(ContentPresenter));

            var contentMetadata = new FrameworkPropertyMetadata
                (
                null, // no default value - only binding of Text allowed
                FrameworkPropertyMetadataOptions.AffectsRender |
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnContentChanged),
                null
                );
            ContentProperty = ContentControl.ContentProperty.AddOwner(typeof(ContentPresenter), contentMetadata);

            var contentStringFormatMetadata = new FrameworkPropertyMetadata
                (
                null, // no default value - only binding of Content allowed
                FrameworkPropertyMetadataOptions.None,
                new PropertyChangedCallback(FrameworkElement.InvalidateVisualAfterPropertyChanged),
                null
                );
            // Changes to ContentStringFormat only invalidate the visual through the shared
            // FrameworkElement callback; no layout flag is set.
            ContentStringFormatProperty = DependencyProperty.Register(
                "ContentStringFormat",
                typeof(string),
                typeof(ContentControl),
                contentStringFormatMetadata
                );

            // Both templates are created once and shared by every presenter; they keep no
            // per-presenter state and read everything from the container passed to
            // BuildVisualTree.
            StringDataTemplate = new StringContentTemplate();
            UIElementDataTemplate = new UIElementContentTemplate();
        }

        #endregion Constructors
        #region Properties

        /// <summary>
        /// Gets the (larger underLaying Label Core Structure)...
        /// </summary>
        internal XrwXAML.XrwLabelForXaml UnderlayingLabel
        {
            get
            {
                // Null whenever the underlying object is missing or is not a label core.
                return UnderlayingObjectForXaml as XrwXAML.XrwLabelForXaml;
            }
        }

        /// <summary>
        /// Gets or sets the content to display within this container.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.BindsTwoWayByDefault(true)]
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Description("Get or set the content to display.")]
        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the content format string.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.BindsTwoWayByDefault(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Get or set the content format string.")]
        public string ContentStringFormat
        {
            get { return (string)GetValue(ContentStringFormatProperty); }
            set
            {
                SetValue(ContentStringFormatProperty, value);
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Resolves in order: ParentBuffer when set; otherwise, when an underlying object exists,
        /// its XamlParent, returned even if that is null; only without an underlying object does it
        /// fall back to the most recently created window.
        /// </summary>
        public override object Parent
        {
            get
            {
                if (ParentBuffer != null)
                {
                    return ParentBuffer;
                }

                // HINT - we need this for FindOuterContainer() to work in Label print...

                if (UnderlayingObjectForXaml != null)
                {
                    return UnderlayingObjectForXaml.XamlParent;
                }

                // NOTE - fix for default creator broken

                return FrameworkElement.RecentlyCreatedWindow;
            }
        }

        #endregion Properties

        #region Event stuff

        /// <summary>
        /// Only a ContentPresenter or subclass is accepted; the branch is chosen from the new
        /// Content's runtime type, and every branch ends with a redraw request.
        /// </summary>
        static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var presenter = d as ContentPresenter;
            if (presenter == null)
            {
                throw new ArgumentException("The DependencyObject 'd' must be of type '" + typeof(ContentPresenter).Name + "' or any derived class.");
            }

            if (presenter.Content is UIElement)
            {
                // A presenter without children always builds. Otherwise it rebuilds only if child
                // 0 differs from the new element, so setting the same element again does no work;
                // example: element E arrives with 0 children and is built, and if that leaves E as
                // child 0 the check below finds them equal and does not build a second time.
                if (presenter.InternalVisualChildrenCount == 0)
                {
                    UIElementDataTemplate.BuildVisualTree(presenter);
                }
                if (presenter.InternalVisualChildrenCount > 0 && presenter.Content != presenter.InternalGetVisualChild(0))
                {
                    UIElementDataTemplate.BuildVisualTree(presenter);
                }
            }
            else if (presenter.Content is string)
            {
                // A TextBlock already at child 0 is reused by replacing its text; with no child or
                // a child of another type, the string template removes the old child and creates a
                // new TextBlock.
                var textBlock = presenter.InternalVisualChildrenCount > 0 ? presenter.InternalGetVisualChild(0) as System.Windows.Controls.TextBlock : null;

                if (textBlock != null)
                {
                    textBlock.Text = presenter.Content as string;
                }
                else
                {
                    StringDataTemplate.BuildVisualTree(presenter);
                }
            }
            else
            {
                // Null content and other types such as numbers are logged and then handed to the
                // string template, which removes the previous child and shows their text, if any.
                X11.SimpleLog.LogLine(TraceEventType.Error, presenter.GetType().Name + @"OnContentChanged (): Content is neiter a '" + (typeof(UIElement).Name) + "' or derived class nor a '" + (typeof(String).Name) + "' or derived class but a '" + (presenter.Content != null ? presenter.Content.GetType().Name : "null") + "'. Can't process content!");
                StringDataTemplate.BuildVisualTree(presenter);
            }

            presenter.InvalidateVisual();
            // Besides the presenter, the main window's shade is invalidated too, but only when an
            // application and its main window both exist.
            if ((XrwXAML.Application.Current != null) && (XrwXAML.Application.Current.MainWindow != null))
            {
                XrwXAML.Application.Current.MainWindow.InvalidateShade();
            }
        }

        #endregion Event stuff

        #region Methods

        protected override void OnRender(Media.DrawingContext drawingContext)
        {
            if (TemplatedParent == null)
            {
                return;
            }

            // Here I can change the position of the UnderlayingLabelWidget or Draw more...
        }

        #endregion Methods
        #region Internal classes

        /// <summary>
        /// This is the max content template!
        /// </summary>
        class UIElementContentTemplate : DataTemplate
        {
            public UIElementContentTemplate()
            {
                CanBuildVisualTree = true;
            }

            /// <summary>
            /// Removes the current child 0, then installs Content as template root. Returns false
            /// when Content is not a UIElement, which leaves the presenter without a child.
            /// </summary>
            internal override bool BuildVisualTree(FrameworkElement container)
            {
                // expand template
                try
                {
                    // The cast throws InvalidCastException for any container that is not a
                    // ContentPresenter.
                    var presenter = (ContentPresenter)container;

                    // cleanup previous children if possible
                    if (presenter.InternalVisualChildrenCount > 0)
                    {
                        var child = presenter.InternalGetVisualChild(0);
                        if (child != null)
                        {
                            presenter.InternalRemoveVisualChild(child);
                        }
                    }

                    var content = presenter.Content as UIElement;
                    if (content != null)
                    {
                        // The two-argument overload checks the visual parent, so an element
                        // already shown under another framework element is first taken away from
                        // it.
                        StyleHelper.AddCustomTemplateRoot(container, content);
                    }

                    return content == null ? false : true;
                }
                finally
                {
                }
            }
        }


        /// <summary>
        /// The old text content template.
        /// </summary>
        class StringContentTemplate : DataTemplate
        {
            public StringContentTemplate()
            {
                CanBuildVisualTree = true;
            }

            internal override bool BuildVisualTree(FrameworkElement container)
            {
                // expand template
                try
                {
                    var presenter = (ContentPresenter)container;

                    // cleanup previous children if possible
                    if (presenter.InternalVisualChildrenCount > 0)
                    {
                        var child = presenter.InternalGetVisualChild(0);
                        if (child != null)
                        {
                            presenter.InternalRemoveVisualChild(child);
                        }
                    }

                    // Null content yields no TextBlock and false, so after the removal above the
                    // presenter is left empty.
                    var result = DefaultExpansion(presenter.Content, presenter);
                    return (result == null) ? false : true;
                }
                finally
                {
                }
            }

            UIElement DefaultExpansion(object content, ContentPresenter presenter)
            {
                if (content == null)
                {
                    return null; // only for child invisibility...
                }

                //
                // Cerate Default Text Visual Child
                //
                var textBlock = new Controls.TextBlock();
                textBlock.IsContentPresenterContainer = true;

                // Passes false because the TextBlock was just created and can have no visual
                // parent; StyleHelper only asserts that in debug builds.
                if (presenter != null)
                {
                    //
                    // force into the visual tree
                    //
                    StyleHelper.AddCustomTemplateRoot(presenter, textBlock, false);
                }

                // HINT - needed because Rendering doesn't go this way (ContentPresenter.OnRender) of View on other widgets. For example Button
                textBlock.TemplatedParent = presenter.TemplatedParent;

                DefaultExpansionSetText(textBlock, content, presenter);

                return textBlock;
            }

            void DefaultExpansionSetText(Controls.TextBlock textBlock, object content, ContentPresenter presenter)
            {
                // Any non-null content is shown through ToString; example: an int 42 becomes the
                // text "42", and a string shows unchanged.
                textBlock.Text = content.ToString();
            }
        }


        #endregion Internal classes
    }
}
