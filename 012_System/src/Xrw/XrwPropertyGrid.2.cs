/*
 * Builds a property grid widget that shows the public properties of one selected object as a
 * category tree inside a single viewport child. Assigning SelectedObject runs
 * SelectedObjectChanged. That method reads each property's reflection attributes, groups the
 * properties under category root nodes of the XrwTree held by the viewport, and selects a first
 * entry. Layout reserves a title bar above the viewport and, when ShowDescription is set, a
 * description strip below it. Redraw paints the frame, the title (type name plus Name or Text) and
 * the selected entry's description. The regular and bold fonts are loaded here and also handed on
 * to the tree.
 */
using Xrw;

namespace Xrw
{
  using global::X11;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Reflection;

  public partial class XrwPropertyGrid : XrwConstraint
  {
    /// <summary>
    /// Factory that creates a grid at position 0,0 with size -1,-1, passing true as the constructor
    /// flag; both values are passed by ref.
    /// </summary>
    public static XrwPropertyGrid NewPropertyGridWidget (XrwCore parent)
    {
      TPoint pos = new TPoint (0, 0);
      TSize size = new TSize (-1, -1);
      XrwPropertyGrid propGrid = new XrwPropertyGrid (parent, true, ref pos, ref size);
      return propGrid;
    }

    public override void Dispose ()
    {
      if (XrwApplicationSettings.VERBOSE_OUTPUT_TO_CONSOLE)
      {
        Console.WriteLine ("VERBOSE: XrwPropertyGrid::Dispose ()");
      }
      // Always passes true, so managed state is released as well as the base resources.
      DisposeByParent (true);
      // Unregister this instance from the finalizer queue for GC to avoid double dispose
      GC.SuppressFinalize (this);
    }

    /// <summary>
    /// Disposes the specified by parent flag.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void DisposeByParent (bool disposing)
    {
      // The _disposed guard makes repeated calls do nothing, so Dispose and a parent-driven
      // dispose can both reach this without harm.
      if (!_disposed)
      {
        if (disposing)
        {
          // Clear all references to managed objects to let the platform GC collect them when ready
          _selectedObjectInfo.Meta_NodeList.Clear ();
        }
        // Only the stored handles are zeroed here; FontId and BoldFontId report IntPtr.Zero
        // afterwards.
        if (_fontId != IntPtr.Zero)
        {
          _fontId = IntPtr.Zero;
        }
        if (_boldFontId != IntPtr.Zero)
        {
          _boldFontId = IntPtr.Zero;
        }
        // The base call is made with true whatever disposing was, and _disposed is set only after
        // it returns.
        base.DisposeByParent (true);
        _disposed = true;
      }
    }

    #region accessors

    /// <summary>
    /// Colour for the title bar and description texts; RedrawTitleBar and RedrawDescription set it
    /// as foreground before drawing.
    /// </summary>
    protected TPixel TextColor
    {
      get
      {
        return _textColor;
      }
      set
      {
        _textColor = value;
      }
    }

    /// <summary>
    /// Specification last accepted by SetFont; it stays unchanged when a load fails.
    /// </summary>
    public string FontSpecification
    {
      get
      {
        return _fontSpecification;
      }
    }

    public System.IntPtr FontId
    {
      get
      {
        return _fontId;
      }
    }

    public string BoldFontSpecification
    {
      get
      {
        return _boldFontSpecification;
      }
    }

    /// <summary>
    /// Handle loaded by SetBoldFont; RedrawTitleBar and RedrawDescription select it into the GC for
    /// the type name and the selected property's display name.
    /// </summary>
    public System.IntPtr BoldFontId
    {
      get
      {
        return _boldFontId;
      }
    }

    public TPixel SelectedBackgroundColorLight
    {
      get
      {
        return _itemSelectedBackgroundColorLight;
      }
      set
      {
        _itemSelectedBackgroundColorLight = value;
      }
    }

    public TPixel SelectedBackgroundColorMedium
    {
      get
      {
        return _itemSelectedBackgroundColorMedium;
      }
      set
      {
        _itemSelectedBackgroundColorMedium = value;
      }
    }

