using CalbeLorAdmin.AdminAPI;

namespace CalbeLorAdmin.Kernel
{
    /// <summary>
    /// The console's session with the admin service: whether the user has logged on, and the site it administers.
    /// </summary>
    public static class App
    {
        /// <summary>
        /// Set once the console has reached the admin service and the configuration database (SrvcAcc.Logon).
        /// </summary>
        public static bool Authenticated { get; set; }

        /// <summary>
        /// The site's root folder on the server.
        /// </summary>
        public static string CyraliaSitePath
        {
            get { return ServerConfigHelper.CyraliaSite; }
        }
    }
}
