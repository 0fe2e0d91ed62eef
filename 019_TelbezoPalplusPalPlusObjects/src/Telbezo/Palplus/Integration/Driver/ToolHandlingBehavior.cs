namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Possible tool handling behaviors.
    /// </summary>
    public enum ToolHandlingBehavior
    {
        /// <summary>
        /// Indicates that the method is executed automatically by a system injector.
        /// </summary>
        Automatic,

        /// <summary>
        /// Indicates that the method can be used as an autoload script.
        /// A workbench method executed manually can not have a tool handling behavior manual.
        /// </summary>
        Manual,

        /// <summary>
        /// Indicates that the method is executed automatically within the context of an adapter.
        /// </summary>
        Adapter,

        /// <summary>
        /// Indicates that the method can not be executed since necessary modules are not installed.
        /// </summary>
        NotInstalled,

        // Names the driver's code uses for the same behaviors (see Robot.GetToolHandlingType).
        Unknown = NotInstalled,
        None = NotInstalled,
        RobotWithRobotToolHandling = Automatic,
        RobotWithRobotSampleInjection = Manual,
        RobotWithLiquidHandlingAndSampleInjection = Adapter
    }

}