    public TPixel SelectedBackgroundColorDark
    {
      get
      {
        return _itemSelectedBackgroundColorDark;
      }
      set
      {
        _itemSelectedBackgroundColorDark = value;
      }
    }

    /// <summary>
    /// The setter rebuilds the whole tree immediately, so assigning the same object again still
    /// discards and recreates every node.
    /// </summary>
    public object SelectedObject
    {
      get
      {
        return _selectedObjectInfo.InjectedObject;
      }
      set
      {
        _selectedObjectInfo.InjectedObject = value;
        SelectedObjectChanged ();
      }
    }

    /// <summary>
    /// Read by CalculateChildLayout, MinimumSize, PreferredSize and RedrawDescription; changing it
    /// does not trigger a relayout or redraw by itself.
    /// </summary>
    public bool ShowDescription
    {
      get
      {
        return _showDescription;
      }
      set
      {
        _showDescription = value;
      }
    }

    /// <summary>
    /// AddChild, InsertChild and RemoveChild are overridden to do nothing, so the viewport stays at
    /// index 0; this getter returns null only when there are no children at all.
    /// </summary>
    internal XrwViewport Viewport
    {
      get
      {
        // NOTE: Since we enforce adding a viewport on construction, we can
        //       check that the first child is really a viewport.
        if (_children.Count <= 0)
        {
          return null;
        }
        XrwViewport viewport = (_children[0] as XrwViewport);
        System.Diagnostics.Debug.Assert (viewport != null);
        return viewport;
      }
    }

    /// <summary>
    /// Returns null when there is no viewport, so callers that check DataGrid for null also cover
    /// the missing-viewport case.
    /// </summary>
    internal XrwTree DataGrid
    {
      get
      {
        XrwViewport viewport = Viewport;
        if (viewport == null)
        {
          return null;
        }
        XrwTree tree = (viewport.Child as XrwTree);
        Debug.Assert (tree != null);
        return tree;
      }
    }
    #endregion // accessors

    #region private methods

    /// <summary>
    /// Get vertical public properties and its information strings delimited by '|' seperating category, display name and description.
    /// </summary>
    /// <param name="t">The t.</param>
    /// <returns></returns>
    public static Dictionary<string, string> GetPropagatedPropertyInformation (Type t)
    {
      // A null type yields an empty dictionary, which leaves the tree without nodes.
      Dictionary<string, string> res = new Dictionary<string, string> ();
      if (t == null)
      {
        return res;
      }
      // Type.GetProperties() without binding flags returns public properties only.
      PropertyInfo[] pinfs = t.GetProperties ();
      foreach (var pinf in pinfs)
      {
        object[] attrs = pinf.GetCustomAttributes (true);
        BrowsableAttribute bAttr = null;
        CategoryAttribute cAttr = null;
        DisplayNameAttribute dnAttr = null;
        DescriptionAttribute dAttr = null;
        // For each attribute kind only the first instance found is kept; later ones of the same
        // kind are ignored.
        foreach (var atr in attrs)
        {
          bAttr = bAttr == null ? atr as BrowsableAttribute : bAttr;
          cAttr = cAttr == null ? atr as CategoryAttribute : cAttr;
          dnAttr = dnAttr == null ? atr as DisplayNameAttribute : dnAttr;
          dAttr = dAttr == null ? atr as DescriptionAttribute : dAttr;
        }

        // Some information in one content string
        if (bAttr == null || (bAttr != null && bAttr.Browsable == true))
        {
          string key = pinf.Name;
          // Example: a property Width with only [Category("Layout")] gives key "Width" and content
          // "Layout|Width|"; the display name falls back to the property name, and category and
          // description fall back to empty strings.
          string content = (cAttr == null ? "" : cAttr.Category) + "|" + (dnAttr == null ? pinf.Name : dnAttr.DisplayName) + "|" + (dAttr == null ? "" : dAttr.Description); // Category, Description
          res.Add (key, content);
        }
      }
      return res;
    }

