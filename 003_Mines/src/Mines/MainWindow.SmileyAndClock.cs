/*
 * Builds the smiley image and three seven-segment digits at runtime through reflection, attaching
 * each to its parent and setting its properties and handlers, logging most failures.
 */
namespace Mines
{
	using System;
	using System.Data;
	using System.Diagnostics;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Markup;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Controls.Ribbon;
	using System.Windows;
	using System.Windows.ExtControls;
	using System.Windows.Input;
	using System.Windows.Media;
public partial class MainWindow : XrwXAML.Window, IComponentConnector, XrwXAML.IView {
		
		/// <summary>
		/// Each child is created only when its parent field is already set; the three digits get
		/// grid constraints "9", "10" and "11" in order.
		/// </summary>
		private void InitializeComponentPart4()
		{
		
			if ( this.borderSmily != null ) {

				this.imageSmily = new System.Windows.Controls.Image();

			if ( this.imageSmily != null ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.borderSmily) &&
				System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.imageSmily))
			      {
			      	if (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.borderSmily) != null &&
			      	   System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.borderSmily).CommandPanel != null &&
			      	   System.Windows.FrameworkElementExtension.IsFrameworkElement(this.imageSmily))
			      	{
			      		System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.borderSmily)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.imageSmily));
			      	}
			      }
				else
				if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.borderSmily) &&
				System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.imageSmily))
			      {
			      	if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.borderSmily) != null  &&
			      	   System.Windows.FrameworkElementExtension.IsFrameworkElement(this.imageSmily))
			      	{
			      		System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.borderSmily)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.imageSmily));
			      	}
			      }
				else
				if (System.Windows.Controls.PanelExtension.IsPanel(this.borderSmily))
			      	{
				      	PropertyInfo propertyInfo = this.borderSmily.GetType().GetProperty("Children");
				      	if (propertyInfo != null && System.Windows.UIElementExtension.IsUIElement(this.imageSmily))
				      	{
				      		UIElementCollection ownerCollection = propertyInfo.GetValue(this.borderSmily, null) as UIElementCollection;
					      	if (ownerCollection != null)
					      	{
					      		ownerCollection.Add(System.Windows.UIElementExtension.ToUIElement(this.imageSmily));
					      	}
				      	}
				      }
				else
				if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.borderSmily))
			      {
				      if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.imageSmily))
				      {
					      System.Windows.FrameworkElementExtension.ToIAddChild(this.borderSmily).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.imageSmily));
				      }
			      }
				else
				if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.borderSmily))
				{
			      	PropertyInfo propertyInfo = this.borderSmily.GetType().GetProperty("Content");
			      	if (propertyInfo != null)
			      	{
				      	propertyInfo.SetValue(this.borderSmily, this.imageSmily, null);
			      	}
				}
				else
			      if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.borderSmily))
				{
				      if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.imageSmily))
				      {
					      System.Windows.FrameworkElementExtension.ToIAddChild(this.borderSmily).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.imageSmily));
				      }
				}


				PropertyInfo propertyInfoName = this.imageSmily.GetType().GetProperty("Name");
				if (propertyInfoName != null)
				{
					propertyInfoName.SetValue(this.imageSmily, "imageSmily", null);
				}
				else
				{
					X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'imageSmily'. Continue anyway.");
				}

				System.Windows.Media.ImageSource imageSource = null;
				try {
					imageSource = (System.Windows.Media.ImageSource)XrwXAML.XalmRuntimeHelper.FindResource("SmilyGood", this.imageSmily);
					if ( imageSource == null )
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't find static resource 'SmilyGood' for 'imageSmily'!");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't create isƒSourceƒimageSmily'! {0}", ex.Message);
				}

				if ( imageSource != null ){
					PropertyInfo propertyInfo = this.imageSmily.GetType().GetProperty("Source");
					if (propertyInfo != null)
					{
						propertyInfo.SetValue(this.imageSmily, imageSource, null);
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'Source' property to assign value 'isƒSourceƒimageSmily'. This might cause subsequent errors. Continue anyway.");
					}
				}

				try {
					PropertyInfo propertyInfostatus = this.imageSmily.GetType().GetProperty("ToolTip");
					if (propertyInfostatus != null)
					{
						Type type = propertyInfostatus.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("Show the game state. Or restart the game.");
							propertyInfostatus.SetValue(this.imageSmily, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("Show the game state. Or restart the game.", type);
								propertyInfostatus.SetValue(this.imageSmily, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("Show the game state. Or restart the game.", type);
								propertyInfostatus.SetValue(this.imageSmily, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance 'imageSmily' to assign value 'Show the game state. Or restart the game.'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'imageSmily'! {0}", ex.Message);
				}
				System.Reflection.EventInfo eventInfoHandleStatusMouseEnter = this.imageSmily.GetType().GetEvent("MouseEnter");
				if (eventInfoHandleStatusMouseEnter != null)
				{
					Delegate eventHandlerStatusMouseEnter = Delegate.CreateDelegate(typeof(MouseEventHandler), this, GetType().GetMethod("HandleStatusMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance));
					eventInfoHandleStatusMouseEnter.AddEventHandler(this.imageSmily, eventHandlerStatusMouseEnter);
				}
				else
				{
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'MouseEnter' event to assign value 'HandleStatusMouseEnter'. This might cause subsequent errors. Continue anyway.");
				}

				System.Reflection.EventInfo eventInfoHandleStatusMouseLeave = this.imageSmily.GetType().GetEvent("MouseLeave");
				if (eventInfoHandleStatusMouseLeave != null)
				{
					Delegate eventHandlerStatusMouseLeave = Delegate.CreateDelegate(typeof(MouseEventHandler), this, GetType().GetMethod("HandleStatusMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance));
					eventInfoHandleStatusMouseLeave.AddEventHandler(this.imageSmily, eventHandlerStatusMouseLeave);
				}
				else
				{
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'MouseLeave' event to assign value 'HandleStatusMouseLeave'. This might cause subsequent errors. Continue anyway.");
				}

				System.Reflection.EventInfo eventInfoHandleStatusMouseUp = this.imageSmily.GetType().GetEvent("MouseUp");
				if (eventInfoHandleStatusMouseUp != null)
				{
					Delegate eventHandlerStatusMouseUp = Delegate.CreateDelegate(typeof(MouseButtonEventHandler), this, GetType().GetMethod("HandleStatusMouseUp", BindingFlags.NonPublic | BindingFlags.Instance));
					eventInfoHandleStatusMouseUp.AddEventHandler(this.imageSmily, eventHandlerStatusMouseUp);
				}
				else
				{
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'MouseUp' event to assign value 'HandleStatusMouseUp'. This might cause subsequent errors. Continue anyway.");
				}

				try {
					PropertyInfo propertyInfostatus = this.imageSmily.GetType().GetProperty("ToolTip");
					if (propertyInfostatus != null)
					{
						Type type = propertyInfostatus.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("Show the game state. Or restart the game.");
							propertyInfostatus.SetValue(this.imageSmily, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("Show the game state. Or restart the game.", type);
								propertyInfostatus.SetValue(this.imageSmily, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("Show the game state. Or restart the game.", type);
								propertyInfostatus.SetValue(this.imageSmily, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance 'imageSmily' to assign value 'Show the game state. Or restart the game.'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'imageSmily'! {0}", ex.Message);
				}
			}
			}
		
			if ( this.gridPoints != null ) {

				this.sevensegmentThreeElapsed = new System.Windows.ExtControls.SimpleSevenSegment();

			if ( this.sevensegmentThreeElapsed != null ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.gridPoints) &&
				System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.sevensegmentThreeElapsed))
			      {
			      	if (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridPoints) != null &&
			      	   System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridPoints).CommandPanel != null &&
			      	   System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentThreeElapsed))
			      	{
			      		System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridPoints)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentThreeElapsed));
			      	}
			      }
				else
				if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.gridPoints) &&
				System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.sevensegmentThreeElapsed))
			      {
			      	if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.gridPoints) != null  &&
			      	   System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentThreeElapsed))
			      	{
			      		System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.gridPoints)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentThreeElapsed));
			      	}
			      }
				else
				if (System.Windows.Controls.PanelExtension.IsPanel(this.gridPoints))
			      	{
				      	PropertyInfo propertyInfo = this.gridPoints.GetType().GetProperty("Children");
				      	if (propertyInfo != null && System.Windows.UIElementExtension.IsUIElement(this.sevensegmentThreeElapsed))
				      	{
				      		UIElementCollection ownerCollection = propertyInfo.GetValue(this.gridPoints, null) as UIElementCollection;
					      	if (ownerCollection != null)
					      	{
					      		ownerCollection.Add(System.Windows.UIElementExtension.ToUIElement(this.sevensegmentThreeElapsed));
					      	}
				      	}
				      }
				else
				if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.gridPoints))
			      {
				      if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentThreeElapsed))
				      {
					      System.Windows.FrameworkElementExtension.ToIAddChild(this.gridPoints).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentThreeElapsed));
				      }
			      }
				else
				if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.gridPoints))
				{
			      	PropertyInfo propertyInfo = this.gridPoints.GetType().GetProperty("Content");
			      	if (propertyInfo != null)
			      	{
				      	propertyInfo.SetValue(this.gridPoints, this.sevensegmentThreeElapsed, null);
			      	}
				}
				else
			      if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.gridPoints))
				{
				      if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentThreeElapsed))
				      {
					      System.Windows.FrameworkElementExtension.ToIAddChild(this.gridPoints).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentThreeElapsed));
				      }
				}


				PropertyInfo propertyInfoName = this.sevensegmentThreeElapsed.GetType().GetProperty("Name");
				if (propertyInfoName != null)
				{
					propertyInfoName.SetValue(this.sevensegmentThreeElapsed, "sevensegmentThreeElapsed", null);
				}
				else
				{
					X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'sevensegmentThreeElapsed'. Continue anyway.");
				}
				try {
					PropertyInfo propertyInfostatus = this.sevensegmentThreeElapsed.GetType().GetProperty("ToolTip");
					if (propertyInfostatus != null)
					{
						Type type = propertyInfostatus.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("Show the number of elapsed seconds.");
							propertyInfostatus.SetValue(this.sevensegmentThreeElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("Show the number of elapsed seconds.", type);
								propertyInfostatus.SetValue(this.sevensegmentThreeElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("Show the number of elapsed seconds.", type);
								propertyInfostatus.SetValue(this.sevensegmentThreeElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance 'sevensegmentThreeElapsed' to assign value 'Show the number of elapsed seconds.'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentThreeElapsed'! {0}", ex.Message);
				}
				if ( this.gridPoints is Grid )
				{
					this.gridPoints.SetChildConstraints(this.sevensegmentThreeElapsed, "", "9", "1", "", "");
				}
				try {
					PropertyInfo propertyInfoValue = this.sevensegmentThreeElapsed.GetType().GetProperty("DisplayCharacter");
					if (propertyInfoValue != null)
					{
						Type type = propertyInfoValue.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("0");
							propertyInfoValue.SetValue(this.sevensegmentThreeElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("0", type);
								propertyInfoValue.SetValue(this.sevensegmentThreeElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("0", type);
								propertyInfoValue.SetValue(this.sevensegmentThreeElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'DisplayCharacter' property for instance 'sevensegmentThreeElapsed' to assign value '0'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentThreeElapsed'! {0}", ex.Message);
				}
				try {
					PropertyInfo propertyInfoSvgBack = this.sevensegmentThreeElapsed.GetType().GetProperty("SegmentStroke");
					if (propertyInfoSvgBack != null)
					{
						Type type = propertyInfoSvgBack.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("#664444");
							propertyInfoSvgBack.SetValue(this.sevensegmentThreeElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("#664444", type);
								propertyInfoSvgBack.SetValue(this.sevensegmentThreeElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("#664444", type);
								propertyInfoSvgBack.SetValue(this.sevensegmentThreeElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentStroke' property for instance 'sevensegmentThreeElapsed' to assign value '#664444'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentThreeElapsed'! {0}", ex.Message);
				}
				try {
					PropertyInfo propertyInfoSvgColorOn = this.sevensegmentThreeElapsed.GetType().GetProperty("SegmentFillOn");
					if (propertyInfoSvgColorOn != null)
					{
						Type type = propertyInfoSvgColorOn.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("#FF4444");
							propertyInfoSvgColorOn.SetValue(this.sevensegmentThreeElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("#FF4444", type);
								propertyInfoSvgColorOn.SetValue(this.sevensegmentThreeElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("#FF4444", type);
								propertyInfoSvgColorOn.SetValue(this.sevensegmentThreeElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentFillOn' property for instance 'sevensegmentThreeElapsed' to assign value '#FF4444'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentThreeElapsed'! {0}", ex.Message);
				}
				try {
					PropertyInfo propertyInfoSvgColorOff = this.sevensegmentThreeElapsed.GetType().GetProperty("SegmentFillOff");
					if (propertyInfoSvgColorOff != null)
					{
						Type type = propertyInfoSvgColorOff.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("#442222");
							propertyInfoSvgColorOff.SetValue(this.sevensegmentThreeElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("#442222", type);
								propertyInfoSvgColorOff.SetValue(this.sevensegmentThreeElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("#442222", type);
								propertyInfoSvgColorOff.SetValue(this.sevensegmentThreeElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentFillOff' property for instance 'sevensegmentThreeElapsed' to assign value '#442222'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentThreeElapsed'! {0}", ex.Message);
				}
				try {
					PropertyInfo propertyInfostatus = this.sevensegmentThreeElapsed.GetType().GetProperty("ToolTip");
					if (propertyInfostatus != null)
					{
						Type type = propertyInfostatus.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("Show the number of elapsed seconds.");
							propertyInfostatus.SetValue(this.sevensegmentThreeElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("Show the number of elapsed seconds.", type);
								propertyInfostatus.SetValue(this.sevensegmentThreeElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("Show the number of elapsed seconds.", type);
								propertyInfostatus.SetValue(this.sevensegmentThreeElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance 'sevensegmentThreeElapsed' to assign value 'Show the number of elapsed seconds.'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentThreeElapsed'! {0}", ex.Message);
				}
			}
			}
		
			if ( this.gridPoints != null ) {

				this.sevensegmentTwoElapsed = new System.Windows.ExtControls.SimpleSevenSegment();

			if ( this.sevensegmentTwoElapsed != null ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.gridPoints) &&
				System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.sevensegmentTwoElapsed))
			      {
			      	if (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridPoints) != null &&
			      	   System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridPoints).CommandPanel != null &&
			      	   System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentTwoElapsed))
			      	{
			      		System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridPoints)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentTwoElapsed));
			      	}
			      }
				else
				if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.gridPoints) &&
				System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.sevensegmentTwoElapsed))
			      {
			      	if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.gridPoints) != null  &&
			      	   System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentTwoElapsed))
			      	{
			      		System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.gridPoints)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentTwoElapsed));
			      	}
			      }
				else
				if (System.Windows.Controls.PanelExtension.IsPanel(this.gridPoints))
			      	{
				      	PropertyInfo propertyInfo = this.gridPoints.GetType().GetProperty("Children");
				      	if (propertyInfo != null && System.Windows.UIElementExtension.IsUIElement(this.sevensegmentTwoElapsed))
				      	{
				      		UIElementCollection ownerCollection = propertyInfo.GetValue(this.gridPoints, null) as UIElementCollection;
					      	if (ownerCollection != null)
					      	{
					      		ownerCollection.Add(System.Windows.UIElementExtension.ToUIElement(this.sevensegmentTwoElapsed));
					      	}
				      	}
				      }
				else
				if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.gridPoints))
			      {
				      if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentTwoElapsed))
				      {
					      System.Windows.FrameworkElementExtension.ToIAddChild(this.gridPoints).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentTwoElapsed));
				      }
			      }
				else
				if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.gridPoints))
				{
			      	PropertyInfo propertyInfo = this.gridPoints.GetType().GetProperty("Content");
			      	if (propertyInfo != null)
			      	{
				      	propertyInfo.SetValue(this.gridPoints, this.sevensegmentTwoElapsed, null);
			      	}
				}
				else
			      if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.gridPoints))
				{
				      if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentTwoElapsed))
				      {
					      System.Windows.FrameworkElementExtension.ToIAddChild(this.gridPoints).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentTwoElapsed));
				      }
				}


				PropertyInfo propertyInfoName = this.sevensegmentTwoElapsed.GetType().GetProperty("Name");
				if (propertyInfoName != null)
				{
					propertyInfoName.SetValue(this.sevensegmentTwoElapsed, "sevensegmentTwoElapsed", null);
				}
				else
				{
					X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'sevensegmentTwoElapsed'. Continue anyway.");
				}
				try {
					PropertyInfo propertyInfostatus = this.sevensegmentTwoElapsed.GetType().GetProperty("ToolTip");
					if (propertyInfostatus != null)
					{
						Type type = propertyInfostatus.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("Show the number of elapsed seconds.");
							propertyInfostatus.SetValue(this.sevensegmentTwoElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("Show the number of elapsed seconds.", type);
								propertyInfostatus.SetValue(this.sevensegmentTwoElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("Show the number of elapsed seconds.", type);
								propertyInfostatus.SetValue(this.sevensegmentTwoElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance 'sevensegmentTwoElapsed' to assign value 'Show the number of elapsed seconds.'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentTwoElapsed'! {0}", ex.Message);
				}
				if ( this.gridPoints is Grid )
				{
					this.gridPoints.SetChildConstraints(this.sevensegmentTwoElapsed, "", "10", "1", "", "");
				}
				try {
					PropertyInfo propertyInfoValue = this.sevensegmentTwoElapsed.GetType().GetProperty("DisplayCharacter");
					if (propertyInfoValue != null)
					{
						Type type = propertyInfoValue.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("0");
							propertyInfoValue.SetValue(this.sevensegmentTwoElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("0", type);
								propertyInfoValue.SetValue(this.sevensegmentTwoElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("0", type);
								propertyInfoValue.SetValue(this.sevensegmentTwoElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'DisplayCharacter' property for instance 'sevensegmentTwoElapsed' to assign value '0'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentTwoElapsed'! {0}", ex.Message);
				}
				try {
					PropertyInfo propertyInfoSvgBack = this.sevensegmentTwoElapsed.GetType().GetProperty("SegmentStroke");
					if (propertyInfoSvgBack != null)
					{
						Type type = propertyInfoSvgBack.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("#664444");
							propertyInfoSvgBack.SetValue(this.sevensegmentTwoElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("#664444", type);
								propertyInfoSvgBack.SetValue(this.sevensegmentTwoElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("#664444", type);
								propertyInfoSvgBack.SetValue(this.sevensegmentTwoElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentStroke' property for instance 'sevensegmentTwoElapsed' to assign value '#664444'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentTwoElapsed'! {0}", ex.Message);
				}
				try {
					PropertyInfo propertyInfoSvgColorOn = this.sevensegmentTwoElapsed.GetType().GetProperty("SegmentFillOn");
					if (propertyInfoSvgColorOn != null)
					{
						Type type = propertyInfoSvgColorOn.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("#FF4444");
							propertyInfoSvgColorOn.SetValue(this.sevensegmentTwoElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("#FF4444", type);
								propertyInfoSvgColorOn.SetValue(this.sevensegmentTwoElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("#FF4444", type);
								propertyInfoSvgColorOn.SetValue(this.sevensegmentTwoElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentFillOn' property for instance 'sevensegmentTwoElapsed' to assign value '#FF4444'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentTwoElapsed'! {0}", ex.Message);
				}
				try {
					PropertyInfo propertyInfoSvgColorOff = this.sevensegmentTwoElapsed.GetType().GetProperty("SegmentFillOff");
					if (propertyInfoSvgColorOff != null)
					{
						Type type = propertyInfoSvgColorOff.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("#442222");
							propertyInfoSvgColorOff.SetValue(this.sevensegmentTwoElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("#442222", type);
								propertyInfoSvgColorOff.SetValue(this.sevensegmentTwoElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("#442222", type);
								propertyInfoSvgColorOff.SetValue(this.sevensegmentTwoElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentFillOff' property for instance 'sevensegmentTwoElapsed' to assign value '#442222'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentTwoElapsed'! {0}", ex.Message);
				}
				try {
					PropertyInfo propertyInfostatus = this.sevensegmentTwoElapsed.GetType().GetProperty("ToolTip");
					if (propertyInfostatus != null)
					{
						Type type = propertyInfostatus.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("Show the number of elapsed seconds.");
							propertyInfostatus.SetValue(this.sevensegmentTwoElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("Show the number of elapsed seconds.", type);
								propertyInfostatus.SetValue(this.sevensegmentTwoElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("Show the number of elapsed seconds.", type);
								propertyInfostatus.SetValue(this.sevensegmentTwoElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance 'sevensegmentTwoElapsed' to assign value 'Show the number of elapsed seconds.'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentTwoElapsed'! {0}", ex.Message);
				}
			}
			}
		
			if ( this.gridPoints != null ) {

				this.sevensegmentOneElapsed = new System.Windows.ExtControls.SimpleSevenSegment();

			if ( this.sevensegmentOneElapsed != null ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.gridPoints) &&
				System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.sevensegmentOneElapsed))
			      {
			      	if (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridPoints) != null &&
			      	   System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridPoints).CommandPanel != null &&
			      	   System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentOneElapsed))
			      	{
			      		System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridPoints)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentOneElapsed));
			      	}
			      }
				else
				if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.gridPoints) &&
				System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.sevensegmentOneElapsed))
			      {
			      	if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.gridPoints) != null  &&
			      	   System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentOneElapsed))
			      	{
			      		System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.gridPoints)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentOneElapsed));
			      	}
			      }
				else
				if (System.Windows.Controls.PanelExtension.IsPanel(this.gridPoints))
			      	{
				      	PropertyInfo propertyInfo = this.gridPoints.GetType().GetProperty("Children");
				      	if (propertyInfo != null && System.Windows.UIElementExtension.IsUIElement(this.sevensegmentOneElapsed))
				      	{
				      		UIElementCollection ownerCollection = propertyInfo.GetValue(this.gridPoints, null) as UIElementCollection;
					      	if (ownerCollection != null)
					      	{
					      		ownerCollection.Add(System.Windows.UIElementExtension.ToUIElement(this.sevensegmentOneElapsed));
					      	}
				      	}
				      }
				else
				if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.gridPoints))
			      {
				      if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentOneElapsed))
				      {
					      System.Windows.FrameworkElementExtension.ToIAddChild(this.gridPoints).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentOneElapsed));
				      }
			      }
				else
				if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.gridPoints))
				{
			      	PropertyInfo propertyInfo = this.gridPoints.GetType().GetProperty("Content");
			      	if (propertyInfo != null)
			      	{
				      	propertyInfo.SetValue(this.gridPoints, this.sevensegmentOneElapsed, null);
			      	}
				}
				else
			      if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.gridPoints))
				{
				      if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentOneElapsed))
				      {
					      System.Windows.FrameworkElementExtension.ToIAddChild(this.gridPoints).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentOneElapsed));
				      }
				}


				PropertyInfo propertyInfoName = this.sevensegmentOneElapsed.GetType().GetProperty("Name");
				if (propertyInfoName != null)
				{
					propertyInfoName.SetValue(this.sevensegmentOneElapsed, "sevensegmentOneElapsed", null);
				}
				else
				{
					X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'sevensegmentOneElapsed'. Continue anyway.");
				}
				try {
					PropertyInfo propertyInfostatus = this.sevensegmentOneElapsed.GetType().GetProperty("ToolTip");
					if (propertyInfostatus != null)
					{
						Type type = propertyInfostatus.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("Show the number of elapsed seconds.");
							propertyInfostatus.SetValue(this.sevensegmentOneElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("Show the number of elapsed seconds.", type);
								propertyInfostatus.SetValue(this.sevensegmentOneElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("Show the number of elapsed seconds.", type);
								propertyInfostatus.SetValue(this.sevensegmentOneElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance 'sevensegmentOneElapsed' to assign value 'Show the number of elapsed seconds.'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentOneElapsed'! {0}", ex.Message);
				}
				if ( this.gridPoints is Grid )
				{
					this.gridPoints.SetChildConstraints(this.sevensegmentOneElapsed, "", "11", "1", "", "");
				}
				try {
					PropertyInfo propertyInfoValue = this.sevensegmentOneElapsed.GetType().GetProperty("DisplayCharacter");
					if (propertyInfoValue != null)
					{
						Type type = propertyInfoValue.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("0");
							propertyInfoValue.SetValue(this.sevensegmentOneElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("0", type);
								propertyInfoValue.SetValue(this.sevensegmentOneElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("0", type);
								propertyInfoValue.SetValue(this.sevensegmentOneElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'DisplayCharacter' property for instance 'sevensegmentOneElapsed' to assign value '0'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentOneElapsed'! {0}", ex.Message);
				}
				try {
					PropertyInfo propertyInfoSvgBack = this.sevensegmentOneElapsed.GetType().GetProperty("SegmentStroke");
					if (propertyInfoSvgBack != null)
					{
						Type type = propertyInfoSvgBack.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("#664444");
							propertyInfoSvgBack.SetValue(this.sevensegmentOneElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("#664444", type);
								propertyInfoSvgBack.SetValue(this.sevensegmentOneElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("#664444", type);
								propertyInfoSvgBack.SetValue(this.sevensegmentOneElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentStroke' property for instance 'sevensegmentOneElapsed' to assign value '#664444'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentOneElapsed'! {0}", ex.Message);
				}
				try {
					PropertyInfo propertyInfoSvgColorOn = this.sevensegmentOneElapsed.GetType().GetProperty("SegmentFillOn");
					if (propertyInfoSvgColorOn != null)
					{
						Type type = propertyInfoSvgColorOn.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("#FF4444");
							propertyInfoSvgColorOn.SetValue(this.sevensegmentOneElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("#FF4444", type);
								propertyInfoSvgColorOn.SetValue(this.sevensegmentOneElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("#FF4444", type);
								propertyInfoSvgColorOn.SetValue(this.sevensegmentOneElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentFillOn' property for instance 'sevensegmentOneElapsed' to assign value '#FF4444'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentOneElapsed'! {0}", ex.Message);
				}
				try {
					PropertyInfo propertyInfoSvgColorOff = this.sevensegmentOneElapsed.GetType().GetProperty("SegmentFillOff");
					if (propertyInfoSvgColorOff != null)
					{
						Type type = propertyInfoSvgColorOff.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("#442222");
							propertyInfoSvgColorOff.SetValue(this.sevensegmentOneElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("#442222", type);
								propertyInfoSvgColorOff.SetValue(this.sevensegmentOneElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("#442222", type);
								propertyInfoSvgColorOff.SetValue(this.sevensegmentOneElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentFillOff' property for instance 'sevensegmentOneElapsed' to assign value '#442222'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentOneElapsed'! {0}", ex.Message);
				}
				try {
					PropertyInfo propertyInfostatus = this.sevensegmentOneElapsed.GetType().GetProperty("ToolTip");
					if (propertyInfostatus != null)
					{
						Type type = propertyInfostatus.PropertyType;
						System.ComponentModel.TypeConverter typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(type);
						if (typeConverter != null && typeConverter.CanConvertFrom(typeof(string)))
						{
							object value = typeConverter.ConvertFrom("Show the number of elapsed seconds.");
							propertyInfostatus.SetValue(this.sevensegmentOneElapsed, value, null);
						}
						else
						{
							if (!type.IsValueType)
							{
								object value = XrwXAML.XamlRuntimeConverter.ToObjectType("Show the number of elapsed seconds.", type);
								propertyInfostatus.SetValue(this.sevensegmentOneElapsed, value, null);
							}
							else
							{
								object value = XrwXAML.XamlRuntimeConverter.ToValueType("Show the number of elapsed seconds.", type);
								propertyInfostatus.SetValue(this.sevensegmentOneElapsed, value, null);
							}
						}
					}
					else
					{
						X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance 'sevensegmentOneElapsed' to assign value 'Show the number of elapsed seconds.'. This might cause subsequent errors. Continue anyway.");
					}
				} catch (Exception ex) {
					X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for 'sevensegmentOneElapsed'! {0}", ex.Message);
				}
			}
			}
		}
}
}
