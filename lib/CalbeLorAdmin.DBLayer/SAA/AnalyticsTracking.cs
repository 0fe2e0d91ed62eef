using System.Configuration;

namespace CalbeLorAdmin.DBLayer.SAA
{
    public static class AnalyticsTracking
    {
        /// <summary>
        /// How this site is installed ("OnPremise" or "OnCloud"), from the appSetting InstallationType;
        /// "Unknown" when it is not set.
        /// </summary>
        public static string GetInstallationType()
        {
            return ConfigurationManager.AppSettings["InstallationType"] ?? "Unknown";
        }
    }
}
