/*
 * Creates nine board cells, attaches each to uniformgridBoard according to its container kind,
 * then names it.
 */
namespace Mines
{
	public partial class MainWindow : global::XrwXAML.Window, global::System.Windows.Markup.IComponentConnector, global::XrwXAML.IView
	{
        /// <summary>
        /// A cell is created only when uniformgridBoard is non-null, and a missing Name property is
        /// only logged.
        /// </summary>
        private void InitializeComponentPart9()
        {
				if (uniformgridBoard != null)
				{
					boardcell0G08 = new BoardCell();
					if (boardcell0G08 != null)
					{
						if (global::System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0G08))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard) != null && global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0G08))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0G08));
							}
						}
						else if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0G08))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard) != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0G08))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0G08));
							}
						}
						else if (global::System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo72 = uniformgridBoard.GetType().GetProperty("Children");
							if ((object)propertyInfo72 != null && global::System.Windows.UIElementExtension.IsUIElement(boardcell0G08))
							{
								global::System.Windows.Controls.UIElementCollection uIElementCollection11 = propertyInfo72.GetValue(uniformgridBoard, null) as global::System.Windows.Controls.UIElementCollection;
								if (uIElementCollection11 != null)
								{
									uIElementCollection11.Add(global::System.Windows.UIElementExtension.ToUIElement(boardcell0G08));
								}
							}
						}
						else if (global::System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
						{
							if (global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0G08))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0G08));
							}
						}
						else if (global::System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo73 = uniformgridBoard.GetType().GetProperty("Content");
							if ((object)propertyInfo73 != null)
							{
								propertyInfo73.SetValue(uniformgridBoard, boardcell0G08, null);
							}
						}
						else if (global::System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0G08))
						{
							global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0G08));
						}
						global::System.Reflection.PropertyInfo propertyInfo74 = boardcell0G08.GetType().GetProperty("Name");
						if ((object)propertyInfo74 != null)
						{
							propertyInfo74.SetValue(boardcell0G08, "boardcell0G08", null);
						}
						else
						{
							X11.SimpleLog.LogLine(global::System.Diagnostics.TraceEventType.Information, "Can't determine 'Name' property to assign value 'boardcell0G08'. Continue anyway." );
						}
					}
				}
				if (uniformgridBoard != null)
				{
					boardcell0H01 = new BoardCell();
					if (boardcell0H01 != null)
					{
						if (global::System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0H01))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard) != null && global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H01))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H01));
							}
						}
						else if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0H01))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard) != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H01))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H01));
							}
						}
						else if (global::System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo75 = uniformgridBoard.GetType().GetProperty("Children");
							if ((object)propertyInfo75 != null && global::System.Windows.UIElementExtension.IsUIElement(boardcell0H01))
							{
								global::System.Windows.Controls.UIElementCollection uIElementCollection12 = propertyInfo75.GetValue(uniformgridBoard, null) as global::System.Windows.Controls.UIElementCollection;
								if (uIElementCollection12 != null)
								{
									uIElementCollection12.Add(global::System.Windows.UIElementExtension.ToUIElement(boardcell0H01));
								}
							}
						}
						else if (global::System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
						{
							if (global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H01))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H01));
							}
						}
						else if (global::System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo76 = uniformgridBoard.GetType().GetProperty("Content");
							if ((object)propertyInfo76 != null)
							{
								propertyInfo76.SetValue(uniformgridBoard, boardcell0H01, null);
							}
						}
						else if (global::System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H01))
						{
							global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H01));
						}
						global::System.Reflection.PropertyInfo propertyInfo77 = boardcell0H01.GetType().GetProperty("Name");
						if ((object)propertyInfo77 != null)
						{
							propertyInfo77.SetValue(boardcell0H01, "boardcell0H01", null);
						}
						else
						{
							X11.SimpleLog.LogLine(global::System.Diagnostics.TraceEventType.Information, "Can't determine 'Name' property to assign value 'boardcell0H01'. Continue anyway." );
						}
					}
				}
				if (uniformgridBoard != null)
				{
					boardcell0H02 = new BoardCell();
					if (boardcell0H02 != null)
					{
						if (global::System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0H02))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard) != null && global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H02))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H02));
							}
						}
						else if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0H02))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard) != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H02))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H02));
							}
						}
						else if (global::System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo78 = uniformgridBoard.GetType().GetProperty("Children");
							if ((object)propertyInfo78 != null && global::System.Windows.UIElementExtension.IsUIElement(boardcell0H02))
							{
								global::System.Windows.Controls.UIElementCollection uIElementCollection13 = propertyInfo78.GetValue(uniformgridBoard, null) as global::System.Windows.Controls.UIElementCollection;
								if (uIElementCollection13 != null)
								{
									uIElementCollection13.Add(global::System.Windows.UIElementExtension.ToUIElement(boardcell0H02));
								}
							}
						}
						else if (global::System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
						{
							if (global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H02))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H02));
							}
						}
						else if (global::System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo79 = uniformgridBoard.GetType().GetProperty("Content");
							if ((object)propertyInfo79 != null)
							{
								propertyInfo79.SetValue(uniformgridBoard, boardcell0H02, null);
							}
						}
						else if (global::System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H02))
						{
							global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H02));
						}
						global::System.Reflection.PropertyInfo propertyInfo80 = boardcell0H02.GetType().GetProperty("Name");
						if ((object)propertyInfo80 != null)
						{
							propertyInfo80.SetValue(boardcell0H02, "boardcell0H02", null);
						}
						else
						{
							X11.SimpleLog.LogLine(global::System.Diagnostics.TraceEventType.Information, "Can't determine 'Name' property to assign value 'boardcell0H02'. Continue anyway." );
						}
					}
				}
				if (uniformgridBoard != null)
				{
					boardcell0H03 = new BoardCell();
					if (boardcell0H03 != null)
					{
						if (global::System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0H03))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard) != null && global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H03))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H03));
							}
						}
						else if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0H03))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard) != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H03))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H03));
							}
						}
						else if (global::System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo81 = uniformgridBoard.GetType().GetProperty("Children");
							if ((object)propertyInfo81 != null && global::System.Windows.UIElementExtension.IsUIElement(boardcell0H03))
							{
								global::System.Windows.Controls.UIElementCollection uIElementCollection14 = propertyInfo81.GetValue(uniformgridBoard, null) as global::System.Windows.Controls.UIElementCollection;
								if (uIElementCollection14 != null)
								{
									uIElementCollection14.Add(global::System.Windows.UIElementExtension.ToUIElement(boardcell0H03));
								}
							}
						}
						else if (global::System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
						{
							if (global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H03))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H03));
							}
						}
						else if (global::System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo82 = uniformgridBoard.GetType().GetProperty("Content");
							if ((object)propertyInfo82 != null)
							{
								propertyInfo82.SetValue(uniformgridBoard, boardcell0H03, null);
							}
						}
						else if (global::System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H03))
						{
							global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H03));
						}
						global::System.Reflection.PropertyInfo propertyInfo83 = boardcell0H03.GetType().GetProperty("Name");
						if ((object)propertyInfo83 != null)
						{
							propertyInfo83.SetValue(boardcell0H03, "boardcell0H03", null);
						}
						else
						{
							X11.SimpleLog.LogLine(global::System.Diagnostics.TraceEventType.Information, "Can't determine 'Name' property to assign value 'boardcell0H03'. Continue anyway." );
						}
					}
				}
				if (uniformgridBoard != null)
				{
					boardcell0H04 = new BoardCell();
					if (boardcell0H04 != null)
					{
						if (global::System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0H04))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard) != null && global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H04))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H04));
							}
						}
						else if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0H04))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard) != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H04))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H04));
							}
						}
						else if (global::System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo84 = uniformgridBoard.GetType().GetProperty("Children");
							if ((object)propertyInfo84 != null && global::System.Windows.UIElementExtension.IsUIElement(boardcell0H04))
							{
								global::System.Windows.Controls.UIElementCollection uIElementCollection15 = propertyInfo84.GetValue(uniformgridBoard, null) as global::System.Windows.Controls.UIElementCollection;
								if (uIElementCollection15 != null)
								{
									uIElementCollection15.Add(global::System.Windows.UIElementExtension.ToUIElement(boardcell0H04));
								}
							}
						}
						else if (global::System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
						{
							if (global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H04))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H04));
							}
						}
						else if (global::System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo85 = uniformgridBoard.GetType().GetProperty("Content");
							if ((object)propertyInfo85 != null)
							{
								propertyInfo85.SetValue(uniformgridBoard, boardcell0H04, null);
							}
						}
						else if (global::System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H04))
						{
							global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H04));
						}
						global::System.Reflection.PropertyInfo propertyInfo86 = boardcell0H04.GetType().GetProperty("Name");
						if ((object)propertyInfo86 != null)
						{
							propertyInfo86.SetValue(boardcell0H04, "boardcell0H04", null);
						}
						else
						{
							X11.SimpleLog.LogLine(global::System.Diagnostics.TraceEventType.Information, "Can't determine 'Name' property to assign value 'boardcell0H04'. Continue anyway." );
						}
					}
				}
				if (uniformgridBoard != null)
				{
					boardcell0H05 = new BoardCell();
					if (boardcell0H05 != null)
					{
						if (global::System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0H05))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard) != null && global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H05))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H05));
							}
						}
						else if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0H05))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard) != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H05))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H05));
							}
						}
						else if (global::System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo87 = uniformgridBoard.GetType().GetProperty("Children");
							if ((object)propertyInfo87 != null && global::System.Windows.UIElementExtension.IsUIElement(boardcell0H05))
							{
								global::System.Windows.Controls.UIElementCollection uIElementCollection16 = propertyInfo87.GetValue(uniformgridBoard, null) as global::System.Windows.Controls.UIElementCollection;
								if (uIElementCollection16 != null)
								{
									uIElementCollection16.Add(global::System.Windows.UIElementExtension.ToUIElement(boardcell0H05));
								}
							}
						}
						else if (global::System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
						{
							if (global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H05))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H05));
							}
						}
						else if (global::System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo88 = uniformgridBoard.GetType().GetProperty("Content");
							if ((object)propertyInfo88 != null)
							{
								propertyInfo88.SetValue(uniformgridBoard, boardcell0H05, null);
							}
						}
						else if (global::System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H05))
						{
							global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H05));
						}
						global::System.Reflection.PropertyInfo propertyInfo89 = boardcell0H05.GetType().GetProperty("Name");
						if ((object)propertyInfo89 != null)
						{
							propertyInfo89.SetValue(boardcell0H05, "boardcell0H05", null);
						}
						else
						{
							X11.SimpleLog.LogLine(global::System.Diagnostics.TraceEventType.Information, "Can't determine 'Name' property to assign value 'boardcell0H05'. Continue anyway." );
						}
					}
				}
				if (uniformgridBoard != null)
				{
					boardcell0H06 = new BoardCell();
					if (boardcell0H06 != null)
					{
						if (global::System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0H06))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard) != null && global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H06))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H06));
							}
						}
						else if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0H06))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard) != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H06))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H06));
							}
						}
						else if (global::System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo90 = uniformgridBoard.GetType().GetProperty("Children");
							if ((object)propertyInfo90 != null && global::System.Windows.UIElementExtension.IsUIElement(boardcell0H06))
							{
								global::System.Windows.Controls.UIElementCollection uIElementCollection17 = propertyInfo90.GetValue(uniformgridBoard, null) as global::System.Windows.Controls.UIElementCollection;
								if (uIElementCollection17 != null)
								{
									uIElementCollection17.Add(global::System.Windows.UIElementExtension.ToUIElement(boardcell0H06));
								}
							}
						}
						else if (global::System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
						{
							if (global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H06))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H06));
							}
						}
						else if (global::System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo91 = uniformgridBoard.GetType().GetProperty("Content");
							if ((object)propertyInfo91 != null)
							{
								propertyInfo91.SetValue(uniformgridBoard, boardcell0H06, null);
							}
						}
						else if (global::System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H06))
						{
							global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H06));
						}
						global::System.Reflection.PropertyInfo propertyInfo92 = boardcell0H06.GetType().GetProperty("Name");
						if ((object)propertyInfo92 != null)
						{
							propertyInfo92.SetValue(boardcell0H06, "boardcell0H06", null);
						}
						else
						{
							X11.SimpleLog.LogLine(global::System.Diagnostics.TraceEventType.Information, "Can't determine 'Name' property to assign value 'boardcell0H06'. Continue anyway." );
						}
					}
				}
				if (uniformgridBoard != null)
				{
					boardcell0H07 = new BoardCell();
					if (boardcell0H07 != null)
					{
						if (global::System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0H07))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard) != null && global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H07))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H07));
							}
						}
						else if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0H07))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard) != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H07))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H07));
							}
						}
						else if (global::System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo93 = uniformgridBoard.GetType().GetProperty("Children");
							if ((object)propertyInfo93 != null && global::System.Windows.UIElementExtension.IsUIElement(boardcell0H07))
							{
								global::System.Windows.Controls.UIElementCollection uIElementCollection18 = propertyInfo93.GetValue(uniformgridBoard, null) as global::System.Windows.Controls.UIElementCollection;
								if (uIElementCollection18 != null)
								{
									uIElementCollection18.Add(global::System.Windows.UIElementExtension.ToUIElement(boardcell0H07));
								}
							}
						}
						else if (global::System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
						{
							if (global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H07))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H07));
							}
						}
						else if (global::System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo94 = uniformgridBoard.GetType().GetProperty("Content");
							if ((object)propertyInfo94 != null)
							{
								propertyInfo94.SetValue(uniformgridBoard, boardcell0H07, null);
							}
						}
						else if (global::System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H07))
						{
							global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H07));
						}
						global::System.Reflection.PropertyInfo propertyInfo95 = boardcell0H07.GetType().GetProperty("Name");
						if ((object)propertyInfo95 != null)
						{
							propertyInfo95.SetValue(boardcell0H07, "boardcell0H07", null);
						}
						else
						{
							X11.SimpleLog.LogLine(global::System.Diagnostics.TraceEventType.Information, "Can't determine 'Name' property to assign value 'boardcell0H07'. Continue anyway." );
						}
					}
				}
				if (uniformgridBoard != null)
				{
					boardcell0H08 = new BoardCell();
					if (boardcell0H08 != null)
					{
						if (global::System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0H08))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard) != null && global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H08))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H08));
							}
						}
						else if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && global::System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0H08))
						{
							if (global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard) != null && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H08))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(global::System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H08));
							}
						}
						else if (global::System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo96 = uniformgridBoard.GetType().GetProperty("Children");
							if ((object)propertyInfo96 != null && global::System.Windows.UIElementExtension.IsUIElement(boardcell0H08))
							{
								global::System.Windows.Controls.UIElementCollection uIElementCollection19 = propertyInfo96.GetValue(uniformgridBoard, null) as global::System.Windows.Controls.UIElementCollection;
								if (uIElementCollection19 != null)
								{
									uIElementCollection19.Add(global::System.Windows.UIElementExtension.ToUIElement(boardcell0H08));
								}
							}
						}
						else if (global::System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
						{
							if (global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H08))
							{
								global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H08));
							}
						}
						else if (global::System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
						{
							global::System.Reflection.PropertyInfo propertyInfo97 = uniformgridBoard.GetType().GetProperty("Content");
							if ((object)propertyInfo97 != null)
							{
								propertyInfo97.SetValue(uniformgridBoard, boardcell0H08, null);
							}
						}
						else if (global::System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && global::System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0H08))
						{
							global::System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(global::System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0H08));
						}
						global::System.Reflection.PropertyInfo propertyInfo98 = boardcell0H08.GetType().GetProperty("Name");
						if ((object)propertyInfo98 != null)
						{
							propertyInfo98.SetValue(boardcell0H08, "boardcell0H08", null);
						}
						else
						{
							X11.SimpleLog.LogLine(global::System.Diagnostics.TraceEventType.Information, "Can't determine 'Name' property to assign value 'boardcell0H08'. Continue anyway." );
						}
					}
				}
        }
    }
}
