namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// Gives client code access to the front-panel knob and to the USB disk path.
	/// </summary>
	public interface IHardwareAccessService
	{
		/// <summary>
		/// Enables wheel event.
		/// </summary>
		void EnableWheel();

		/// <summary>
		/// Disables wheel event.
		/// </summary>
		void DisableWheel();

		/// <summary>
		/// Waits for a change in the knob state. Blocks until knob state changes or timeout is over.
		/// </summary>
		/// <param name="returnOnTimeAbsolute">
		/// The time and date in milliseconds since January 1st 1970 UTC time when the function shall time out.
		/// </param>
		/// <returns>The new wheel state.</returns>
		WheelData WaitForKnobReading(long returnOnTimeAbsolute);

		/// <summary>
		/// Path of the USB disk as the hardware service reports it.
		/// </summary>
		string UsbDiskPath { get; }
	}
}
