using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.SampleLibrary
{
	/// <summary>
	///    Provides the context used for parsing and validating scripts.
	/// </summary>
	public interface IContext
	{
		/// <summary>
		///    Gets or sets the <see cref="ParserEnvironment"/>.
		/// </summary>
		ParserEnvironment ParserEnvironment { get; set; }

		/// <summary>
		/// Gets the error logger.
		/// </summary>
		ErrorLogger ErrorLogger { get; }

		/// <summary>
		/// Gets or sets the data cache for machine object information
		/// </summary>
		IMachineLayerAccess MachineLayerAccess { get; set; }

		/// <summary>
		/// Gets or sets the activity session.
		/// </summary>
		IActivitySession ActivitySession { get; set; }
	}
}
