using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.TaskManagement;
using Npgsql;

namespace CalbeLorAdmin.Kernel
{
    /// <summary>
    /// The site's side of the admin service: where its configuration database is (the connection string
    /// CalbeLorConfiguration of this program's .config), the database's state and version, the site's parameters,
    /// and the database servers the console may pick from. SQL Server does not run here: the servers are
    /// PostgreSQL servers, and a configuration database is created and updated from the shipped schema.
    /// </summary>
    public static partial class SrvcAcc
    {
        /// <summary>The site parameter that holds restricted (admin) mode, "True" or "False".</summary>
        public const string RESTRICTED_MODE_PARAMETER = "SiteRestrictedMode";

        /// <summary>The maintenance database every PostgreSQL server has, reached to list and create databases.</summary>
        private const string MAINTENANCE_DATABASE = "postgres";

        #region Site state

        /// <summary>
        /// The configuration database's state and versions: Registered once it holds a configuration of the
        /// site, Incomplete while it is not named, not there or not created from the schema (no versions then).
        /// </summary>
        public static bool SiteStatus(IWin32Window owner, out SiteState state, out Version activeVersion, out Version initialVersion)
        {
            state = SiteState.Incomplete;
            activeVersion = null;
            initialVersion = null;
            try
            {
                NpgsqlConnectionStringBuilder config = ConfigConnection();
                if (config == null || string.IsNullOrEmpty(config.Database))
                    return false;
                Version active, initial;
                if (!ReadVersions(config, out active, out initial))
                    return false;
                activeVersion = active;
                initialVersion = initial;
                state = SiteState.Registered;
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the site's status failed.", ex);
            }
        }

        /// <summary>Puts the site into restricted (admin) mode or takes it out.</summary>
        public static bool SiteAdminModeSet(IWin32Window owner, bool restricted)
        {
            try
            {
                SaveParameter(RESTRICTED_MODE_PARAMETER, restricted.ToString());
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Changing the site's restricted mode failed.", ex);
            }
        }

        #endregion

        #region Configuration database

        /// <summary>The server and database of the configuration database, as the connection string names them.</summary>
        public static bool ConfigDBParametersGet(IWin32Window owner, out string server, out string database)
        {
            server = null;
            database = null;
            NpgsqlConnectionStringBuilder config = ConfigConnection();
            if (config == null)
                return Failed(owner, "No configuration database is set up for the site (connection string '" + DatabaseFactory.CONFIGURATION_DATABASE + "').", null);
            server = config.Host;
            database = config.Database;
            return false;
        }

