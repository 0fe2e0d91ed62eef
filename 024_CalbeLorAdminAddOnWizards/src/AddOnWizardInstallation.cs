/*
 * Runs the add-on installation step of the wizard. On page entry it builds a queue of InstallList
 * entries from the selected package file, then a BackgroundWorker sends each entry to the server
 * and polls the server task's status until it reports success or error. In simple mode the queue
 * holds every add-on in the package whose core-component flag matches the wizard's mode and, when
 * upgrading, whose Guid matches the add-on being replaced; otherwise it holds one entry built from
 * the manifest and conflicts already held in Parameters. Result lines collect in logList, and
 * GoToFinalPage joins them into Parameters.InstallMessages before advancing, both after the worker
 * ends and after any failure while preparing.
 */
namespace CalbeLorAdmin.AddOnWizards
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using CalbeLorAdmin.Controls;
    using CalbeLorAdmin.Controls.Wizard;
    using CalbeLorAdmin.Kernel;
    using CalbeLorAdmin.DBSchema;
    using CalbeLorAdmin.DBSchema.AddOns;
    using CalbeLorAdmin.DBSchema.Others;
    using CalbeLorAdmin.AdminAPI;
    using CalbeLor.SAA.Client;
    using Sage.Common.Contexts;
    using System.ServiceModel;
    using System.IO;
    using CalbeLorAdmin.Packager;
    using CalbeLorAdmin.ManifestSchema;

    /// <summary>
    /// This is the real meat of the installation page. This is where we accept the package file and
    /// install it to the server.
    /// </summary>
    internal class AddOnWizardInstallation : WizardPage, IWizardPage
    {
        /// <summary>
        /// One queued install: the bytes sent to the server, the conflict sets passed with them,
        /// the manifest used for progress text and result flags, and an optional callback that puts
        /// this entry's component name and hash into Parameters before sending.
        /// </summary>
        internal class InstallList
        {
            /// <summary>
            /// Each entry gets its own task id, which starts the server task, is polled for status
            /// and is passed to AddOnDeleteAsyncTask when the task ends.
            /// </summary>
            public Guid gTaskGuid = Guid.NewGuid();
            public byte[] byAddOnFile;
            public RequirementConflicts RequirementConflicts;
            public FileNameConflicts FileNameConflicts;
            public FeatureConflicts FeatureConflicts;
            public Manifest Manifest;
            /// <summary>
            /// Null in the single-package path, where Parameters already holds the component name
            /// and hash.
            /// </summary>
            public Action ApplyParameters;
        }

        private System.ComponentModel.BackgroundWorker bgMain;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar PBar;
        private System.Windows.Forms.Label lblProgressDetail;

        /// <summary>
        /// The worker consumes this queue front to back and removes each entry after its task
        /// finishes, so the list is empty after a full run; both prepare methods clear it first.
        /// </summary>
        List<InstallList> iList = new List<InstallList>();

        public AddOnWizardInstallation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The interface event forwards to this private event so the page can raise it through
        /// OnUpdateButtons.
        /// </summary>
        private event UpdateButtonsEventHandler UpdateButtons;
        event UpdateButtonsEventHandler IWizardPage.UpdateButtons
        {
            add { this.UpdateButtons += value; }
            remove { this.UpdateButtons -= value; }
        }
        void IWizardPage.OnUpdateButtons(UpdateButtonsEventArgs args)
        {
            if (this.UpdateButtons != null)
                this.UpdateButtons(this, args);
        }

        /// <summary>
        /// Resets the per-run outputs, then starts an installation unless an earlier run ended with
        /// a credentials failure, in which case entering the page does nothing further.
        /// </summary>
        void IWizardPage.PageEnter()
        {
            this.Parameters.ServerRestarting = false;
            lblProgressDetail.Text = string.Empty;

            this.Parameters.Log = string.Empty;

            if (!this.Parameters.CredentialsFailed)
            {
                (this as IWizardPage).OnUpdateButtons(
                UpdateButtonsEventArgs.AllDisabledOnPageLeave);

                // Simple mode queues every matching add-on found in the package; otherwise one
                // entry is built from what earlier pages stored.
                if (this.Parameters.SimpleModeWizard == true)
                {
                    PrepareInstallationAll();
                }
                else
                {
                    PrepareInstallation();
                }
            }
        }

        void IWizardPage.PageLeave()
        {
            (this as IWizardPage).OnUpdateButtons(
                UpdateButtonsEventArgs.AllDisabledOnPageLeave);
        }

        bool IWizardPage.PageValidate()
        {
            return true;
        }

        /// <summary>
        /// Milliseconds to wait between status polls while the server reports Processing, and
        /// before each retry after a status call throws.
        /// </summary>
        const int PollTimeout = 4000; 

        /// <summary>
        /// Runs on the worker thread; the session context captured on the UI thread in
        /// InstallationProcess arrives as the argument and is wrapped in a ThreadSessionContext for
        /// the whole install loop.
        /// </summary>
        private void bgMain_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            SessionContext s = (SessionContext)e.Argument;
            using (new Sage.Common.Contexts.ThreadSessionContext(s))
            {
                InstalationBackGroundProcess();
            }
        }

        /// <summary>
        /// Runs when the worker ends, including when it threw. Credentials, communication and
        /// not-supported errors each get handling below; any other exception is not logged here,
        /// but the final page is still shown.
        /// </summary>
        private void bgMain_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // Credentials issue
                CredentialsException ce = e.Error as CredentialsException;
                CommunicationException co = e.Error as CommunicationException;
                // A credentials failure clears ErrorOccurred only when no install messages exist
                // yet, and sets CredentialsFailed so that re-entering this page does not start
                // another install.
                if (ce != null)
                {
                    if (string.IsNullOrEmpty(this.Parameters.InstallMessages))
                    {
                        this.Parameters.ErrorOccurred = false;
                    }
                    this.Parameters.CredentialsFailed = true;
                }
                else if (co != null)
                {
                    // Splits the message into log lines at spaces near 55 characters. While the
                    // last space lies past index 55, the text up to the first space at or after
                    // index 55 becomes a line and the rest after that space is kept; otherwise the
                    // remaining text is the last line. For a 70-character message with spaces at
                    // 50 and 60, the first line is characters 0 to 59 and the second is the 9
                    // characters after the space at 60.
                    int start = 0;
                    int stop = 55;
                    string errorMsg = co.Message;
                    while (stop != -1)
                    {
                        string inLine = string.Empty;
                        stop = 55;
                        if (errorMsg.LastIndexOf(" ") > 55)
                        {
                            stop = errorMsg.IndexOf(" ", stop);

                            int count = stop - start;
                            inLine = errorMsg.Substring(start, count);

                            errorMsg = errorMsg.Substring(inLine.Length + " ".Length);
                        }
                        else
                        {
                            inLine = errorMsg;
                            stop = -1;
                        }
                        this.logList.Add(inLine);
                    }
                }
                else if (e.Error is System.NotSupportedException)
                {
                    logList.Add(e.Error.Message);
                }
            }

            GoToFinalPage();
        }

        /// <summary>
        /// Simple-mode preparation. In upgrade mode it first loads the manifest of the add-on being
        /// replaced, then walks every component and every add-on manifest (keyed by hash) in the
        /// package, reading without unpacking. Any exception is shown to the user, sets
        /// ErrorOccurred and jumps to the final page without starting the worker.
        /// </summary>
        private void PrepareInstallationAll()
        {
            this.Parent.Parent.Refresh(); // avoid flashing on page switch
            iList.Clear();
            try
            {
                if (this.Parameters.WizardMode == WizardModeEnum.Upgrade)
                {
                    System.Xml.XmlDocument manifestXml = new System.Xml.XmlDocument();
                    lblProgressDetail.Text = "Checking manifest...";

                    // A true return from AddOnGetManifest is treated here as failure, so the run
                    // stops before the package is opened.
                    if (SrvcAcc.AddOnGetManifest(this, this.Parameters.AddOnToBeUpdatedId, out manifestXml))
                    {
                        this.Parameters.ErrorOccurred = true;
                        this.GoToFinalPage();
                        return;
                    }

                    this.Parameters.AddOnToBeUpdatedManifest = CalbeLorAdmin.ManifestSchema.SchemaTools.DeserializeManifest(manifestXml);
                }

                this.lblProgressDetail.Text = "Checking package...";

                using (PackageFile pf = PackageFile.Open(this.Parameters.SDBXPath))
                {
                    string[] addonNames = pf.GetComponents();

                    foreach (string onName in addonNames)
                    {
                        var availableAddOns = pf.GetAddOnFileList(onName, UnpackBehaviour.ReadButDontUnpack);
                        foreach (var addOnKey in availableAddOns.Keys)
                        {
                            // These Parameters values are overwritten on each pass, so after the
                            // loop they hold the last add-on seen; ApplyParameters restores the
                            // right pair for each entry at send time.
                            this.Parameters.ComponentName = onName;
                            this.Parameters.AddOnHash = addOnKey;
                            this.Parameters.Manifest = availableAddOns[addOnKey];

                            // Only add-ons whose core-component flag equals the wizard's mode are
                            // queued. In install mode every such add-on is taken and the ||
                            // short-circuits, so AddOnToBeUpdatedManifest is not read; in upgrade
                            // mode only the add-on with the same Guid as the one being replaced is
                            // taken.
                            if (this.Parameters.Manifest.IsCyraliaCoreComponent == this.Parameters.CoreComponentMode)
                            {
                                if (this.Parameters.WizardMode == WizardModeEnum.Install
                                    || this.Parameters.AddOnToBeUpdatedManifest.Guid == this.Parameters.Manifest.Guid)
                                {
                                    // Every queued entry carries the bytes of the whole package
                                    // file; the component name and hash sent with it are what
                                    // differ between entries.
                                    byte[] byAddOnFile = null;
                                    using (FileStream fs = new FileStream(this.Parameters.SDBXPath,
                                                                FileMode.Open, FileAccess.Read, FileShare.Read))
                                    {
                                        int FileSize = (int)fs.Length;
                                        byAddOnFile = new byte[FileSize];
                                        fs.Read(byAddOnFile, 0, FileSize);
                                    }

                                    InstallList il = new InstallList();
                                    il.Manifest = this.Parameters.Manifest;
                                    il.byAddOnFile = byAddOnFile;
                                    // Copied into locals declared inside the loop so each closure
                                    // keeps this iteration's pair.
                                    string componentName = onName;
                                    var addOnHash = addOnKey;
                                    il.ApplyParameters = delegate
                                    {
                                        this.Parameters.ComponentName = componentName;
                                        this.Parameters.AddOnHash = addOnHash;
                                    };

                                    iList.Add(il);
                                }
                            }
                        }
                    }
                }

                // Conflict fields stay null in this path, and the worker starts only after the
                // package has been closed.
                this.InstallationProcess();
            }
            catch (Exception eX)
            {
                MsgBox.Error(this, txtres.AddOnInstallationError, eX);
                this.Parameters.ErrorOccurred = true;
                this.GoToFinalPage();
            }
        }

        /// <summary>
        /// Non-simple preparation: queues one entry holding the whole file at SDBXPath with the
        /// manifest and the three conflict sets that earlier pages stored in Parameters. It sets no
        /// ApplyParameters, so the install sends the ComponentName and AddOnHash already in
        /// Parameters. Errors are handled as in PrepareInstallationAll.
        /// </summary>
        private void PrepareInstallation()
        {
            this.Parent.Parent.Refresh(); // avoid flashing on page switch
            iList.Clear();
            byte[] byAddOnFile = null;

            try
            {
                FileInfo fif = new FileInfo(this.Parameters.SDBXPath);
                long lngFileSize = fif.Length;
                byAddOnFile = new byte[lngFileSize];
                using (FileStream oFileStream = new FileStream(this.Parameters.SDBXPath,
                                                            FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    oFileStream.Read(byAddOnFile, 0, (int)lngFileSize);
                }

                InstallList il = new InstallList();
                il.Manifest = this.Parameters.Manifest;
                il.byAddOnFile = byAddOnFile;
                il.FeatureConflicts = this.Parameters.FeatureConflicts;
                il.FileNameConflicts = this.Parameters.FileConflicts;
                il.RequirementConflicts = this.Parameters.ReqConflicts;

                iList.Add(il);

                this.InstallationProcess();
            }
            catch (Exception eX)
            {
                MsgBox.Error(this, txtres.AddOnInstallationError, eX);
                this.Parameters.ErrorOccurred = true;
                this.GoToFinalPage();
            }
        }

        /// <summary>
        /// Captures the current session context on the UI thread and passes it as the worker
        /// argument so bgMain_DoWork can reapply it on the worker thread; a new worker is created
        /// for each run.
        /// </summary>
        private void InstallationProcess()
        {
            SessionContext s = SessionContext.TryGetContext;

            bgMain = new System.ComponentModel.BackgroundWorker();
            bgMain.DoWork += new System.ComponentModel.DoWorkEventHandler(bgMain_DoWork);
            bgMain.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgMain_RunWorkerCompleted);

            bgMain.RunWorkerAsync(s);
        }

        /// <summary>
        /// Processes the queue one entry at a time: send the package, record flags from its
        /// manifest, then poll until the task ends. ErrorOccurred starts true and only a Success
        /// clears it; later failures do not set it again, so with several entries it ends false if
        /// any one succeeded. UI updates go through Invoke because this runs on the worker thread.
        /// </summary>
        private void InstalationBackGroundProcess()
        {
            this.Parameters.ErrorOccurred = true;
            this.Parameters.Log = string.Empty;

            while (this.iList.Count > 0)
            {
                InstallList il = this.iList[0];
                this.Invoke((MethodInvoker)delegate
                {
                    lblProgressDetail.Text = string.Format("Installing \"{0}\"", il.Manifest.Name);
                });

                // Component name and hash are taken from Parameters at send time. An entry that
                // carries its own values copies them into Parameters first.
                if (il.ApplyParameters != null)
                    il.ApplyParameters();
                SrvcAcc.AddOnInstall(null, il.gTaskGuid, il.byAddOnFile, il.RequirementConflicts,
                    il.FileNameConflicts, il.FeatureConflicts, this.Parameters.Password, this.Parameters.ComponentName, this.Parameters.AddOnHash);

                // NeedDatabaseUpdate and ServerRestarting are raised from the manifest's file list
                // as soon as the install is sent, whatever the task's later result, and nothing in
                // this loop lowers them.
                if (il.Manifest.Files != null)
                {
                    foreach (CalbeLorAdmin.ManifestSchema.File f in il.Manifest.Files)
                    {
                        if (f.Type == CalbeLorAdmin.ManifestSchema.FileType.Database)
                            this.Parameters.NeedDatabaseUpdate = true;

                        if (f.ServerNeedsRestart)
                            this.Parameters.ServerRestarting = true;
                    }
                }

                // Track features being enabled
                if (il.Manifest != null && il.Manifest.DefinesFeatures.Count > 0)
                    this.Parameters.NewFeaturesDefined = true;

                // Each pass gets one status with up to 6 tries. Setting bTaskFinished and using
                // continue jumps straight to the while test, which then exits.
                bool bTaskFinished = false;
                do
                {
                    AsyncTaskStatus ats = null;
                    // A thrown call shows the retry count, numbered from 0, and waits PollTimeout
                    // before the next try; a null status returned without an exception also uses
                    // up a try. After 6 tries with no status the entry is logged as failed.
                    for (int i = 0; i < 6; i++)
                    {
                        try
                        {
                            SrvcAcc.AddOnGetProgressStatus(null, il.gTaskGuid, out ats);
                            if (ats != null)
                                break;
                        }
                        catch (Exception)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                lblProgressDetail.Text = string.Format("Error checking status. Retrying {0} of {1}", i, 6);
                            });
                            System.Threading.Thread.Sleep(PollTimeout);
                        }
                    }

                    try
                    {
                        if (ats == null)
                        {
                            this.logList.Add(il.Manifest.Name + " Error retrieving progress from server.");
                            bTaskFinished = true;
                            continue;
                        }

                        switch (ats.Status)
                        {
                            // Still running: show the server's progress text, wait, and poll
                            // again.
                            case AsyncTaskStatus.CheckStatus.Processing:
                                this.Invoke((MethodInvoker)delegate { lblProgressDetail.Text = ats.Result ?? string.Empty; });

                                System.Threading.Thread.Sleep(PollTimeout);
                                break;

                            // The server task is deleted once its success has been read.
                            case AsyncTaskStatus.CheckStatus.Success:
                                this.logList.Add(il.Manifest.Name + txtres.AddOnInstallationOK);
                                SrvcAcc.AddOnDeleteAsyncTask(null, il.gTaskGuid);
                                this.Parameters.ErrorOccurred = false;
                                bTaskFinished = true;
                                break;

                            // The result text is parsed as a ResultInfo; if parsing throws, the
                            // raw text goes to Parameters.Log and an empty ResultInfo falls
                            // through to the default message. Each known code appends its own
                            // message after the add-on name, followed by any message and error
                            // lines the server sent.
                            case AsyncTaskStatus.CheckStatus.Error:
                                ResultInfo ri = new ResultInfo();
                                try
                                {
                                    ri = ResultInfo.Deserialize(ats.Result);
                                    if (ri == null)
                                        ri = new ResultInfo();
                                }
                                catch
                                {
                                    ri = new ResultInfo();
                                    this.Parameters.Log = ats.Result;
                                }
                                switch (ri.ResultID)
                                {
                                    case ResultCode.AddOnAlreadyProccessed:
                                        this.logList.Add(il.Manifest.Name + txtres.AddOnAlreadyProccessed);
                                        break;

                                    case ResultCode.AddOnUpgradeFailed:
                                        this.logList.Add(il.Manifest.Name + txtres.AddOnUpgradeFailed);
                                        break;

                                    case ResultCode.AddOnNotExistsInDatabase:
                                        this.logList.Add(il.Manifest.Name + txtres.AddOnNotExistsInDatabase);
                                        break;

                                    case ResultCode.AddOnUpgradeVersionEqual:
                                        this.logList.Add(il.Manifest.Name + txtres.AddOnUpgradeVersionEqual);
                                        break;

                                    case ResultCode.AddOnFileProcessingFailed:
                                        this.logList.Add(il.Manifest.Name + txtres.AddOnFileProcessingFailed);
                                        break;

                                    case ResultCode.AddOnUpgradeDifferentType:
                                        this.logList.Add(il.Manifest.Name + txtres.AddOnUpgradeDifferentType);
                                        break;
                                    case ResultCode.LoggedOnUsers:
                                        this.logList.Add(il.Manifest.Name + txtres.RequireAllClientsToBeLoggedOutDuringInstallation);
                                        break;
                                    case ResultCode.AddOnFileMenuProcessingFailed:
                                        this.logList.Add(il.Manifest.Name + txtres.AddOnFileMenuProcessingFailed);
                                        break;
                                    case ResultCode.AddOnValidationFailed:
                                        this.logList.Add(il.Manifest.Name + txtres.AddOnValidationFailed);
                                        break;
                                    case ResultCode.FileTooLarge:
                                        this.logList.Add(il.Manifest.Name + txtres.AddOnTooLarge);
                                        break;
                                    default:
                                        this.logList.Add(il.Manifest.Name + txtres.AddOnInstallationFailed);
                                        break;
                                }
                                if (ri != null)
                                {
                                    if (!string.IsNullOrEmpty(ri.Message))
                                        this.logList.Add(ri.Message);
                                    foreach (string rimsg in ri.ErrorMessages)
                                    {
                                        this.logList.Add(rimsg);
                                    }
                                }
                                SrvcAcc.AddOnDeleteAsyncTask(null, il.gTaskGuid);
                                bTaskFinished = true;
                                break;
                        }
                    }
                    catch
                    {
                        // Any exception while handling the status, including from
                        // AddOnDeleteAsyncTask, ends this entry without a log line and moves on to
                        // the next.
                        bTaskFinished = true;
                        continue;
                    }

                } while (!bTaskFinished);

                // Removed only after its task ends, so iList[0] is always the entry being worked
                // on.
                this.iList.RemoveAt(0);
            }
        }

        /// <summary>
        /// Joins the collected log with newlines into InstallMessages, then advances the wizard.
        /// </summary>
        private void GoToFinalPage()
        {
            this.Parameters.InstallMessages = string.Join("\n", this.logList.ToArray());

            this.MainForm.GoToNextPage();
        }

        /// <summary>
        /// Filled by the worker and the completion handler and joined by GoToFinalPage; nothing in
        /// this file clears it.
        /// </summary>
        private List<string> logList = new List<string>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two labels and a Marquee-style progress bar, which animates without a value, so
        /// progress detail is shown only through lblProgressDetail text.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblProgressDetail = new System.Windows.Forms.Label();
            this.PBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(14, 19);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 10, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(189, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Installation in progress...";
            // 
            // lblProgressDetail
            // 
            this.lblProgressDetail.AutoSize = true;
            this.lblProgressDetail.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgressDetail.Location = new System.Drawing.Point(14, 42);
            this.lblProgressDetail.Name = "lblProgressDetail";
            this.lblProgressDetail.Size = new System.Drawing.Size(19, 13);
            this.lblProgressDetail.TabIndex = 1;
            this.lblProgressDetail.Text = "...";
            // 
            // PBar
            // 
            this.PBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PBar.Location = new System.Drawing.Point(17, 65);
            this.PBar.Name = "PBar";
            this.PBar.Size = new System.Drawing.Size(461, 14);
            this.PBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.PBar.TabIndex = 2;
            // 
            // AddOnWizardInstallation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 283);
            this.Controls.Add(this.PBar);
            this.Controls.Add(this.lblProgressDetail);
            this.Controls.Add(this.label1);
            this.Name = "AddOnWizardInstallation";
            this.Text = "Installation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
