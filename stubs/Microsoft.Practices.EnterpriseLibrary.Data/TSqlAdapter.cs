// Part of the Enterprise Library data block stand-in: the given SQL was written for SQL Server and runs here on
// PostgreSQL. The T-SQL constructs it uses that PostgreSQL lacks are adapted, and only those:
// [names], GETDATE(), SELECT TOP n, and IF EXISTS (...) BEGIN ... END ELSE BEGIN ... END.
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    internal static class TSqlAdapter
    {
        // The schema uses unquoted names, which PostgreSQL folds to lower case like the unbracketed ones.
        private static readonly Regex Brackets = new Regex(@"\[(\w+)\]");
        private static readonly Regex GetDate = new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex Top = new Regex(@"^(\s*SELECT\s+)TOP\s*\(?\s*(\d+)\s*\)?\s+", RegexOptions.IgnoreCase);
        private static readonly Regex IfExists = new Regex(
            @"^\s*IF\s+EXISTS\s*\((?<cond>.*?)\)\s*BEGIN\s+(?<then>.*?)\s+END\s+ELSE\s+BEGIN\s+(?<else>.*?)\s+END\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        internal static string Adapt(string sql)
        {
            sql = Brackets.Replace(sql, "$1");
            sql = GetDate.Replace(sql, "LOCALTIMESTAMP");
            Match top = Top.Match(sql);
            if (top.Success)
            {
                sql = top.Groups[1].Value + sql.Substring(top.Length).TrimEnd(' ', '\t', '\r', '\n', ';') + " LIMIT " + top.Groups[2].Value;
            }
            return sql;
        }

        /// <summary>
        /// A copy of the command, on the given connection, holding the adapted SQL. An IF EXISTS is decided
        /// here by running its condition with the same parameters; the copy then holds the branch to run.
        /// </summary>
        internal static DbCommand Prepare(DbCommand command, DbConnection connection, DbTransaction transaction)
        {
            string sql = Adapt(command.CommandText);
            Match ifExists = IfExists.Match(sql);
            if (ifExists.Success)
            {
                using (DbCommand condition = Copy(command, connection, transaction, "SELECT EXISTS (" + ifExists.Groups["cond"].Value + ")"))
                {
                    sql = (bool)condition.ExecuteScalar() ? ifExists.Groups["then"].Value : ifExists.Groups["else"].Value;
                }
            }
            return Copy(command, connection, transaction, sql);
        }

        private static DbCommand Copy(DbCommand command, DbConnection connection, DbTransaction transaction, string sql)
        {
            DbCommand copy = connection.CreateCommand();
            copy.Transaction = transaction;
            copy.CommandType = command.CommandType;
            copy.CommandTimeout = command.CommandTimeout;
            copy.CommandText = sql;
            foreach (DbParameter parameter in command.Parameters)
            {
                DbParameter p = copy.CreateParameter();
                p.ParameterName = parameter.ParameterName;
                p.DbType = parameter.DbType;
                p.Direction = parameter.Direction;
                p.Size = parameter.Size;
                p.Value = parameter.Value;
                copy.Parameters.Add(p);
            }
            return copy;
        }
    }
}
