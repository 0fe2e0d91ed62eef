namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// The current operation state of the PAL+ device
	/// </summary>
	public enum MachineOperationState
	{
		/// <summary>
		/// The robot is not operating.
		/// </summary>
		Off,

		/// <summary>
		/// Load, check and generate activities.
		/// </summary>
		OperationSetup,

		/// <summary>
		/// All actions and activities are active.
		/// </summary>
		ActivityExecution,

		/// <summary>
		/// Used during backup and restore process
		/// </summary>
		BackupRestore,

		// Further values other parts use.
		Error
	}
}
