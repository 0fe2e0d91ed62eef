using System;
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Specifies operations that concrete implementations are providing.
	/// </summary>
	/// <remarks>
	///    IExecutable implementations are grouping jobs in any way. The grouping follows the aspect of the encapsulation (c.f. http://en.wikipedia.org/wiki/Encapsulation_(computer_science)) of jobs in
	///    a reusable way.The IExecutable interface uses the same terminology as the IJobProvider interface for consistency reasons. It provides methods to invoke the execution of a chunk of jobs and to abort a,
	///    hopefully, running execution. The method BeginExecute must offload any actual execution to another thread.
	/// </remarks>
	public interface IExecutable
	{
		/// <summary>
		///    Gets or sets the client id which has to be used for all transactions.
		/// </summary>
		string AssignedClientId { get; set; }

		/// <summary>
		///    Gets or sets the service enabling the execution of profiles.
		/// </summary>
		IMachineExecutionService AssignedMachineExecutionService { get; set; }

		/// <summary>
		///    Gets or sets the service enabling the local execution of profiles.
		/// </summary>
		IMachineLocalService AssignedMachineLocalService { get; set; }

		/// <summary>
		///    Gets or sets this <see cref="IExecutable"/>'s timing information.
		/// </summary>
		Telbezo.Palplus.SampleLibrary.TimingInformation.Job TimingInformation { get; set; }

		/// <summary>
		///    Gets or sets the <see cref="ILogger"/> which is to be used by the executable if needed and otherwise ignored
		/// </summary>
		ILogger AssignedExecutionLogger { get; set; }

		/// <summary>
		/// Gets or sets this <see cref="IExecutable"/>'s cached machine object actions.
		/// </summary>
		MethodCache AssignedMethodCache { get; set; }

		/// <summary>
		///    Estimates the duration of the execution.
		/// </summary>
		/// <param name="errorLogger">An error logger which is used to store and report errors.</param>
		Telbezo.Palplus.SampleLibrary.TimingInformation.SampleTimingInfoEntity CalculateTimingInformation(ErrorLogger errorLogger);

		/// <summary>
		///    Executes the the defined task.
		/// </summary>
		/// <remarks>
		///    Invokes the execution of this instance's task list and printout any result. Deep down in the concrete implementation there is the call
		///    to the appropriate method of the IProfileDriverService. The technical details are part of the appropriate implementation. Nevertheless
		///    job implementations should care about the proper completion of the instance's results. Returns without any value.
		/// </remarks>
		void Execute();

		/// <summary>
		///    Initiates the actual execution of the task in a newly created thread.
		/// </summary>
		void BeginExecute(AsyncCallback onActionBlockFinishedCallback);

		/// <summary>
		///    Requests the interrupt of this execution and tries to interrupt the executing thread.
		/// </summary>
		void Abort();

		/// <summary>
		///    Logger which can be used to write log entries and events
		/// </summary>
		ILogger ExecutionLogger { get; }

		/// <summary>
		///    Gets or sets the <see cref="System.IO.FileInfo"/> of the execution log file.
		/// </summary>
		System.IO.FileInfo ExecutionLog { get; set; }

		/// <summary>
		///    Gets the collection of events which occurred during persisting the sample to the sample message queue.
		/// </summary>
		IList<ActivityEventData> ActivityEvents { get; }
	}
}
