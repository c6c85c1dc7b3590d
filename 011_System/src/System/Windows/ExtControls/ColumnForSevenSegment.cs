/*
 * Builds in code a grid of three star-sized columns and five star-sized rows, then places two
 * viewboxes in it, each holding one ellipse stroked and filled with #22CC22.
 */
namespace System.Windows.ExtControls
{
 using System.ComponentModel;
 using System.Reflection;
 using System.Windows;
 using System.Windows.Media;
 using System.Windows.Shapes;
 using System.Windows.Controls;
 using System.Windows.Controls.Ribbon;
 using X11;

 public class ColumnForSevenSegment : UserControl, System.Windows.Markup.IComponentConnector
 {
   public Grid gridColumnForSevenSegment;
   public Viewbox viewboxUpperDot;
   public Ellipse ZZUnnamed00000;
   public Viewbox viewboxLowerDot;
   public Ellipse ZZUnnamed00001;
   public ColumnForSevenSegment() { InitializeComponent(); }

   public void Connect(int connectionId, object target) { }

   /// <summary>
   /// Each child is created, attached according to its parent's kind, then named.
   /// </summary>
   public void InitializeComponent()
   {
    if (this != null) {
    }
    if (this != null) {
     {
      gridColumnForSevenSegment = new Grid();
     }
      {
        if (this.IsRibbon() && gridColumnForSevenSegment.IsRibbonApplicationMenuItem())
        {
          if (this.RibbonApplicationMenu() != null && this.RibbonApplicationMenu().CommandPanel != null && gridColumnForSevenSegment.IsFrameworkElement())
          {
            this.RibbonApplicationMenu().ToIAddChild().AddChild(gridColumnForSevenSegment.ToFrameworkElement());
          }
        }
        else if (this.IsRibbonSplitButton() && gridColumnForSevenSegment.IsRibbonMenuItem())
        {
          if (this.RibbonSplitButtonMenu() != null && gridColumnForSevenSegment.IsFrameworkElement())
          {
            this.RibbonSplitButtonMenu().ToIAddChild().AddChild(gridColumnForSevenSegment.ToFrameworkElement());
          }
        }
        else if (this.IsPanel())
        {
          var propi = this.GetType().GetProperty("Children");
          if (propi != null && gridColumnForSevenSegment.IsUIElement())
          {
            var uicoll = propi.GetValue(this, null) as UIElementCollection;
            if (uicoll != null)
            {
              uicoll.Add(gridColumnForSevenSegment.ToUIElement());
            }
          }
        }
        else if (this.IsItemsControl())
        {
          if (gridColumnForSevenSegment.IsFrameworkElement())
          {
            this.ToIAddChild().AddChild(gridColumnForSevenSegment.ToFrameworkElement());
          }
        }
        else if (this.IsContentControl())
        {
          var propi = this.GetType().GetProperty("Content");
          if (propi != null)
          {
            propi.SetValue(this, gridColumnForSevenSegment, null);
          }
      
        }
        else if (this.ImplementsIAddChild() && gridColumnForSevenSegment.IsFrameworkElement())
        {
          this.ToIAddChild().AddChild(gridColumnForSevenSegment.ToFrameworkElement());
        }
        var namepi = gridColumnForSevenSegment.GetType().GetProperty("Name");
        if (namepi != null)
        {
          namepi.SetValue(gridColumnForSevenSegment, "gridColumnForSevenSegment", null);
        }
        else
        {
          SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'gridColumnForSevenSegment'. Continue anyway.");
        }
      }
     }
    if (this.gridColumnForSevenSegment != null) {
      this.gridColumnForSevenSegment.AddColumn("*");
    }
    if (this.gridColumnForSevenSegment != null) {
      this.gridColumnForSevenSegment.AddColumn("10*");
    }
    if (this.gridColumnForSevenSegment != null) {
      this.gridColumnForSevenSegment.AddColumn("*");
    }
    if (this.gridColumnForSevenSegment != null) {
      this.gridColumnForSevenSegment.AddRow("3*");
    }
    if (this.gridColumnForSevenSegment != null) {
      this.gridColumnForSevenSegment.AddRow("*");
    }
    if (this.gridColumnForSevenSegment != null) {
      this.gridColumnForSevenSegment.AddRow("2*");
    }
    if (this.gridColumnForSevenSegment != null) {
      this.gridColumnForSevenSegment.AddRow("*");
    }
    if (this.gridColumnForSevenSegment != null) {
      this.gridColumnForSevenSegment.AddRow("3*");
    }
    if (this.gridColumnForSevenSegment != null) {
     {
      viewboxUpperDot = new Viewbox();
     }
      {
        if (this.gridColumnForSevenSegment.IsRibbon() && viewboxUpperDot.IsRibbonApplicationMenuItem())
        {
          if (this.gridColumnForSevenSegment.RibbonApplicationMenu() != null && this.gridColumnForSevenSegment.RibbonApplicationMenu().CommandPanel != null && viewboxUpperDot.IsFrameworkElement())
          {
            this.gridColumnForSevenSegment.RibbonApplicationMenu().ToIAddChild().AddChild(viewboxUpperDot.ToFrameworkElement());
          }
        }
        else if (this.gridColumnForSevenSegment.IsRibbonSplitButton() && viewboxUpperDot.IsRibbonMenuItem())
        {
          if (this.gridColumnForSevenSegment.RibbonSplitButtonMenu() != null && viewboxUpperDot.IsFrameworkElement())
          {
            this.gridColumnForSevenSegment.RibbonSplitButtonMenu().ToIAddChild().AddChild(viewboxUpperDot.ToFrameworkElement());
          }
        }
        else if (this.gridColumnForSevenSegment.IsPanel())
        {
          var propi = this.gridColumnForSevenSegment.GetType().GetProperty("Children");
          if (propi != null && viewboxUpperDot.IsUIElement())
          {
            var uicoll = propi.GetValue(this.gridColumnForSevenSegment, null) as UIElementCollection;
            if (uicoll != null)
            {
              uicoll.Add(viewboxUpperDot.ToUIElement());
            }
          }
        }
        else if (this.gridColumnForSevenSegment.IsItemsControl())
        {
          if (viewboxUpperDot.IsFrameworkElement())
          {
            this.gridColumnForSevenSegment.ToIAddChild().AddChild(viewboxUpperDot.ToFrameworkElement());
          }
        }
        else if (this.gridColumnForSevenSegment.IsContentControl())
        {
          var propi = this.gridColumnForSevenSegment.GetType().GetProperty("Content");
          if (propi != null)
          {
            propi.SetValue(this.gridColumnForSevenSegment, viewboxUpperDot, null);
          }
      
        }
        else if (this.gridColumnForSevenSegment.ImplementsIAddChild() && viewboxUpperDot.IsFrameworkElement())
        {
          this.gridColumnForSevenSegment.ToIAddChild().AddChild(viewboxUpperDot.ToFrameworkElement());
        }
        var namepi = viewboxUpperDot.GetType().GetProperty("Name");
        if (namepi != null)
        {
          namepi.SetValue(viewboxUpperDot, "viewboxUpperDot", null);
        }
        else
        {
          SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'viewboxUpperDot'. Continue anyway.");
        }
      if (this.gridColumnForSevenSegment is Grid)
      {
        this.gridColumnForSevenSegment.SetChildConstraints(viewboxUpperDot, "", "1", "1", "", "");
      }
      }
     }
    if (this.viewboxUpperDot != null) {
     {
      ZZUnnamed00000 = new Ellipse(Convert.ToDouble(0), Convert.ToDouble(0));
     }
      {
        if (this.viewboxUpperDot != null)
        {
          this.viewboxUpperDot.AddChild(ZZUnnamed00000);
        }

		    ZZUnnamed00000.Name = "ZZUnnamed00000";

        ZZUnnamed00000.Stroke = (TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#22CC22") as System.Windows.Media.Brush);
        ZZUnnamed00000.Fill = (TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#22CC22") as System.Windows.Media.Brush);
      }
     }
    if (this.gridColumnForSevenSegment != null) {
     {
      viewboxLowerDot = new Viewbox();
     }
      {
        if (this.gridColumnForSevenSegment.IsRibbon() && viewboxLowerDot.IsRibbonApplicationMenuItem())
        {
          if (this.gridColumnForSevenSegment.RibbonApplicationMenu() != null && this.gridColumnForSevenSegment.RibbonApplicationMenu().CommandPanel != null && viewboxLowerDot.IsFrameworkElement())
          {
            this.gridColumnForSevenSegment.RibbonApplicationMenu().ToIAddChild().AddChild(viewboxLowerDot.ToFrameworkElement());
          }
        }
        else if (this.gridColumnForSevenSegment.IsRibbonSplitButton() && viewboxLowerDot.IsRibbonMenuItem())
        {
          if (this.gridColumnForSevenSegment.RibbonSplitButtonMenu() != null && viewboxLowerDot.IsFrameworkElement())
          {
            this.gridColumnForSevenSegment.RibbonSplitButtonMenu().ToIAddChild().AddChild(viewboxLowerDot.ToFrameworkElement());
          }
        }
        else if (this.gridColumnForSevenSegment.IsPanel())
        {
          var propi = this.gridColumnForSevenSegment.GetType().GetProperty("Children");
          if (propi != null && viewboxLowerDot.IsUIElement())
          {
            var uicoll = propi.GetValue(this.gridColumnForSevenSegment, null) as UIElementCollection;
            if (uicoll != null)
            {
              uicoll.Add(viewboxLowerDot.ToUIElement());
            }
          }
        }
        else if (this.gridColumnForSevenSegment.IsItemsControl())
        {
          if (viewboxLowerDot.IsFrameworkElement())
          {
            this.gridColumnForSevenSegment.ToIAddChild().AddChild(viewboxLowerDot.ToFrameworkElement());
          }
        }
        else if (this.gridColumnForSevenSegment.IsContentControl())
        {
          var propi = this.gridColumnForSevenSegment.GetType().GetProperty("Content");
          if (propi != null)
          {
            propi.SetValue(this.gridColumnForSevenSegment, viewboxLowerDot, null);
          }
      
        }
        else if (this.gridColumnForSevenSegment.ImplementsIAddChild() && viewboxLowerDot.IsFrameworkElement())
        {
          this.gridColumnForSevenSegment.ToIAddChild().AddChild(viewboxLowerDot.ToFrameworkElement());
        }
        var namepi = viewboxLowerDot.GetType().GetProperty("Name");
        if (namepi != null)
        {
          namepi.SetValue(viewboxLowerDot, "viewboxLowerDot", null);
        }
        else
        {
          SimpleLog.LogLine(System.Diagnostics.TraceEventType.Warning, "Can't determine 'Name' property to assign value 'viewboxLowerDot'. Continue anyway.");
        }
      if (this.gridColumnForSevenSegment is Grid)
      {
        this.gridColumnForSevenSegment.SetChildConstraints(viewboxLowerDot, "", "1", "3", "", "");
      }
      }
     }
    if (this.viewboxLowerDot != null) {
     {
      ZZUnnamed00001 = new Ellipse(Convert.ToDouble(0), Convert.ToDouble(0));
     }
      {
        if (this.viewboxLowerDot != null)
        {
          this.viewboxLowerDot.AddChild(ZZUnnamed00001);
        }

		    ZZUnnamed00001.Name = "ZZUnnamed00001";

        ZZUnnamed00001.Stroke = (TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#22CC22") as System.Windows.Media.Brush);
        ZZUnnamed00001.Fill = (TypeDescriptor.GetConverter(typeof(System.Windows.Media.Brush)).ConvertFrom("#22CC22") as System.Windows.Media.Brush);
      }
     }
   }
 }
}
