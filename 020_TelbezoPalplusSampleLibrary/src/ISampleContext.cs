using System;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Provides a context for samples during the use of PalPlusSampleLibrary, e.g. syntax, semantic and validation checks, and starting the execution of
	///    the script on the machine.
	/// </summary>
	public interface ISampleContext : IDisposable
	{
		/// <summary>
		/// Gets the sample.
		/// </summary>
		/// <value>The sample.</value>
		ISample Sample { get; }

		/// <summary>
		/// Gets or sets the client id.
		/// </summary>
		/// <value>The client id.</value>
		string ClientId { get; set; }

		/// <summary>
		/// Gets or sets the name of the client role.
		/// </summary>
		/// <value>The name of the client role.</value>
		string ClientRoleName { get; set; }

		/// <summary>
		/// If this value is set to true, an ExceptionRaisedException has been re-thrown from a script to its invoking script.
		/// </summary>
		/// <value>
		/// <c>True</c> if exception raised from script; otherwise, <c>False</c>.
		/// </value>
		bool ExceptionRaisedFromScript { get; set; }

		/// <summary>
		/// Gets or sets the batch. Used for accessing queue-wide information like timing information
		/// </summary>
		/// <value>The batch.</value>
		ISampleBatch Batch { get; set; }

		/// <summary>
		/// Gets or sets the scheduler settings.
		/// </summary>
		/// <value>
		/// The scheduler settings.
		/// </value>
		ISchedulerSettings SchedulerSettings { get; set; }

		/// <summary>
		/// Gets or sets the data cache for compile time information
		/// </summary>
		IScriptCache ScriptCache { get; set; }

		/// <summary>
		/// Gets or sets the data cache for machine object information
		/// </summary>
		IMachineLayerAccess MachineLayerAccess { get; set; }

		/// <summary>
		/// Gets or sets the activity session.
		/// </summary>
		IActivitySession ActivitySession { get; set; }

		/// <summary>
		/// Gets the error logger.
		/// </summary>
		/// <value>The error logger.</value>
		ErrorLogger ErrorLogger { get; }

		/// <summary>
		/// Gets or sets the execution logger.
		/// </summary>
		ILogger ExecutionLogger { get; set; }

		/// <summary>
		///    Gets or sets the <see cref="ParserEnvironment"/>.
		/// </summary>
		ParserEnvironment ParserEnvironment { get; set; }

		/// <summary>
		/// Gets the error reaction strategy.
		/// </summary>
		ErrorReactionMode GetErrorReactionStrategy();

		/// <summary>
		/// True if the current sample has been skipped
		/// </summary>
		bool SkippedSample { get; set; }

		/// <summary>
		/// True if the current sample could not be executed due to an abort error of the current sequence.
		/// </summary>
		bool SequenceAborted { get; set; }
	}
}
