namespace System.Windows.Input
{
	//
	// Summary:
	//     Provides a base class for input devices.
	public abstract class InputDevice 
	{
		//
		// Summary:
		//     Creates a new instance of the System.Windows.Input.InputDevice class. This
		//     constructor is intended for devices that do not exist in the .NET Framework
		//     at this time.
		protected InputDevice()
		{
		}

		//
        // Summary:
        //     Gets possible target object for input. The Xrw InputDevice represents
        //    a hardware device, but, optionally, may have a pending intended target.
        public abstract IInputElement Target { get; }
	}
}
