using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.OfflineMachineServices
{
	// class exposed but only here. Cannot be interact by others assemblies
	internal class DriverOfflineServiceFactory : ServiceFactoryBase
	{
		public DriverOfflineServiceFactory()
		{
		}

		/// <summary>
		/// Makes the protected RegisterService callable so offline code can fill the factory with
		/// service instances.
		/// </summary>
		public void Register(Type type, IService service) { this.RegisterService(type, service); }
	}
}
