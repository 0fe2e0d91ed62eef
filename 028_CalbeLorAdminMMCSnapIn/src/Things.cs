using System;
using System.Configuration;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Snap-in wide settings read from the snap-in's configuration (appSettings "DevMode" and
    /// "AdminWebServiceUri"), and the registration states a site can be in.
    /// </summary>
    public static class Things
    {
        public enum RegisterStatus
        {
            NotRegistered,
            Registered,
            DbOutofdate
        }

        /// <summary>
        /// On when appSettings "DevMode" is "true": diagnostic text is then written to files.
        /// </summary>
        public static bool DevMode
        {
            get { return String.Equals(ConfigurationManager.AppSettings["DevMode"], "true", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// The address the admin web service listens on.
        /// </summary>
        public static string AdminWebServiceUri
        {
            get { return ConfigurationManager.AppSettings["AdminWebServiceUri"]; }
        }
    }
}
