/*
 * Needle guide kinds; NotSpecified is 0, the default for unset values.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules.Updateable
{
    public enum NeedleGuideTypeOptions
    {
        NotSpecified = 0,
        Magn10or20mL = 1,
        Magn2mL = 2,
        FoilCutter = 3,
        NonMagn2mL = 4,
    }
}
