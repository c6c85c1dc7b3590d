/*
 * Builds a slice of the main window's controls: a seven-segment elapsed-seconds display, then a
 * Viewbox holding an 8x8 board grid filled with cells.
 */
namespace Mines {
  using System;
  using XrwXAML;
  using X11;
  using System.Drawing;
  using System.Windows;
  using System.Reflection;
  using System.Windows.Media;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.Windows.Controls;
  using System.Diagnostics;
  using System.Windows.ExtControls;

  public partial class MainWindow : XrwXAML.Window, System.Windows.Markup.IComponentConnector, XrwXAML.IView {
    /// <summary>
    /// Each block runs only when its parent is non-null, so the parent grids must already exist;
    /// otherwise those children are silently skipped.
    /// </summary>
    private void InitializeComponentPart5() {
      if ((this.gridPoints != null)) {
        this.sevensegmentZeroElapsed = new System.Windows.ExtControls.SimpleSevenSegment();
        if ((this.sevensegmentZeroElapsed != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.gridPoints) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.sevensegmentZeroElapsed)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridPoints) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridPoints).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentZeroElapsed)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridPoints)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentZeroElapsed));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.gridPoints) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.sevensegmentZeroElapsed))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.gridPoints) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentZeroElapsed)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.gridPoints)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentZeroElapsed));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.gridPoints)) {
                System.Reflection.PropertyInfo p= this.gridPoints.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.sevensegmentZeroElapsed))) {
                	UIElementCollection collection = (p.GetValue(this.gridPoints, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.sevensegmentZeroElapsed));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.gridPoints)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentZeroElapsed)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.gridPoints).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentZeroElapsed));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.gridPoints)) {
                    System.Reflection.PropertyInfo p= this.gridPoints.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.gridPoints, this.sevensegmentZeroElapsed, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.gridPoints) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.sevensegmentZeroElapsed)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.gridPoints).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.sevensegmentZeroElapsed));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.sevensegmentZeroElapsed.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.sevensegmentZeroElapsed, "sevensegmentZeroElapsed", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'sevensegmentZeroElapsed\'. Continue anyway.");
            }
          }
          try {
            System.Reflection.PropertyInfo p= this.sevensegmentZeroElapsed.GetType().GetProperty("ToolTip");
            if ((p != null)) {
              Type ttype = p.PropertyType;
              System.ComponentModel.TypeConverter tc= System.ComponentModel.TypeDescriptor.GetConverter(ttype);
              if (((tc != null) 
                  && tc.CanConvertFrom(typeof(string)))) {
                object result = tc.ConvertFrom(@"Show the number of elapsed seconds.");
                p.SetValue(this.sevensegmentZeroElapsed, result, null);
              }
              else {
                if ((ttype.IsValueType == false)) {
                  object result = XamlRuntimeConverter.ToObjectType(@"Show the number of elapsed seconds.", ttype);
                  p.SetValue(this.sevensegmentZeroElapsed, result, null);
                }
                else {
                  object result = XamlRuntimeConverter.ToValueType(@"Show the number of elapsed seconds.", ttype);
                  p.SetValue(this.sevensegmentZeroElapsed, result, null);
                }
              }
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Error, "Can\'t determine \'ToolTip\' property for instance \'sevensegmentZeroElapsed\' to assign value \'Show the number of elapsed seconds.\'. This might cause subsequent errors. Continue anyway.");
            }
          }
          catch (Exception ex) {
            X11.SimpleLog.LogLine(TraceEventType.Error, "Can\'t assign data binding for \'sevensegmentZeroElapsed\'! {0}", ex.Message);
          }
          if ((this.gridPoints is Grid)) {
            this.gridPoints.SetChildConstraints(this.sevensegmentZeroElapsed, "", "12", "1", "", "");
          }
          try {
            System.Reflection.PropertyInfo p= this.sevensegmentZeroElapsed.GetType().GetProperty("DisplayCharacter");
            if ((p != null)) {
              Type ttype = p.PropertyType;
              System.ComponentModel.TypeConverter tc= System.ComponentModel.TypeDescriptor.GetConverter(ttype);
              if (((tc != null) 
                  && tc.CanConvertFrom(typeof(string)))) {
                object result = tc.ConvertFrom("0");
                p.SetValue(this.sevensegmentZeroElapsed, result, null);
              }
              else {
                if ((ttype.IsValueType == false)) {
                  object result = XamlRuntimeConverter.ToObjectType("0", ttype);
                  p.SetValue(this.sevensegmentZeroElapsed, result, null);
                }
                else {
                  object result = XamlRuntimeConverter.ToValueType("0", ttype);
                  p.SetValue(this.sevensegmentZeroElapsed, result, null);
                }
              }
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Error, "Can\'t determine \'DisplayCharacter\' property for instance \'sevensegmentZeroElapsed\' to assign value \'0\'. This might cause subsequent errors. Continue anyway.");
            }
          }
          catch (Exception ex) {
            X11.SimpleLog.LogLine(TraceEventType.Error, "Can\'t assign data binding for \'sevensegmentZeroElapsed\'! {0}", ex.Message);
          }
          try {
            System.Reflection.PropertyInfo p= this.sevensegmentZeroElapsed.GetType().GetProperty("SegmentStroke");
            if ((p != null)) {
              Type ttype = p.PropertyType;
              System.ComponentModel.TypeConverter tc= System.ComponentModel.TypeDescriptor.GetConverter(ttype);
              if (((tc != null) 
                  && tc.CanConvertFrom(typeof(string)))) {
                object result = tc.ConvertFrom("#664444");
                p.SetValue(this.sevensegmentZeroElapsed, result, null);
              }
              else {
                if ((ttype.IsValueType == false)) {
                  object result = XamlRuntimeConverter.ToObjectType("#664444", ttype);
                  p.SetValue(this.sevensegmentZeroElapsed, result, null);
                }
                else {
                  object result = XamlRuntimeConverter.ToValueType("#664444", ttype);
                  p.SetValue(this.sevensegmentZeroElapsed, result, null);
                }
              }
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Error, "Can\'t determine \'SegmentStroke\' property for instance \'sevensegmentZeroElapsed\' to assign value \'#664444\'. This might cause subsequent errors. Continue anyway.");
            }
          }
          catch (Exception ex) {
            X11.SimpleLog.LogLine(TraceEventType.Error, "Can\'t assign data binding for \'sevensegmentZeroElapsed\'! {0}", ex.Message);
          }
          try {
            System.Reflection.PropertyInfo p= this.sevensegmentZeroElapsed.GetType().GetProperty("SegmentFillOn");
            if ((p != null)) {
              Type ttype = p.PropertyType;
              System.ComponentModel.TypeConverter tc= System.ComponentModel.TypeDescriptor.GetConverter(ttype);
              if (((tc != null) 
                  && tc.CanConvertFrom(typeof(string)))) {
                object result = tc.ConvertFrom("#FF4444");
                p.SetValue(this.sevensegmentZeroElapsed, result, null);
              }
              else {
                if ((ttype.IsValueType == false)) {
                  object result = XamlRuntimeConverter.ToObjectType("#FF4444", ttype);
                  p.SetValue(this.sevensegmentZeroElapsed, result, null);
                }
                else {
                  object result = XamlRuntimeConverter.ToValueType("#FF4444", ttype);
                  p.SetValue(this.sevensegmentZeroElapsed, result, null);
                }
              }
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Error, "Can\'t determine \'SegmentFillOn\' property for instance \'sevensegmentZeroElapsed\' to assign value \'#FF4444\'. This might cause subsequent errors. Continue anyway.");
            }
          }
          catch (Exception ex) {
            X11.SimpleLog.LogLine(TraceEventType.Error, "Can\'t assign data binding for \'sevensegmentZeroElapsed\'! {0}", ex.Message);
          }
          try {
            System.Reflection.PropertyInfo p= this.sevensegmentZeroElapsed.GetType().GetProperty("SegmentFillOff");
            if ((p != null)) {
              Type ttype = p.PropertyType;
              System.ComponentModel.TypeConverter tc= System.ComponentModel.TypeDescriptor.GetConverter(ttype);
              if (((tc != null) 
                  && tc.CanConvertFrom(typeof(string)))) {
                object result = tc.ConvertFrom("#442222");
                p.SetValue(this.sevensegmentZeroElapsed, result, null);
              }
              else {
                if ((ttype.IsValueType == false)) {
                  object result = XamlRuntimeConverter.ToObjectType("#442222", ttype);
                  p.SetValue(this.sevensegmentZeroElapsed, result, null);
                }
                else {
                  object result = XamlRuntimeConverter.ToValueType("#442222", ttype);
                  p.SetValue(this.sevensegmentZeroElapsed, result, null);
                }
              }
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Error, "Can\'t determine \'SegmentFillOff\' property for instance \'sevensegmentZeroElapsed\' to assign value \'#442222\'. This might cause subsequent errors. Continue anyway.");
            }
          }
          catch (Exception ex) {
            X11.SimpleLog.LogLine(TraceEventType.Error, "Can\'t assign data binding for \'sevensegmentZeroElapsed\'! {0}", ex.Message);
          }
          try {
            System.Reflection.PropertyInfo p= this.sevensegmentZeroElapsed.GetType().GetProperty("ToolTip");
            if ((p != null)) {
              Type ttype = p.PropertyType;
              System.ComponentModel.TypeConverter tc= System.ComponentModel.TypeDescriptor.GetConverter(ttype);
              if (((tc != null) 
                  && tc.CanConvertFrom(typeof(string)))) {
                object result = tc.ConvertFrom("Show the number of elapsed seconds.");
                p.SetValue(this.sevensegmentZeroElapsed, result, null);
              }
              else {
                if ((ttype.IsValueType == false)) {
                  object result = XamlRuntimeConverter.ToObjectType("Show the number of elapsed seconds.", ttype);
                  p.SetValue(this.sevensegmentZeroElapsed, result, null);
                }
                else {
                  object result = XamlRuntimeConverter.ToValueType("Show the number of elapsed seconds.", ttype);
                  p.SetValue(this.sevensegmentZeroElapsed, result, null);
                }
              }
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Error, "Can\'t determine \'ToolTip\' property for instance \'sevensegmentZeroElapsed\' to assign value \'Show the number of elapsed seconds.\'. This might cause subsequent errors. Continue anyway.");
            }
          }
          catch (Exception ex) {
            X11.SimpleLog.LogLine(TraceEventType.Error, "Can\'t assign data binding for \'sevensegmentZeroElapsed\'! {0}", ex.Message);
          }
        }
      }
      if ((this.gridMain != null)) {
        this.viewboxBoard = new System.Windows.Controls.Viewbox();
        if ((this.viewboxBoard != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.gridMain) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.viewboxBoard)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridMain) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridMain).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.viewboxBoard)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.gridMain)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.viewboxBoard));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.gridMain) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.viewboxBoard))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.gridMain) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.viewboxBoard)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.gridMain)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.viewboxBoard));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.gridMain)) {
                System.Reflection.PropertyInfo p= this.gridMain.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.viewboxBoard))) {
                	UIElementCollection collection = (p.GetValue(this.gridMain, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.viewboxBoard));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.gridMain)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.viewboxBoard)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.gridMain).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.viewboxBoard));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.gridMain)) {
                    System.Reflection.PropertyInfo p= this.gridMain.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.gridMain, this.viewboxBoard, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.gridMain) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.viewboxBoard)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.gridMain).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.viewboxBoard));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.viewboxBoard.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.viewboxBoard, "viewboxBoard", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'viewboxBoard\'. Continue anyway.");
            }
          }
          if ((this.gridMain is Grid)) {
            this.gridMain.SetChildConstraints(this.viewboxBoard, "", "1", "3", "", "");
          }
        }
      }
      if ((this.viewboxBoard != null)) {
        this.uniformgridBoard = new System.Windows.Controls.UniformGrid();
        if ((this.uniformgridBoard != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.viewboxBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.uniformgridBoard)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.viewboxBoard) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.viewboxBoard).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.uniformgridBoard)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.viewboxBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.uniformgridBoard));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.viewboxBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.uniformgridBoard))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.viewboxBoard) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.uniformgridBoard)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.viewboxBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.uniformgridBoard));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.viewboxBoard)) {
                System.Reflection.PropertyInfo p= this.viewboxBoard.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.uniformgridBoard))) {
                	UIElementCollection collection = (p.GetValue(this.viewboxBoard, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.uniformgridBoard));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.viewboxBoard)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.uniformgridBoard)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.viewboxBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.uniformgridBoard));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.viewboxBoard)) {
                    System.Reflection.PropertyInfo p= this.viewboxBoard.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.viewboxBoard, this.uniformgridBoard, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.viewboxBoard) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.uniformgridBoard)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.viewboxBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.uniformgridBoard));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.uniformgridBoard, "uniformgridBoard", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'uniformgridBoard\'. Continue anyway.");
            }
          }
          this.uniformgridBoard.Columns = 8;
          this.uniformgridBoard.Rows = 8;
          this.uniformgridBoard.Background = ((System.Windows.Media.Brush)(new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString(@"#DDDDDD"))))));
        }
      }
      if ((this.uniformgridBoard != null)) {
        this.boardcell0A01 = new Mines.BoardCell();
        if ((this.boardcell0A01 != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0A01)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A01)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A01));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0A01))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A01)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A01));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard)) {
                System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.boardcell0A01))) {
                	UIElementCollection collection = (p.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0A01));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A01)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A01));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard)) {
                    System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.uniformgridBoard, this.boardcell0A01, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A01)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A01));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.boardcell0A01.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.boardcell0A01, "boardcell0A01", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0A01\'. Continue anyway.");
            }
          }
        }
      }
      if ((this.uniformgridBoard != null)) {
        this.boardcell0A02 = new Mines.BoardCell();
        if ((this.boardcell0A02 != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0A02)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A02)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A02));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0A02))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A02)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A02));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard)) {
                System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.boardcell0A02))) {
                	UIElementCollection collection = (p.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0A02));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A02)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A02));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard)) {
                    System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.uniformgridBoard, this.boardcell0A02, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A02)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A02));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.boardcell0A02.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.boardcell0A02, "boardcell0A02", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0A02\'. Continue anyway.");
            }
          }
        }
      }
      if ((this.uniformgridBoard != null)) {
        this.boardcell0A03 = new Mines.BoardCell();
        if ((this.boardcell0A03 != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0A03)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A03)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A03));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0A03))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A03)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A03));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard)) {
                System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.boardcell0A03))) {
                	UIElementCollection collection = (p.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0A03));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A03)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A03));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard)) {
                    System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.uniformgridBoard, this.boardcell0A03, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A03)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A03));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.boardcell0A03.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.boardcell0A03, "boardcell0A03", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0A03\'. Continue anyway.");
            }
          }
        }
      }
      if ((this.uniformgridBoard != null)) {
        this.boardcell0A04 = new Mines.BoardCell();
        if ((this.boardcell0A04 != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0A04)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A04)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A04));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0A04))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A04)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A04));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard)) {
                System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.boardcell0A04))) {
                	UIElementCollection collection = (p.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0A04));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A04)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A04));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard)) {
                    System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.uniformgridBoard, this.boardcell0A04, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A04)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A04));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.boardcell0A04.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.boardcell0A04, "boardcell0A04", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0A04\'. Continue anyway.");
            }
          }
        }
      }
      if ((this.uniformgridBoard != null)) {
        this.boardcell0A05 = new Mines.BoardCell();
        if ((this.boardcell0A05 != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0A05)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A05)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A05));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0A05))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A05)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A05));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard)) {
                System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.boardcell0A05))) {
                	UIElementCollection collection = (p.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0A05));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A05)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A05));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard)) {
                    System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.uniformgridBoard, this.boardcell0A05, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A05)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A05));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.boardcell0A05.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.boardcell0A05, "boardcell0A05", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0A05\'. Continue anyway.");
            }
          }
        }
      }
      if ((this.uniformgridBoard != null)) {
        this.boardcell0A06 = new Mines.BoardCell();
        if ((this.boardcell0A06 != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0A06)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A06)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A06));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0A06))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A06)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A06));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard)) {
                System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.boardcell0A06))) {
                	UIElementCollection collection = (p.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0A06));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A06)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A06));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard)) {
                    System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.uniformgridBoard, this.boardcell0A06, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A06)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A06));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.boardcell0A06.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.boardcell0A06, "boardcell0A06", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0A06\'. Continue anyway.");
            }
          }
        }
      }
      if ((this.uniformgridBoard != null)) {
        this.boardcell0A07 = new Mines.BoardCell();
        if ((this.boardcell0A07 != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0A07)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A07)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A07));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0A07))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A07)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A07));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard)) {
                System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.boardcell0A07))) {
                	UIElementCollection collection = (p.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0A07));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A07)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A07));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard)) {
                    System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.uniformgridBoard, this.boardcell0A07, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A07)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A07));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.boardcell0A07.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.boardcell0A07, "boardcell0A07", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0A07\'. Continue anyway.");
            }
          }
        }
      }
      if ((this.uniformgridBoard != null)) {
        this.boardcell0A08 = new Mines.BoardCell();
        if ((this.boardcell0A08 != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0A08)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A08)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A08));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0A08))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A08)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A08));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard)) {
                System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.boardcell0A08))) {
                	UIElementCollection collection = (p.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0A08));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A08)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A08));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard)) {
                    System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.uniformgridBoard, this.boardcell0A08, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0A08)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0A08));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.boardcell0A08.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.boardcell0A08, "boardcell0A08", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0A08\'. Continue anyway.");
            }
          }
        }
      }
      if ((this.uniformgridBoard != null)) {
        this.boardcell0B01 = new Mines.BoardCell();
        if ((this.boardcell0B01 != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0B01)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0B01)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0B01));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0B01))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0B01)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0B01));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard)) {
                System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.boardcell0B01))) {
                	UIElementCollection collection = (p.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0B01));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0B01)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0B01));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard)) {
                    System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.uniformgridBoard, this.boardcell0B01, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0B01)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0B01));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.boardcell0B01.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.boardcell0B01, "boardcell0B01", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0B01\'. Continue anyway.");
            }
          }
        }
      }
      if ((this.uniformgridBoard != null)) {
        this.boardcell0B02 = new Mines.BoardCell();
        if ((this.boardcell0B02 != null)) {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0B02)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
   && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
   && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0B02)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0B02));
            }
          }
          else { if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0B02))) {
              if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0B02)) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0B02));
              }
            }
            else { if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard)) {
                System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Children");
                if (((p != null) 
                    && System.Windows.UIElementExtension.IsUIElement(this.boardcell0B02))) {
                	UIElementCollection collection = (p.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);				
                	if (!(collection == null)) {
                  	collection.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0B02));
                	}
                }
              }
              else {
                if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard)) {
                  if (System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0B02)) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0B02));
                  }
                }
                else {
                  if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard)) {
                    System.Reflection.PropertyInfo p= this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((p != null)) {
                      p.SetValue(this.uniformgridBoard, this.boardcell0B02, null);
                    }
                  }
                  else { if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) 
                        && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0B02)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0B02));
                    }}
                }
              }}}
          
          {
            System.Reflection.PropertyInfo p= this.boardcell0B02.GetType().GetProperty("Name");
            if ((p != null)) {
              p.SetValue(this.boardcell0B02, "boardcell0B02", null);
            }
            else {
              X11.SimpleLog.LogLine(TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0B02\'. Continue anyway.");
            }
          }
        }
      }
    }
  }
}
