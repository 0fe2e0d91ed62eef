/*
 * Looks up a service object by interface type, untyped or generic.
 */
using System;

namespace Telbezo.Palplus.Integration.Driver
{
    public interface IServiceLocator
    {
        object GetService(Type interfaceType);

        T GetService<T>();
    }
}
