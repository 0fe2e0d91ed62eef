using System.Collections.Generic;
using System.Xml.Serialization;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// Provides access to timeing informtation attached to a sample. If the batch is synchronized, the timings are read or calculated from local memory.
	/// If the batch is not synchronized, the <see cref="IScriptTimingInformation"/> calculates the timings from their scripts.
	/// </summary>
	public interface ITimingInformation : IXmlSerializable
	{
		/// <summary>
		/// Gets the allocated resources.
		/// </summary>
		/// <value>The allocated resources.</value>
		IEnumerable<IResourceDescription> AllocatedResources { get; }

		/// <summary>
		/// Gets the sample timings.
		/// </summary>
		/// <value>The sample timings.</value>
		IEnumerable<ISampleTimingInformation> SampleTimings { get; }
	}
}
