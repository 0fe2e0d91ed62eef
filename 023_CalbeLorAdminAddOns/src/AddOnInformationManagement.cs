/*
 * Creates or updates the data sources and data models a manifest describes, and removes them again
 * on uninstall. Install handles data sources before models, so a model that names a data source
 * from the same manifest can already find its id. Uninstall deletes models before data sources.
 * Each update or delete first reads the stored row back to get its current OpLock value, which is
 * passed along with the ID.
 */
namespace CalbeLorAdmin.AddOns {
    using CalbeLorAdmin.AdminAPI;
    using CalbeLorAdmin.DBLayer;
    using CalbeLorAdmin.ManifestSchema;
    using CalbeLorAdmin.Util;


    using DS_DataSource = CalbeLorAdmin.DBSchema.InformationManagement.DataSourceForEdit;
    using DS_Model = CalbeLorAdmin.DBSchema.InformationManagement.ModelList;

    /// <summary>
    /// This class provides support for information management functions and operations.
    /// </summary>
    internal sealed class AddOnInformationManagement {
        #region Methods

        #region info management

        public static void InstallInformationManagement(Manifest m) {
            if (m.DataSources != null) {
                foreach (DataSource ds in m.DataSources) {
                    // An id of zero or less means no data source has this name yet; an existing
                    // data source is skipped and never updated.
                    int id = InformationManagement.IMCheckIfDataSourceNameExist(ds.Name);
                    if (id <= 0) {
                        var dsdata = new DS_DataSource();
                        var row = dsdata.tblDataSource.NewtblDataSourceRow();
                        var connRow = dsdata.tblConnectionInfo.NewtblConnectionInfoRow();

                        connRow.ConnectionInfoType = "SQL Server";

                        // The manifest's own connection string is stored only when the source does
                        // not use the company connection and the string is non-empty; otherwise
                        // the parameters are stored as an empty string.
                        if (!ds.UseCompanyConnectionString && !string.IsNullOrEmpty(ds.ConnectionString)) {
                            connRow.ConnectionInfoParameters = ds.ConnectionString;
                        } else {
                            connRow.ConnectionInfoParameters = "";
                        }

                        dsdata.tblConnectionInfo.AddtblConnectionInfoRow(connRow);

                        // Links the new data source row to the connection row built just above,
                        // and both are passed in one DataSet to IMAddDataSource.
                        row.DataSourceDefaultConnectionInfoID = connRow.ConnectionInfoID;
                        row.DataSourceUseCompanyConnectionString = (short)(ds.UseCompanyConnectionString ? 1 : 0);
                        row.DataSourceName = ds.Name;
                        dsdata.tblDataSource.AddtblDataSourceRow(row);

                        InformationManagement.IMAddDataSource(dsdata);
                    }
                }
            }

            if (m.DataModels != null) {
                foreach (DataModel dataModel in m.DataModels) {
                    var data = new DS_Model();

                    int modelId = InformationManagement.IMCheckIfModelNameExist(dataModel.Name);

                    int parentModelId = 0;
                    // A model with no parent name keeps ParentModelID 0. A named parent that is
                    // not found throws ModelParentDoesNotExist, so a parent from the same manifest
                    // must be listed before its child.
                    if (!string.IsNullOrEmpty(dataModel.ParentModelName)) {
                        parentModelId = InformationManagement.IMCheckIfModelNameExist(dataModel.ParentModelName);
                        if (parentModelId == 0) {
                            ResultException.Throw(ResultCode.ModelParentDoesNotExist);
                        }
                    }

                    DS_Model.tblModelRow row = data.tblModel.NewtblModelRow();
                    row.ModelName = dataModel.Name;
                    row.ModelDescription = string.Empty;
                    // Version 1 and data source 0 are defaults. ModelDataSourceID is replaced
                    // further down only if a data source is found.
                    row.ModelVersionNo = 1;
                    row.ModelDataSourceID = 0;
                    row.ModelAssemblyDefinition = dataModel.ModelType;
                    row.ParentModelID = parentModelId;

                    // For an existing model, the row reuses its ID and copies the OpLock of the
                    // stored record, and the row is then sent to IMUpdateModel instead of
                    // IMAddModel.
                    if (modelId > 0) {
                        row.ModelID = modelId;
                        var dataToUpdate = new CalbeLorAdmin.DBSchema.InformationManagement.ModelForEdit();
                        dataToUpdate = InformationManagement.IMGetModelForEditById(modelId);

                        row.OpLock = dataToUpdate.tblModel[0].OpLock;
                    }

                    data.tblModel.AddtblModelRow(row);

                    int dataSourceId = 0;
                    if (!string.IsNullOrEmpty(dataModel.DataSourceName)) {
                        dataSourceId = InformationManagement.IMCheckIfDataSourceNameExist(dataModel.DataSourceName);
                    }

                    // An empty or unknown data source name leaves ModelDataSourceID at 0 rather
                    // than failing.
                    if (dataSourceId > 0) {
                        row.ModelDataSourceID = dataSourceId;
                    }

                    if (modelId > 0) {
                        InformationManagement.IMUpdateModel(data);
                    } else {
                        InformationManagement.IMAddModel(data);
                    }
                }
            }
        }

        public static void UnInstallInformationManagement(Manifest m) {
            if (m.DataModels != null) {
                // Walks the manifest backwards. Install requires parents to come before their
                // children, so reversing deletes children first. For example, with [Parent,
                // Child], Child is removed before Parent is checked for children.
                for (int i = m.DataModels.Count - 1; i >= 0; i--) {
                    DataModel dataModel = m.DataModels[i];
                    int id = InformationManagement.IMCheckIfModelNameExist(dataModel.Name);
                    if (id > 0) {
                        if (AddOnInformationManagement.NoChildModelsExist(id)) {
                            var exitingModelToDelete = InformationManagement.IMGetModelForEditById(id);
                            var opLock = exitingModelToDelete.tblModel[0].OpLock;

                            InformationManagement.IMDeleteModel(id, new CalbeLorAdmin.DBSchema.LockingInfo(id, opLock));
                        } else {
                            // Throws on the first model that still has children. Models already
                            // deleted later in the list stay deleted, and no data sources are
                            // removed.
                            ResultException.Throw(ResultCode.ModelHasChildren);
                        }
                    }
                }
            }

            if (m.DataSources != null) {
                foreach (DataSource datasrc in m.DataSources) {
                    int id = InformationManagement.IMCheckIfDataSourceNameExist(datasrc.Name);
                    if (id > 0) {
                        var existingDataSourceToDelete = InformationManagement.IMGetDataSourceForEdit(id);
                        InformationManagement.IMDeleteDataSource(new CalbeLorAdmin.DBSchema.LockingInfo(id, existingDataSourceToDelete.tblDataSource[0].OpLock));
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Inverts IMCheckForChildModels so the caller reads as a positive condition.
        /// </summary>
        private static bool NoChildModelsExist(int id) {
            return !InformationManagement.IMCheckForChildModels(id);
        }
        #endregion
    }
}
