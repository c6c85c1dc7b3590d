using System;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;

/** The XrwXAML namespace. */
namespace XrwXAML
{
	public class ListView: ContentControl
	{
		/// <summary>
		/// The dependency type of this class.
		/// </summary>
		static DependencyObjectType _dType		= DependencyObjectType.FromClrType (typeof (ListView));

		/// <summary>
		/// The underlaying 'Xrw.XrwList' object.
		/// </summary>
		GridView _list								= null;

		/// <summary>
		/// The enumarable source for filling the viewport of this class.
		/// </summary>
		System.Collections.IEnumerable _itemsSource = null;


		/// <summary>
		/// The implemented Dependency Property 'SelectedItem'.
		/// </summary>
		static DependencyProperty _selectedItemProperty
									= DependencyProperty.Register ("SelectedItem", typeof (Object), typeof (ListView));

		/// <summary>
		/// The implemented SelectedItemChanged routed event.
		/// </summary>
		public static readonly RoutedEvent SelectedItemChangedEvent
									= EventManager.RegisterRoutedEvent ("SelectedItemChanged", RoutingStrategy.Bubble,
																		typeof (RoutedPropertyChangedEventHandler<Object>), typeof (ListView));


		/// <summary>
		/// The implemented SelectedItemChanged routed event.
		/// </summary>
		[Category("Behavior")]
		public event RoutedPropertyChangedEventHandler<Object> SelectedItemChanged
		{
			add { AddHandler(SelectedItemChangedEvent, value); }
			remove { RemoveHandler(SelectedItemChangedEvent, value); }
		}

		/** Property changed event.
		  * If the property of an element is dynamically changed, at least one of this events is fired by it.
		  * So at least one is fired inside all property setters.
		  * The event concerns PropertyChanged for all properties depending on the name of the setter */
		public event PropertyChangedEventHandler PropertyChanged;


		/**
		 * @brief
		 * 	The constructor for 'XrwXAML.ListView'.
		 * 
		 * @param parent 		The parental object as 'FrameworkElement'.
		 * 	It must wrap an underlaying 'XrwCore' object.
		 **/
		public ListView (FrameworkElement parent)
		{
			_list							= null;

			// Check the parent for being valid.
			if (parent == null)
			{
				throw new ArgumentNullException ("parent", "The parent must be a 'FrameworkElement'!");
			}
			// A panel without widget (one that lays its children out itself) hands its children's
			// widgets on to its window: the viewport is made there and moves when the list is added.
			if (parent.UnderlayingObjectForXaml == null && !(parent is Panel && RecentlyCreatedWindow != null))
			{
				throw new ArgumentNullException ("parent", "The parent must wrap a 'XrwCore'!");
			}

			// Create the depending 'XrwViewportForXaml' object.
			XrwViewportForXaml viewport		= XrwViewportForXaml.NewViewportGadgetForXaml (parent.UnderlayingObjectForXaml != null ? parent : RecentlyCreatedWindow, this);
			// Set the underlaying object.
			SetUnderlayingObject (viewport);
			// Set viewport properties.
			UnderlayingViewport.ExpandToAvailableWidth			= true;												// Expand the viewport to the available width.
			UnderlayingViewport.ExpandToAvailableHeight			= true;												// Expand the viewport to the available height.
			UnderlayingViewport.ExpandToMaxSiblingWidth			= true;												// Expand the viewport to the maximum sibling width.
			UnderlayingViewport.ExpandToMaxSiblingHeight		= true;												// Expand the viewport to the maximum sibling height.
			// Frame width and type are set here by theme, but the lines below assign both again
			// unconditionally, so the raised frame of width 1 is what takes effect.
			UnderlayingViewport.FrameWidth						= (Xrw.XrwTheme.Style == Xrw.XrwTheme.XrwStyle.Gtk ? 2: 0);							// Overwrite the default frame of the superior wrapper.
			UnderlayingViewport.FrameType						= (Xrw.XrwTheme.Style == Xrw.XrwTheme.XrwStyle.Gtk ? X11.TFrameType.FRAME_RAISED : X11.TFrameType.FRAME_NONE);							// Overwrite the default frame of the superior wrapper.
			UnderlayingViewport.ForceBars						= false;											// Don't force scrollbars to be always visible or always invisible.
			UnderlayingViewport.HeaderVisibility				= Xrw.Visibility.Visible;								// Show the header.
			UnderlayingViewport.HorzSpacing						= 1;												// The horizontal gap between adjacent elements.
			UnderlayingViewport.VertSpacing						= 1;												// The vertical gap between adjacent elements.
			UnderlayingViewport.FrameWidth						= 1;												// Build outer frame of size 1.
			UnderlayingViewport.FrameType						= X11.TFrameType.FRAME_RAISED;
			// Making the light shadow equal to the dark shadow draws the raised frame in one
			// uniform color instead of a bevel.
			UnderlayingViewport.ShadowColorLight				= UnderlayingViewport.ShadowColorDark;
			/* ==== Design headers ==== */
			Xrw.XrwViewportGridViewHeader header				= UnderlayingViewport.Header;
			if (header != null)
			{
				header.BackgroundBrush							= X11.X11LinearGradientBrushInfo.From3Colors (new Point (0.5, 0), new Point (0.5, 1),
																									header.AllocateClosestColor (X11.X11ColorNames.Gray98),
																									header.AllocateClosestColor (X11.X11ColorNames.Gray96),
																									header.AllocateClosestColor (X11.X11ColorNames.Gray94));
			}

			// Construct the wrapper for 'XrwList'.
			_list							= new GridView (this);
			(_list.UnderlayingObjectForXaml as Xrw.XrwList).SizePreferenceChanged
											+= new Xrw.SizePreferenceChangedDelegate (UnderlayingViewport.HandleSizePreferenceChangedDefault);
			(_list.UnderlayingObjectForXaml as Xrw.XrwList).EntrySelectionChanged
											+= delegate (Xrw.XrwRectObj source, Xrw.XrwIGridViewElement entry)
												{
													// The list's own default handling runs first, so the
													// entry's Selected flag is already updated when it
													// is read below to pick the event's old and new
													// value.
													_list.HandleEntrySelectionChangedDefault (source, entry);

													// A selection change without an entry raises no
													// SelectedItemChanged event.
													if (entry == null)
													{
														return;
													}
													// A selected entry is reported as the new value with
													// no old value; a deselected entry is reported as
													// the old value with a null new value. The event
													// never carries both values at once.
													if (entry.Selected == true)
													{
														OnSelectedItemChanged (null, entry.Data);
													}
													else
													{
														OnSelectedItemChanged (entry.Data, null);
													}	
												};
		}


