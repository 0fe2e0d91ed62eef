using System;
using System.Configuration;
using System.IO;

namespace CalbeLorAdmin.AdminAPI
{
    /// <summary>The server's folders, from the application settings (CyraliaSite, LogonPath) and the passport service's address (PassportURL).</summary>
    public static class ServerConfigHelper
    {
        /// <summary>The site's root folder, where add-on files are deployed.</summary>
        public static string CyraliaSite
        {
            get { return ConfigurationManager.AppSettings["CyraliaSite"] ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Site"); }
        }

        /// <summary>The logon folder, which holds the menus.</summary>
        public static string LogonPath
        {
            get { return ConfigurationManager.AppSettings["LogonPath"] ?? Path.Combine(CyraliaSite, "Logon"); }
        }

        /// <summary>The address of the sign-on (passport) service the site's clients use; null where none is set.</summary>
        public static string PassportURL
        {
            get { return ConfigurationManager.AppSettings["PassportURL"]; }
        }
    }
}
