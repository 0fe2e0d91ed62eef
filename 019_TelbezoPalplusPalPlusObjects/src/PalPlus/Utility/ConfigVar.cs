namespace Telbezo.Palplus.PalPlusObjects.PalPlus.Utility
{
    /// <summary>
    /// Declared type of a configuration-variable parameter (the agitator's PosNConfig); its value is
    /// read and written as a string.
    /// </summary>
    public class ConfigVar
    {
    }
}