		/// <summary>
		/// Get the implemented Dependency Property 'SelectedItem'.
		/// </summary>
		public static DependencyProperty SelectedItemProperty
		{
			get { return _selectedItemProperty; }
		}

		/// <summary>
		/// The dependency type of this class.
		/// </summary>
		internal override DependencyObjectType ThemeStyleKey
		{
			get { return _dType; }
		}

		/// <summary>
		/// Get the underlaying 'XrwViewportForXaml'.
		/// </summary>
		XrwViewportForXaml UnderlayingViewport
		{
			get { return (UnderlayingObjectForXaml as XrwViewportForXaml); }
		}


		public System.Collections.IEnumerable	ItemsSource
		{
			get { return _itemsSource; }
		    set 
		    { 
		    	// Assigning the same reference again does nothing, so the list is not rebuilt and
		    	// no handlers are added a second time.
		    	if (_itemsSource == value)
		    	{
		    		return;
		    	}

		    	ObservableCollection<Xrw.XrwIGridViewElement> listEntries = View.ListItems;
				// The handlers are detached from the previous source (and its master list) before
				// the list is cleared, so changes to a collection that is no longer bound cannot
				// reach this list.
				if (_itemsSource is INotifyCollectionChanged)
				{
					(_itemsSource as INotifyCollectionChanged).CollectionChanged		-= HandleElementHolderSourceCollectionChanged;
				}
				if (_itemsSource is ItemSourceThreeLevelWrapper && (_itemsSource as ItemSourceThreeLevelWrapper).ElementHolderInstance != null)
				{
					(_itemsSource as ItemSourceThreeLevelWrapper).ElementHolderInstance.SelectedItemChanged	-= HandleElementHolderSelectedItemChanged;
				}
				listEntries.Clear ();

			    _itemsSource														= value;

				// A null value unbinds the list and leaves it empty.
				foreach (Object entry in _itemsSource ?? new Object[0])
				{
					// Each source object becomes the Data of a new unselected list item. Removal
					// and selection later match on this reference.
					Xrw.XrwList.ListItem listEntry									= new Xrw.XrwList.ListItem (entry, null, false, null, false);
					listEntries.Add (listEntry);
				}

				// For a three-level wrapper this list also follows the selection of a master
				// ListView, and its items are then refilled from the master's selected object. The
				// subscription is removed again when another source is assigned.
				if (_itemsSource is ItemSourceThreeLevelWrapper)
				{
					ListView elementHolder											= (_itemsSource as ItemSourceThreeLevelWrapper).ElementHolderInstance;
					if (elementHolder != null)
					{
						elementHolder.SelectedItemChanged							+= HandleElementHolderSelectedItemChanged;
					}
				}

				if (_itemsSource is INotifyCollectionChanged)
				{
					(_itemsSource as INotifyCollectionChanged).CollectionChanged		+= HandleElementHolderSourceCollectionChanged;
				}
				// The entries were rebuilt, so the previous selection is restored if possible and
				// bound targets are updated before redrawing.
				TryLastSelectionRestore ();
				InvalidateVisual ();
		    }
		}
		void HandleElementHolderSourceCollectionChanged (object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
	    	ObservableCollection<Xrw.XrwIGridViewElement> listEntries			= View.ListItems;
 
	        // Only Add, Remove and Reset are handled. Replace and Move leave the entries as they
	        // are, but the selection restore and redraw still run.
	        if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
			{
				if ((e.NewItems == null) || (e.NewItems.Count == 0))
				{
					// An empty notification returns before the selection restore and redraw run.
					return;
				}
				// New items are always appended at the end, whatever e.NewStartingIndex says.
				for (int i = 0; i < e.NewItems.Count; i++)
				{
		    		Xrw.XrwList.ListItem listEntry								= new Xrw.XrwList.ListItem (e.NewItems[i], null, false, null, false);
					listEntries.Add (listEntry);
				}
			}
	        else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
			{
				if ((e.OldItems == null) || (e.OldItems.Count == 0))
				{
					return;
				}
				for (int i = 0; i < e.OldItems.Count; i++)
				{
					for (int j = 0; j < listEntries.Count; j++)
					{
						// Items are matched by reference equality on object, not by Equals. Only
						// the first matching entry is removed for each old item, so duplicates are
						// removed one per occurrence.
						if (listEntries[j].Data == e.OldItems[i])
						{
							listEntries.RemoveAt (j);
							break;
						}
					}
				}
	        }
	        else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
			{
				// After a Reset (it carries no items) the list is built anew from the items source.
				listEntries.Clear ();
				foreach (Object item in _itemsSource)
				{
		    		Xrw.XrwList.ListItem listEntry								= new Xrw.XrwList.ListItem (item, null, false, null, false);
					listEntries.Add (listEntry);
				}
			}
			TryLastSelectionRestore ();
			InvalidateVisual ();
		}
		void HandleElementHolderSelectedItemChanged (object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// Deselection in the master (null new value) leaves the detail list unchanged instead
			// of clearing it.
			if (e.NewValue != null)
			{
		    	ObservableCollection<Xrw.XrwIGridViewElement> listEntries			= View.ListItems;
				// The detail list is cleared before the checks below, so any failed lookup leaves
				// it empty and skips the restore and redraw.
				listEntries.Clear ();

				if ((ItemsSource == null) || ((ItemsSource is ItemSourceThreeLevelWrapper) == false))
				{
					return;
				}
				String elementValueAccessor											= (ItemsSource as ItemSourceThreeLevelWrapper).ElementValueAccessorPropertyName;
				if (string.IsNullOrEmpty (elementValueAccessor) == true)
				{
					return;
				}

				// The property named by ElementValueAccessorPropertyName is looked up on the
				// master's selected object through reflection. Its value must be an IEnumerable to
				// fill the detail list.
				PropertyInfo pInfo													= e.NewValue.GetType ().GetProperty (elementValueAccessor);
				if (pInfo == null)
				{
					return;
				}
				System.Collections.IEnumerable itemList								= pInfo.GetValue (e.NewValue, null) as System.Collections.IEnumerable;
				if (itemList == null)
				{
					return;
				}
				foreach (Object item in itemList)
				{
					Xrw.XrwList.ListItem listEntry									= new Xrw.XrwList.ListItem (item, null, false, null, false);
					listEntries.Add (listEntry);
				}
				TryLastSelectionRestore ();
				InvalidateVisual ();
			}
		}

