using System;

namespace CalbeLor.Admin.Common
{
    /// <summary>
    /// Marks a service operation that a site deployed as a hosted (HHS) service does not offer; a host that deploys
    /// the service that way leaves the operation out. On-premise hosts offer it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class DisableForHHSAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a service operation that a site deployed to the cloud (Azure) does not offer, such as one that asks
    /// about the Windows identity the service runs as; on-premise hosts offer it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class DisableForAzureDeploymentAttribute : Attribute
    {
    }
}
