/*
 * Shows a modal progress dialog with a marquee bar while the delegate in AsyncAction runs on a
 * BackgroundWorker started from the Load handler. SetupAction, if set, runs first and can close
 * the dialog before any work starts. Progress reports replace the message text, and on completion
 * CleanupAction runs before the outcome decides DialogResult: Cancel for cancellation or errors,
 * OK otherwise. While the worker is busy, every close request is blocked and the user is only
 * asked whether to request cancellation.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ServiceModel.Security;
using CalbeLorAdmin.Controls;
using System.Drawing;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class AsyncProgressForm : Form
    {

        private BackgroundWorker _worker = null;
        private System.ComponentModel.IContainer components = null;
        private Button btnCancel;
        private ProgressBar progressBar;
        private Label lblMessage;

        public AsyncProgressForm()
        {
            InitializeComponent();
            this.ShowCloseButton = false;
            this.TaskId = Guid.NewGuid();
            // The default cleanup is the snap-in's ResetProgressForm; callers may replace or clear
            // it before the form loads.
            this.CleanupAction = new Action(SAASnapIn.Current.ResetProgressForm);

        }

        public Action<object, DoWorkEventArgs> AsyncAction { get; set; }
        public Func<bool> SetupAction { get; set; }
        public Action CleanupAction { get; set; }
        public Guid TaskId { get; private set; }

        public string Caption
        {
            get { return this.Text; }
            set
            {
                this.Text = value;
                // Refresh repaints at once so a new caption shows even while the UI thread is
                // busy.
                this.Refresh();
            }
        }

        public string Message
        {
            get { return this.lblMessage.Text; }
            set
            {
                this.lblMessage.Text = value;
                this.Refresh();
            }
        }

        public bool ShowCloseButton
        {
            get { return this.btnCancel.Visible; }
            set { this.btnCancel.Visible = value; }
        }

        private void AsyncProgressForm_Load(object sender, EventArgs e)
        {
            //Completely unnecessary form - save users a pointless click (and a potentially errant completion).
            if (this.SetupAction != null && !this.SetupAction())
            {
                this.Close();
                return;
            }


            // With no AsyncAction nothing starts, so the dialog stays open until closed by hand.
            if (AsyncAction != null)
            {
                _worker = new BackgroundWorker() { WorkerSupportsCancellation = true, WorkerReportsProgress = true };
                _worker.DoWork += (object obj, DoWorkEventArgs doWorkArgs) => this.AsyncAction(obj, doWorkArgs);

                _worker.ProgressChanged += (object obj, ProgressChangedEventArgs progressArgs) =>
                {
                    // Only UserState is shown; the percentage passed to ReportProgress is ignored.
                    if (progressArgs.UserState != null)
                        this.Message = progressArgs.UserState.ToString();
                };

                _worker.RunWorkerCompleted += (object obj, RunWorkerCompletedEventArgs completeArgs) =>
                {
                    // Cleanup runs first, before any message box and whatever the outcome.
                    if (this.CleanupAction != null)
                        this.CleanupAction();

                    this.lblMessage.Enabled = progressBar.Enabled = false;
                    progressBar.Visible = false;

                    // Cancelled is true only if AsyncAction sets e.Cancel after seeing
                    // CancellationPending; CancelAsync alone does not end the work.
                    if (completeArgs.Cancelled)
                    {
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        return;
                    }
                    else if (completeArgs.Error != null)
                    {
                        SecurityAccessDeniedException secEx = completeArgs.Error as SecurityAccessDeniedException;
                        // An access-denied error gets no message box here; it is rethrown from the
                        // completion handler after the dialog closes.
                        if (secEx == null)
                        {
                            string message = completeArgs.Error.Message;
                            if (String.IsNullOrEmpty(message))
                                message = "Unable to retrieve error message.";

                            CalbeLorAdmin.Controls.MsgBox.Error(this, message);
                        }

                        this.DialogResult = DialogResult.Cancel;
                        this.Close();

                        if (secEx != null)
                            throw secEx;
                        else
                            return;
                    }

                    // A non-null Result is shown to the user as an information message before
                    // closing with OK.
                    if (completeArgs.Result != null)
                        MsgBox.Information(this, completeArgs.Result.ToString());

                    this.DialogResult = DialogResult.OK;
                    // By the time RunWorkerCompleted runs, IsBusy is already false, so this Close
                    // passes through FormClosing.
                    this.Close();
                };

                _worker.RunWorkerAsync();
            }
        }

        private void AsyncProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_worker != null && _worker.IsBusy)
            {
                if (DialogResult.Yes == MsgBox.YesNo(this, txtres.ProgressForm_ConfirmCloseAction, MessageBoxDefaultButton.Button2))
                {
                    _worker.CancelAsync();
                }
                // Closing is cancelled even after Yes; the completion handler closes the form once
                // the worker stops.
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// ControlBox is off and btnCancel is the CancelButton, so Esc or the hidden Close button
        /// is the only way to ask to close.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsyncProgressForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(455, 59);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 31);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(518, 15);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 1;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(54, 13);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Loading...";
            // 
            // AsyncProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(542, 94);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AsyncProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Progress...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AsyncProgressForm_FormClosing);
            this.Load += new System.EventHandler(this.AsyncProgressForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
