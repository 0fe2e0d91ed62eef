/*
 * Drives the shared progress dialog: a timer-based loop polls a server-side asynchronous task and
 * hands each outcome to overridable hooks. Timer ticks call OnTimerTick, which asks SrvcAcc for
 * the task status only every 25th tick and retries failed polls a limited number of times. A Busy
 * status updates the title, Completed stores Result and calls IsTaskCompleted, and Faulted shows
 * the error through ShowMessages; both finished states delete the server task first. Closing
 * prompts pause the timer, and the title helpers hide server details when the snap-in is cloud
 * hosted.
 */
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using System;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn
{
    public partial class ProgressFormBase : Form
    {
        public ProgressFormBase()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Matches the designer's PBar maximum to the poll cadence; the bar itself runs in
            // Marquee style.
            this.PBar.Maximum = ProgressBarModulo;
        }

        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            //close the timer ... some times when operation is completed but the form is in closing stage the timer kicks in again and causes a validation error
            this.Timer.Enabled = false;
        }

        private void Timer_Tick(object sender, System.EventArgs e)
        {
            OnTimerTick();
        }

        /// <summary>
        /// The timer is disabled first because DoEvents and the message boxes below pump messages,
        /// and an enabled timer could re-enter this method mid-poll. Every path that keeps the
        /// dialog open re-enables it; paths that close the dialog leave it off.
        /// </summary>
        protected virtual void OnTimerTick()
        {
            Timer.Enabled = false;
            Application.DoEvents();

            // Polls only on every ProgressBarModulo-th tick: ticks 25, 50, 75 and so on.
            if ((++Counter % ProgressBarModulo) == 0)
            {
                AsyncTaskStatus ats = null;
                bool rslt = false;
                Exception e = null;
                try
                {
                    rslt = SrvcAcc.GetAsyncTaskStatus(this, _Server, TaskId, out ats);
                }
                catch (System.ServiceModel.Security.SecurityAccessDeniedException ex)
                {
                    // this means the authentication has failed - after the user has accepted the message, close the form!
                    _Exception = ex;
                    Close();
                    return;
                }
                catch (Exception ex)
                {
                    e = ex;
                    // Any other exception counts as a failed poll and is kept so it can be shown
                    // if the retries run out.
                    rslt = true;
                }
                // Retry trace: failures 1 to 6 show "Retrying n of 6" and wait another 25 ticks,
                // and the 7th consecutive failure shows the error and closes. A successful poll
                // resets the count.
                if (rslt || ats == null)
                {
                    RetryAttempts++;
                    if (RetryAttempts > MaxRetryAttempts)
                    {
                        MsgBox.Error(this, "Error retrieving progress from server", e);
                        Close();
                        return;
                    }

                    this.lblTitle.Text = String.Format("Error checking status. Retrying {0} of {1}", RetryAttempts, MaxRetryAttempts);
                    Timer.Enabled = true;
                    return;
                }
                RetryAttempts = 0;
                switch (ats.Status)
                {
                    case TaskStatusses.Busy:

                        // A Busy result carries progress text; an empty one leaves the previous
                        // title in place.
                        string s = ats.Result;

                        if (!string.IsNullOrEmpty(s))
                        {
                            lblTitle.Text = s;
                        }
                        break;
                    case TaskStatusses.Completed:
                        _Result = ats.Result;

                        // The task record is deleted before IsTaskCompleted runs, so a subclass
                        // that chains more work must start it under a new TaskId.
                        SrvcAcc.DeleteAsyncTask(this, _Server, TaskId);
                        // true ends polling with DialogResult OK; false falls through and
                        // re-enables the timer.
                        if (IsTaskCompleted())
                        {
                            this.DialogResult = DialogResult.OK;
                            return;
                        }
                        break;
                    case TaskStatusses.Faulted:

                        SrvcAcc.DeleteAsyncTask(this, _Server, TaskId);

                        if (ShowMessages(ats))
                        {
                            return;
                        }
                        break;
                    default:
                        throw new NotImplementedException("Unknown asynchronous task status: " + ats.Status);
                }
            }
            Timer.Enabled = true;
        }

        protected virtual bool IsTaskCompleted()
        {
            MsgBox.Information(this, msg_Successfull);
            Close();
            return true;
        }

        /// <summary>
        /// Shows the fault text when there is one, then closes; it returns true in every Faulted
        /// case, so polling stops.
        /// </summary>
        protected bool ShowMessages(AsyncTaskStatus ats)
        {
            if (ats.Status != TaskStatusses.Faulted)
            {
                throw new NotImplementedException("Unknown asynchronous task status:" + ats.Status);
            }
            if (!string.IsNullOrEmpty(ats.Result))
            {
                MsgBox.Error(this, ats.Result);
            }
            Close();
            return true;
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            ConfirmFormClosing();
        }

        protected virtual void ConfirmFormClosing()
        {
            this.Timer.Enabled = false;
            DialogResult respone = MsgBox.YesNo(this, txtres.ProgressForm_ConfirmCloseAction, MessageBoxDefaultButton.Button2);
            if (respone != DialogResult.Yes)
            {
                this.Timer.Enabled = true;
                return;
            }
            Close();
        }

        /// <summary>
        /// Cloud-hosted instances leave out the server and database names, e.g. Updating
        /// database... instead of Updating database "Db" on server "Srv"...
        /// </summary>
        protected string FormatProgressText(string action, string serverName, string databaseName)
        {
            if(!SAASnapIn.Current.CloudHosted)
            {
                return string.Format("{0} database \"{1}\" on server \"{2}\"...", action, databaseName, serverName);
            }
            else
            {
                return string.Format("{0} database...", action);
            }
        }

        protected string FormatCompanyProgressText(string action, string companyName, string serverName, string databaseName)
        {
            if (!SAASnapIn.Current.CloudHosted)
            {
                return string.Format("{0} company \"{1}\" database \"{2}\" on server \"{3}\"...", action, companyName, databaseName, serverName);
            }
            else
            {
                return string.Format("{0} company \"{1}\"...", action, companyName);
            }
        }
    }
}
