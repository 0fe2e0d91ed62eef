/*
 * Runs "@name"-parameterised SQL against the configuration database. Each statement runs either
 * inside a transaction the caller opened or on a connection the library opens and closes itself.
 * Command builds and binds every statement. Load, NonQuery and Scalar choose the transactional or
 * standalone path by whether tran is null, and InTransaction supplies the db and tran those calls
 * share. Reader always opens a connection of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>
    /// Commands on the configuration database run inside a caller's transaction where one is given, else on a
    /// connection of their own. Parameters are named @name.
    /// </summary>
    internal static class AddOnStore
    {
        internal static DbCommand Command(Database db, DbTransaction tran, string sql, params object[] nameValuePairs)
        {
            DbCommand cmd = db.GetSqlStringCommand(sql);
            for (int i = 0; i < nameValuePairs.Length; i += 2)
            {
                object value = nameValuePairs[i + 1];
                db.AddInParameter(cmd, (string)nameValuePairs[i], TypeOf(value), value ?? DBNull.Value);
            }
            // A command meant for a transaction must carry that transaction's connection and the
            // transaction itself, or executing it directly would run outside the transaction.
            if (tran != null)
            {
                cmd.Connection = tran.Connection;
                cmd.Transaction = tran;
            }
            return cmd;
        }

        /// <summary>
        /// Picks the DbType from the runtime type of the value. Anything not listed here, including
        /// null, bool and long, is bound as String.
        /// </summary>
        private static DbType TypeOf(object value)
        {
            if (value is int) return DbType.Int32;
            if (value is short) return DbType.Int16;
            if (value is DateTime) return DbType.DateTime;
            if (value is byte[]) return DbType.Binary;
            return DbType.String;
        }

        internal static void Load(Database db, DbTransaction tran, DataSet ds, string tableName, string sql, params object[] nameValuePairs)
        {
            DbCommand cmd = Command(db, tran, sql, nameValuePairs);
            // Without a transaction, LoadDataSet opens and closes a connection itself. With one,
            // the reader runs on the transaction's connection, and OverwriteChanges replaces any
            // rows with matching keys already in the table.
            if (tran == null)
            {
                db.LoadDataSet(cmd, ds, tableName);
                return;
            }
            using (IDataReader reader = cmd.ExecuteReader())
                ds.Load(reader, LoadOption.OverwriteChanges, tableName);
        }

        internal static int NonQuery(Database db, DbTransaction tran, string sql, params object[] nameValuePairs)
        {
            DbCommand cmd = Command(db, tran, sql, nameValuePairs);
            return tran == null ? db.ExecuteNonQuery(cmd) : cmd.ExecuteNonQuery();
        }

        internal static object Scalar(Database db, DbTransaction tran, string sql, params object[] nameValuePairs)
        {
            DbCommand cmd = Command(db, tran, sql, nameValuePairs);
            // ExecuteScalar gives null when no row comes back and DBNull when the first column is
            // NULL. Both reach callers as null.
            object value = tran == null ? db.ExecuteScalar(cmd) : cmd.ExecuteScalar();
            return value == DBNull.Value ? null : value;
        }

        /// <summary>A reader on a connection of its own, closed with the reader.</summary>
        internal static IDataReader Reader(string sql, params object[] nameValuePairs)
        {
            Database db = DatabaseFactory.CreateDefault();
            return db.ExecuteReader(Command(db, null, sql, nameValuePairs));
        }

        /// <summary>Runs <paramref name="work"/> in one transaction: all of it is stored, or none.</summary>
        internal static void InTransaction(Action<Database, DbTransaction> work)
        {
            Database db = DatabaseFactory.CreateDefault();
            using (DbConnection connection = db.CreateConnection())
            {
                connection.Open();
                // If work throws, Commit is never reached, and disposing the uncommitted
                // transaction rolls everything back.
                using (DbTransaction tran = connection.BeginTransaction())
                {
                    work(db, tran);
                    tran.Commit();
                }
            }
        }

        /// <summary>
        /// Reads a nullable column without the typed row's property. Command then binds the null as
        /// DBNull.
        /// </summary>
        internal static object Value(DataRow row, string column)
        {
            return row.IsNull(column) ? null : row[column];
        }
    }
}
