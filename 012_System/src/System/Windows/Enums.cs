using System.Security;
using System.Security.Permissions;
using MS.Internal;

namespace System.Windows
{
    /// <summary>
    /// The source type of a property value.
    /// </summary>
    internal enum PropertyValueType
    {
        /// <summary>
        /// The numbers line up one to one with ValueLookupType, with Set and Simple both 0. A
        /// numeric cast between the two keeps its meaning only while both lists stay in step.
        /// </summary>
        Set = 0,
        Trigger = 1,
        PropertyTriggerResource = 2,
        DataTrigger = 3,
        DataTriggerResource = 4,
        TemplateBinding = 5,
        Resource = 6,
    }

    /// <summary>
    /// The kind of lookup used to find a value.
    /// </summary>
    internal enum ValueLookupType
    {
        /// <summary>
        /// Mirrors PropertyValueType value for value, except that 0 is named Simple here. Adding or
        /// reordering members in only one of the enums breaks any numeric conversion between them.
        /// </summary>
        Simple = 0,
        Trigger = 1,
        PropertyTriggerResource = 2,
        DataTrigger = 3,
        DataTriggerResource = 4,
        TemplateBinding = 5,
        Resource = 6,
    }

    /// <summary>
    /// Indicates the MessageBox button(s) to display.
    /// </summary>
    public enum MessageBoxButton
    {
	/// <summary>
	/// User can cancel, retry or abort operation.
	/// </summary>
        AbortRetryIgnore,
	/// <summary>
	/// User can select ok.
	/// </summary>
        OK,
	/// <summary>
	/// User can select ok or cancel.
	/// </summary>
        OKCancel,
	/// <summary>
	/// User can select retry or cancel.
	/// </summary>
        RetryCancel,
	/// <summary>
	/// User can select yes or no.
	/// </summary>
	YesNo,
	/// <summary>
	/// User can select yes or no button, or cancel.
	/// </summary>
	YesNoCancel,
    }

    /// <summary>
    /// MessageBox Image
    /// </summary>
    public enum MessageBoxImage
    {
    /// <summary>
    /// None: No Symbol
    /// </summary>
        None = 5,
    /// <summary>
    /// Asterisk: Show asterisk.
    /// </summary>
        Asterisk = 0,
    /// <summary>
    /// Error: Show an X-inside circle symbol.
    /// </summary>
        Error = 1,
    /// <summary>
    /// Exclamation: Show a warning sign.
    /// </summary>
        Exclamation = 2,
    /// <summary>
    /// Hand: Show an X-inside circle symbol.
    /// </summary>
        Hand = 3,
    /// <summary>
    /// Information: Show i-inside circle symbol.
    /// </summary>
        Information = 4,
    /// <summary>
    /// Stop: Show an X-inside circle symbol.
    /// </summary>
        Stop = 7,
    /// <summary>
    /// Question: Show ?-inside circle symbol.
    /// </summary>
        Question = 6,
    /// <summary>
    /// Warning: Show a warning sign.
    /// </summary>
        Warning = 8,
    }

    /// <summary>
    /// MessageBox Result
    /// </summary>
    public enum MessageBoxResult
    {
    /// <summary>
    /// None: MessageBox is closed in undefined way, no specific button was pressed.
    /// </summary>
        None = -1,
    /// <summary>
    /// Abort: Abort button is pressed.
    /// </summary>
        Abort = 0,
    /// <summary>
    /// Cancel: Cancel button is pressed.
    /// </summary>
        Cancel,
    /// <summary>
    /// Ignore: Ignore button is pressed.
    /// </summary>
        Ignore,
    /// <summary>
    /// No: No button is pressed.
    /// </summary>
        No,
    /// <summary>
    /// OK: OK button is pressed.
    /// </summary>
        OK,
    /// <summary>
    /// Retry: Retry button is pressed.
    /// </summary>
        Retry,
    /// <summary>
    /// Yes: Yes button is pressed.
    /// </summary>
        Yes,
    }

}
