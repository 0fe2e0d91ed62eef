using System;
using System.IO;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Defines a logging object that is used for writing JobExecution.
	/// </summary>
	public interface ILogger : IDisposable
	{
		/// <summary>
		///    Disables all log entries and prevents segmentation and profile events.
		/// </summary>
		void DisableLogEntries();

		/// <summary>
		///    Enables all log entries and thus segmentation and profile events as well.
		/// </summary>
		void EnableLogEntries();

		/// <summary>
		///    Writes a summary line to the log file.
		/// </summary>
		void Summary(string summaryLine);

		/// <summary>
		///    Writes a debug line to the log file.
		/// </summary>
		void Debug(string logline);

		/// <summary>
		///    Writes an info line to the log file.
		/// </summary>
		void Info(string logline);

		/// <summary>
		///    Writes a status report to the log file.
		/// </summary>
		/// <param name="statusLine">The line to print.</param>
		void Status(string statusLine);

		/// <summary>
		///    Writes a warning line to the log file.
		/// </summary>
		void Warn(string logline);

		/// <summary>
		///    Writes an error line to the log file.
		/// </summary>
		void Error(string logline);

		/// <summary>
		///    Writes an error and the detailed exception as an inner exception line to the log file.
		/// </summary>
		void Error(string logline, Exception exceptionToLog);

		/// <summary>
		///    Writes an error which has a code, error text and list of parameters, e.g. inserted into the error text
		/// </summary>
		void Error(int code, string localizationKey, System.Collections.Generic.IEnumerable<object> localizationArguments);

		/// <summary>
		///    Writes the return value log line.
		/// </summary>
		void ReturnValue(object returnValue);

		/// <summary>
		/// Logs a fake storage injection in the log.
		/// </summary>
		void ReportFakeInjection();

		/// <summary>
		///    Logs the final state of the method run.
		/// </summary>
		void FinalState(SampleState finalState);

		/// <summary>
		/// Logs whether the sample has been skipped.
		/// </summary>
		/// <param name="sampleSkipped">The bool value, whether the sample has been skipped.</param>
		void ReportSampleSkipped(bool sampleSkipped);

		/// <summary>
		/// Logs if the sequence has been aborted.
		/// </summary>
		/// <param name="sampleSkipped">The bool value, whether the sequence has been aborted.</param>
		void ReportSequenceAborted(bool sampleSkipped);

		/// <summary>
		///    Stores a timing entry for the timing information.
		/// </summary>
		void Time(string name, TimeSpan time);

		/// <summary>
		/// Saves the text beginning from the last "CloseLog" remote call to the last "CloseLog" remote call and returns the log delta.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">Telbezo.Palplus.FrameworkServices.Infrastructure.ProfileProcedureLogger</exception>
		string GetDeltaLog();

		/// <summary>
		///    Increases the log indentation level
		/// </summary>
		void IncreaseIndentationLevel();

		/// <summary>
		///    Decreases the log indentation level by 1
		/// </summary>
		void DecreaseIndentationLevel();

		/// <summary>
		///    Resets the log indentation level
		/// </summary>
		void ResetIndentationLevel();

		/// <summary>
		/// Closes the ProcedureLogger instance and creates a text file by using the previously written data.
		/// </summary>
		FileInfo CloseLog();

		/// <summary>
		/// Gets a value indicating if this instance was closed.
		/// </summary>
		bool IsClosed();
	}
}
