namespace Telbezo.Palplus.SampleLibrary
{

/// <summary>
/// Helper base definitions used in tests for fast and flexible definition of activity and skill interpreting.
/// </summary>
public class BaseDefinitions
{
    /// <summary>
    /// Names that must match the capability and parameter names defined on the machine, or lookups
    /// find nothing.
    /// </summary>
    public const string IIncubatorCapability = "IIncubator";
    public const string SignalStateParameterName = "SignalOn";
    public const string SignalSourceParameterName = "Source";
}
}