    public static string GetPropertyNameOrTextValueString (object instance)
    {
      if (instance == null)
      {
        return null;
      }
      // Name is preferred. A Name property whose value is null (or which is absent) falls through
      // to Text, and null is returned when neither yields a value.
      string name = GetPropertyValueString (instance, "Name");
      if (name != null)
      {
        return name;
      }
      string text = GetPropertyValueString (instance, "Text");
      return text;
    }

    public static string GetPropertyValueString (object instance, string propertyName)
    {
      if (instance == null)
      {
        return null;
      }
      // Linear scan with an exact, case-sensitive name match; the first match decides the result,
      // and a null property value gives null rather than an empty string.
      PropertyInfo[] props = instance.GetType ().GetProperties ();
      foreach (var prop in props)
      {
        if (prop.Name == propertyName)
        {
          object value = prop.GetValue (instance, null);
          return value == null ? null : value.ToString ();
        }
      }
      return null;
    }

    public static bool TryGetPropertyValueAndType (object instance, string propertyName, out object val, out Type typ)
    {
      val = null;
      typ = null;
      if (instance == null)
      {
        return false;
      }
      // There is no break, so if several properties share the name, the last match sets the out
      // values.
      PropertyInfo[] props = instance.GetType ().GetProperties ();
      foreach (var prop in props)
      {
        if (prop.Name == propertyName)
        {
          // Indexed properties cannot be read without arguments, so their value is left null while
          // their type is still reported.
          val = prop.GetIndexParameters ().Length == 0 ? prop.GetValue (instance, null) : null;
          typ = prop.PropertyType;
        }
      }
      return false;
    }

    public bool SetBoldFont (string boldFontSpecification)
    {
      if (string.IsNullOrEmpty (boldFontSpecification))
      {
        Console.WriteLine ("ERROR: XrwPropertyGrid::SetBoldFont () Can not set a font with empty specification.");
        return false;
      }
      // The new font is loaded before any state changes; on failure the previous bold font remains
      // in use.
      IntPtr fontId = X11lib.XLoadFont (_display, boldFontSpecification);
      if (fontId == IntPtr.Zero)
      {
        Console.WriteLine ("ERROR: XrwPropertyGrid::SetBoldFont () Can not load a font with specification '" + boldFontSpecification + "'.");
        return false;
      }
      _boldFontSpecification = boldFontSpecification;
      _boldFontId = fontId;
      // The bold font is not put on the GC here; the redraw methods select it each time. The tree
      // receives it as its alternative font, which the category nodes use through
      // UseAltrnativeFont.
      return (DataGrid == null) ? true : DataGrid.SetAlternativeFont (boldFontSpecification);
    }

