/*
 * Describes a penetrable waste target that adds an integer MaxIndex parameter accessor.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    public interface IWaste : IPenetratable, IWasteTarget
    {
        ParameterAccessor<int> MaxIndex { get; }
    }
}
