namespace CalbeLorAdmin.AddOns
{
    using Sage.Common.Contexts;
    using Sage.Common.Logging;
    using CalbeLorAdmin.AdminAPI;
    using CalbeLorAdmin.DBLayer;
    using CalbeLor.Admin.Common;
    using CalbeLorAdmin.TaskManagement;
    using CalbeLorAdmin.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;

    using PackageAddOn = CalbeLorAdmin.Packager.PackageAddOn;
    using PackageFile = CalbeLorAdmin.Packager.PackageFile;
    using UnpackBehaviour = CalbeLorAdmin.Packager.UnpackBehaviour;

    /// <summary>
    /// This class provides support for AddOn's functions and operations.
    /// </summary>
    public sealed class AddOnInstallation {
        #region Fields

        private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();
        /// <summary>
        /// Size limit for cloud-hosted installs, 125829120 bytes = 120 × 1024 × 1024, i.e. 120 MB.
        /// It is not checked on other hosts.
        /// </summary>
        private const int _MaxAddOnSize = 125829120;

        #endregion

        #region Constructors and destructors

        /// <summary>
        /// Prevents a default instance of the AddOnInstallation class from being created.
        /// </summary>
        private AddOnInstallation() {
        }
        #endregion

        #region Properties

        /// <summary>
        ///     Gets server name for database connection.
        /// </summary>
        internal static string ServerName {
            get {
                return DatabaseFactory.ConfigurationServerName;
            }
        }

        #endregion

        #region Methods

        #region public
        /// <summary>
        /// Starts an asynchronous task that installs an add-on.
        /// </summary>
        /// <param name="taskId">task id</param>
        /// <param name="coreComponentMode">core component mode</param>
        /// <param name="addOnSdbx">addOn sdbx</param>
        /// <param name="addOnFile">addOn file</param>
        /// <param name="dataSet">data set</param>
        /// <param name="adminUserID">admin user id</param>
        public static void Install(Guid taskId, bool coreComponentMode, byte[] addOnSdbx, byte[] addOnFile, DataSet dataSet, int adminUserID) {
            // The brace in "{Install" marks the start of the logged span; other methods in these
            // files close theirs with "}".
            _logger.Info("{Install, " + MemoryCounters.GetPrivateManagedMBMessage());

            // Only one add-on operation may run at a time. This check rejects a new request while
            // a previous task is still processing, before any task is queued.
            if (AddOnAsyncTask.AddOnProcessing == true) {
                ResultException.Throw(ResultCode.AddOnProcessingCannotInstallAddOn);
            }

            if ((HostEnvironment.IsCloudHosted == true) && (addOnFile.Length > _MaxAddOnSize)) {
                ResultException.Throw(ResultCode.AddOnFileTooLarge);
            }

            var parameters = new AddOnInstallationParameters()
            {
                IsCoreComponentMode = coreComponentMode,
                ServerName = ServerName,
                TaskGuid = taskId,
                UserID = adminUserID,
                SessionCtx = SessionContext.Context
            };

            IAddOnInstallationItem item = new InMemoryAddOnItem(addOnFile, addOnSdbx)
            {
                Conflicts = dataSet
            };

            parameters.Items.Add(item);

            _logger.Info("Install, before StartTask" + MemoryCounters.GetPrivateManagedMBMessage());
            // The method returns as soon as the task is queued; the outcome is reported through
            // the task status under taskId, not through exceptions here.
            AsyncTasks.StartTask(taskId, AddOnAsyncTask.InstallAsync, parameters, AsyncTaskStartPolicy.Always);
        }

        /// <summary>
        /// Install CoreComponentList
        /// </summary>
        /// <param name="taskId">task id</param>
        /// <param name="coreComponentFilePaths">coreComponent file paths</param>
        /// <param name="adminUserID">admin user id</param>
        public static void InstallCoreComponentList(Guid taskId, List<string> coreComponentFilePaths, int adminUserID) {
            // Core component files are read from disk when the task runs, not now, so a path that
            // is missing only fails inside the task. This request carries no session context.
            if (AddOnAsyncTask.AddOnProcessing == true) {
                ResultException.Throw(ResultCode.AddOnProcessingCannotInstallAddOn);
            }

            var parameters = new AddOnInstallationParameters()
            {
                IsCoreComponentMode = true,
                ServerName = ServerName,
                TaskGuid = taskId,
                UserID = adminUserID
            };

            // All paths go into one task and are processed together, in list order.
            foreach (var x in coreComponentFilePaths) {
                parameters.Items.Add(new FilePathAddOnItem(x));
            }

            AsyncTasks.StartTask(taskId, AddOnAsyncTask.InstallAsync, parameters, AsyncTaskStartPolicy.Always);
        }

        /// <summary>
        /// Clears In Progress Tasks
        /// </summary>
        /// <param name="adminUserID">admin user id</param>
        public static void ClearInProgressTasks(int adminUserID) {
            AsyncTasks.ClearInProgressTasks();
        }

