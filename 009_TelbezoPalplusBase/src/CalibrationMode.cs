namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Current status of the HMT calibration storage.
	/// </summary>
	public enum CalibrationMode
	{
		/// <summary>
		/// The handling machine tool storage mode is in maintenance mode, i.e. no pipette tool is mounted.
		/// </summary>
		Unmounted,

		/// <summary>
		/// The handling machine tool storage mode is in mounted ,i.e the pipette tool should be mounted.
		/// </summary>
		Mounted,

		/// <summary>
		/// The mode of the HMT storage is unknown, since the pipette presence cannot be identified.
		/// </summary>
		CheckCalibration
	}
}
