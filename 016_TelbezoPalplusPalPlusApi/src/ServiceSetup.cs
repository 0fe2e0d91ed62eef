using System;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// A service registered with a <see cref="ServiceFactoryBase"/>: its contract type and the instance that implements it.
    /// </summary>
    public class ServiceSetup
    {
        public ServiceSetup(Type serviceType, IService serviceInstance)
        {
            ServiceType = serviceType;
            ServiceInstance = serviceInstance;
        }

        public Type ServiceType { get; private set; }

        public IService ServiceInstance { get; private set; }
    }
}
