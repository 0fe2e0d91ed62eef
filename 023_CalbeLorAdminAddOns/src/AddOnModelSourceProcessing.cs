namespace CalbeLorAdmin.AddOns {
    using Sage.Common.Logging;
    using CalbeLorAdmin.AddOnPackager;
    using CalbeLorAdmin.DBSchema.AddOns;
    using CalbeLorAdmin.ManifestSchema;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// This class provides support for AddOnModelSourceProcessing.
    /// </summary>
    internal class AddOnModelSourceProcessing {
        #region Fields

        private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();
        #endregion

        #region Methods
        /// <summary>
        /// Updates the model source.
        /// If modelsToBuild is null, it builds immediately / synchronously.
        /// If modelsToBuild is not null, it assumes an outer process will take care of the builds.
        /// </summary>
        /// <param name="addonsToProcess">addOn to process</param>
        /// <param name="isInstall">is install</param>
        /// <param name="modelsToBuild">models to build</param>
        /// <returns>value result</returns>
        internal static bool UpdateModelSource( AddOn addonsToProcess, bool isInstall, List<string> modelsToBuild) {

            _logger.Info("{" + String.Format("UpdateModelSource, isInstall={0}, modelsToBuild={1}", isInstall, modelsToBuild != null ? "valid" : "null"));

            bool updatedModelSource = false;
            var modelsAffected = new List<string>();
            if (addonsToProcess != null) {
                // build list of the models extended by the AddOn's source files
                foreach (var addOnRow in addonsToProcess.tblAddOn) {
                    _logger.Info("UpdateModelSource, tblAddOnRow, " + addOnRow.AddOnGuid + ", " + addOnRow.AddOnTitle);

                    // The sdbx is disposed after each row, so only one add-on package is held open
                    // at a time.
                    using (var sbdx = AddOnFileProcessing.GetAddOnsSDBXFile(addOnRow)) {
                        if ((sbdx?.Manifest.Files != null) && (sbdx.Manifest.Files.Count > 0)) {
                            _logger.Info("UpdateModelSource, sbdx.ManifestFiles.Count=" + sbdx.Manifest.Files.Count);
                            IEnumerable<File> filesWithSource = sbdx.Manifest.Files.Where(files => files.Type == FileType.DataModelExtension);
                            if ((filesWithSource != null) && ( filesWithSource.Count() > 0 )) {
                                _logger.Info("UpdateModelSource, filesWithSource.Count=" + filesWithSource.Count());

                                foreach (var file in filesWithSource) {
                                    _logger.Info("UpdateModelSource, file=" + file.Path);

                                    // Source files that are not model extension files are ignored,
                                    // and duplicates are dropped so each model is rebuilt once.
                                    var source = file as ModelExtensionFile;
                                    if ((source != null) && !modelsAffected.Contains(source.DataModel)) {
                                        _logger.Info("UpdateModelSource, Adding to list DataModel=" + source.DataModel);
                                        // build list of the models to rebuild
                                        modelsAffected.Add(source.DataModel);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (modelsToBuild != null) {
                // just add models to list
                foreach (var model in modelsAffected) {
                    // Merging into the caller's list keeps it free of duplicates across repeated
                    // calls, e.g. two add-ons that both extend model A leave A in the list once.
                    if (!modelsToBuild.Contains(model)) {
                        modelsToBuild.Add(model);
                    }
                }
            } else {
                // build now
                updatedModelSource = AddOnModelSourceProcessing.BuildModelSource(modelsAffected);
            }

            _logger.Info("UpdateModelSource, models=" + modelsAffected.Count + "}");

            return updatedModelSource;
        }

        /// <summary>
        /// Build model source from models affected
        /// </summary>
        /// <param name="modelsAffected">models affected</param>
        /// <returns>value result</returns>
        internal static bool BuildModelSource( IEnumerable<string> modelsAffected) {
            _logger.Info("{BuildModelSource");
            bool updatedModelSource = false;

            var builder = new ModelBuilder();
            foreach (var model in modelsAffected) {
                updatedModelSource = true;

                _logger.Info("BuildModelSource, before ModelBuilder.AggregateAndUpdate, " + model);
                // rebuild affected models
                builder.AggregateAndUpdate(model);

                _logger.Info("BuildModelSource, after ModelBuilder.AggregateAndUpdate, " + model);
            }

            _logger.Info("BuildModelSource, updated=" + updatedModelSource + "}");

            return updatedModelSource;
        }

        #endregion
    }
}