        /// <summary>
        /// Points the site at another configuration database: the connection string in this program's .config
        /// takes the server and database, keeping the rest (port, user, password).
        /// </summary>
        public static bool ConfigDBParametersSave(IWin32Window owner, string server, string database)
        {
            try
            {
                NpgsqlConnectionStringBuilder config = ConfigConnection() ?? new NpgsqlConnectionStringBuilder();
                config.Host = server;
                config.Database = database;

                Configuration file = ConfigurationManager.OpenMappedExeConfiguration(
                    new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile },
                    ConfigurationUserLevel.None);
                ConnectionStringSettings settings = file.ConnectionStrings.ConnectionStrings[DatabaseFactory.CONFIGURATION_DATABASE];
                if (settings == null)
                    file.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings(DatabaseFactory.CONFIGURATION_DATABASE, config.ConnectionString));
                else
                    settings.ConnectionString = config.ConnectionString;
                file.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("connectionStrings");
                DropCachedConfiguration();
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the configuration database's server and name failed.", ex);
            }
        }

        /// <summary>
        /// Whether <paramref name="database"/> on <paramref name="server"/> can be reached and holds a configuration
        /// database; <paramref name="reason"/> says why not.
        /// </summary>
        public static bool ConfigDBTestConnection(IWin32Window owner, string server, string database, out string reason)
        {
            reason = null;
            try
            {
                Version active, initial;
                if (!ReadVersions(ConnectionTo(server, database), out active, out initial))
                    reason = "The database \"" + database + "\" on server \"" + server + "\" is not a configuration database.";
            }
            catch (Exception ex)
            {
                reason = ex.Message;
            }
            return reason != null;
        }

        /// <summary>Whether the database server can be reached with the site's credentials.</summary>
        public static bool VerifyServerAccess(IWin32Window owner, string server)
        {
            try
            {
                using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionTo(server, MAINTENANCE_DATABASE).ConnectionString))
                    connection.Open();
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "The database server \"" + server + "\" cannot be reached.", ex);
            }
        }

        /// <summary>
        /// Starts creating the configuration database <paramref name="database"/> on <paramref name="server"/> from the
        /// shipped schema as the task <paramref name="taskId"/>; the task's result is the database's version.
        /// </summary>
        public static bool ConfigDBStartCreate(IWin32Window owner, Guid taskId, string server, string database)
        {
            return StartTask(owner, taskId, "Creating the configuration database failed.", () =>
            {
                using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionTo(server, MAINTENANCE_DATABASE).ConnectionString))
                {
                    connection.Open();
                    using (NpgsqlCommand exists = new NpgsqlCommand("SELECT COUNT(*) FROM pg_database WHERE datname = @name", connection))
                    {
                        exists.Parameters.AddWithValue("name", database);
                        if (Convert.ToInt32(exists.ExecuteScalar()) > 0)
                            throw new InvalidOperationException("A database named \"" + database + "\" already exists on server \"" + server + "\".");
                    }
                    using (NpgsqlCommand create = new NpgsqlCommand("CREATE DATABASE " + QuoteIdentifier(database), connection))
                        create.ExecuteNonQuery();
                }
                return ApplySchema(ConnectionTo(server, database), false);
            });
        }

        /// <summary>
        /// Starts bringing the configuration database up to the shipped schema as the task <paramref name="taskId"/>:
        /// what the database lacks is created, and its active version becomes the schema's.
        /// <paramref name="version"/> is the version before the update.
        /// </summary>
        public static bool ConfigDBStartUpdate(IWin32Window owner, Guid taskId, string server, string database, out string version)
        {
            version = null;
            try
            {
                Version active, initial;
                if (ReadVersions(ConnectionTo(server, database), out active, out initial))
                    version = active.ToString();
            }
            catch (Exception ex)
            {
                return Failed(owner, "The configuration database \"" + database + "\" cannot be read.", ex);
            }
            return StartTask(owner, taskId, "Updating the configuration database failed.", () => ApplySchema(ConnectionTo(server, database), true));
        }

        /// <summary>Where a task started through the console stands; null for one the service does not know.</summary>
        public static bool GetAsyncTaskStatus(IWin32Window owner, string server, Guid taskId, out AsyncTaskStatus status)
        {
            status = AsyncTasks.GetTaskStatus(taskId);
            return false;
        }

        /// <summary>Forgets a finished task.</summary>
        public static bool DeleteAsyncTask(IWin32Window owner, string server, Guid taskId)
        {
            AsyncTasks.DeleteTask(taskId);
            return false;
        }

        #endregion

        #region Database servers

        /// <summary>The database servers the site may use: the server of its configuration database.</summary>
        public static bool GetSqlServerList(IWin32Window owner, out ArrayList servers)
        {
            servers = new ArrayList();
            NpgsqlConnectionStringBuilder config = ConfigConnection();
            if (config != null && !string.IsNullOrEmpty(config.Host))
                servers.Add(config.Host);
            return false;
        }

        /// <summary>
        /// The databases on <paramref name="server"/>, optionally only the one named <paramref name="database"/> or those
        /// <paramref name="databaseOwner"/> owns.
        /// </summary>
        public static bool GetDatabases(IWin32Window owner, string server, DBKind kind, string database, string databaseOwner, out string[] databases)
        {
            databases = new string[0];
            try
            {
                List<string> names = new List<string>();
                using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionTo(server, MAINTENANCE_DATABASE).ConnectionString))
                {
                    connection.Open();
                    using (NpgsqlCommand command = new NpgsqlCommand(
                        "SELECT datname FROM pg_database WHERE NOT datistemplate AND datname <> @maintenance" +
                        " AND (@name::text IS NULL OR datname = @name) AND (@owner::text IS NULL OR pg_get_userbyid(datdba) = @owner) ORDER BY datname", connection))
                    {
                        command.Parameters.AddWithValue("maintenance", MAINTENANCE_DATABASE);
                        command.Parameters.AddWithValue("name", (object)database ?? DBNull.Value);
                        command.Parameters.AddWithValue("owner", (object)databaseOwner ?? DBNull.Value);
                        using (NpgsqlDataReader reader = command.ExecuteReader())
                            while (reader.Read())
                                names.Add(reader.GetString(0));
                    }
                }
                databases = names.ToArray();
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Listing the databases on server \"" + server + "\" failed.", ex);
            }
        }

        #endregion

        #region Parameters

        /// <summary>The site's parameters.</summary>
        public static bool ParametersGetList(IWin32Window owner, out ParametersList parameters)
        {
            parameters = null;
            try
            {
                ParametersList ds = new ParametersList();
                Database().LoadDataSet(Command(@"SELECT ParameterName AS ""ParameterName"", ParameterValue AS ""ParameterValue"" FROM tblParameters ORDER BY ParameterName"),
                    ds, ds.tblParameters.TableName);
                parameters = ds;
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the site's parameters failed.", ex);
            }
        }

        /// <summary>Stores each of the given parameters, adding those the site does not have yet.</summary>
        public static bool ParametersUpdate(IWin32Window owner, ParametersList parameters)
        {
            try
            {
                foreach (ParametersList.tblParametersRow row in parameters.tblParameters)
                    SaveParameter(row.ParameterName, row.IsParameterValueNull() ? null : row.ParameterValue);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the site's parameters failed.", ex);
            }
        }

        /// <summary>Whether the site collects usage data (the parameter TrackingEnabled).</summary>
        public static bool GetTrackingEnabled(IWin32Window owner, out bool enabled)
        {
            enabled = false;
            try
            {
                object value = Database().ExecuteScalar(Command("SELECT ParameterValue FROM tblParameters WHERE ParameterName = @name", "@name", "TrackingEnabled"));
                bool parsed;
                enabled = value is string && bool.TryParse((string)value, out parsed) && parsed;
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading whether usage data is collected failed.", ex);
            }
        }

        private static void SaveParameter(string name, string value)
        {
            Database().ExecuteNonQuery(Command(
                "INSERT INTO tblParameters (ParameterName, ParameterValue) VALUES (@name, @value) ON CONFLICT (ParameterName) DO UPDATE SET ParameterValue = EXCLUDED.ParameterValue",
                "@name", name, "@value", value));
        }

        #endregion

        #region Helpers

        private static Microsoft.Practices.EnterpriseLibrary.Data.Database Database()
        {
            return DatabaseFactory.CreateDefault();
        }

        private static System.Data.Common.DbCommand Command(string sql, params object[] nameValuePairs)
        {
            System.Data.Common.DbCommand command = Database().GetSqlStringCommand(sql);
            for (int i = 0; i < nameValuePairs.Length; i += 2)
                Database().AddInParameter(command, (string)nameValuePairs[i], DbType.String, nameValuePairs[i + 1]);
            return command;
        }

        /// <summary>
        /// Mono's configuration system keeps the .config as it first read it, whatever RefreshSection asks (.NET reads
        /// the section again): its copy is dropped, so that the next read takes the saved file, as a service host that
        /// restarts on a changed .config does.
        /// </summary>
        private static void DropCachedConfiguration()
        {
            const BindingFlags flags = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic;
            object system = typeof(ConfigurationManager).GetField("configSystem", flags)?.GetValue(null);
            FieldInfo cached = system?.GetType().GetField("cfg", flags);
            if (cached != null && cached.FieldType == typeof(Configuration))
                cached.SetValue(system, null);
        }

        /// <summary>The configuration database's connection string; null where the .config names none.</summary>
        private static NpgsqlConnectionStringBuilder ConfigConnection()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[DatabaseFactory.CONFIGURATION_DATABASE];
            return settings == null ? null : new NpgsqlConnectionStringBuilder(settings.ConnectionString);
        }

        /// <summary>
        /// A database on a server, reached with the configuration database's credentials; no server named (as a
        /// company names none) is the configuration database's.
        /// </summary>
        private static NpgsqlConnectionStringBuilder ConnectionTo(string server, string database)
        {
            NpgsqlConnectionStringBuilder builder = ConfigConnection() ?? new NpgsqlConnectionStringBuilder();
            if (!string.IsNullOrEmpty(server))
                builder.Host = server;
            builder.Database = database;
            builder.Pooling = false;
            return builder;
        }

        /// <summary>
        /// The versions the database records; false where it has none (a database not created from the schema).
        /// A database that is not there counts as one without versions.
        /// </summary>
        private static bool ReadVersions(NpgsqlConnectionStringBuilder database, out Version active, out Version initial)
        {
            active = initial = null;
            try
            {
                using (NpgsqlConnection connection = new NpgsqlConnection(database.ConnectionString))
                {
                    connection.Open();
                    using (NpgsqlCommand command = new NpgsqlCommand(
                        "SELECT to_regclass('tblconfigdbversion') IS NOT NULL", connection))
                        if (!(bool)command.ExecuteScalar())
                            return false;
                    using (NpgsqlCommand command = new NpgsqlCommand("SELECT ActiveVersion, InitialVersion FROM tblConfigDBVersion", connection))
                    using (NpgsqlDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read())
                            return false;
                        active = new Version(reader.GetString(0));
                        initial = new Version(reader.GetString(1));
                        return true;
                    }
                }
            }
            catch (PostgresException ex) when (ex.SqlState == "3D000")
            {
                // invalid_catalog_name: no such database
                return false;
            }
        }

        /// <summary>
        /// Runs the shipped schema on the database and returns the version it records. An update creates only what
        /// is missing: each CREATE of the schema is run as its IF NOT EXISTS / OR REPLACE form.
        /// </summary>
        private static string ApplySchema(NpgsqlConnectionStringBuilder database, bool update)
        {
            string script = ShippedSchema();
            if (update)
            {
                script = Regex.Replace(script, @"\bCREATE (TABLE|SEQUENCE) (?!IF NOT EXISTS)", "CREATE $1 IF NOT EXISTS ", RegexOptions.IgnoreCase);
                script = Regex.Replace(script, @"\bCREATE (FUNCTION|TRIGGER) ", "CREATE OR REPLACE $1 ", RegexOptions.IgnoreCase);
            }
            using (NpgsqlConnection connection = new NpgsqlConnection(database.ConnectionString))
            {
                connection.Open();
                using (NpgsqlTransaction transaction = connection.BeginTransaction())
                {
                    using (NpgsqlCommand command = new NpgsqlCommand(script, connection, transaction))
                        command.ExecuteNonQuery();
                    transaction.Commit();
                }
            }
            Version active, initial;
            ReadVersions(database, out active, out initial);
            return active == null ? null : active.ToString();
        }

        /// <summary>The configuration database's schema (lib/CalbeLorAdmin.DBSchema/sql/schema.sql), carried in this assembly.</summary>
        private static string ShippedSchema()
        {
            using (Stream stream = typeof(SrvcAcc).Assembly.GetManifestResourceStream("CalbeLorAdmin.Kernel.schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }

        private static string QuoteIdentifier(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>Runs <paramref name="work"/> as a server task; its result becomes the task's result text.</summary>
        private static bool StartTask(IWin32Window owner, Guid taskId, string failure, Func<string> work)
        {
            try
            {
                AsyncTasks.StartTask(taskId, state =>
                {
                    string result = work();
                    AsyncTaskStatus done = AsyncTaskStatus.CreateSuccess(taskId);
                    done.Result = result;
                    AsyncTasks.UpdateTaskStatus(done);
                }, null, AsyncTaskStartPolicy.Always);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, failure, ex);
            }
        }

        #endregion
    }
}
