using System;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Defines instructions for processing a job.
	/// </summary>
	[Flags]
	public enum JobProcessingInstruction
	{
		/// <summary>
		///    No instruction.
		/// </summary>
		None = 0,
		/// <summary>
		///    The job has to wait for a CDS signal before it starts.
		/// </summary>
		HasToWaitForCdsBeforeStart = 2,
		/// <summary>
		///    The job has to wait for a chromatography signal before it starts.
		/// </summary>
		HasToWaitForChromatographBeforeStart = 4,
		/// <summary>
		///    The job may be overlapped.
		/// </summary>
		Overlappable = 8,
		// Names the driver's code uses for the same flags.
		WaitForCdsBeforeStart = HasToWaitForCdsBeforeStart,
		WaitForChromatographBeforeStart = HasToWaitForChromatographBeforeStart,
	}
}
