namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
	/// <summary>
	/// Provides enumeration of an <see cref="ActionBlockTimingInformation"/>'s type of action.
	/// </summary>
	public enum ActionBlockType
	{
		/// <summary>
		/// Puts a sample from the tray into an incubator.
		/// </summary>
		PutIncubator,
		/// <summary>
		/// Injects a sample from the tray at a chromatography or a GC.
		/// </summary>
		InjectSample,
		/// <summary>
		/// Puts an injected sample back into the tray.
		/// </summary>
		PutTray,
		/// <summary>
		/// Waits for the robot to be available again (i.e.waits until its being called).
		/// </summary>
		WaitOverlapped,
		/// <summary>
		/// Lets the machine ignore any other client than self.
		/// </summary>
		SetBusy,
		/// <summary>
		/// Reserves a ceratin amount of time which afterwards only can be overlapped by an urged sample.
		/// </summary>
		BufferTime,
		/// <summary>
		/// Moves the robot arm into a save position which allows e.g. entering of a barrel.
		/// </summary>
		PrepAhead,
		/// <summary>
		/// Calls the cleanup_execution_rc routine if limited.
		/// </summary>
		Cleanup,
		/// <summary>
		/// Prepares the sample.
		/// </summary>
		PrepareSample,
		// Names the scheduler's code uses that this enum lacked.
		Aspirate,
		Buffer,
		BufferPlaceholder,
		CleanGripper,
		Command,
		Dispense,
		Eject,
		Empty,
		ExecuteMethod,
		FinishUp,
		GcApiWait,
		GetReference,
		HandoffTransfer,
		Idle,
		ImportJob,
		Incubate,
		Inject,
		Isokinetic,
		Jitter,
		JitterWithAudioFile,
		JustInTimeDelivery,
		Movie,
		Overlap,
		PerformSampleProcessActivity,
		Ready,
		SetBusyState,
		SetReadyStateQualifierExecution,
		SetUnused,
		TransportBack,
		Wait,
		WaitEjected,
		WaitForPin,
		WaitOverlap,
		WashSampleNeedle,
		// Names the integration controls' overlapping chart uses that this enum lacked.
		Analyzing,
		BufferBlock,
		Centrifuge,
		CheckBufferReturnTime,
		CheckBufferTopTime,
		DataTransferWithRobotArm,
		DataTransferWithoutRobotArm,
		Gripper,
		Incubating,
		IncubationTime,
		InjectSampleStart,
		LiquidDispensing,
		Mix,
		Nonexecuable,
		Pipette,
		PreloadingMagazine,
		ReturnMagazine,
		Robot,
		Setup
	}
}
