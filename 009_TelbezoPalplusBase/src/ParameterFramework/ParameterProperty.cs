namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Enumeration holding property values
    /// </summary>
    public enum ParameterProperty
    {
        /// <summary>
        /// Minimum value
        /// </summary>
        MinValue = 0,
        /// <summary>
        /// Maximum value
        /// </summary>
        MaxValue = 1,
        /// <summary>
        /// Default value
        /// </summary>
        DefaultValue = 2
    }
}
