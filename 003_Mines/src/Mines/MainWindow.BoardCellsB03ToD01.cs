/*
 * Creates board cells and attaches each to the board grid by its type.
 */
using System.Windows;
using System.Windows.Controls;
using X11;
using XrwXAML;
namespace Mines
{
	public partial class MainWindow : XrwXAML.Window, System.Windows.Markup.IComponentConnector, IView
	{
		/// <summary>
		/// A null grid skips each cell.
		/// </summary>
		void InitializeComponentPart6() {
			if ((this.uniformgridBoard != null) ) {
			boardcell0B03 = new BoardCell();
			if ((boardcell0B03 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0B03))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B03))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B03));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0B03))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B03))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B03));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0B03))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0B03));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B03))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B03));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0B03, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B03))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B03));
									}
				{
					var nameProperty = boardcell0B03.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0B03, "boardcell0B03", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0B03" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0B04 = new BoardCell();
			if ((boardcell0B04 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0B04))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B04))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B04));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0B04))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B04))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B04));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0B04))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0B04));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B04))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B04));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0B04, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B04))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B04));
									}
				{
					var nameProperty = boardcell0B04.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0B04, "boardcell0B04", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0B04" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0B05 = new BoardCell();
			if ((boardcell0B05 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0B05))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B05))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B05));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0B05))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B05))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B05));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0B05))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0B05));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B05))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B05));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0B05, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B05))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B05));
									}
				{
					var nameProperty = boardcell0B05.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0B05, "boardcell0B05", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0B05" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0B06 = new BoardCell();
			if ((boardcell0B06 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0B06))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B06))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B06));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0B06))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B06))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B06));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0B06))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0B06));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B06))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B06));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0B06, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B06))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B06));
									}
				{
					var nameProperty = boardcell0B06.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0B06, "boardcell0B06", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0B06" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0B07 = new BoardCell();
			if ((boardcell0B07 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0B07))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B07))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B07));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0B07))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B07))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B07));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0B07))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0B07));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B07))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B07));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0B07, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B07))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B07));
									}
				{
					var nameProperty = boardcell0B07.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0B07, "boardcell0B07", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0B07" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0B08 = new BoardCell();
			if ((boardcell0B08 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0B08))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B08))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B08));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0B08))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B08))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B08));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0B08))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0B08));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B08))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B08));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0B08, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0B08))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0B08));
									}
				{
					var nameProperty = boardcell0B08.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0B08, "boardcell0B08", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0B08" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0C01 = new BoardCell();
			if ((boardcell0C01 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0C01))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C01))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C01));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0C01))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C01))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C01));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0C01))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0C01));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C01))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C01));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0C01, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C01))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C01));
									}
				{
					var nameProperty = boardcell0C01.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0C01, "boardcell0C01", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0C01" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0C02 = new BoardCell();
			if ((boardcell0C02 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0C02))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C02))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C02));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0C02))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C02))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C02));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0C02))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0C02));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C02))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C02));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0C02, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C02))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C02));
									}
				{
					var nameProperty = boardcell0C02.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0C02, "boardcell0C02", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0C02" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0C03 = new BoardCell();
			if ((boardcell0C03 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0C03))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C03))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C03));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0C03))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C03))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C03));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0C03))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0C03));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C03))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C03));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0C03, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C03))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C03));
									}
				{
					var nameProperty = boardcell0C03.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0C03, "boardcell0C03", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0C03" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0C04 = new BoardCell();
			if ((boardcell0C04 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0C04))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C04))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C04));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0C04))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C04))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C04));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0C04))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0C04));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C04))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C04));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0C04, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C04))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C04));
									}
				{
					var nameProperty = boardcell0C04.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0C04, "boardcell0C04", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0C04" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0C05 = new BoardCell();
			if ((boardcell0C05 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0C05))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C05))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C05));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0C05))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C05))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C05));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0C05))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0C05));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C05))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C05));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0C05, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C05))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C05));
									}
				{
					var nameProperty = boardcell0C05.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0C05, "boardcell0C05", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0C05" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0C06 = new BoardCell();
			if ((boardcell0C06 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0C06))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C06))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C06));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0C06))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C06))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C06));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0C06))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0C06));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C06))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C06));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0C06, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C06))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C06));
									}
				{
					var nameProperty = boardcell0C06.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0C06, "boardcell0C06", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0C06" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0C07 = new BoardCell();
			if ((boardcell0C07 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0C07))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C07))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C07));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0C07))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C07))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C07));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0C07))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0C07));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C07))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C07));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0C07, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C07))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C07));
									}
				{
					var nameProperty = boardcell0C07.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0C07, "boardcell0C07", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0C07" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0C08 = new BoardCell();
			if ((boardcell0C08 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0C08))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C08))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C08));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0C08))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C08))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C08));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0C08))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0C08));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C08))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C08));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0C08, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0C08))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0C08));
									}
				{
					var nameProperty = boardcell0C08.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0C08, "boardcell0C08", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0C08" + "\x27. Continue anyway.");
					}
				}			}
		}
		if ((this.uniformgridBoard != null) ) {
			boardcell0D01 = new BoardCell();
			if ((boardcell0D01 != null) ) {
				if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(boardcell0D01))
				{
					if ((System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard) != null) && (System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard).CommandPanel != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D01))
					{
						System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D01));
					}
				}
				else
					if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(this.uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0D01))
					{
						if ((System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard) != null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D01))
						{
							System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(this.uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D01));
						}
					}
					else
						if (System.Windows.Controls.PanelExtension.IsPanel(this.uniformgridBoard))
						{
							var property = this.uniformgridBoard.GetType().GetProperty("Children");
							if ((property != null) && System.Windows.UIElementExtension.IsUIElement(boardcell0D01))
							{
								var addChild = property.GetValue(this.uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;
								if ((addChild != null))
								{
									addChild.Add(System.Windows.UIElementExtension.ToUIElement(boardcell0D01));
								}
							}
						}
						else
							if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(this.uniformgridBoard))
							{
								if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D01))
								{
									System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D01));
								}
							}
							else
								if (System.Windows.Controls.ContentControlExtension.IsContentControl(this.uniformgridBoard))
								{
									var property = this.uniformgridBoard.GetType().GetProperty("Content");
									if ((property != null) )
									{
										property.SetValue(this.uniformgridBoard, boardcell0D01, null);
									}
								}
								else
									if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(this.uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D01))
									{
										System.Windows.FrameworkElementExtension.ToIAddChild(this.uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D01));
									}
				{
					var nameProperty = boardcell0D01.GetType().GetProperty("Name");
					if ((nameProperty != null) )
					{
						nameProperty.SetValue(boardcell0D01, "boardcell0D01", null);
					}
					else
					{
						SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine \x27Name\x27 property to assign " + "value \x27" + "boardcell0D01" + "\x27. Continue anyway.");
					}
				}			}
		}
		}
	}
}