    protected void SelectedObjectChanged ()
    {
      // Caches the type name and the Name/Text value for RedrawTitleBar, so the title does not
      // call reflection on each redraw.
      _selectedObjectInfo.InjectedObjectTypeName = _selectedObjectInfo.InjectedObject == null ? "" : _selectedObjectInfo.InjectedObject.GetType ().ToString ();
      _selectedObjectInfo.Inst_NameOrText = GetPropertyNameOrTextValueString (_selectedObjectInfo.InjectedObject);

      // Create the data for grid
      if (DataGrid.RootNodes.Count > 0)
      {
        DataGrid.RootNodes.Clear ();
      }
      Dictionary<string, string> propagatedPropsInfo = GetPropagatedPropertyInformation (_selectedObjectInfo.InjectedObject == null ? null : _selectedObjectInfo.InjectedObject.GetType ());
      // Meta_NodeList is rebuilt in step with the tree and holds the same PropertyNodeBase objects
      // used as tree node data.
      _selectedObjectInfo.Meta_NodeList.Clear ();
      XrwTree.TreeNode currentCategory = null;
      foreach (var propInfo in propagatedPropsInfo)
      {
        string name = propInfo.Key;
        string content = propInfo.Value;
        // metadata is always category, display name, description, in the order built by
        // GetPropagatedPropertyInformation.
        string[] metadata = content.Split (new Char [] { '|' });
        // A new category root starts whenever the category differs from the previous property's,
        // so only consecutive properties share a root node. Properties without a category go under
        // a root whose text is empty.
        if (currentCategory == null || (currentCategory != null && currentCategory.Data != null && currentCategory.Data.ToString () != metadata [0]))
        {
          currentCategory = new XrwTree.TreeNode (metadata [0], null, false, null, false);
          currentCategory.UseAlternativeBackground = true;
          currentCategory.UseAltrnativeFont = true;
          DataGrid.RootNodes.Add (currentCategory);
        }
        object val = null;
        Type typ = null;
        PropertyNodeBase propNode;
        TryGetPropertyValueAndType (
          _selectedObjectInfo.InjectedObject,
          name,
          out val,
          out typ);
        // The node type decides how the value is edited: string, bool and ThreeState keep their
        // own type, enums keep their concrete enum type, and anything else, for example an int
        // property, is stored as typeof(object).
        if (typ == typeof (string))
        {
          propNode = new PropertyNode (
            metadata [0], metadata [1], metadata [2],
            name, val, typeof (string));
        }
        else if (typ == typeof (bool))
        {
          propNode = new PropertyNode (
            metadata [0], metadata [1], metadata [2],
            name, val, typeof (bool));
        }
        else if (typ == typeof (ThreeState))
        {
          propNode = new PropertyNode (
            metadata [0], metadata [1], metadata [2],
            name, val, typeof (ThreeState));
        }
        else if (typ.BaseType == typeof (System.Enum))
        {
          propNode = new PropertyNode (
            metadata [0], metadata [1], metadata [2],
            name, val, typ);
        }
        else
        {
          propNode = new PropertyNode (
            metadata [0], metadata [1], metadata [2],
            name, val, typeof (object));
        }
        // Property rows are editable and select only their cell, whereas category rows use the
        // alternative background and font.
        XrwTree.TreeNode node = new XrwTree.TreeNode (propNode, null, false, null, false);
        node.FullRowSelect = false;
        node.Editable = true;
        currentCategory.Children.Add (node); // Add as child node of root node
        _selectedObjectInfo.Meta_NodeList.Add (propNode);
      }

      // Select initial property
      if (DataGrid != null)
      {
        // The first property of the first category is selected if there is one; otherwise the
        // first root itself is selected, so the description strip has an entry to show.
        if (DataGrid.RootNodes.Count > 0)
        {
          List<IGridViewNode> targetNodes = null;
          XrwTree.TreeNode rootNode = (DataGrid.RootNodes [0] as XrwTree.TreeNode);
          if (rootNode != null && rootNode.Children.Count > 0)
          {
            targetNodes = DataGrid.SetSelectedNode (rootNode.Children [0], true);
          }
          else
          {
            targetNodes = DataGrid.SetSelectedNode (DataGrid.RootNodes [0], true);
          }
        }
      }
      // The grid is redrawn first for title and description, then the tree for its rows.
      InvokeRedraw ();
      if (DataGrid != null)
      {
        DataGrid.InvokeRedraw ();
      }
    }

    public override void CalculateChildLayout (TPoint assignedPosition, TSize availableSize)
    {
      // Uses the stored _assignedPosition and _assignedSize rather than the arguments, and places
      // the viewport one title bar height plus one vertical spacing below the top.
      TPoint viewportPos = new TPoint (_assignedPosition.X, _assignedPosition.Y + TITLE_HEIGHT + _vertSpacing);
      // Example: an assigned height of 300, a frame width of 2 and a description strip that is
      // shown give 300 - 4 - (TITLE_HEIGHT + _vertSpacing) - (DESC_HEIGHT + _vertSpacing).
      TSize viewportSize = new TSize (
        _assignedSize.Width - _frameWidth * 2,
        _assignedSize.Height - _frameWidth * 2 - (viewportPos.Y - _assignedPosition.Y) - (
          !ShowDescription ? 0 : DESC_HEIGHT + _vertSpacing));
      if (Viewport != null)
      {
        GeometryManagerAccess.SetAssignedGeometry (Viewport, viewportPos, viewportSize);
      }
    }

