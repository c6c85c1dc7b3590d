/*
 * Builds and runs a demo window on the Xrw toolkit. Main selects the classic theme and creates a
 * 353 by 312 window at 0,0, then hands control to Run. Run maps the window and fills a vertical
 * main box in order with a ribbon, a scrollable tree, a notebook with bottom tabs and a status
 * label. It then wires the handlers, sets the window manager names and icon, lays out the
 * children, realizes the shell and enters the message loop. The handlers report through
 * ApplicationFramework.WriteStatus, which reaches HandleWriteStatus and updates the status label
 * created in Run. The dialog handlers open a dialog as a transient shell and report the result of
 * its Run.
 */
using System;
using Xrw;
using Xrw.Utils;

namespace X11
{
	/// <summary>
	/// X11 native window class.
	/// </summary>
	public partial class X11Window : XrwApplicationShell
	{
		/// <summary>
		/// Entry point of the program.
		/// </summary>
		public static void Main ()
		{
			// The style is set before the window is built, because Run reads XrwTheme.Style to
			// decide whether to load the application menu icons. With CLASSIC set here, the METRO
			// test in Run is false, so every application menu entry gets its stock icon.
			XrwTheme.Style = XrwTheme.GeneralStyle.XRW_SET_CLASSIC;
			
			// Create and run the main window.
			var shellPosition = new TPoint(0, 0);
			// Run is an instance method that only returns once RunMessageLoop returns, so Main
			// stays inside this call for the life of the window.
			var shellSize = new TSize(353, 312);
			// Position and size are passed by ref, so the constructor may write back into these
			// locals.
			new X11Window(ref shellPosition, ref shellSize).Run ();
		}

