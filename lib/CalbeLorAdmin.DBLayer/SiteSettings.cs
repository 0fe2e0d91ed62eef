/*
 * Stores the console's site-wide settings in the configuration database: the e-mail server, remote
 * authorisation and logging level, plus the integration rows. Each single-row setting is replaced
 * whole. One AddOnStore.InTransaction call deletes every row and inserts the new one, so the table
 * holds just that row once the transaction commits. Integration rows are instead added and updated
 * one at a time. Their OpLock column acts as a version stamp: an add returns the new ID and stamp,
 * and an update succeeds only while the caller's stamp still matches the stored one.
 */
using System.Data;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Logging;
using CalbeLorAdmin.DBSchema.Messaging;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.DBSchema.RemoteAuthorisation;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>The settings the admin console stores: the e-mail server and remote authorisation (one row each).</summary>
    public static partial class ServerConfigurations
    {
        /// <summary>Makes the data set's first row the site's e-mail server settings.</summary>
        public static void UpdateEmailServerConfiguration(EmailServerConfiguration config)
        {
            // Only the first row of the data set's table is read and any others are ignored. An
            // empty table makes this indexer throw before the transaction starts, so the stored
            // settings stay as they were.
            EmailServerConfiguration.EmailServerConfigurationRow row = config._EmailServerConfiguration[0];
            AddOnStore.InTransaction((db, tran) =>
            {
                // The table is emptied first, so after the insert it holds exactly one row however
                // many it had before.
                AddOnStore.NonQuery(db, tran, "DELETE FROM tblEmailServerConfiguration");
                // The ::int and ::smallint casts make the database convert the port and SSL values
                // it receives into the column types.
                AddOnStore.NonQuery(db, tran, @"INSERT INTO tblEmailServerConfiguration (ServerName, Port, UseSSL, UserLogin, UserPassword, FromAddress, ReplyAddress)
VALUES (@server, @port::int, @ssl::smallint, @login, @password, @from, @reply)", "@server", AddOnStore.Value(row, "ServerName"), "@port", AddOnStore.Value(row, "Port"),
                    "@ssl", AddOnStore.Value(row, "UseSSL"), "@login", AddOnStore.Value(row, "UserLogin"), "@password", AddOnStore.Value(row, "UserPassword"),
                    "@from", AddOnStore.Value(row, "FromAddress"), "@reply", AddOnStore.Value(row, "ReplyAddress"));
            });
        }

        /// <summary>Makes the data set's first row the site's remote authorisation settings.</summary>
        public static void UpdateRemoteAuthorisationConfiguration(RemoteAuthorisationConfig config)
        {
            // As with the e-mail settings, only the first row is used, and an empty table throws
            // here before anything is deleted.
            RemoteAuthorisationConfig.RemoteAuthorisationConfigurationRow row = config.RemoteAuthorisationConfiguration[0];
            AddOnStore.InTransaction((db, tran) =>
            {
                // Deleting every row before the insert keeps the table at a single row.
                AddOnStore.NonQuery(db, tran, "DELETE FROM tblRemoteAuthorisationConfiguration");
                // IncludeLink is cast to smallint in SQL, so the flag is stored as a number.
                AddOnStore.NonQuery(db, tran, "INSERT INTO tblRemoteAuthorisationConfiguration (WebSite, IncludeLink) VALUES (@site, @link::smallint)",
                    "@site", AddOnStore.Value(row, "WebSite"), "@link", AddOnStore.Value(row, "IncludeLink"));
            });
        }
    }

    /// <summary>How much the site's clients log: one level (tblLogging), a log4net level's value.</summary>
    public static class LoggingLevels
    {
        /// <summary>
        /// Loads every tblLogging row into a new Logging data set. If the table is empty, the data
        /// set comes back with no rows; if several rows exist, the lowest level comes first.
        /// </summary>
        public static Logging LoggingGet()
        {
            Logging ds = new Logging();
            ConfigDb.Load(ds, ds.tblLogging.TableName, @"SELECT LoggingLevel AS ""LoggingLevel"" FROM tblLogging ORDER BY LoggingLevel");
            return ds;
        }

        /// <summary>
        /// Replaces the stored level in one transaction, deleting every row first so that exactly
        /// one remains. The value is not checked against any range here.
        /// </summary>
        public static void LoggingUpdate(int level)
        {
            AddOnStore.InTransaction((db, tran) =>
            {
                AddOnStore.NonQuery(db, tran, "DELETE FROM tblLogging");
                AddOnStore.NonQuery(db, tran, "INSERT INTO tblLogging (LoggingLevel) VALUES (@level)", "@level", level);
            });
        }
    }

    /// <summary>The site's Office 365 integrations (tblOffice365Integration).</summary>
    public static class Office365Integrations
    {
        /// <summary>
        /// Each column is aliased under its quoted mixed-case name, because the database folds
        /// unquoted identifiers to lower case. The aliases make the result columns match the data
        /// set's column names when loaded.
        /// </summary>
        private const string COLUMNS = @"SELECT Office365IntegrationID AS ""Office365IntegrationID"", Office365SharePointAddress AS ""Office365SharePointAddress"",
 Office365ApplicationID AS ""Office365ApplicationID"", Office365ApplicationSecret AS ""Office365ApplicationSecret"",
 Office365ApplicationContextToken AS ""Office365ApplicationContextToken"", OpLock AS ""OpLock"" FROM tblOffice365Integration";

        /// <summary>The integrations with the IDs given; every one where none are given.</summary>
        public static Office365Integration Office365IntegrationGet(params int[] ids)
        {
            Office365Integration ds = new Office365Integration();
            // With no IDs the query has no filter. Otherwise the IDs travel as one comma-separated
            // text parameter that string_to_array splits and casts back to ints. For ids 3 and 7
            // the row must match any of {3,7}, and unknown IDs simply return no rows.
            if (ids.Length == 0)
                ConfigDb.Load(ds, ds.tblOffice365Integration.TableName, COLUMNS + " ORDER BY Office365IntegrationID");
            else
                ConfigDb.Load(ds, ds.tblOffice365Integration.TableName, COLUMNS + " WHERE Office365IntegrationID = ANY (string_to_array(@ids, ',')::int[]) ORDER BY Office365IntegrationID",
                    "@ids", ConfigDb.Join(ids));
            return ds;
        }

        /// <summary>Records the row as a new integration; its ID and version stamp come back.</summary>
        public static LockingInfo Office365IntegrationAdd(Office365Integration.tblOffice365IntegrationRow row)
        {
            // RETURNING hands back the ID and OpLock that the database gives the new row, in a
            // single result row.
            using (IDataReader reader = AddOnStore.Reader(@"INSERT INTO tblOffice365Integration (Office365SharePointAddress, Office365ApplicationID,
 Office365ApplicationSecret, Office365ApplicationContextToken) VALUES (@address, @application, @secret, @token) RETURNING Office365IntegrationID, OpLock",
                "@address", AddOnStore.Value(row, "Office365SharePointAddress"), "@application", AddOnStore.Value(row, "Office365ApplicationID"),
                "@secret", AddOnStore.Value(row, "Office365ApplicationSecret"), "@token", AddOnStore.Value(row, "Office365ApplicationContextToken")))
            {
                reader.Read();
                // The caller keeps this stamp and supplies it as the row's OpLock on its next
                // update.
                return new LockingInfo(reader.GetInt32(0), (byte[])reader[1]);
            }
        }

        /// <summary>Stores the changed integration where its OpLock still stands; the new version stamp comes back.</summary>
        public static LockingInfo Office365IntegrationUpdate(Office365Integration.tblOffice365IntegrationRow row)
        {
            // The WHERE clause matches only while the stored OpLock still equals the row's. A
            // change by another user since the read, or a deleted row, leaves nothing to update
            // and RETURNING yields no row.
            object stamp = ConfigDb.Scalar(@"UPDATE tblOffice365Integration SET Office365SharePointAddress = @address, Office365ApplicationID = @application,
 Office365ApplicationSecret = @secret, Office365ApplicationContextToken = @token WHERE Office365IntegrationID = @id AND OpLock = @lock::bytea RETURNING OpLock",
                "@address", AddOnStore.Value(row, "Office365SharePointAddress"), "@application", AddOnStore.Value(row, "Office365ApplicationID"),
                "@secret", AddOnStore.Value(row, "Office365ApplicationSecret"), "@token", AddOnStore.Value(row, "Office365ApplicationContextToken"),
                "@id", row.Office365IntegrationID, "@lock", AddOnStore.Value(row, "OpLock"));
            // No stamp means no row matched the ID and lock, which is reported as a concurrency
            // conflict rather than as success.
            if (stamp == null)
            {
                throw new DBConcurrencyException("The Office 365 integration was changed or deleted by another user.");
            }
            // The new stamp replaces the old one, so the caller can update again without
            // reloading.
            return new LockingInfo(row.Office365IntegrationID, (byte[])stamp);
        }
    }
}
