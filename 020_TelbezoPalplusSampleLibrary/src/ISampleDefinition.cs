using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// Defines methods for MethodSample Builder's SetpointDefinitions (IMethodDefinition) and <see cref="IScriptDefinition"/>.
	/// </summary>
	public interface ISampleDefinition : IParameterDescriptionContainer, IParameterContainer
	{
		/// <summary>
		/// Gets the enumeration of <see cref="IScriptParameterDescription"/>
		/// </summary>
		new IEnumerable<IScriptParameterDescription> ParameterDescriptions { get; }

		/// <summary>
		/// Propagates a <see cref="IScriptParameterDescription"/> difinition the the next parameter description in the sample list.
		/// </summary>
		new void PropagateParameterDefinition(IScriptParameterDescription parameterDescription);
	}
}
