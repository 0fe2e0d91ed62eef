using System.Xml.Serialization;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// Defines the accessor mode during the execution of samples.
	/// </summary>
	public enum SchedulerAccessMode
	{
		/// <summary>
		/// The machine is shared between user and framework.
		/// </summary>
		Shared,

		/// <summary>
		/// Only the framework has access to the machine.
		/// </summary>
		Exclusive,
		// Names the scheduler's code uses that this enum lacked.
		Normal,
		PM,
		Parallel,
		ReadOnly,
		ReadWrite,
		// Last, so that names written for the value stay Exclusive.
		ExclusiveOwnership = Exclusive
	}

	/// <summary>
	/// Provides access to all settings parameters of a execution pipeline.
	/// </summary>
	public interface ISchedulerSettings
	{
		/// <summary>
		/// Gets or sets the buffer time.
		/// </summary>
		/// <value>The buffer time.</value>
		int BufferTime { get; set; }
		/// <summary>
		/// Gets or sets the access mode.
		/// </summary>
		/// <value>The access mode.</value>
		SchedulerAccessMode AccessMode { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [reset robot when going idle].
		/// </summary>
		/// <value><c>true</c> if [reset robot when going idle]; otherwise, <c>false</c>.</value>
		bool ResetRobotWhenGoingIdle { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [temporary suppress reset robot].
		/// </summary>
		/// <value><c>true</c> if [temporary suppress reset robot]; otherwise, <c>false</c>.</value>
		bool TemporarySuppressResetRobot { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [automatic reset on abort].
		/// </summary>
		/// <value><c>true</c> if [automatic reset on abort]; otherwise, <c>false</c>.</value>
		bool AutomaticResetOnAbort { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [automatic reset on error].
		/// </summary>
		/// <value><c>true</c> if [automatic reset on error]; otherwise, <c>false</c>.</value>
		bool AutomaticResetOnError { get; set; }

		/// <summary>
		/// Gets or sets the error reaction mode.
		/// </summary>
		/// <value>The error reaction mode.</value>
		ErrorReaction ErrorReactionMode { get; set; }

		/// <summary>
		/// Gets the script syntax version.
		/// </summary>
		/// <value>The version.</value>
		string ScriptSyntaxVersion { get; }

		/// <summary>
		/// Gets the maximum size of the script.
		/// </summary>
		/// <value>The maximum size of the script.</value>
		long MaximumScriptSize { get; }

		/// <summary>
		/// Gets or sets a value indicating whether debugging information should be logged
		/// </summary>
		/// <value><c>true</c> if [enable debug information in execution log]; otherwise, <c>false</c>.</value>
		bool EnableDebugInExecutionLog { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [disable terminal stop during run].
		/// </summary>
		/// <value><c>true</c> if [disable terminal stop during run]; otherwise, <c>false</c>.</value>
		bool DisableTerminalStopDuringRun { get; set; }
	}
}
