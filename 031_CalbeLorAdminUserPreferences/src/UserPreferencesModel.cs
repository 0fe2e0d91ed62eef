/*
 * Reads the UserPreferences table into memory on first enumeration, keeps a snapshot of each
 * loaded row, and on SubmitChanges writes back the rows whose values differ from their snapshot
 * plus the rows queued for insertion. UserPreferencesModel owns the connection and the SQL.
 * UserPreferenceTable holds the cached rows, the snapshots keyed by row object and the insert
 * queue. UserPreference carries one row's columns and compares their values. The connection is
 * opened only when it was closed and is closed again afterwards, and Dispose forgets the cache so
 * the next enumeration reads the table again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace CalbeLorAdmin.UserPreferences
{
    /// <summary>
    /// The UserPreferences table of the configuration database, queried with LINQ and written back by
    /// SubmitChanges, as a LINQ to SQL data context would. Mono's System.Data.Linq only speaks T-SQL, which
    /// PostgreSQL does not run, so the table's rows are read with plain SQL over the given connection and
    /// the queries run on them; inserted and changed rows are written with parameterised SQL.
    /// </summary>
    public class UserPreferencesModel : IDisposable
    {
        /// <summary>
        /// Used for every read and write; the model never closes a connection it did not open
        /// itself, and never disposes it.
        /// </summary>
        private readonly IDbConnection connection;

        public UserPreferencesModel(IDbConnection connection)
        {
            this.connection = connection;
            // The table keeps a reference back to the model so that its first enumeration can call
            // Load.
            UserPreferences = new UserPreferenceTable(this);
        }

        public UserPreferenceTable UserPreferences { get; private set; }

        /// <summary>Writes the rows added with InsertOnSubmit and the loaded rows that were changed, in one transaction.</summary>
        public void SubmitChanges()
        {
            // Open reports whether this call opened the connection; only then does finally close
            // it, so a connection the caller already opened stays open.
            bool opened = Open();
            try
            {
                using (IDbTransaction transaction = connection.BeginTransaction())
                {
                    // Updates run before inserts, all in one transaction; if a statement throws,
                    // the transaction is disposed without Commit and Submitted is skipped, so the
                    // tracking state stays as it was.
                    foreach (UserPreference row in UserPreferences.Changed())
                    {
                        // Changed yields only loaded rows whose values differ from their snapshot;
                        // the key is used in WHERE and is never written.
                        Command(transaction, "UPDATE UserPreferences SET UserID = @userID, PreferencesKey = @key, Preferences = @preferences, Version = @version WHERE UserPreferencesID = @id", row)
                            .ExecuteNonQuery();
                    }
                    foreach (UserPreference row in UserPreferences.Inserted())
                    {
                        // RETURNING hands back the generated key, which is cast to int and stored
                        // on the entity so that a later update can target it.
                        row.UserPreferencesID = (int)Command(transaction, "INSERT INTO UserPreferences (UserID, PreferencesKey, Preferences, Version) VALUES (@userID, @key, @preferences, @version) RETURNING UserPreferencesID", row)
                            .ExecuteScalar();
                    }
                    transaction.Commit();
                }
                // Reached only after Commit succeeded, so the snapshots and the insert queue are
                // reset only once the rows are written.
                UserPreferences.Submitted();
            }
            finally
            {
                if (opened) connection.Close();
            }
        }

        public void Dispose()
        {
            // Clears only the cached rows, snapshots and pending inserts; the connection's state
            // is left as it was.
            UserPreferences.Clear();
        }

        /// <summary>
        /// Reads every row in one query. Columns are read by position, so the SELECT list must keep
        /// this order. Preferences and Version may be NULL and become null, while the ID, UserID
        /// and PreferencesKey are read without a null check.
        /// </summary>
        internal List<UserPreference> Load()
        {
            List<UserPreference> rows = new List<UserPreference>();
            bool opened = Open();
            try
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT UserPreferencesID, UserID, PreferencesKey, Preferences, Version FROM UserPreferences";
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            rows.Add(new UserPreference
                            {
                                UserPreferencesID = reader.GetInt32(0),
                                UserID = reader.GetInt32(1),
                                PreferencesKey = reader.GetString(2),
                                Preferences = reader.IsDBNull(3) ? null : reader.GetString(3),
                                Version = reader.IsDBNull(4) ? null : reader.GetString(4)
                            });
                        }
                    }
                }
            }
            finally
            {
                if (opened) connection.Close();
            }
            return rows;
        }

        /// <summary>
        /// Returns true only when this call opened the connection, which tells the caller that it
        /// must close it.
        /// </summary>
        private bool Open()
        {
            if (connection.State == ConnectionState.Open) return false;
            connection.Open();
            return true;
        }

        private IDbCommand Command(IDbTransaction transaction, string sql, UserPreference row)
        {
            IDbCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = sql;
            AddParameter(command, "@id", DbType.Int32, row.UserPreferencesID);
            AddParameter(command, "@userID", DbType.Int32, row.UserID);
            AddParameter(command, "@key", DbType.String, row.PreferencesKey);
            AddParameter(command, "@preferences", DbType.String, row.Preferences);
            AddParameter(command, "@version", DbType.String, row.Version);
            return command;
        }

        private static void AddParameter(IDbCommand command, string name, DbType type, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = type;
            // A null property is sent as DBNull.Value, the value ADO.NET uses for SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
    }

    /// <summary>The rows of UserPreferences, read on first use, and the rows to insert on SubmitChanges.</summary>
    public class UserPreferenceTable : IEnumerable<UserPreference>
    {
        private readonly UserPreferencesModel model;
        /// <summary>
        /// Stays null until the first enumeration, then holds the list Load returned for all later
        /// enumerations.
        /// </summary>
        private List<UserPreference> rows;
        /// <summary>
        /// Maps each loaded row object to a copy taken at load or at the last submit;
        /// UserPreference does not override Equals, so keys match by reference and an edited row is
        /// still found.
        /// </summary>
        private readonly Dictionary<UserPreference, UserPreference> loaded = new Dictionary<UserPreference, UserPreference>();
        /// <summary>
        /// Entities passed to InsertOnSubmit stay out of enumeration until SubmitChanges has
        /// written them.
        /// </summary>
        private readonly List<UserPreference> inserted = new List<UserPreference>();

        internal UserPreferenceTable(UserPreferencesModel model)
        {
            this.model = model;
        }

        /// <summary>
        /// Adding the same entity twice queues it twice, and it is then inserted twice.
        /// </summary>
        public void InsertOnSubmit(UserPreference entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            inserted.Add(entity);
        }

        public IEnumerator<UserPreference> GetEnumerator()
        {
            // Loading happens once, and every later enumeration returns the same objects, so a
            // caller's edits persist until SubmitChanges writes them or Dispose drops them.
            if (rows == null)
            {
                rows = model.Load();
                foreach (UserPreference row in rows)
                {
                    loaded[row] = row.Copy();
                }
            }
            return rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal IEnumerable<UserPreference> Inserted()
        {
            return inserted;
        }

        /// <summary>
        /// Compares each loaded row with its snapshot; for example, a row loaded with Version "1"
        /// and then set to "2" is yielded here.
        /// </summary>
        internal IEnumerable<UserPreference> Changed()
        {
            foreach (KeyValuePair<UserPreference, UserPreference> row in loaded)
            {
                if (!row.Key.SameValues(row.Value)) yield return row.Key;
            }
        }

        /// <summary>After SubmitChanges the written rows are the loaded state.</summary>
        internal void Submitted()
        {
            // Inserted rows join the cached list only when it is already loaded; otherwise the
            // next load reads them from the table.
            if (rows != null)
            {
                rows.AddRange(inserted);
                foreach (UserPreference row in inserted) loaded[row] = row.Copy();
            }
            inserted.Clear();
            // Changed is copied into a list first, because assigning into loaded while its lazy
            // enumerator is walking the dictionary would invalidate that enumerator.
            foreach (UserPreference row in new List<UserPreference>(Changed())) loaded[row] = row.Copy();
        }

        internal void Clear()
        {
            rows = null;
            loaded.Clear();
            inserted.Clear();
        }
    }

    /// <summary>A row of UserPreferences: a block of preferences a user (UserID -1: every user, by default) keeps under a key.</summary>
    public class UserPreference
    {
        public int UserPreferencesID { get; set; }
        public int UserID { get; set; }
        public string PreferencesKey { get; set; }
        public string Preferences { get; set; }
        public string Version { get; set; }

        internal UserPreference Copy()
        {
            // A shallow copy is enough because every property is an int or an immutable string.
            return (UserPreference)MemberwiseClone();
        }

        internal bool SameValues(UserPreference other)
        {
            // UserPreferencesID is left out, so editing only the key never marks a row as changed.
            return UserID == other.UserID && PreferencesKey == other.PreferencesKey && Preferences == other.Preferences && Version == other.Version;
        }
    }
}
