/*
 * Describes a penetrable wash source by combining both contracts and adding an integer MaxIndex
 * parameter accessor.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    public interface IWashLiner : IPenetratable, IWashSource
    {
        ParameterAccessor<int> MaxIndex { get; }
    }
}
