// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data.Database (Enterprise Library data access block),
// which is not to be had here. It runs commands on PostgreSQL through Npgsql; the T-SQL constructs the
// given SQL uses that PostgreSQL lacks are adapted by TSqlAdapter, and only those.
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        private readonly string connectionString;
        private readonly DbProviderFactory dbProviderFactory;

        protected Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            if (string.IsNullOrEmpty(connectionString)) throw new ArgumentException("The connection string is empty.", "connectionString");
            if (dbProviderFactory == null) throw new ArgumentNullException("dbProviderFactory");
            this.connectionString = connectionString;
            this.dbProviderFactory = dbProviderFactory;
        }

        /// <summary>A new, closed connection to the database.</summary>
        public virtual DbConnection CreateConnection()
        {
            DbConnection connection = dbProviderFactory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        public virtual DbCommand GetSqlStringCommand(string query)
        {
            if (string.IsNullOrEmpty(query)) throw new ArgumentException("The query is empty.", "query");
            DbCommand command = dbProviderFactory.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            return command;
        }

        public virtual void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public virtual int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                // Each call rewrites the command for PostgreSQL through TSqlAdapter before running
                // it. The library does no such rewriting and runs the command on its provider as
                // given.
                using (DbCommand run = TSqlAdapter.Prepare(command, connection, null))
                {
                    return run.ExecuteNonQuery();
                }
            }
        }

        public virtual object ExecuteScalar(DbCommand command)
        {
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                using (DbCommand run = TSqlAdapter.Prepare(command, connection, null))
                {
                    return run.ExecuteScalar();
                }
            }
        }

        /// <summary>The reader owns its connection: closing the reader closes the connection.</summary>
        public virtual IDataReader ExecuteReader(DbCommand command)
        {
            DbConnection connection = CreateConnection();
            try
            {
                connection.Open();
                DbCommand run = TSqlAdapter.Prepare(command, connection, null);
                return run.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Close();
                throw;
            }
        }

        public virtual void LoadDataSet(DbCommand command, DataSet dataSet, string tableName)
        {
            using (IDataReader reader = ExecuteReader(command))
            {
                dataSet.Load(reader, LoadOption.OverwriteChanges, tableName);
            }
        }
    }
}
