/*
 * Installs core component package files synchronously on the calling thread. Each path becomes a
 * FilePathAddOnItem, and the whole list goes in one call to AddOnAsyncTask.Process with a progress
 * object that discards every message. The method returns the updatedModelSource flag that Process
 * sets.
 */
namespace CalbeLorAdmin.AddOns
{
    using Sage.Common.Contexts;
    using Sage.Common.Logging;

    using System.Collections.Generic;

    /// <summary>
    /// This class provides support for the sync install
    /// </summary>
    public class AddOnSyncInstallation
    {
        #region Fields

        private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();
        #endregion

        #region Methods

        #region public

        /// <summary>
        /// Core Components AutoUpdate
        /// </summary>
        /// <param name="coreComponentFilePaths">List of core components</param>
        public static bool CoreComponentAutoUpdate(List<string> coreComponentFilePaths)
        {
            _logger.Info("{CoreComponentAutoUpdate");
            bool updatedModelSource = false;
            var addOnInstallationItems = new List<IAddOnInstallationItem>();

            IAddOnInstallationItem item = null;
            foreach (var path in coreComponentFilePaths)
            {
                _logger.Info("CoreComponentAutoUpdate, adding " + path);
                item = new FilePathAddOnItem(path);
                addOnInstallationItems.Add(item);
            }

            // The admin user is taken from the active session rather than from a parameter, so a
            // session context must be set up before calling.
            int adminUserID = SessionContextValues.ActiveUserNumber;
            {
                // DummyProgress ignores every update, so no task status is recorded for this run.
                IAsyncTaskProgress progress = new DummyProgress();
                _logger.Info("CoreComponentAutoUpdate, calling AddOnAsyncTask.Progress");
                AddOnAsyncTask.Process(addOnInstallationItems, true, adminUserID, progress, out updatedModelSource);

                _logger.Info("CoreComponentAutoUpdate}");
                return updatedModelSource;
            }
        }

        #endregion
        #endregion
    }
}
