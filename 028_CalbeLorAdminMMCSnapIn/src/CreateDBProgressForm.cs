/*
 * Runs long database operations on a server as asynchronous tasks and shows a small progress
 * dialog while each one runs. Each subclass's OnLoad sets the title, usually checks server access,
 * and asks SrvcAcc to start a task under TaskId. A true return from that start call closes the
 * dialog at once; otherwise the subclass enables the timer, and the base class polls the task's
 * status. On a Completed status the base calls IsTaskCompleted, which either shows a success
 * message and closes, or starts a follow-up task under a fresh TaskId and returns false to keep
 * polling. The parameterless constructors leave server and database unset.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel.Security;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    public partial class ProgressFormBase : Form
    {
        /// <summary>
        /// Number of timer ticks between status polls, also used as the progress bar maximum; the
        /// designer leaves the Timer at its default 100 ms interval, so a poll happens about every
        /// 2.5 seconds plus the time each tick spends.
        /// </summary>
        private const int ProgressBarModulo = 25;
        /// <summary>
        /// Number of consecutive failed polls that are tolerated: the seventh failure in a row ends
        /// the dialog (see OnTimerTick).
        /// </summary>
        private const int MaxRetryAttempts = 6;

        /// <summary>
        /// Identifies the server-side task to the SrvcAcc start, status and delete calls; forms
        /// that chain a second task replace it with a new Guid before starting that task.
        /// </summary>
        protected Guid TaskId = Guid.NewGuid();
        protected DateTime StartTime = DateTime.Now;
        /// <summary>
        /// Tick count since the form opened; it is never reset, and only its remainder by
        /// ProgressBarModulo matters.
        /// </summary>
        protected int Counter = 0;
        private int RetryAttempts;

        /// <summary>
        /// Holds a SecurityAccessDeniedException caught while polling, so the exception is still on
        /// the form after it has closed.
        /// </summary>
        internal Exception _Exception = null;

        /// <summary>
        /// Set from the task's Result when it reports Completed, before IsTaskCompleted runs; the
        /// update forms read it as the new database version.
        /// </summary>
        private string _Result;
        /// <summary>
        /// Every status poll and task delete sends _Server, so a subclass must set it before its
        /// timer starts.
        /// </summary>
        protected string _Server;
        protected string _Database;

        /// <summary>
        /// Base texts that subclasses override to name their operation; the default IsTaskCompleted
        /// shows msg_Successfull.
        /// </summary>
        protected virtual string msg_Timeout
        {
            get { return "Timeout"; }
        }
        protected virtual string msg_Successfull
        {
            get { return "Successfull"; }
        }

        public string Result
        {
            get { return _Result; }
        }
        public string Server
        {
            get { return _Server; }
        }
        public string Database
        {
            get { return _Database; }
        }
    }

    public partial class DBCreateFromBacpacProgressForm : ProgressFormBase
    {
        private string BacpacUri { get; set; }
        private string CompanyFriendlyName { get; set; }
        private const string _Caption = "Ledgerly Database Creation";

        protected override string msg_Timeout
        {
            get { return "Database creation timeout."; }
        }
        protected override string msg_Successfull
        {
            get { return "Database creation successfully completed."; }
        }

        /// <summary>
        /// The base constructor runs first and builds lblTitle, PBar and Timer. This class's own
        /// InitializeComponent then adjusts those same controls, so the order holds with either
        /// constructor.
        /// </summary>
        public DBCreateFromBacpacProgressForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// _Server is not set here, and OnLoad runs no server access check before it starts the
        /// task.
        /// </summary>
        public DBCreateFromBacpacProgressForm(string database, string bacpacUri, string companyName)
        {
            InitializeComponent();
            _Database = database;
            this.BacpacUri = bacpacUri;
            this.CompanyFriendlyName = companyName;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // do a async task
            lblTitle.Text = "Creating database";
            // A true return closes the dialog without enabling the timer, so no polling happens;
            // otherwise the base timer takes over.
            if (SrvcAcc.CompanyDBStartCreateFromBacpac(this, TaskId, _Database, BacpacUri, CompanyFriendlyName))
            {
                Close();
                return;
            }

            // going with async...
            Timer.Enabled = true;
        }

        /// <summary>
        /// This is a single-task operation: the first Completed status shows the success message
        /// and ends polling.
        /// </summary>
        protected override bool IsTaskCompleted()
        {
            MsgBox.Information(this, msg_Successfull, _Caption);
            Close();
            return true;
        }
    }

    public partial class DBDeleteProgressForm : ProgressFormBase
    {
        private readonly string _Caption = "Ledgerly Database Delete";
        private int _companyNo;

        protected override string msg_Timeout
        {
            get { return "Database deletion timeout."; }
        }
        protected override string msg_Successfull
        {
            get { return "Database deletion successfully completed."; }
        }

        public DBDeleteProgressForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The deletion is identified by server and company number; _Database stays unset.
        /// </summary>
        public DBDeleteProgressForm(string serverName, int companyNo)
        {
            InitializeComponent();
            _Server = serverName;
            _companyNo = companyNo;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            lblTitle.Text = "Deleting company";
            // Same start-then-poll pattern as the creation form, again without a server access
            // check.
            if (SrvcAcc.CompanyDBStartDelete(this, TaskId, _Server, _companyNo))
            {
                Close();
                return;
            }

            Timer.Enabled = true;
        }

        protected override bool IsTaskCompleted()
        {
            MsgBox.Information(this, msg_Successfull, _Caption);
            Close();
            return true;
        }
    }

    public partial class UpdateConfigDBProgressForm : ProgressFormBase
    {
        protected override string msg_Timeout
        {
            get { return "Database update timeout."; }
        }
        protected override string msg_Successfull
        {
            get { return "Database updated successfully.\r\n\r\nDatabase updated to version: "; }
        }

        private readonly string _Caption = "Ledgerly Database Update";

        public UpdateConfigDBProgressForm()
        {
            InitializeComponent();
        }
        public UpdateConfigDBProgressForm(string server, string database)
        {
            // at this stage, the InitializeComponent() is necessary when this form is created as a programmable class! 
            InitializeComponent();
            _Server = server;
            _Database = database;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // The names are trimmed before they reach the title, the access check and the
                // service call.
                _Server = _Server.Trim();
                _Database = _Database.Trim();
                lblTitle.Text = FormatProgressText("Updating configuration", _Server, _Database);
            }
            catch (ArgumentNullException)
            {
                throw new Exception("Form \"UpdateConfigDBProgressForm\" has been incorrectly initialized.");
            }

            string v = null;
            // CheckServerAccess runs before the task starts; a false result closes the form
            // without starting anything.
            if (!DBCommonCode.CheckServerAccess(this, _Server))
            {
                Close();
                return;
            }

            // The out value v is not read here; the version shown at the end comes from Result
            // once the task completes.
            if (SrvcAcc.ConfigDBStartUpdate(this, TaskId, _Server, _Database, out v))
            {
                Close();
                return;
            }

            // going with async...
            Timer.Enabled = true;
        }

        protected override bool IsTaskCompleted()
        {
            // msg_Successfull ends with a label, so appending Result, the text returned with the
            // Completed status, produces the version line.
            MsgBox.Information(this, msg_Successfull + Result, _Caption);
            Close();
            return true;
        }
    }

    public partial class CreateConfigDBProgressForm : ProgressFormBase
    {
        protected override string msg_Timeout
        {
            get { return "Database creation timeout."; }
        }
        protected override string msg_Successfull
        {
            get { return "Database creation successfully completed."; }
        }

        private readonly string _Caption = "Ledgerly Database Creation";

        public CreateConfigDBProgressForm()
        {
            InitializeComponent();
        }
        public CreateConfigDBProgressForm(string server, string database)
        {
            // at this stage, the InitializeComponent() is necessary when this form is created as a programmable class! 
            InitializeComponent();
            _Server = server;
            _Database = database;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            bool isCloud = SAASnapIn.Current.CloudHosted;

            try
            {
                _Server = _Server.Trim();
                _Database = _Database.Trim();
                lblTitle.Text = FormatProgressText("Creating configuration", _Server, _Database);
            }
            catch (ArgumentNullException)
            {
                throw new Exception("Form \"CreateConfigDBProgressForm\" has been incorrectly initialized.");
            }

            if (!DBCommonCode.CheckServerAccess(this, _Server))
            {
                Close();
                return;
            }

            // Same sequence as the configuration update form: trim, check access, start the task,
            // then poll.
            if (SrvcAcc.ConfigDBStartCreate(this, TaskId, _Server, _Database))
            {
                Close();
                return;
            }

            // going with async...
            Timer.Enabled = true;
        }

        protected override bool IsTaskCompleted()
        {
            MsgBox.Information(this, msg_Successfull, _Caption);
            Close();
            return true;
        }

    }

    public partial class DBUpdateAllProgressForm : ProgressFormBase
    {
        // put into a member object to eliminate DB_Server look-up
        private Company comps;

        protected override string msg_Timeout
        {
            get { return string.Format("Timeout occurred while updating databases for {0} companies.", _requestedCount); }
        }
        protected override string msg_Successfull
        {
            get { return string.Format("Database update for {0} companies successfully completed.", _updatedCount); }
        }

        /// <summary>
        /// Records which of the two tasks for each company is running: false while the database
        /// update runs, true while the follow-up CompanyStartUpdate task runs.
        /// </summary>
        private bool _secondTaskStarted = false;
        /// <summary>
        /// Result of the most recent database update task, shown in the final message. Each company
        /// overwrites it, so the last company processed decides the version shown.
        /// </summary>
        private string _dbVersion = string.Empty;

        /// <summary>
        /// Counts companies whose two tasks have both completed; _requestedCount is the row count
        /// taken at load.
        /// </summary>
        private int _updatedCount;
        private int _requestedCount;

        public DBUpdateAllProgressForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The Company dataset is consumed: rows are removed from its tblCompany as each company
        /// finishes, so the caller's table is empty after a full run.
        /// </summary>
        public DBUpdateAllProgressForm(Company c)
        {
            InitializeComponent();
            comps = c;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A null dataset or an empty table stops the form with an exception before any task
            // starts.
            if (comps == null || comps.Tables.Count == 0 || comps.tblCompany.Count == 0)
            {
                throw new Exception("Form \"DBUpdateProgressForm\" has been incorrectly initialized.");
            }

            _requestedCount = comps.tblCompany.Count;
            // Companies are processed from the last row toward the first, and removing the
            // finished last row makes the next one last. For three rows the order is index 2, then
            // 1, then 0.
            Company.tblCompanyRow c = comps.tblCompany[comps.tblCompany.Count - 1];
            // _Server follows the current company because status polls and task deletes use it.
            _Server = c.CompanyDBServerName;
            _Database = c.CompanyDBName;

            lblTitle.Text = FormatCompanyProgressText("Updating", c.CompanyName, c.CompanyDBServerName, c.CompanyDBName);
            if (!DBCommonCode.CheckServerAccess(this, c.CompanyDBServerName))
            {
                Close();
                return;
            }
            if (SrvcAcc.CompanyDBStartUpdate(this, TaskId, c.CompanyDBServerName, c.CompanyDBName))
            {
                Close();
                return;
            }

            // going with async...
            Timer.Enabled = true;
        }

        /// <summary>
        /// Called on every Completed status. For one company, the first call stores the version,
        /// starts CompanyStartUpdate under a new TaskId and returns false so polling continues. The
        /// second call removes the row and then either finishes or starts the database update of
        /// the next company.
        /// </summary>
        protected override bool IsTaskCompleted()
        {
            Company.tblCompanyDataTable comptable = comps.tblCompany;
            Company.tblCompanyRow c = comptable[comptable.Count - 1];

            if (!_secondTaskStarted)
            {
                // reset taskid, so we get a new asynchronous status...
                TaskId = Guid.NewGuid();
                // Result here is the database update's output, captured before the second task
                // replaces it.
                _dbVersion = Result;

                // do a report creation on 2nd task
                if (SrvcAcc.CompanyStartUpdate(this, TaskId, c.CompanyDBServerName, c.CompanyDBName, c.CompanyID))
                {
                    Close();
                    return true;
                }

                _secondTaskStarted = true;
                return false;
            }


            // A company counts as updated only after its second task completes.
            comptable.RemovetblCompanyRow(c);
            _updatedCount++;
            if (comptable.Count == 0)
            {
                // Example: with three companies this reads "Database update for 3 companies
                // successfully completed." followed by the version from the last database updated.
                MsgBox.Information(this, msg_Successfull + "\r\n\r\nAll available databases updated to version: " + _dbVersion);
                Close();
                return true;
            }

            c = comptable[comptable.Count - 1];
            _Server = c.CompanyDBServerName;
            _Database = c.CompanyDBName;

            lblTitle.Text = FormatCompanyProgressText("Updating", c.CompanyName, c.CompanyDBServerName, c.CompanyDBName);

            // Lets the new title paint before the blocking access check and start call.
            System.Windows.Forms.Application.DoEvents();
            // A fresh TaskId and a reset flag begin the two-task cycle again for this company, and
            // StartTime restarts for it as well.
            TaskId = Guid.NewGuid();
            StartTime = DateTime.Now;
            _secondTaskStarted = false;

            if (!DBCommonCode.CheckServerAccess(this, c.CompanyDBServerName))
            {
                Close();
                return true;
            }

            if (SrvcAcc.CompanyDBStartUpdate(this, TaskId, c.CompanyDBServerName, c.CompanyDBName))
            {
                Close();
                return true;
            }

            // Returning false keeps the timer running so it polls the new company's task.
            return false;
        }

        /// <summary>
        /// Same prompt flow as the base, with a text specific to updating all databases. The timer
        /// is paused while the question is open, so no poll or completion fires behind it, and it
        /// resumes on any answer other than Yes.
        /// </summary>
        protected override void ConfirmFormClosing()
        {
            this.Timer.Enabled = false;
            DialogResult respone = MsgBox.YesNo(this, txtres.UpdateAllProgressForm_ConfirmCloseAction, MessageBoxDefaultButton.Button2);
            if (respone != DialogResult.Yes)
            {
                this.Timer.Enabled = true;
                return;
            }
            Close();
        }
    }

    public partial class DBCreateProgressForm : ProgressFormBase
    {
        private const string _Caption = "Ledgerly Database Creation";

        private int Year { get; set; }
        private int Month { get; set; }
        private string  CompanyFriendlyName { get; set; }

        protected override string msg_Timeout
        {
            get { return "Database creation timeout."; }
        }
        protected override string msg_Successfull
        {
            get { return "Database creation successfully completed."; }
        }

        public DBCreateProgressForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Year and Month are passed unchanged to CompanyDBStartCreate.
        /// </summary>
        public DBCreateProgressForm(string serverName, string databaseName, int companyYear, int companyMonth, string companyName)
        {
            InitializeComponent();
            this._Server = serverName;
            this._Database = databaseName;
            this.Year = companyYear;
            this.Month = companyMonth;
            this.CompanyFriendlyName = companyName;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            bool isCloud = SAASnapIn.Current.CloudHosted;

            // With no server name, trimming is skipped and a generic title is shown; the empty or
            // null name still goes to CheckServerAccess and CompanyDBStartCreate.
            if (!string.IsNullOrEmpty(_Server))
            {
                try
                {
                    _Server = _Server.Trim();
                    _Database = _Database.Trim();
                    lblTitle.Text = FormatProgressText("Creating", _Server, _Database);
                }
                catch (ArgumentNullException)
                {
                    throw new Exception("Form \"DBCreateProgressForm\" has been incorrectly initialized.");
                }
            }
            else
            {
                lblTitle.Text = "Creating database";
            }

            if (!DBCommonCode.CheckServerAccess(this, _Server))
            {
                Close();
                return;
            }

            if (SrvcAcc.CompanyDBStartCreate(this, TaskId, _Server, _Database, Year, Month, CompanyFriendlyName))
            {
                Close();
                return;
            }

            // going with async...
            Timer.Enabled = true;
        }

        protected override bool IsTaskCompleted()
        {
            MsgBox.Information(this, msg_Successfull, _Caption);
            Close();
            return true;
        }
    }

    public partial class DBUpdateProgressForm : ProgressFormBase
    {
        private readonly string _Caption = "Ledgerly Database Update";
        private bool _secondTaskStarted = false;
        /// <summary>
        /// A value greater than zero adds a second task after the database update; zero or less
        /// means a single task.
        /// </summary>
        private int _CompanyNo;
        private string _dbVersion = string.Empty;


        protected override string msg_Timeout
        {
            get { return "Database update timeout."; }
        }
        protected override string msg_Successfull
        {
            get { return "Database updated successfully.\r\n\r\nDatabase updated to version: "; }
        }

        public DBUpdateProgressForm()
        {
            InitializeComponent();
        }
        public DBUpdateProgressForm(string server, string database, int companyNo)
        {
            InitializeComponent();
            _Server = server;
            _Database = database;
            _CompanyNo = companyNo;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                _Server = _Server.Trim();
                _Database = _Database.Trim();
                lblTitle.Text = FormatProgressText("Updating", _Server, _Database);
            }
            catch (ArgumentNullException)
            {
                throw new Exception("Form \"DBUpdateProgressForm\" has been incorrectly initialized.");
            }

            if (!DBCommonCode.CheckServerAccess(this, _Server))
            {
                Close();
                return;
            }

            if (SrvcAcc.CompanyDBStartUpdate(this, TaskId, _Server, _Database))
            {
                Close();
                return;
            }

            // going with async...
            Timer.Enabled = true;
        }

        /// <summary>
        /// Trace: with _CompanyNo 5, the first Completed stores the version, starts
        /// CompanyStartUpdate for company 5 under a new TaskId and returns false. The second
        /// Completed skips both branches and shows the stored version. With _CompanyNo 0, the first
        /// Completed shows the message at once.
        /// </summary>
        protected override bool IsTaskCompleted()
        {
            // Only the first task's Result is kept; otherwise the second task's Result would
            // overwrite the version.
            if (!this._secondTaskStarted)
            {
                _dbVersion = this.Result;
            }

            if (_CompanyNo > 0 && !_secondTaskStarted)
            {
                TaskId = Guid.NewGuid();

                // do report creation as asynchroneous task #2
                if (SrvcAcc.CompanyStartUpdate(this, TaskId, _Server, _Database, _CompanyNo))
                {
                    Close();
                    return true;
                }

                _secondTaskStarted = true;
                return false;
            }

            MsgBox.Information(this, msg_Successfull + _dbVersion, _Caption);
            Close();

            return true;
        }
    }
}
