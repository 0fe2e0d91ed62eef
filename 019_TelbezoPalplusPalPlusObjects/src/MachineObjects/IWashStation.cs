/*
 * Describes an indexable composite that serves as both a wash source and a waste target, and
 * exposes integer WashVialCount and MaxIndex accessors.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    public interface IWashStation : IIndexableComposite, IWashSource, IWasteTarget
    {
        ParameterAccessor<int> WashVialCount { get; }

        ParameterAccessor<int> MaxIndex { get; }
    }
}
