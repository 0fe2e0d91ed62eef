namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Marks a module interface as a capability; HasCapability&lt;T&gt; and NewCapability&lt;T&gt; take only these.
    /// </summary>
    public interface ICapability
    {
    }
}
