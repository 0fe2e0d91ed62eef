using System;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Specifies operations that are used by all IJobProvider implementations which don't have a simple ScriptDefinition.
	/// </summary>
	public interface IJobBuilder
	{
		/// <summary>
		///    Gets a <see cref="IScriptDefinition"/> that holds settings and parameters defined by the user. Used for building a script and its description.
		/// </summary>
		IScriptDefinition ScriptDefinition { get; }

		/// <summary>
		/// Create a job depending on the implementation
		/// </summary>
		/// <param name="jobId">An id to identiy the job, i.e. sample</param>
		/// <param name="displayName">A name used for displaying the job, i.e. sample</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="jobId"/>
		/// or <paramref name="displayName"/>
		/// is <c>null</c>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// Parameter 'jobId' must not be empty.
		/// or
		/// Parameter 'displayName' must not be empty.
		/// </exception>
		ISample Create(string jobId, string displayName);
	}
}
