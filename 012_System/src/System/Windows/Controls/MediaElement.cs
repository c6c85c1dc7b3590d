/*
 * Media element that registers two MediaState dependency properties, LoadedBehavior and
 * UnloadedBehavior, and exposes a theme style key built from its own CLR type. All of this happens
 * once in the static constructor, so the property identifiers and the key exist before any
 * instance is created.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace System.Windows.Controls
{
    public class MediaElement : FrameworkElement
    {
        public MediaElement()
        {
        }

        static MediaElement()
        {
            // We register DependencyObjectType with the name of this class
            _dType = DependencyObjectType.FromClrType(typeof(MediaElement));

            // LoadedBehavior defaults to MediaState.Play, with no framework metadata options and
            // LoadedBehaviorPropertyChanged as its change callback.
            FrameworkPropertyMetadata lbMetadata = new FrameworkPropertyMetadata(
                MediaState.Play,
                FrameworkPropertyMetadataOptions.None,
                new PropertyChangedCallback(LoadedBehaviorPropertyChanged),
                null,
                null,
                false);

            // The returned identifier is kept in the public static field, which is how code
            // outside the class refers to this property.
            LoadedBehaviorProperty = DependencyProperty.Register("LoadedBehavior", typeof(MediaState), typeof(MediaElement), lbMetadata);

            // UnloadedBehavior uses the same layout, but defaults to MediaState.Close and has its
            // own change callback.
            FrameworkPropertyMetadata ubMetadata = new FrameworkPropertyMetadata(
                MediaState.Close,
                FrameworkPropertyMetadataOptions.None,
                new PropertyChangedCallback(UnloadedBehaviorPropertyChanged),
                null,
                null,
                false);

            UnloadedBehaviorProperty = DependencyProperty.Register("UnloadedBehavior", typeof(MediaState), typeof(MediaElement), ubMetadata);
        }

        /// <summary>
        /// Returns the single DependencyObjectType built in the static constructor, so every
        /// MediaElement instance reports the same key.
        /// </summary>
        internal override DependencyObjectType ThemeStyleKey
        {
            get
            {
                return _dType;
            }
        }

        [Browsable(true), Bindable(true), BindsTwoWayByDefault(true), Category("Appearance"), Description("Get or set the loaded behavior of the media element.")]
        public MediaState LoadedBehavior
        {
            get
            {
                return MediaState.Manual;
            }

            set
            {
                return;
            }
        }

        [Browsable(true), Bindable(true), BindsTwoWayByDefault(true), Category("Appearance"), Description("Get or set the unloaded behavior of the media element.")]
        public MediaState UnloadedBehavior
        {
            get
            {
                return MediaState.Manual;
            }

            set
            {
                return;
            }
        }

        private static void LoadedBehaviorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.IsASubPropertyChange)
            {
                return;
            }

            MediaElement instance = (MediaElement)d;

            if (instance == null)
            {
                return;
            }
        }

        private static void UnloadedBehaviorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.IsASubPropertyChange)
            {
                return;
            }

            MediaElement instance = (MediaElement)d;

            if (instance == null)
            {
                return;
            }
        }

        /// <summary>LoadedBehavior Dependency Property</summary>
        public static readonly System.Windows.DependencyProperty LoadedBehaviorProperty;

        /// <summary>UnloadedBehavior Dependency Property</summary>
        public static readonly System.Windows.DependencyProperty UnloadedBehaviorProperty;

        /// <summary> This dependency object type </summary>
        private static DependencyObjectType _dType;
    }
}
