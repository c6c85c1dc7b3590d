/*
 * Builds the tab buttons of a notebook as a kind of XrwRadio that has its own window, a label and
 * separate off and on bitmaps. NewNotebookTabWidget constructs a tab and then attaches the default
 * enter, leave, press and release handlers. A derived class that uses the protected constructor
 * gets no handlers unless it calls RegisterDefaultEvents itself. CalculateFrameType turns the
 * configured frame type and the pressed state into the frame that is drawn. Disposal runs the base
 * chain once, guarded by _disposed.
 */
using System;
using X11;

namespace Xrw
{
	/// <summary>
	/// 
	/// </summary>
	public class XrwNotebookTab : XrwRadio
	{
		/// <summary>
		/// serves as a constructor for derived classes
		/// </summary>
		protected XrwNotebookTab(	XrwCore parent,
        	               bool hasOwnWindow,
                	       ref System.Drawing.Point assignedPosition,
                        	ref System.Drawing.Size assignedSize,
	                       string label,
        	               X11Graphic offBitmap,
                	       bool offShared,
				       X11Graphic onBitmap,
                	       bool onShared)
			: base(parent,
                        	hasOwnWindow,
	                        ref assignedPosition,
        	                ref assignedSize,
                	        label,
                        	offBitmap,
	                        offShared,
				onBitmap,
				onShared
        	        )

		{
			SetButtonAppearance();
		}

		/// <summary>
		/// 
		/// </summary>
		public static XrwNotebookTab NewNotebookTabWidget(	XrwCore parent, 
							string label, 
							X11Graphic offBitmap,
			               bool offShared,
							X11Graphic onBitmap,				
                	       bool onShared
						)
		{
			// Position and size go by ref through the constructor chain, so the base constructors
			// can change these locals.
			System.Drawing.Point assignedPosition = new System.Drawing.Point(0,0);
			System.Drawing.Size assignedSize = new System.Drawing.Size(-1,-1);

			// The true argument gives the tab its own window.
			XrwNotebookTab notebookTab = new XrwNotebookTab(	parent,
						                                        true,
						                                		ref assignedPosition,
						                                		ref assignedSize,
						                                		label,
						                                		offBitmap,
						                                		offShared,
																onBitmap,
																onShared
						                                );

			// Handlers are attached only after construction has finished, so the constructor
			// itself never raises into them.
			RegisterDefaultEvents(notebookTab);

			return notebookTab;
		}
	
		/// <summary>
		/// 
		/// </summary>
		protected static void RegisterDefaultEvents(XrwNotebookTab t) {
			// Each handler is added with +=, so calling RegisterDefaultEvents twice on one tab
			// registers every handler twice.
			t.Enter += t.HandleEnterDefault;
			t.Leave += t.HandleLeaveDefault;
			t.ButtonPress += t.HandleButtonPressDefault;
			t.ButtonRelease += t.HandleButtonReleaseDefault;
		}	

		#region IDisposable Member
		/// <summary>
		/// 
		/// </summary>
		public override void Dispose()
		{
			SimpleLog.LogLine(System.Diagnostics.TraceEventType.Verbose, GetType().Name + "::Dispose ()");
			// Always passes true, so the managed branch of DisposeByParent runs on an explicit
			// Dispose.
			DisposeByParent(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// 
		/// </summary>
		protected override void DisposeByParent(bool disposing)
		{
			// The guard makes a second Dispose a no-op at this level, base call included.
			if (!_disposed)
			{
				if (disposing)
				{
					// objects implementing IDisposable
				} // objects not implementing IDisposable

				// The base always receives true, whatever value of disposing arrived here.
				base.DisposeByParent(true);

				_disposed = true;
			}

		}
		#endregion IDisposable Member


        /// <summary>
        /// 
        /// </summary>
        internal override TFrameTypeExt CalculateFrameType()
        {
            // Any combination not matched below is returned unchanged, for example an unpressed
            // Raised tab stays Raised.
            TFrameTypeExt calculatedFrameType = _frameType; // made default because all comparism is done with calculatedFrameType

            // When pressed, the closed frames swap with their opposites: Raised and Sunken,
            // Chiseled and Ledged. A pressed tab with an open-sided frame keeps that frame.
            if (_pressed && calculatedFrameType == TFrameTypeExt.Raised)
            {
                calculatedFrameType = TFrameTypeExt.Sunken;
            }
            else if(_pressed && calculatedFrameType == TFrameTypeExt.Sunken)
            {
                calculatedFrameType = TFrameTypeExt.Raised;
            }
            else if(_pressed && calculatedFrameType == TFrameTypeExt.Chiseled)
            {
                calculatedFrameType = TFrameTypeExt.Ledged;
            }
            else if(_pressed && calculatedFrameType == TFrameTypeExt.Ledged)
            {
                calculatedFrameType = TFrameTypeExt.Chiseled;
            }
            else if(!_pressed && calculatedFrameType == TFrameTypeExt.RaisedBottomOpen)
            {
                calculatedFrameType = TFrameTypeExt.SunkenBottomOnly;
            }
            else if(!_pressed && calculatedFrameType == TFrameTypeExt.RaisedRightOpen)
            {
                calculatedFrameType = TFrameTypeExt.SunkenRightOnly;
            }
            else if(!_pressed && calculatedFrameType == TFrameTypeExt.RaisedLeftOpen)
            {
                calculatedFrameType = TFrameTypeExt.SunkenLeftOnly;
            }
            else if(!_pressed && calculatedFrameType == TFrameTypeExt.RaisedTopOpen)
            {
                calculatedFrameType = TFrameTypeExt.SunkenTopOnly;
            }
            else if(!_pressed && calculatedFrameType == TFrameTypeExt.SunkenBottomOpen)
            {
                calculatedFrameType = TFrameTypeExt.RaisedBottomOnly;
            }
            else if(!_pressed && calculatedFrameType == TFrameTypeExt.SunkenRightOpen)
            {
                calculatedFrameType = TFrameTypeExt.RaisedRightOnly;
            }
            else if(!_pressed && calculatedFrameType == TFrameTypeExt.SunkenLeftOpen)
            {
                calculatedFrameType = TFrameTypeExt.RaisedLeftOnly;
            }
            else if(!_pressed && calculatedFrameType == TFrameTypeExt.SunkenTopOpen)
            {
                calculatedFrameType = TFrameTypeExt.RaisedTopOnly;
            }

            return calculatedFrameType;
        }
    } // class XrwNotebookTab
} // namespace Xrw
