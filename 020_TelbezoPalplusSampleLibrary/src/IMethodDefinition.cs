using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Specifies operations of the 'MethodDefinition'. This specialized interface is used by 'MethodSample'.
	/// </summary>
	public partial interface IMethodDefinition : IParameterContainer
	{
		/// <summary>
		///    Gets the name of the method defined by the user in the 'Methods' tab of the script manager.
		/// </summary>
		/// <remarks>
		///    The name of the method is the top-level procedure in a S2Method script. The method is somehow related to the jobs provided by the tasks
		///    and execution plans. One could called them atoms or the last steps on the way down.
		///    <para>
		///       The <b>MethodName</b> is used for three purposes:
		///       <list type="bullet">
		///          <item>
		///             For identifying the right S2 procedure to call.
		///          </item>
		///          <item>
		///             For creating a descriptive name for a job.
		///          </item>
		///          <item>
		///             For labeling the job in the queue.
		///          </item>
		///       </list>
		///    </para>
		/// </remarks>
		string MethodName { get; set; }
	}

	public partial interface IMethodDefinition : IParameterDescriptionContainer
	{
		/// <summary>
		///    Gets the enumeration of <see cref="IScriptParameterDescription"/>
		/// </summary>
		new IEnumerable<IScriptParameterDescription> ParameterDescriptions { get; }

		/// <summary>
		///    Propagates a <see cref="IScriptParameterDescription"/> difinition the the next parameter description in the sample list.
		/// </summary>
		/// <remarks>
		///    The chain of parameter definition is an inner-directed procedure of the plugin repository and not configured by the user.
		/// </remarks>
		new void PropagateParameterDefinition(IScriptParameterDescription parameterDescription);
	}
}