    public override TSize MinimumSize ()
    {
      TSize minDataGridSize = new TSize (MIN_WIDTH, MIN_HEIGHT + (_showDescription == false ? 0 : DESC_HEIGHT));
      // A fixed width larger than the base minimum replaces it; either way border and frame are
      // added on both sides. With a fixed width of 300, border 1 and frame 2, the result is 300 +
      // 2 + 4 = 306.
      if (_fixedSize.Width > 0 && _fixedSize.Width > minDataGridSize.Width)
      {
        minDataGridSize.Width = _fixedSize.Width + _borderWidth * 2 + _frameWidth * 2;
      }
      else
      {
        minDataGridSize.Width += _borderWidth * 2 + _frameWidth * 2;
      }
      if (_fixedSize.Height > 0 && _fixedSize.Height > minDataGridSize.Height)
      {
        minDataGridSize.Height = _fixedSize.Height + _borderWidth * 2 + _frameWidth * 2;
      }
      else
      {
        minDataGridSize.Height += _borderWidth * 2 + _frameWidth * 2;
      }
      return minDataGridSize;
    }

    public override TSize PreferredSize ()
    {
      // The start value equals the unfixed minimum; the viewport's own preferred size is added on
      // top, plus two vertical spacings in height.
      TSize prefSize = new TSize (MIN_WIDTH + _borderWidth * 2 + _frameWidth * 2, MIN_HEIGHT + (_showDescription == false ? 0 : DESC_HEIGHT) + _borderWidth * 2 + _frameWidth * 2);
      if (Viewport != null)
      {
        TSize viewportPrefSize = Viewport.PreferredSize ();
        prefSize.Add (viewportPrefSize.Width, viewportPrefSize.Height + _vertSpacing * 2);
      }
      // The result is clamped to MinimumSize first; then a fixed dimension wins if it is at least
      // the minimum, otherwise that dimension falls back to the minimum.
      TSize minSize = this.MinimumSize ();
      prefSize.Width = Math.Max (prefSize.Width, minSize.Width);
      prefSize.Height = Math.Max (prefSize.Height, minSize.Height);
      if (_fixedSize.Width > 0 && _fixedSize.Width >= minSize.Width)
      {
        prefSize.Width = _fixedSize.Width;
      }
      else if (_fixedSize.Width > 0)
      {
        prefSize.Width = minSize.Width;
      }
      if (_fixedSize.Height > 0 && _fixedSize.Height >= minSize.Height)
      {
        prefSize.Height = _fixedSize.Height;
      }
      else if (_fixedSize.Height > 0)
      {
        prefSize.Height = minSize.Height;
      }
      return prefSize;
    }

    protected override void Redraw ()
    {
      // NOTE: If not we would draw at root window (desktop).
      if (!_realized)
      {
        return;
      }
      if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
      {
        return;
      }
      TRectangle rect = new TRectangle (_assignedPosition, _assignedSize);
      TRectangle subRect;

      // Borders
      // Frame
      X11lib.XSetForeground (_display, _gc, _backgroundColorDark);
      // The whole area is first filled with the dark background colour, so border, frame and texts
      // are drawn on a cleared surface.
      DrawBackground (_display, _window, _gc, rect);
      if (_borderWidth > 0)
      {
        X11lib.XSetForeground (_display, _gc, _borderColor);
        DrawBorder (_display, _window, _gc, rect, _borderWidth);
      }
      subRect = ClientArea ();
      if (_frameType != FrameType.NoFrame)
      {
        DrawFrame (_display, _window, _gc, subRect, _frameType, _frameWidth, _shadowColorDark, _shadowColorLight);
      }
      // Title and description are drawn last so they lie on top of the frame.
      RedrawTitleBar ();
      RedrawDescription ();
    }

