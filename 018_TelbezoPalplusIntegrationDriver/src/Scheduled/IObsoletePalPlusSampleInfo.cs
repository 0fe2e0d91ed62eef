/*
 * Exposes a sample's state, completion and error flags, result, execution log, and separate
 * processing, validation and runtime error messages; the whole interface is marked obsolete.
 */
using System;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
	[Obsolete("Use IPalPlusJobInfo instead")]
	public interface IObsoletePalPlusSampleInfo
	{
		PalPlusSampleState SampleState { get; }
		object RetrieveResult();
		string GetExecutionLog();
		string ErrorMessage { get; }
		string ProcessingError { get; }
		string ValidationError { get; }
		string RuntimeError { get; }
		bool HasCompleted { get; }
		bool HasError { get; }
		PalPlusSampleResult SampleResult { get; }
	}
}
