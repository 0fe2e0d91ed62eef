/*
 * Reads the server name from the configuration database's connection string. It returns the Host
 * or else the Server key, and null when the setting or both keys are missing.
 */
using System.Configuration;
using System.Data.Common;

namespace CalbeLorAdmin.DBLayer
{
    public static partial class DatabaseFactory
    {
        /// <summary>The server of the configuration database, as its connection string names it.</summary>
        public static string ConfigurationServerName
        {
            get
            {
                ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[CONFIGURATION_DATABASE];
                if (settings == null)
                    return null;
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = settings.ConnectionString };
                object server;
                // DbConnectionStringBuilder matches keys without regard to case, so "host" or
                // "SERVER" are found too.
                return builder.TryGetValue("Host", out server) || builder.TryGetValue("Server", out server) ? (string)server : null;
            }
        }
    }
}