		/// <summary>
		/// Run the programmdefined part of a C# X11 application.
		/// </summary>		
		public void Run ()
		{
			// Make the whole structure visible.
			X11lib.XClearWindow (_display, _window);
			// The shell is cleared and mapped (raised to the top of the stacking order) before any
			// child is created. The children only get geometry later through CalculateChildLayout
			// and Realize at the end of Run.
			X11lib.XMapRaised (_display, _window);
			
			// Create a vertical box as the main container so we can stack one other components
			// above or below each other.
			var mainBox = XrwBox.NewVBoxWidget (this);
			// The box border uses the box's own dark background shade, so it matches the theme
			// colours of the box itself.
			mainBox.BorderColor = mainBox.BackgroundColorDark;
			mainBox.VertSpacing = 0;
			mainBox.BorderWidth = XrwTheme.AppShellPrimaryChildBorderWidth;
			mainBox.FrameWidth = 0;

			// The ribbon is the first child of mainBox, so it sits at the top of the vertical
			// stack. The ribbon tabs added below are children of the ribbon, not of mainBox.
			var ribbon = XrwRibbon.NewRibbonGadget (this);
			mainBox.AddChild (ribbon);
			// CommandPanel can be null, and then none of the application menu entries are created.
			// The details panel below is checked on its own, so it can still be filled.
			var applicationMenuContainer = ribbon.ApplicationMenu.CommandPanel;

			if (applicationMenuContainer != null)
			{
				// Under the METRO style every application menu icon is null. The matching "has
				// icon" flag passed to NewSmeGadget is then false, so the entries are text
				// only.
				var new_16x16 = XrwTheme.Style == XrwTheme.GeneralStyle.XRW_SET_METRO ? null : XrwTheme.GetGraphic(_display, _screenNumber, X11Graphic.StockIcon.NEW_16X16);
				var open_16x16 = XrwTheme.Style == XrwTheme.GeneralStyle.XRW_SET_METRO ? null : XrwTheme.GetGraphic(_display, _screenNumber, X11Graphic.StockIcon.REMINDER_16X16);
				var save_16x16 = XrwTheme.Style == XrwTheme.GeneralStyle.XRW_SET_METRO ? null : XrwTheme.GetGraphic(_display, _screenNumber, X11Graphic.StockIcon.DISK_16X16);
				var save_as_16x16 = XrwTheme.Style == XrwTheme.GeneralStyle.XRW_SET_METRO ? null : XrwTheme.GetGraphic(_display, _screenNumber, X11Graphic.StockIcon.ARROW_LEFT_16X16);
				var options_16x16 = XrwTheme.Style == XrwTheme.GeneralStyle.XRW_SET_METRO ? null : XrwTheme.GetGraphic(_display, _screenNumber, X11Graphic.StockIcon.ANCHOR_16X16);
				var close_16x16 = XrwTheme.Style == XrwTheme.GeneralStyle.XRW_SET_METRO ? null : XrwTheme.GetGraphic(_display, _screenNumber, X11Graphic.StockIcon.CLOSE_LOCK_16X16);
				var exit_16x16 = XrwTheme.Style == XrwTheme.GeneralStyle.XRW_SET_METRO ? null : XrwTheme.GetGraphic(_display, _screenNumber, X11Graphic.StockIcon.SYSTEM_LOGOUT_16X16);

				// Each entry is created with the application menu as parent and then added to the
				// command panel. Creating a gadget and adding it are separate steps, and both are
				// needed for the entry to appear.
				var newItem   = XrwSme.NewSmeGadget (ribbon.ApplicationMenu, "New", new_16x16,  new_16x16  != null);
				applicationMenuContainer.AddChild (newItem);

				// test button release event handler in XrwSme.
				var openItem  = XrwSme.NewSmeGadget (ribbon.ApplicationMenu, "Open", open_16x16,  open_16x16 != null);
				applicationMenuContainer.AddChild (openItem);
				// Open and Save as both open the same file selection dialog through the release
				// wrapper. New, Save, Options and Close have no handler attached.
				openItem.ButtonRelease += HandleFileSelectionDialogButtonRelease;
				// Only the entries that get a raised one-pixel frame (Open, Save as, Close) stand
				// out visually from the flat entries around them.
				openItem.FrameType = TFrameType.FT_RAISED;
				openItem.FrameWidth = 1;

				var saveItem  = XrwSme.NewSmeGadget (ribbon.ApplicationMenu, "Save", save_16x16,  save_16x16 != null);
				applicationMenuContainer.AddChild (saveItem);

				var saveAsItem = XrwSme.NewSmeGadget (ribbon.ApplicationMenu, "Save as", save_as_16x16,  save_as_16x16 != null);
				applicationMenuContainer.AddChild (saveAsItem);
				saveAsItem.ButtonRelease += HandleFileSelectionDialogButtonRelease;
				saveAsItem.FrameType = TFrameType.FT_RAISED;
				saveAsItem.FrameWidth = 1;

				var optionsItem  = XrwSme.NewSmeGadget (ribbon.ApplicationMenu, "Options", options_16x16,  options_16x16 != null);
				applicationMenuContainer.AddChild (optionsItem);
				
				var closeItem = XrwSme.NewSmeGadget (ribbon.ApplicationMenu, "Close", close_16x16,  close_16x16 != null);
				applicationMenuContainer.AddChild (closeItem);
				closeItem.FrameType = TFrameType.FT_RAISED;
				closeItem.FrameWidth = 1;

				var exitItem = XrwSme.NewSmeGadget (ribbon.ApplicationMenu, "Exit", exit_16x16,  exit_16x16 != null);
				applicationMenuContainer.AddChild (exitItem);
				// Exit reuses the close path. HandleCloseButtonRelease builds a client message and
				// calls OnClose as if the window manager had asked the shell to close.
				exitItem.ButtonRelease += HandleCloseButtonRelease;
			}
			
			// The details panel of the application menu gets a heading label and two plain text
			// entries. They use the two-argument NewSmeGadget overload and have no icons or
			// handlers.
			var detailsContainer = ribbon.ApplicationMenu.DetailsPanel;

			if (detailsContainer != null)
			{
				var label1 = XrwLabel.NewLabelGadget (detailsContainer, "Recent documents");
				detailsContainer.AddChild (label1);
				var item1  = XrwSme.NewSmeGadget (detailsContainer, "File 1");
				detailsContainer.AddChild (item1);
				var item2  = XrwSme.NewSmeGadget (detailsContainer, "File 2");
				detailsContainer.AddChild (item2);
			}

			// Each ribbon tab is created with the ribbon as parent and is only added when creation
			// returned non-null. A null tab skips all of that tab's panels.
			var tab1 = XrwRibbonTab.NewRibbonTabGadget (ribbon, "Dialog test");

			if (tab1 != null) {

				ribbon.AddChild (tab1);

				// These six icons are loaded regardless of theme style. Unlike the application
				// menu icons, they are never null-checked before being passed with a true has-icon
				// flag.
				var messageBoxIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FONT_16X16);
				var fontDialogIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.ACCESSORIES_16X16);
				var fileDialogIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FOLDER_16X16);
				var messageBoxSplitIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.DOCUMENT_16X16);
				var fontDialogSplitIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.BASKETBALL_16X16);
				var fileDialogSplitIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FILE_16X16);
	
				// Large button test

				var panelLargeButtons = XrwRibbonPanel.NewRibbonPanelGadget (tab1, "Large buttons");

				if (panelLargeButtons != null) {

					tab1.AddChild (panelLargeButtons);

					// The lambda captures the local panelLargeButtons, so the status text always
					// names this panel's label, whatever source is passed in. The same pattern
					// repeats for each ribbon panel below.
					panelLargeButtons.ButtonRelease += (XrwRectObj source, XrwButtonEvent e) => {
						ApplicationFramework.WriteStatus ("XrwRibbonPanel '" + panelLargeButtons.Label + "' dialog launcher clicked.");
					};

					// Large buttons subscribe to Clicked with the one-argument handlers. The
					// medium buttons below subscribe to ButtonRelease through wrappers that call
					// the same Clicked handlers and also mark the event processed, so both sizes
					// open the same dialogs.
					var largeMessageBoxButton = XrwRibbonButton.NewRibbonButtonGadget (panelLargeButtons, "Message\nbox", messageBoxIcon, true, messageBoxSplitIcon, true);
					panelLargeButtons.AddChild (largeMessageBoxButton);
					largeMessageBoxButton.Clicked += HandleMessageBoxButtonClicked;

					var largeFontDialogButton = XrwRibbonButton.NewRibbonButtonGadget (panelLargeButtons, "Font\ndialog", fontDialogIcon, true, fontDialogSplitIcon, true);
					panelLargeButtons.AddChild (largeFontDialogButton);
					largeFontDialogButton.Clicked += HandleFontDialogButtonClicked;

					var largeFileDialogButton = XrwRibbonButton.NewRibbonButtonGadget (panelLargeButtons, "File\ndialog", fileDialogIcon, true, fileDialogSplitIcon, true);
					panelLargeButtons.AddChild (largeFileDialogButton);
					largeFileDialogButton.Clicked += HandleFileSelectionDialogButtonClicked;
				}

				// Medium button test

				var panel2 = XrwRibbonPanel.NewRibbonPanelGadget (tab1, "Medium buttons");
				
				if (panelLargeButtons != null) {
					
					// This panel is added after the large buttons panel, so it follows it inside
					// the "Dialog test" tab.
					tab1.AddChild (panel2);
					
					panel2.ButtonRelease += (XrwRectObj source, XrwButtonEvent e) => {
						ApplicationFramework.WriteStatus ("XrwRibbonPanel '" + panel2.Label + "' dialog launcher clicked.");
					};

					// Medium buttons pass null with false as the first icon pair and keep only the
					// second icon with true, unlike the large buttons, which pass both icons.
					var mediumMessageBoxButton = XrwRibbonButton.NewRibbonButtonGadget (panel2, "Message box", null, false, messageBoxSplitIcon, true);
					panel2.AddChild (mediumMessageBoxButton);
					mediumMessageBoxButton.ButtonRelease += HandleMessageBoxButtonRelease;
					
					var mediumFontDialogButton = XrwRibbonButton.NewRibbonButtonGadget (panel2, "Font dialog", null, false, fontDialogSplitIcon, true);
					panel2.AddChild (mediumFontDialogButton);
					mediumFontDialogButton.ButtonRelease += HandleFontDialogButtonRelease;
					
					var mediumFileDialogButton = XrwRibbonButton.NewRibbonButtonGadget (panel2, "File dialog", null, false,  fileDialogSplitIcon, true);
					panel2.AddChild (mediumFileDialogButton);
					mediumFileDialogButton.ButtonRelease += HandleFileSelectionDialogButtonRelease;
				}								
			}

			// The second tab holds two panels. "Radio" gets two radio node groups with four and
			// three entries, and "Toggle" gets a group of three toggle nodes and a group of two
			// exclusive toggle nodes.
			var tab2 = XrwRibbonTab.NewRibbonTabGadget (ribbon, "Radio & toggle test");

			if (tab2 != null) {

				ribbon.AddChild (tab2);

				// Radio test.

				var panelRadioTest = XrwRibbonPanel.NewRibbonPanelGadget (tab2, "Radio");

				if (panelRadioTest != null) {
					
					tab2.AddChild (panelRadioTest);

					panelRadioTest.ButtonRelease += (XrwRectObj source, XrwButtonEvent e) => {
						ApplicationFramework.WriteStatus ("XrwRibbonPanel '" + panelRadioTest.Label + "' dialog launcher clicked.");
					};

					var alignTextHorzLeftIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FORMAT_INDENT_LESS_16X16);
					var alignTextHorzCenterIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FORMAT_JUSTIFY_CENTER_16X16);
					var alignTextHorzJustifyIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FORMAT_JUSTIFY_FILL_16X16);
					var alignTextHorzRightIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FORMAT_INDENT_MORE_16X16);
											
					// A control group is created with the panel as parent and added to it before
					// its nodes are filled in. Its nodes are added through the Nodes collection,
					// not AddChild.
					var alignTextHorzGroup = XrwRibbonControlGroup.NewRibbonControlGroup (panelRadioTest);
					panelRadioTest.AddChild (alignTextHorzGroup);

					alignTextHorzGroup.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupRadioNode ("Align text horizontally to the left.", alignTextHorzLeftIcon, true));
					alignTextHorzGroup.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupRadioNode ("Align text horizontally to the center.", alignTextHorzCenterIcon, true));
					alignTextHorzGroup.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupRadioNode ("Align text horizontally to the justify.", alignTextHorzJustifyIcon, true));
					alignTextHorzGroup.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupRadioNode ("Align text horizontally to the right.", alignTextHorzRightIcon, true));
					
					// All four control groups share HandleRibbonControlGroupClicked, which names
					// the group's parent panel in the status line. That parent is the panel passed
					// at creation.
					alignTextHorzGroup.Clicked += HandleRibbonControlGroupClicked;
					
					var alignTextVertTopIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.TYPE_VERT_TOP_16X16);
					var alignTextVertMiddleIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.TYPE_VERT_CENTER_16X16);
					var alignTextVertBottomIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.TYPE_VERT_BOTTOM_16X16);
					
					var alignTextVertGroup = XrwRibbonControlGroup.NewRibbonControlGroup (panelRadioTest);
					panelRadioTest.AddChild (alignTextVertGroup);
					
					alignTextVertGroup.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupRadioNode ("Align text vertically to the top.", alignTextVertTopIcon, true));
					alignTextVertGroup.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupRadioNode ("Align text vertically to the middle.", alignTextVertMiddleIcon, true));
					alignTextVertGroup.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupRadioNode ("Align text vertically to the bottom.", alignTextVertBottomIcon, true));
					
					alignTextVertGroup.Clicked += HandleRibbonControlGroupClicked;
				}

				// Toggle test.

				var panelToggleTest = XrwRibbonPanel.NewRibbonPanelGadget (tab2, "Toggle");
				
				if (panelToggleTest != null) {
					
					tab2.AddChild (panelToggleTest);

					panelToggleTest.ButtonRelease += (XrwRectObj source, XrwButtonEvent e) => {
						ApplicationFramework.WriteStatus ("XrwRibbonPanel '" + panelToggleTest.Label + "' dialog launcher clicked.");
					};

					var alignTextBoldIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FORMAT_TEXT_BOLD_16X16);
					var alignTextItalicIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FORMAT_TEXT_ITALIC_16X16);
					var alignTextUnderlineIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FORMAT_TEXT_UNDERLINE_16X16);
					
					var alignTextGroup01 = XrwRibbonControlGroup.NewRibbonControlGroup (panelToggleTest);
					panelToggleTest.AddChild (alignTextGroup01);
					
					alignTextGroup01.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupToggleNode ("Draw text bold.", alignTextBoldIcon, true));
					alignTextGroup01.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupToggleNode ("Draw text italic.", alignTextItalicIcon, true));
					alignTextGroup01.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupToggleNode ("Draw text underline.", alignTextUnderlineIcon, true));
					
					alignTextGroup01.Clicked += HandleRibbonControlGroupClicked;
					
					var alignTextSubIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.TYPE_SUB_16X16);
					var alignTextSuperIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.TYPE_SUPER_16X16);
					
					var alignTextGroup02 = XrwRibbonControlGroup.NewRibbonControlGroup (panelToggleTest);
					panelToggleTest.AddChild (alignTextGroup02);
					
					// These two nodes use XrwRibbonControlGroupExclusiveToggleNode, while the
					// three nodes of the first toggle group use XrwRibbonControlGroupToggleNode.
					alignTextGroup02.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupExclusiveToggleNode ("Draw text sub positioned.", alignTextSubIcon, true));
					alignTextGroup02.Nodes.Add (new XrwRibbonControlGroup.XrwRibbonControlGroupExclusiveToggleNode ("Draw text super positioned.", alignTextSuperIcon, true));
					
					alignTextGroup02.Clicked += HandleRibbonControlGroupClicked;
				}
			}

			// The third tab shows split buttons in two sizes. Each split button's Menu is filled
			// with "About" and "Help" entries that have no handlers.
			var tab3 = XrwRibbonTab.NewRibbonTabGadget (ribbon, "Split test");
			
			if (tab3 != null) {
				
				ribbon.AddChild (tab3);

				// Large split test.

				var panelLargeSplitTest = XrwRibbonPanel.NewRibbonPanelGadget (tab3, "Large");
				
				if (panelLargeSplitTest != null) {
					
					tab3.AddChild (panelLargeSplitTest);
					
					panelLargeSplitTest.ButtonRelease += (XrwRectObj source, XrwButtonEvent e) => {
						ApplicationFramework.WriteStatus ("XrwRibbonPanel '" + panelLargeSplitTest.Label + "' dialog launcher clicked.");
					};

					var largeInfoIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FONT_16X16);
					var largeSplitInfoIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.DOCUMENT_16X16);
					
					// The large split button gets both icon pairs with true, like the large ribbon
					// buttons. The medium one below passes null and false for the first icon.
					var largeSplitButton = XrwRibbonSplitButton.NewRibbonSplitButton (panelLargeSplitTest, "Info", largeInfoIcon, true, largeSplitInfoIcon, true);
					panelLargeSplitTest.AddChild (largeSplitButton);

					var arrowIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.DOCUMENT_16X16);
					
					// The large split button's menu entries use the four-argument NewSmeGadget
					// overload with one icon. The medium split button's entries use the
					// six-argument overload with the same icon twice.
					var propertiesItem = XrwSme.NewSmeGadget (largeSplitButton.Menu, "About", arrowIcon, true);
					largeSplitButton.Menu.AddChild (propertiesItem);
					
					var renameItem = XrwSme.NewSmeGadget (largeSplitButton.Menu, "Help", arrowIcon, true);
					largeSplitButton.Menu.AddChild (renameItem);
				}

				// Medium split test.

				var panelMediumSplitTest = XrwRibbonPanel.NewRibbonPanelGadget (tab3, "Medium");
				
				if (panelMediumSplitTest != null) {
					
					tab3.AddChild (panelMediumSplitTest);
					
					panelMediumSplitTest.ButtonRelease += (XrwRectObj source, XrwButtonEvent e) => {
						ApplicationFramework.WriteStatus ("XrwRibbonPanel '" + panelMediumSplitTest.Label + "' dialog launcher clicked.");
					};

					var arrowIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.DOCUMENT_16X16);

					var mediumSplitButton = XrwRibbonSplitButton.NewRibbonSplitButton (panelMediumSplitTest, "Info", null, false, arrowIcon, true);
					panelMediumSplitTest.AddChild (mediumSplitButton);

					var menuItemIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.DOCUMENT_16X16);

					var propertiesItem = XrwSme.NewSmeGadget (mediumSplitButton.Menu, "About", menuItemIcon, true, menuItemIcon, true);
					mediumSplitButton.Menu.AddChild (propertiesItem);

					var renameItem = XrwSme.NewSmeGadget (mediumSplitButton.Menu, "Help", menuItemIcon, true, menuItemIcon, true);
					mediumSplitButton.Menu.AddChild (renameItem);
				}

			}

			// The viewport is mainBox's second child and expands in both directions, so it takes
			// the space left between the ribbon and the notebook and status label below it.
			var viewport = XrwViewport.NewViewportGadget (mainBox);
			viewport.ExpandToAvailableHeight = true;
			viewport.ExpandToAvailableWidth = true;
			mainBox.AddChild (viewport);
			
			// The tree is created with the viewport as parent and also expands in both directions.
			// Its frame is flat with zero width, so only the viewport shows around it.
			var tree = XrwTree.NewTreeWidget (viewport);
			tree.FrameType = TFrameType.FT_FLAT;
			tree.FrameWidth = 0;
			tree.ExpandToAvailableHeight = true;
			tree.ExpandToAvailableWidth = true;
			viewport.AddChild (tree);
			// Forwarding the tree's SizePreferenceChanged to the viewport's default handler lets
			// the viewport react when the tree's preferred size changes, for example as nodes
			// expand.
			tree.SizePreferenceChanged += viewport.HandleSizePreferenceChangedDefault;
			
			var image16x16 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.BOMB_16X16);
			var leafImage16x16 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.LIGHTBULB_16X16);
			
			// Next links siblings and Child links the first child. The resulting tree has the top
			// level Node 1, Node 2 and Node 3. Node 1 has children 1a and 1b, and 1a nests 1aa and
			// then 1aaa. 1b nests 1bb and then 1bbb, and Node 2 nests 2a, 2aa and 2aaa. Node 3 has
			// no children. Every node passes the same two stock icons, each with true.
			var root = new XrwTree.TreeNode ("Node 1", image16x16, true, leafImage16x16, true);
			// Assigning Root first and attaching the other nodes afterwards works because the
			// links are set on shared node objects.
			tree.Root = root;
			
			var node_1_1 = new XrwTree.TreeNode ("Node 2", image16x16, true, leafImage16x16, true);
			root.Next = node_1_1;
			
			var node_1_2 = new XrwTree.TreeNode ("Node 3", image16x16, true, leafImage16x16, true);
			node_1_1.Next = node_1_2;
			
			var node_2_1 = new XrwTree.TreeNode ("Node 1a", image16x16, true, leafImage16x16, true);
			root.Child = node_2_1;
			
			var node_2_1_1 = new XrwTree.TreeNode ("Node 1aa", image16x16, true, leafImage16x16, true);
			node_2_1.Child = node_2_1_1;
			
			var node_2_1_2 = new XrwTree.TreeNode ("Node 1aaa", image16x16, true, leafImage16x16, true);
			node_2_1_1.Child = node_2_1_2;
			
			var node_2_2 = new XrwTree.TreeNode ("Node 1b", image16x16, true, leafImage16x16, true);
			node_2_1.Next = node_2_2;
			
			var node_2_2_1 = new XrwTree.TreeNode ("Node 1bb", image16x16, true, leafImage16x16, true);
			node_2_2.Child = node_2_2_1;
			
			var node_2_2_2 = new XrwTree.TreeNode ("Node 1bbb", image16x16, true, leafImage16x16, true);
			node_2_2_1.Child = node_2_2_2;
			
			var node_1_1_1 = new XrwTree.TreeNode ("Node 2a", image16x16, true, leafImage16x16, true);
			node_1_1.Child = node_1_1_1;
			
			var node_1_1_1_1 = new XrwTree.TreeNode ("Node 2aa", image16x16, true, leafImage16x16, true);
			node_1_1_1.Child = node_1_1_1_1;
			
			var node_1_1_1_2 = new XrwTree.TreeNode ("Node 2aaa", image16x16, true, leafImage16x16, true);
			node_1_1_1_1.Child = node_1_1_1_2;

			// The notebook becomes a page per AddChild. The pages are added in the order Menu,
			// Toggle, Radio, Spin, Edit, and each page's tab label is set right after its
			// AddChild.
			var notebook = XrwNotebook.NewBottomTabbedNotebook (mainBox);
			notebook.FrameType = TFrameType.FT_CHISELED;
			notebook.FrameWidth = XrwTheme.InteractiveFrameWidth;
			mainBox.AddChild (notebook);

			// Create tabs on demand.

			// Tab menu page.

			var tab_1_Box1 = XrwBox.NewHBoxGadget (notebook);
			tab_1_Box1.BorderWidth = 0;
			tab_1_Box1.FrameType = XrwTheme.StaticFrameType;
			tab_1_Box1.ChildAlign = 0f;
			tab_1_Box1.ExpandToAvailableHeight = true;
			notebook.AddChild (tab_1_Box1);

			// The tab widget is fetched by the index of the page just added. After the first
			// AddChild CountPages is 1, so index 0 is read. Doing this before AddChild would read
			// the previous page's tab, or index -1 for the first page. A tab that is not an
			// XrwRadio yields null, and its label is left as it is.
			var tabWidget01 = notebook.TabWidget (notebook.CountPages - 1) as XrwRadio;
			
			if (tabWidget01 != null) {
				tabWidget01.Label = " Menu ";
			}

			// Menu test

			var popupMenuButtonIcon1 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FILE_16X16);
			var popupMenuButtonIcon2 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.BOMB_16X16);
			
			// The menu button and the command button below share the "Menu" page. Both use the
			// static frame settings and stretch to the page height.
			var menuButton = XrwMenuButton.NewMenuButtonWidget (tab_1_Box1, "Popup menu test", popupMenuButtonIcon1, true, popupMenuButtonIcon2, true);
			menuButton.FrameType = XrwTheme.StaticFrameType;
			menuButton.FrameWidth = XrwTheme.StaticFrameWidth;
			menuButton.ExpandToAvailableHeight = true;
			tab_1_Box1.AddChild (menuButton);
			
			var popupMenuEntryIcon1 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.DOCUMENT_16X16);
			var popupMenuEntryIcon2 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.MAPS_16X16);
			var popupMenuEntryIcon3 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.APPROVE_16X16);
			
			var menuEntry1 = XrwSme.NewSmeGadget (menuButton.Menu, "Menu test entry 1", popupMenuEntryIcon1, true, popupMenuEntryIcon1, true);
			menuButton.Menu.AddChild (menuEntry1);

			// Each of the three popup menu entries has its own handler, which writes a distinct
			// status text and marks the event processed.
			menuEntry1.ButtonRelease += HandleMenuEntry1ButtonRelease;
			
			var menuEntry2 = XrwSme.NewSmeGadget (menuButton.Menu, "Menu test entry 2", popupMenuEntryIcon2, true, popupMenuEntryIcon2, true);
			menuButton.Menu.AddChild (menuEntry2);

			menuEntry2.ButtonRelease += HandleMenuEntry2ButtonRelease;
			
			var menuEntry3 = XrwSme.NewSmeGadget (menuButton.Menu, "Menu test entry 3", popupMenuEntryIcon3, true, popupMenuEntryIcon3, true);
			menuButton.Menu.AddChild (menuEntry3);

			menuEntry3.ButtonRelease += HandleMenuEntry3ButtonRelease;
			
			var closeMenuIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.ADDRESS_16X16);
			// The command button's icon pair is passed with true, while the menu button above
			// passes two icon pairs.
			var closeButton = XrwCommand.NewCommandWidget (tab_1_Box1, "Close menu", closeMenuIcon, true);
			closeButton.FrameType = XrwTheme.StaticFrameType;
			closeButton.FrameWidth = XrwTheme.StaticFrameWidth;
			closeButton.ExpandToAvailableHeight = true;
			tab_1_Box1.AddChild (closeButton);
			
			// This subscribes to ButtonPress, not ButtonRelease like the other button handlers in
			// Run, so the handler runs when the mouse button goes down.
			closeButton.ButtonPress += HandleCloseMenuButtonPress;

			// Tab toggle page.
			
			var tab_1_Box2 = XrwBox.NewHBoxGadget (notebook);
			tab_1_Box2.BorderWidth = 0;
			tab_1_Box2.ChildAlign = 0f;
			tab_1_Box2.VertSpacing = 0;
			notebook.AddChild (tab_1_Box2);
			
			var tabWidget02 = notebook.TabWidget (notebook.CountPages - 1) as XrwRadio;
			
			if (tabWidget02 != null) {
				tabWidget02.Label = " Toggle ";
			}
			
			// Toggle test
			
			var toggleButtonIcon1 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.APPROVE_NO_16X16);
			var toggleButtonIcon2 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.APPROVE_YES_16X16);
			
			// The three toggle widgets share one icon pair and keep their natural width instead of
			// stretching across the page.
			var toggleButton01 = XrwToggle.NewToggleWidget (tab_1_Box2, "Toggle test 1", toggleButtonIcon1, true, toggleButtonIcon2, true);
			toggleButton01.ExpandToAvailableWidth = false;
			toggleButton01.FrameWidth = XrwTheme.InteractiveFrameWidth;
			tab_1_Box2.AddChild (toggleButton01);
			
			var toggleButton02 = XrwToggle.NewToggleWidget (tab_1_Box2, "Toggle test 2", toggleButtonIcon1, true, toggleButtonIcon2, true);
			toggleButton02.ExpandToAvailableWidth = false;
			toggleButton02.FrameWidth = XrwTheme.InteractiveFrameWidth;
			tab_1_Box2.AddChild (toggleButton02);
			
			var toggleButton03 = XrwToggle.NewToggleWidget (tab_1_Box2, "Toggle test 3", toggleButtonIcon1, true, toggleButtonIcon2, true);
			toggleButton03.ExpandToAvailableWidth = false;
			toggleButton03.FrameWidth = XrwTheme.InteractiveFrameWidth;
			tab_1_Box2.AddChild (toggleButton03);
			
			// Tab radio page.

			var tab_1_Box3 = XrwRadioBox.NewHRadioBoxGadget (notebook);
			tab_1_Box3.BorderWidth = 0;
			tab_1_Box3.ChildAlign = 0f;
			tab_1_Box3.VertSpacing = 0;
			notebook.AddChild (tab_1_Box3);
			
			var tabWidget03 = notebook.TabWidget (notebook.CountPages - 1) as XrwRadio;
			
			if (tabWidget03 != null) {
				tabWidget03.Label = " Radio ";
			}

			// Radio test

			var radioButtonIcon1 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FAST_BACKWARD_16X16);
			var radioButtonIcon2 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FAST_FORWARD_16X16);
			
			var radio01 = XrwRadio.NewRadioWidget (tab_1_Box3, "Radio test 1", radioButtonIcon1, true, radioButtonIcon2, true);
			radio01.ExpandToAvailableWidth = false;
			// Radios set FrameTypeExt rather than FrameType, together with the interactive frame
			// width.
			radio01.FrameTypeExt = XrwTheme.InteractiveFrameType;
			radio01.FrameWidth = XrwTheme.InteractiveFrameWidth;
			tab_1_Box3.AddChild (radio01);
			
			var radio02 = XrwRadio.NewRadioWidget (tab_1_Box3, "Radio test 2", radioButtonIcon1, true, radioButtonIcon2, true);
			radio02.ExpandToAvailableWidth = false;
			radio02.FrameTypeExt = XrwTheme.InteractiveFrameType;
			radio02.FrameWidth = XrwTheme.InteractiveFrameWidth;
			tab_1_Box3.AddChild (radio02);
			
			var radio03 = XrwRadio.NewRadioWidget (tab_1_Box3, "Radio test 3", radioButtonIcon1, true, radioButtonIcon2, true);
			radio03.ExpandToAvailableWidth = false;
			radio03.FrameTypeExt = XrwTheme.InteractiveFrameType;
			radio03.FrameWidth = XrwTheme.InteractiveFrameWidth;
			tab_1_Box3.AddChild (radio03);

			// Tab spin button page.
			
			var tab_1_Box4 = XrwRadioBox.NewHRadioBoxGadget (notebook);
			tab_1_Box4.BorderWidth = 0;
			tab_1_Box4.ChildAlign = 0f;
			tab_1_Box4.VertSpacing = 0;
			notebook.AddChild (tab_1_Box4);
			
			var tabWidget04 = notebook.TabWidget (notebook.CountPages - 1) as XrwRadio;
			
			if (tabWidget04 != null) {
				tabWidget04.Label = " Spin ";
			}
			
			// Spin button test

			var textSpinButton1 = XrwTextSpinButton.NewHTextSpinButton (tab_1_Box4, "Spin text 1\nText 2\nText 3\nText 4\nSpin text 5");
			textSpinButton1.ExpandToAvailableWidth = false;
			textSpinButton1.HorzTextAlign = 0.5f;
			textSpinButton1.ExpandToMaxSiblingHeight = true;
			tab_1_Box4.AddChild (textSpinButton1);
			
			var comboBoxItemIcon1 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.MAP_16X16);
			var comboBoxItemIcon2 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.RESIZE_16X16);
			var comboBoxItemIcon3 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.BOMB_16X16);
			var comboBoxItemIcon4 = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.FILE_16X16);
			
			// The combo box stretches to the page height. Its dropdown receives twelve entries,
			// three for each of the letters A to D, each letter sharing one icon.
			var comboBox01 = XrwComboBox.NewComboBoxWidget (tab_1_Box4);
			comboBox01.ExpandToAvailableHeight = true;
			tab_1_Box4.AddChild (comboBox01);
			
			comboBox01.Dropdown.AddChild (XrwSme.NewSmeGadget (comboBox01.Dropdown, "A", comboBoxItemIcon1, true, comboBoxItemIcon1, true));
			comboBox01.Dropdown.AddChild (XrwSme.NewSmeGadget (comboBox01.Dropdown, "AA", comboBoxItemIcon1, true, comboBoxItemIcon1, true));
			comboBox01.Dropdown.AddChild (XrwSme.NewSmeGadget (comboBox01.Dropdown, "AAA", comboBoxItemIcon1, true, comboBoxItemIcon1, true));
			comboBox01.Dropdown.AddChild (XrwSme.NewSmeGadget (comboBox01.Dropdown, "B", comboBoxItemIcon2, true, comboBoxItemIcon2, true));
			comboBox01.Dropdown.AddChild (XrwSme.NewSmeGadget (comboBox01.Dropdown, "BB", comboBoxItemIcon2, true, comboBoxItemIcon2, true));
			comboBox01.Dropdown.AddChild (XrwSme.NewSmeGadget (comboBox01.Dropdown, "BBB", comboBoxItemIcon2, true, comboBoxItemIcon2, true));
			comboBox01.Dropdown.AddChild (XrwSme.NewSmeGadget (comboBox01.Dropdown, "C", comboBoxItemIcon3, true, comboBoxItemIcon3, true));
			comboBox01.Dropdown.AddChild (XrwSme.NewSmeGadget (comboBox01.Dropdown, "CC", comboBoxItemIcon3, true, comboBoxItemIcon3, true));
			comboBox01.Dropdown.AddChild (XrwSme.NewSmeGadget (comboBox01.Dropdown, "CCC", comboBoxItemIcon3, true, comboBoxItemIcon3, true));
			comboBox01.Dropdown.AddChild (XrwSme.NewSmeGadget (comboBox01.Dropdown, "D", comboBoxItemIcon4, true, comboBoxItemIcon4, true));
			comboBox01.Dropdown.AddChild (XrwSme.NewSmeGadget (comboBox01.Dropdown, "DD", comboBoxItemIcon4, true, comboBoxItemIcon4, true));
			comboBox01.Dropdown.AddChild (XrwSme.NewSmeGadget (comboBox01.Dropdown, "DDD", comboBoxItemIcon4, true, comboBoxItemIcon4, true));
			
			// Selection is set only after all twelve entries are in the dropdown.
			comboBox01.Selection = 0;

			// Tab edit page.
			
			var tab_1_Box5 = XrwRadioBox.NewHRadioBoxGadget (notebook);
			tab_1_Box5.BorderWidth = 0;
			tab_1_Box5.ChildAlign = 0f;
			tab_1_Box5.VertSpacing = 0;
			notebook.AddChild (tab_1_Box5);
			
			var tabWidget05 = notebook.TabWidget (notebook.CountPages - 1) as XrwRadio;
			
			if (tabWidget05 != null) {
				tabWidget05.Label = " Edit ";
			}

			// Edit test
			
			var textWidget1 = XrwText.NewTextWidget (tab_1_Box5);
			textWidget1.ExpandToAvailableWidth = true;
			textWidget1.FrameType = TFrameType.FT_SUNKEN;
			textWidget1.FrameWidth = 1;
			textWidget1.Text = "Hello all together!";
			tab_1_Box5.AddChild (textWidget1);

			var labelIcon = XrwTheme.GetGraphic (_display, _screenNumber, X11Graphic.StockIcon.DOCUMENT_16X16);
			
			// _labelStatus is the shared field that HandleWriteStatus writes to. It is the last
			// child of mainBox, so it sits at the bottom under the notebook.
			_labelStatus = XrwLabel.NewLabelWidget (mainBox, "Hello App!\nWith multi lines and icons.", labelIcon, true, labelIcon, true);
			_labelStatus.FrameType = TFrameType.FT_SUNKEN;
			_labelStatus.FrameWidth = 1;
			_labelStatus.HorzTextAlign = 0f;
			_labelStatus.BorderWidth = 0;
			_labelStatus.VertTextAlign = 0.5f;
			_labelStatus.ExpandToAvailableWidth = true;
			// The font is given as an X logical font description name, with asterisks as wildcards
			// for the fields left open.
			_labelStatus.SetFont ("-misc-fixed-medium-r-semicondensed--13-*-*-*-*-*-iso10646-1");
			mainBox.AddChild (_labelStatus);

			// Now add mainBox to the shell.
			AddChild (mainBox);


			// Now set all event handlers.

			// Main window.

			// Handle main window close events.
			WmShellClose += HandleShellClose;
			
			// Subscribing after _labelStatus is assigned matters, because HandleWriteStatus
			// dereferences _labelStatus on every status message.
			ApplicationFramework.WriteStatusText += HandleWriteStatus;
			

			// Set the still missing XA_WM_NAME and XA_WM_ICON_NAME.

			X11lib.XSetWMName (_display, _window, "Hello X11 from C#!");
			// After the icon name the remaining setup runs in a fixed order. The shell icon is
			// set, then the child layout is computed from the shell's assigned position and size,
			// then the shell is realized, and only then does the message loop start, so every
			// handler above fires only from inside that loop.
			X11lib.XSetWMIconName (_display, _window, "X11 from C#");


			// Set the used icon ressource file.
			ApplicationFramework.SetWmShellIcon (this, APPICON_FILEPATH);
			
			// Start initial geometry settings.
			CalculateChildLayout (AssignedPosition, AssignedSize);
			
			// Realize base class.
			Realize ();
			
			// Now the message loop.
			RunMessageLoop ();
		}

		/// <summary>
		/// Handles the menu entry1 button release.
		/// </summary>
		/// <param name='source'>
		/// Source.
		/// </param>
		/// <param name='e'>
		/// XrwButtonEvent.
		/// </param>
		private void HandleMenuEntry1ButtonRelease(XrwRectObj source, XrwButtonEvent e)
		{
			// The status text goes through ApplicationFramework.WriteStatus, so it reaches
			// _labelStatus through HandleWriteStatus rather than being written here.
			ApplicationFramework.WriteStatus ("MenuEntryButton_1");
			// Marking the event processed is the last step. The two handlers below follow the same
			// pattern with their own texts.
			e.Result = (int) TResult.XRW_EVENT_PROCESSED;
		}

		/// <summary>
		/// Handles the menu entry2 button release.
		/// </summary>
		/// <param name='source'>
		/// Source.
		/// </param>
		/// <param name='e'>
		/// XrwButtonEvent.
		/// </param>
		private void HandleMenuEntry2ButtonRelease(XrwRectObj source, XrwButtonEvent e)
		{
			ApplicationFramework.WriteStatus ("MenuEntryButton_2");
			e.Result = (int) TResult.XRW_EVENT_PROCESSED;
		}

		/// <summary>
		/// Handles the menu entry3 button release.
		/// </summary>
		/// <param name='source'>
		/// Source.
		/// </param>
		/// <param name='e'>
		/// XrwButtonEvent.
		/// </param>
		private void HandleMenuEntry3ButtonRelease(XrwRectObj source, XrwButtonEvent e)
		{
			ApplicationFramework.WriteStatus ("MenuEntryButton_3");
			e.Result = (int) TResult.XRW_EVENT_PROCESSED;
		}

		/// <summary>
		/// Handles the write status event.
		/// </summary>
		/// <param name='message'>
		/// Message.
		/// </param>
		private void HandleWriteStatus (string message)
		{
			// The label text is replaced outright, so only the latest status message is shown.
			_labelStatus.Label = message;
			// The redraw is requested explicitly after the label changes.
			_labelStatus.InvokeRedraw ();
		}

		/// <summary>
		/// Handles the close menu button press.
		/// </summary>
		/// <param name='source'>
		/// Source.
		/// </param>
		/// <param name='e'>
		/// XrwButtonEvent.
		/// </param>
		private void HandleCloseMenuButtonPress (XrwRectObj source, XrwButtonEvent e)
		{
			// Focus is moved to the main shell window with RevertToParent. Time 0 is the Xlib
			// CurrentTime value. This handler is attached to the "Close menu" button's
			// ButtonPress.
			X11lib.XSetInputFocus (_display, _window, X11lib.TRevertTo.RevertToParent, 0);
			e.Result = (int) TResult.XRW_EVENT_PROCESSED;
		}

		/// <summary>
		/// Handles the message box button release.
		/// </summary>
		/// <param name='source'>
		/// Source.
		/// </param>
		/// <param name='e'>
		/// XrwButtonEvent.
		/// </param>
		private void HandleMessageBoxButtonRelease (XrwRectObj source, XrwButtonEvent e)
		{
			// The release wrapper delegates to the Clicked handler, so the ribbon buttons using
			// Clicked and those using ButtonRelease share one dialog path. Only the wrapper sets
			// e.Result.
			HandleMessageBoxButtonClicked (source);
			e.Result = (int) TResult.XRW_EVENT_PROCESSED;
		}

		/// <summary>
		/// Handles the message box button clicked.
		/// </summary>
		/// <param name='source'>
		/// Source.
		/// </param>
		private void HandleMessageBoxButtonClicked (XrwRectObj source)
		{
			// Show message box.
			var position = new System.Drawing.Point (0, 0);
			// Both values are passed by ref to the dialog's constructor, which may write back into
			// them.
			var size = new System.Drawing.Size (-1, -1);
			var mb = new XrwMessageBox (this, ref position, ref size, "Hallo an alle X11\nund Mono Develop\nFans da draußen!",
			                            "Mono Develop - Message box", System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Information);
			// The dialog gets the same window manager icon file as the main shell.
			ApplicationFramework.SetWmShellIcon(mb, APPICON_FILEPATH);

			// The dialog is registered as a transient shell of this window before its Run is
			// called.
			AddTransientShell (mb);
			// Only OK counts as success below; every other result is reported as
			// Cancel.
			var result = mb.Run ();
			
			// Do with result ...
			if (result == System.Windows.MessageBoxResult.OK) {
				// The console line depends on VERBOSE_OUTPUT_TO_CONSOLE, but the status line below
				// is written either way.
				if (XrwApplicationSettings.VERBOSE_OUTPUT_TO_CONSOLE)
					Console.WriteLine ("VERBOSE: X11Window::HandleMessageBoxButtonRelease () Message box closed with: OK");
				ApplicationFramework.WriteStatus ("Message box closed with: OK");
			} else {
				if (XrwApplicationSettings.VERBOSE_OUTPUT_TO_CONSOLE)
					Console.WriteLine ("VERBOSE: X11Window::HandleMessageBoxButtonRelease () Message box closed with: Cancel");
				ApplicationFramework.WriteStatus ("Message box closed with: Cancel");
			}
		}

		/// <summary>
		/// Handles the close button release.
		/// </summary>
		/// <param name='source'>
		/// Source.
		/// </param>
		/// <param name='e'>
		/// XrwButtonEvent.
		/// </param>
		private void HandleCloseButtonRelease (XrwRectObj source, XrwButtonEvent e)
		{
			// When the source is an XrwCommand that is not focused, the release is ignored and
			// e.Result is left unchanged. Any other source, including one that is not an
			// XrwCommand, goes on to close.
			if (source is XrwCommand && !(source as XrwCommand).Focused)
				return;
			
			// A default-constructed client message is wrapped and passed to OnClose, so the close
			// runs through the same OnClose path used for a shell close message.
			var messageData = new XClientMessageEvent ();
			OnClose (new XrwClientMessageEvent (ref messageData));
			e.Result = (int) TResult.XRW_EVENT_PROCESSED;
		}

		/// <summary>
		/// Handles the shell close.
		/// </summary>
		/// <param name='source'>
		/// Source.
		/// </param>
		/// <param name='e'>
		/// XrwClientMessageEvent
		/// </param>
		private void HandleShellClose (XrwRectObj source, XrwClientMessageEvent e)
		{
			// The close is reported as not processed, so whatever acts on the WmShellClose result
			// decides what happens to the shell.
			e.Result = (int) TResult.XRW_EVENT_NOT_PROCESSED;
		}

		/// <summary>
		/// Handles the font dialog test button release.
		/// </summary>
		/// <param name='source'>
		/// Source.
		/// </param>
		/// <param name='e'>
		/// XrwButtonEvent.
		/// </param>
		private void HandleFontDialogButtonRelease (XrwRectObj source, XrwButtonEvent e)
		{
			// This wrapper calls the Clicked handler and then marks the event processed.
			HandleFontDialogButtonClicked (source);
			e.Result = (int) TResult.XRW_EVENT_PROCESSED;
		}

		/// <summary>
		/// Handles the font dialog test button clicked.
		/// </summary>
		/// <param name='source'>
		/// Source.
		/// </param>
		private void HandleFontDialogButtonClicked (XrwRectObj source)
		{
			// Show font and pixel size selection.
			var position = new System.Drawing.Point (0, 0);
			var size = new System.Drawing.Size (-1, -1);
			// The font dialog is built like the message box, with a zero position, a size of -1 by
			// -1 passed by ref, and a title.
			var fsd = new XrwBitmapAndVectorFontSelectionDialog(this, ref position, ref size, "Mono Develop - Font selection");
			ApplicationFramework.SetWmShellIcon(fsd, APPICON_FILEPATH);
			
			AddTransientShell (fsd);
			// This result is compared with XrwDialogShell.Result.XRW_RESULT_OK, while the message
			// box and file dialog results are compared with System.Windows.MessageBoxResult.OK.
			// Any other value is reported as Cancel.
			var result = fsd.Run ();
			
			// Do with result ...
			if (result == XrwDialogShell.Result.XRW_RESULT_OK) {
				if (XrwApplicationSettings.VERBOSE_OUTPUT_TO_CONSOLE)
					Console.WriteLine ("VERBOSE: X11Window::HandleFontDialogButtonRelease () Font dialog closed with: OK");
				ApplicationFramework.WriteStatus ("Font selection dialog closed with: OK");
			} else {
				if (XrwApplicationSettings.VERBOSE_OUTPUT_TO_CONSOLE)
					Console.WriteLine ("VERBOSE: X11Window::HandleFontDialogButtonRelease () Font dialog closed with: Cancel");
				ApplicationFramework.WriteStatus ("Font selection dialog closed with: Cancel");
			}
		}
		
		/// <summary>
		/// Handles the file selection dialog test button release.
		/// </summary>
		/// <param name='source'>
		/// Source.
		/// </param>
		/// <param name='e'>
		/// XrwButtonEvent.
		/// </param>
		private void HandleFileSelectionDialogButtonRelease (XrwRectObj source, XrwButtonEvent e)
		{
			// This wrapper serves the Open and Save as menu entries and the medium file dialog
			// button.
			HandleFileSelectionDialogButtonClicked (source);
			e.Result = (int) TResult.XRW_EVENT_PROCESSED;
		}
		
		/// <summary>
		/// Handles the file selection dialog test button clicked.
		/// </summary>
		/// <param name='source'>
		/// Source.
		/// </param>
		private void HandleFileSelectionDialogButtonClicked (XrwRectObj source)
		{
			var position = new System.Drawing.Point (0, 0);
			var size = new System.Drawing.Size (-1, -1);
			// The dialog starts in the process's current working directory at the time of the
			// click.
			var fsd = new XrwFileSelectionDialog (this, ref position, ref size, "Mono Develop - File selection", Environment.CurrentDirectory);
			// The minimum size is fixed to the size the dialog was assigned at construction, and
			// this happens before the icon is set and the dialog is registered.
			fsd.SetMinimumSize (fsd.AssignedSize);
			ApplicationFramework.SetWmShellIcon(fsd, APPICON_FILEPATH);
			
			AddTransientShell (fsd);
			// Only OK counts as success below; any other result is reported as Cancel.
			var result = fsd.Run ();
			
			// Do with result ...
			if (result == System.Windows.MessageBoxResult.OK) {
				if (XrwApplicationSettings.VERBOSE_OUTPUT_TO_CONSOLE)
					Console.WriteLine ("VERBOSE: X11Window::HandleFileSelectionDialogButtonRelease () File dialog closed with: OK, File selected is: " +
					                   fsd.SelectedFile);
				ApplicationFramework.WriteStatus ("File selection dialog closed with: OK");
			} else {
				if (XrwApplicationSettings.VERBOSE_OUTPUT_TO_CONSOLE)
					Console.WriteLine ("VERBOSE: X11Window::HandleFileSelectionDialogButtonRelease () File dialog closed with: Cancel");
				ApplicationFramework.WriteStatus ("File selection dialog closed with: Cancel");
			}
		}
		
		/// <summary>
		/// Called by all four ribbon control groups. If the source is not an XrwRibbonControlGroup,
		/// or its parent is not an XrwRibbonPanel, nothing is written. Otherwise the status line
		/// names the panel's label, for example "Radio" or "Toggle".
		/// </summary>
		private void HandleRibbonControlGroupClicked (XrwRectObj source)
		{
			var ctrlGroup = source as XrwRibbonControlGroup;

			if (ctrlGroup != null) {
				// The variable named tab holds the group's parent panel, which is the panel passed
				// to NewRibbonControlGroup in Run.
				var tab = ctrlGroup.Parent as XrwRibbonPanel;

				if (tab != null) {
					ApplicationFramework.WriteStatus ("XrwRibbonControlGroup inside '" + tab.Label + "' clicked.");
				}
			} 
		}

	}
}