    protected virtual void RedrawTitleBar ()
    {
      if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
      {
        return;
      }
      TRectangle clientRect = ClientArea ();
      if (_selectedObjectInfo.InjectedObject != null)
      {
        var type = X11Utils.StringToSByteArray (_selectedObjectInfo.InjectedObjectTypeName);
        // The title uses a 16-pixel line inset by 3 pixels on each side; the bold type name is
        // drawn first.
        clientRect.Inflate (-3, 0);
        clientRect.Height = 16;
        X11lib.XSetFont (_display, _gc, _boldFontId);
        X11lib.XSetForeground (_display, _gc, _textColor);
        DrawTextLine (_display, _window, _gc, type, clientRect, 0f, 0f);
        TSize typeStrSize = MeasureTextLineSize (_display, _gc, type);
        var name = X11Utils.StringToSByteArray (": " + (_selectedObjectInfo.Inst_NameOrText == null ? "" : _selectedObjectInfo.Inst_NameOrText));
        // The ": name" part is placed right after the measured type name. Example: a type name 120
        // pixels wide, starting at X+3, puts the name at X+123 in the regular font.
        clientRect.X += typeStrSize.Width;
        clientRect.Width -= typeStrSize.Width;
        X11lib.XSetFont (_display, _gc, _fontId);
        X11lib.XSetForeground (_display, _gc, _textColor);
        DrawTextLine (_display, _window, _gc, name, clientRect, 0f, 0f);
      }
    }

    protected virtual void RedrawDescription ()
    {
      if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
      {
        return;
      }

      TRectangle clientRect = ClientArea ();
      if (_selectedObjectInfo.InjectedObject != null && _showDescription)
      {
        TRectangle descRect;
        // The description strip is the bottom DESC_HEIGHT pixels of the client area, inset 3
        // pixels per side, and is cleared with the dark background before each draw.
        descRect = clientRect;
        descRect.Inflate (-3, 0);
        descRect.Y += descRect.Height - DESC_HEIGHT;
        descRect.Height = DESC_HEIGHT;
        X11lib.XSetForeground (_display, _gc, _backgroundColorDark);
        DrawBackground (_display, _window, _gc, descRect);
        List<IGridViewNode> selectedEntries = DataGrid.FindSelectedNodes ();
        // Only the first selected node is described; with nothing selected the strip stays blank
        // after clearing.
        IGridViewNode selectedEntry = selectedEntries.Count <= 0 ? null : selectedEntries [0];
        TChar[] text;
        if (selectedEntry != null)
        {
          PropertyNodeBase node = (selectedEntry.Data as PropertyNodeBase);
          if (node != null)
          {
            text = X11Utils.StringToSByteArray (node.DisplayName);
          }
          else
          {
            text = X11Utils.StringToSByteArray ("");
          }
          // The bold display name fills a 16-pixel line. The description starts 14 pixels lower,
          // in the regular font, wrapped within MIN_HEIGHT pixels.
          descRect.Height = 16;
          X11lib.XSetFont (_display, _gc, _boldFontId);
          X11lib.XSetForeground (_display, _gc, _textColor);
          DrawTextLine (_display, _window, _gc, text, descRect, 0f, 0f);
          if (node != null)
          {
            text = X11Utils.StringToSByteArray (node.Description);
          }
          else
          {
            text = X11Utils.StringToSByteArray ("");
          }
          descRect.Y += 14;
          descRect.Height = MIN_HEIGHT;
          X11lib.XSetFont (_display, _gc, _fontId);
          X11lib.XSetForeground (_display, _gc, _textColor);
          DrawTextAutoLineBreak (_display, _window, _gc, text, descRect, 0f, 0f);
        }
      }
    }

