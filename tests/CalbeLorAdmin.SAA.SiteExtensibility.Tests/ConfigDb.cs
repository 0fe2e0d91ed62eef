using System;
using System.Configuration;
using Npgsql;

namespace CalbeLorAdmin.SAA.SiteExtensibility.Tests
{
    /// <summary>Seeds the configuration database (the one the part's .config names) with rows of one test's own.</summary>
    internal static class ConfigDb
    {
        internal static object Scalar(string sql, params object[] values)
        {
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["CalbeLorConfiguration"].ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("p" + i, values[i]);
                connection.Open();
                return command.ExecuteScalar();
            }
        }
    }
}
