/*
 * Reads and writes tblComponent through the Enterprise Library Database that
 * DatabaseFactory.CreateDefault returns. The OpLock column gives optimistic concurrency. Adds and
 * updates bind their six data parameters through AddValues. ExtensionAdd returns the new ID and
 * stamp via RETURNING. ExtensionUpdate writes only when the caller's OpLock still matches the
 * stored one, and returns the fresh stamp.
 */
using System;
using System.Data;
using System.Data.Common;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.SiteExtensions;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>The site extensions recorded in the configuration database (tblComponent), with their installed versions.</summary>
    public static class SiteExtensions
    {
        // Quoted aliases give the DataSet's column names their case (PostgreSQL returns unquoted names in lower case).
        private const string COLUMNS = @"ComponentID AS ""ComponentID"", ComponentAssemblyName AS ""ComponentAssemblyName"",
 ComponentTitle AS ""ComponentTitle"", ComponentInstalledVersionMajor AS ""ComponentInstalledVersionMajor"",
 ComponentInstalledVersionMinor AS ""ComponentInstalledVersionMinor"", ComponentInstalledVersionBuild AS ""ComponentInstalledVersionBuild"",
 ComponentLastUpdate AS ""ComponentLastUpdate"", OpLock AS ""OpLock""";

        public static Component ExtensionsGetList()
        {
            Database db = DatabaseFactory.CreateDefault();
            DbCommand cmd = db.GetSqlStringCommand("SELECT " + COLUMNS + " FROM tblComponent ORDER BY ComponentID");
            Component ds = new Component();
            db.LoadDataSet(cmd, ds, ds.tblComponent.TableName);
            return ds;
        }

        /// <summary>Records a new site extension; returns its ID and version stamp.</summary>
        public static LockingInfo ExtensionAdd(Component.tblComponentRow row)
        {
            Database db = DatabaseFactory.CreateDefault();
            DbCommand cmd = db.GetSqlStringCommand(@"
INSERT INTO tblComponent (ComponentAssemblyName, ComponentTitle, ComponentInstalledVersionMajor, ComponentInstalledVersionMinor, ComponentInstalledVersionBuild, ComponentLastUpdate)
VALUES (@assemblyName, @title, @major, @minor, @build, @lastUpdate)
RETURNING ComponentID, OpLock");
            AddValues(db, cmd, row);
            using (IDataReader reader = db.ExecuteReader(cmd))
            {
                // A single-row insert with RETURNING yields one row, so Read's result is not
                // checked.
                reader.Read();
                return new LockingInfo(reader.GetInt32(0), (byte[])reader[1]);
            }
        }

        /// <summary>
        /// Writes the row over the recorded one, provided that one still has the row's version stamp; returns the
        /// new stamp. A row changed or deleted meanwhile is not overwritten: DBConcurrencyException.
        /// </summary>
        public static LockingInfo ExtensionUpdate(Component.tblComponentRow row)
        {
            Database db = DatabaseFactory.CreateDefault();
            DbCommand cmd = db.GetSqlStringCommand(@"
UPDATE tblComponent SET ComponentAssemblyName = @assemblyName, ComponentTitle = @title,
 ComponentInstalledVersionMajor = @major, ComponentInstalledVersionMinor = @minor, ComponentInstalledVersionBuild = @build,
 ComponentLastUpdate = @lastUpdate
WHERE ComponentID = @id AND OpLock = @opLock
RETURNING OpLock");
            AddValues(db, cmd, row);
            db.AddInParameter(cmd, "@id", DbType.Int32, row.ComponentID);
            db.AddInParameter(cmd, "@opLock", DbType.Binary, row.OpLock);
            // The as cast turns a missing result into null, which is handled below as a conflict.
            byte[] opLock = db.ExecuteScalar(cmd) as byte[];
            if (opLock == null)
            {
                throw new DBConcurrencyException("Site extension " + row.ComponentAssemblyName + " was changed or removed by someone else.");
            }
            // The caller must store this stamp in its row before the next update, or that update
            // fails the check.
            return new LockingInfo(row.ComponentID, opLock);
        }

        private static void AddValues(Database db, DbCommand cmd, Component.tblComponentRow row)
        {
            db.AddInParameter(cmd, "@assemblyName", DbType.String, row.ComponentAssemblyName);
            // Nullable columns bind null when the row marks them null. Reading the typed property
            // of a null column would throw.
            db.AddInParameter(cmd, "@title", DbType.String, row.IsComponentTitleNull() ? null : row.ComponentTitle);
            db.AddInParameter(cmd, "@major", DbType.Int32, row.ComponentInstalledVersionMajor);
            db.AddInParameter(cmd, "@minor", DbType.Int32, row.ComponentInstalledVersionMinor);
            db.AddInParameter(cmd, "@build", DbType.Int32, row.ComponentInstalledVersionBuild);
            // The cast to object lets the conditional combine null with a DateTime.
            db.AddInParameter(cmd, "@lastUpdate", DbType.DateTime, row.IsComponentLastUpdateNull() ? (object)null : row.ComponentLastUpdate);
        }
    }
}
