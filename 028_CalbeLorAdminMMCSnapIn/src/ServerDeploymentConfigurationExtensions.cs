using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Provides additional functionality to the ServerDeploymentConfiguration enum
    /// </summary>
    public static class ServerDeploymentConfigurationExtensions
    {
        /// <summary>
        /// Gets equivalent user-readable status information
        /// </summary>
        /// <param name="config">The ServerDeploymentConfiguration value to retrieve the description for</param>
        /// <returns>The description for the provided ServerDeploymentConfiguration value</returns>
        public static string Description(this ServerDeploymentConfiguration config)
        {
            // Any value other than OnCloud or OnPremise gives the literal "Disconnected", not a
            // resource string.
            string status = "Disconnected";

            switch (config)
            {
                case ServerDeploymentConfiguration.OnCloud:
                    status = txtres.SiteStatus_OnCloud;
                    break;

                case ServerDeploymentConfiguration.OnPremise:
                    status = txtres.SiteStatus_OnPremise;
                    break;
            }

            return status;
        }
    }
}
