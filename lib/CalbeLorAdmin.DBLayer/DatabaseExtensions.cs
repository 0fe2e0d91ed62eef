/*
 * Wraps the Enterprise Library Database reader and non-query calls in a retry loop. WithRetry runs
 * the call up to ATTEMPTS times and catches only Npgsql errors flagged as transient, waiting a
 * little longer after each failure. Any other exception, or a transient one on the last attempt,
 * reaches the caller unchanged.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Npgsql;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>Runs a command again when the database reports a transient failure (a dropped connection, a deadlock...).</summary>
    public static class DatabaseExtensions
    {
        private const int ATTEMPTS = 3;

        public static IDataReader ExecuteReaderWithRetry(this Database database, DbCommand command)
        {
            return WithRetry(() => database.ExecuteReader(command));
        }

        public static int ExecuteNonQueryWithRetry(this Database database, DbCommand command)
        {
            return WithRetry(() => database.ExecuteNonQuery(command));
        }

        private static T WithRetry<T>(Func<T> execute)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    return execute();
                }
                catch (NpgsqlException e) when (e.IsTransient && attempt < ATTEMPTS)
                {
                    // The wait grows with each failure: 200 ms after the first and 400 ms after
                    // the second. On the third attempt the filter is false, so a third failure
                    // propagates.
                    Thread.Sleep(200 * attempt);
                }
            }
        }
    }
}
