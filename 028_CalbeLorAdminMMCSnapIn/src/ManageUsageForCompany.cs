/*
 * Edits one part of a company's usage, whether the company is used for the contacts application,
 * and saves the whole company record through SrvcAcc. The constructor that takes a company reads
 * its ID, usage and parent company ID from the first company row and snapshots the original usage.
 * The checkbox handler updates the usage mapping and marks the property page dirty only while the
 * usage differs from that snapshot. OnApply saves through UpdateCompanyUsageDetails when the page
 * is dirty and the form is in edit mode.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.Controls;
using CalbeLor.SAA.Client;
using Sage.Common.Logging;

namespace CalbeLorAdmin.MMCSnapIn {
    /// <summary>
    /// ManageUsageForCompany class
    /// </summary>
    public class ManageUsageForCompany : SAABaseForm {
        private CompanyUsagePropertyPage PropPage;
        private CompanyForEdit activeCompany;
        private int companyID;
        private CompanyUsageMapping companyUsageMapping;
        /// <summary>
        /// Usage value at construction; the checkbox handler compares it with the current mapping
        /// so the page is dirty only while the two differ.
        /// </summary>
        private CompanyUsageEnum origCompanyUsageMapping;
        private int parentCompanyId;
        /// <summary>
        /// False for the constructor without a company: the checkbox is then disabled and OnApply
        /// never saves.
        /// </summary>
        private bool editMode;
        /// <summary>
        /// Set while the Load handler assigns the checkbox, so that this programmatic change does
        /// not mark the page dirty.
        /// </summary>
        private bool initialising;

        private IContainer components;
        private Panel panel1;
        private GroupBox groupBox1;
        private CheckBox useCompanyForContactsCheckBox;

        /// <summary>
        /// Default constructor of ManageUsageForCompany
        /// </summary>
        public ManageUsageForCompany() {
            this.InitializeComponent();
        }

        /// <summary>
        ///  Initializes the Company Usage for company
        /// </summary>
        /// <param name="pp"></param>
        public ManageUsageForCompany(CompanyUsagePropertyPage pp) {
            this.InitializeComponent();
            this.PropPage = pp;
            // With no company, the mapping starts from int.MaxValue cast to the enum and the
            // original is set equal to it, so nothing starts dirty.
            this.companyUsageMapping = new CompanyUsageMapping((CompanyUsageEnum)int.MaxValue);
            this.origCompanyUsageMapping = this.companyUsageMapping.CompanyUsage;
            this.editMode = false;
        }

        /// <summary>
        /// Constructor for the Manage Usage.
        /// </summary>
        /// <param name="company"></param>
        /// <param name="pp"></param>
        public ManageUsageForCompany(CompanyForEdit company, CompanyUsagePropertyPage pp) {
            InitializeComponent();
            this.PropPage = pp;
            this.activeCompany = company;
            // Requires a first company row with a CompanyID that int.Parse accepts; otherwise the
            // constructor throws.
            this.companyID = int.Parse(this.activeCompany.tblCompany.Rows[0]["CompanyID"].ToString());

            DataRow row = this.activeCompany.tblCompany.Rows[0];
            this.companyUsageMapping = new CompanyUsageMapping((CompanyUsageEnum)row["CompanyUsage"]);

            // A DBNull or unparsable parent ID leaves parentCompanyId at 0, and
            // UpdateCompanyUsageDetails later writes that value back.
            int.TryParse(row["CompanyParentCompanyID"].ToString(), out this.parentCompanyId);

            this.origCompanyUsageMapping = this.companyUsageMapping.CompanyUsage;

            this.editMode = true;
        }

        /// <summary>
        /// Handles the Apply Button
        /// </summary>
        /// <returns></returns>
        public bool OnApply() {
            // Returns false without saving when nothing has changed or when the form was built
            // without a company.
            if (!this.PropPage.Dirty) {
                return false;
            }

            if (!this.editMode) {
                return false;
            }

            // Dirty is cleared only when UpdateCompanyUsageDetails returns true; a false result
            // returns here and leaves the page dirty.
            if (!this.UpdateCompanyUsageDetails()) {
                return false;
            }

            this.PropPage.Dirty = false;
            return true;
        }

        private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();

        /// <summary>
        /// Handles the contacts usage CheckBox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void useCompanyForContactsCheckBox_CheckedChanged(object sender, EventArgs e) {
            this.companyUsageMapping.IsUsageContactsApp = this.useCompanyForContactsCheckBox.Checked;

            if (!this.initialising) {
                // Example: if the original usage has contacts on, unchecking makes the values
                // differ and sets Dirty, and checking again makes them equal and clears it.
                this.PropPage.Dirty = !(this.origCompanyUsageMapping == this.companyUsageMapping.CompanyUsage);
            }

            return;
        }

        /// <summary>
        /// Saves the company usage details through the service.
        /// </summary>
        /// <returns></returns>
        private bool UpdateCompanyUsageDetails() {

            CompanyForEdit.tblCompanyRow row = this.activeCompany.tblCompany[0];
            row.CompanyUsage = (int)this.companyUsageMapping.CompanyUsage;
            // The parent ID read at construction, or 0 if it was missing, is written back together
            // with the usage.
            row.CompanyParentCompanyID = this.parentCompanyId; 
            LockingInfo lkInfo;



            // A true result is treated as failure; the row keeps its new usage values but does not
            // get a new lock.
            if (SrvcAcc.CompanyUpdate(this, this.activeCompany, out lkInfo)) {
                return false;
            }

            // Storing the returned OpLock in the row means any later CompanyUpdate with this
            // company sends the lock value from this save.
            row.OpLock = lkInfo.OpLock;

            return true;
        }

        /// <summary>
        /// Setting the controls before the form is shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManageUsageForCompany_Load(object sender, EventArgs e) {
            // Setting Checked raises CheckedChanged when the value changes; the flag keeps that
            // event from setting Dirty.
            this.initialising = true;
            this.useCompanyForContactsCheckBox.Checked = this.companyUsageMapping.IsUsageContactsApp;
            this.useCompanyForContactsCheckBox.Enabled = this.editMode;
            this.initialising = false;
            return;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a filling panel holding a group box with the single contacts checkbox;
        /// the Load handler is attached here.
        /// </summary>
        private void InitializeComponent() {
            this.panel1 = new Panel();
            this.groupBox1 = new GroupBox();
            this.useCompanyForContactsCheckBox = new CheckBox();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Margin = new Padding(6);
            this.panel1.Padding = new Padding(6);
            this.panel1.Location = new Point(10, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(291, 149);
            this.panel1.TabIndex = 13;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.useCompanyForContactsCheckBox);
            this.groupBox1.Location = new Point(10, 6);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Margin = new Padding(6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Company Usage";
            // 
            // useCompanyForContactsCheckBox
            // 
            this.useCompanyForContactsCheckBox.AutoSize = true;
            this.useCompanyForContactsCheckBox.Location = new Point(6, 29);
            this.useCompanyForContactsCheckBox.Name = "useCompanyForContactsCheckBox";
            this.useCompanyForContactsCheckBox.Size = new Size(241, 17);
            this.useCompanyForContactsCheckBox.TabIndex = 14;
            this.useCompanyForContactsCheckBox.Text = "Use this company for the contacts application";
            this.useCompanyForContactsCheckBox.UseVisualStyleBackColor = true;
            this.useCompanyForContactsCheckBox.CheckedChanged += new EventHandler(this.useCompanyForContactsCheckBox_CheckedChanged);
            // 
            // ManageUsageForCompany
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(347, 360);
            this.Controls.Add(this.panel1);
            this.Name = "ManageUsageForCompany";
            this.Padding = new Padding(6);
            this.Text = "CompanyUsageForm";
            this.Load += new EventHandler(this.ManageUsageForCompany_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
