using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Spezialized
{
    public enum TrayKind
    {
        /// <summary>
        /// Zero makes None the value of any unset TrayKind field, which is separate from Unknown.
        /// </summary>
        None = 0,
        Unknown,
        Rack,
        Wellplate,
        RackCustom,
        WellplateCustom,
        // Names the driver's code uses for the same kinds: a vial tray, a custom vial rack, a custom well plate.
        Tray = Rack,
        VialHolder = RackCustom,
        WellplateProxy = WellplateCustom,
        // Names the integration controls' tray views use: the same rectangular rack and well plate kinds, and other tray formats.
        RackRectangle = Rack,
        WellPlateRectangle = Wellplate,
        WellPlateCustom = WellplateCustom,
        Tube = WellplateCustom + 1,
        Liner,
        HPLCPlate,
        SBS96,
        SBS384
    }
}
