/*
 * Shows the public properties of one selected object as an editable, category-grouped list inside
 * a tree hosted by the widget's single viewport child, with a title bar naming the object and an
 * optional description panel underneath. Assigning SelectedObject reads each public property's
 * category, display name and description attributes by reflection, then rebuilds the tree's root
 * nodes and the meta node list, selects the first entry and repaints. Layout places the viewport
 * below the title bar and, while ShowDescription is on, leaves room for the description panel at
 * the bottom. Painting draws the background, border, frame, title bar and description in that
 * order, and a selection change repaints only the description panel.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

using X11;
using X11.Text;

namespace Xrw
{
	/// <summary>
	/// Toolkit's PropertyGrid widget class. XrwPropertyGrid mirrors the Toolkit's widget API, as it has 
	/// been deemed the primary approach. As XrwPropertyGrid mirrors Toolkit's public API, please see this
	/// Toolkit's reference book for instructions and usage examples.
	/// 
	/// While XrwPropertyGrid does not contain an XrwTree control directly, XrwPropertyGrid is designed 
	/// to host an XrwTree (Data Grid) as a child and use a majority of the XrwTree capabilities as its own 
	/// dependency.  In XrwPropertyGrid's public API it exposes the XrwTree capabilties that are pertinate 
	/// to a user/developer ONLY and via this example.
	/// 
	/// XrwPropertyGrid.SelectedObject = object;
	/// 
	/// XrwPropertyGrid.ShowDescription = true;
	/// 
	/// Also standard stylistic API and functionality via XrwAny and XrwRectObj is exposed by this
	/// class.
	/// </summary>
	public partial class XrwPropertyGrid: XrwConstraint, XrwIStylableText
	{
		/// <summary>
		/// External Smart Constructor Method for normal instantiation 
		/// </summary>
		public static XrwPropertyGrid NewPropertyGridWidget(XrwCore parent)
		{
			// A size of -1 by -1 passes no fixed size, so MinimumSize and PreferredSize work out
			// the size from the constants, margins and borders.
			Point initialPosition = new Point(0, 0);
			Size initialSize = new Size(-1, -1);
			return new XrwPropertyGrid(parent, true, ref initialPosition, ref initialSize);
		} 	
		
		public override void Dispose()
		{
			// Disposal first clears the property nodes through DisposeByParent and then takes the
			// object off the finalization queue.
			SimpleLog.LogLine(System.Diagnostics.TraceEventType.Verbose, GetType().Name + "::Dispose ()");
			
			DisposeByParent(true);
			
			// Take yourself off of the Finalization queue 
			// to prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}	
		
		/// <summary>
		/// This optional Widget is designed to work specifically with a dependent XrwTree widget (Data Grid)
		/// <para>
		/// Dataricaly children first - From user code in reverse of the Strategized order. For this particular 
		/// object this mean that we need to dispose of the Tree supporting us, prior to us disposing
		/// of ourself.
		/// </para>
		/// </summary>
		protected override void DisposeByParent(bool disposing) 
		{
			// The _disposed guard makes a second Dispose call do nothing, so the node list is
			// cleared and the base disposal runs at most once.
			if (!this._disposed) 
			{ 			
				if (disposing)
				{				
					// Only the meta node list is cleared here; tree nodes and the viewport child
					// go through the base class disposal that follows.
					_selectedObjectInfo.Meta_NodeList.Clear();
				}
			
				base.DisposeByParent(true);
				
				// Note disposing has been done.
				_disposed = true;
			}
		}
		
		internal override InjectableAttributeStore AttributeStore 
		{
			get { 
				// The store is created on first read, so Styles and FrameWidth always have a store
				// to read, even after a null was assigned through the setter.
				if (__attributeStore == null) 
				{
                	__attributeStore = new AttributeStoreForStylableText();
				}
				return __attributeStore; 
			}
			set { __attributeStore = value; }
		}
		
		public StyleList Styles 
		{
			get { return AttributeStore.Styles; }
		}		
		protected TColor TextColor 
		{
			get { 
				// With no styles configured, the theme text color mapped to the closest color the
				// display can allocate is used instead of failing.
				return (this.Styles.Count > 0) ?
					Styles[0].ForeColor : AllocateClosestColor(XrwTheme.TextColor);
			}
			// Assignments are ignored while the style list is empty, so nothing stores a color
			// until a style exists.
			set { if (this.Styles.Count > 0) {this.Styles[0].ForeColor = value; }}
		}		
		public override ITextStyle DefaultFontStyle 
		{
            // Both default font getters give null when no style is configured, and callers such as
            // GetFontColor test for that null.
            get { return (this.Styles.Count > 0) ? this.Styles[0] : null; }
        }
        public override X11FontData DefaultFontData 
        {
            get { return (this.Styles.Count > 0) ? this.Styles[0].FontData : null; }
        }

		protected TColor BoldTextColor 
		{
			get { 
				// Bold styles draw the type name in the title bar; when there are none, the theme
				// text color is used.
				return (_boldStyles.Count > 0) ?
					_boldStyles[0].ForeColor : AllocateClosestColor(XrwTheme.TextColor);
			}
			set { if (_boldStyles.Count > 0) {_boldStyles[0].ForeColor = value; }}
		}
		public X11FontData BoldFontData 
		{
			get { return (_boldStyles.Count > 0) ? _boldStyles[0].FontData : null; }
		}		
		
		public TColor SelectedBackgroundColorLight
		{
			get { return _itemSelectedBackgroundColorLight; }
			set { _itemSelectedBackgroundColorLight = value;}
		}		
		public TColor SelectedBackgroundColorMedium
		{
			get { return _itemSelectedBackgroundColorMedium; }
			set { _itemSelectedBackgroundColorMedium = value; }
		}		
		public TColor SelectedBackgroundColorDark
		{
			get { return _itemSelectedBackgroundColorDark; }
			set { _itemSelectedBackgroundColorDark = value; }
		}
		
		public object SelectedObject
		{
			get { return _selectedObjectInfo.InjectedObject; }
			// Any assignment, even of the same object or of null, rebuilds the whole tree and the
			// stored type name and name text.
			set { 
				_selectedObjectInfo.InjectedObject = value; 
				SelectedObjectChanged();
			}
		}

		public bool ShowDescription
		{
			get { return this._showDescription; }
			// The setter neither relayouts nor repaints; the flag only takes effect the next time
			// layout, size calculation or description painting runs.
			set { this._showDescription = value; }
		}

		/// <summary>
		/// This class only has ONLY one possible child, which is the Viewport.
		/// </summary>
		internal XrwViewport Viewport 
		{
			// The `as` cast gives null when the first child is not a viewport, and DataGrid then
			// gives null as well.
			get { return (this._children.Count > 0) ? this._children[0] as XrwViewport : null; }
		}

		internal XrwTree DataGrid
		{
			get {return (this.Viewport != null) ? this.Viewport.Child as XrwTree : null; }
		}

		/// <summary>
		/// Obtains a dictionary of known property names associated with the named type, while
		/// also containing the categoryiy, and a descripgtion for each property.
		/// </summary>
		public static Dictionary<string, string> GetPropagatedPropertyInformation(Type t)
		{	
			// For a null type the empty dictionary is returned, which leaves the tree without any
			// category or property nodes.
			Dictionary<string, string> dict = new Dictionary<string, string>();
			if (t == null)
			{
				return dict;
			}
			PropertyInfo[] pInfoArray = t.GetProperties();
			
			foreach(PropertyInfo item in pInfoArray)
			{	
				// Inherited attributes are included, because the flag passed to
				// GetCustomAttributes asks for them.
				object[] customAttrs = item.GetCustomAttributes(true);
				BrowsableAttribute browsableAttr = null;
				CategoryAttribute categoryAttr =  null;
				DisplayNameAttribute dispNameAttr = null;
				DescriptionAttribute descAttr = null;
				
				foreach(object custAttr in customAttrs)
				{	
					// For each attribute kind the first instance found is kept and later ones of
					// the same kind are skipped.
					browsableAttr = (browsableAttr != null) ? browsableAttr : custAttr as BrowsableAttribute;
					categoryAttr = (categoryAttr != null) ? categoryAttr : custAttr as CategoryAttribute;
					dispNameAttr = (dispNameAttr != null) ? dispNameAttr : custAttr as DisplayNameAttribute;
					descAttr = (descAttr != null) ? descAttr : custAttr as DescriptionAttribute;
				}
				
				// A property without a Browsable attribute is listed; only an explicit
				// Browsable(false) hides it.
				if (browsableAttr == null || (browsableAttr != null && browsableAttr.Browsable == true))
				{	
					string itemKey = item.Name;
					// The value packs category, display name and description split by '|'; for
					// example a property Width with only Category("Layout") gives "Layout|Width|",
					// since the display name falls back to the property name and a missing
					// description becomes empty.
					string itemVal = ((categoryAttr != null) ? categoryAttr.Category : "") + "|" + ((dispNameAttr != null) ? dispNameAttr.DisplayName : item.Name) + "|" + ((descAttr != null) ? descAttr.Description : "");
		
					// Keys are property names, so for a type exposing two public properties with the
					// same name (e.g. one hiding another with "new") only the first one is kept.
					if (!dict.ContainsKey(itemKey))
					{
						dict.Add(itemKey, itemVal);
					}
				}
			}
			
			return dict;
		}

		/// <summary>
		/// Get a PropertyName or Text if the 1st fails trying to report on the properties values.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public static string GetPropertyNameOrTextValueString(object instance)
		{
			// A null instance gives null, and the title bar then shows an empty string after the
			// type name.
			if (instance == null)
			{
				return null;
			}
			
			// A Name property whose value is null falls through to Text, but an empty Name string
			// is returned as it is and Text is not read.
			string retValue = GetPropertyValueString(instance, "Name");
			if (retValue != null) 
			{
				return retValue; 
			}
			return GetPropertyValueString(instance, "Text");
		}

		/// <summary>
		/// Will allow the developer to obtain the value of any property on an object instance.
		/// </summary>
		public static string GetPropertyValueString(object instance, string propertyName)
		{
			if (instance == null)
			{
				return null;
			}
			
			// The match compares the name exactly, including case, and the first matching public
			// property decides the result.
			PropertyInfo[] pInfoArray = instance.GetType().GetProperties();
			
			foreach(PropertyInfo item in pInfoArray)
			{
				if (item.Name == propertyName)
				{
					object propertyValue = item.GetValue(instance, null);
					// A property that exists but holds null gives the same null as a missing
					// property, so callers can't tell the two cases apart.
					return (propertyValue != null) ? propertyValue.ToString() : null;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Will attempt to return the value associated with an objects Property. If exists return 
		/// true else false, along with Property value as out.
		/// </summary>
		public static bool TryGetPropertyValueAndType(object instance, string propertyName, out object val, out Type typ)
		{
			// Both outputs are reset first, so they are null whenever false is returned.
			val = null;
			typ = null;
			
			if (instance == null)
			{
				return false;
			}
			
			bool found = false;
			PropertyInfo[] pInfoArray = instance.GetType().GetProperties();
			
			foreach(PropertyInfo item in pInfoArray)
			{
				if (item.Name == propertyName)
				{
                   	// Indexed properties such as this[int] can't be read without index arguments,
                   	// so their value is reported as null while their type is still given.
                   	val = (item.GetIndexParameters().Length == 0) ? item.GetValue(instance, null) : null;
                   	typ = item.PropertyType;
                   	found = true;
			  	}
			}
			
			return found;
		}
		
        public bool SetBoldFont(string boldFontSpecification)
        {
        	X11FontData newFontData = null;
            // The specification may be matched fuzzily; a null result means no usable font was
            // found and nothing is changed.
            this.PrepareFont(boldFontSpecification, X11FontService.FuzzyficationPreference.Fuzzyfy, ref newFontData);
        	if (newFontData == null)
        	{
        		return false;
        	}
        	
        	if (_boldStyles.Count <= 0)
        	{
        		return false;
        	}
        	
        	// Only bold styles sharing the first style's font resource are switched, so a bold
        	// style already set to a different font keeps it.
        	XID oldFontResourceId = _boldStyles[0].FontData.FontResourceId;
        	for (int ii = 0; ii < _boldStyles.Count; ii++)
        	{
        		if(_boldStyles[ii].FontData.FontResourceId == oldFontResourceId)
        		{
        			_boldStyles[ii].FontData = newFontData;
        		}
        	}
        
        	return true;
        }

		protected void SelectedObjectChanged()
		{
			// An empty type name is stored for null so the title bar can still build its text.
			_selectedObjectInfo.InjectedObjectTypeName = (_selectedObjectInfo.InjectedObject != null) ? 
				_selectedObjectInfo.InjectedObject.GetType().ToString() : "";

			_selectedObjectInfo.Inst_NameOrText = GetPropertyNameOrTextValueString(_selectedObjectInfo.InjectedObject);
							
			// Old category and property nodes are dropped before the new set is built, so nodes of
			// the previously selected object don't stay.
			if(DataGrid.RootNodes.Count > 0)
			{
				DataGrid.RootNodes.Clear();
			}
			
			Dictionary<string, string> propertyMap = GetPropagatedPropertyInformation((_selectedObjectInfo.InjectedObject != null) ?
				_selectedObjectInfo.InjectedObject.GetType() : null);
			
			this._selectedObjectInfo.Meta_NodeList.Clear();
			
			XrwTree.TreeNode previousNode = null;
			foreach(KeyValuePair<string, string> kvp in propertyMap)
			{
				string key = kvp.Key;
				string val = kvp.Value;
				
				string[] tokens = val.Split('|');
				
				// A new category root is opened whenever the category differs from the current
				// root's text, so grouping depends on order: properties in categories A, B, A in
				// that order give three roots A, B and A.
				if (previousNode == null || (previousNode != null && previousNode.Data != null && previousNode.Data.ToString() != tokens[0]))
				{
					XrwTree.TreeNode tn = new XrwTree.TreeNode(tokens[0], null, false, null, false);
					
					// Category rows use the alternative background and font, which sets them apart
					// from the property rows beneath them.
					tn.UseAlternativeBackground = true;
					tn.UseAltrnativeFont = true;
					
					previousNode = tn;
					this.DataGrid.RootNodes.Add(tn);
				}
				
				object val2;
				Type typ2;
				PropertyNodeBase propertyNode = null;
				TryGetPropertyValueAndType(_selectedObjectInfo.InjectedObject, key, out val2, out typ2);
				// The wrapped type picks the editor kind: string, bool and ThreeState keep their
				// own type, enum types keep their actual enum type, and anything else, for example
				// an int property, is wrapped as object.
				if (typ2 == typeof(string))
				{
					propertyNode = new PropertyNode(tokens[0], tokens[1], tokens[2], key, val2, typeof(string));
				}
				else if (typ2 == typeof(bool))
				{
					propertyNode = new PropertyNode(tokens[0], tokens[1], tokens[2], key, val2, typeof(bool));
				}
				else if (typ2 == typeof(ThreeState))
				{
					propertyNode = new PropertyNode(tokens[0], tokens[1], tokens[2], key, val2, typeof(ThreeState));
				}
				else if (typ2.BaseType == typeof(Enum))
				{
					propertyNode = new PropertyNode(tokens[0], tokens[1], tokens[2], key, val2, typ2);	
				}
				else
				{
					propertyNode = new PropertyNode(tokens[0], tokens[1], tokens[2], key, val2, typeof(object));	
				}
				
				// Property rows are editable and not full-row-select, which lets the value cell
				// take input.
				XrwTree.TreeNode tn2 = new XrwTree.TreeNode(propertyNode, null, false, null, false);
				tn2.FullRowSelect = false;
				tn2.Editable = true;
					
				// Each property row hangs under the category root opened most recently in the
				// loop.
				previousNode.Nodes.Add(tn2);
					
				// The meta list keeps the same node objects that sit in the tree, in tree order,
				// and disposal clears it.
				this._selectedObjectInfo.Meta_NodeList.Add(propertyNode);			
			}
			
			if (DataGrid != null && DataGrid.RootNodes.Count > 0)
			{	
				// After a rebuild the first property under the first category is selected; if that
				// category has no children, the category row itself is selected.
				XrwTree.TreeNode tn = this.DataGrid.RootNodes[0];
				if (tn != null && tn.Nodes.Count > 0)
				{
					DataGrid.SetSelectedNode(tn.Nodes[0], true);
				}
				else
				{
					DataGrid.SetSelectedNode(DataGrid.RootNodes[0], true);
				} 
			}
			
			// The widget repaints its title bar and description, and the tree then repaints its
			// rows, which are drawn inside the viewport.
			InvokeRedraw(this.AsXrwICompositeChildWrapper);
			
			if (this.DataGrid != null)
			{
				this.DataGrid.InvokeRedraw(this.DataGrid.AsXrwICompositeChildWrapper);
			}
		}
		
		public override TColor GetFontColor()
		{
			// Black is returned when no default style exists, so the result is never an unset
			// color.
			return (this.DefaultFontStyle != null) ? 
							this.DefaultFontStyle.ForeColor : TColor.Black;
		}
		
		public override bool SetFontColor(TColor fontColor)
		{
			if( this.DefaultFontStyle != null)
			{
				// The color is written to the first style only, and the other styles keep their
				// own colors.
				this.DefaultFontStyle.ForeColor = fontColor;
				return true;
			}
			else
			{
				return false;
			}
		}		
		
		/// <summary>
		/// Sets the default font and all of the widgets children font styles that still reference 
		/// the previous font.
		/// </summary>
		public override bool SetDefaultFont(string fontSpecification, X11FontService.FuzzyficationPreference maxFuzzification)
		{	
			X11FontData newFontData = null;
            this.PrepareFont(fontSpecification, maxFuzzification, ref newFontData);
			if (newFontData == null)
        	{
        		return false;
        	}
			
			if (this.Styles.Count <= 0)
        	{
        		return false;
        	}	
			
        	// Styles still using the old default font follow the new one, while styles already set
        	// to another font are left as they are.
        	XID oldFontResourceId = this.Styles[0].FontData.FontResourceId;
        	for (int ii = 0; ii < this.Styles.Count; ii++)
        	{
        		if(this.Styles[ii].FontData.FontResourceId == oldFontResourceId)
        		{
        			this.Styles[ii].FontData = newFontData;
        		}
        	}
        
        	return true;			
		}	
		
		public override void CalculateChildLayout(Point assignedPosition, Size availableSize)
		{	
			// The viewport starts below the title bar plus one vertical spacing, measured from the
			// widget's own assigned position.
			Point height_offset_pos = 
				new Point(_assignedPosition.X, _assignedPosition.Y + TITLE_HEIGHT + _vertSpacing);
				
			// Height also gives up room for the description panel and its spacing while
			// ShowDescription is on. Y is absolute, so only the offset relative to the own
			// position is subtracted from the full height.
			Size height_offset_size = 
				new Size(_assignedSize.Width - AttributeStore.FrameWidth * 2, _assignedSize.Height - AttributeStore.FrameWidth* 2 - (height_offset_pos.Y - _assignedPosition.Y) - ((this._showDescription) ? DESC_HEIGHT + _vertSpacing :0 ));

			if (this.Viewport != null)
			{	
				// Only the viewport gets geometry; the title bar and description panel are painted
				// directly by this widget in the space left over.
				GeometryManagerAccess.SetAssignedGeometry(this.Viewport, height_offset_pos, height_offset_size); 
			}				
		}
		
		public override Size MinimumSize()
		{
			// The effective border is counted on both sides; for example a border width of 1 and a
			// frame width of 2 give 3 per side and 6 in total.
			int effectiveBorder = _borderStyle.Width + AttributeStore.FrameWidth;
			int effectiveBorder2 = effectiveBorder * 2;
			
			Size calcSize = 
				new Size(MIN_WIDTH, MIN_HEIGHT + ((this._showDescription) ? DESC_HEIGHT : 0));
			
			// A fixed width wins only when it is strictly larger than the computed minimum plus
			// margin and borders; otherwise the computed value is kept.
			if (_fixedSize.Width > 0 && _fixedSize.Width  > calcSize.Width + Margin.WidthAsInt + effectiveBorder2)	
			{	
				calcSize.Width = _fixedSize.Width;
			}
			else
			{				
				calcSize.Width += Margin.WidthAsInt + effectiveBorder2;
			}
			
			// Height follows the same rule as width, and the minimum already includes the
			// description height while ShowDescription is on.
			if (_fixedSize.Height > 0 && _fixedSize.Height  > calcSize.Height + Margin.HeightAsInt + effectiveBorder2)	
			{		
				calcSize.Height = _fixedSize.Height;	
			}
			else
			{				
				calcSize.Height += Margin.HeightAsInt + effectiveBorder2;
			}
			
			return calcSize;
		}
		
		public override Size PreferredSize(System.Windows.Size availableSize)
		{
			int effectiveBorder = _borderStyle.Width + AttributeStore.FrameWidth;
			int effectiveBorder2 = effectiveBorder * 2;
			
			Size calcSize = new Size(MIN_WIDTH + Margin.WidthAsInt  +  effectiveBorder2, MIN_HEIGHT + ((this._showDescription) ? DESC_HEIGHT : 0) + Margin.HeightAsInt + effectiveBorder2);
			
			if (this.Viewport != null)
			{
				// The viewport is asked for its natural size with no limit, and its size plus two
				// vertical spacings is added on top of the widget's base size.
				Size childSize = this.Viewport.PreferredSize(System.Windows.SizeExtension.NanSize());
				
				calcSize += new Size(childSize.Width, childSize.Height + _vertSpacing * 2);
			}
			
			Size minSize =  this.MinimumSize();
			
			// The result is never smaller than MinimumSize, whatever the viewport reports.
			calcSize.Width = Math.Max(calcSize.Width, minSize.Width);
			calcSize.Height = Math.Max(calcSize.Height, minSize.Height);
			
			// Correction Due to _fixedSize
			if (_fixedSize.Width > 0 && _fixedSize.Width >= minSize.Width)
			{		
				calcSize.Width = _fixedSize.Width;	
			
			}
			else if (_fixedSize.Width > 0)
			{	
				calcSize.Width = minSize.Width;
			}

			if (_fixedSize.Height > 0 && _fixedSize.Height >= minSize.Height)	
			{		
				calcSize.Height = _fixedSize.Height;	
			}
			else if (_fixedSize.Height > 0)
			{				
				calcSize.Height = minSize.Height;
			}
			
			return calcSize;
		}
		
		protected override void Redraw(X11PaintEventArgs paintEventArgs, XrwICompositeChildWrapper wrapper)
		{
			// Nothing is painted before the widget is realized or while either assigned dimension
			// is below one pixel.
			if (!_realized)
			{	
				return;
			}	
			
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
			{	
				return;
			}
				
			X11BrushInfo lBrush = null;
			if (!this.Sensitive)
			{
				lBrush = this.BackgroundBrush; 
			}				
			else
			{
	        	lBrush = this.BackgroundBrush;
			}
				
			TColor lShadowDark = this.AttributeStore.ShadowColorDark;
			TColor lShadowLight = this.AttributeStore.ShadowColorLight;
				
			XrwICompositeChildXamlWrapper xamlWrapper = wrapper as XrwICompositeChildXamlWrapper;
			if (xamlWrapper == null && wrapper is XrwXAML.XrwIObjectForXaml)
			{
				xamlWrapper = (wrapper as XrwXAML.XrwIObjectForXaml).XamlWrapper;
			}
			
			// XAML triggers may replace the brush and both shadow colors before anything is drawn,
			// so the later steps use those replaced values.
			if (xamlWrapper != null)
			{
				XrwCore.ApplyTriggers(xamlWrapper as XrwICompositeChildXamlWrapper, this.Sensitive, false, false, false, ref lBrush, ref lShadowDark, ref lShadowLight);
			}
			
			DrawBackground(paintEventArgs.Graphics, paintEventArgs.ClipRectangle, TFrameTypeExt.None, 0, 0, lBrush);
			
			// Draws a border?
			if (_borderStyle.Width > 0)
			{	
				// The border rectangle is the clip rectangle enlarged by the margin, drawn before
				// the frame so the frame can lie over it.
				DrawBorder(paintEventArgs.Graphics, paintEventArgs.ClipRectangle.Inflate(Margin), _borderStyle.Width, _borderStyle.Color);
			}
			
			Rectangle clientArea = this.ClientArea();
			if (_frameType != TFrameTypeExt.None)
			{
				DrawFrame(paintEventArgs.Graphics, clientArea, _frameType, AttributeStore.FrameWidth, _frameCornerRadius, lShadowDark, lShadowLight);
			}
			
			// The title bar and description are drawn last, on top of the background and the
			// frame.
			this.RedrawTitleBar(paintEventArgs);
			this.RedrawDescription(paintEventArgs);
		}
		
		/// <summary>
		/// Will draw the title bar which is existing only of the active of the data grid
		/// which is the selected object.
		/// </summary>
		protected virtual void RedrawTitleBar(X11PaintEventArgs paintEventArgs)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
			{	
				return;
			}
			
			Rectangle clientArea = this.ClientArea();

			// With no selected object the title bar stays empty.
			if (this._selectedObjectInfo.InjectedObject != null)
			{	
				StyleText styleText;
				
				// The type name and a separating colon are drawn in bold, and their measured width
				// then moves the name text to the right of them.
				styleText = new StyleText(this._selectedObjectInfo.InjectedObjectTypeName + ":  ", this._boldStyles, this._surface, false);	
				clientArea.Inflate(-3, 0);
				clientArea.Height = TITLE_HEIGHT;	
				DrawTextLineCliped(this._surface, this._gc, this._boldStyles, false, styleText, 0, clientArea, 0, 0, false);
				
				Size[] size_array = null;	
				Size boldWidth = this._surface.TextBoundings(this._gc, this.Styles, styleText, styleText.Start, styleText.End, ref size_array);
				
				styleText = new StyleText( (this._selectedObjectInfo.Inst_NameOrText != null) ? this._selectedObjectInfo.Inst_NameOrText : "",  this.Styles, this._surface, false);	
				// The area is narrowed by the bold width so that the clipped name text ends at the
				// same right edge.
				clientArea.X += boldWidth.Width;
				clientArea.Width -= boldWidth.Width;
				DrawTextLineCliped(this._surface, this._gc, this.Styles, false, styleText, 0, clientArea, 0, 0, false);
			}
		}
		
		protected virtual void RedrawDescription(X11PaintEventArgs paintEventArgs)
		{
			if (_assignedSize.Width < 1 || _assignedSize.Height < 1)
			{	
				return;
			}
			
			Rectangle clientArea = this.ClientArea();

			// The panel is drawn only when an object is selected and ShowDescription is on, taking
			// the bottom DESC_HEIGHT pixels of the client area.
			if (this._selectedObjectInfo.InjectedObject != null && this._showDescription == true)
			{	
				Rectangle descArea = clientArea;
				descArea = clientArea;
				descArea.Inflate(-3, 0); 
				descArea.Y += descArea.Height - DESC_HEIGHT;
				descArea.Height = DESC_HEIGHT;
				
				// The panel background is repainted first, so text from a previous selection
				// doesn't show through when this is called on a selection change.
				DrawBackground(paintEventArgs.Graphics, descArea, TFrameTypeExt.None, 0, 0, this.BackgroundBrush);	

				StyleText styleText;
				
				IList<XrwIGridViewElement> selElements = DataGrid.SelectedNodes();
				
				// Only the first selected element is described; if none is selected, the panel is
				// left with just its background.
				XrwIGridViewElement selElement = (selElements.Count > 0) ? selElements[0] : null;
				if (selElement != null)
				{
					// A category row carries a string rather than a property node, so its display
					// name and description are drawn empty.
					PropertyNodeBase propNode = selElement.Data  as PropertyNodeBase;
					
					if (propNode != null)
					{
						styleText = new StyleText(propNode.DisplayName, this.Styles, this._surface, false);
					}
					else
					{	
						styleText = new StyleText("", this.Styles, this._surface, false);
					}
					
					// The display name takes a single clipped line at the top of the panel.
					descArea.Height = 16;	
					DrawTextLineCliped(this._surface, this._gc, this.Styles, false, styleText, 0, descArea, 0, 0, true);
						
					if (propNode != null)
					{
						styleText = new StyleText(propNode.Description, this.Styles, this._surface, false);
					}
					else
					{	
						styleText = new StyleText("", this.Styles, this._surface, false);
					}
					
					// The description starts 14 pixels lower and wraps its lines within the panel
					// width.
					descArea.Y += 14;	
					descArea.Height = MIN_HEIGHT;
					paintEventArgs.Graphics.Surface.SetForeground(paintEventArgs.Graphics.GC, this.TextColor);
					DrawTextLineAutoLineBreak(paintEventArgs.Graphics.Surface, paintEventArgs.Graphics.GC, this.Styles, false, styleText, 0, descArea, 0, 0, true);
				}
			}
		}
		
		public override void AddChild (XrwICompositeChildWrapper childWrapper)
		{
			// The single viewport child can't be replaced or added to: the call is only logged and
			// the child list stays as it is, so Viewport keeps reading index 0.
			SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, GetType().Name + "::AddChild () Only one fixed child is supported. Call will be ignored!");
		}
				
		public override void InsertChild(int index, XrwICompositeChildWrapper childWrapper)
		{
			SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, GetType().Name + "::InsertChild () Only one fixed child is supported. Call will be ignored!");
		}
		
		public override void RemoveChild (XrwICompositeChildWrapper childWrapper)
		{
			SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, GetType().Name + "::RemoveChild () Only one fixed child is supported. Call will be ignored!");
		}
		
		private void HandleTreeEntrySelectionChangedDefault(XrwRectObj source, List<XrwIGridViewElement> oldEntries, XrwIGridViewElement newEntry)
		{
			// Only the description panel is repainted on a selection change, drawing straight onto
			// the widget's surface and graphics context within its clip area.
			X11PaintEventArgs paintEventArgs = new X11PaintEventArgs(new X11Graphics(_surface, _gc), this.ClipArea());
			this.RedrawDescription(paintEventArgs);			
		}
		
		
		public partial class PropertyNodeValueWrapper
		{
			
			public PropertyNodeValueWrapper(object val, Type type)
			{					
				// The value and the type used to choose its editor are kept together; the type may
				// be object even when the value's runtime type is more specific.
				WrapedValue = val;
				WrapedType = type;
			}
		}
		
		public abstract partial class PropertyNodeBase
		{	
			protected PropertyNodeBase()
			{}
			
			
			/// <summary>
			/// Name is the reflected property name used to read the value, while DisplayName is the
			/// text shown, taken from the display name attribute or else the property name.
			/// </summary>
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
			/// This node keeps the raw value without a type, unlike PropertyNode, which wraps its
			/// value together with the type.
			/// </summary>
			public PropertyNodeForObject(string categoryName, string displayName, string description, string name, object val)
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
			/// <summary>
			/// The category, display name and description arrive as the three fields split out of
			/// the packed reflection string.
			/// </summary>
			public PropertyNode(string categoryName, string displayName, string description, string name, object val, Type type)
			{	
				_categoryName = categoryName;
				_displayName = displayName;	
				_description = description;
				_name = name; 
				_value = new PropertyNodeValueWrapper(val, type);
			}
			
			
			public PropertyNodeValueWrapper Value
			{
				get { return _value; }
				set { _value = value; }
			}
		}
		
		/// <summary>
		/// A named list type for property nodes, so that PropertyNode and PropertyNodeForObject
		/// entries can be kept in one list.
		/// </summary>
		protected class PropertyNodeList : List<PropertyNodeBase>
		{	
			public PropertyNodeList(){}
		}
	}
}
