namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// A reading of the front-panel knob, as returned by <see cref="IHardwareAccessService.WaitForKnobReading"/>.
    /// </summary>
    public class WheelData
    {
    }
}
