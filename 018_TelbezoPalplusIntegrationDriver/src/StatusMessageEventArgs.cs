using System;
namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Event argument for PalPlusDriver.StatusMessage event.
	/// </summary>
	public class StatusMessageEventArgs : System.EventArgs
	{
		/// <summary>
		/// The message is stored exactly as given, and no check rules out null or an empty string.
		/// </summary>
		internal StatusMessageEventArgs(string message)
		{
			this.Message = message;
		}

		/// <summary>
		/// Gets the status message from the driver.
		/// </summary>
		/// <value>Status message from the driver.</value>
		public string Message { get; private set; }
	}
}
