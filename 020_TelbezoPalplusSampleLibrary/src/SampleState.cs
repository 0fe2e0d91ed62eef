namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Provides enumeration of the states of a sample.
	/// </summary>
	public enum SampleState
	{
		/// <summary>
		/// States are declared in rough lifecycle order. The code does not check transitions
		/// between them.
		/// </summary>
		NotAssigned,
		Created,
		Parsed,
		Queued,
		Running,
		Done,
		Refused,
		Deleted,
		Aborted,
		Error,
		Terminated,
		Printed,
		// Names the scheduler's code uses that this enum lacked.
		AbortRequest,
		Bypassed,
		Completed,
		CompletedSampleNotReady,
		InExecution,
		InExecutionSequenceNotStarted,
		InQueue,
		Invalid,
		MetaAborted,
		MetaCompleted,
		MetaFailed,
		PAUSED,
		PENDING,
		Pending,
		RUNNING,
		Removed,
		Reset,
		Scheduled,
		Starting,
		Submitted,
		Waiting,
		WaitingToStart,
		// States the driver's job processor tells apart: a sample stopped by a break condition before it ran, and a locked sample.
		BreakCondition,
		Locked,
		// A sample that is parsed and checked waits for its start in the schedule; last, so that
		// names written for the value stay Parsed.
		Ready = Parsed
	}
}
