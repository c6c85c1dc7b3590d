/*
 * Creates board cells F01–F08 and G01–G07, adds each to uniformgridBoard, and names it.
 */
using System.Diagnostics;
using XrwXAML;
using X11;

namespace Mines
{
  public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector, IView
  {
    /// <summary>
    /// Does nothing while uniformgridBoard is null; a missing Name property only logs a warning.
    /// </summary>
    void InitializeComponentPart8()
    {
      if ((this.uniformgridBoard != null))
      {
        this.boardcell0F01 = new Mines.BoardCell();
        if ((this.boardcell0F01 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0F01)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F01)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F01));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0F01)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F01)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F01));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0F01))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0F01));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F01))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F01));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0F01, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F01)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F01));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0000 = this.boardcell0F01.GetType().GetProperty("Name");
          if ((_propertyInfo0000 != null)) {
            _propertyInfo0000.SetValue(this.boardcell0F01, "boardcell0F01", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0F01\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0F02 = new Mines.BoardCell();
        if ((this.boardcell0F02 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0F02)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F02)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F02));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0F02)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F02)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F02));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0F02))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0F02));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F02))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F02));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0F02, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F02)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F02));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0001 = this.boardcell0F02.GetType().GetProperty("Name");
          if ((_propertyInfo0001 != null)) {
            _propertyInfo0001.SetValue(this.boardcell0F02, "boardcell0F02", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0F02\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0F03 = new Mines.BoardCell();
        if ((this.boardcell0F03 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0F03)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F03)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F03));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0F03)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F03)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F03));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0F03))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0F03));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F03))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F03));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0F03, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F03)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F03));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0002 = this.boardcell0F03.GetType().GetProperty("Name");
          if ((_propertyInfo0002 != null)) {
            _propertyInfo0002.SetValue(this.boardcell0F03, "boardcell0F03", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0F03\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0F04 = new Mines.BoardCell();
        if ((this.boardcell0F04 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0F04)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F04)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F04));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0F04)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F04)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F04));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0F04))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0F04));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F04))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F04));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0F04, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F04)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F04));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0003 = this.boardcell0F04.GetType().GetProperty("Name");
          if ((_propertyInfo0003 != null)) {
            _propertyInfo0003.SetValue(this.boardcell0F04, "boardcell0F04", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0F04\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0F05 = new Mines.BoardCell();
        if ((this.boardcell0F05 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0F05)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F05)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F05));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0F05)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F05)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F05));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0F05))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0F05));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F05))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F05));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0F05, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F05)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F05));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0004 = this.boardcell0F05.GetType().GetProperty("Name");
          if ((_propertyInfo0004 != null)) {
            _propertyInfo0004.SetValue(this.boardcell0F05, "boardcell0F05", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0F05\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0F06 = new Mines.BoardCell();
        if ((this.boardcell0F06 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0F06)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F06)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F06));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0F06)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F06)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F06));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0F06))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0F06));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F06))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F06));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0F06, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F06)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F06));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0005 = this.boardcell0F06.GetType().GetProperty("Name");
          if ((_propertyInfo0005 != null)) {
            _propertyInfo0005.SetValue(this.boardcell0F06, "boardcell0F06", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0F06\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0F07 = new Mines.BoardCell();
        if ((this.boardcell0F07 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0F07)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F07)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F07));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0F07)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F07)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F07));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0F07))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0F07));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F07))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F07));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0F07, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F07)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F07));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0006 = this.boardcell0F07.GetType().GetProperty("Name");
          if ((_propertyInfo0006 != null)) {
            _propertyInfo0006.SetValue(this.boardcell0F07, "boardcell0F07", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0F07\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0F08 = new Mines.BoardCell();
        if ((this.boardcell0F08 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0F08)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F08)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F08));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0F08)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F08)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F08));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0F08))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0F08));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F08))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F08));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0F08, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0F08)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0F08));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0007 = this.boardcell0F08.GetType().GetProperty("Name");
          if ((_propertyInfo0007 != null)) {
            _propertyInfo0007.SetValue(this.boardcell0F08, "boardcell0F08", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0F08\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0G01 = new Mines.BoardCell();
        if ((this.boardcell0G01 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0G01)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G01)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G01));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0G01)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G01)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G01));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0G01))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0G01));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G01))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G01));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0G01, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G01)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G01));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0008 = this.boardcell0G01.GetType().GetProperty("Name");
          if ((_propertyInfo0008 != null)) {
            _propertyInfo0008.SetValue(this.boardcell0G01, "boardcell0G01", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0G01\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0G02 = new Mines.BoardCell();
        if ((this.boardcell0G02 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0G02)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G02)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G02));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0G02)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G02)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G02));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0G02))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0G02));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G02))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G02));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0G02, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G02)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G02));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0009 = this.boardcell0G02.GetType().GetProperty("Name");
          if ((_propertyInfo0009 != null)) {
            _propertyInfo0009.SetValue(this.boardcell0G02, "boardcell0G02", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0G02\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0G03 = new Mines.BoardCell();
        if ((this.boardcell0G03 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0G03)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G03)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G03));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0G03)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G03)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G03));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0G03))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0G03));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G03))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G03));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0G03, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G03)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G03));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0010 = this.boardcell0G03.GetType().GetProperty("Name");
          if ((_propertyInfo0010 != null)) {
            _propertyInfo0010.SetValue(this.boardcell0G03, "boardcell0G03", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0G03\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0G04 = new Mines.BoardCell();
        if ((this.boardcell0G04 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0G04)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G04)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G04));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0G04)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G04)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G04));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0G04))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0G04));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G04))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G04));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0G04, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G04)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G04));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0011 = this.boardcell0G04.GetType().GetProperty("Name");
          if ((_propertyInfo0011 != null)) {
            _propertyInfo0011.SetValue(this.boardcell0G04, "boardcell0G04", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0G04\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0G05 = new Mines.BoardCell();
        if ((this.boardcell0G05 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0G05)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G05)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G05));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0G05)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G05)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G05));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0G05))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0G05));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G05))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G05));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0G05, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G05)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G05));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0012 = this.boardcell0G05.GetType().GetProperty("Name");
          if ((_propertyInfo0012 != null)) {
            _propertyInfo0012.SetValue(this.boardcell0G05, "boardcell0G05", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0G05\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0G06 = new Mines.BoardCell();
        if ((this.boardcell0G06 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0G06)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G06)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G06));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0G06)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G06)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G06));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0G06))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0G06));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G06))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G06));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0G06, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G06)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G06));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0013 = this.boardcell0G06.GetType().GetProperty("Name");
          if ((_propertyInfo0013 != null)) {
            _propertyInfo0013.SetValue(this.boardcell0G06, "boardcell0G06", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0G06\'. Continue anyway.");
          }

        }

      }

      if ((this.uniformgridBoard != null))
      {
        this.boardcell0G07 = new Mines.BoardCell();
        if ((this.boardcell0G07 != null))
        {
          if (((System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0G07)))) {
            if (((((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) 
                  && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null)) 
                  && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G07)))) {
              System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G07));
            }

          }
          else {
            if (((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(this.boardcell0G07)))) {
              if ((((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G07)))) {
                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G07));
              }

            }
            else {
              if (((System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard) || false))) {
                System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Children");
                if (((_propertyInfo != null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0G07))) {
                  System.Windows.Controls.UIElementCollection _currentArray = (_propertyInfo.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection);
                  if ((_currentArray != null)) {
                    _currentArray.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0G07));
                  }

                }

              }
              else {
                if (((System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard) || false))) {
                  if ((System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G07))) {
                    System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G07));
                  }

                }
                else {
                  if (((System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard) || false))) {
                    System.Reflection.PropertyInfo _propertyInfo = this.uniformgridBoard.GetType().GetProperty("Content");
                    if ((_propertyInfo != null)) {
                      _propertyInfo.SetValue(this.uniformgridBoard, this.boardcell0G07, null);
                    }

                  }
                  else {
                    if (((System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0G07)))) {
                      System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0G07));
                    }

                  }

                }

              }

            }

          }

          System.Reflection.PropertyInfo _propertyInfo0014 = this.boardcell0G07.GetType().GetProperty("Name");
          if ((_propertyInfo0014 != null)) {
            _propertyInfo0014.SetValue(this.boardcell0G07, "boardcell0G07", null);
          }
          else {
            SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can\'t determine \'Name\' property to assign value \'boardcell0G07\'. Continue anyway.");
          }

        }

      }
    }
  }
}
