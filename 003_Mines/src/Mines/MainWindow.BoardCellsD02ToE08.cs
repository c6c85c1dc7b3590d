/*
 * Creates fifteen board cells, adds each to uniformgridBoard by whichever container kind it
 * matches, then sets its Name by reflection.
 */
using System;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using Mono.Unix;
using X11;
using XrwXAML;

namespace Mines
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : XrwXAML.Window, System.Windows.Markup.IComponentConnector, XrwXAML.IView
    {
        /// <summary>
        /// Creates no cells when uniformgridBoard is null; a missing Name property only logs a
        /// warning.
        /// </summary>
        void InitializeComponentPart7()
        {
            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0D02 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0D02, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0D02))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0D02))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0D02));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0D02))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D02))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D02));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty11 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty11, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0D02))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel11 = tempProperty11.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel11, null))
                                {
                                    tempPanel11.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0D02));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D02))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D02));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty12 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty12, null))
                            {
                                tempProperty12.SetValue(uniformgridBoard, this.boardcell0D02, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D02))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D02));
                        }

                        System.Reflection.PropertyInfo tempProperty13 = this.boardcell0D02.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty13, null))
                        {
                            tempProperty13.SetValue(this.boardcell0D02, "boardcell0D02", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0D02'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0D03 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0D03, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0D03))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0D03))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0D03));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0D03))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D03))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D03));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty13 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty13, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0D03))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel13 = tempProperty13.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel13, null))
                                {
                                    tempPanel13.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0D03));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D03))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D03));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty14 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty14, null))
                            {
                                tempProperty14.SetValue(uniformgridBoard, this.boardcell0D03, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D03))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D03));
                        }

                        System.Reflection.PropertyInfo tempProperty15 = this.boardcell0D03.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty15, null))
                        {
                            tempProperty15.SetValue(this.boardcell0D03, "boardcell0D03", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0D03'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0D04 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0D04, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0D04))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0D04))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0D04));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0D04))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D04))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D04));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty15 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty15, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0D04))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel15 = tempProperty15.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel15, null))
                                {
                                    tempPanel15.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0D04));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D04))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D04));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty16 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty16, null))
                            {
                                tempProperty16.SetValue(uniformgridBoard, this.boardcell0D04, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D04))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D04));
                        }

                        System.Reflection.PropertyInfo tempProperty17 = this.boardcell0D04.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty17, null))
                        {
                            tempProperty17.SetValue(this.boardcell0D04, "boardcell0D04", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0D04'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0D05 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0D05, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0D05))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0D05))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0D05));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0D05))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D05))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D05));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty17 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty17, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0D05))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel17 = tempProperty17.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel17, null))
                                {
                                    tempPanel17.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0D05));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D05))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D05));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty18 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty18, null))
                            {
                                tempProperty18.SetValue(uniformgridBoard, this.boardcell0D05, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D05))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D05));
                        }

                        System.Reflection.PropertyInfo tempProperty19 = this.boardcell0D05.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty19, null))
                        {
                            tempProperty19.SetValue(this.boardcell0D05, "boardcell0D05", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0D05'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0D06 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0D06, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0D06))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0D06))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0D06));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0D06))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D06))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D06));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty19 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty19, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0D06))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel19 = tempProperty19.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel19, null))
                                {
                                    tempPanel19.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0D06));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D06))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D06));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty20 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty20, null))
                            {
                                tempProperty20.SetValue(uniformgridBoard, this.boardcell0D06, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D06))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D06));
                        }

                        System.Reflection.PropertyInfo tempProperty21 = this.boardcell0D06.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty21, null))
                        {
                            tempProperty21.SetValue(this.boardcell0D06, "boardcell0D06", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0D06'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0D07 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0D07, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0D07))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0D07))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0D07));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0D07))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D07))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D07));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty21 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty21, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0D07))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel21 = tempProperty21.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel21, null))
                                {
                                    tempPanel21.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0D07));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D07))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D07));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty22 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty22, null))
                            {
                                tempProperty22.SetValue(uniformgridBoard, this.boardcell0D07, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D07))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D07));
                        }

                        System.Reflection.PropertyInfo tempProperty23 = this.boardcell0D07.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty23, null))
                        {
                            tempProperty23.SetValue(this.boardcell0D07, "boardcell0D07", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0D07'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0D08 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0D08, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0D08))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0D08))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0D08));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0D08))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D08))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D08));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty23 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty23, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0D08))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel23 = tempProperty23.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel23, null))
                                {
                                    tempPanel23.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0D08));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D08))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D08));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty24 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty24, null))
                            {
                                tempProperty24.SetValue(uniformgridBoard, this.boardcell0D08, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0D08))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0D08));
                        }

                        System.Reflection.PropertyInfo tempProperty25 = this.boardcell0D08.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty25, null))
                        {
                            tempProperty25.SetValue(this.boardcell0D08, "boardcell0D08", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0D08'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0E01 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0E01, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0E01))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0E01))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0E01));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0E01))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E01))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E01));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty25 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty25, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0E01))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel25 = tempProperty25.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel25, null))
                                {
                                    tempPanel25.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0E01));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E01))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E01));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty26 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty26, null))
                            {
                                tempProperty26.SetValue(uniformgridBoard, this.boardcell0E01, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E01))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E01));
                        }

                        System.Reflection.PropertyInfo tempProperty27 = this.boardcell0E01.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty27, null))
                        {
                            tempProperty27.SetValue(this.boardcell0E01, "boardcell0E01", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0E01'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0E02 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0E02, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0E02))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0E02))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0E02));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0E02))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E02))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E02));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty27 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty27, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0E02))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel27 = tempProperty27.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel27, null))
                                {
                                    tempPanel27.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0E02));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E02))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E02));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty28 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty28, null))
                            {
                                tempProperty28.SetValue(uniformgridBoard, this.boardcell0E02, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E02))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E02));
                        }

                        System.Reflection.PropertyInfo tempProperty29 = this.boardcell0E02.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty29, null))
                        {
                            tempProperty29.SetValue(this.boardcell0E02, "boardcell0E02", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0E02'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0E03 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0E03, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0E03))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0E03))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0E03));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0E03))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E03))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E03));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty29 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty29, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0E03))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel29 = tempProperty29.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel29, null))
                                {
                                    tempPanel29.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0E03));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E03))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E03));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty30 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty30, null))
                            {
                                tempProperty30.SetValue(uniformgridBoard, this.boardcell0E03, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E03))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E03));
                        }

                        System.Reflection.PropertyInfo tempProperty31 = this.boardcell0E03.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty31, null))
                        {
                            tempProperty31.SetValue(this.boardcell0E03, "boardcell0E03", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0E03'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0E04 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0E04, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0E04))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0E04))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0E04));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0E04))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E04))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E04));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty31 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty31, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0E04))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel31 = tempProperty31.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel31, null))
                                {
                                    tempPanel31.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0E04));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E04))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E04));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty32 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty32, null))
                            {
                                tempProperty32.SetValue(uniformgridBoard, this.boardcell0E04, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E04))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E04));
                        }

                        System.Reflection.PropertyInfo tempProperty33 = this.boardcell0E04.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty33, null))
                        {
                            tempProperty33.SetValue(this.boardcell0E04, "boardcell0E04", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0E04'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0E05 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0E05, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0E05))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0E05))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0E05));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0E05))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E05))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E05));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty33 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty33, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0E05))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel33 = tempProperty33.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel33, null))
                                {
                                    tempPanel33.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0E05));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E05))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E05));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty34 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty34, null))
                            {
                                tempProperty34.SetValue(uniformgridBoard, this.boardcell0E05, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E05))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E05));
                        }

                        System.Reflection.PropertyInfo tempProperty35 = this.boardcell0E05.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty35, null))
                        {
                            tempProperty35.SetValue(this.boardcell0E05, "boardcell0E05", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0E05'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0E06 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0E06, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0E06))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0E06))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0E06));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0E06))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E06))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E06));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty35 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty35, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0E06))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel35 = tempProperty35.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel35, null))
                                {
                                    tempPanel35.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0E06));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E06))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E06));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty36 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty36, null))
                            {
                                tempProperty36.SetValue(uniformgridBoard, this.boardcell0E06, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E06))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E06));
                        }

                        System.Reflection.PropertyInfo tempProperty37 = this.boardcell0E06.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty37, null))
                        {
                            tempProperty37.SetValue(this.boardcell0E06, "boardcell0E06", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0E06'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0E07 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0E07, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0E07))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0E07))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0E07));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0E07))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E07))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E07));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty37 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty37, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0E07))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel37 = tempProperty37.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel37, null))
                                {
                                    tempPanel37.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0E07));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E07))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E07));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty38 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty38, null))
                            {
                                tempProperty38.SetValue(uniformgridBoard, this.boardcell0E07, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E07))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E07));
                        }

                        System.Reflection.PropertyInfo tempProperty39 = this.boardcell0E07.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty39, null))
                        {
                            tempProperty39.SetValue(this.boardcell0E07, "boardcell0E07", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0E07'. Continue anyway.");
                        }
                    }
                }
            }

            {
                if (!System.Object.ReferenceEquals(uniformgridBoard, null))
                {
                    boardcell0E08 = new Mines.BoardCell();

                    if (!System.Object.ReferenceEquals(this.boardcell0E08, null))
                    {
                        if (System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(this.boardcell0E08))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard), null) && !System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard).CommandPanel, null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(this.boardcell0E08))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(this.boardcell0E08));
                            }
                        }
                        else if (System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(uniformgridBoard) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(boardcell0E08))
                        {
                            if (!System.Object.ReferenceEquals(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard), null) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E08))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(uniformgridBoard)).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E08));
                            }
                        }
                        else if (System.Windows.Controls.PanelExtension.IsPanel(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty39 = uniformgridBoard.GetType().GetProperty("Children");

                            if (!System.Object.ReferenceEquals(tempProperty39, null) && System.Windows.UIElementExtension.IsUIElement(this.boardcell0E08))
                            {
                                System.Windows.Controls.UIElementCollection tempPanel39 = tempProperty39.GetValue(uniformgridBoard, null) as System.Windows.Controls.UIElementCollection;

                                if (!System.Object.ReferenceEquals(tempPanel39, null))
                                {
                                    tempPanel39.Add(System.Windows.UIElementExtension.ToUIElement(this.boardcell0E08));
                                }
                            }
                        }
                        else if (System.Windows.Controls.ItemsControlExtension.IsItemsControl(uniformgridBoard))
                        {
                            if (System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E08))
                            {
                                System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E08));
                            }
                        }
                        else if (System.Windows.Controls.ContentControlExtension.IsContentControl(uniformgridBoard))
                        {
                            System.Reflection.PropertyInfo tempProperty40 = uniformgridBoard.GetType().GetProperty("Content");

                            if (!System.Object.ReferenceEquals(tempProperty40, null))
                            {
                                tempProperty40.SetValue(uniformgridBoard, this.boardcell0E08, null);
                            }
                        }
                        else if (System.Windows.FrameworkElementExtension.ImplementsIAddChild(uniformgridBoard) && System.Windows.FrameworkElementExtension.IsFrameworkElement(boardcell0E08))
                        {
                            System.Windows.FrameworkElementExtension.ToIAddChild(uniformgridBoard).AddChild(System.Windows.FrameworkElementExtension.ToFrameworkElement(boardcell0E08));
                        }

                        System.Reflection.PropertyInfo tempProperty41 = this.boardcell0E08.GetType().GetProperty("Name");

                        if (!System.Object.ReferenceEquals(tempProperty41, null))
                        {
                            tempProperty41.SetValue(this.boardcell0E08, "boardcell0E08", null);
                        }
                        else
                        {
                            X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'boardcell0E08'. Continue anyway.");
                        }
                    }
                }
            }
        }
    }
}
