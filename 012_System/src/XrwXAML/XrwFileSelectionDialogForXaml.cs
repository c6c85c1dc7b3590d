using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using X11;
using Xrw;


namespace XrwXAML
{
	#region Implements 'Dialog' XAML
	/// <summary>Represents a file selection dialog instance to implement the WPF controls 'Dialog' (see Sytem.Windows.Controls.Dialogs)!</summary>
	public partial class XrwFileSelectionDialogForXaml: XrwFileSelectionDialog, XrwIObjectForXaml
	{
		/// <summary>Initializes a new instance of the <see cref="XrwFileSelectionDialogForXaml"/> class.</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object ('Dialog' XAML instance) that embeds this instance</param>
		/// <param name="assignedPosition">Specify here the explicit relative position or the requested position in the next parent (do not use relative position to instance!).</param>
		/// <param name="assignedSize">Specify here the explicit size or the requested size or the minimum required size (do not use relative size to instance!)</param>
		/// <param name="title">Title of the dialog window to create</param>
		protected XrwFileSelectionDialogForXaml(FrameworkElement parent, FrameworkElement wrapper,
		                                      ref Point assignedPosition, ref Size assignedSize, string title)	:
			base (parent.UnderlayingObjectForXaml as XrwApplicationShell, ref assignedPosition, ref assignedSize, title)
		{
			// The wrapper is not checked here, unlike the other adapters, and may be stored as
			// null. The base call needs the parent's underlying object to be an
			// XrwApplicationShell.
			if (parent == null) {
				throw new System.ArgumentNullException("parent", "The parent must be a 'FrameworkElement'!");
			}

			this._xamlParent	= parent;
			this._xamlWrapper	= wrapper;
		}


		/// <summary>Create a dialog window instance to select 'files' at specified position with specified size</summary>
		/// <param name="parent">Specifies the 'FrameworkElement' object (including Loaded methods!) that is the hierarchical parent of this object</param>
		/// <param name="wrapper">Specifies the 'FrameworkElement' object ('Dialog' XAML instance) that embeds this instance</param>
		/// <param name="title">Title of the dialog window to create</param>
		public static XrwFileSelectionDialogForXaml NewFileSelectionDialog(FrameworkElement parent, FrameworkElement wrapper, string title)
		{
			var assignedPosition	= new System.Windows.Point(0.0d, 0.0d);
			var assignedSize		= new System.Windows.Size(-1.0d, -1.0d);

			// Subscribing right after construction makes sure a shell close on the dialog reaches
			// HandleDialogClose.
			var ret = new XrwFileSelectionDialogForXaml( parent, wrapper, ref assignedPosition, ref assignedSize, title );

			// On dialog closing
			ret.WmShellClose += ret.HandleDialogClose;

			return ret;
		}


		/// <summary>Returns the 'FrameworkElement' object that contains this instance (includes interface 'ILogicalTreeDependable'
		/// and 'ILoadable' to provide informations about logical tree depending)</summary>
		public System.Windows.FrameworkElement	XamlParent	{ get { return this._xamlParent; } }
		
		/// <summary>Returns the 'FrameworkElement' object that is used to embed this instance</summary>
		public System.Windows.FrameworkElement	XamlWrapper	{ get { return this._xamlWrapper; } }
	}
	#endregion /* 'Dialog' XAML */
}
