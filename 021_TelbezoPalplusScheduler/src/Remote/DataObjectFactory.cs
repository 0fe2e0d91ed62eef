using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using SampleExecutionInformation=Telbezo.Palplus.Scheduler.DtoImplementation.SampleExecutionInformation;

namespace Telbezo.Palplus.Scheduler.Remote 
{
    /// <summary>
	/// Creates data transfer objects from implementation objects.
	/// </summary>
	internal class DataObjectFactory
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DataObjectFactory"/> class.
		/// </summary>
		public DataObjectFactory() {
		}

		#endregion
	}
}