        /// <summary>
        /// Starts an asynchronous task that uninstalls an add-on.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="addOnID">The add On id.</param>
        /// <param name="dataSet">The data set.</param>
        /// <param name="adminUserID">The admin user id.</param>
        public static void Uninstall(Guid taskId, int addOnID, DataSet dataSet, int adminUserID) {
            if (AddOnAsyncTask.AddOnProcessing == true) {
                // Uninstall uses the same busy check and the same result code as install, so the
                // caller sees the same error while anything is processing.
                ResultException.Throw(ResultCode.AddOnProcessingCannotInstallAddOn);
            }

            var parameters = new AddOnUninstallationParameters()
            {
                Conflicts = dataSet,
                ServerName = ServerName,
                TaskGuid = taskId,
                AddOnID = addOnID,
                UserID = adminUserID,
                SessionCtx = SessionContext.Context
            };

            AsyncTasks.StartTask(taskId, AddOnAsyncTask.UninstallAsync, parameters, AsyncTaskStartPolicy.Always);
        }

        /// <summary>
        /// Get In Progress Task Count
        /// </summary>
        /// <returns>value result</returns>
        public static int GetInProgressTaskCount() {
            return AsyncTasks.GetInProgressTaskCount();
        }
        #endregion
        #endregion

        #region Properties

        /// <summary>
        ///     Gets value to indicate if in progress update package files processing add on.
        /// </summary>
        public static bool GetProcessingStatus {
            get {
                return AddOnAsyncTask.AddOnProcessing;
            }
        }

        #endregion
    }

    /// <summary>
    /// This class provides support for in memory addOn items.
    /// </summary>
    internal sealed class InMemoryAddOnItem : IAddOnInstallationItem {
        #region Constructors and destructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="content">content</param>
        /// <param name="sdbx">sdbx</param>
        public InMemoryAddOnItem(byte[] content, byte[] sdbx) {
            this.AddOnFileContent = content;
            this.AddOnSdbx = sdbx;
        }
        #endregion

        #region Properties

        private byte[] AddOnFileContent {
            get;
            set;
        }

        #endregion

        #region IAddOnInstallationItem interface Members

        /// <summary>
        /// Gets content.
        /// </summary>
        /// <returns>value result</returns>
        public byte[] GetContent() {
            return this.AddOnFileContent;
        }

        /// <summary>
        /// Gets conflicts.
        /// </summary>
        public DataSet Conflicts {
            get;
            set;
        }


        /// <summary>
        ///     Gets sdbx.
        /// </summary>
        public byte[] GetSdbx() {
            return this.AddOnSdbx;
        }

        private byte[] AddOnSdbx {
            get;
            set;
        }
        #endregion
    }

    /// <summary>
    /// This class provides support for FilePath.
    /// </summary>
    internal sealed class FilePathAddOnItem : IAddOnInstallationItem {
        #region Constructors and destructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">addOn item path</param>
        public FilePathAddOnItem(string path) {
            this.FilePath = path;
        }

        #endregion

        #region Properties

        /// <summary>
        /// file path
        /// </summary>
        private string FilePath {
            get;
            set;
        }
        #endregion

        #region Methods

        #region public
        /// <summary>
        /// Gets content.
        /// </summary>
        /// <returns>value result</returns>
        public byte[] GetContent() {
            byte[] data = null;
            using (var pkg = PackageFile.Open(this.FilePath)) {
                var components = pkg.GetComponents();
                // components[0] assumes the package has at least one component; an empty package
                // throws here.
                var manifests = pkg.GetAddOnFileList(components[0], UnpackBehaviour.Discard);
                foreach (var e in manifests) {
                    data = PackageAddOn.GetAddOnByteArray(this.FilePath, components[0], e.Key);
                }
            }

            return data;
        }

        /// <summary>
        /// Gets conflicts.
        /// </summary>
        public DataSet Conflicts {
            get;
            set;
        }


        /// <summary>
        ///     Gets sdbx.
        /// </summary>
        public byte[] GetSdbx() {

            var fileInfo = new FileInfo(this.FilePath);
            var fileLength = fileInfo.Length;
            var buffer = new byte[fileLength];

            using (var fs = new FileStream(this.FilePath, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                // The cast assumes the file is under 2 GB. A single Read call is relied on to fill
                // the buffer, and its return count is not checked.
                fs.Read(buffer, 0, (int)fileLength);
            }

            return buffer;
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// This class provides support for AddOnUninstallationParameters.
    /// </summary>
    internal sealed class AddOnUninstallationParameters {
        #region Constructors and destructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public AddOnUninstallationParameters() {
            // -1 means no add-on has been chosen yet; valid IDs are set by Uninstall.
            this.AddOnID = -1;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the server name.
        /// </summary>
        /// <value>The server name.</value>
        public string ServerName {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the task identifier.
        /// </summary>
        /// <value>The task identifier.</value>
        public Guid TaskGuid {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is core component mode.
        /// </summary>
        /// <value><c>true</c> if this instance is core component mode; otherwise, <c>false</c>.</value>
        public bool IsCoreComponentMode {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the add on id.
        /// </summary>
        /// <value>The add on id.</value>
        public int AddOnID {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the conflicts.
        /// </summary>
        /// <value>The conflicts.</value>
        public DataSet Conflicts {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>The user id.</value>
        public int UserID {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the session context.
        /// </summary>
        public SessionContext SessionCtx {
            get;
            set;
        }
        #endregion
    }
}
