using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>
    /// Parameterised commands on the configuration database, each on a connection of its own. Parameters are given
    /// as name/value pairs (@name): enums go as their number, Guids as text, flags as 1/0. A list goes as one text
    /// value joined with commas, which the SQL splits (string_to_array). A null value is sent as text, so the SQL
    /// casts it where the column is not text.
    /// </summary>
    internal static class ConfigDb
    {
        internal static DbCommand Command(Database db, string sql, object[] nameValuePairs)
        {
            DbCommand cmd = db.GetSqlStringCommand(sql);
            for (int i = 0; i < nameValuePairs.Length; i += 2)
            {
                object value = nameValuePairs[i + 1];
                if (value is Enum) value = Convert.ToInt32(value);
                else if (value is Guid) value = value.ToString();
                else if (value is bool) value = (bool)value ? 1 : 0;
                db.AddInParameter(cmd, (string)nameValuePairs[i], TypeOf(value), value ?? DBNull.Value);
            }
            return cmd;
        }

        private static DbType TypeOf(object value)
        {
            if (value is int) return DbType.Int32;
            if (value is long) return DbType.Int64;
            if (value is short) return DbType.Int16;
            if (value is DateTime) return DbType.DateTime;
            if (value is byte[]) return DbType.Binary;
            return DbType.String;
        }

        /// <summary>The values joined as one list parameter.</summary>
        internal static string Join<T>(IEnumerable<T> values)
        {
            return values == null ? string.Empty : string.Join(",", values);
        }

        internal static List<T> List<T>(string sql, Func<IDataRecord, T> read, params object[] nameValuePairs)
        {
            Database db = DatabaseFactory.CreateDefault();
            List<T> list = new List<T>();
            using (IDataReader reader = db.ExecuteReaderWithRetry(Command(db, sql, nameValuePairs)))
            {
                while (reader.Read())
                {
                    list.Add(read(reader));
                }
            }
            return list;
        }

        /// <summary>The first column of the first row; null where there is no row or the value is NULL.</summary>
        internal static object Scalar(string sql, params object[] nameValuePairs)
        {
            Database db = DatabaseFactory.CreateDefault();
            object value = db.ExecuteScalar(Command(db, sql, nameValuePairs));
            return value == DBNull.Value ? null : value;
        }

        internal static int NonQuery(string sql, params object[] nameValuePairs)
        {
            Database db = DatabaseFactory.CreateDefault();
            return db.ExecuteNonQueryWithRetry(Command(db, sql, nameValuePairs));
        }

        internal static void Load(DataSet ds, string tableName, string sql, params object[] nameValuePairs)
        {
            Database db = DatabaseFactory.CreateDefault();
            db.LoadDataSet(Command(db, sql, nameValuePairs), ds, tableName);
        }

        internal static string Text(IDataRecord record, int i)
        {
            return record.IsDBNull(i) ? null : Convert.ToString(record[i]);
        }

        internal static int Int(IDataRecord record, int i)
        {
            return record.IsDBNull(i) ? 0 : Convert.ToInt32(record[i]);
        }
    }
}