		/** @brief
		  *  Gets the view. */
		public GridView View
		{
			get { return _list; }
		}
		public Object SelectedItem
		{
			get 
			{
				  Xrw.XrwIGridViewElement selectedItem 
				  										= (_list.UnderlayingObjectForXaml as Xrw.XrwList).SelectedItem();
				  if (selectedItem == null)
				  {
				  	return null;
				  }

				  return selectedItem.Data;
			}
		}

		/// <summary>
		/// Get the parent of this object.
		/// </summary>
		public override Object Parent
		{
			get
			{
				// Check the convenient user context parent for initialized members.
				if (ParentBuffer != null)
				{
					return ParentBuffer;
				}

				Xrw.XrwCore root											= UnderlayingObjectForXaml as Xrw.XrwCore;

				// Return the needed parent.
				if (root != null)
				{
					return root.XamlParent;
				}
				else
				{
					return RecentlyCreatedWindow;
				}
			}
		}

		/** Catch changing of the selected item of the ListView. */
		protected virtual void HandleSelectedItemChanged (object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			for (Int32 i = 0; i < ValueChangedTargetsForBinding.Count; i++)
			{
				DependencyObject targetObject			= ValueChangedTargetsForBinding[i].TargetObject;
				DependencyProperty targetProperty		= ValueChangedTargetsForBinding[i].TargetProperty;
				String valueName						= ValueChangedTargetsForBinding[i].ValuePropertyName;

				if ((targetObject != null) && (targetProperty != null))
				{
					// A null selection (deselection) is not passed to targets, so bound targets
					// keep their last value.
					Object value 						= e.NewValue;
					if (value == null)
					{
						continue;
					}
					// When a value property name is given and found, the target gets that property
					// of the selected data object. Otherwise it gets the data object itself.
					if ((String.IsNullOrEmpty (valueName) == false) && value != null)
					{
						PropertyInfo pInfo				= value.GetType ().GetProperty (valueName);
						if (pInfo != null)
						{
							value						= pInfo.GetValue (value, null);
						}
					}
					targetObject.SetValue (targetProperty, value);
				}
			}
		}

