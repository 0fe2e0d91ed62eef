/*
 * Installs, upgrades and uninstalls add-on packages: it checks that the package may be applied,
 * writes the add-on and its features to the database, then runs the file, information-management
 * and model-source steps in that order. Both Install paths end in the byte-array Install; the
 * path-based one unpacks each add-on from a package file and feeds it through one at a time. On
 * cloud hosts, ordinary add-ons are first checked by the validate* helpers, which sort the
 * manifest's files by type and turn every failure into a ResultException with ValidationFailed.
 * Every entry point returns true when any step reports that a restart is needed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

using Sage.ObjectStore.Builder;
using Sage.Common.Logging;
using Sage.Common.Schemas;
using Sage.Common.Tracking;

using CalbeLorAdmin.AddOnPackager;
using CalbeLorAdmin.AdminAPI;
using CalbeLorAdmin.DBSchema.AddOns;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.ManifestSchema;
using CalbeLorAdmin.Packager;
using CalbeLorAdmin.Util;

using Sage.Validation;
using SchemaType = Sage.Common.Schemas.SchemaType;
using Sage.Common.Utilities;

namespace CalbeLorAdmin.AddOns
{
    
    
    
    /// <summary>
    /// Stateless holder of the install and uninstall routines; its only field is the shared logger,
    /// so calls do not depend on each other.
    /// </summary>
    internal sealed class AddOnInstallationInternal
    {

        private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();
        
        
        /// <summary>
        /// Installs every model the add-on affects: it forwards a null model list to the full
        /// overload.
        /// </summary>
        internal static bool Install(
            bool bCoreComponentMode,
            byte[] sdbxFile,
            byte[] byAddOnFile,
            DataSet dsAll, int adminUserID, IAsyncTaskProgress progressIndicator)
        {
            return Install( bCoreComponentMode, sdbxFile, byAddOnFile, dsAll, adminUserID, progressIndicator, null);
        }

        /// <summary>
        /// Decides whether this add-on is a new install or replaces an installed one with the same
        /// Guid, builds the rows to store, writes them, then runs the file, information-management
        /// and model-source steps. Any rejection throws a ResultException. A null dsAll makes the
        /// method work out the conflicts itself. The result is true if file processing or the
        /// model-source update asks for a restart.
        /// </summary>
        internal static bool Install(
                bool bCoreComponentMode,
                byte[] sdbxFile,
                byte[] byAddOnFile,
                DataSet dsAll, int adminUserID, IAsyncTaskProgress progressIndicator,
                List<string> modelsToBuild) // can install all the add-ons or limited number of models when it is a core component
        {
            // The opening brace here pairs with the closing brace in the last log line, so one
            // install's log entries can be bracketed.
            ResultLogger.Info(_logger, "{Install(byte[]), CoreComponentMode=" + bCoreComponentMode+ ", " + MemoryCounters.GetPrivateManagedMBMessage());
            bool restartRequired = false;

            // The AddOnFile wraps the package bytes and is disposed once the whole install,
            // including the later processing steps, has finished or failed.
            using (AddOnFile addon = new AddOnFile(byAddOnFile))
            {
                string activityDesc = "Install, Guid=" + addon.Manifest.Guid + ", Name=" + addon.Manifest.Name;
                // The correlation item is disposed in the finally block at the end of the try, so
                // it covers every step below, even when one throws.
                CorrelationItem correlationActivity = new CorrelationItem(_logger, activityDesc);
                try
                {
                    ResultLogger.Warn(_logger, activityDesc);

                    // On a cloud host a site id is mandatory; BackupSdbxPackage reads the same
                    // setting later to build the backup path, so the install is refused before
                    // anything is written.
                    string siteId = ConfigurationHelper.GetString("siteId", null); 
                    if (HostEnvironment.IsCloudHosted && string.IsNullOrEmpty(siteId))
                    {
                        ResultException.Throw(ResultCode.ValidationFailed);
                    }

                    // Don't allow installations while any of the users are logged in
                    // check if manifest is flagging this and if any users are logged on
                    if (addon.Manifest.RequireAllClientsToBeLoggedOutDuringInstallation && IsAnyUserLoggedOn())
                    {
                        ResultException.Throw(ResultCode.InstallerUsersLoggedIn);
                    }
                    // check to see if the add-on is already installed
                    // NOTE:  The AddOnID of the matching add on will be used later
                    AddOn dsMatch = DBLayer.AddOns.AddOnGetByGuid(addon.Manifest.Guid, true, true);
                    // An add-on counts as installed if any row matches its Guid; the first row
                    // then supplies the AddOnID. For a new install the id stays 0, and that 0 is
                    // what the conflict check and the new row receive.
                    bool addonIsInstalled = (dsMatch == null || dsMatch.tblAddOn.Rows.Count == 0) ? false : true;
                    int AddOnIdForThisAddOn = 0;
                    
                    if(addonIsInstalled)
                    {
                        AddOn.tblAddOnRow matchingRow = dsMatch.tblAddOn[0];
                        AddOnIdForThisAddOn = matchingRow.AddOnID;
                        // this manifest - use to perform the version comparison to prevent
                        // installation of an older version
                        ManifestSchema.Manifest oldManifest = AddOnTools.GetManifestFromBinary(matchingRow.AddOnManifest);
                        // Only an exact version match is handled here; a different version, higher
                        // or lower, goes on to the next check.
                        if (oldManifest.Version == addon.Manifest.Version)
                        {
                            // if the package is the same, and the action is to installing a package
                            // then reject this install
                            if (bCoreComponentMode)  // Doing a core component update
                            {
                                // Check create date
                                DateTime existingDate = DateTime.Parse(oldManifest.CreationDate);
                                DateTime newDate = DateTime.Parse(addon.Manifest.CreationDate);
                                // Do not do the update if the core component one is older than the current one
                                if (newDate < existingDate)
                                {
                                    ResultException.Throw(ResultCode.NewVersionInstallingIsTheSameOrOlderThanExisting);
                                }
                            }
                            else
                            {
                                ResultException.Throw(ResultCode.NewVersionInstallingIsTheSameOrOlderThanExisting);
                            }
                        }
                        // A core component can only replace a core component and an add-on only an
                        // add-on, whatever their versions.
                        if (oldManifest.IsCyraliaCoreComponent != addon.Manifest.IsCyraliaCoreComponent)
                        {
                            // you cant install and add-on over a core componet.. or vice verce
                            ResultException.Throw(ResultCode.NewPackageCantBeSuperSededBecauseTheyAreOfDifferentFlavours);
                        }
                    }
                    CalbeLorAdmin.DBSchema.AddOns.RequirementConflicts requirementConflicts = null;
                    CalbeLorAdmin.DBSchema.AddOns.FileNameConflicts fileConflicts = null;
                    CalbeLorAdmin.DBSchema.AddOns.FeatureConflicts featureConflicts = null;
                    CalbeLorAdmin.ManifestSchema.Manifest extremeMatchManifest;
                    // Callers that already ran the conflict check pass its result in dsAll.
                    // Otherwise the manifest is read back from the package and the conflicts are
                    // computed against the existing AddOnID, or against 0 for a new add-on.
                    if (dsAll == null)
                    {
                        // read the manifest from the package
                        extremeMatchManifest = AddOnTools.GetManifestFromBinary(addon.GetFile(AddOnFile.C_MANIFEST_NAME,
                            FileType.Manifest.ToString()));
                        // explicitly go look for the conflicts
                        dsAll = AddOnConflicts.CheckConflicts(AddOnIdForThisAddOn, extremeMatchManifest);
                    }

                    // The three conflict tables are pulled out of the one DataSet and handed to
                    // the database layer with the add-on rows.
                    requirementConflicts = CalbeLorAdmin.DBSchema.AddOns.RequirementConflicts.NewMerged(dsAll);
                    fileConflicts = CalbeLorAdmin.DBSchema.AddOns.FileNameConflicts.NewMerged(dsAll);
                    featureConflicts = CalbeLorAdmin.DBSchema.AddOns.FeatureConflicts.NewMerged(dsAll);

                    // Validation runs before any database write, so a package that fails leaves
                    // the stored data unchanged. Core-component updates and on-premise installs
                    // skip it.
                    if (HostEnvironment.IsCloudHosted && !bCoreComponentMode)
                    {
                        ResultLogger.Info(_logger, "Install, before ValidateAddOn, " + MemoryCounters.GetPrivateManagedMBMessage());

                        ValidateAddOn(addon);

                        ResultLogger.Info(_logger, "Install, after ValidateAddOn, " + MemoryCounters.GetPrivateManagedMBMessage());
                    }

                    // DateTime.Parse throws if the manifest's creation date does not parse, which
                    // stops the install before anything is stored.
                    DateTime oldestDate = new DateTime(1971, 1, 1);
                    DateTime creationDate = DateTime.Parse(addon.Manifest.CreationDate);

                    // insert the add-on data into the tblAddOn table and track the AddOn.AddOnID for use when inserting the contained files
                    AddOn dsAddOn = new AddOn();
                    AddOn.tblAddOnRow newAddOn = dsAddOn.tblAddOn.NewtblAddOnRow();
                    // For an upgrade the row carries the existing AddOnID, so the update replaces
                    // that add-on; for a new install it carries 0.
                    newAddOn.AddOnID = AddOnIdForThisAddOn;
                    newAddOn.AddOnTitle = addon.Manifest.Name;
                    newAddOn.AddOnGuid = addon.Manifest.Guid;
                    // A core-component install first stores the fixed early date held in
                    // oldestDate. The real creation date is written near the end, only after the
                    // file and model-source steps have succeeded.
                    newAddOn.AddOnDateOfPackaging = bCoreComponentMode ? oldestDate : creationDate;
                    newAddOn.AddOnAuthor = addon.Manifest.Author;
                    newAddOn.AddOnVersion = addon.Manifest.Version;
                    newAddOn.AddOnDescription = addon.Manifest.Description;
                    // Add the actual add-on data to the dataset
                    newAddOn.AddOnManifest = addon.GetFile(AddOnFile.C_MANIFEST_NAME, FileType.Manifest.ToString());
                    // The complete add-on bytes are stored with the row, and the manifest bytes
                    // are stored on their own; Uninstall later rebuilds the manifest from that
                    // stored copy.
                    newAddOn.AddOnSDBX = byAddOnFile;
                    
                    // The database column holds the flag as a short, 1 or 0, not as a bool.
                    newAddOn.AddOnIsCyraliaCoreComponent = (short)((addon.Manifest.IsCyraliaCoreComponent == true) ? 1 : 0);
                    dsAddOn.tblAddOn.AddtblAddOnRow(newAddOn);

                    // insert the feature into the tblManifestFeature table
                    AddOnFeatures dsManifestFeature = new AddOnFeatures();

                    // Add the features to the dataset
                    AddOnFeatures.tblFeatureRow tblManifestFeatureRow;
                    // Each declared feature becomes one feature row plus one target row per
                    // target. Core components and ordinary add-ons get different
                    // FeatureFeatureSourceID values.
                    foreach (Feature feature in addon.Manifest.DefinesFeatures)
                    {
                        tblManifestFeatureRow = dsManifestFeature.tblFeature.NewtblFeatureRow();
                        if (addon.Manifest.IsCyraliaCoreComponent)
                        {
                            tblManifestFeatureRow.FeatureFeatureSourceID = 1;
                        }
                        else
                        {
                            tblManifestFeatureRow.FeatureFeatureSourceID = 3;
                        }
                        tblManifestFeatureRow.FeatureFeatureGroupPath = feature.GroupPath;
                        // Feature Guids are stored lower-cased, so differences in letter case
                        // inside the manifest do not produce separate features.
                        tblManifestFeatureRow.FeatureGUID = feature.Guid.ToLower();
                        tblManifestFeatureRow.FeatureName = feature.Name;
                        dsManifestFeature.tblFeature.AddtblFeatureRow(tblManifestFeatureRow);

                        foreach (Target target in feature.Targets)
                        {
                            int iTargetType = (int)target.Type;

                            AddOnFeatures.tblFeatureTargetRow tblFeatureTargetRow = dsManifestFeature.tblFeatureTarget.NewtblFeatureTargetRow();

                            tblFeatureTargetRow.FeatureTargetFeatureTargetType = iTargetType;
                            // Each target is linked to its feature through the FeatureID the
                            // feature row holds after it was added to its table above.
                            tblFeatureTargetRow.FeatureTargetFeatureID = tblManifestFeatureRow.FeatureID;
                            tblFeatureTargetRow.FeatureTargetGUID = target.Guid;
                            tblFeatureTargetRow.FeatureTargetName = target.Name;
                            tblFeatureTargetRow.FeatureTargetAction = target.Action;
                            // Optional target fields that are missing are stored as empty strings
                            // instead of nulls.
                            tblFeatureTargetRow.FeatureTargetLauncher = target.Launcher == null ? string.Empty : target.Launcher;
                            tblFeatureTargetRow.FeatureTargetWebURL = target.WebURL == null ? string.Empty : target.WebURL;
                            tblFeatureTargetRow.FeatureTargetDescription = target.Description == null ? string.Empty : target.Description;
                            tblFeatureTargetRow.FeatureTargetSearchTag = target.SearchTag == null ? string.Empty : target.SearchTag;

                            dsManifestFeature.tblFeatureTarget.AddtblFeatureTargetRow(tblFeatureTargetRow);
                        }
                    }

                    ResultLogger.InfoFormat(_logger, "{0} {1} '{2}' id: '{3}'", 
                        (addonIsInstalled ? "Upgrading" : "Installing"),
                        (bCoreComponentMode ? "Core Component" : "Add On"), 
                        addon.Manifest.Name, addon.Manifest.Guid.ToString());

                    // A new install inserts the rows; an upgrade also gets the old data in
                    // dsMatch, so the database layer can replace the previous add-on's rows and
                    // features.
                    if (addonIsInstalled == false) // New install
                    {
                        progressIndicator.UpdateProgress("Installing to database...");

                        // Insert the add-on and features
                        ResultLogger.Info(_logger, "Install, before AddOns.AddOnAdd");
                        DBLayer.AddOns.AddOnAdd(dsAddOn, dsManifestFeature, requirementConflicts, fileConflicts, featureConflicts, adminUserID);
                        ResultLogger.Info(_logger, "Install, after AddOns.AddOnAdd");

                    }
                    else // Superseding
                    {
                        progressIndicator.UpdateProgress("Updating in database...");

                        // Upgrade the row
                        ResultLogger.Info(_logger, "Install, before AddOns.AddOnUpdateAll");
                        DBLayer.AddOns.AddOnUpdateAll(dsAddOn, dsMatch, requirementConflicts, fileConflicts, dsManifestFeature, featureConflicts, adminUserID);
                        ResultLogger.Info(_logger, "Install, after AddOns.AddOnUpdateAll");

                    }
                    // The backup is decided by the manifest's core-component flag, not by
                    // bCoreComponentMode. The path-based Install passes a null sdbxFile, which
                    // makes BackupSdbxPackage skip the copy.
                    if (HostEnvironment.IsCloudHosted && !addon.Manifest.IsCyraliaCoreComponent)
                    { 
                        progressIndicator.UpdateProgress("Copying package...");
                        ResultLogger.Info(_logger, "Install, before BackupSdbxPackage, " + MemoryCounters.GetPrivateManagedMBMessage());
                        string temporaryPackageName = BackupSdbxPackage(addon, sdbxFile);
                        ResultLogger.Info(_logger, "Install, after BackupSdbxPackage: " + temporaryPackageName + ", " + MemoryCounters.GetPrivateManagedMBMessage());
                    }

                    try
                    {
                        // Call the file processor
                        progressIndicator.UpdateProgress("Processing files...");
                        ResultLogger.Info(_logger, "Install, before AddOnProcessFiles");
                        // The file processor gets the old data (dsMatch, null or empty for a new
                        // add-on) and the new data. Uninstall calls it with the old data and null,
                        // so the pair of arguments tells it which files to add and which to
                        // remove.
                        restartRequired = AddOnFileProcessing.AddOnProcessFiles(dsMatch, dsAddOn, progressIndicator);
                        ResultLogger.Info(_logger, "Install, after AddOnProcessFiles");
                    }
                    catch (ResultException ex)
                    {
                        ResultLogger.Error(_logger, "Install, Error while processing add-on file additions/deletions", ex);
                        throw;
                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                        progressIndicator.UpdateFailed("Internal error, install process shutdown");
                    }
                    catch (Exception e)
                    {
                        ResultLogger.Error(_logger, "Install, Error while processing add-on file additions/deletions", e);

                        ResultException.Throw(ResultCode.UnexpectedErrorInstalling, e);
                    }

                    try
                    {
                        // Update the information management folder with the package xml
                        progressIndicator.UpdateProgress("Installing information management...");
                        ResultLogger.Info(_logger, "Install, before InstallInformationManagement");
                        // Information management is updated from the new manifest only after the
                        // files are in place.
                        AddOnInformationManagement.InstallInformationManagement(addon.Manifest);
                        ResultLogger.Info(_logger, "Install, after InstallInformationManagement");
                    }
                    catch (ResultException ex)
                    {
                        ResultLogger.Error(_logger, "Install, Error installing information management manifest", ex);
                        throw ex;
                    }
                    catch (Exception e)
                    {
                        ResultLogger.Error(_logger, "Install, Error installing information management manifest", e);

                        ResultException.Throw(ResultCode.UnexpectedErrorInstalling, e);
                    }

                    try
                    {
                        // Check to see if this install affects the model source
                        progressIndicator.UpdateProgress("Updating model source...");
                        ResultLogger.Info(_logger, "Install, before UpdateModelSource");
                        // The true flag marks this as an install; modelsToBuild, when not null,
                        // limits which models are rebuilt. The restart flag is combined, so once
                        // file processing has set it, it stays set.
                        bool restartRequiredTemp = AddOnModelSourceProcessing.UpdateModelSource(dsAddOn, true, modelsToBuild);
                        ResultLogger.Info(_logger, "Install, after UpdateModelSource");
                        if (restartRequiredTemp == true)
                            restartRequired = true;
                    }
                    catch (ResultException ex)
                    {
                        ResultLogger.Error(_logger, "Install, Error updating the model source", ex);
                        throw;
                    }
                    catch (Exception e)
                    {
                        ResultLogger.Error(_logger, "Install, Error updating the model source", e);

                        ResultException.Throw(ResultCode.UnexpectedErrorInstalling, e);
                    }

                    // Reset the timestamp - as this is just a core component overlay, do not bother the AM with the files coming in
                    if (bCoreComponentMode)
                    {
                        newAddOn.AddOnDateOfPackaging = creationDate;
                        ResultLogger.Info(_logger, "Install, before AddOnUpdateTimestamp");
                        DBLayer.AddOns.AddOnUpdateTimestamp(dsAddOn, adminUserID);
                        ResultLogger.Info(_logger, "Install, after AddOnUpdateTimestamp");
                    }

                    // Usage tracking records who wrote the add-on, its name and its version; it
                    // runs only when the install got this far without throwing.
                    TrackingControllerBase.UpdateAnalytics(TrackingUpdateType.MMSDownloadsConfiguration,
                        new object[]
                    {
                        typeof(AddOnInstallationInternal).FullName + ".Install",
                        new Dictionary<string, object>() {
                            {typeof(AddOnInstallationInternal).FullName + ".Install",
                            "Author:" + addon.Manifest.Author
                            + " Name:" + addon.Manifest.Name
                            + " Version:" + addon.Manifest.Version}
                        }});
                }
                finally{
                    if (correlationActivity != null)
                        correlationActivity.Dispose();
                }
            }

            ResultLogger.Info(_logger, "Completed installation of add-on");
            ResultLogger.Info(_logger, "Install(byte[]), CoreComponentMode=" + bCoreComponentMode + ", " + MemoryCounters.GetPrivateManagedMBMessage() + "}");
            return restartRequired;
        }

        /// <summary>
        /// Sorts the manifest's files into groups by type and checks each group. Messaging and
        /// object-store files are checked as soon as they are met; reports, workspace fragments and
        /// assemblies are checked afterwards in that order. Types not listed are not checked. A
        /// ResultException from a helper passes through unchanged; any other exception becomes
        /// ValidationFailed. The forced garbage collection runs only when validation passes.
        /// </summary>
        private static void ValidateAddOn(AddOnFile aFile)
        {

            ResultLogger.Info(_logger, "{ValidateAddOn" +
                ", Name=" + aFile.Manifest.Name +
                ", Author=" + aFile.Manifest.Author +
                ", " + MemoryCounters.GetPrivateManagedMBMessage());
            try
            {
                List<CalbeLorAdmin.ManifestSchema.File> assemblies = new List<CalbeLorAdmin.ManifestSchema.File>();
                List<CalbeLorAdmin.ManifestSchema.File> workspaceFragments = new List<CalbeLorAdmin.ManifestSchema.File>();
                List<CalbeLorAdmin.ManifestSchema.File> reportFiles = new List<CalbeLorAdmin.ManifestSchema.File>();

                // Organize the files by type
                foreach (CalbeLorAdmin.ManifestSchema.File file in aFile.Manifest.Files)
                {
                    switch (file.Type)
                    {
                        // These file types are XML fragments checked against workspace schemas;
                        // validateWorkspaceFragments picks the schema from the type.
                        case FileType.BusinessObject:
                        case FileType.ActionPane:
                        case FileType.FormDefinition:
                        case FileType.VisibilityDefinition:
                        case FileType.Workspace:
                        case FileType.Concrete_Wiring:
                            workspaceFragments.Add(file);
                            break;
                        case FileType.CustomAssembly:
                        case FileType.Concrete_Assembly:
                        case FileType.SupportAssembly:
                            assemblies.Add(file);
                            break;

                        // These types are each written to a temporary file and checked by the
                        // report validator in its own application domain.
                        case FileType.Data:
                        case FileType.Help:
                        case FileType.Resource:
                        case FileType.Reporting:
                        case FileType.Sdmx:
                        case FileType.SdataTemplate:

                            reportFiles.Add(file);
                            break;

                        // Messaging and object-store files are checked one at a time, so an
                        // invalid one stops validation before the grouped checks run.
                        case FileType.MessageInitiators:
                            {
                                validateMessagingExtension(aFile, file);
                                break;
                            }
                        case FileType.ObjectStore:
                            {
                                validateObjectStoreFile(aFile, file);
                                break;
                            }
                        default:
                            break;
                    }
                }

                // Process the files by type
                if (reportFiles.Count > 0)
                {
                    validateReports(aFile, reportFiles);
                }
                if (workspaceFragments.Count > 0)
                {
                    validateWorkspaceFragments(aFile, workspaceFragments);
                }
                if (assemblies.Count > 0)
                {
                    validateAssemblies(aFile, assemblies);
                }
            }
            catch (ResultException ex)
            {
                ResultLogger.Error(_logger, "Error validating the add-on file", ex);
                throw;
            }
            catch (Exception e)
            {
                ResultLogger.Error(_logger, "Error validating the add-on file", e);

                ResultException.Throw(ResultCode.ValidationFailed, e);
            }
            
            ResultLogger.Info(_logger, "ValidateAddOn, before GC, " + MemoryCounters.GetPrivateManagedMBMessage() + "}");

            // Reclaim unwanted heap memory after loading assemblies for validation.
            // This helps prevent Out of Memory exceptions in the package remoting client when
            // creating a binary serialization stream of a large sdbx.  
            GC.Collect();
            // The first collection queues finalizers, waiting lets them run, and the second
            // collection frees what those finalizers released.
            GC.WaitForPendingFinalizers();
            GC.Collect();

            ResultLogger.Info(_logger, "ValidateAddOn, Name=" + aFile.Manifest.Name +
                ", Author=" + aFile.Manifest.Author + ", " + MemoryCounters.GetPrivateManagedMBMessage()+"}");
        }


        /// <summary>
        /// Opens a stream for each assembly file, rewinds it to the start, and hands the whole set
        /// to a single Validator call. When the validator returns false, each error it reports is
        /// logged and ValidationFailed is thrown. Other exceptions become
        /// UnexpectedErrorInstalling, not ValidationFailed. Every stream opened so far is closed in
        /// the finally block, even when opening a later one throws.
        /// </summary>
        private static void validateAssemblies(AddOnFile aFile, List<CalbeLorAdmin.ManifestSchema.File> foundAssemblies)
        {
            ResultLogger.InfoFormat(_logger, "Validating assemblies, Name={0}, Author={1}", new object[] { aFile.Manifest.Name, aFile.Manifest.Author });

            List<Stream> assemblies = new List<Stream>();
            try
            {
                foreach (CalbeLorAdmin.ManifestSchema.File file in foundAssemblies)
                {
                    Stream assemblyStream = aFile.GetFileStream(file.Path, file.Type.ToString());
                    // Each stream is rewound to position 0 so the validator reads every assembly
                    // from its first byte.
                    assemblyStream.Seek(0, SeekOrigin.Begin);
                    assemblies.Add(assemblyStream);
                }

                if (assemblies.Count > 0)
                {
                    Validator validator = new Validator();
                    bool result = validator.ValidateAssemblies(assemblies);

                    if (result != true)
                    {
                        foreach (String err in validator.Errors)
                        {
                            ResultLogger.ErrorFormat(_logger, "Add-on validation failed, Error={0}", new object[] { err });
                        }

                        ResultLogger.ErrorFormat(_logger, "Add-on validation failed\tName=\"{0}\"\tAuthor=\"{1}\"", aFile.Manifest.Name, aFile.Manifest.Author);

                        ResultException.Throw(ResultCode.ValidationFailed);
                    }
                }
            }
            catch (ResultException ex)
            {
                ResultLogger.ErrorFormat(_logger, "Error validating assemblies", ex);
                throw;
            }
            catch (Exception e)
            {
                ResultLogger.ErrorFormat(_logger, "Error validating assemblies", e);
                ResultException.Throw(ResultCode.UnexpectedErrorInstalling, e);
            }
            finally
            {
                foreach (Stream stream in assemblies)
                {
                    if (stream != null)
                        stream.Close();
                }
            }
        }

        /// <summary>
        /// Checks each fragment against the workspace schema that matches its file type; the first
        /// invalid fragment ends the loop. Errors from loading the schemas happen outside the try,
        /// so they are not converted. A missing schema throws an ApplicationException, which the
        /// outer catch turns into ValidationFailed.
        /// </summary>
        private static void validateWorkspaceFragments(AddOnFile aFile, List<CalbeLorAdmin.ManifestSchema.File> foundWorkspaceFragments)
        {
            ResultLogger.InfoFormat(_logger, "Validating workspace fragments, Name={0}, Author={1}", new object[] { aFile.Manifest.Name, aFile.Manifest.Author });

            IDictionary<SchemaType, XmlSchema> schemas = SchemaHelper.GetAllWorkspaceSchemas(null);

            try
            {
                foreach (CalbeLorAdmin.ManifestSchema.File file in foundWorkspaceFragments)
                {
                    SchemaType schemaType = SchemaType.Default;
                    XmlSchema schema = null;

                    ResultLogger.InfoFormat(_logger, "Validating workspace fragment {0}", file.Path);

                    // Workspace and wiring files use the Workspace schema, form definitions the
                    // Controller schema, and action panes the Flyout schema. Business objects and
                    // visibility definitions fall through to the Default schema.
                    switch (file.Type)
                    {
                        case FileType.Workspace:
                        case FileType.Concrete_Wiring:
                            schemaType = SchemaType.Workspace;
                            break;
                        case FileType.FormDefinition:
                            schemaType = SchemaType.Controller;
                            break;
                        case FileType.ActionPane:
                            schemaType = SchemaType.Flyout;
                            break;
                        default:
                            schemaType = SchemaType.Default;
                            break;
                    }

                    if (schemas.TryGetValue(schemaType, out schema) && schema != null)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // With no resolver, loading the document does not fetch external resources
                        // such as DTDs or referenced entities.
                        xmlDoc.XmlResolver = null;
                        byte[] byArray = aFile.GetFile(file.Path, file.Type.ToString());
                        xmlDoc.Schemas.Add(schema);

                        try
                        {
                            using (MemoryStream workspaceFragmentStream = new MemoryStream(byArray))
                            {
                                xmlDoc.Load(workspaceFragmentStream);
                                // validationErrorHandler throws on errors and ignores warnings.
                                // The XmlException it raises is caught just below, wrapped with
                                // the file path, and thrown again as ValidationFailed.
                                xmlDoc.Validate(new ValidationEventHandler(validationErrorHandler));
                            }
                        }
                        catch (Exception e)
                        {
                            string errMsg = string.Format("Validating workspace fragment '{0}' failed", file.Path);
                            ResultLogger.InfoFormat(_logger, "{0}: {1}", new object[] { errMsg, e.ToString() });

                            ApplicationException ex = new ApplicationException(errMsg, e);
                            ResultException.Throw(ResultCode.ValidationFailed, ex);
                        }
                    }
                    else
                    {
                        ResultLogger.Error(_logger, "Workspace validation failed. Requested validation schema not found");
                        throw new ApplicationException(string.Format("Requested validation schema for file '{0}' not found", file.Path));
                    }
                } // End foreach
            }
            catch (ResultException)
            {
                throw;  // The underlying code (validation, etc) has found a failure. We don't want to have ResultCode.Unknown behaviour
            }
            catch (Exception e)
            {
                ResultException.Throw(ResultCode.ValidationFailed, e);
            }
        }

        /// <summary>
        /// Raises an XmlException only for Error severity, so schema warnings do not fail
        /// validation.
        /// </summary>
        private static void validationErrorHandler(Object sender, ValidationEventArgs e)
        {
            if (e.Severity == XmlSeverityType.Error)
            {
                throw new XmlException("Schema validation failed ", e.Exception);
            }
        }


        /// <summary>
        /// Runs the report validator in a separate application domain that is unloaded in the
        /// finally block, so whatever the validator loads is released. Each report's bytes go to a
        /// temporary file because the validator takes a path; the file is deleted after it is
        /// checked, whether it passed or not. Entries with no bytes are skipped. A rejected report
        /// throws an ApplicationException, which the outer catch turns into ValidationFailed.
        /// </summary>
        private static void validateReports(AddOnFile aFile, List<CalbeLorAdmin.ManifestSchema.File> foundReports)
        {
            ResultLogger.InfoFormat(_logger, "Validating reports, Name={0}, Author={1}", new object[] { aFile.Manifest.Name, aFile.Manifest.Author });

            AppDomain domain = null;

            try
            {
                // Load up an appdomain where we can load the process DLL
                domain = AppDomain.CreateDomain("validationDomain", AppDomain.CurrentDomain.Evidence, AppDomain.CurrentDomain.SetupInformation);

                // CreateInstanceAndUnwrap returns a proxy to the validator living in the other
                // domain; calls on it cross the domain boundary.
                ReportValidator validator = (ReportValidator)domain.CreateInstanceAndUnwrap(typeof(ReportValidator).Assembly.FullName, typeof(ReportValidator).FullName);

                foreach (CalbeLorAdmin.ManifestSchema.File file in foundReports)
                {
                    ResultLogger.InfoFormat(_logger, "Validating report {0}", file.Path);

                    byte[] bytes = aFile.GetFile(file.Path, file.Type.ToString());

                    if (bytes != null)
                    {
                        String fileName = TempFile.GetTempFileName();
                        using (FileStream outFile = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                        {
                            outFile.Write(bytes, 0, bytes.Length);
                            outFile.Close();
                        }

                        try
                        {
                            if (!validator.ValidateReport(fileName))
                            {
                                ResultLogger.ErrorFormat(_logger, "Validating report {0} failed", file.Path);
                                throw new ApplicationException(string.Format("Report file '{0}' failed validation", file.Path));
                            }
                        }
                        catch (Exception e)
                        {
                            ResultLogger.Error(_logger, "Reports validation failed.", e);
                            // The rethrown exception is not a ResultException unless the validator
                            // threw one, so it reaches the outer catch and becomes
                            // ValidationFailed.
                            throw;
                        }
                        finally
                        {
                            System.IO.File.Delete(fileName);
                        }
                    }
                }
            }
            catch (ResultException)
            {
                throw;  // The underlying code (validation, etc) has found a failure. We don't want to have ResultCode.Unknown behaviour
            }
            catch (Exception e)
            {
                ResultLogger.Error(_logger, "Error validating reports", e);
                ResultException.Throw(ResultCode.ValidationFailed, e);
            }
            finally
            {
                if (domain != null)
                    AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Any exception, including a ResultException, becomes ValidationFailed: the file only has
        /// to deserialize as an object-store extension.
        /// </summary>
        private static void validateObjectStoreFile(AddOnFile aFile, CalbeLorAdmin.ManifestSchema.File file)
        {
            ResultLogger.InfoFormat(_logger, "Validating object store extension {0}, Name={1}, Author={2}", new object[] { file.Path, aFile.Manifest.Name, aFile.Manifest.Author });

            try
            {
                // read bytes into a stream
                byte[] bytes  = aFile.GetFile(file.Path, file.Type.ToString());
                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    // just deserialize object store extension
                    ObjectStoreSerialize.Validate(ms);
                }
            }
            catch (Exception e)
            {
                ResultLogger.ErrorFormat(_logger, "Validating objectstore extension {0} failed", file.Path);

                ResultException.Throw(ResultCode.ValidationFailed, e);
            }
        }


        /// <summary>
        /// Loads the Initiators schema embedded in this assembly and checks the messaging file
        /// against it. The resource name is the assembly's simple name followed by
        /// ".Internal.Initiators.xsd"; an assembly named Admin would look up
        /// "Admin.Internal.Initiators.xsd". If the resource is missing, an ApplicationException is
        /// thrown, and ValidateAddOn turns it into ValidationFailed.
        /// </summary>
        private static void validateMessagingExtension(AddOnFile aFile, CalbeLorAdmin.ManifestSchema.File file)
        {
            ResultLogger.InfoFormat(_logger, "Validating messaging extension, Name={0}, Author={1}", new object[] { aFile.Manifest.Name, aFile.Manifest.Author });

            Assembly assembly = Assembly.GetExecutingAssembly();
            string resourceName = assembly.GetName().Name + ".Internal.Initiators.xsd";
            Stream schemaStream = assembly.GetManifestResourceStream(resourceName);

            ResultLogger.InfoFormat(_logger, "Validating messaging extension {0}", file.Path);

            if (schemaStream != null)
            {
                XmlSchema schema = XmlSchema.Read(schemaStream, null);
                schemaStream.Close();

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Schemas.Add(schema);

                byte[] byArray = aFile.GetFile(file.Path, file.Type.ToString());

                try
                {
                    using (MemoryStream messagingExtensionStream = new MemoryStream(byArray))
                    {
                        xmlDoc.Load(messagingExtensionStream);
                        xmlDoc.Validate(new ValidationEventHandler(validationErrorHandler));
                    }
                }
                catch (Exception e)
                {
                    string errMsg = string.Format("Validating message extension '{0}' failed", file.Path);
                    ResultLogger.ErrorFormat(_logger, "{0}: {1}", new object[] { errMsg, e.ToString() });

                    ApplicationException ex = new ApplicationException(errMsg, e);
                    ResultException.Throw(ResultCode.ValidationFailed, ex);
                }
            }
            else
            {
                ResultLogger.Error(_logger, "Requested validation schema not found");
                throw new ApplicationException("Requested messaging extension validation schema not found");
            }
        }


        /// <summary>
        /// Copies the package bytes to a backup under the site's addons folder and returns the
        /// backup path, or an empty string when sdbx is null. The name is the add-on Guid plus a
        /// local timestamp, so with siteId "s1" the path is
        /// C:\s1\addons\&lt;guid&gt;_&lt;yyyy_MM_dd_HH_mm_ss&gt;.sdbx. The bytes are written to a
        /// local temporary file first, then sent to the share with a remote Put.
        /// </summary>
        private static string BackupSdbxPackage(AddOnFile addon, byte[] sdbx)
        {
            string backupPackageName = string.Empty;

            if (sdbx != null)
            {
                // Back up the installed addon package
                string packageName = string.Format("{0}_{1}.sdbx", addon.Manifest.Guid, DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss"));

                string siteId = ConfigurationHelper.GetString("siteId", "");
                string defaultPath = @"C:\" + siteId;
                backupPackageName = Path.Combine(Path.Combine(defaultPath, "addons"), packageName);

                //write the file to a temporary location and use the SIO to copy it to share
                string tmpPackageName = TempFile.GetTempFileName();
                using (FileStream newFile = new FileStream(tmpPackageName, FileMode.Create, FileAccess.ReadWrite))
                {
                        newFile.Write(sdbx, 0, sdbx.Length);
                }

                Sage.IO.SageIOFileInfo fileInfo = new Sage.IO.SageIOFileInfo();
                fileInfo.Uri = new Uri(backupPackageName);

                Uri tmpPackageUri = new Uri(tmpPackageName);
                try
                {
                    // The container type is a static setting; switching it to RemoteTCP for the
                    // Put and back to Local in the finally block keeps later file calls local even
                    // when the Put throws.
                    Sage.IO.SageIOContainerType.ContainerType = Sage.IO.SageIOContainerType.ContainerTypeEnum.RemoteTCP;
                    Sage.IO.SageIOFactory.File.Put(tmpPackageUri, fileInfo);
                }
                finally
                {
                    Sage.IO.SageIOContainerType.ContainerType = Sage.IO.SageIOContainerType.ContainerTypeEnum.Local;
                }

                System.IO.File.Delete(tmpPackageName);
            }

            return backupPackageName;
        }

        /// <summary>
        /// Opens a package file and installs each add-on inside each component through the
        /// byte-array Install, with no sdbx copy, no precomputed conflicts and all models. It
        /// returns true if any of those installs asked for a restart. An exception from one add-on
        /// stops the loop, and the add-ons after it are not installed.
        /// </summary>
        internal static bool Install(
            bool bCoreComponentMode,
            string addOnPath, 
            int adminUserID, IAsyncTaskProgress progressIndicator)
        {
           // Crack open the package and install each 'add-on'
            bool requiresReboot = false;
            using (PackageFile newPackage = PackageFile.Open(addOnPath))
            {
                string[] components = newPackage.GetComponents();
                foreach (string component in components)
                {
                    Dictionary<string, Manifest> allAddons = newPackage.GetAddOnFileList(component, UnpackBehaviour.UnpackOn);
                    foreach (string addonkey in allAddons.Keys)
                    {
                        byte[] addOnFile = null;
                        // The package is opened again, read-only, for each add-on, and that
                        // add-on's bytes are pulled out of the stream by component and key.
                        using (FileStream fs = new FileStream(addOnPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            addOnFile = PackageAddOn.GetAddOnByteArray(fs, component, addonkey);
                            if (Install(bCoreComponentMode, null, addOnFile, null, adminUserID,progressIndicator))
                                requiresReboot = true;
                        }
                    }
                }
            }

            return requiresReboot;
        }


        /// <summary>
        /// Uninstalls in the same order as Install: refuse if the add-on is missing or users must
        /// be logged out, delete the database rows, remove the files, undo information management,
        /// and update the model source. The manifest comes from the copy stored at install time,
        /// not from a package. The result is true if file removal or the model-source update asks
        /// for a restart.
        /// </summary>
        internal static bool Uninstall(int iAddOnID, DataSet dsAll, int adminUserID, IAsyncTaskProgress progressIndicator)
        {
            bool bRestartRequired = false;
            ResultLogger.Info(_logger, "{Uninstall, AddOnId=" + iAddOnID);

            // Lets query the database and get the data we need for this installation
            AddOn addOns = DBLayer.AddOns.AddOnGetById(iAddOnID, true, true);
            // An unknown id is reported as AddOnNotFirstInstalled before anything is read or
            // deleted.
            if (addOns == null || addOns.tblAddOn.Rows.Count == 0)
            {
                ResultException.Throw(ResultCode.AddOnNotFirstInstalled);
            }
            AddOn.tblAddOnRow matchingRow = addOns.tblAddOn[0];
            // Reconstitute the manifest from the original file
            Manifest manifest;
            progressIndicator.UpdateProgress("Retrieving manifest...");
            manifest = AddOnTools.GetManifestFromBinary(matchingRow.AddOnManifest);

            if (manifest.RequireAllClientsToBeLoggedOutDuringInstallation && IsAnyUserLoggedOn())
            {
                ResultException.Throw(ResultCode.InstallerUsersLoggedIn);
            }

            CalbeLorAdmin.DBSchema.AddOns.RequirementConflicts requirementConflicts = null;
            CalbeLorAdmin.DBSchema.AddOns.FileNameConflicts fileConflicts = null;
            CalbeLorAdmin.DBSchema.AddOns.FeatureConflicts featureConflicts = null;
            if (dsAll == null)
            {
                // pass in the manifest so that the configuration does not get re-read
                dsAll = AddOnConflicts.CheckConflicts(iAddOnID, manifest);
            }

            requirementConflicts = CalbeLorAdmin.DBSchema.AddOns.RequirementConflicts.NewMerged(dsAll);
            fileConflicts = CalbeLorAdmin.DBSchema.AddOns.FileNameConflicts.NewMerged(dsAll);
            featureConflicts = CalbeLorAdmin.DBSchema.AddOns.FeatureConflicts.NewMerged(dsAll);

            // remove all the features in the manifest .. so build the feature id list
            List<string>
                targetFeatureIDList = new List<string>();
            // The feature Guids to remove are taken as the manifest holds them; a manifest with no
            // features gives an empty list.
            if (manifest.DefinesFeatures != null)
                foreach (Feature feature in manifest.DefinesFeatures)
                    targetFeatureIDList.Add(feature.Guid);

            // delete the add-on and features
            ResultLogger.InfoFormat(_logger, "Removing '{0}' id: '{1}'", manifest.Name, manifest.Guid);
            progressIndicator.UpdateProgress("Removing from database...");

            // The database rows are deleted before the files are removed, so a later failure
            // leaves files without an add-on row.
            CalbeLorAdmin.DBLayer.AddOns.AddOnDelete(addOns, targetFeatureIDList, requirementConflicts, fileConflicts, featureConflicts, adminUserID);

            try
            {
                // call the file processor
                progressIndicator.UpdateProgress("Removing files...");
                // Passing the stored add-on as the old data and null as the new data makes the
                // file processor remove the add-on's files.
                bRestartRequired = AddOnFileProcessing.AddOnProcessFiles(addOns, null, progressIndicator);
            }
            catch (ResultException)
            {
                throw;
            }
            catch (System.Threading.ThreadAbortException)
            {
                progressIndicator.UpdateFailed("Internal error, uninstall process shutdown");
            }
            catch (Exception e)
            {
                ResultException.Throw(ResultCode.UnexpectedErrorInstalling, e);

            }

            try
            {
                // Call the information management removal step
                progressIndicator.UpdateProgress("Updating information management...");
                AddOnInformationManagement.UnInstallInformationManagement(manifest);
            }
            catch (ResultException)
            {
                throw;
            }
            catch (Exception e)
            {
                ResultException.Throw(ResultCode.UnexpectedErrorInstalling, e);
            }

            try
            {
                // Check to see if updates affect the model source
                progressIndicator.UpdateProgress("Updating model source...");
                // The false flag marks this as a removal, and the null model list leaves the
                // choice of models to the model-source step.
                bool restartRequired = AddOnModelSourceProcessing.UpdateModelSource(addOns, false,null);
                if (restartRequired == true)
                    bRestartRequired = true;
            }
            catch (ResultException)
            {
                throw;
            }
            catch (Exception e)
            {
                ResultException.Throw(ResultCode.UnexpectedErrorInstalling, e);
            }

            TrackingControllerBase.UpdateAnalytics(TrackingUpdateType.MMSDownloadsConfiguration,
                        new object[]
                    {
                        typeof(AddOnInstallationInternal).FullName + ".Uninstall",
                        new Dictionary<string, object>() {
                            {typeof(AddOnInstallationInternal).FullName + ".Uninstall",
                            "Author:" + manifest.Author
                            + " Name:" + manifest.Name
                            + " Version:" + manifest.Version}
                        }});

            ResultLogger.Info(_logger, "Uninstall, restartRequired=" + bRestartRequired + "}");
            return bRestartRequired;
        }



        /// <summary>
        /// Returns true when at least one open session row exists. If reading the sessions throws,
        /// the error is logged and the method answers false, so the install or uninstall goes
        /// ahead.
        /// </summary>
        private static bool IsAnyUserLoggedOn()
        {
            bool loggedOn = false;

            // check our security one
            try
            {
                SessionInfo dsActiveSessions = SessionHelper.AllOpenSessions();
                if (dsActiveSessions != null && dsActiveSessions.tblSessionInfo.Rows.Count > 0)
                    return true;
            }
            catch (Exception e)
            {
                if (e != null)
                    ResultLogger.UnhandledException(_logger, e);
                return false;
            }

            // nope.
            return loggedOn;
        }
    }
}
