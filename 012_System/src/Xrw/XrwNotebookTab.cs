/*
 * Provides a notebook tab: a radio-style button whose frame changes with its pressed state and its
 * open side. The factory builds the widget at a default position and size, then attaches the
 * default enter, leave, press and release handlers. CalculateFrameType turns the stored frame type
 * and the pressed flag into the frame that is actually drawn. Dispose goes through
 * DisposeByParent, which a flag guards so it runs once.
 */
using System;
using System.Windows;

using Xrw;
using X11;
using X11.Text;
using X11.XLib;
using Xrw.XrwUtilities;
using Xrw.XrwUtilities.Translations;
using Xrw.XrwUtilities.XRM;


namespace Xrw {
 public class XrwNotebookTab : XrwRadio
  {

   protected XrwNotebookTab(XrwCore parent, bool hasOwnWindow,
		       ref Point assignedPosition, ref Size assignedSize,
		       string label,
		       X11Graphic offBitmap,
		       bool offShared,
		       X11Graphic onBitmap,
		       bool onShared)
        : base(parent, hasOwnWindow, ref assignedPosition, ref assignedSize, label,
	       offBitmap, offShared, onBitmap, onShared)
    {
	// Runs after the base constructor, so the radio's label and bitmaps are already in place when
	// the tab's own button appearance is applied.
	this.SetButtonAppearance();
    }


   //-----------------------
   // static public methods.
   //-----------------------

   public static XrwNotebookTab NewNotebookTabWidget(XrwCore parent, string label,
				X11Graphic offBitmap,
				bool offShared,
				X11Graphic onBitmap,
				bool onShared)
    {
     // Both values go to the constructor by reference, so the constructor chain may update them
     // before the widget is returned.
     Point xpos = new Point(0, 0);
     Size xdim = new Size(-1, -1);

     // The true argument asks for a widget with its own window.
     XrwNotebookTab w = new XrwNotebookTab(parent, true, ref xpos, ref xdim,
				 label,
				 offBitmap, offShared, onBitmap, onShared);

     // Without this call the tab would not react to pointer enter, leave, press or release.
     XrwNotebookTab.RegisterDefaultEvents(w);
     return w;
    }


   //--------------------
   // static protected method
   //--------------------

   protected static void RegisterDefaultEvents(XrwNotebookTab t)
    {
     // Each handler is bound to the tab passed in, so every tab reacts only to its own events.
     t.Enter += new EnterDelegate(t.HandleEnterDefault);
     t.Leave += new LeaveDelegate(t.HandleLeaveDefault);
     t.ButtonPress += new ButtonPressDelegate(t.HandleButtonPressDefault);
     t.ButtonRelease += new ButtonReleaseDelegate(t.HandleButtonReleaseDefault);
    }

   //-------------------
   // Destructor.
   //-------------------

   public override void Dispose()
    {
     // Logs the concrete type name, so subclasses show up under their own name.
     SimpleLog.LogLine(System.Diagnostics.TraceEventType.Verbose, this.GetType().Name + "::Dispose ()");
     // Cleanup resources targeted by all dynamic members. Additionally,
     // including here any actions on any managed objects in the derived class.
     // call my inherited method:
     this.DisposeByParent(true);
     // Cleanup has already been done here, so the finalizer is no longer needed.
     GC.SuppressFinalize(this);
    }

   protected override void DisposeByParent(bool disposing)
    {
     // The flag makes repeated calls no-ops, so base cleanup runs only once.
     if (!this._disposed)
      {
       if (disposing)
	{
//         Free any other managed objects here.
	}
       base.DisposeByParent(true);
       this._disposed = true;
      }
    }

   /// <summary>
   /// Pressed tabs swap Raised with Sunken and Chiseled with Ledged. Unpressed tabs turn an
   /// "...Open" frame into the opposite "...Only" frame, e.g. RaisedBottomOpen gives
   /// SunkenBottomOnly. Any other pair is returned unchanged.
   /// </summary>
   internal override TFrameTypeExt CalculateFrameType()
    {
     TFrameTypeExt xres = this._frameType;
     if (this._pressed && xres == TFrameTypeExt.Raised)
      xres = TFrameTypeExt.Sunken;
     else if (this._pressed && xres == TFrameTypeExt.Sunken)
      xres = TFrameTypeExt.Raised;
     else if (this._pressed && xres == TFrameTypeExt.Chiseled)
      xres = TFrameTypeExt.Ledged;
     else if (this._pressed && xres == TFrameTypeExt.Ledged)
      xres = TFrameTypeExt.Chiseled;
     else if (!this._pressed && xres == TFrameTypeExt.RaisedBottomOpen)
      xres = TFrameTypeExt.SunkenBottomOnly;
     else if (!this._pressed && xres == TFrameTypeExt.RaisedRightOpen)
      xres = TFrameTypeExt.SunkenRightOnly;
     else if (!this._pressed && xres == TFrameTypeExt.RaisedLeftOpen)
      xres = TFrameTypeExt.SunkenLeftOnly;
     else if (!this._pressed && xres == TFrameTypeExt.RaisedTopOpen)
      xres = TFrameTypeExt.SunkenTopOnly;
     else if (!this._pressed && xres == TFrameTypeExt.SunkenBottomOpen)
      xres = TFrameTypeExt.RaisedBottomOnly;
     else if (!this._pressed && xres == TFrameTypeExt.SunkenRightOpen)
      xres = TFrameTypeExt.RaisedRightOnly;
     else if (!this._pressed && xres == TFrameTypeExt.SunkenLeftOpen)
      xres = TFrameTypeExt.RaisedLeftOnly;
     else if (!this._pressed && xres == TFrameTypeExt.SunkenTopOpen)
      xres = TFrameTypeExt.RaisedTopOnly;
     return xres;
    }
  } // end of class XrwNotebookTab
} // end of ns
