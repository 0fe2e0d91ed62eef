using System.Diagnostics.CodeAnalysis;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
	/// <summary>
	/// Defines properties for script parameter.
	/// </summary>
	public interface IScriptParameterFactory : IParameterFactory
	{
		/// <summary>
		/// Gets or sets the BaseType.
		/// </summary>
		/// <value>A string.</value>
		[SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
		string BaseType { get; set; }

		/// <summary>
		/// Gets or sets the QualifiedName.
		/// </summary>
		/// <value>A string.</value>
		string QualifiedName { get; set; }

		/// <summary>
		/// Gets or sets the UnitFamily.
		/// </summary>
		/// <value>A string.</value>
		string UnitFamily { get; set; }
	}
}
