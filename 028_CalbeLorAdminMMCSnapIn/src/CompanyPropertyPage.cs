/*
 * Shows a company's properties in an MMC property page, either to edit an existing company or to
 * create a new one. The page embeds a cloud or on-premises add/edit form, depending on
 * SAASnapIn.Current.CloudHosted, and keeps it behind the ICompanyPropertiesUI interface. PageMode
 * and the dirty flag together decide what ApplyCompany does: update, add, or only validate. After
 * a successful save the company list view is refilled; after a failure the sheet returns to its
 * first page with the page still dirty.
 */
using log4net;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.MMCSnapIn;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn {
    using Microsoft.ManagementConsole;
    using System.Windows.Forms;

    public class CompanyPropertyPage : PropertyPage {
        private CalbeLorAdmin.DBSchema.Others.Company company;
        private CalbeLorAdmin.DBSchema.Others.CompanyForEdit companyForEdit;
        /// <summary>
        /// The embedded form as seen through the interface; ApplyCompany calls UpdateCompany,
        /// AddNewCompany and CheckValues on it.
        /// </summary>
        private ICompanyPropertiesUI properties;
        private ResultNode ResultNode;
        private CompaniesMMCListView ListView;

        /// <summary>
        /// This constructor only sets the help topic; it creates no form and sets neither PageMode
        /// nor the list view.
        /// </summary>
        public CompanyPropertyPage() {
            base.HelpTopic = new CalbeLorAdmin.Controls.HelpTopic("CompanyEditForm").FullPath;
        }
        /// <summary>
        /// Edit-mode constructor; it reads rn.DisplayName for the heading, so the result node must
        /// be non-null.
        /// </summary>
        public CompanyPropertyPage(CalbeLorAdmin.DBSchema.Others.CompanyForEdit c, string title, ResultNode rn, CompaniesMMCListView lv) {
            this.Title = title;
            this.PageMode = CompanyPropertyMode.EditCompany;
            this.ResultNode = rn;
            this.companyForEdit = c;
            this.ListView = lv;
            // Both branches configure their form the same way and differ only in the form type
            // chosen for a cloud-hosted or a local installation.
            if (SAASnapIn.Current.CloudHosted) {
                var cpf = new CompanyAddEditCloudForm(companyForEdit, this);
                cpf.lCompanyData.Text = "Properties of " + ResultNode.DisplayName;
                cpf.TopLevel = false;
                cpf.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                cpf.ControlBox = false;
                this.Control = cpf;
                cpf.Dock = System.Windows.Forms.DockStyle.Fill;
                this.HelpTopic = cpf.HelpTopic.FullPath;
                cpf.Show();
                this.properties = cpf;
            } else {
                var cpf = new CompanyAddEditForm(companyForEdit, this);
                cpf.lCompanyData.Text = "Properties of " + ResultNode.DisplayName;
                cpf.TopLevel = false;
                cpf.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                cpf.ControlBox = false;
                this.Control = cpf;
                cpf.Dock = System.Windows.Forms.DockStyle.Fill;
                this.HelpTopic = cpf.HelpTopic.FullPath;
                cpf.Show();
                this.properties = cpf;
            }
        }
        /// <summary>
        /// Create-mode constructor; it gets no result node, so ResultNode stays null and is passed
        /// as null to AddNewCompany.
        /// </summary>
        public CompanyPropertyPage(string title, CompaniesMMCListView lv) {
            this.Title = title;
            this.PageMode = CompanyPropertyMode.CreateCompany;
            this.ListView = lv;
            this.company = new Company();
            // The out argument replaces the Company created above, and the form and properties are
            // set up only when this call returns false.
            bool sBool = CalbeLorAdmin.Kernel.SrvcAcc.CompanyGetList(null, out this.company);
            if (sBool == false) {
                if (SAASnapIn.Current.CloudHosted) {
                    var cpf = new CompanyAddEditCloudForm(company, this);
                    cpf.lCompanyData.Text = "Enter company data";
                    cpf.TopLevel = false;
                    cpf.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    cpf.ControlBox = false;
                    this.Control = cpf;
                    cpf.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.HelpTopic = cpf.HelpTopic.FullPath;
                    cpf.Show();
                    this.properties = cpf;
                } else {
                    var cpf = new CompanyAddEditForm(company, this);
                    cpf.lCompanyData.Text = "Enter company data";
                    cpf.TopLevel = false;
                    cpf.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    cpf.ControlBox = false;
                    this.Control = cpf;
                    cpf.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.HelpTopic = cpf.HelpTopic.FullPath;
                    cpf.Show();
                    this.properties = cpf;
                }
            }
        }

        /// <summary>
        /// Switches ApplyCompany between updating an existing company and adding a new one; only
        /// the constructors and the two Switch methods change it.
        /// </summary>
        public CompanyPropertyMode PageMode { get; private set; }

        public void ReloadCompanyList() {
            this.ListView.FillCompaniesList();
        }
        /// <summary>
        /// Refills the list, then marks the page clean in edit mode, so a later OK or Apply with no
        /// edits returns true without saving.
        /// </summary>
        public void SwitchToEditMode() {
            this.ReloadCompanyList();
            this.PageMode = CompanyPropertyMode.EditCompany;
            this.Dirty = false;
        }
        /// <summary>
        /// Marks the page dirty in create mode, so the next OK or Apply goes to AddNewCompany
        /// rather than only validating.
        /// </summary>
        public void SwitchToCreatingMode() {
            this.ReloadCompanyList();
            this.PageMode = CompanyPropertyMode.CreateCompany;
            this.Dirty = true;
        }

        protected override bool OnOK() {
            return this.ApplyCompany();
        }
        protected override bool OnApply() {
            return this.ApplyCompany();
        }

        /// <summary>
        /// Trace: edit mode and clean returns true; edit mode and dirty calls UpdateCompany; create
        /// mode and dirty calls AddNewCompany; create mode and clean returns CheckValues directly
        /// without refilling the list.
        /// </summary>
        private bool ApplyCompany() {
            bool result = false;
            if (!this.Dirty && (this.PageMode == CompanyPropertyMode.EditCompany)) {
                return true;
            }
            if (this.PageMode == CompanyPropertyMode.EditCompany) {
                result = this.properties.UpdateCompany(this.ResultNode);
            } else if (this.Dirty) {
                result = this.properties.AddNewCompany(this.ResultNode);
            } else if ((this.Dirty == false) && (this.PageMode == CompanyPropertyMode.CreateCompany)) {
                return this.properties.CheckValues();
            }
            // A failed save keeps the page dirty and selects page 0 so the user sees the company
            // data again, while false keeps the sheet open.
            if (result == false) {
                this.Dirty = true;
                this.ParentSheet.SetActivePage(0);
                return false;
            } else {
                // The list view is refilled only after a successful update or add.
                this.ListView.FillCompaniesList();
                return true;
            }
        }
    }
}
