/*
 * Creates proxies of type T, optionally for a given WCF EndpointAddress.
 */
using System.ServiceModel;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	interface IClientProxyFactory<T>
	{
		T CreateProxy();
		T CreateProxy(EndpointAddress endpointAddress);
	}
}
