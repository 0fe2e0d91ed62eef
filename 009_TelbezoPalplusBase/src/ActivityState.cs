namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// The execution state of an activity.
	/// </summary>
	public enum ActivityState
	{
		/// <summary>
		/// The workflow control has been shut down.
		/// </summary>
		Off,

		/// <summary>
		/// The workflow is executing but is not executing any activity.
		/// </summary>
		Idle,

		/// <summary>
		/// The workflow is executing and one activity is running and has not yet completed.
		/// </summary>
		ActivityRunning,
		// Names other parts use; each stands where Enum.ToString keeps giving the original name.
		Running = ActivityRunning,

		/// <summary>
		/// The worklow is executing and is waiting for an activity to complete its execution.
		/// </summary>
		ActivityWaiting,
		Waiting = ActivityWaiting,
	}
}
