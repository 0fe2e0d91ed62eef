namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	/// <summary>
	/// Provides enulation of the states of an <see cref="ActionBlockStateMachine"/> state.
	/// </summary>
	public enum ActionBlockState
	{
		/// <summary>
		/// Action block is waiting for its turn in the measurement queue.
		/// </summary>
		Pending,
		/// <summary>
		/// Action block is currently being run in background on the measurement queue.
		/// </summary>
		Running,
		/// <summary>
		/// Action block's running has finished.
		/// </summary>
		Finished,
		/// <summary>
		/// Action block is done and all clean-up action has finished as well.
		/// </summary>
		Done,
		// Names the scheduler's code uses that this enum lacked.
		Executing = Running,
		NotStarted = Pending,
		Completed = Done,
		Forced_Finished,
		// A block waits for its start time from the moment it is made.
		Waiting = Pending
	}
}
