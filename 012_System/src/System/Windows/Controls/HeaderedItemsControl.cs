using System;
using System.ComponentModel;


namespace System.Windows.Controls
	{
	/// <summary>Represents the base class for controls that have and display a header, as well as items.</summary>
	public partial class HeaderedItemsControl: ItemsControl
		{
		/// <summary>
		/// The type key is computed once in the type constructor and returned as the theme style
		/// key.
		/// </summary>
		private static DependencyObjectType _dType;


		#region -  Dependency Properties  -

		/// <summary>Identifies the 'HasHeader' dependency property.</summary>
		public static readonly DependencyProperty HasHeaderProperty;

		/// <summary>Identifies the 'Header' dependency property. The value of this property is an item that labels the control.</summary>
		public static readonly DependencyProperty HeaderProperty;

		/// <summary>Identifies the 'HeaderStringFormat' dependency property..</summary>
		public static readonly DependencyProperty HeaderStringFormatProperty;

		#endregion


		#region -  Construction  -

		/// <summary>Creates a new instance of the <see cref="HeaderedItemsControl">HeaderedItemsControl</see> class.</summary>
		public HeaderedItemsControl()
			{
			}

		#endregion


		#region -  Type Construction  -

		static HeaderedItemsControl()
			{
			// _dType must be assigned here because ThemeStyleKey returns it for every instance.
			_dType				= DependencyObjectType.FromClrType(typeof(HeaderedItemsControl));
			FrameworkPropertyMetadata metaData =
				new FrameworkPropertyMetadata(false);
			// HasHeader has no public setter, and nothing shown sets it.
			HasHeaderProperty	= DependencyProperty.Register("HasHeader", typeof(bool), typeof(HeaderedItemsControl), metaData);

			// Header is stored through GetHeader and SetHeader, binds two way by default and
			// invalidates the visual after a change.
			XrwObjectPropertyMetadata dataAsObjectMetaData =
				new XrwObjectPropertyMetadata(null,
					FrameworkPropertyMetadataOptions.BindsTwoWayByDefault |
					FrameworkPropertyMetadataOptions.AffectsRender,
					FrameworkElement.InvalidateVisualAfterPropertyChanged, null, null,
					GetHeader, SetHeader);

			HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(HeaderedItemsControl), dataAsObjectMetaData);

			FrameworkPropertyMetadata headerStringFormatMetaData =
				new FrameworkPropertyMetadata(null);
			HeaderStringFormatProperty	= DependencyProperty.Register("HeaderStringFormat", typeof(string), typeof(HeaderedItemsControl), headerStringFormatMetaData);
			}

		#endregion


		#region -  Public Properties  -

		internal override DependencyObjectType ThemeStyleKey
			{
			get {return _dType;}
			}

		/// <summary>Gets a value that indicates whether this <see cref="HeaderedItemsControl">HeaderedItemsControl</see> has a header.</summary>
		[Browsable(false), Bindable(false), Category("Appearance"), Description("Get a value that indicates whether this System.Windows.Controls.HeaderedItemsControl has a header.")]
		public bool HasHeader
			{
			get {return (bool)GetValue(HasHeaderProperty);}
			}

		/// <summary>Gets or sets the item that labels the control.</summary>
		[Browsable(true), Bindable(true), Category("Appearance"), Description("Get or set the item that labels the control."), BindsTwoWayByDefault(true)]
		public object Header
			{
			get {return GetValue(HeaderProperty);}
			set	{SetValue(HeaderProperty, value);}
			}

		/// <summary>Gets or sets a composite string that specifies how to format the <see cref="Header">Header</see> property if it is displayed as a string.</summary>
		[Browsable(true), Bindable(true), Category("Appearance"), Description("Get or set a composite string that specifies how to format the 'Header' property if it is displayed as a string."), BindsTwoWayByDefault(true)]
		public string HeaderStringFormat
			{
			get {return (string)GetValue(HeaderStringFormatProperty);}
			set	{SetValue(HeaderStringFormatProperty, value);}
			}


		#region -  XrwObject Handling  -

		private static object GetHeader(DependencyObject d)
			{
			HeaderedItemsControl headerItemsControl =	d as HeaderedItemsControl;
			if(headerItemsControl == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'HeaderedItemsControl'.");
				}
			return headerItemsControl.InternalGetHeader();
			}

		private static void SetHeader(DependencyObject d, object value)
			{
			HeaderedItemsControl headerItemsControl =	d as HeaderedItemsControl;
			if(headerItemsControl == null)
				{
				throw new ArgumentException("The DependencyObject 'd' must be of type 'HeaderedItemsControl'.");
				}
			// Only null or a string is accepted as a header, although the property is typed as
			// object.
			if(value != null && (value as string) == null)
				{
				throw new ArgumentException("The object 'value' must be of type 'System.String'.");
				}
			// The visual is invalidated only when InternalSetHeader reports true.
			if(headerItemsControl.InternalSetHeader(value) == true)
				{
				headerItemsControl.InvalidateVisual();
				}
			}

		#endregion


		#endregion
		}
	}
