using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Defines methods for exchanging process recipe data between the 'ScriptManager' tab panel controls and the execution runtime engine.
	/// </summary>
	/// <remarks>
	///    <para>
	///       The interface specifies property accessors and a function for obtaining a list of currently defined control parameters. It is used for
	///       the three tabs 'Method', 'Output Values', and 'Setpoints' as well as for the script and job builder interfaces and the
	///       'PalPlusScriptAndJobSetupService'.
	///    </para>
	/// </remarks>
	public interface IScriptDefinition : IParameterDescriptionContainer
	{
		/// <summary>
		///    Gets or sets a string: a friendly display name (describes what a particular script will do)
		/// </summary>
		string DisplayName { get; set; }

		/// <summary>
		///    Gets or sets a string: a verbose description (helpful for the script user)
		/// </summary>
		string Description { get; set; }

		/// <summary>
		/// Gets or sets the script version.
		/// </summary>
		/// <value>The script version.</value>
		string ScriptVersion { get; set; }

		/// <summary>
		/// Gets or sets the script source.
		/// </summary>
		/// <value>The script source.</value>
		IScriptSource ScriptSource { get; set; }

		/// <summary>
		///    Gets or sets a collection of <see cref="IScriptParameterDescription"/>: The actual definition of the script in the STS manager tool.
		///   <para>The classes are storing dynamic types depending on the parameter type.</para>
		/// </summary>
		new IEnumerable<IScriptParameterDescription> ParameterDescriptions { get; set; }

		/// <summary>
		/// Gets or sets the return value of the script.
		/// </summary>
		IScriptParameterDescription ReturnValue { get; set; }

		/// <summary>
		/// Gets or sets the job processing instruction.
		/// </summary>
		/// <value>The job processing instruction.</value>
		JobProcessingInstruction ProcessingInstruction { get; set; }
	}
}
