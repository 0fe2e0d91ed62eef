/*
 * Combines the volatile object and vial contracts and adds an integer MaxIndex parameter accessor.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    public interface IVolatileVial : IVolatileObject, IVial
    {
        ParameterAccessor<int> MaxIndex { get; }
    }
}
