using System;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.SampleStatus;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    An interface for composite patterns that providing common methods especially for the Method.
	/// </summary>
	/// <remarks>
	///    The Cloning method is somehow combined with the sample provider and the script provider. The sample provider provides information about the
	///    run number of the sample inside the batch. The user has to define whether he wants a clone of the script in the sample or the plain script
	///    text. If the plain script is in the focus the result is a sample with the whole script in it but the run number. If the sample is in focus
	///    the result is a copy of the sample without any change.
	/// </remarks>
	public interface ISample : IScript, IExecutable, ICachable, IDisposable, ITriggerable
	{
		/// <summary>
		///    Event which is fired on whenever the sample state changed.
		/// </summary>
		event SampleStateChangedEventHandler SampleStateChanged;

		#region Properties

		/// <summary>
		///    This <see cref="ISample"/>'s id number.
		/// </summary>
		/// <remarks>
		///    Defines the application wide ID for the job. Normally (see specialized classes) this is a GUID.
		/// </remarks>
		string SampleId { get; }

		/// <summary>
		///    This <see cref="ISample"/>'s short user-readable display name.
		/// </summary>
		string DisplayName { get; set; }

		/// <summary>
		///    Resets this sample (e.g. reset <see cref="OutputParameter"/>'s).
		/// </summary>
		void Reset();

		/// <summary>
		///    Gets sets the definition of a sample state used during the runtime of a sample.
		/// </summary>
		SampleState State { get; set; }

		/// <summary>
		///    Gets the current sample status.
		/// </summary>
		SampleStatusBase Status { get; }

		/// <summary>
		///    Gets the <see cref="PalException"/> which occurred while executing this <see cref="ISample"/>.
		/// </summary>
		PalException GetOccurredException();

		/// <summary>
		/// Refuses an synthesized sample.
		/// </summary>
		/// <param name="reason">The reason.</param>
		void Refuse(string reason);

		/// <summary>
		/// Stops an sample.
		/// </summary>
		void Stop();

		/// <summary>
		///    Gets a value indicating whether this instance is terminated.
		/// </summary>
		bool IsTerminated { get; }

		/// <summary>
		///    Gets a value indicating whether this instance is finished.
		///    This is the case if it is in state Finished or Terminated.
		/// </summary>
		bool IsFinished { get; }

		/// <summary>
		///    Determines if protected methods (e.g. CleanupExecution) are suppressed.
		/// </summary>
		bool SuppressAnyCleanupAndReset { get; set; }

		/// <summary>
		/// The parsed script instance behind this sample; it supplies the method name, hash and
		/// parameters.
		/// </summary>
		ISampleScript Script { get; }
		/// <summary>
		/// The context carries the error logger, the machine layer access and the scheduler
		/// settings used for parsing, validation and execution. It is settable, so it can be
		/// assigned after the sample has been built.
		/// </summary>
		ISampleContext Context { get; set; }
		/// <summary>
		/// The owning batch, through which queue-wide timing information is accessed. It is the
		/// same instance the context exposes.
		/// </summary>
		ISampleBatch Batch { get; set; }

		/// <summary>
		/// Turns true after RequestAbort is called. The flag only records the request, and
		/// execution code is expected to poll it and stop at its next check, while Abort also tries
		/// to interrupt the executing thread.
		/// </summary>
		bool IsAbortRequested { get; }

		/// <summary>
		/// Requests the processing of the sample to be aborted.
		/// </summary>
		void RequestAbort();

		/// <summary>
		/// Ends a prior sample execution. This triggers the clean-up and the immediate reset of the machine.
		/// </summary>
		void EndExecution();

		#endregion

	}
}
