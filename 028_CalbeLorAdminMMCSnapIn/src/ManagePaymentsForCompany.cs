/*
 * Shows one drop-down for choosing which payment configuration is assigned to a company, and saves
 * that choice through SrvcAcc. On load, FillPayments reads the company ID, fetches the
 * configuration list and fills the combo box with a leading "None" entry followed by one entry per
 * configuration, kept in the same order in paymentOrderedList. SelectPayment then preselects the
 * configuration the service reports as assigned. Each change of selection updates
 * IsConfigurationAssigned and marks the owning property page dirty. UpdatePaymentsForCompany maps
 * the selected index back to a configuration ID, or to -1 for "None", and sends it to the service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.Payments;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// ManagePaymentsForCompany class
    /// </summary>
    public class ManagePaymentsForCompany : SAABaseForm
    {
        /// <summary>
        /// True when a configuration other than "None" is selected or was found assigned at load;
        /// the combo box's SelectedIndexChanged handler keeps it in step with the selection.
        /// </summary>
        private bool m_IsConfigurationAssigned = false;
        /// <summary>
        /// Stays 0 unless FillPayments finds a non-null CompanyID in the first company row; the
        /// parameterless UpdatePaymentsForCompany sends this value.
        /// </summary>
        private int companyID = 0;

        private IContainer components;
        private PictureBox pictureBox1;
        private Panel pnlTop;
        private GroupBox gbProperties;
        private ComboBox cmbPayments;
        private Label lblInterval;
        public Label lblTitle;
        private TableLayoutPanel tableLayoutPanel1;
        private ToolTip toolTip;
        
        public bool IsConfigurationAssigned
        {
            get { return m_IsConfigurationAssigned; }
            set { m_IsConfigurationAssigned = value; }
        }

        /// <summary>
        /// Holds the configuration rows in combo order shifted by one, because combo index 0 is
        /// "None": combo index 3 maps to paymentOrderedList[2].
        /// </summary>
        private List<PaymentConfiguration.tblPaymentConfigurationRow> paymentOrderedList = new List<PaymentConfiguration.tblPaymentConfigurationRow>();
        /// <summary>
        /// Null when the default constructor is used; SetDirty then catches and ignores the
        /// resulting exception.
        /// </summary>
        private CompanyPaymentsPropertyPage PropPage;
        private PaymentConfiguration paymentsList;
        private CompanyForEdit activeCompany;

        /// <summary>
        /// Default Constructor of ManagePaymentsForCompany.
        /// </summary>
        public ManagePaymentsForCompany()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor for the Manage Payments.
        /// </summary>
        /// <param name="company"></param>
        /// <param name="pp"></param>
        public ManagePaymentsForCompany(CompanyForEdit company, CompanyPaymentsPropertyPage pp) 
        {
            this.InitializeComponent();
            this.PropPage = pp;
            this.activeCompany = company;
        }

        /// <summary>
        /// Fill the combo box for Payments.
        /// </summary>
        /// <returns></returns>
        private bool FillPayments()
        {
            try
            {
                // Selecting "None" here raises SelectedIndexChanged, so the handler clears
                // IsConfigurationAssigned and marks the page dirty while the form is still
                // loading.
                cmbPayments.Items.Add("None");
                cmbPayments.SelectedIndex = 0;

                // Each check guards the next, so a missing company, table, column or row, or a
                // null ID, leaves companyID at 0 instead of throwing.
                if ((activeCompany != null) && (activeCompany.tblCompany != null) && (activeCompany.tblCompany.Columns.Contains("CompanyID")) && (activeCompany.tblCompany.Rows.Count > 0) && (activeCompany.tblCompany.Rows[0]["CompanyID"] != DBNull.Value))
                {
                    companyID = int.Parse(this.activeCompany.tblCompany.Rows[0]["CompanyID"].ToString());
                }


                // The code treats a true result from this service call as failure and returns
                // false without adding any configurations.
                if (SrvcAcc.PaymentsGetListWithSelectedConfiguration(this, companyID, out paymentsList))
                    return false;

                // A null or empty list also returns false, which makes OnLoad disable the combo
                // box and leaves only "None" in it.
                if (paymentsList != null && paymentsList.tblPaymentConfiguration.Rows.Count > 0)
                {
                    foreach (PaymentConfiguration.tblPaymentConfigurationRow row in paymentsList.tblPaymentConfiguration)
                    {
                        cmbPayments.Items.Add(row.PaymentConfigurationName);
                        paymentOrderedList.Add(row);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Any failure in filling, including an int.Parse error on the company ID, is
                // rethrown wrapped with this message.
                throw new Exception("Error while filling payments combo box", exc);
            }
        }

        /// <summary>
        /// If configuration is assigned to selected company then select it
        /// </summary>
        private void SelectPayment()
        {
            // There is nothing to select when FillPayments did not receive a list.
            if (paymentsList == null)
            {
                return;
            }

            try
            {
                int selectedPaymentConfigurationID;
                // Only the first non-null assignment row is used: the outer break ends the loop
                // after it, whether or not a configuration with that ID was found.
                foreach (PaymentConfiguration.refPaymentConfigurationCompanyRow row in paymentsList.refPaymentConfigurationCompany)
                {
                    if (row != null)
                    {
                        selectedPaymentConfigurationID = row.PaymentConfigurationID;
                        foreach (PaymentConfiguration.tblPaymentConfigurationRow r in paymentsList.tblPaymentConfiguration)
                        {
                            if (r.PaymentConfigurationID == selectedPaymentConfigurationID)
                            {
                                // Setting Text selects the matching item, which also raises
                                // SelectedIndexChanged and marks the page dirty.
                                cmbPayments.Text = r.PaymentConfigurationName;
                                m_IsConfigurationAssigned = true;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Error while selecting payment", exc);
            }
        }

        /// <summary>
        /// Set the property page as dirty.
        /// </summary>
        private void SetDirty()
        {
            try
            {
               // Any exception here, such as from a null PropPage, is ignored, so marking the page
               // dirty cannot interrupt the caller.
               this.PropPage.Dirty = true;

            }
            catch
            {
            }
        }


        private void cmbPayments_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "None"; any other index, including -1, counts as an assigned
            // configuration.
            if (cmbPayments.SelectedIndex != 0) 
            {
                m_IsConfigurationAssigned = true;
            }
            else 
            {
                m_IsConfigurationAssigned = false;
            }
            SetDirty();
        }

        /// <summary>
        /// Setting the controls before the form is shown.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // When filling fails the combo box is disabled, but SelectPayment still runs and does
            // nothing if paymentsList is null.
            if (!FillPayments())
            {
                cmbPayments.Enabled = false;
            }
            
            SelectPayment();
     }

        /// <summary>
        /// Update the assigned payment gateway for selected company.
        /// </summary>
        /// <returns></returns>
        public bool UpdatePaymentsForCompany()
        {
            // Index 2 sends paymentOrderedList[1].PaymentConfigurationID, and index 0 sends -1 for
            // "None". A true service result counts as failure and returns false. With no selection
            // (index -1), nothing is sent and the method returns true.
            if (cmbPayments.Items.Count > 0 && cmbPayments.SelectedIndex >= 1)
            {
                if (SrvcAcc.PaymentsCompanyAssignmentUpdate(this, paymentOrderedList[cmbPayments.SelectedIndex - 1].PaymentConfigurationID, companyID))
                {
                    return false;
                }
            }
            if (cmbPayments.Items.Count > 0 && cmbPayments.SelectedIndex == 0)
            {
                if (SrvcAcc.PaymentsCompanyAssignmentUpdate(this, -1, companyID))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Update the assigned payment gateway for selected company.
        /// </summary>
        /// <returns></returns>
        public bool UpdatePaymentsForCompany(int selectedCompanyID)
        {
            // Uses the same index mapping and result handling as the parameterless overload, but
            // for the given company ID instead of the one read in FillPayments.
            if (cmbPayments.Items.Count > 0 && cmbPayments.SelectedIndex >= 1)
            {
                if (SrvcAcc.PaymentsCompanyAssignmentUpdate(this, paymentOrderedList[cmbPayments.SelectedIndex - 1].PaymentConfigurationID, selectedCompanyID))
                {
                    return false;
                }
            }
            if (cmbPayments.Items.Count > 0 && cmbPayments.SelectedIndex == 0)
            {
                if (SrvcAcc.PaymentsCompanyAssignmentUpdate(this, -1, selectedCompanyID))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the ToolTip, so it is disposed only on explicit
            // disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a one-column table with a 40-pixel header row holding the icon and
        /// title, above a row that fills the remaining height with the payment group box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ManagePaymentsForCompany));
            this.pictureBox1 = new PictureBox();
            this.lblTitle = new Label();
            this.pnlTop = new Panel();
            this.gbProperties = new GroupBox();
            this.cmbPayments = new ComboBox();
            this.lblInterval = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.toolTip = new ToolTip(this.components);
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.pnlTop.SuspendLayout();
            this.gbProperties.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(32, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new Point(38, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(86, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Online Payments";
            this.lblTitle.UseMnemonic = false;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pictureBox1);
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Dock = DockStyle.Fill;
            this.pnlTop.Location = new Point(3, 3);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(323, 34);
            this.pnlTop.TabIndex = 0;
            // 
            // gbProperties
            // 
            this.gbProperties.Controls.Add(this.cmbPayments);
            this.gbProperties.Controls.Add(this.lblInterval);
            this.gbProperties.Dock = DockStyle.Fill;
            this.gbProperties.Location = new Point(10, 46);
            this.gbProperties.Margin = new Padding(6);
            this.gbProperties.Name = "gbProperties";
            this.gbProperties.TabIndex = 3;
            this.gbProperties.TabStop = false;
            this.gbProperties.Text = "Payment Settings";
            // 
            // cmbPayments
            // 
            this.cmbPayments.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPayments.FormattingEnabled = true;
            this.cmbPayments.Location = new Point(131, 27);
            this.cmbPayments.Name = "cmbPayments";
            this.cmbPayments.Size = new Size(167, 21);
            this.cmbPayments.TabIndex = 10;
            this.toolTip.SetToolTip(this.cmbPayments, "Select available configuration for Online Payments");
            this.cmbPayments.SelectedIndexChanged += new EventHandler(this.cmbPayments_SelectedIndexChanged);
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new Point(9, 30);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new Size(109, 13);
            this.lblInterval.TabIndex = 9;
            this.lblInterval.Text = "Vendor Configuration:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlTop, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbProperties, 0, 1);
            this.tableLayoutPanel1.Location = new Point(9, 9);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // ManagePaymentsForCompany
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(347, 360);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManagePaymentsForCompany";
            this.Padding = new Padding(6);
            this.Text = "Online Payments";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.gbProperties.ResumeLayout(false);
            this.gbProperties.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
