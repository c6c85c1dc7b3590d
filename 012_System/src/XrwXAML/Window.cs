/*
 * Wraps a native Xrw shell so XAML-style code can drive an X11 top-level window. While the
 * framework has no application shell, the window is backed by an application shell; otherwise it
 * is backed by a window shell. Position properties query and move the native window through
 * X11lib, and Content is held in a dependency property, with Xrw widgets handed on to the shell. X
 * events go to the base handlers, and configure and expose events also trigger a Cairo repaint.
 * Construction registers the window with Application.Current and Dispose unregisters it; a static
 * preprocessor method turns a XAML window node into generated C# code strings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

using Xrw;
using Xrw.Utils;

using System.Windows.Media;

using X11;

namespace XrwXAML
{
    /// <summary>
    /// Every native operation goes through the shell created in the constructor, so no member here
    /// works before SetUnderlayingObject has run.
    /// </summary>
    public class Window : WindowBase, IDisposable
    {
        /// <summary>
        /// One static type key per class, created once by the static constructor; RibbonWindow
        /// declares its own field so that each class reports its own type through ThemeStyleKey.
        /// </summary>
        private static System.Windows.DependencyObjectType _dType;
        /// <summary>
        /// Set by Dispose(bool) so that the window is unregistered from the application only once,
        /// however often Dispose is called.
        /// </summary>
        protected bool _disposed; 

        /// <summary>
        /// Builds the backing shell, registers the window, then sets up layout and keys, in that
        /// order. Position and size are taken by ref and passed on to the shell constructors.
        /// </summary>
        protected Window (
            ref System.Windows.Point assignedPosition, 
            ref System.Windows.Size assignedSize)
        {
            _disposed = false;

            // The choice of shell depends only on whether the framework already holds an
            // application shell when this constructor runs.
            if (XrwApplicationFramework.Instance.ApplicationShell == null)
            {
               // The application shell takes System.Drawing values, so copies are converted here
               // and passed by ref. Any change the shell makes to them stays in these locals and
               // does not reach assignedPosition or assignedSize.
               System.Drawing.Point position = assignedPosition;
               System.Drawing.Size size = assignedSize;
               SetUnderlayingObject (
                    new XrwApplicationShellForXaml (
                        this,
                        ref position, 
                        ref size));
            }
            else 
            {
               // A window shell receives FrameworkElement.RecentlyCreatedWindow as its first
               // argument, and gets the caller's position and size directly by ref.
               SetUnderlayingObject (
                    new XrwWindowShellForXaml (
                        FrameworkElement.RecentlyCreatedWindow,
                        this,
                        ref assignedPosition,
                        ref assignedSize));
            }

            // Register new window in application's window management system.
            if (Application.Current != null)
            {
                // Both registrations are skipped when no Application exists yet, so a window built
                // before the application is never listed there.
                Application.Current.XrwRegisterRecentlyCreatedWindow (this);
                Application.Current.XrwRegisterWindow (this);
            }
            
            // Runs after the shell is attached.
            Initialize();
            
            // Key event registration comes last, once the shell and its registration are in place.
            RegisterKeyEvents();
        }
        
        /// <summary>
        /// The parameters are local copies, so passing them by ref to the protected constructor
        /// never changes the caller's values.
        /// </summary>
        public Window (System.Windows.Point assignedPosition, System.Windows.Size assignedSize)
            : this (ref assignedPosition, ref assignedSize)
        {
        }

        /// <summary>
        /// For example, (100, 50, 640, 480) places the window at x = 100, y = 50 with a size of 640
        /// by 480.
        /// </summary>
        public Window (double x, double y, double width, double height)
            : this (new Point (x, y), new Size (width, height))
        {
        }

        /// <summary>
        /// Without a position, the window is placed at (10, 10).
        /// </summary>
        public Window (double width, double height)
            : this (new Point (10, 10), new Size (width , height))
        {
        }
        
        /// <summary>
        /// Creates the type key once, before any Window is constructed.
        /// </summary>
        static Window ()
        {
            _dType = System.Windows.DependencyObjectType.FromClrType (typeof (Window));
        }
        
        private void Initialize ()
        {
            // Every window sets BypassLayoutPolicies to true during construction.
            BypassLayoutPolicies = true;
        }
        
        /// <summary>
        /// Standard dispose pattern: managed cleanup, then finalization is skipped for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }

        /// <summary>
        /// The log line is written on every call, including repeated ones. Only the first call does
        /// any work. Unregistering happens only when disposing is true, and any call marks the
        /// window disposed.
        /// </summary>
        protected void Dispose (bool disposing)
        {
            SimpleLog.LogLine (TraceEventType.Verbose, GetType ().Name + "::Dispose ()");
            if (!_disposed)
            {
                if (disposing)
                {
                    // Unregister window in application's window management system.
                    if (Application.Current != null)
                    {
                        // The recently-created entry is removed before the general entry, the
                        // reverse of the order used at registration.
                        Application.Current.XrwUnregisterRecentlyCreatedWindow (this);                        
                        Application.Current.XrwUnregisterWindow (this);
                    }
                }

                // Set even when disposing is false, so a later Dispose(true) will no longer
                // unregister.
                _disposed = true;
            }
        }
        
        /// <summary>
        /// Returns the static key, which differs between Window and RibbonWindow because each
        /// declares its own _dType.
        /// </summary>
        internal override DependencyObjectType ThemeStyleKey
        {
            get
            {
                return _dType;
            }
        }

        /// <summary>
        /// The `as` cast yields null if the underlying object is not an XrwIWindowForXaml, so every
        /// member that uses this property would then throw a NullReferenceException.
        /// </summary>
        internal XrwIWindowForXaml UnderlayingWmShell
        {
            get
            {
                return UnderlayingObjectForXaml as XrwIWindowForXaml;
            }
        }

        /// <summary>
        /// Has no storage of its own; the title lives in the shell.
        /// </summary>
        public string Title
        {
            get
            {
				return UnderlayingWmShell.Title;
            }
            set
            {
                UnderlayingWmShell.Title = value;
            }
        }
        
        /// <summary>
        /// Reads the position the X server reports in XWindowAttributes, which Xlib gives relative
        /// to the parent window's origin. Position, by contrast, asks the core for the on-screen
        /// position.
        /// </summary>
        public double Left
        {
            get
            {
                XrwCore core = UnderlayingCore;
                // With no native core, the getter logs an error and reports 0 rather than
                // throwing.
                if (core == null)
                {
                    SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::Left_get: Unable to determine underlaying native window.");
                    return 0;
                }
                                    
                X11lib.XWindowAttributes attributes = new X11lib.XWindowAttributes ();
                // XGetWindowAttributes returns nonzero on success; on failure the getter logs and
                // returns 0.
                if (X11lib.XGetWindowAttributes (core.Surface.Display, core.Surface.Drawable, ref attributes) != (TInt) 0)
                {
                    return attributes.x;
                }
                else
                {
                    SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::Left_get: Unable to determine underlaying native window's position.");
                    return 0;
                }
            }
            set
            {
                // Moving needs both coordinates, so the setter first fetches the current y to keep
                // it unchanged.
                XrwCore core = UnderlayingCore;
                if (core == null)
                {
                    SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::Left_set: Unable to determine underlaying native window.");
                    return;
                }

                int y = 0;                
                X11lib.XWindowAttributes attributes = new X11lib.XWindowAttributes ();
                if (X11lib.XGetWindowAttributes (core.Surface.Display, core.Surface.Drawable, ref attributes) != (TInt) 0)
                {
                    y = attributes.y;
                }
                else
                {
                    SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::Left_set: Unable to determine underlaying native window's position.");
                    return;
                }
                
                // Adding 0.49 and then truncating with the int cast rounds the value: 10.5 gives
                // 10.99 and moves to 10, while 10.51 gives 11.0 and moves to 11. Truncation goes
                // toward zero, so -3.7 gives -3.21 and moves to -3.
                X11lib.XMoveWindow (core.Surface.Display, core.Surface.Drawable, (TInt) (int) (value + 0.49), (TInt) y);
            }
        }
        
        /// <summary>
        /// Mirrors Left: it reads attributes.y, and the setter keeps the current x.
        /// </summary>
        public double Top
        {
            get
            {
                XrwCore core = UnderlayingCore;
                if (core == null)
                {
                    SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::Top_get: Unable to determine underlaying native window.");
                    return 0;
                }

                X11lib.XWindowAttributes attributes = new X11lib.XWindowAttributes ();
                if (X11lib.XGetWindowAttributes (core.Surface.Display, core.Surface.Drawable, ref attributes) != (TInt) 0)
                {
                    return attributes.y;
                }
                else
                {
                    SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::Top_get: Unable to determine underlaying native window's position.");
                    return 0;
                }
            }
            set
            {
                XrwCore core = UnderlayingCore;
                if (core == null)
                {
                    SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::Top_set: Unable to determine underlaying native window.");
                    return;
                }
                                    
                // The current x is fetched so that only the vertical coordinate changes.
                int x = 0;                
                X11lib.XWindowAttributes attributes = new X11lib.XWindowAttributes ();
                if (X11lib.XGetWindowAttributes (core.Surface.Display, core.Surface.Drawable, ref attributes) != (TInt) 0)
                {
                    x = attributes.x;
                }
                else
                {
                    SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::Top_set: Unable to determine underlaying native window's position.");
                    return;
                }
                
                // Uses the same +0.49 rounding as Left, for example 20.6 gives 21.09 and the
                // window moves to 21.
                X11lib.XMoveWindow (core.Surface.Display, core.Surface.Drawable, (TInt) x, (TInt) (int) (value + 0.49));
            }
        }

        /// <summary>
        /// The getter uses the core's on-screen position rather than XGetWindowAttributes. The
        /// setter moves both coordinates in a single XMoveWindow call, with the same +0.49 rounding
        /// as Left and Top.
        /// </summary>
        internal System.Windows.Point Position
        {
            get
            {
                XrwCore core = UnderlayingCore;
                if (core == null)
                {
                    SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::Position_get: Unable to determine underlaying native window.");
                    // The fallback when no native window exists is the origin.
                    return new System.Windows.Point (0, 0);
                }
                
                System.Drawing.Point position = core.GetWinwowPositionOnScreen ();
                
                return new System.Windows.Point (position.X, position.Y);
            }
            set
            {
                XrwCore core = UnderlayingCore;
                if (core == null)
                {
                    SimpleLog.LogLine (TraceEventType.Error, GetType ().Name + "::Position_set: Unable to determine underlaying native window.");
                    return;
                }
                
                X11lib.XMoveWindow (
                    core.Surface.Display,
                    core.Surface.Drawable,
                    (TInt) (int) (value.X + 0.49), (TInt) (int) (value.Y + 0.49));
            }
        }
        
        /// <summary>Gets the parent of this element.</summary>
        /// <value>An object that represents the parent of this element.</value>
        public override object Parent
        {
            get
            {
                // A Window is always the root of its logical tree; storing a Parent reference would involve a cycle.
                // Instead, we treat this as a special case and report null always.
                return null;
            }
        }

        /// <summary>Gets or sets the content of a <see cref="T:System.Windows.Window" />.</summary>
        /// <returns>An object that represents the window content.</returns>
        [System.ComponentModel.Bindable (true), System.ComponentModel.Category ("Data")]
        public object Content
        {
            get
            {
                return GetValue (ContentControl.ContentProperty);
            }
            set
            {
                // The old value is kept so that its parent link can be cleared after the new
                // content is stored.
                object contentValue = (object) GetValue (ContentControl.ContentProperty);
                // `==` on object compares references, so assigning the same instance again changes
                // nothing. Two separately boxed but equal values count as different.
                if ( contentValue == value)
                {
                    return;
                }
                
                // Content that is not a Visual is still stored after the warning, but no parent
                // link is set for it. A null value clears the content without a warning.
                if (value != null && !(value is Visual))
                {
                    SimpleLog.LogLine (TraceEventType.Warning, GetType ().Name + "::Content_set: " + "Unexpected type of content '" + value.GetType ().ToString () + "'. Supported type is 'Visual'. Unable to proceed.");
                }
                
                // The value is stored before the shell and parent links are updated.
                SetValue (ContentControl.ContentProperty, value);
                // Content on an Xrw widget joins the window's shell, which lays it out and draws it.
                if (value is FrameworkElement && (value as FrameworkElement).UnderlayingObjectForXaml is XrwICompositeChild)
                    InternalAddChild (value as FrameworkElement);
                
                // The parent link of the new content is set only after it has been stored and,
                // where it qualifies, added to the shell.
                if (value is Visual)
                {
                    (value as Visual)._parent = this;
                }
                
                // The old content's parent link is cleared last; the equality check above ensures
                // it is not the same object as the new content.
                if (contentValue is Visual)
                {
                    (contentValue as Visual)._parent = null;
                }
            }
        }
        
        
#region Preprocessor Parsing
        
        /// <summary>Preprocessor parsing: Parse a control node.</summary>
        public static new void PreprocessorParseControl (
			string parentInstanceName,
			string instanceName,
			ref string declarationCode,
			ref string definitionCode,
			ref string initializationCode,
			string declarationCodeIndent,
			string definitionCodeIndent,
			System.Xml.XmlNode windowNode,
			Dictionary<string, string> namespaceDictionary,
			Dictionary<string, string> resourceDictionary)
		{

            // Both guards return without touching any of the ref code strings, so a bad node
            // produces no generated code at all.
            if (String.IsNullOrEmpty (instanceName))
            {
                Console.WriteLine ("ERROR: " + typeof (Window).Name + "::PreprocessorParseControl (): Argument 'instanceName' is null. Skip processing!");
                return;
            }
            if (windowNode == null)
            {
                Console.WriteLine ("ERROR: " + typeof (Window).Name + "::PreprocessorParseControl (): Argument 'windowNode' is null. Skip processing!");
                return;
            }
                
			// The generated output includes a comment line naming the instance.
			definitionCode += "\n" + definitionCodeIndent + "// Initialize main window/user control '" + instanceName + "'.\n";
			
			// Opens a null check in the generated code around all property and event assignments;
			// it is closed after the events are emitted.
			definitionCode += definitionCodeIndent + "if (" + instanceName + " != null)\n";
			definitionCode += definitionCodeIndent + "{\n";
			

            // Assign Window dimension properties.
            string minWidth  = windowNode.AttributeValue ("MinWidth",  "");
            // Each dimension pair starts at -1 and is emitted only when greater than zero.
            // TryParse sets its out value to 0 on failure, so unparsable text, "0" or negative
            // values produce no line.
            string minHeight = windowNode.AttributeValue ("MinHeight", "");
            double minWidthNumeric  = -1;
            double minHeightNumeric = -1;
            if (!String.IsNullOrEmpty (minWidth))
            {
                // NumberStyles.Float with the invariant culture accepts a sign, a decimal point
                // and an exponent, but not thousands separators. For example, "1e2" gives 100 and
                // emits "MinWidth  = 100;", while "1,000" fails and nothing is emitted.
                Double.TryParse (minWidth,  System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out minWidthNumeric);
            }
            if (!String.IsNullOrEmpty (minHeight))
            {
                Double.TryParse (minHeight, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out minHeightNumeric);
            }
            if (minWidthNumeric > 0)
            {
                definitionCode += definitionCodeIndent + "\t" + instanceName + ".MinWidth  = " + minWidthNumeric.ToString (System.Globalization.CultureInfo.InvariantCulture) + ";\n";
            }
            if (minHeightNumeric > 0)
            {
                definitionCode += definitionCodeIndent + "\t" + instanceName + ".MinHeight = " + minHeightNumeric.ToString (System.Globalization.CultureInfo.InvariantCulture) + ";\n";
            }
            
            // Parsed and filtered exactly like the minimum sizes.
            string maxWidth  = windowNode.AttributeValue ("MaxWidth",  "");
            string maxHeight = windowNode.AttributeValue ("MaxHeight", "");
            double maxWidthNumeric  = -1;
            double maxHeightNumeric = -1;
            if (!String.IsNullOrEmpty (maxWidth))
            {
                Double.TryParse (maxWidth,  System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out maxWidthNumeric);
            }
            if (!String.IsNullOrEmpty (maxHeight))
            {
                Double.TryParse (maxHeight, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out maxHeightNumeric);
            }
            if (maxWidthNumeric > 0)
            {
                definitionCode += definitionCodeIndent + "\t" + instanceName + ".MaxWidth  = " + maxWidthNumeric.ToString (System.Globalization.CultureInfo.InvariantCulture) + ";\n";
            }
            if (maxHeightNumeric > 0)
            {
                definitionCode += definitionCodeIndent + "\t" + instanceName + ".MaxHeight = " + maxHeightNumeric.ToString (System.Globalization.CultureInfo.InvariantCulture) + ";\n";
            }

            // Width and Height follow the same rules. For example, Width="800.5" emits
            // "\tname.Width  = 800.5;" formatted with the invariant culture, so the decimal point
            // survives any locale.
            string width  = windowNode.AttributeValue ("Width",  "");
            string height = windowNode.AttributeValue ("Height", "");
            double widthNumeric  = -1;
            double heightNumeric = -1;
            if (!String.IsNullOrEmpty (width))
            {
                Double.TryParse (width,  System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out widthNumeric);
            }
            if (!String.IsNullOrEmpty (height))
            {
                Double.TryParse (height, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out heightNumeric);
            }
            if (widthNumeric > 0)
            {
                definitionCode += definitionCodeIndent + "\t" + instanceName + ".Width  = " + widthNumeric.ToString (System.Globalization.CultureInfo.InvariantCulture) + ";\n";
            }
            if (heightNumeric > 0)
            {
                definitionCode += definitionCodeIndent + "\t" + instanceName + ".Height = " + heightNumeric.ToString (System.Globalization.CultureInfo.InvariantCulture) + ";\n";
            }
			
            
            // The Background text is copied verbatim into a string literal in the generated code,
            // and is converted only when that code runs; nothing is checked at this stage.
            string background  = windowNode.AttributeValue ("Background",  "");
            if (!String.IsNullOrEmpty (background))
            {
                definitionCode += definitionCodeIndent + "\t" + instanceName + ".Background = new System.Windows.Media.SolidColorBrush ((Color)System.Windows.Media.ColorConverter.ConvertFromString (\"" + background + "\"));\n";
            }
            	
            string borderBrush  = windowNode.AttributeValue ("BorderBrush",  "");
            if (!String.IsNullOrEmpty (borderBrush))
            {
                // Determine color value either from Html color string, e.g. #001122, or predefined color string, e.g. 'Coral'.
                string colorString;
                // Unlike Background, BorderBrush is checked at preprocessing time, first as an
                // HTML color string and then as a named color. The normalized colorString, not the
                // raw attribute, is written out.
                if (XamlPreprocessorHelper.TryParseHtmlColor (borderBrush, out colorString) || XamlPreprocessorHelper.TryDetermineNamedColor (borderBrush, out colorString))
                {
                    definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".BorderBrush = new System.Windows.Media.SolidColorBrush ((Color)System.Windows.Media.ColorConverter.ConvertFromString (\"" + colorString + "\"));\n";
                }
                else
                {
                    // An unrecognized BorderBrush only prints an error; the rest of the node is
                    // still processed.
                    Console.WriteLine ("ERROR: " + typeof (Window).Name + "::PreprocessorParseControl (): Argument 'BorderBrush' with value '" + borderBrush + "' can't be parsed. Skip processing!");
                }
            }
            
            
            string borderThickness  = windowNode.AttributeValue ("BorderThickness",  "");
            if (!String.IsNullOrEmpty (borderThickness))
            {
                int borderThicknessNumeric = 0;
                // Only a single integer is accepted, giving a uniform thickness. Values such as
                // "1.5" or "1,2,3,4" fail TryParse and are skipped without any message.
                if (Int32.TryParse (borderThickness, out borderThicknessNumeric))
                {
                    definitionCode += definitionCodeIndent + "\t\t" + instanceName + ".BorderThickness = new Thickness (" + borderThicknessNumeric.ToString () + ");\n";
                }
            }
            
            
			// Event handler assignments are emitted inside the generated null-check block.
			Application.PreprocessorParseControlEvents (instanceName, ref definitionCode, definitionCodeIndent, windowNode);
			
			// Closes the generated null-check block; the child elements below are emitted after
			// it.
			definitionCode += definitionCodeIndent + "}\n";

            
			// Child elements are parsed with this window as parent name. Declaration indent grows
			// by one tab, while definition indent stays the same.
			Application.PreprocessorParseChildClassInstances (
				instanceName, 
				ref declarationCode,
				ref definitionCode, 
				ref initializationCode, 
				declarationCodeIndent + "\t", 
				definitionCodeIndent,
				windowNode, 
				namespaceDictionary,
				resourceDictionary);
        }

#endregion

        /// <summary>
        /// Attach child element that will be added to the object's visual tree (the code the
        /// preprocessor generates for a canvas, border or panel in a window calls this).
        /// </summary>
        public void AddChild (FrameworkElement element)
        {
            // Public entry point that adds the element to the shell and reparents it, without
            // going through Content.
            InternalAddChild (element);
        }

        /// <summary>
        /// Attach child element that will be added to the object's visual tree.
        /// </summary>
        protected override void InternalAddChild (FrameworkElement element)
        {
            // The element is handed to the shell first and then reparented to this window. The
            // Content setter reaches this method only for elements backed by an Xrw composite
            // child.
            UnderlayingWmShell.AddChild (element);
            element.XrwReparent (this);
        }
        
        /// <summary>
        /// Each Process method passes the X event unchanged to the matching base handler.
        /// </summary>
        public void ProcessButtonEvent (ref XButtonEvent x11ButtonEvent)
        {
            ProcessButtonEventBase (ref x11ButtonEvent);
        }
        
        public void ProcessConfigure (ref XConfigureEvent x11ConfigureEvent)
        {
            // After a configure event, the base handling runs first and the whole window is then
            // repainted.
            ProcessConfigureBase (ref x11ConfigureEvent);
            
            Shade();
        }

        public void ProcessCrossing (ref XCrossingEvent x11CrossingEvent)
        {
            ProcessCrossingBase (ref x11CrossingEvent);
        }

        public void ProcessExpose (ref XExposeEvent x11ExposeEvent)
        {
            // An expose event also leads to a full repaint, not only of the exposed area.
            ProcessExposeBase (ref x11ExposeEvent);

            Shade();
        }

        public void ProcessFocusChange (ref XFocusChangeEvent x11FocusChangeEvent)
        {
            ProcessFocusChangeBase (ref x11FocusChangeEvent);
        }

        public void ProcessMotionNotify (ref XMotionEvent x11MotionEvent)
        {
            ProcessMotionNotifyBase (ref x11MotionEvent);
        }
        
        
        /// <summary>
        /// Draws the whole window into the shell's native drawable through a temporary Cairo
        /// context sized to RenderSize. The context is released before the child widgets redraw.
        /// </summary>
        protected void Shade()
        {
            // Get XrwWindow.
            XrwCore core = UnderlayingWmShell.AsRealizable;
            // The drawable, display and visual all come from the shell's core surface.
            X11Surface surface = core.Surface;

            // Use Cairo for rendering.
            IGraphics graphics = GraphicsHelper.CreateCairoGraphics (
                surface.Display, surface.Drawable, surface.Visual, 
                RenderSize.WidthAsInteger, RenderSize.HeightAsInteger);

            // The overload that takes a graphics object does the actual XAML drawing; this method
            // only supplies and releases the context.
            Shade (graphics);

            // Clean up resources.
            graphics.Cleanup();

            // The widgets drawn in the shell's own window come on top of the XAML drawing.
            foreach (XrwICompositeChildWrapper childWrapper in (core as XrwComposite).ChildrenFullAccess)
            {
                // Only children without their own native window are redrawn here, because they
                // paint into the shell's drawable and the Cairo pass above has just painted over
                // it. Children with their own window are skipped.
                XrwCore child = childWrapper.Unwrap () as XrwCore;
                if (child != null && !child.HasOwnWindow)
                    child.InvokeRedraw (childWrapper);
            }
        }        
        
        /// <summary>Sets the child Xrw element to a single contained object.</summary>
        /// <param name="element">The child object.</param>
        public void SetChild (FrameworkElement element)
        {
            // Goes through the Content setter, so the same-instance check, the shell registration
            // and the parent-link rules all apply.
            Content = element;
        }

        /// <summary>Sets the window's icon.</summary>
        public void SetWmShellIcon (string iconFileName)
        {
            // Get access to shell.
            XrwIWindowForXaml shell = UnderlayingWmShell;
            
            // Decide whether to set icon on top-level shell or a standard window shell.
            if (shell is XrwApplicationShell)
            {
                (shell as XrwApplicationShell).SetWmShellIcon (iconFileName);
            }
            else
            {
                // Get access to top-level application shell.
                XrwApplicationShell applicationShell = XrwApplicationFramework.Instance.ApplicationShell;
                // From a non-application shell, the icon goes to the application shell; if there
                // is none, the call does nothing.
                if (applicationShell != null)
                {
                    applicationShell.SetWmShellIcon (iconFileName);
                }
            }
        }
        
        public void SetMinimumSize (Size minimumSize)
        {
            // Forwards to the shell; no size is stored on this object.
            UnderlayingWmShell.SetMinimumSize (minimumSize);
        }

        public void SetAssignedSize (Size assignedSize)
        {
            // Like SetMinimumSize, this only forwards to the shell.
            UnderlayingWmShell.SetAssignedSize (assignedSize);
        }

        public void Show ()
        {
            // Forwards to the shell; this object keeps no visibility state.
            UnderlayingWmShell.Show ();
        }
        
        public void ShowDialog ()
        {
            XrwIWindowForXaml shell = UnderlayingWmShell;
            // Only a window shell has a dialog mode; an application shell is simply shown.
            if (shell is XrwWindowShellForXaml)
            {
                (shell as XrwWindowShellForXaml).ShowDialog ();
            }
            else 
            {
                shell.Show ();
            }
        }
        public void Close ()
        {
            // Closes through the shell; this does not call Dispose, so the window stays registered
            // with the application.
            UnderlayingWmShell.Close ();
        }
    }

    /// <summary>
    /// Inherits all Window behaviour and changes only the type key reported by ThemeStyleKey.
    /// </summary>
    public class RibbonWindow : Window
    {
        /// <summary>
        /// Hides Window's static field so that RibbonWindow has its own key.
        /// </summary>
        private static System.Windows.DependencyObjectType _dType;
        
        /// <summary>
        /// Passes the caller's ref arguments straight to the protected base constructor.
        /// </summary>
        public RibbonWindow (ref System.Windows.Point assignedPosition, ref System.Windows.Size assignedSize) 
            : base (ref assignedPosition, ref assignedSize)
        {
        }
        
        /// <summary>
        /// Passes copies of the parameters by ref, so the caller's values never change.
        /// </summary>
        public RibbonWindow (System.Windows.Point assignedPosition, System.Windows.Size assignedSize)
            : base (ref assignedPosition, ref assignedSize)
        {
        }
        
        public RibbonWindow (double x, double y, double width, double height)
            : base (new System.Windows.Point  (x, y), new System.Windows.Size  (width , height))
        {
        }

        /// <summary>
        /// Uses the same default position (10, 10) as Window.
        /// </summary>
        public RibbonWindow (double width, double height)
            : base (new System.Windows.Point  (10, 10), new System.Windows.Size (width , height))
        {
        }
        
        static RibbonWindow ()
        {
            // Runs once before the first RibbonWindow is created; Window's own static constructor
            // has set Window's key separately.
            _dType = System.Windows.DependencyObjectType.FromClrType (typeof (RibbonWindow));
        }

        /// <summary>
        /// Returns RibbonWindow's key instead of Window's.
        /// </summary>
        internal override DependencyObjectType ThemeStyleKey
        {
            get
            {
                return _dType;
            }
        }
    }
}