    public override bool SetFont (string fontSpecification)
    {
      // Unlike SetBoldFont, this requires a display and GC, because the font is put on the GC
      // immediately.
      if (_display == IntPtr.Zero)
      {
        Console.WriteLine ("ERROR: XrwPropertyGrid::SetFont () Can not set a font to undefined display.");
        return false;
      }
      if (_gc == IntPtr.Zero)
      {
        Console.WriteLine ("ERROR: XrwPropertyGrid::SetFont () Can not set a font to undefined graphics context.");
        return false;
      }
      if (string.IsNullOrEmpty (fontSpecification))
      {
        Console.WriteLine ("ERROR: XrwPropertyGrid::SetFont () Can not set a font with empty specification.");
        return false;
      }
      IntPtr fontId = X11lib.XLoadFont (_display, fontSpecification);
      if (fontId == IntPtr.Zero)
      {
        Console.WriteLine ("ERROR: XrwPropertyGrid::SetFont () Can not load a font with specification '" + fontSpecification + "'.");
        return false;
      }
      _fontSpecification = fontSpecification;
      _fontId = fontId;
      X11lib.XSetFont (_display, _gc, fontId);
      // The tree gets the same specification and loads it itself; the grid reports success only if
      // the tree also succeeds.
      return (DataGrid == null) ? true : DataGrid.SetFont (fontSpecification);
    }

    public override void AddChild (XrwCore child)
    {
      // Rejecting new children keeps the viewport as the only child, which the Viewport accessor
      // relies on.
      Console.WriteLine ("ERROR: XrwPropertyGrid::AddChild () Only one fixed child is supported. Call will be ignored!");
      return;
    }

    public override void InsertChild (int index, XrwCore child)
    {
      Console.WriteLine ("ERROR: XrwPropertyGrid::InsertChild () Only one fixed child is supported. Call will be ignored!");
      return;
    }

    public override void RemoveChild (XrwCore child)
    {
      Console.WriteLine ("ERROR: XrwPropertyGrid::RemoveChild () Only one fixed child is supported. Call will be ignored!");
      return;
    }

    private void HandleTreeEntrySelectionChangedDefault (XrwRectObj source, List<IGridViewNode> oldEntries, IGridViewNode newEntry)
    {
      // Only the description strip depends on the selection, so only that part is repainted.
      RedrawDescription ();
    }
    #endregion //private methods
    #region helper classes
    public partial class PropertyNodeValueWrapper
    {
      /// <summary>
      /// Pairs a property value with the type that SelectedObjectChanged chose for editing, which
      /// may be typeof(object) rather than the real type.
      /// </summary>
      public PropertyNodeValueWrapper (
        object val,
        Type type)
      {
        WrapedValue = val;
        WrapedType = type;
      }
    }
    public abstract partial class PropertyNodeBase
    {
      public string Name
      {
        get { return _name; }
        set { _name = value; }
      }

      public string CategoryName
      {
        get { return _categoryName; }
        set { _categoryName = value; }
      }

      public string DisplayName
      {
        get { return _displayName; }
        set { _displayName = value; }
      }

      public string Description
      {
        get { return _description; }
        set { _description = value; }
      }
    }
    protected partial class PropertyNodeForObject : PropertyNodeBase
    {
      /// <summary>
      /// Holds the raw value without a type wrapper.
      /// </summary>
      public PropertyNodeForObject (
        string categoryName,
        string displayName,
        string description,
        string name,
        object val)
      {
        _value = null;
        _categoryName = categoryName;
        _displayName = displayName;
        _description = description;
        _name = name;
        _value = val;
      }

      public object Value
      {
        get { return _value; }
        set { _value = value; }
      }
    }
    public partial class PropertyNode : PropertyNodeBase
    {
      public PropertyNode (
        string categoryName,
        string displayName,
        string description,
        string name,
        object val,
        Type type)
      {
        _categoryName = categoryName;
        _displayName = displayName;
        _description = description;
        _name = name;
        // The value and the chosen type are wrapped together so the editor can read both from
        // Value.
        _value = new PropertyNodeValueWrapper (val, type);
      }

      public PropertyNodeValueWrapper Value
      {
        get { return _value; }
        set { _value = value; }
      }
    }

    /// <summary>
    /// Element type of Meta_NodeList, which mirrors the property nodes placed in the tree.
    /// </summary>
    protected class PropertyNodeList : List<PropertyNodeBase>
    {
      public PropertyNodeList ()
      {
      }
    }

    #endregion // helper classes
  }
}
