using System;
using System.Windows;
using X11;

namespace Xrw
	{
	/// <summary>
	/// The fields and the constructor of <see cref="XrwMessageBox"/>.
	/// </summary>
	public partial class XrwMessageBox
		{
		//--------------------------------------------------------------------------------------
		//	FIELDS.
		//--------------------------------------------------------------------------------------

		/// <summary>The message text.</summary>
		private string _message = "";

		/// <summary>The buttons offered to the user.</summary>
		private MessageBoxButton _buttons = MessageBoxButton.OK;

		/// <summary>The icon shown beside the message, <c>StockIcon.None</c> for none.</summary>
		private X11Graphic.StockIcon _image = X11Graphic.StockIcon.None;

		/// <summary>The button the user has chosen, <c>None</c> while the box is open.</summary>
		private MessageBoxResult _result = MessageBoxResult.None;

		//--------------------------------------------------------------------------------------
		//	CONSTRUCTION.
		//--------------------------------------------------------------------------------------

		/// <summary>
		/// Constructor <c>XrwMessageBox</c> builds the message box and shows it; <see cref="Run"/>
		/// then waits for the user's choice.
		/// </summary>
		/// <param name="parent">
		/// The <c>parent</c> represents the application shell which holds the message box.
		/// </param>
		/// <param name="assignedPosition">
		/// The <c>assignedPosition</c> is the requested position; it receives the position given.
		/// </param>
		/// <param name="assignedSize">
		/// The <c>assignedSize</c> is the requested size; it receives the size the content needs.
		/// </param>
		/// <param name="message">
		/// The <c>message</c> is the text content of the message box.
		/// </param>
		/// <param name="title">
		/// The <c>title</c> is the title text caption of the message box.
		/// </param>
		/// <param name="buttons">
		/// The <c>buttons</c> specify which buttons to display for the user to interact with.
		/// </param>
		/// <param name="icon">
		/// The <c>icon</c> specifies the type of icon to display.
		/// </param>
		public XrwMessageBox (XrwApplicationShell parent, ref System.Drawing.Point assignedPosition,
			ref System.Drawing.Size assignedSize, string message, string title,
			MessageBoxButton buttons, MessageBoxImage icon)
			: base (parent, ref assignedPosition, ref assignedSize, title)
			{
			this._message = message ?? "";
			this._buttons = buttons;
			this._image = StockIconFor (icon);
			this.WmShellClose += this.HandleDialogClose;

			InitializeMessageBoxResources ();
			assignedPosition = this.AssignedPosition;
			assignedSize = this.AssignedSize;
			}	// End XrwMessageBox

		/// <summary>
		/// Method <c>StockIconFor</c> gives the stock icon that shows a message box image: the stop
		/// sign for errors, the information sign for the other images.
		/// </summary>
		/// <param name="icon">
		/// The <c>icon</c> is the message box image.
		/// </param>
		/// <returns>
		/// The stock icon, <c>StockIcon.None</c> for <c>MessageBoxImage.None</c>.
		/// </returns>
		private static
		X11Graphic.StockIcon StockIconFor (MessageBoxImage icon)
			{
			switch (icon)
				{
				case MessageBoxImage.None:
					return X11Graphic.StockIcon.None;
				case MessageBoxImage.Error:
				case MessageBoxImage.Hand:
				case MessageBoxImage.Stop:
					return X11Graphic.StockIcon.Stop;
				default:
					return X11Graphic.StockIcon.DialogInfo;
				}	// switch (icon)
			}	// End StockIconFor
		}	// XrwMessageBox
	}	// Xrw
