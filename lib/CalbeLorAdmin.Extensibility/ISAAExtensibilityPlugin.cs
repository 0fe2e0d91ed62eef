namespace CalbeLorAdmin.Extensibility
{
    /// <summary>
    /// Marks a class as a plug-in the admin tools can load.
    /// </summary>
    public interface ISAAExtensibilityPlugin
    {
    }
}
