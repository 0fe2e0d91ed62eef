using System;
using System.Threading;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using Microsoft.ManagementConsole;
using Npgsql;
using Xunit;

namespace CalbeLorAdmin.MMCSnapIn.Tests
{
    /// <summary>
    /// The snap-in as the console stand-in loads it, on a configuration database of the tests' own (created from the
    /// shipped schema, dropped at the end); the test program's .config points back at its database afterwards.
    /// </summary>
    public sealed class SnapInFixture : IDisposable
    {
        private readonly string originalDatabase;

        public SnapInFixture()
        {
            string server, database;
            SrvcAcc.ConfigDBParametersGet(null, out server, out database);
            Server = server;
            originalDatabase = database;
            Database = NewName("mmc_tests");
            CreateDatabase(Database);
            SrvcAcc.ConfigDBParametersSave(null, Server, Database);

            App.Authenticated = false;
            SnapIn = (SAASnapIn)MMCHost.Program.LoadSnapIn(typeof(SAASnapIn).Assembly.Location);
            Root = (RootNode)SnapIn.RootNode;
            RootView = (MessageView)View.Open(Root, Root.ViewDescriptions[Root.ViewDescriptions.DefaultIndex]);
            RootView.Show();
        }

        public string Server { get; private set; }
        public string Database { get; private set; }
        public SAASnapIn SnapIn { get; private set; }
        public RootNode Root { get; private set; }
        public MessageView RootView { get; private set; }

        public static string NewName(string prefix)
        {
            return prefix + "_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>A configuration database made as the server page makes one: a server task run to its end.</summary>
        public AsyncTaskStatus CreateDatabase(string name)
        {
            Guid task = Guid.NewGuid();
            Assert.False(SrvcAcc.ConfigDBStartCreate(null, task, Server, name));
            AsyncTaskStatus status;
            do
            {
                Thread.Sleep(100);
                SrvcAcc.GetAsyncTaskStatus(null, Server, task, out status);
            }
            while (status.Status == AsyncTaskStatus.CheckStatus.Processing);
            return status;
        }

        public void DropDatabase(string name)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(Connection("postgres")))
            {
                connection.Open();
                string dropDatabase = "DROP DATABASE IF EXISTS \"" + name + "\"";
                try
                {
                    using (NpgsqlCommand drop = new NpgsqlCommand(dropDatabase + " WITH (FORCE)", connection))
                        drop.ExecuteNonQuery();
                }
                catch (PostgresException e) when (e.SqlState == "42501")
                {
                    // PostgreSQL 15's FORCE may not end an autovacuum worker on the database (no role owns it);
                    // a plain drop ends that worker itself.
                    using (NpgsqlCommand drop = new NpgsqlCommand(dropDatabase, connection))
                        drop.ExecuteNonQuery();
                }
            }
        }

        /// <summary>The connection string of a database on the tests' server.</summary>
        public string Connection(string database)
        {
            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(
                System.Configuration.ConfigurationManager.ConnectionStrings["CalbeLorConfiguration"].ConnectionString);
            builder.Database = database;
            builder.Pooling = false;
            return builder.ConnectionString;
        }

        public void Dispose()
        {
            SrvcAcc.ConfigDBParametersSave(null, Server, originalDatabase);
            NpgsqlConnection.ClearAllPools();
            DropDatabase(Database);
        }
    }
}
