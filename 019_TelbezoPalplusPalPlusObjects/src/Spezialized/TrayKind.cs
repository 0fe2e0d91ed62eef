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
        WellplateCustom
    }
}