		/// <summary>
		/// Tests whether the currently selected item changed.
		/// If the item changed, also all depending bindings will be updated
		/// </summary>
		void TestSelectedItemChangedForBinding ()
		{
			Xrw.XrwIGridViewElement selectedItem	= View.SelectedItem;
			if (selectedItem == null)
			{
				return;
			}

			if (selectedItem.Selected)
			{
			    OnSelectedItemChanged (null, selectedItem.Data);
			}
			else
			{
			    OnSelectedItemChanged (selectedItem.Data, null);
			}		
		}
		/// <summary>
		/// Preprocesses the specified XML node.
		/// </summary>
		/// <param name="parentInstanceName">Name of the parent instance.</param>
		/// <param name="instanceName">Name of the instance.</param>
		/// <param name="declarationCode">The declaration code.</param>
		/// <param name="definitionCode">The definition code.</param>
		/// <param name="initializationCode">The initialization code.</param>
		/// <param name="declarationCodeIndent">The declaration code indent.</param>
		/// <param name="definitionCodeIndent">The definition code indent.</param>
		/// <param name="listviewNode">The list view node.</param>
		/// <param name="namespaceDictionary">The namespace dictionary.</param>
		/// <param name="resourceDictionary">The resource dictionary.</param>
		public static void PreprocessorParseControl (string parentInstanceName, string instanceName, 
													 ref string declarationCode, ref string definitionCode, ref string initializationCode,
													 string declarationCodeIndent, string definitionCodeIndent, XmlNode listviewNode,
													 Dictionary<string, string> namespaceDictionary, Dictionary<string, string> resourceDictionary)
		{
			if (string.IsNullOrEmpty (parentInstanceName))
			{
				System.Console.WriteLine ("ERROR: " + typeof (ListView).Name + "::PreprocessorParseControl (): " +
							  			  "Argument 'parentInstanceName' is null. Skip processing!");
				return;
			}
			if (string.IsNullOrEmpty (instanceName))
			{
				System.Console.WriteLine ("ERROR: " + typeof (ListView).Name + "::PreprocessorParseControl (): " +
							  			  "Argument 'instanceName' is null. Skip processing!");
				return;
			}
			if (listviewNode == null)
			{
				System.Console.WriteLine ("ERROR: " + typeof (ListView).Name + "::PreprocessorParseControl (): " +
							  			  "Argument 'listviewNode' is null. Skip processing!");
				return;
			}

			string memberName;
			// The declaration and definition code use separate indents, and the emitted code only
			// constructs the control when the parent instance is not null.
			declarationCode				+= "\t\t" + declarationCodeIndent + "public " + "ListView" + " " + instanceName + ";\n";

			definitionCode				+= "\n" + definitionCodeIndent + "// Initialize ListView '" + instanceName + "'.\n";
			definitionCode				+= definitionCodeIndent + "if (" + parentInstanceName + " != null)\n";
			definitionCode				+= definitionCodeIndent + "{\n";
			definitionCode				+= definitionCodeIndent + "\t" + instanceName + " = new ListView (" + parentInstanceName + ");\n";
			definitionCode				+= definitionCodeIndent + "\tif (" + instanceName + " != null)\n";
			definitionCode				+= definitionCodeIndent + "\t{\n";
			// The child is only added when the parent implements IAddChild. Otherwise the control
			// is created but not attached.
			definitionCode				+= definitionCodeIndent + "\t\tif ((" + parentInstanceName + " as System.Windows.Markup.IAddChild) != null)\n";
			definitionCode				+= definitionCodeIndent + "\t\t{\n";
			definitionCode				+= definitionCodeIndent + "\t\t\t((System.Windows.Markup.IAddChild)" + parentInstanceName + ").AddChild (" + instanceName + ");\n";
			definitionCode				+= definitionCodeIndent + "\t\t}\n";
			definitionCode				+= definitionCodeIndent + "\t\t" + instanceName + ".Name = \"" + instanceName + "\";\n";

			memberName					= listviewNode.AttributeValue ("ItemsSource");
			if (string.IsNullOrEmpty (memberName) == false)
			{
				// ItemsSource
				definitionCode			+= "\n" + definitionCodeIndent + "\t\t// Initialize ItemsSource for ListView '" + instanceName + "'.\n";
				definitionCode			+= XamlPreprocessorHelper.ParseItemsSource (definitionCodeIndent + "\t\t", memberName, instanceName) + "\n";
			}
			else
			{
				Console.WriteLine ("WARNING: " + typeof (ListView).Name + "::PreprocessorParseControl (): " +
								   "ListView XML node without attribute 'ItemsSource'.");
			}

			String parentLayouting;
			parentLayouting				= null;
			// This dereferences ParentNode without a check, so the node must have a parent. Grid
			// and DockPanel children get nested one and two tab levels deeper respectively.
			if (listviewNode.ParentNode.Name == "Grid")
            {
				parentLayouting			= Grid.PreprocessChildConstraints (definitionCodeIndent + "\t\t", 
																			   parentInstanceName, instanceName, listviewNode);
				definitionCode			+= (string.IsNullOrEmpty (parentLayouting) == false ? parentLayouting + "\n" : "");
			}

			if (listviewNode.ParentNode.Name == "DockPanel")
			{
				parentLayouting			= DockPanel.PreprocessChildConstraints (definitionCodeIndent + "\t\t\t", 
																					   parentInstanceName, instanceName, listviewNode);
				definitionCode			+= (string.IsNullOrEmpty (parentLayouting) == false ? parentLayouting + "\n" : "");
			}

			definitionCode				+= definitionCodeIndent + "\t}\n";
			definitionCode				+= definitionCodeIndent + "}\n";

			// Initialize bindings.
			initializationCode			+= definitionCodeIndent + instanceName + ".TryLastSelectionRestore ();\n";

			// Process the child elements.
			Application.PreprocessorParseChildClassInstances (instanceName, ref declarationCode, ref definitionCode, ref initializationCode,
															  declarationCodeIndent + "\t", definitionCodeIndent, listviewNode, namespaceDictionary, resourceDictionary);
		}

