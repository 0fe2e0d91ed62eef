using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Npgsql;

namespace CalbeLorAdmin.DBLayer
{
    public static partial class DatabaseFactory
    {
        /// <summary>Name of the connection string, in the application's .config file, of the configuration database.</summary>
        public const string CONFIGURATION_DATABASE = "CalbeLorConfiguration";

        /// <summary>The configuration database, on PostgreSQL, as the application's .config file names it.</summary>
        public static Database CreateDefault()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[CONFIGURATION_DATABASE];
            if (settings == null)
            {
                throw new ConfigurationErrorsException("No connection string '" + CONFIGURATION_DATABASE + "' in the application's configuration file.");
            }
            return new GenericDatabase(settings.ConnectionString, NpgsqlFactory.Instance);
        }
    }
}
