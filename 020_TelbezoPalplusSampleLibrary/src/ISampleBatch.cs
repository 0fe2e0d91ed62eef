using System;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Provides a common methods implementation for batch providers.
	/// </summary>
	/// <remarks>
	///    The main purpose of this interface is to ship generation of execution and signature tasks into one provider. The generated tasks has to
	///    combined into one execution plan before it could start execution. The provider especially implements a general provider; the specialized
	///    provider is normally an AnalysisTemplateProvider. The ProfileProvider provides functions (see <see cref="CombineProfiles" />) combining all
	///    tasks of one profile into one execution task plan.
	///    <para>
	///       Jobs providers are compositions of execution tasks. At the average, each provider is working on a sample template when building the
	///       execution task list. An execution task list describes nearly each action to process, e.g. the movement of variable elements, the switch
	///       of a barrel or the sample formation. Following the composite pattern (as described in
	///       http://www.dofactory.com/Patterns/PatternComposite.aspx), each node is a provider and leaves are tasks.
	///       <para>
	///          The provider implements aspects of the idea for the analysis approach. An interface provides access to each instance and shares the
	///          method access but each concrete propider is encapsulating a part of execution context. The ViewModel does the brindging part between
	///          a concrete job.
	///       </para>
	///       <para>
	///          Overlapping and scheduling related information is stored with this class. Some information will be added to the'TimingInformation'
	///          object while other information are local to the batch.
	///       </para>
	///    </para>
	/// </remarks>
	public interface ISampleBatch : IDisposable
	{
		#region Properties

		/// <summary>
		///    Gets this instance's client id.
		/// </summary>
		/// <remarks>
		///    Used for communicating with the system's remoting kernel for lock and permission checking.
		/// </remarks>
		string ClientId { get; }

		/// <summary>
		///    Gets this queue of samples.
		/// </summary>
		SafeSampleList Samples { get; }

		/// <summary>
		///    Gets the estimated time information.
		/// </summary>
		JobList Jobs { get; }

		/// <summary>
		/// Gets the reference to the significant data.
		/// </summary>
		IScriptCache ScriptCache { get; }

		/// <summary>
		/// Gets or sets the start time of the batch.
		/// </summary>
		/// <value>The start time.</value>
		DateTime StartTime { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the batch should be timed.
		/// </summary>
		/// <value><c>true</c> if [timing run]; otherwise, <c>false</c>.</value>
		bool TimingRun { get; set; }

		/// <summary>
		/// Gets or sets the time it  took to process the samples.
		/// </summary>
		/// <value>The timing run time.</value>
		TimeSpan TimingRunTime { get; set; }

		#endregion
	}
}
