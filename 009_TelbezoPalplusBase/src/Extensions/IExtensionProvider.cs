namespace Telbezo.Palplus.Base.Extensions
{
    /// <summary>
    /// Common interface for all extension providers.
    /// </summary>
    public interface IExtensionProvider 
    {
        /// <summary>
        /// Gets the flag to indicate whether or not it's an extension for the core.
        /// </summary>
        bool IsCoreExtension { get; }
    }
}
