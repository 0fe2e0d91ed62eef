/*
 * Reads and writes information-management data sources and data models through AddOnStore. Name
 * checks return an ID or 0. Adding a data source writes its connection row and then the data
 * source in one transaction. Model updates and the deletes of models and data sources run only
 * while the row's OpLock still matches the caller's, and otherwise throw DBConcurrencyException.
 */
using System;
using System.Data;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.InformationManagement;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>
    /// The information-management data sources (tblDataSource, with their connection in tblConnectionInfo) and
    /// data models (tblModel) add-ons install.
    /// </summary>
    public static class InformationManagement
    {
        /// <summary>
        /// Quoted aliases keep the mixed-case names the typed ModelForEdit table expects.
        /// </summary>
        private const string MODEL_COLUMNS = @"ModelID AS ""ModelID"", ModelName AS ""ModelName"", ModelDescription AS ""ModelDescription"",
 ModelVersionNo AS ""ModelVersionNo"", ModelDataSourceID AS ""ModelDataSourceID"", ModelAssemblyDefinition AS ""ModelAssemblyDefinition"",
 ParentModelID AS ""ParentModelID"", OpLock AS ""OpLock""";

        /// <returns>the data source's ID, 0 where there is none of that name</returns>
        public static int IMCheckIfDataSourceNameExist(string name)
        {
            // Names are compared exactly here, unlike the lower() GUID lookups. If several rows
            // share a name, only the first returned gives the ID.
            object id = AddOnStore.Scalar(DatabaseFactory.CreateDefault(), null, "SELECT DataSourceID FROM tblDataSource WHERE DataSourceName = @name", "@name", name);
            return id == null ? 0 : Convert.ToInt32(id);
        }

        /// <returns>the model's ID, 0 where there is none of that name</returns>
        public static int IMCheckIfModelNameExist(string name)
        {
            object id = AddOnStore.Scalar(DatabaseFactory.CreateDefault(), null, "SELECT ModelID FROM tblModel WHERE ModelName = @name", "@name", name);
            return id == null ? 0 : Convert.ToInt32(id);
        }

        public static bool IMCheckForChildModels(int id)
        {
            // Converting with ToInt64 accepts the count whatever integer type the database returns
            // for it. Any child makes the result true.
            return Convert.ToInt64(AddOnStore.Scalar(DatabaseFactory.CreateDefault(), null, "SELECT count(*) FROM tblModel WHERE ParentModelID = @id", "@id", id)) > 0;
        }

        /// <summary>Records the data source with its connection.</summary>
        public static void IMAddDataSource(DataSourceForEdit data)
        {
            // Only the first row of each table is recorded.
            DataSourceForEdit.tblConnectionInfoRow connection = data.tblConnectionInfo[0];
            DataSourceForEdit.tblDataSourceRow source = data.tblDataSource[0];
            AddOnStore.InTransaction((db, tran) =>
            {
                // The connection row goes in first, because its RETURNING ID becomes the data
                // source's DataSourceDefaultConnectionInfoID. The shared transaction means a
                // failed second insert leaves no orphaned connection row.
                int connectionID = Convert.ToInt32(AddOnStore.Scalar(db, tran,
                    "INSERT INTO tblConnectionInfo (ConnectionInfoType, ConnectionInfoParameters) VALUES (@type, @parameters) RETURNING ConnectionInfoID",
                    "@type", AddOnStore.Value(connection, "ConnectionInfoType"), "@parameters", AddOnStore.Value(connection, "ConnectionInfoParameters")));
                AddOnStore.NonQuery(db, tran,
                    "INSERT INTO tblDataSource (DataSourceName, DataSourceDefaultConnectionInfoID, DataSourceUseCompanyConnectionString) VALUES (@name, @connectionID, @useCompany)",
                    "@name", source.DataSourceName, "@connectionID", connectionID, "@useCompany", source.DataSourceUseCompanyConnectionString);
            });
        }

        public static DataSourceForEdit IMGetDataSourceForEdit(int id)
        {
            DataSourceForEdit ds = new DataSourceForEdit();
            // Only the tblDataSource table is filled. The connection row it references is not
            // loaded.
            AddOnStore.Load(DatabaseFactory.CreateDefault(), null, ds, ds.tblDataSource.TableName, @"
SELECT DataSourceID AS ""DataSourceID"", DataSourceName AS ""DataSourceName"", DataSourceDefaultConnectionInfoID AS ""DataSourceDefaultConnectionInfoID"",
 DataSourceUseCompanyConnectionString AS ""DataSourceUseCompanyConnectionString"", OpLock AS ""OpLock""
FROM tblDataSource WHERE DataSourceID = @id", "@id", id);
            return ds;
        }

        /// <summary>Removes the data source (with its connection) if it still has the version stamp given.</summary>
        public static void IMDeleteDataSource(LockingInfo info)
        {
            AddOnStore.InTransaction((db, tran) =>
            {
                // RETURNING yields the removed row's connection ID. It is null when no row
                // matched, that is, when the ID is gone or the OpLock has moved.
                object connectionID = AddOnStore.Scalar(db, tran,
                    "DELETE FROM tblDataSource WHERE DataSourceID = @id AND OpLock = @opLock RETURNING DataSourceDefaultConnectionInfoID",
                    "@id", info.Id, "@opLock", info.OpLock);
                if (connectionID == null)
                    throw new DBConcurrencyException("Data source " + info.Id + " was changed or removed by someone else.");
                // The connection row is removed after the data source that references it, inside
                // the same transaction, so both go or neither does.
                AddOnStore.NonQuery(db, tran, "DELETE FROM tblConnectionInfo WHERE ConnectionInfoID = @id", "@id", connectionID);
            });
        }

        public static ModelForEdit IMGetModelForEditById(int id)
        {
            ModelForEdit ds = new ModelForEdit();
            AddOnStore.Load(DatabaseFactory.CreateDefault(), null, ds, ds.tblModel.TableName,
                "SELECT " + MODEL_COLUMNS + " FROM tblModel WHERE ModelID = @id", "@id", id);
            return ds;
        }

        public static void IMAddModel(ModelList data)
        {
            ModelList.tblModelRow row = data.tblModel[0];
            AddOnStore.NonQuery(DatabaseFactory.CreateDefault(), null, @"
INSERT INTO tblModel (ModelName, ModelDescription, ModelVersionNo, ModelDataSourceID, ModelAssemblyDefinition, ParentModelID)
VALUES (@name, @description, @version, @dataSourceID, @assembly, @parentID)", ModelValues(row));
        }

        /// <summary>Writes the model over the recorded one, provided that one still has the row's version stamp.</summary>
        public static void IMUpdateModel(ModelList data)
        {
            ModelList.tblModelRow row = data.tblModel[0];
            object[] values = ModelValues(row);
            // ModelValues gives 12 entries. Resizing to 16 places "@id" at index 12, the ID at 13,
            // "@opLock" at 14 and the stamp at 15, which keeps the pairs aligned.
            Array.Resize(ref values, values.Length + 4);
            values[values.Length - 4] = "@id";
            values[values.Length - 3] = row.ModelID;
            values[values.Length - 2] = "@opLock";
            values[values.Length - 1] = row.OpLock;
            int changed = AddOnStore.NonQuery(DatabaseFactory.CreateDefault(), null, @"
UPDATE tblModel SET ModelName = @name, ModelDescription = @description, ModelVersionNo = @version, ModelDataSourceID = @dataSourceID,
 ModelAssemblyDefinition = @assembly, ParentModelID = @parentID
WHERE ModelID = @id AND OpLock = @opLock", values);
            // Zero rows changed means the model is gone or its OpLock no longer matches.
            if (changed == 0)
                throw new DBConcurrencyException("Model " + row.ModelName + " was changed or removed by someone else.");
        }

        public static void IMDeleteModel(int id, LockingInfo info)
        {
            // The ID comes from the id argument, while only the OpLock is taken from info.
            int changed = AddOnStore.NonQuery(DatabaseFactory.CreateDefault(), null,
                "DELETE FROM tblModel WHERE ModelID = @id AND OpLock = @opLock", "@id", id, "@opLock", info.OpLock);
            if (changed == 0)
                throw new DBConcurrencyException("Model " + id + " was changed or removed by someone else.");
        }

        private static object[] ModelValues(ModelList.tblModelRow row)
        {
            // ModelName is read through the typed property, which throws when it is NULL. The
            // other columns may be NULL and are bound as DBNull.
            return new object[]
            {
                "@name", row.ModelName, "@description", AddOnStore.Value(row, "ModelDescription"),
                "@version", AddOnStore.Value(row, "ModelVersionNo"), "@dataSourceID", AddOnStore.Value(row, "ModelDataSourceID"),
                "@assembly", AddOnStore.Value(row, "ModelAssemblyDefinition"), "@parentID", AddOnStore.Value(row, "ParentModelID")
            };
        }
    }
}
