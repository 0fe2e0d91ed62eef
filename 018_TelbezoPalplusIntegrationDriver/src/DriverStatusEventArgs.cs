using System;
namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Event argument for PalPlusDriver.StatusChanged event.
	/// </summary>
	public class DriverStatusEventArgs : System.EventArgs
	{
		/// <summary>
		/// The constructor is internal, so only the driver assembly can raise these arguments. The
		/// status is fixed at construction and cannot be changed afterwards.
		/// </summary>
		internal DriverStatusEventArgs(PalPlusDriverState status)
		{
			this.Status = status;
		}

		/// <summary>
		/// Gets the status of the PalPlus driver.
		/// </summary>
		/// <value>The status of the PalPlus driver.</value>
		public PalPlusDriverState Status { get; private set; }
	}
}