		/**
		 * @brief
		 * Try to restore the selection which was ongoing before the ListView was initialized and/or its items were changed.
		 * 
		 * @return
		 * TRUE                 The selection was restored.
		 * FALSE                The selection could not be restored, so nothing is selected now or no item had to be selected in the first place (Either it did not contain any items or the selection setting was not specified)
		 */
		public bool TryLastSelectionRestore ()
		{
			bool restored												= false;
			if (View != null)
			{
				// The selection event is raised below even when nothing was restored, as long as
				// the list reports a selected entry.
				restored												= View.TryLastSelectionRestore (true);
			}
			Xrw.XrwIGridViewElement selectedItem	
													= View.SelectedItem;
			if (selectedItem == null)
			{
				return restored;
			}
			if (selectedItem.Selected)
			{
				OnSelectedItemChanged (null, selectedItem.Data);
			}
			else
			{
				OnSelectedItemChanged (selectedItem.Data, null);
			}
			return restored;
		}

		/// <summary>
		/// Invalidates the measure.
		/// </summary>
		public void InvalidateMeasure ()
		{
			// The viewport child may be a list or a tree, and each type exposes its own
			// OnSizePreferenceChanged.
			if (UnderlayingViewport.Child is Xrw.XrwList)
			{
				(UnderlayingViewport.Child as Xrw.XrwList).OnSizePreferenceChanged ();
			}
			else if (UnderlayingViewport.Child is Xrw.XrwTree)
			{
				(UnderlayingViewport.Child as Xrw.XrwTree).OnSizePreferenceChanged ();
			}
		}
		/// <summary>
		/// The list wants the size its viewport prefers (its header and rows).
		/// </summary>
		protected override Size MeasureOverride (Size availableSize)
		{
			return UnderlayingViewport.PreferredSize (availableSize);
		}

