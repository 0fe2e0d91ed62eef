using CalbeLorAdmin.Cryptography;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.MMCSnapIn.Properties;
using CalbeLorAdmin.Util;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn
{
  using System.Threading;

  using Sage.Common.Logging;
  using CalbeLor.Admin.Common;

  using IProvideSqlServersList=CalbeLorAdmin.Controls.IProvideSqlServersList;

  public partial class ServerPropertiesForm : Controls.HelpEnabledControl
  {
    private const string CONFIGURED_MACHINEKEY_PERMISSIONS = "ConfiguredMachineKeyPermissions";
    /// <summary>
    /// The restricted mode button is enabled only when the active config database version is at
    /// least 17.0.5.0.
    /// </summary>
    private static Version MinVersion = new Version(17, 0, 5, 0);

    private ILogger _logger = LoggingManager.GetLoggerForCurrentType();
    public bool changedServOrDB = false;
    private ServerPropertyPage PropPage = null;
    string Server;  // privately used to save Server information if Site is initialized, so it can get away with the information not being enterable.
    string Database;// Ditto for DB
    private bool _restrictedMode = false;
    private CalbeLorAdmin.DBSchema.SiteState _siteState;

    public ServerPropertiesForm()
    {
      InitializeComponent();
      
      this.SrvAndDB.SqlServerListProvider = new OnPremiseSqlServerListProvider(this);

      // Retrieve the restricted mode from the snapin classs set when 
      // the application is first authenticated.
      _restrictedMode = SAASnapIn.Current.RestrictedMode;
      setPictureAndText(_restrictedMode);
    }
    
    /// <summary>
    /// this() runs first, so restricted mode and its picture are set before the button is evaluated
    /// against the database version.
    /// </summary>
    public ServerPropertiesForm(ServerPropertyPage pp, DBSchema.SiteState state, ServerDeploymentConfiguration serverDeployment) : this()
    {
      this.PropPage = pp;
      this._siteState = state;
      this.DeploymentConfiguration = serverDeployment;
      this.EvaluateRestrictedModeButtonSetting();
    }

    private ServerDeploymentConfiguration DeploymentConfiguration { get; set; }

    private void EvaluateRestrictedModeButtonSetting()
    {
      var dbversion = GetConfigDBStatus();
      // A null version means not authenticated, and it disables the button like an older version.
      if (dbversion == null ||
          dbversion.CompareTo(ServerPropertiesForm.MinVersion) < 0)
      {
        btnRestrictedModeOnOff.Enabled = false;
      }
      else
      {
        btnRestrictedModeOnOff.Enabled = true;
      }
    }

    private void ServerPropertiesForm_Load(object sender, System.EventArgs e)
    {
      if (ServerDeploymentConfiguration.OnCloud == this.DeploymentConfiguration)
      {
        //Cloud SAAS always running mode where it has ConfigDB and MMS configured
        SrvAndDB.ShowServerInfo = false;
        SrvAndDB.DatabaseInfoReadOnly = true;
        if (_siteState.FlagNotSet(SiteState.Incomplete))
        {
          GetDatabaseValuesFromServer();
        }

        // On cloud, Create is allowed only while the site is Incomplete or Dormant, Test whenever
        // it is not Incomplete, and Update only when it is neither.
        btnCreate.Enabled = _siteState.HasFlagSet(SiteState.Incomplete) || _siteState.HasFlagSet(SiteState.Dormant);
        btnTest.Enabled = _siteState.FlagNotSet(SiteState.Incomplete);
        btnUpdate.Enabled = _siteState.FlagNotSet(SiteState.Incomplete) && _siteState.FlagNotSet(SiteState.Dormant);
      }
      else if (ServerDeploymentConfiguration.OnPremise == this.DeploymentConfiguration)
      {
        if (_siteState.FlagNotSet(SiteState.Incomplete))
        {
          GetDatabaseValuesFromServer();
        }
        else
        {
          // For a site without a configuration yet, the server starts blank and the database
          // defaults to the reserved config DB name.
          SrvAndDB.SetProperties(String.Empty, CompanyNameValidator.ReservedConfigDBname);
        }
      }
      else if (ServerDeploymentConfiguration.Unknown == this.DeploymentConfiguration)
      {
        // in a situation where connect fails, do not allow changes to be made to the 
        // SrvAndDB object as it can get in a weird state when in this situation and cause
        // the UI to thrown an exception.
        SrvAndDB.Enabled = SrvAndDB.Visible = false;
        btnCreate.Enabled = btnTest.Enabled = btnUpdate.Enabled = false;
        btnRestrictedModeOnOff.Enabled = false;
      }
      SrvAndDB.PropertiesChanged += SrvAndDB_PropertiesChanged;
    }

    private void GetDatabaseValuesFromServer()
    {
      // Get server and database from service
      if (!SrvcAcc.ConfigDBParametersGet(this, out Server, out Database))
      {
        // Populate the control
        SrvAndDB.SetProperties(Server, Database);
      }
    }

    /// <summary>
    /// "changed" first carries any earlier Update/Create flag, so an unchanged page still reports
    /// it. On a dirty page it is reset and set again only if the save succeeds.
    /// </summary>
    public bool OnOK(out bool changed)
    {

      changed = changedServOrDB;

      if (!PropPage.Dirty)
      {
        // don't do anything if no changes have been made
        // report back still unchanged from before
        return true;
      }
      // The database has changed while we were not watching it.
      // In other places in the commodity specific UI the app will call
      // into this form with changedServOrDB as it's set when a user
      // attempts to update the config db.  Just add it here when
      // the config db information is updated to keep the behavior
      // consistent.
      changed = changedServOrDB = false;

      bool updated = UpdateServer();
      if (updated)
      {
          PropPage.Dirty = false;
          changed = changedServOrDB = true;
      }
      return updated;
    }

    public bool OnApply()
    {
      if (!PropPage.Dirty)
      {
        // don't do anything if no changes have been made
        // report back as everything will work
        return true;
      }

      // Reset the database state for subsequent loops through the apply code
      // The log viewer  seems to make this method get called twice.
      changedServOrDB = false;

      bool updated = UpdateServer();
      if (updated)
      {
          PropPage.Dirty = false;
          changedServOrDB = true;
      }
      return updated;
    }

    /// <summary>
    /// Validation, then a silent connection test, then the save: nothing is saved unless both pass.
    /// The SrvcAcc calls return false on success, so the result of the save is negated.
    /// </summary>
    private bool UpdateServer()
    {
      if (!this.ValidateAllSqlServerSettings(SrvAndDB, PropPage))
      {
        return false;
      }

      // Test first
      string reason = string.Empty;
      bool okToUpdate = DBCommonCode.ConfigDBTestConnectionSilent(this, SrvAndDB.ServerName, SrvAndDB.DatabaseName, out reason);
      if (!okToUpdate)
      {
        return false;
      }

      // Call the store to save both the server and the database name
      return !SrvcAcc.ConfigDBParametersSave(this, SrvAndDB.ServerName, SrvAndDB.DatabaseName);
    }

    private void btnTest_Click(object sender, System.EventArgs e)
    {
      if (!this.ValidateAllSqlServerSettings(SrvAndDB, PropPage)) 
      {
        return;
      }
      // Test
      DBCommonCode.ConfigDBTestConnection(this, SrvAndDB.ServerName, SrvAndDB.DatabaseName);
    }

    private void btnUpdate_Click(object sender, System.EventArgs e)
    {
      if (!this.ValidateAllSqlServerSettings(SrvAndDB, PropPage))
      {
        return;
      }
      var frm = new UpdateConfigDBProgressForm(SrvAndDB.ServerName, SrvAndDB.DatabaseName);
      frm.ShowDialog(this);

      // Set whatever the dialog result, so the snap-in refreshes after any update attempt.
      changedServOrDB = true; //flags that the MMCSnapIn should refresh itself
      // The update may raise the version past MinVersion, so the button is evaluated again.
      this.EvaluateRestrictedModeButtonSetting();
      ConfigureMachineKeyPermissions();
    }

    /// <summary>
    /// Failures are only logged, never shown. Any entries returned are shown together, one per
    /// line.
    /// </summary>
    private void ConfigureMachineKeyPermissions()
    {
      try
      {
        var logPreExistingItems = MachineKeyFile
          .SetPermissions(Things.AdminWebServiceUri);
        if (logPreExistingItems.Count != 0)
        {
          var msg = new StringBuilder();
          foreach (var item in logPreExistingItems)
          {
            msg.AppendLine(item);
          }
          MessageBox.Show(msg.ToString());
        }
      }
      catch(Exception ex)
      {
        _logger.ErrorFormat("An error occured while trying to " +
          "update permissions on the RSA Machine Key: {0}", ex.Message);
      }
    }

    private void btnCreate_Click(object sender, System.EventArgs e)
    {
      // Cloud-hosted sites skip validation because the server fields are hidden there. The empty
      // names are defaulted below.
      if (!SAASnapIn.Current.CloudHosted && !this.ValidateAllSqlServerSettings(SrvAndDB, PropPage))
      {
        return;
      }

      // Disabled while the dialog is open. It is enabled again only when creation does not return
      // OK.
      this.btnCreate.Enabled = false;

      string serverName = string.IsNullOrEmpty(SrvAndDB.ServerName) ? "UnknownServer" : SrvAndDB.ServerName;
      string databaseName = string.IsNullOrEmpty(SrvAndDB.DatabaseName) ? CompanyNameValidator.ReservedConfigDBname : SrvAndDB.DatabaseName;
      var frm = new CreateConfigDBProgressForm(serverName, databaseName);
      var result = frm.ShowDialog(this);

      if (result == DialogResult.OK)
      {
        changedServOrDB = true; //flags that the MMCSnapIn should refresh itself
        btnCreate.Enabled = false;
        btnTest.Enabled = true;
        if (SAASnapIn.Current.CloudHosted)
        {
          // Wait for the credential update.
          this.WaitForValidCredentials();

          // Retrieve Server information from database.  When deployment is completed
          // the console MSC is probably not going to display data until just by adding
          // this.
          GetDatabaseValuesFromServer();
        }
        else
        {
          ConfigureMachineKeyPermissions();  
        }
      }
      else
      {
        this.btnCreate.Enabled = true;
      }
    }

    /// <summary>
    /// Polls SiteStatus up to 10 times, sleeping 5000 ms after each failed call or
    /// Incomplete/Dormant state. That is about 50 s in all before the credentials error is thrown.
    /// It returns as soon as one call succeeds with neither flag set.
    /// </summary>
    private void WaitForValidCredentials()
    {
      using (var progress = new AsyncProgressForm())
      {
        progress.SetupAction = () =>
        {
          progress.Message = "Waiting for database credentials to be updated";
          return true;//do nothing
        };
        progress.AsyncAction = (obj, args) =>
        {
          SiteState state;
          Version activeVersion;
          Version initialVersion;
          int attempts = 10;
          int sleepTimeMilliSeconds = 5000;
          int loop = 0;
          while (++loop <= attempts)
          {
            bool result = SrvcAcc.SiteStatus(this, out state, out activeVersion, out initialVersion);
            if (result || state.HasFlagSet(SiteState.Incomplete) || state.HasFlagSet(SiteState.Dormant))
            {
              Thread.Sleep(sleepTimeMilliSeconds);
            }
            else
            {
              return;
            }
          }
          throw new Exception(txtres.Snapin_CredentialsError);
        };
        progress.ShowDialog(this);
      }
    }
    
    #region SrvAndDB Events

    private void SrvAndDB_PropertiesChanged(object sender, CalbeLorAdmin.Controls.ServerDatabaseEventArgs e)
    {
      try
      {
        // Changes raised before the page is initialized do not mark it dirty. Any exception here,
        // including a null PropPage, is ignored.
        if (PropPage.Initialized)
        {
          PropPage.Dirty = true;
        }
      }
      catch { }
    }

    /// <summary>
    /// Disables the whole form during a search. Each Begin must be followed by an End, or the form
    /// stays disabled.
    /// </summary>
    private void SrvAndDb_SearchBegin(object sender, EventArgs e)
    {
      Cursor = Cursors.WaitCursor;
      Enabled = false;
    }

    private void SrvAndDb_SearchEnd(object sender, EventArgs e)
    {
      Cursor = Cursors.Default;
      Enabled = true;
    }

    #endregion

    #region Restricted Mode Logic

    /// <summary>
    /// SiteAdminModeSet returns true on failure. In that case the local flag, the snap-in flag and
    /// the button text are all left as they were.
    /// </summary>
    private void btnRestrictedModeOnOff_Click(object sender, System.EventArgs e)
    {
      if (_restrictedMode)
      {
        if (SrvcAcc.SiteAdminModeSet(this, false))
        {
          return;
        }
        btnRestrictedModeOnOff.Text = txtres.SnapIn_EnableRestrictedMode;
        _restrictedMode = !_restrictedMode;
        SAASnapIn.Current.RestrictedMode = _restrictedMode;
      }
      else
      {
        if (SrvcAcc.SiteAdminModeSet(this, true))
        {
          return;
        }
        btnRestrictedModeOnOff.Text = txtres.SnapIn_DisableRestrictedMode;
        _restrictedMode = !_restrictedMode;
        SAASnapIn.Current.RestrictedMode = _restrictedMode;
      }
      
      setPictureAndText(_restrictedMode);
    }

    // Sets the new <paramref name="restricted"></paramref> mode for the site.  It picks the correct icon
    // and changes the text on the "restricted mode"  button for toggling.
    private void setPictureAndText(bool restricted)
    {
      if(!_restrictedMode)
      {
        pictureBox1.Image = CalbeLorAdmin.MMCSnapIn.Properties.Resources.Root_32.ToBitmap();
        btnRestrictedModeOnOff.Text = txtres.SnapIn_EnableRestrictedMode;
      }
      else
      {
        pictureBox1.Image = CalbeLorAdmin.MMCSnapIn.Properties.Resources.RootRestricted_32.ToBitmap();
        btnRestrictedModeOnOff.Text = txtres.SnapIn_DisableRestrictedMode;
      }
    }

    /// <summary>
    /// This method is designed to only be called after the application
    /// has been authenticated.
    /// It returns the active version of the Config Database, or null when
    /// not authenticated. Used to (possibly) enable the Restricted mode button.
    /// </summary>
    private Version GetConfigDBStatus()
    {
      SiteState siteState;
      Version activeVersion = null;
      Version initialVersion = null;


      // SiteStatus is queried only when authenticated. Otherwise null is returned.
      if (App.Authenticated)
      {
        SrvcAcc.SiteStatus(this, out siteState, out activeVersion, out initialVersion);
      }
      return activeVersion;
    }
    #endregion

  }
}
