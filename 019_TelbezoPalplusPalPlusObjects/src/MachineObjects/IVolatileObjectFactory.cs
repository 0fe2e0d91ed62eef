/*
 * Declares a container contract whose implementations expose an integer MaxIndex parameter through
 * a ParameterAccessor.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    public interface IVolatileObjectFactory : IObjectContainer
    {
        ParameterAccessor<int> MaxIndex { get; }
    }
}
