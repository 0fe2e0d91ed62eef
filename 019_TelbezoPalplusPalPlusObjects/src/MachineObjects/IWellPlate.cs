/*
 * Extends the tray contract with well plate parameters: an integer MaxIndex, a double MaxVolume, a
 * Vector WipeOffOffset and a boolean CanWipeOff.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    public interface IWellPlate : ITray
    {
        ParameterAccessor<int> MaxIndex { get; }

        ParameterAccessor<double> MaxVolume { get; }

        ParameterAccessor<Vector> WipeOffOffset { get; }

        ParameterAccessor<bool> CanWipeOff { get; }
    }
}
