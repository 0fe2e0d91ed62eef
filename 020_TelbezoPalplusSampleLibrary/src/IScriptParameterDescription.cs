using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	/// Implements serialization/deserialization routine for parameter definitions used by GenericJobItem only.
	/// Used for data exchange between 'ScriptManager', 'MethodDefinition', 'SampleDefinition', and 'ScriptDefinition'.
	/// </summary>
	public interface IScriptParameterDescription : IParameterDescription
	{
		/// <summary>
		/// Gets or sets the unit family of the parameter
		/// </summary>
		string UnitFamily { get; set; }

		/// <summary>
		/// Gets or sets the qualified name of the parameter
		/// </summary>
		string QualifiedName { get; set; }

		/// <summary>
		/// Gets or sets the type of the base.
		/// </summary>
		string BaseType { get; set; }
	}
}
