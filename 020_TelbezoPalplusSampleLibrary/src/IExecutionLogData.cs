using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Provides read-only methods to access a <see cref="IJobExecution"/>'s log data.
	/// </summary>
	public interface IExecutionLogData : IDisposable
	{
		/// <summary>
		///    This <see cref="IJobExecution"/>'s final state.
		/// </summary>
		SampleState FinalState { get; }

		/// <summary>
		///    Gets the execution log of the sample.
		/// </summary>
		string ExecutionLog { get; }

		/// <summary>
		///    Gets a value indicating whether the executed sample has returned a value.
		/// </summary>
		bool HasReturnValue { get; }

		/// <summary>
		///    Gets the value returned by the sample.
		/// </summary>
		object ReturnValue { get; }

		/// <summary>
		///    Gets a value indicating whether there are errors in the execution log.
		/// </summary>
		bool HasErrors { get; }

		/// <summary>
		///    Gets the errors read from the execution log.
		/// </summary>
		IEnumerable<ILocalizableError> Errors { get; }

		/// <summary>
		///    Gets an enumeration of <see cref="PerformanceDataEntry"/>'s containing the execution's timing information.
		/// </summary>
		IEnumerable<string> GetTimeNames();

		/// <summary>
		///    Gets the named time span from the timings log.
		/// </summary>
		TimeSpan GetTime(string name);

		/// <summary>
		/// Set from the execution log and separate from the final state; whether this entry
		/// accompanies a success or a failure is not fixed here. The value is read back after the
		/// run has ended, so it describes what happened without letting a caller steer the
		/// execution. It holds whether a fake storage injection was reported while the sample ran,
		/// as logged through ILogger.ReportFakeInjection. Consumers should read it together with
		/// FinalState.
		/// </summary>
		bool FakeInjectionPerformed { get; }

		/// <summary>
		///    Gets a value indicating whether there is an incubation temperature in the execution log.
		/// </summary>
		bool HasIncubationTemperature { get; }

		/// <summary>
		///    Gets the minimum incubation temperature as read from the execution log.
		/// </summary>
		int IncubationTemperatureMinimum { get; }

		/// <summary>
		///    Gets the maximum incubation temperature as read from the execution log.
		/// </summary>
		int IncubationTemperatureMaximum { get; }

		/// <summary>
		///    Gets the average incubation temperature as read from the execution log.
		/// </summary>
		int IncubationTemperatureAverage { get; }

		/// <summary>
		///    Gets a value indicating whether the sample has been skipped.
		/// </summary>
		bool SkippedSample { get; }

		/// <summary>
		/// Gets a value indicating whether the machine could not execute a sample due to an abort of the current sequence.
		/// </summary>
		bool SequenceAborted { get; }
	}
}
