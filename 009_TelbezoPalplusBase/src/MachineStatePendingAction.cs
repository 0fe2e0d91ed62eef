using System;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Actions pending on the machine state.
	/// </summary>
	[Flags]
	public enum MachineStatePendingAction
	{
		/// <summary>
		/// No pending action.
		/// </summary>
		None = 0,

		/// <summary>
		/// A backup or restore is pending.
		/// </summary>
		BackupRestore = 1,

		/// <summary>
		/// Teaching is pending.
		/// </summary>
		Teaching = 2,

		/// <summary>
		/// An error is pending.
		/// </summary>
		Error = 4
	}
}
