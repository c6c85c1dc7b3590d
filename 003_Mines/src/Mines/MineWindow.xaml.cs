/*
 * Builds part of the window layout: a padded main grid holding a score strip with three
 * seven-segment digits and a bordered cell.
 */
using System;

using X11;

using Xrw;

using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.ExtControls;
using System.Windows.Controls.Ribbon;
using System.Windows.Media;

using XrwXAML;

namespace Mines
{
  	public partial class MainWindow:XrwXAML.Window
  	{
			/// <summary>
			/// Each child is created only when its parent exists, and failures to set a property
			/// are logged instead of thrown, so construction continues.
			/// </summary>
			private void InitializeComponentPart3()
			{
					if(this.dockpanelMain != null)
						{
							this.gridMain = new Grid();
							if(this.gridMain != null){
								if(this.dockpanelMain.IsRibbon() && this.gridMain.IsRibbonApplicationMenuItem()) {
									if(this.dockpanelMain.RibbonApplicationMenu() != null && this.dockpanelMain.RibbonApplicationMenu().CommandPanel != null && this.gridMain.IsFrameworkElement())
										this.dockpanelMain.RibbonApplicationMenu().ToIAddChild().AddChild(this.gridMain.ToFrameworkElement());
								}
								else {
									if(this.dockpanelMain.IsRibbonSplitButton() && this.gridMain.IsRibbonMenuItem()) {
									if(this.dockpanelMain.RibbonSplitButtonMenu() != null && this.gridMain.IsFrameworkElement())
										this.dockpanelMain.RibbonSplitButtonMenu().ToIAddChild().AddChild(this.gridMain.ToFrameworkElement());
									}
									else {
										if(this.dockpanelMain.IsPanel()) {
											PropertyInfo CP_Children = this.dockpanelMain.GetType().GetProperty("Children");
											if(CP_Children != null && this.gridMain.IsUIElement()) {
												UIElementCollection Children = CP_Children.GetValue(this.dockpanelMain, null) as UIElementCollection;
												if(Children != null) {
													 Children.Add(this.gridMain.ToUIElement());
												}
											}
								 		}
										else {
											if(this.dockpanelMain.IsItemsControl()) {
												if(this.gridMain.IsFrameworkElement())
													this.dockpanelMain.ToIAddChild().AddChild(this.gridMain.ToFrameworkElement());
											}
											else {
												if(this.dockpanelMain.IsContentControl()) {
													PropertyInfo CP_Content = this.dockpanelMain.GetType().GetProperty("Content");
													if(CP_Content != null) {
														CP_Content.SetValue(this.dockpanelMain, this.gridMain, null);
													}
												}
												else {
													if(this.dockpanelMain.ImplementsIAddChild() && this.gridMain.IsFrameworkElement())
														this.dockpanelMain.ToIAddChild().AddChild(this.gridMain.ToFrameworkElement());
												}
											}
										}
									}
								}
								PropertyInfo iP_name_gridMain = this.gridMain.GetType().GetProperty("Name");
								if(iP_name_gridMain != null) {
								iP_name_gridMain.SetValue(this.gridMain, "gridMain", null);
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'gridMain'. Continue anyway.");
								}
							}

					}
					if(this.gridMain != null)
							this.gridMain.AddRow("8");
					if(this.gridMain != null)
							this.gridMain.AddRow("80");
					if(this.gridMain != null)
							this.gridMain.AddRow("8");
					if(this.gridMain != null)
							this.gridMain.AddRow("*");
					if(this.gridMain != null)
							this.gridMain.AddRow("8");
					if(this.gridMain != null)
							this.gridMain.AddColumn("8");
					if(this.gridMain != null)
							this.gridMain.AddColumn("*");
					if(this.gridMain != null)
							this.gridMain.AddColumn("8");
					if(this.gridMain != null)
						{
							this.gridPoints = new Grid();
							if(this.gridPoints != null){
								if(this.gridMain.IsRibbon() && this.gridPoints.IsRibbonApplicationMenuItem()) {
									if(this.gridMain.RibbonApplicationMenu() != null && this.gridMain.RibbonApplicationMenu().CommandPanel != null && this.gridPoints.IsFrameworkElement())
										this.gridMain.RibbonApplicationMenu().ToIAddChild().AddChild(this.gridPoints.ToFrameworkElement());
								}
								else {
									if(this.gridMain.IsRibbonSplitButton() && this.gridPoints.IsRibbonMenuItem()) {
									if(this.gridMain.RibbonSplitButtonMenu() != null && this.gridPoints.IsFrameworkElement())
										this.gridMain.RibbonSplitButtonMenu().ToIAddChild().AddChild(this.gridPoints.ToFrameworkElement());
									}
									else {
										if(this.gridMain.IsPanel()) {
											PropertyInfo CP_Children = this.gridMain.GetType().GetProperty("Children");
											if(CP_Children != null && this.gridPoints.IsUIElement()) {
												UIElementCollection Children = CP_Children.GetValue(this.gridMain, null) as UIElementCollection;
												if(Children != null) {
													 Children.Add(this.gridPoints.ToUIElement());
												}
											}
								 		}
										else {
											if(this.gridMain.IsItemsControl()) {
												if(this.gridPoints.IsFrameworkElement())
													this.gridMain.ToIAddChild().AddChild(this.gridPoints.ToFrameworkElement());
											}
											else {
												if(this.gridMain.IsContentControl()) {
													PropertyInfo CP_Content = this.gridMain.GetType().GetProperty("Content");
													if(CP_Content != null) {
														CP_Content.SetValue(this.gridMain, this.gridPoints, null);
													}
												}
												else {
													if(this.gridMain.ImplementsIAddChild() && this.gridPoints.IsFrameworkElement())
														this.gridMain.ToIAddChild().AddChild(this.gridPoints.ToFrameworkElement());
												}
											}
										}
									}
								}
								PropertyInfo iP_name_gridPoints = this.gridPoints.GetType().GetProperty("Name");
								if(iP_name_gridPoints != null) {
								iP_name_gridPoints.SetValue(this.gridPoints, "gridPoints", null);
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'gridPoints'. Continue anyway.");
								}
						this.gridPoints.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#DDDDDD"));
						if(this.gridMain != null)
							this.gridMain.SetChildConstraints(this.gridPoints, "","1","1","","");

							}

					}
					if(this.gridPoints != null)
							this.gridPoints.AddRow("*");
					if(this.gridPoints != null)
							this.gridPoints.AddRow("52");
					if(this.gridPoints != null)
							this.gridPoints.AddRow("*");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("*");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("15");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("30");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("30");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("30");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("15");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("*");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("52");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("*");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("30");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("30");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("30");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("30");
					if(this.gridPoints != null)
							this.gridPoints.AddColumn("*");
					if(this.gridPoints != null)
						{
							this.sevensegmentTwoMines = new SimpleSevenSegment();
							if(this.sevensegmentTwoMines != null){
								if(this.gridPoints.IsRibbon() && this.sevensegmentTwoMines.IsRibbonApplicationMenuItem()) {
									if(this.gridPoints.RibbonApplicationMenu() != null && this.gridPoints.RibbonApplicationMenu().CommandPanel != null && this.sevensegmentTwoMines.IsFrameworkElement())
										this.gridPoints.RibbonApplicationMenu().ToIAddChild().AddChild(this.sevensegmentTwoMines.ToFrameworkElement());
								}
								else {
									if(this.gridPoints.IsRibbonSplitButton() && this.sevensegmentTwoMines.IsRibbonMenuItem()) {
									if(this.gridPoints.RibbonSplitButtonMenu() != null && this.sevensegmentTwoMines.IsFrameworkElement())
										this.gridPoints.RibbonSplitButtonMenu().ToIAddChild().AddChild(this.sevensegmentTwoMines.ToFrameworkElement());
									}
									else {
										if(this.gridPoints.IsPanel()) {
											PropertyInfo CP_Children = this.gridPoints.GetType().GetProperty("Children");
											if(CP_Children != null && this.sevensegmentTwoMines.IsUIElement()) {
												UIElementCollection Children = CP_Children.GetValue(this.gridPoints, null) as UIElementCollection;
												if(Children != null) {
													 Children.Add(this.sevensegmentTwoMines.ToUIElement());
												}
											}
								 		}
										else {
											if(this.gridPoints.IsItemsControl()) {
												if(this.sevensegmentTwoMines.IsFrameworkElement())
													this.gridPoints.ToIAddChild().AddChild(this.sevensegmentTwoMines.ToFrameworkElement());
											}
											else {
												if(this.gridPoints.IsContentControl()) {
													PropertyInfo CP_Content = this.gridPoints.GetType().GetProperty("Content");
													if(CP_Content != null) {
														CP_Content.SetValue(this.gridPoints, this.sevensegmentTwoMines, null);
													}
												}
												else {
													if(this.gridPoints.ImplementsIAddChild() && this.sevensegmentTwoMines.IsFrameworkElement())
														this.gridPoints.ToIAddChild().AddChild(this.sevensegmentTwoMines.ToFrameworkElement());
												}
											}
										}
									}
								}
								PropertyInfo iP_name_sevensegmentTwoMines = this.sevensegmentTwoMines.GetType().GetProperty("Name");
								if(iP_name_sevensegmentTwoMines != null) {
								iP_name_sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, "sevensegmentTwoMines", null);
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'sevensegmentTwoMines'. Continue anyway.");
								}
								try {

									PropertyInfo pi__sevensegmentTwoMines = this.sevensegmentTwoMines.GetType().GetProperty("ToolTip");
									if(pi__sevensegmentTwoMines != null) {
										Type pi_T = pi__sevensegmentTwoMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, pi_tc.ConvertFrom("Show the number of uncovered mines."), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, XamlRuntimeConverter.ToObjectType("Show the number of uncovered mines.",pi_T), null);
											else
												pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, XamlRuntimeConverter.ToValueType("Show the number of uncovered mines.",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentTwoMines",
										"Show the number of uncovered mines."
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentTwoMines", ex.Message);
								}
						if(this.gridPoints != null)
							this.gridPoints.SetChildConstraints(this.sevensegmentTwoMines, "","2","1","","");
								try {

									PropertyInfo pi__sevensegmentTwoMines = this.sevensegmentTwoMines.GetType().GetProperty("DisplayCharacter");
									if(pi__sevensegmentTwoMines != null) {
										Type pi_T = pi__sevensegmentTwoMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, pi_tc.ConvertFrom("0"), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, XamlRuntimeConverter.ToObjectType("0",pi_T), null);
											else
												pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, XamlRuntimeConverter.ToValueType("0",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'DisplayCharacter' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentTwoMines",
										"0"
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentTwoMines", ex.Message);
								}
								try {

									PropertyInfo pi__sevensegmentTwoMines = this.sevensegmentTwoMines.GetType().GetProperty("SegmentStroke");
									if(pi__sevensegmentTwoMines != null) {
										Type pi_T = pi__sevensegmentTwoMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, pi_tc.ConvertFrom("#664444"), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, XamlRuntimeConverter.ToObjectType("#664444",pi_T), null);
											else
												pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, XamlRuntimeConverter.ToValueType("#664444",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentStroke' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentTwoMines",
										"#664444"
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentTwoMines", ex.Message);
								}
								try {

									PropertyInfo pi__sevensegmentTwoMines = this.sevensegmentTwoMines.GetType().GetProperty("SegmentFillOn");
									if(pi__sevensegmentTwoMines != null) {
										Type pi_T = pi__sevensegmentTwoMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, pi_tc.ConvertFrom("#FF4444"), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, XamlRuntimeConverter.ToObjectType("#FF4444",pi_T), null);
											else
												pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, XamlRuntimeConverter.ToValueType("#FF4444",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentFillOn' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentTwoMines",
										"#FF4444"
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentTwoMines", ex.Message);
								}
								try {

									PropertyInfo pi__sevensegmentTwoMines = this.sevensegmentTwoMines.GetType().GetProperty("SegmentFillOff");
									if(pi__sevensegmentTwoMines != null) {
										Type pi_T = pi__sevensegmentTwoMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, pi_tc.ConvertFrom("#442222"), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, XamlRuntimeConverter.ToObjectType("#442222",pi_T), null);
											else
												pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, XamlRuntimeConverter.ToValueType("#442222",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentFillOff' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentTwoMines",
										"#442222"
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentTwoMines", ex.Message);
								}
								try {

									PropertyInfo pi__sevensegmentTwoMines = this.sevensegmentTwoMines.GetType().GetProperty("ToolTip");
									if(pi__sevensegmentTwoMines != null) {
										Type pi_T = pi__sevensegmentTwoMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, pi_tc.ConvertFrom("Show the number of uncovered mines."), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, XamlRuntimeConverter.ToObjectType("Show the number of uncovered mines.",pi_T), null);
											else
												pi__sevensegmentTwoMines.SetValue(this.sevensegmentTwoMines, XamlRuntimeConverter.ToValueType("Show the number of uncovered mines.",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentTwoMines",
										"Show the number of uncovered mines."
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentTwoMines", ex.Message);
								}
							}

					}
					if(this.gridPoints != null)
						{
							this.sevensegmentOneMines = new SimpleSevenSegment();
							if(this.sevensegmentOneMines != null){
								if(this.gridPoints.IsRibbon() && this.sevensegmentOneMines.IsRibbonApplicationMenuItem()) {
									if(this.gridPoints.RibbonApplicationMenu() != null && this.gridPoints.RibbonApplicationMenu().CommandPanel != null && this.sevensegmentOneMines.IsFrameworkElement())
										this.gridPoints.RibbonApplicationMenu().ToIAddChild().AddChild(this.sevensegmentOneMines.ToFrameworkElement());
								}
								else {
									if(this.gridPoints.IsRibbonSplitButton() && this.sevensegmentOneMines.IsRibbonMenuItem()) {
									if(this.gridPoints.RibbonSplitButtonMenu() != null && this.sevensegmentOneMines.IsFrameworkElement())
										this.gridPoints.RibbonSplitButtonMenu().ToIAddChild().AddChild(this.sevensegmentOneMines.ToFrameworkElement());
									}
									else {
										if(this.gridPoints.IsPanel()) {
											PropertyInfo CP_Children = this.gridPoints.GetType().GetProperty("Children");
											if(CP_Children != null && this.sevensegmentOneMines.IsUIElement()) {
												UIElementCollection Children = CP_Children.GetValue(this.gridPoints, null) as UIElementCollection;
												if(Children != null) {
													 Children.Add(this.sevensegmentOneMines.ToUIElement());
												}
											}
								 		}
										else {
											if(this.gridPoints.IsItemsControl()) {
												if(this.sevensegmentOneMines.IsFrameworkElement())
													this.gridPoints.ToIAddChild().AddChild(this.sevensegmentOneMines.ToFrameworkElement());
											}
											else {
												if(this.gridPoints.IsContentControl()) {
													PropertyInfo CP_Content = this.gridPoints.GetType().GetProperty("Content");
													if(CP_Content != null) {
														CP_Content.SetValue(this.gridPoints, this.sevensegmentOneMines, null);
													}
												}
												else {
													if(this.gridPoints.ImplementsIAddChild() && this.sevensegmentOneMines.IsFrameworkElement())
														this.gridPoints.ToIAddChild().AddChild(this.sevensegmentOneMines.ToFrameworkElement());
												}
											}
										}
									}
								}
								PropertyInfo iP_name_sevensegmentOneMines = this.sevensegmentOneMines.GetType().GetProperty("Name");
								if(iP_name_sevensegmentOneMines != null) {
								iP_name_sevensegmentOneMines.SetValue(this.sevensegmentOneMines, "sevensegmentOneMines", null);
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'sevensegmentOneMines'. Continue anyway.");
								}
								try {

									PropertyInfo pi__sevensegmentOneMines = this.sevensegmentOneMines.GetType().GetProperty("ToolTip");
									if(pi__sevensegmentOneMines != null) {
										Type pi_T = pi__sevensegmentOneMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, pi_tc.ConvertFrom("Show the number of uncovered mines."), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, XamlRuntimeConverter.ToObjectType("Show the number of uncovered mines.",pi_T), null);
											else
												pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, XamlRuntimeConverter.ToValueType("Show the number of uncovered mines.",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentOneMines",
										"Show the number of uncovered mines."
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentOneMines", ex.Message);
								}
						if(this.gridPoints != null)
							this.gridPoints.SetChildConstraints(this.sevensegmentOneMines, "","3","1","","");
								try {

									PropertyInfo pi__sevensegmentOneMines = this.sevensegmentOneMines.GetType().GetProperty("DisplayCharacter");
									if(pi__sevensegmentOneMines != null) {
										Type pi_T = pi__sevensegmentOneMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, pi_tc.ConvertFrom("0"), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, XamlRuntimeConverter.ToObjectType("0",pi_T), null);
											else
												pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, XamlRuntimeConverter.ToValueType("0",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'DisplayCharacter' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentOneMines",
										"0"
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentOneMines", ex.Message);
								}
								try {

									PropertyInfo pi__sevensegmentOneMines = this.sevensegmentOneMines.GetType().GetProperty("SegmentStroke");
									if(pi__sevensegmentOneMines != null) {
										Type pi_T = pi__sevensegmentOneMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, pi_tc.ConvertFrom("#664444"), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, XamlRuntimeConverter.ToObjectType("#664444",pi_T), null);
											else
												pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, XamlRuntimeConverter.ToValueType("#664444",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentStroke' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentOneMines",
										"#664444"
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentOneMines", ex.Message);
								}
								try {

									PropertyInfo pi__sevensegmentOneMines = this.sevensegmentOneMines.GetType().GetProperty("SegmentFillOn");
									if(pi__sevensegmentOneMines != null) {
										Type pi_T = pi__sevensegmentOneMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, pi_tc.ConvertFrom("#FF4444"), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, XamlRuntimeConverter.ToObjectType("#FF4444",pi_T), null);
											else
												pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, XamlRuntimeConverter.ToValueType("#FF4444",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentFillOn' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentOneMines",
										"#FF4444"
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentOneMines", ex.Message);
								}
								try {

									PropertyInfo pi__sevensegmentOneMines = this.sevensegmentOneMines.GetType().GetProperty("SegmentFillOff");
									if(pi__sevensegmentOneMines != null) {
										Type pi_T = pi__sevensegmentOneMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, pi_tc.ConvertFrom("#442222"), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, XamlRuntimeConverter.ToObjectType("#442222",pi_T), null);
											else
												pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, XamlRuntimeConverter.ToValueType("#442222",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentFillOff' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentOneMines",
										"#442222"
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentOneMines", ex.Message);
								}
								try {

									PropertyInfo pi__sevensegmentOneMines = this.sevensegmentOneMines.GetType().GetProperty("ToolTip");
									if(pi__sevensegmentOneMines != null) {
										Type pi_T = pi__sevensegmentOneMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, pi_tc.ConvertFrom("Show the number of uncovered mines."), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, XamlRuntimeConverter.ToObjectType("Show the number of uncovered mines.",pi_T), null);
											else
												pi__sevensegmentOneMines.SetValue(this.sevensegmentOneMines, XamlRuntimeConverter.ToValueType("Show the number of uncovered mines.",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentOneMines",
										"Show the number of uncovered mines."
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentOneMines", ex.Message);
								}
							}

					}
					if(this.gridPoints != null)
						{
							this.sevensegmentZeroMines = new SimpleSevenSegment();
							if(this.sevensegmentZeroMines != null){
								if(this.gridPoints.IsRibbon() && this.sevensegmentZeroMines.IsRibbonApplicationMenuItem()) {
									if(this.gridPoints.RibbonApplicationMenu() != null && this.gridPoints.RibbonApplicationMenu().CommandPanel != null && this.sevensegmentZeroMines.IsFrameworkElement())
										this.gridPoints.RibbonApplicationMenu().ToIAddChild().AddChild(this.sevensegmentZeroMines.ToFrameworkElement());
								}
								else {
									if(this.gridPoints.IsRibbonSplitButton() && this.sevensegmentZeroMines.IsRibbonMenuItem()) {
									if(this.gridPoints.RibbonSplitButtonMenu() != null && this.sevensegmentZeroMines.IsFrameworkElement())
										this.gridPoints.RibbonSplitButtonMenu().ToIAddChild().AddChild(this.sevensegmentZeroMines.ToFrameworkElement());
									}
									else {
										if(this.gridPoints.IsPanel()) {
											PropertyInfo CP_Children = this.gridPoints.GetType().GetProperty("Children");
											if(CP_Children != null && this.sevensegmentZeroMines.IsUIElement()) {
												UIElementCollection Children = CP_Children.GetValue(this.gridPoints, null) as UIElementCollection;
												if(Children != null) {
													 Children.Add(this.sevensegmentZeroMines.ToUIElement());
												}
											}
								 		}
										else {
											if(this.gridPoints.IsItemsControl()) {
												if(this.sevensegmentZeroMines.IsFrameworkElement())
													this.gridPoints.ToIAddChild().AddChild(this.sevensegmentZeroMines.ToFrameworkElement());
											}
											else {
												if(this.gridPoints.IsContentControl()) {
													PropertyInfo CP_Content = this.gridPoints.GetType().GetProperty("Content");
													if(CP_Content != null) {
														CP_Content.SetValue(this.gridPoints, this.sevensegmentZeroMines, null);
													}
												}
												else {
													if(this.gridPoints.ImplementsIAddChild() && this.sevensegmentZeroMines.IsFrameworkElement())
														this.gridPoints.ToIAddChild().AddChild(this.sevensegmentZeroMines.ToFrameworkElement());
												}
											}
										}
									}
								}
								PropertyInfo iP_name_sevensegmentZeroMines = this.sevensegmentZeroMines.GetType().GetProperty("Name");
								if(iP_name_sevensegmentZeroMines != null) {
								iP_name_sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, "sevensegmentZeroMines", null);
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'sevensegmentZeroMines'. Continue anyway.");
								}
								try {

									PropertyInfo pi__sevensegmentZeroMines = this.sevensegmentZeroMines.GetType().GetProperty("ToolTip");
									if(pi__sevensegmentZeroMines != null) {
										Type pi_T = pi__sevensegmentZeroMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, pi_tc.ConvertFrom("Show the number of uncovered mines."), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, XamlRuntimeConverter.ToObjectType("Show the number of uncovered mines.",pi_T), null);
											else
												pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, XamlRuntimeConverter.ToValueType("Show the number of uncovered mines.",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentZeroMines",
										"Show the number of uncovered mines."
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentZeroMines", ex.Message);
								}
						if(this.gridPoints != null)
							this.gridPoints.SetChildConstraints(this.sevensegmentZeroMines, "","4","1","","");
								try {

									PropertyInfo pi__sevensegmentZeroMines = this.sevensegmentZeroMines.GetType().GetProperty("DisplayCharacter");
									if(pi__sevensegmentZeroMines != null) {
										Type pi_T = pi__sevensegmentZeroMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, pi_tc.ConvertFrom("0"), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, XamlRuntimeConverter.ToObjectType("0",pi_T), null);
											else
												pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, XamlRuntimeConverter.ToValueType("0",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'DisplayCharacter' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentZeroMines",
										"0"
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentZeroMines", ex.Message);
								}
								try {

									PropertyInfo pi__sevensegmentZeroMines = this.sevensegmentZeroMines.GetType().GetProperty("SegmentStroke");
									if(pi__sevensegmentZeroMines != null) {
										Type pi_T = pi__sevensegmentZeroMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, pi_tc.ConvertFrom("#664444"), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, XamlRuntimeConverter.ToObjectType("#664444",pi_T), null);
											else
												pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, XamlRuntimeConverter.ToValueType("#664444",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentStroke' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentZeroMines",
										"#664444"
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentZeroMines", ex.Message);
								}
								try {

									PropertyInfo pi__sevensegmentZeroMines = this.sevensegmentZeroMines.GetType().GetProperty("SegmentFillOn");
									if(pi__sevensegmentZeroMines != null) {
										Type pi_T = pi__sevensegmentZeroMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, pi_tc.ConvertFrom("#FF4444"), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, XamlRuntimeConverter.ToObjectType("#FF4444",pi_T), null);
											else
												pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, XamlRuntimeConverter.ToValueType("#FF4444",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentFillOn' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentZeroMines",
										"#FF4444"
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentZeroMines", ex.Message);
								}
								try {

									PropertyInfo pi__sevensegmentZeroMines = this.sevensegmentZeroMines.GetType().GetProperty("SegmentFillOff");
									if(pi__sevensegmentZeroMines != null) {
										Type pi_T = pi__sevensegmentZeroMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, pi_tc.ConvertFrom("#442222"), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, XamlRuntimeConverter.ToObjectType("#442222",pi_T), null);
											else
												pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, XamlRuntimeConverter.ToValueType("#442222",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'SegmentFillOff' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentZeroMines",
										"#442222"
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentZeroMines", ex.Message);
								}
								try {

									PropertyInfo pi__sevensegmentZeroMines = this.sevensegmentZeroMines.GetType().GetProperty("ToolTip");
									if(pi__sevensegmentZeroMines != null) {
										Type pi_T = pi__sevensegmentZeroMines.PropertyType;

										TypeConverter pi_tc = 
							      	TypeDescriptor.GetConverter(pi_T);

								    if(pi_tc != null && pi_tc.CanConvertFrom(typeof(string)))
											pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, pi_tc.ConvertFrom("Show the number of uncovered mines."), null);
										else {
											if(!pi_T.IsValueType)
												pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, XamlRuntimeConverter.ToObjectType("Show the number of uncovered mines.",pi_T), null);
											else
												pi__sevensegmentZeroMines.SetValue(this.sevensegmentZeroMines, XamlRuntimeConverter.ToValueType("Show the number of uncovered mines.",pi_T), null);
										}
									}
									else {
										X11.SimpleLog.LogLine(TraceEventType.Error, "Can't determine 'ToolTip' property for instance '{0}' to assign value '{1}'. This might cause subsequent errors. Continue anyway.",
										"sevensegmentZeroMines",
										"Show the number of uncovered mines."
										);
									}
								} catch(Exception ex) {
									X11.SimpleLog.LogLine(TraceEventType.Error, "Can't assign data binding for '{0}'! {1}", "sevensegmentZeroMines", ex.Message);
								}
							}

					}
					if(this.gridPoints != null)
						{
							this.borderSmily = new System.Windows.Controls.Border();
							if(this.borderSmily != null){
								if(this.gridPoints.IsRibbon() && this.borderSmily.IsRibbonApplicationMenuItem()) {
									if(this.gridPoints.RibbonApplicationMenu() != null && this.gridPoints.RibbonApplicationMenu().CommandPanel != null && this.borderSmily.IsFrameworkElement())
										this.gridPoints.RibbonApplicationMenu().ToIAddChild().AddChild(this.borderSmily.ToFrameworkElement());
								}
								else {
									if(this.gridPoints.IsRibbonSplitButton() && this.borderSmily.IsRibbonMenuItem()) {
									if(this.gridPoints.RibbonSplitButtonMenu() != null && this.borderSmily.IsFrameworkElement())
										this.gridPoints.RibbonSplitButtonMenu().ToIAddChild().AddChild(this.borderSmily.ToFrameworkElement());
									}
									else {
										if(this.gridPoints.IsPanel()) {
											PropertyInfo CP_Children = this.gridPoints.GetType().GetProperty("Children");
											if(CP_Children != null && this.borderSmily.IsUIElement()) {
												UIElementCollection Children = CP_Children.GetValue(this.gridPoints, null) as UIElementCollection;
												if(Children != null) {
													 Children.Add(this.borderSmily.ToUIElement());
												}
											}
								 		}
										else {
											if(this.gridPoints.IsItemsControl()) {
												if(this.borderSmily.IsFrameworkElement())
													this.gridPoints.ToIAddChild().AddChild(this.borderSmily.ToFrameworkElement());
											}
											else {
												if(this.gridPoints.IsContentControl()) {
													PropertyInfo CP_Content = this.gridPoints.GetType().GetProperty("Content");
													if(CP_Content != null) {
														CP_Content.SetValue(this.gridPoints, this.borderSmily, null);
													}
												}
												else {
													if(this.gridPoints.ImplementsIAddChild() && this.borderSmily.IsFrameworkElement())
														this.gridPoints.ToIAddChild().AddChild(this.borderSmily.ToFrameworkElement());
												}
											}
										}
									}
								}
								PropertyInfo iP_name_borderSmily = this.borderSmily.GetType().GetProperty("Name");
								if(iP_name_borderSmily != null) {
								iP_name_borderSmily.SetValue(this.borderSmily, "borderSmily", null);
								} else {
									X11.SimpleLog.LogLine(TraceEventType.Warning, "Can't determine 'Name' property to assign value 'borderSmily'. Continue anyway.");
								}
						this.borderSmily.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#DDDDDD"));
						this.borderSmily.BorderThickness = new Thickness(1);
						if(this.gridPoints != null)
							this.gridPoints.SetChildConstraints(this.borderSmily, "","7","1","","");

							}

					}
			}
  	}
}
