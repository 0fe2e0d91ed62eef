using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// Timing of one sample within a sequence. StartTime is relative to the sequence start and
	/// Duration is measured in milliseconds, so both values share one timeline.
	/// </summary>
	public interface ISampleTimingInformation
	{
		/// <summary>
		/// Gets the sample id.
		/// </summary>
		/// <value>The sample id.</value>
		string SampleId { get; }

		/// <summary>
		/// Gets or sets the sample's start time in ms relative to the sequence start.
		/// </summary>
		/// <value>The start time.</value>
		int StartTime { get; set; }

		/// <summary>
		/// Gets the action blocks.
		/// </summary>
		/// <value>The action blocks.</value>
		IList<IActionBlockTimingInformation> ActionBlocks { get; }

		/// <summary>
		/// Gets the duration in units of of milliseconds.
		/// </summary>
		/// <value>The duration.</value>
		int Duration { get; }
	}
}
