using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using CalbeLorAdmin.MMCSnapIn.Properties;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Form used to add a new company or edit an existing one.
    /// </summary>
    public partial class CompanyAddEditCloudForm : SAABaseForm, ICompanyPropertiesUI
    {
        private int ParentID;
        private CompanyForEdit.tblCompanyRow CompanyForEdit;
        private byte[] OpLock;

        #region Properties

        /// <summary>
        /// Gets the current company ID.
        /// </summary>
        public int CompanyID
        {
            get
            {
                return _CompanyID;
            }
        }

        private string DatabaseName { get; set; }

        private string ServerName { get; set; }
       

        #endregion Properties

        /// <summary>
        /// The parent property page this form is using.
        /// </summary>
        public CompanyPropertyPage _PropertyPage = new CompanyPropertyPage();
        /// <summary>
        /// Hold the company list datatbale.
        /// </summary>
        private Company _CList;
        /// <summary>
        /// Hold the company.
        /// </summary>
        private CompanyForEdit _Company;
        /// <summary>
        /// Hold an array of server names
        /// </summary>
        private ArrayList serverList = new ArrayList();
        /// <summary>
        /// Current company ID
        /// </summary>
        private int _CompanyID;


        /// <summary>
        /// This is called when management console is creating a new form to add new company.
        /// </summary>
        /// <param name="c">Company tblCompany datatable representing the current companies.</param>
        /// <param name="pp">The parent property page this form is using.</param>
        public CompanyAddEditCloudForm(Company c, CompanyPropertyPage pp)
            : base()
        {
            InitializeComponent();

            // on page topic

            HelpTopic = new HelpTopic("CompanyAddForm");

            _CList = c;
            _PropertyPage = pp;

            // Setting SelectedItem raises OnCompanyDetailsChanged, which reads _PropertyPage, so
            // pp is assigned first.
            FillParentCompanyComboAdd();

            // These run after the combo is filled so they override any Enabled state the change
            // handler set while loading.
            btnCreate.Enabled = false;
            btnUpdate.Enabled = false;
            // The database name fields stay hidden in add mode because no database name exists
            // yet.
            txtDatabaseName.Visible = lDatabaseName.Visible = false;
        }

        /// <summary>
        /// This is called by management when the user clicks to edit a
        /// company and the property sheet is created for it.
        /// </summary>
        /// <param name="c">The company tblCompany datatable.</param>
        /// <param name="pp">The parent property page this form is using.</param>
        public CompanyAddEditCloudForm(CompanyForEdit c, CompanyPropertyPage pp)
            : base()
        {
            InitializeComponent();

            // With these cleared, Enter and Escape press no button on this form.
            AcceptButton = null;
            CancelButton = null;

            // This must be assigned before FillPropPage. Setting txtName.Text there raises
            // OnCompanyDetailsChanged, which reads _PropertyPage.
            _PropertyPage = pp;
            _Company = c;
            CompanyForEdit = c.tblCompany[0];
            OpLock = CompanyForEdit.OpLock;

            // FillParentCompanyComboEdit reads CompanyID to drop this company and its children
            // from the parent list, so this is set before FillPropPage.
            _CompanyID = c.tblCompany[0].CompanyID;

            HelpTopic = new HelpTopic("CompanyEditForm");

            //fill the property page currently being created
            FillPropPage();

            // This runs after FillPropPage for the same reason: the change handler has already
            // toggled the buttons while the fields were filled.
            btnCreate.Enabled = (pp.PageMode == CompanyPropertyMode.CreateCompany);
            btnUpdate.Enabled = true;
        }



        /// <summary>
        /// Fill the properties page.
        /// </summary>
        private void FillPropPage()
        {
            CompanyForEdit.tblCompanyRow row = _Company.tblCompany[0];
            txtName.Text = row.CompanyName;
            txtDatabaseName.Text = row.ActualDatabaseName;
            DatabaseName = row.CompanyDBName;
            ServerName = row.CompanyDBServerName;
            bannerConfiguratorSettingControl.SageCompanyName = row.CompanyName;
            bannerConfiguratorSettingControl.CompanyBannerColourHexadecimal = row.CompanyBannerColourHexadecimal;
            bannerConfiguratorSettingControl.ShowCompanyNameInBanner = row.ShowCompanyNameInBanner;
            FillParentCompanyComboEdit();
        }

        /// <summary>
        /// Fill the parent company combo box when connected to the service account.
        /// </summary>
        private void FillParentCompanyComboAdd()
        {
            cmbParent.Items.Add(txtres.Page_Companies_NoParent);

            foreach (Company.tblCompanyRow c in _CList.tblCompany)
            {
                cmbParent.Items.Add(c.CompanyName);
            }

            //automatically set the parent company to none
            cmbParent.SelectedItem = txtres.Page_Companies_NoParent;
        }

        /// <summary>
        /// Fill the parent company combo box
        /// </summary>
        private void FillParentCompanyComboEdit()
        {
            //get the company list
            Company c = new Company();
            // CompanyGetList returns true on failure. Returning here leaves the parent combo
            // empty, with no "no parent" entry.
            if (CalbeLorAdmin.Kernel.SrvcAcc.CompanyGetList(this, out c))
            {
                //error message has already been displayed by the kernel
                return;
            }

            //Remove the current company and its children so that a company
            //cannot be assigned itself or one of its children as its parent.
            Company.tblCompanyRow ccomp = c.tblCompany.FindByCompanyID(CompanyID);
            // A null result means the company is not in the list, and nothing is removed.
            if (ccomp != null)
            {
                //delete children, the company itself and update the dataset
                c.tblCompany.DeleteChildrenOf(CompanyID);
                ccomp.Delete();
                // AcceptChanges removes the deleted rows from the table. Without it, the loop
                // below would reach rows in the Deleted state, and reading their columns throws.
                c.AcceptChanges();
            }

            //add the list
            cmbParent.Items.Add(txtres.Page_Companies_NoParent);

            foreach (Company.tblCompanyRow comp in c.tblCompany)
            {
                cmbParent.Items.Add(comp.CompanyName);
            }

            if (CompanyForEdit.IsCompanyParentCompanyIDNull() == false)
            {
                Company.tblCompanyRow comp = c.tblCompany.FindByCompanyID(CompanyForEdit.CompanyParentCompanyID);
                cmbParent.SelectedItem = (comp != null) ? comp.CompanyName : txtres.Page_Companies_NoParent;
            }
            else
            {
                cmbParent.SelectedItem = txtres.Page_Companies_NoParent;
            }
        }

        /// <summary>
        /// Updates an existing company.
        /// </summary>
        public bool UpdateCompany(ResultNode rn)
        {
            bool bOK = UpdateCompanyDetails();

            // The list node is refreshed only after a successful save.
            if (bOK)
            {
                UpdateList(rn);
            }

            return bOK;
        }

        /// <summary>
        /// Updates a company's details only. Does not update the company's security settings.
        /// </summary>
        public bool UpdateCompanyDetails()
        {
            if (!CheckValues())
            {
                return false;
            }

            //get the id of the passed company name
            ParentID = 0;

            Company c = new Company();
            if (CalbeLorAdmin.Kernel.SrvcAcc.CompanyGetList(this, out c))
            {
                return false;
            }

            // The parent is matched by display name, and the first match wins. The "no parent"
            // entry matches no company, so ParentID stays 0.
            foreach (Company.tblCompanyRow row in c.tblCompany)
            {
                Company.tblCompanyRow comp = c.tblCompany.FindByCompanyID(row.CompanyID);
                if ((cmbParent.SelectedItem != null) && (comp.CompanyName == cmbParent.SelectedItem.ToString()))
                {
                    ParentID = row.CompanyID;
                    break;
                }
            }

            // In add mode before insertion, _Company is null. Nothing is saved then, but the
            // method still returns true.
            if (_Company != null)
            {

                CompanyForEdit.tblCompanyRow row = _Company.tblCompany[0];
                row.CompanyName = txtName.Text.Trim();
                // The attachment and spool UNC paths are always cleared on save.
                row.CompanyAttachmentsUNC = String.Empty;
                row.CompanySpoolUNC = String.Empty;
                row.CompanyDBName = DatabaseName;
                // An empty ServerName leaves the stored server name unchanged.
                if (string.IsNullOrEmpty(ServerName) == false)
                {
                    row.CompanyDBServerName = ServerName;
                }

                // ParentID is 0 when no parent is chosen.
                row.CompanyParentCompanyID = ParentID;
                row.ShowCompanyNameInBanner = bannerConfiguratorSettingControl.ShowCompanyNameInBanner;
                row.CompanyBannerColourHexadecimal = bannerConfiguratorSettingControl.CompanyBannerColourHexadecimal;

                LockingInfo inf;

                // CompanyUpdate returns true on failure.
                if (CalbeLorAdmin.Kernel.SrvcAcc.CompanyUpdate(this, _Company, out inf))
                {
                    return false;
                }

                // The OpLock returned by the update is kept on the row, so the next CompanyUpdate
                // sends the current value.
                row.OpLock = inf.OpLock;
                CompanyForEdit = row;
            }

            return true;
        }

        /// <summary>
        /// Updates the company's node in the list view after the user has just edited it.
        /// </summary>
        /// <param name="rn">Result node representing the company.</param>
        public void UpdateList(ResultNode rn)
        {
            // This does nothing until a company row has been loaded or inserted.
            if ((CompanyForEdit != null) && (rn != null))
            {
                rn.DisplayName = CompanyForEdit.CompanyName;

                // Sub-item 0 is written only when there is more than one sub-item.
                if (rn.SubItemDisplayNames.Count > 1)
                {
                    rn.SubItemDisplayNames[0] = CompanyForEdit.CompanyID.ToString();
                }
            }
        }

        /// <summary>
        /// Create a new company.
        /// </summary>
        public bool AddNewCompany(ResultNode rn)
        {
            if (!CheckValues())
            {
                return false;
            }

            return CreateCompany();
          
        }

        /// <summary>
        /// Check the new values for the company to be updated to MMS.
        /// </summary>
        public bool CheckValues()
        {
            // make sure everything is nice and trim
            txtName.Text = txtName.Text.Trim();

            // If trimming changes the text, TextChanged fires and marks the page dirty.
            String companyName = this.txtName.Text;
            CompanyNameValidator validator = new CompanyNameValidator();
            try
            {
                // Each check throws CompanyNameValidationException on failure. Edit mode runs only
                // CheckForValidName.
                validator.CheckForValidName(companyName);
                // Only in the case of new companies are we checking for duplicate or valid company name
                if (_PropertyPage.PageMode == CompanyPropertyMode.CreateCompany)
                {
                    validator.CheckForAlphanumericOnly(companyName);
                    validator.CheckForDuplicateName(companyName);
                }
            }
            catch (CompanyNameValidationException cnve)
            {
                MessageBoxParameters mbp = new MessageBoxParameters();
                mbp.Icon = MessageBoxIcon.Warning;
                mbp.Buttons = MessageBoxButtons.OK;
                mbp.DefaultButton = MessageBoxDefaultButton.Button1;
                mbp.Caption = UITools.ApplicationTitle;
                mbp.Text = cnve.Message;
                _PropertyPage.ParentSheet.ShowDialog(mbp);
                txtName.Focus();
                txtName.SelectAll();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts the update of the company's database.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {

            // The form is disabled while StartDBUpdateProgress runs and re-enabled when it
            // returns.
            Enabled = false;
            SAASnapIn.Current.StartDBUpdateProgress(ServerName, DatabaseName, _CompanyID);
            Enabled = true;
        }

        /// <summary>
        /// This creates a new company in the database and on success it switches the mode
        /// and also takes the page out of create mode.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            //No action taken if checking for values fails.
            // Moved to the top to make sure that we check for a blank value for a company name
            if (!CheckValues())
            {
                return;
            }
            CreateCompany();
   
        }

        private bool CreateCompany()
        {
            bool bOk = false;
            Enabled = false;

            // Company name to DB name
            string companyName = this.txtName.Text.Trim();
            // Generate the DB name
            DatabaseName = CompanyNameValidator.GenerateDatabaseNameFromCompanyName(companyName);

            if (!InsertCompanyIntoConfigDB())
            {
                // Nothing was kept on failure, so only the form is re-enabled.
                Enabled = true;
                return false;
            }

            btnCreate.Enabled = false;

            // Switching before the database is created means CheckValues and
            // OnCompanyDetailsChanged treat the page as edit mode from here on. The cancel branch
            // switches it back.
            _PropertyPage.SwitchToEditMode();
           
            bOk = true;

            // A false result is handled as a cancelled or failed creation. The config entry just
            // inserted is deleted and create mode is restored so the user can retry.
            if (SAASnapIn.Current.StartDBCreateProgress(string.Empty, DatabaseName, companyName))
            {
                Application.DoEvents();
                Enabled = true;
                _PropertyPage.ReloadCompanyList();

            }
            else
            {
                // There are a few reasons the use may cancel half way through the database setup
                // 1. We roll back the entry in the company list.
                // 2. We switch to create mode so that the settings can be changed and the database created.
                // 3. The Database create button is then enabled.

                // 1 roll back the commit to the site db
                SrvcAcc.CompanyDelete(this, CompanyID);

                // 2 Switch back to Add mode so that settings can be changed.
                _PropertyPage.SwitchToCreatingMode();

                // 3 Enable the button
                btnCreate.Enabled = true;
                Enabled = true;

                bOk = false;
            }
            
            return bOk;
        }


        private bool InsertCompanyIntoConfigDB()
        {
            Cursor = Cursors.WaitCursor;

            string comp = this.txtName.Text.Trim();
            string parent = null;
            // With no selection, a null parent is passed to AddToCompanyList.
            if (cmbParent.SelectedItem != null)
            {
                parent = cmbParent.SelectedItem.ToString().Trim();
            }
            bool showCompanyNameInBanner = bannerConfiguratorSettingControl.ShowCompanyNameInBanner;
            string companyBannerColourHexadecimal = bannerConfiguratorSettingControl.CompanyBannerColourHexadecimal;

            int id = 0;
            bool isCompanyAdded = false;

            //Insert the new company into the config database
            CompanyExtensions.AddToCompanyList(
                                                _CList,
                                                comp,                   //company name
                                                DatabaseName,           //company db name
                                                parent,                 //parent
                                                showCompanyNameInBanner,      //show company name in banner
                                                companyBannerColourHexadecimal,     //Banner HEX Color Code
                                                out id);

            // An id of 0 means AddToCompanyList added nothing, so the form keeps no company and
            // reports failure.
            if (id != 0)
            {
                _CompanyID = id;

                // CompanyGetCompanyForEditByID returns false on success. The stored row is
                // reloaded to pick up the database name, server name and OpLock as saved, rather
                // than the values sent.
                if (!SrvcAcc.CompanyGetCompanyForEditByID(this, id, out _Company))
                {
                    CompanyForEdit = _Company.tblCompany[0];
                    DatabaseName = CompanyForEdit.CompanyDBName;
                    ServerName = CompanyForEdit.CompanyDBServerName;
                    OpLock = CompanyForEdit.OpLock;

                    isCompanyAdded = true;
                }
            }

            // The cursor is reset whether or not the company was added.
            Cursor = Cursors.Default;
            return isCompanyAdded;
        }

        /// <summary>
        /// Help button click event handler.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            OnHelpRequested(new HelpEventArgs(new Point())); 
        }

        /// <summary>
        /// Company details changed events handler.
        /// </summary>
        private void OnCompanyDetailsChanged(object sender, EventArgs e)
        {
            try
            {
                string companyName = txtName.Text.Trim();
                bannerConfiguratorSettingControl.SageCompanyName = companyName;

                if (_PropertyPage.PageMode == CompanyPropertyMode.CreateCompany)
                {
                    // Create or Update is enabled only for a non-blank trimmed name.
                    btnCreate.Enabled = !string.IsNullOrEmpty(companyName);
                }
                else
                {
                    btnUpdate.Enabled = !string.IsNullOrEmpty(companyName);
                }

                // Any change marks the page dirty. Exceptions here are swallowed so a change event
                // never breaks typing.
                _PropertyPage.Dirty = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handlers the event of banner settings changed.
        /// </summary>
        /// <param name="sender">Event object</param>
        /// <param name="e">Banner setting event arguments</param>
        private void bannerConfiguratorSettingControl_PropertiesChanged(object sender, BannerSettingEventArgs e)
        {
            try
            {
                _PropertyPage.Dirty = true;
            }
            catch (Exception)
            {
            }
        }
    }
}