		/// <summary>
		/// Invalidates the visual.
		/// </summary>
		public void InvalidateVisual ()
		{
			InvalidateMeasure ();
			InvalidateArrange ();
			InvalidateRender ();
		}

		/// <summary>
		/// Handles the visual rendering process.
		/// </summary>
		/// <param name="drawingContext">The drawing context.</param>
		protected override void OnRender (DrawingContext drawingContext)
		{
			// Step 0:	Invoke redraw of "Header", as it is not actively managed by the "X server".
			if (UnderlayingViewport.Header != null)
			{
				UnderlayingViewport.Header.InvokeRedraw (UnderlayingViewport.Header.AsXrwICompositeChildWrapper);
			}
			// Step 1:	Invoke redraw of "Child", as it is not actively managed by the "X server".
			if (UnderlayingViewport.Child != null)
			{
				UnderlayingViewport.Child.InvokeRedraw (UnderlayingViewport.Child.AsXrwICompositeChildWrapper);
			}
			// Step 2:	Invoke redraw of "HScroll", as it is not actively managed by the "X server".
			if (UnderlayingViewport.ShowHScroll == true)
			{
				UnderlayingViewport.HScroll.InvokeRedraw (UnderlayingViewport.HScroll.AsXrwICompositeChildWrapper);
			}
			// Step 2:	Invoke redraw of "VScroll", as it is not actively managed by the "X server".
			if (UnderlayingViewport.ShowVScroll == true)
			{
				UnderlayingViewport.VScroll.InvokeRedraw (UnderlayingViewport.VScroll.AsXrwICompositeChildWrapper);
			}
			// Step 3:	Invoke redraw of the viewport itself.
			// Be sure, all children are already redrawn!
			UnderlayingViewport.InvokeRedraw (UnderlayingViewport.AsXrwICompositeChildWrapper);
		}

		/// <summary>
		/// Adds the child.
		/// </summary>
		/// <param name="element">The element.</param>
		protected override void InternalAddChild (FrameworkElement element)
		{
			// Both operands test the same member, so only a null underlying object is rejected.
			if ((element.UnderlayingObjectForXaml == null)
				|| (element.UnderlayingObjectForXaml == null))
			{
				throw new ArgumentException ("The 'element' must implement the 'Xrw.IXrwCompositeChild' interface!");
			}

			// ParentBuffer is set before reparenting, so Parent already returns this control while
			// AddChild and XrwReparent run.
			element.ParentBuffer								= this;
			UnderlayingViewport.AddChild (element);
			element.XrwReparent (this);
		}

		/// <summary>
		/// Handles the selected item changed event.
		/// </summary>
        /// <param name="oldValue">The old selected item (data object).</param>
        /// <param name="newValue">The new selected item (data object).</param>
		protected virtual void OnSelectedItemChanged (object oldValue, object newValue)
		{
			this.RaiseEvent (new RoutedPropertyChangedEventArgs<Object>(oldValue, newValue, SelectedItemChangedEvent));
			if (PropertyChanged != null)
				PropertyChanged (this, new PropertyChangedEventArgs ("SelectedItem"));
		}
	}
}
