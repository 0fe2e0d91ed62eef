/*
 * Runs a Windows Forms wizard that creates a customer record in Sage 200. The customer details
 * come either from the fields typed across five step panels or from the SoldTo, ShipTo or BillTo
 * contact on the active QuoteWerks document. On load, frmLoad checks the licence and calls
 * Initialise, which reads two XML config files and connects to Sage. Initialise then fills the
 * country, currency and tax-code combos and caps the field lengths from Sage. Both creation paths
 * (btnFinish_Click and CreateFromQW) end in CreateCustomer. CreateCustomer opens its own Sage
 * connection, validates the fields, rejects a duplicate account reference and calls
 * CustomerCreate. The shared state that ties these steps together is the config objects, the oSage
 * connection object, the chosen company and the bShowCloseMsg flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.VisualBasic;



namespace TalsaTo_Create_Customer_Wizard
{
    /// <summary>
    /// Each step of the wizard is a Panel, and only one panel is visible at a time. The Next and
    /// Back handlers move between panels by toggling Visible, and the VisibleChanged handlers
    /// enable or disable the navigation buttons to match.
    /// </summary>
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmCustomerWizard : Form
    {

        /// <summary>
        /// The FormClosing and Load handlers are attached before InitializeComponent builds the
        /// controls. They only run once the form is shown, by which point every control exists.
        /// </summary>
        public frmCustomerWizard()
        {
            FormClosing += frmCustomerWizard_FormClosing;
            Load += frmLoad;

            pobjSage = null;
            pblnSageConnected = false;
            // This single messaging object shows every prompt and error in the form, and
            // CreateFromQW borrows it through a local alias.
            um = new hit.Shared.Response.UserMessaging();
            sAlternateCompany = "";
            bSageCompanySelected = false;
            bShowCloseMsg = false;
            InitializeComponent();
        }

        #region "Windows Form Designer"

        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Button btnFinish;
        internal System.Windows.Forms.Button btnNext;
        internal System.Windows.Forms.Button btnBack;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.PictureBox picLogo;
        internal System.Windows.Forms.Panel pan2_Mandatory;
        internal System.Windows.Forms.Panel pan3_Address;
        internal System.Windows.Forms.Label Label15;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.TextBox txtAddress3;
        internal System.Windows.Forms.TextBox txtAddress1;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.Label lbl3_Notes;
        internal System.Windows.Forms.Label lbl3_Title;
        /// <summary>
        /// The MaxLength of 7 set in the designer only holds until Initialise replaces it with the
        /// account length reported by Sage. The Leave handler upper-cases whatever is typed here.
        /// </summary>
        internal System.Windows.Forms.TextBox txtCode;
        internal System.Windows.Forms.TextBox txtName;
        internal System.Windows.Forms.Label lblCode;
        internal System.Windows.Forms.Label lblName;
        internal System.Windows.Forms.Label lbl2_Notes;
        internal System.Windows.Forms.Label lbl2_Title;
        internal System.Windows.Forms.Panel pan1_Intro;
        internal System.Windows.Forms.Label lbl1_Notes;
        internal System.Windows.Forms.Label lbl1_Title;
        internal System.Windows.Forms.Panel pan10_Complete;
        internal System.Windows.Forms.Label lbl10_Notes;
        internal System.Windows.Forms.Label lbl10_Title;
        internal System.Windows.Forms.ToolTip tip;
        internal System.Windows.Forms.Button btnCreateBillTo;
        internal System.Windows.Forms.Button btnCreateBillTo2;
        internal System.Windows.Forms.Button btnCreateSoldTo;
        internal System.Windows.Forms.Button btnCreateShipTo;
        internal System.Windows.Forms.Button btnCreateShipTo2;
        internal System.Windows.Forms.TextBox txtAddress2;
        internal System.Windows.Forms.Button btnCreateSoldTo2;
        /// <summary>
        /// The items read "code - description", joined by pcArrayKeyNameSep, and are kept sorted.
        /// The country code is recovered later by taking the text left of that separator.
        /// </summary>
        internal System.Windows.Forms.ComboBox cboCountry;
        internal System.Windows.Forms.TextBox txtCity;
        internal System.Windows.Forms.TextBox txtCounty;
        internal System.Windows.Forms.Label lblPostcode;
        internal System.Windows.Forms.Label lblFax;
        internal System.Windows.Forms.TextBox txtTelephoneArea;
        internal System.Windows.Forms.Label lblTelephone;
        internal System.Windows.Forms.Label lblCountry;
        internal System.Windows.Forms.Panel pan4_Contact;
        internal System.Windows.Forms.TextBox txtWebsite;
        internal System.Windows.Forms.Label lblContactName;
        internal System.Windows.Forms.Label Label20;
        internal System.Windows.Forms.TextBox txtContactName;
        internal System.Windows.Forms.Label lbl4_Notes;
        internal System.Windows.Forms.Label lbl4_Title;
        internal System.Windows.Forms.Label lblCounty;
        internal System.Windows.Forms.TextBox txtShortName;
        internal System.Windows.Forms.Label lblShortName;
        internal System.Windows.Forms.TextBox txtTelephoneNumber;
        internal System.Windows.Forms.TextBox txtPostcode;
        internal System.Windows.Forms.TextBox txtTelephoneCountry;
        internal System.Windows.Forms.TextBox txtFaxCountry;
        internal System.Windows.Forms.TextBox txtFaxNumber;
        internal System.Windows.Forms.TextBox txtFaxArea;
        internal System.Windows.Forms.Label lblContactEmail;
        internal System.Windows.Forms.TextBox txtContactEmail;
        internal System.Windows.Forms.TextBox txtContactFaxCountry;
        internal System.Windows.Forms.TextBox txtContactFaxNumber;
        internal System.Windows.Forms.TextBox txtContactFaxArea;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.TextBox txtContactMobileCountry;
        internal System.Windows.Forms.TextBox txtContactMobileNumber;
        internal System.Windows.Forms.TextBox txtContactMobileArea;
        internal System.Windows.Forms.TextBox txtContactTelephoneCountry;
        internal System.Windows.Forms.TextBox txtContactTelephoneNumber;
        internal System.Windows.Forms.Label lblContactMobile;
        internal System.Windows.Forms.TextBox txtContactTelephoneArea;
        internal System.Windows.Forms.Label lblContactTelephone;
        internal System.Windows.Forms.Panel Pan5_AccountDetails;
        internal System.Windows.Forms.Label lbl5_Notes;
        internal System.Windows.Forms.Label lbl5_Title;
        internal System.Windows.Forms.Label lblCurrency;
        /// <summary>
        /// This combo is not sorted. That is required, because Initialise selects the default
        /// currency by its index in the key array returned from Sage, so sorting the items would
        /// select the wrong currency.
        /// </summary>
        internal System.Windows.Forms.ComboBox cboCurrency;
        internal System.Windows.Forms.TextBox txtTaxNumber;
        internal System.Windows.Forms.Label lblTaxNumber;
        internal System.Windows.Forms.Label lblTaxCode;
        /// <summary>
        /// Items are sorted, and CreateFromQW may set Text to a "code - description" value built
        /// from the Sage tax lookup or from config.
        /// </summary>
        internal System.Windows.Forms.ComboBox cboTaxCode;

        /// <summary>
        /// The standard designer disposal releases the component container that owns the tooltip.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and lays them out. pan1_Intro is the only panel visible, placed at
        /// (10, 80). The other panels sit at designer coordinates such as (517, 246), beyond the
        /// 499-pixel client width, until navigation moves them. All six Create buttons share
        /// CreateFromQW and differ only by Tag. The title holds version placeholders that frmLoad
        /// fills in.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomerWizard));
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.pan2_Mandatory = new System.Windows.Forms.Panel();
            this.txtShortName = new System.Windows.Forms.TextBox();
            this.lblShortName = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lbl2_Notes = new System.Windows.Forms.Label();
            this.lbl2_Title = new System.Windows.Forms.Label();
            this.pan3_Address = new System.Windows.Forms.Panel();
            this.txtFaxCountry = new System.Windows.Forms.TextBox();
            this.txtFaxNumber = new System.Windows.Forms.TextBox();
            this.txtFaxArea = new System.Windows.Forms.TextBox();
            this.txtTelephoneCountry = new System.Windows.Forms.TextBox();
            this.txtTelephoneNumber = new System.Windows.Forms.TextBox();
            this.txtPostcode = new System.Windows.Forms.TextBox();
            this.lblCounty = new System.Windows.Forms.Label();
            this.lblFax = new System.Windows.Forms.Label();
            this.txtTelephoneArea = new System.Windows.Forms.TextBox();
            this.lblTelephone = new System.Windows.Forms.Label();
            this.lblCountry = new System.Windows.Forms.Label();
            this.cboCountry = new System.Windows.Forms.ComboBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtCounty = new System.Windows.Forms.TextBox();
            this.lblPostcode = new System.Windows.Forms.Label();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.Label15 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.txtAddress3 = new System.Windows.Forms.TextBox();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.lbl3_Notes = new System.Windows.Forms.Label();
            this.lbl3_Title = new System.Windows.Forms.Label();
            this.pan1_Intro = new System.Windows.Forms.Panel();
            this.btnCreateSoldTo = new System.Windows.Forms.Button();
            this.btnCreateShipTo = new System.Windows.Forms.Button();
            this.btnCreateBillTo = new System.Windows.Forms.Button();
            this.lbl1_Notes = new System.Windows.Forms.Label();
            this.lbl1_Title = new System.Windows.Forms.Label();
            this.pan10_Complete = new System.Windows.Forms.Panel();
            this.btnCreateSoldTo2 = new System.Windows.Forms.Button();
            this.btnCreateShipTo2 = new System.Windows.Forms.Button();
            this.btnCreateBillTo2 = new System.Windows.Forms.Button();
            this.lbl10_Notes = new System.Windows.Forms.Label();
            this.lbl10_Title = new System.Windows.Forms.Label();
            this.tip = new System.Windows.Forms.ToolTip(this.components);
            this.txtContactMobileCountry = new System.Windows.Forms.TextBox();
            this.txtContactMobileNumber = new System.Windows.Forms.TextBox();
            this.txtContactMobileArea = new System.Windows.Forms.TextBox();
            this.txtContactTelephoneCountry = new System.Windows.Forms.TextBox();
            this.txtContactTelephoneNumber = new System.Windows.Forms.TextBox();
            this.txtContactTelephoneArea = new System.Windows.Forms.TextBox();
            this.txtContactFaxCountry = new System.Windows.Forms.TextBox();
            this.txtContactFaxNumber = new System.Windows.Forms.TextBox();
            this.txtContactFaxArea = new System.Windows.Forms.TextBox();
            this.pan4_Contact = new System.Windows.Forms.Panel();
            this.lblContactEmail = new System.Windows.Forms.Label();
            this.txtContactEmail = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.lblContactMobile = new System.Windows.Forms.Label();
            this.lblContactTelephone = new System.Windows.Forms.Label();
            this.txtWebsite = new System.Windows.Forms.TextBox();
            this.lblContactName = new System.Windows.Forms.Label();
            this.Label20 = new System.Windows.Forms.Label();
            this.txtContactName = new System.Windows.Forms.TextBox();
            this.lbl4_Notes = new System.Windows.Forms.Label();
            this.lbl4_Title = new System.Windows.Forms.Label();
            this.Pan5_AccountDetails = new System.Windows.Forms.Panel();
            this.txtTaxNumber = new System.Windows.Forms.TextBox();
            this.lblTaxNumber = new System.Windows.Forms.Label();
            this.lblTaxCode = new System.Windows.Forms.Label();
            this.cboTaxCode = new System.Windows.Forms.ComboBox();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.cboCurrency = new System.Windows.Forms.ComboBox();
            this.lbl5_Notes = new System.Windows.Forms.Label();
            this.lbl5_Title = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.pan2_Mandatory.SuspendLayout();
            this.pan3_Address.SuspendLayout();
            this.pan1_Intro.SuspendLayout();
            this.pan10_Complete.SuspendLayout();
            this.pan4_Contact.SuspendLayout();
            this.Pan5_AccountDetails.SuspendLayout();
            this.SuspendLayout();

            this.btnFinish.Location = new System.Drawing.Point(403, 327);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(84, 25);
            this.btnFinish.TabIndex = 1;
            this.btnFinish.Text = "&Finish";
            this.tip.SetToolTip(this.btnFinish, "Complete the TalsaTo Create Product Wizard");
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);

            this.btnNext.Location = new System.Drawing.Point(312, 327);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(84, 25);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "&Next >";
            this.tip.SetToolTip(this.btnNext, "Next step");
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);

            this.btnBack.Enabled = false;
            this.btnBack.Location = new System.Drawing.Point(222, 327);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(84, 25);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "< &Back";
            this.tip.SetToolTip(this.btnBack, "Previous step");
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);

            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(132, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.tip.SetToolTip(this.btnCancel, "Cancel the TalsaTo Create Product Wizard");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.picLogo.BackColor = System.Drawing.Color.White;
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
            this.picLogo.Location = new System.Drawing.Point(-2, -1);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(501, 72);
            this.picLogo.TabIndex = 37;
            this.picLogo.TabStop = false;

            this.pan2_Mandatory.Controls.Add(this.txtShortName);
            this.pan2_Mandatory.Controls.Add(this.lblShortName);
            this.pan2_Mandatory.Controls.Add(this.txtCode);
            this.pan2_Mandatory.Controls.Add(this.txtName);
            this.pan2_Mandatory.Controls.Add(this.lblCode);
            this.pan2_Mandatory.Controls.Add(this.lblName);
            this.pan2_Mandatory.Controls.Add(this.lbl2_Notes);
            this.pan2_Mandatory.Controls.Add(this.lbl2_Title);
            this.pan2_Mandatory.Location = new System.Drawing.Point(10, 387);
            this.pan2_Mandatory.Name = "pan2_Mandatory";
            this.pan2_Mandatory.Size = new System.Drawing.Size(474, 241);
            this.pan2_Mandatory.TabIndex = 38;
            this.pan2_Mandatory.Visible = false;
            this.pan2_Mandatory.VisibleChanged += new System.EventHandler(this.pan2_Mandatory_VisibleChanged);

            this.txtShortName.Location = new System.Drawing.Point(185, 144);
            this.txtShortName.MaxLength = 30;
            this.txtShortName.Name = "txtShortName";
            this.txtShortName.Size = new System.Drawing.Size(100, 20);
            this.txtShortName.TabIndex = 1;

            this.lblShortName.AutoSize = true;
            this.lblShortName.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblShortName.Location = new System.Drawing.Point(58, 147);
            this.lblShortName.Name = "lblShortName";
            this.lblShortName.Size = new System.Drawing.Size(63, 13);
            this.lblShortName.TabIndex = 18;
            this.lblShortName.Text = "Short Name";

            this.txtCode.Location = new System.Drawing.Point(185, 118);
            this.txtCode.MaxLength = 7;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(100, 20);
            this.txtCode.TabIndex = 0;
            this.txtCode.Leave += new System.EventHandler(this.txtAccountRef_Leave);

            this.txtName.Location = new System.Drawing.Point(185, 170);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(238, 20);
            this.txtName.TabIndex = 2;

            this.lblCode.AutoSize = true;
            this.lblCode.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblCode.Location = new System.Drawing.Point(58, 121);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(100, 13);
            this.lblCode.TabIndex = 15;
            this.lblCode.Text = "Account Reference";

            this.lblName.AutoSize = true;
            this.lblName.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblName.Location = new System.Drawing.Point(58, 173);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 14;
            this.lblName.Text = "Name";

            this.lbl2_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl2_Notes.Name = "lbl2_Notes";
            this.lbl2_Notes.Size = new System.Drawing.Size(468, 86);
            this.lbl2_Notes.TabIndex = 13;
            this.lbl2_Notes.Text = resources.GetString("lbl2_Notes.Text");

            this.lbl2_Title.AutoSize = true;
            this.lbl2_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl2_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl2_Title.Name = "lbl2_Title";
            this.lbl2_Title.Size = new System.Drawing.Size(468, 16);
            this.lbl2_Title.TabIndex = 12;
            this.lbl2_Title.Text = "Enter the for mandatory information to create the Customer in Sage.";

            this.pan3_Address.Controls.Add(this.txtFaxCountry);
            this.pan3_Address.Controls.Add(this.txtFaxNumber);
            this.pan3_Address.Controls.Add(this.txtFaxArea);
            this.pan3_Address.Controls.Add(this.txtTelephoneCountry);
            this.pan3_Address.Controls.Add(this.txtTelephoneNumber);
            this.pan3_Address.Controls.Add(this.txtPostcode);
            this.pan3_Address.Controls.Add(this.lblCounty);
            this.pan3_Address.Controls.Add(this.lblFax);
            this.pan3_Address.Controls.Add(this.txtTelephoneArea);
            this.pan3_Address.Controls.Add(this.lblTelephone);
            this.pan3_Address.Controls.Add(this.lblCountry);
            this.pan3_Address.Controls.Add(this.cboCountry);
            this.pan3_Address.Controls.Add(this.txtCity);
            this.pan3_Address.Controls.Add(this.txtCounty);
            this.pan3_Address.Controls.Add(this.lblPostcode);
            this.pan3_Address.Controls.Add(this.txtAddress2);
            this.pan3_Address.Controls.Add(this.Label15);
            this.pan3_Address.Controls.Add(this.Label6);
            this.pan3_Address.Controls.Add(this.Label8);
            this.pan3_Address.Controls.Add(this.txtAddress3);
            this.pan3_Address.Controls.Add(this.txtAddress1);
            this.pan3_Address.Controls.Add(this.Label9);
            this.pan3_Address.Controls.Add(this.lbl3_Notes);
            this.pan3_Address.Controls.Add(this.lbl3_Title);
            this.pan3_Address.Location = new System.Drawing.Point(517, 246);
            this.pan3_Address.Name = "pan3_Address";
            this.pan3_Address.Size = new System.Drawing.Size(474, 241);
            this.pan3_Address.TabIndex = 40;
            this.pan3_Address.Visible = false;

            this.txtFaxCountry.Location = new System.Drawing.Point(186, 216);
            this.txtFaxCountry.MaxLength = 17;
            this.txtFaxCountry.Name = "txtFaxCountry";
            this.txtFaxCountry.Size = new System.Drawing.Size(39, 20);
            this.txtFaxCountry.TabIndex = 10;
            this.tip.SetToolTip(this.txtFaxCountry, "Country Code");

            this.txtFaxNumber.Location = new System.Drawing.Point(306, 216);
            this.txtFaxNumber.MaxLength = 17;
            this.txtFaxNumber.Name = "txtFaxNumber";
            this.txtFaxNumber.Size = new System.Drawing.Size(118, 20);
            this.txtFaxNumber.TabIndex = 12;
            this.tip.SetToolTip(this.txtFaxNumber, "Subscriber Number");

            this.txtFaxArea.Location = new System.Drawing.Point(231, 216);
            this.txtFaxArea.MaxLength = 17;
            this.txtFaxArea.Name = "txtFaxArea";
            this.txtFaxArea.Size = new System.Drawing.Size(69, 20);
            this.txtFaxArea.TabIndex = 11;
            this.tip.SetToolTip(this.txtFaxArea, "Area Code");

            this.txtTelephoneCountry.Location = new System.Drawing.Point(186, 190);
            this.txtTelephoneCountry.MaxLength = 17;
            this.txtTelephoneCountry.Name = "txtTelephoneCountry";
            this.txtTelephoneCountry.Size = new System.Drawing.Size(39, 20);
            this.txtTelephoneCountry.TabIndex = 7;
            this.tip.SetToolTip(this.txtTelephoneCountry, "Country Code");

            this.txtTelephoneNumber.Location = new System.Drawing.Point(306, 190);
            this.txtTelephoneNumber.MaxLength = 17;
            this.txtTelephoneNumber.Name = "txtTelephoneNumber";
            this.txtTelephoneNumber.Size = new System.Drawing.Size(118, 20);
            this.txtTelephoneNumber.TabIndex = 9;
            this.tip.SetToolTip(this.txtTelephoneNumber, "Subscriber Number");

            this.txtPostcode.Location = new System.Drawing.Point(348, 137);
            this.txtPostcode.MaxLength = 10;
            this.txtPostcode.Name = "txtPostcode";
            this.txtPostcode.Size = new System.Drawing.Size(76, 20);
            this.txtPostcode.TabIndex = 5;

            this.lblCounty.AutoSize = true;
            this.lblCounty.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblCounty.Location = new System.Drawing.Point(59, 140);
            this.lblCounty.Name = "lblCounty";
            this.lblCounty.Size = new System.Drawing.Size(40, 13);
            this.lblCounty.TabIndex = 22;
            this.lblCounty.Text = "County";

            this.lblFax.AutoSize = true;
            this.lblFax.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblFax.Location = new System.Drawing.Point(59, 219);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(24, 13);
            this.lblFax.TabIndex = 21;
            this.lblFax.Text = "Fax";

            this.txtTelephoneArea.Location = new System.Drawing.Point(231, 190);
            this.txtTelephoneArea.MaxLength = 17;
            this.txtTelephoneArea.Name = "txtTelephoneArea";
            this.txtTelephoneArea.Size = new System.Drawing.Size(69, 20);
            this.txtTelephoneArea.TabIndex = 8;
            this.tip.SetToolTip(this.txtTelephoneArea, "Area Code");

            this.lblTelephone.AutoSize = true;
            this.lblTelephone.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblTelephone.Location = new System.Drawing.Point(59, 193);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Size = new System.Drawing.Size(58, 13);
            this.lblTelephone.TabIndex = 19;
            this.lblTelephone.Text = "Telephone";

            this.lblCountry.AutoSize = true;
            this.lblCountry.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblCountry.Location = new System.Drawing.Point(59, 166);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(43, 13);
            this.lblCountry.TabIndex = 18;
            this.lblCountry.Text = "Country";

            this.cboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCountry.FormattingEnabled = true;
            this.cboCountry.Location = new System.Drawing.Point(186, 163);
            this.cboCountry.Name = "cboCountry";
            this.cboCountry.Size = new System.Drawing.Size(238, 21);
            this.cboCountry.Sorted = true;
            this.cboCountry.TabIndex = 6;

            this.txtCity.Location = new System.Drawing.Point(186, 118);
            this.txtCity.MaxLength = 20;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(238, 20);
            this.txtCity.TabIndex = 3;

            this.txtCounty.Location = new System.Drawing.Point(186, 137);
            this.txtCounty.MaxLength = 10;
            this.txtCounty.Name = "txtCounty";
            this.txtCounty.Size = new System.Drawing.Size(98, 20);
            this.txtCounty.TabIndex = 4;

            this.lblPostcode.AutoSize = true;
            this.lblPostcode.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblPostcode.Location = new System.Drawing.Point(290, 141);
            this.lblPostcode.Name = "lblPostcode";
            this.lblPostcode.Size = new System.Drawing.Size(52, 13);
            this.lblPostcode.TabIndex = 14;
            this.lblPostcode.Text = "Postcode";

            this.txtAddress2.Location = new System.Drawing.Point(186, 80);
            this.txtAddress2.MaxLength = 30;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(238, 20);
            this.txtAddress2.TabIndex = 1;

            this.Label15.AutoSize = true;
            this.Label15.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Label15.Location = new System.Drawing.Point(59, 64);
            this.Label15.Name = "Label15";
            this.Label15.Size = new System.Drawing.Size(54, 13);
            this.Label15.TabIndex = 12;
            this.Label15.Text = "Address 1";

            this.Label6.AutoSize = true;
            this.Label6.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Label6.Location = new System.Drawing.Point(59, 83);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(54, 13);
            this.Label6.TabIndex = 10;
            this.Label6.Text = "Address 2";

            this.Label8.AutoSize = true;
            this.Label8.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Label8.Location = new System.Drawing.Point(59, 121);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(24, 13);
            this.Label8.TabIndex = 6;
            this.Label8.Text = "City";

            this.txtAddress3.Location = new System.Drawing.Point(186, 99);
            this.txtAddress3.MaxLength = 30;
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.Size = new System.Drawing.Size(238, 20);
            this.txtAddress3.TabIndex = 2;

            this.txtAddress1.Location = new System.Drawing.Point(186, 61);
            this.txtAddress1.MaxLength = 30;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(238, 20);
            this.txtAddress1.TabIndex = 0;

            this.Label9.AutoSize = true;
            this.Label9.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Label9.Location = new System.Drawing.Point(59, 102);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(54, 13);
            this.Label9.TabIndex = 3;
            this.Label9.Text = "Address 3";

            this.lbl3_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl3_Notes.Name = "lbl3_Notes";
            this.lbl3_Notes.Size = new System.Drawing.Size(468, 54);
            this.lbl3_Notes.TabIndex = 1;
            this.lbl3_Notes.Text = "Enter the Customer's address, telephone and fax details.";

            this.lbl3_Title.AutoSize = true;
            this.lbl3_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl3_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl3_Title.Name = "lbl3_Title";
            this.lbl3_Title.Size = new System.Drawing.Size(254, 16);
            this.lbl3_Title.TabIndex = 0;
            this.lbl3_Title.Text = "Enter the Customer address details.";

            this.pan1_Intro.Controls.Add(this.btnCreateSoldTo);
            this.pan1_Intro.Controls.Add(this.btnCreateShipTo);
            this.pan1_Intro.Controls.Add(this.btnCreateBillTo);
            this.pan1_Intro.Controls.Add(this.lbl1_Notes);
            this.pan1_Intro.Controls.Add(this.lbl1_Title);
            this.pan1_Intro.Location = new System.Drawing.Point(10, 80);
            this.pan1_Intro.Name = "pan1_Intro";
            this.pan1_Intro.Size = new System.Drawing.Size(489, 241);
            this.pan1_Intro.TabIndex = 43;
            this.pan1_Intro.VisibleChanged += new System.EventHandler(this.pan1_Intro_VisibleChanged);

            this.btnCreateSoldTo.Location = new System.Drawing.Point(212, 208);
            this.btnCreateSoldTo.Name = "btnCreateSoldTo";
            this.btnCreateSoldTo.Size = new System.Drawing.Size(84, 25);
            this.btnCreateSoldTo.TabIndex = 0;
            this.btnCreateSoldTo.Tag = "SoldTo";
            this.btnCreateSoldTo.Text = "Create &SoldTo";
            this.tip.SetToolTip(this.btnCreateSoldTo, "Click here to create a Customer in Sage using the details from the SoldTo fields on the current active QuoteWerks Document");
            this.btnCreateSoldTo.UseVisualStyleBackColor = true;
            this.btnCreateSoldTo.Click += new System.EventHandler(this.CreateFromQW);

            this.btnCreateShipTo.Location = new System.Drawing.Point(302, 208);
            this.btnCreateShipTo.Name = "btnCreateShipTo";
            this.btnCreateShipTo.Size = new System.Drawing.Size(84, 25);
            this.btnCreateShipTo.TabIndex = 1;
            this.btnCreateShipTo.Tag = "ShipTo";
            this.btnCreateShipTo.Text = "Create S&hipTo";
            this.tip.SetToolTip(this.btnCreateShipTo, "Click here to create a Customer in Sage using the details from the ShipTo fields on the current active QuoteWerks Document");
            this.btnCreateShipTo.UseVisualStyleBackColor = true;
            this.btnCreateShipTo.Click += new System.EventHandler(this.CreateFromQW);

            this.btnCreateBillTo.Location = new System.Drawing.Point(393, 208);
            this.btnCreateBillTo.Name = "btnCreateBillTo";
            this.btnCreateBillTo.Size = new System.Drawing.Size(84, 25);
            this.btnCreateBillTo.TabIndex = 2;
            this.btnCreateBillTo.Tag = "BillTo";
            this.btnCreateBillTo.Text = "Create B&illTo";
            this.tip.SetToolTip(this.btnCreateBillTo, "Click here to create a Customer in Sage using the details from the BillTo fields on the current active QuoteWerks Document");
            this.btnCreateBillTo.UseVisualStyleBackColor = true;
            this.btnCreateBillTo.Click += new System.EventHandler(this.CreateFromQW);

            this.lbl1_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl1_Notes.Name = "lbl1_Notes";
            this.lbl1_Notes.Size = new System.Drawing.Size(468, 209);
            this.lbl1_Notes.TabIndex = 44;
            this.lbl1_Notes.Text = resources.GetString("lbl1_Notes.Text");

            this.lbl1_Title.AutoSize = true;
            this.lbl1_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl1_Title.Name = "lbl1_Title";
            this.lbl1_Title.Size = new System.Drawing.Size(358, 16);
            this.lbl1_Title.TabIndex = 43;
            this.lbl1_Title.Text = "Welcome to the TalsaTo Create Customer Wizard.";

            this.pan10_Complete.Controls.Add(this.btnCreateSoldTo2);
            this.pan10_Complete.Controls.Add(this.btnCreateShipTo2);
            this.pan10_Complete.Controls.Add(this.btnCreateBillTo2);
            this.pan10_Complete.Controls.Add(this.lbl10_Notes);
            this.pan10_Complete.Controls.Add(this.lbl10_Title);
            this.pan10_Complete.Location = new System.Drawing.Point(1020, 261);
            this.pan10_Complete.Name = "pan10_Complete";
            this.pan10_Complete.Size = new System.Drawing.Size(489, 241);
            this.pan10_Complete.TabIndex = 46;
            this.pan10_Complete.Visible = false;
            this.pan10_Complete.VisibleChanged += new System.EventHandler(this.pan10_Complete_VisibleChanged);

            this.btnCreateSoldTo2.Location = new System.Drawing.Point(213, 208);
            this.btnCreateSoldTo2.Name = "btnCreateSoldTo2";
            this.btnCreateSoldTo2.Size = new System.Drawing.Size(84, 25);
            this.btnCreateSoldTo2.TabIndex = 0;
            this.btnCreateSoldTo2.Tag = "SoldTo";
            this.btnCreateSoldTo2.Text = "Create &SoldTo";
            this.tip.SetToolTip(this.btnCreateSoldTo2, "Click here to create a Customer in Sage using the details from the SoldTo fields on the current active QuoteWerks Document");
            this.btnCreateSoldTo2.UseVisualStyleBackColor = true;
            this.btnCreateSoldTo2.Click += new System.EventHandler(this.CreateFromQW);

            this.btnCreateShipTo2.Location = new System.Drawing.Point(303, 208);
            this.btnCreateShipTo2.Name = "btnCreateShipTo2";
            this.btnCreateShipTo2.Size = new System.Drawing.Size(84, 25);
            this.btnCreateShipTo2.TabIndex = 1;
            this.btnCreateShipTo2.Tag = "ShipTo";
            this.btnCreateShipTo2.Text = "Create S&hipTo";
            this.tip.SetToolTip(this.btnCreateShipTo2, "Click here to create a Customer in Sage using the details from the ShipTo fields on the current active QuoteWerks Document");
            this.btnCreateShipTo2.UseVisualStyleBackColor = true;
            this.btnCreateShipTo2.Click += new System.EventHandler(this.CreateFromQW);

            this.btnCreateBillTo2.Location = new System.Drawing.Point(393, 208);
            this.btnCreateBillTo2.Name = "btnCreateBillTo2";
            this.btnCreateBillTo2.Size = new System.Drawing.Size(84, 25);
            this.btnCreateBillTo2.TabIndex = 2;
            this.btnCreateBillTo2.Tag = "BillTo";
            this.btnCreateBillTo2.Text = "Create B&illTo";
            this.tip.SetToolTip(this.btnCreateBillTo2, "Click here to create a Customer in Sage using the details from the BillTo fields on the current active QuoteWerks Document");
            this.btnCreateBillTo2.UseVisualStyleBackColor = true;
            this.btnCreateBillTo2.Click += new System.EventHandler(this.CreateFromQW);

            this.lbl10_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl10_Notes.Name = "lbl10_Notes";
            this.lbl10_Notes.Size = new System.Drawing.Size(468, 209);
            this.lbl10_Notes.TabIndex = 44;
            this.lbl10_Notes.Text = resources.GetString("lbl10_Notes.Text");

            this.lbl10_Title.AutoSize = true;
            this.lbl10_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl10_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl10_Title.Name = "lbl10_Title";
            this.lbl10_Title.Size = new System.Drawing.Size(78, 16);
            this.lbl10_Title.TabIndex = 43;
            this.lbl10_Title.Text = "Complete!";

            this.txtContactMobileCountry.Location = new System.Drawing.Point(186, 139);
            this.txtContactMobileCountry.MaxLength = 17;
            this.txtContactMobileCountry.Name = "txtContactMobileCountry";
            this.txtContactMobileCountry.Size = new System.Drawing.Size(39, 20);
            this.txtContactMobileCountry.TabIndex = 5;
            this.tip.SetToolTip(this.txtContactMobileCountry, "Country Code");

            this.txtContactMobileNumber.Location = new System.Drawing.Point(306, 139);
            this.txtContactMobileNumber.MaxLength = 17;
            this.txtContactMobileNumber.Name = "txtContactMobileNumber";
            this.txtContactMobileNumber.Size = new System.Drawing.Size(118, 20);
            this.txtContactMobileNumber.TabIndex = 7;
            this.tip.SetToolTip(this.txtContactMobileNumber, "Subscriber Number");

            this.txtContactMobileArea.Location = new System.Drawing.Point(231, 139);
            this.txtContactMobileArea.MaxLength = 17;
            this.txtContactMobileArea.Name = "txtContactMobileArea";
            this.txtContactMobileArea.Size = new System.Drawing.Size(69, 20);
            this.txtContactMobileArea.TabIndex = 6;
            this.tip.SetToolTip(this.txtContactMobileArea, "Area Code");

            this.txtContactTelephoneCountry.Location = new System.Drawing.Point(186, 113);
            this.txtContactTelephoneCountry.MaxLength = 17;
            this.txtContactTelephoneCountry.Name = "txtContactTelephoneCountry";
            this.txtContactTelephoneCountry.Size = new System.Drawing.Size(39, 20);
            this.txtContactTelephoneCountry.TabIndex = 2;
            this.tip.SetToolTip(this.txtContactTelephoneCountry, "Country Code");

            this.txtContactTelephoneNumber.Location = new System.Drawing.Point(306, 113);
            this.txtContactTelephoneNumber.MaxLength = 17;
            this.txtContactTelephoneNumber.Name = "txtContactTelephoneNumber";
            this.txtContactTelephoneNumber.Size = new System.Drawing.Size(118, 20);
            this.txtContactTelephoneNumber.TabIndex = 4;
            this.tip.SetToolTip(this.txtContactTelephoneNumber, "Subscriber Number");

            this.txtContactTelephoneArea.Location = new System.Drawing.Point(231, 113);
            this.txtContactTelephoneArea.MaxLength = 17;
            this.txtContactTelephoneArea.Name = "txtContactTelephoneArea";
            this.txtContactTelephoneArea.Size = new System.Drawing.Size(69, 20);
            this.txtContactTelephoneArea.TabIndex = 3;
            this.tip.SetToolTip(this.txtContactTelephoneArea, "Area Code");

            this.txtContactFaxCountry.Location = new System.Drawing.Point(186, 165);
            this.txtContactFaxCountry.MaxLength = 17;
            this.txtContactFaxCountry.Name = "txtContactFaxCountry";
            this.txtContactFaxCountry.Size = new System.Drawing.Size(39, 20);
            this.txtContactFaxCountry.TabIndex = 8;
            this.tip.SetToolTip(this.txtContactFaxCountry, "Country Code");

            this.txtContactFaxNumber.Location = new System.Drawing.Point(306, 165);
            this.txtContactFaxNumber.MaxLength = 17;
            this.txtContactFaxNumber.Name = "txtContactFaxNumber";
            this.txtContactFaxNumber.Size = new System.Drawing.Size(118, 20);
            this.txtContactFaxNumber.TabIndex = 10;
            this.tip.SetToolTip(this.txtContactFaxNumber, "Subscriber Number");

            this.txtContactFaxArea.Location = new System.Drawing.Point(231, 165);
            this.txtContactFaxArea.MaxLength = 17;
            this.txtContactFaxArea.Name = "txtContactFaxArea";
            this.txtContactFaxArea.Size = new System.Drawing.Size(69, 20);
            this.txtContactFaxArea.TabIndex = 9;
            this.tip.SetToolTip(this.txtContactFaxArea, "Area Code");

            this.pan4_Contact.Controls.Add(this.lblContactEmail);
            this.pan4_Contact.Controls.Add(this.txtContactEmail);
            this.pan4_Contact.Controls.Add(this.txtContactFaxCountry);
            this.pan4_Contact.Controls.Add(this.txtContactFaxNumber);
            this.pan4_Contact.Controls.Add(this.txtContactFaxArea);
            this.pan4_Contact.Controls.Add(this.Label4);
            this.pan4_Contact.Controls.Add(this.txtContactMobileCountry);
            this.pan4_Contact.Controls.Add(this.txtContactMobileNumber);
            this.pan4_Contact.Controls.Add(this.txtContactMobileArea);
            this.pan4_Contact.Controls.Add(this.txtContactTelephoneCountry);
            this.pan4_Contact.Controls.Add(this.txtContactTelephoneNumber);
            this.pan4_Contact.Controls.Add(this.lblContactMobile);
            this.pan4_Contact.Controls.Add(this.txtContactTelephoneArea);
            this.pan4_Contact.Controls.Add(this.lblContactTelephone);
            this.pan4_Contact.Controls.Add(this.txtWebsite);
            this.pan4_Contact.Controls.Add(this.lblContactName);
            this.pan4_Contact.Controls.Add(this.Label20);
            this.pan4_Contact.Controls.Add(this.txtContactName);
            this.pan4_Contact.Controls.Add(this.lbl4_Notes);
            this.pan4_Contact.Controls.Add(this.lbl4_Title);
            this.pan4_Contact.Location = new System.Drawing.Point(517, -1);
            this.pan4_Contact.Name = "pan4_Contact";
            this.pan4_Contact.Size = new System.Drawing.Size(474, 241);
            this.pan4_Contact.TabIndex = 47;
            this.pan4_Contact.Visible = false;

            this.lblContactEmail.AutoSize = true;
            this.lblContactEmail.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblContactEmail.Location = new System.Drawing.Point(59, 90);
            this.lblContactEmail.Name = "lblContactEmail";
            this.lblContactEmail.Size = new System.Drawing.Size(35, 13);
            this.lblContactEmail.TabIndex = 42;
            this.lblContactEmail.Text = "e-Mail";

            this.txtContactEmail.Location = new System.Drawing.Point(186, 87);
            this.txtContactEmail.MaxLength = 50;
            this.txtContactEmail.Name = "txtContactEmail";
            this.txtContactEmail.Size = new System.Drawing.Size(238, 20);
            this.txtContactEmail.TabIndex = 1;

            this.Label4.AutoSize = true;
            this.Label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label4.Location = new System.Drawing.Point(59, 168);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(24, 13);
            this.Label4.TabIndex = 37;
            this.Label4.Text = "Fax";

            this.lblContactMobile.AutoSize = true;
            this.lblContactMobile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblContactMobile.Location = new System.Drawing.Point(59, 142);
            this.lblContactMobile.Name = "lblContactMobile";
            this.lblContactMobile.Size = new System.Drawing.Size(38, 13);
            this.lblContactMobile.TabIndex = 31;
            this.lblContactMobile.Text = "Mobile";

            this.lblContactTelephone.AutoSize = true;
            this.lblContactTelephone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblContactTelephone.Location = new System.Drawing.Point(59, 116);
            this.lblContactTelephone.Name = "lblContactTelephone";
            this.lblContactTelephone.Size = new System.Drawing.Size(58, 13);
            this.lblContactTelephone.TabIndex = 30;
            this.lblContactTelephone.Text = "Telephone";

            this.txtWebsite.Location = new System.Drawing.Point(186, 191);
            this.txtWebsite.MaxLength = 50;
            this.txtWebsite.Name = "txtWebsite";
            this.txtWebsite.Size = new System.Drawing.Size(238, 20);
            this.txtWebsite.TabIndex = 11;

            this.lblContactName.AutoSize = true;
            this.lblContactName.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblContactName.Location = new System.Drawing.Point(59, 64);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(75, 13);
            this.lblContactName.TabIndex = 12;
            this.lblContactName.Text = "Contact Name";

            this.Label20.AutoSize = true;
            this.Label20.Location = new System.Drawing.Point(59, 194);
            this.Label20.Name = "Label20";
            this.Label20.Size = new System.Drawing.Size(46, 13);
            this.Label20.TabIndex = 10;
            this.Label20.Text = "Website";

            this.txtContactName.Location = new System.Drawing.Point(186, 61);
            this.txtContactName.MaxLength = 50;
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Size = new System.Drawing.Size(238, 20);
            this.txtContactName.TabIndex = 0;

            this.lbl4_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl4_Notes.Name = "lbl4_Notes";
            this.lbl4_Notes.Size = new System.Drawing.Size(468, 54);
            this.lbl4_Notes.TabIndex = 1;
            this.lbl4_Notes.Text = "Enter the Customer's contact information.";

            this.lbl4_Title.AutoSize = true;
            this.lbl4_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl4_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl4_Title.Name = "lbl4_Title";
            this.lbl4_Title.Size = new System.Drawing.Size(276, 16);
            this.lbl4_Title.TabIndex = 0;
            this.lbl4_Title.Text = "Enter the Customer contact information.";

            this.Pan5_AccountDetails.Controls.Add(this.txtTaxNumber);
            this.Pan5_AccountDetails.Controls.Add(this.lblTaxNumber);
            this.Pan5_AccountDetails.Controls.Add(this.lblTaxCode);
            this.Pan5_AccountDetails.Controls.Add(this.cboTaxCode);
            this.Pan5_AccountDetails.Controls.Add(this.lblCurrency);
            this.Pan5_AccountDetails.Controls.Add(this.cboCurrency);
            this.Pan5_AccountDetails.Controls.Add(this.lbl5_Notes);
            this.Pan5_AccountDetails.Controls.Add(this.lbl5_Title);
            this.Pan5_AccountDetails.Location = new System.Drawing.Point(517, 493);
            this.Pan5_AccountDetails.Name = "Pan5_AccountDetails";
            this.Pan5_AccountDetails.Size = new System.Drawing.Size(474, 241);
            this.Pan5_AccountDetails.TabIndex = 48;
            this.Pan5_AccountDetails.Visible = false;

            this.txtTaxNumber.Location = new System.Drawing.Point(186, 89);
            this.txtTaxNumber.MaxLength = 15;
            this.txtTaxNumber.Name = "txtTaxNumber";
            this.txtTaxNumber.Size = new System.Drawing.Size(238, 20);
            this.txtTaxNumber.TabIndex = 24;

            this.lblTaxNumber.AutoSize = true;
            this.lblTaxNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTaxNumber.Location = new System.Drawing.Point(59, 91);
            this.lblTaxNumber.Name = "lblTaxNumber";
            this.lblTaxNumber.Size = new System.Drawing.Size(65, 13);
            this.lblTaxNumber.TabIndex = 26;
            this.lblTaxNumber.Text = "Tax Number";

            this.lblTaxCode.AutoSize = true;
            this.lblTaxCode.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblTaxCode.Location = new System.Drawing.Point(59, 65);
            this.lblTaxCode.Name = "lblTaxCode";
            this.lblTaxCode.Size = new System.Drawing.Size(53, 13);
            this.lblTaxCode.TabIndex = 25;
            this.lblTaxCode.Text = "Tax Code";

            this.cboTaxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTaxCode.FormattingEnabled = true;
            this.cboTaxCode.Location = new System.Drawing.Point(186, 62);
            this.cboTaxCode.Name = "cboTaxCode";
            this.cboTaxCode.Size = new System.Drawing.Size(238, 21);
            this.cboTaxCode.Sorted = true;
            this.cboTaxCode.TabIndex = 23;

            this.lblCurrency.AutoSize = true;
            this.lblCurrency.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblCurrency.Location = new System.Drawing.Point(59, 118);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(49, 13);
            this.lblCurrency.TabIndex = 19;
            this.lblCurrency.Text = "Currency";

            this.cboCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCurrency.FormattingEnabled = true;
            this.cboCurrency.Location = new System.Drawing.Point(186, 115);
            this.cboCurrency.Name = "cboCurrency";
            this.cboCurrency.Size = new System.Drawing.Size(238, 21);
            this.cboCurrency.TabIndex = 12;

            this.lbl5_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl5_Notes.Name = "lbl5_Notes";
            this.lbl5_Notes.Size = new System.Drawing.Size(468, 54);
            this.lbl5_Notes.TabIndex = 1;
            this.lbl5_Notes.Text = "Enter the Customer's account information.";

            this.lbl5_Title.AutoSize = true;
            this.lbl5_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl5_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl5_Title.Name = "lbl5_Title";
            this.lbl5_Title.Size = new System.Drawing.Size(280, 16);
            this.lbl5_Title.TabIndex = 0;
            this.lbl5_Title.Text = "Enter the Customer account information.";

            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(499, 363);
            this.Controls.Add(this.Pan5_AccountDetails);
            this.Controls.Add(this.pan4_Contact);
            this.Controls.Add(this.pan10_Complete);
            this.Controls.Add(this.pan3_Address);
            this.Controls.Add(this.pan1_Intro);
            this.Controls.Add(this.pan2_Mandatory);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmCustomerWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TalsaTo Create Customer Wizard v{0}.{1:0}.{2:0}";
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.pan2_Mandatory.ResumeLayout(false);
            this.pan2_Mandatory.PerformLayout();
            this.pan3_Address.ResumeLayout(false);
            this.pan3_Address.PerformLayout();
            this.pan1_Intro.ResumeLayout(false);
            this.pan1_Intro.PerformLayout();
            this.pan10_Complete.ResumeLayout(false);
            this.pan10_Complete.PerformLayout();
            this.pan4_Contact.ResumeLayout(false);
            this.pan4_Contact.PerformLayout();
            this.Pan5_AccountDetails.ResumeLayout(false);
            this.Pan5_AccountDetails.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region "Declarations"

        const string pcstrSageCompany = "Demo Data";

        Sage.Accounting.Application pobjSage;
        bool pblnSageConnected;

        
        /// <summary>
        /// This is where the Next handler places each panel it shows. The values match pan1_Intro's
        /// designer location, so every step appears in the same spot below the 72-pixel logo.
        /// </summary>
        const int pcPanelLeft = 10;
        const int pcPanelTop = 80;

      

        /// <summary>
        /// Joins a Sage key to its description in combo entries, for example "FR - FRANCE". It is
        /// also used to split them apart again and to rewrite "|" in tax codes returned by Sage.
        /// </summary>
        const string pcArrayKeyNameSep = " - ";

       
        /// <summary>
        /// Separates list entries in the settings and config options, such as the country variant
        /// lists and the override field and value lists.
        /// </summary>
        const string pcstrSplitCharacter = "|";

        /// <summary>
        /// CreateFromQW refuses to run when the configured SageVersion option is below this value,
        /// showing pcCompatibleBuildMsg. For example, a value of 5.5 is rejected and 6 is accepted.
        /// </summary>
        const float pcCompatibleBuild = 6;
        const string pcCompatibleBuildMsg = "The version of Sage 200 configured does not support creation of Customers.\r\n\r\nPlease contact your software reseller or Sage 200 partner to upgrade Sage 200.";
        #endregion

        #region "Global Objects"
        /// <summary>
        /// confMain holds every option read in this form. confDoc is only loaded and checked for
        /// initialisation.
        /// </summary>
        hit.Shared.Response.UserMessaging um;
        hit.Shared.Config.Settings confMain;
        hit.Shared.Config.Settings confDoc;
        hit.QuoteWerks.Application QWApp;
        /// <summary>
        /// This field is reassigned by Initialise, by the tax lookup in CreateFromQW and by
        /// CreateCustomer. Each of these creates a new Functions object and connects it before use.
        /// </summary>
        hit.Cyralia.Functions oSage = null;

        /// <summary>
        /// When bSageCompanySelected is set, this holds the company file picked in LoadCompanyFile,
        /// and CreateCustomer then uses it instead of the SageCompany option.
        /// </summary>
        string sAlternateCompany = "";
        bool bSageCompanySelected = false;
        /// <summary>
        /// This flag does two jobs. frmLoad sets it to the result of Initialise, and FormClosing
        /// asks for confirmation only while it is true. The success paths clear it so their own
        /// Close does not prompt.
        /// </summary>
        bool bShowCloseMsg = false;
        #endregion

        #region "Subroutines"

        /// <summary>
        /// Returns true only when both config files load, Sage connects and the combos are filled.
        /// Each stage runs only if the previous one left OK true. Any exception is reported as a
        /// fatal message and leaves the return value false, because that value is assigned only at
        /// the end of the try block.
        /// </summary>
        private bool Initialise()
        {
            bool functionReturnValue = false;
            functionReturnValue = false;

            try
            {
                bool OK;
                bool CurrencyFound;
                hit.Shared.General.Functions func;
                int ComboIdx;
                int ComboCount;
                string itemCode;
                string strTemp;
                string[] arrItems = null;
                string[] arrKeys;
                string[] arrDescs;
                string strArrayKeyNameSep;
                string storage;
                string sageLogon;
                string sagePassword;
                string sageCompany;
                string configfilename;
                string fieldName;
                string compareOp;
                string filterValue;
                string itemText;
                string message;
                bool connectFlag;

                OK = true;

                if (OK)
                {
                    // IIf falls back to cit_main.xml beside the executable when the
                    // ConfigFileNameMain setting is empty. The next pair of lines does the same
                    // for cit_doc.xml.
                    configfilename = Microsoft.VisualBasic.Interaction.IIf(string.IsNullOrEmpty(My.MySettingsProperty.Settings.ConfigFileNameMain), Application.StartupPath + "\\cit_main.xml", My.MySettingsProperty.Settings.ConfigFileNameMain).ToString();
                    confMain = new hit.Shared.Config.Settings(ref configfilename);

                    configfilename = Microsoft.VisualBasic.Interaction.IIf(string.IsNullOrEmpty(My.MySettingsProperty.Settings.ConfigFileNameDoc), Application.StartupPath + "\\cit_doc.xml", My.MySettingsProperty.Settings.ConfigFileNameDoc).ToString();
                    confDoc = new hit.Shared.Config.Settings(ref configfilename);

                    // The non-short-circuit & means both Initialised flags are always read, and
                    // failure of either config stops the rest of the method.
                    OK = confMain.Initialised & confDoc.Initialised;
                }

                if (OK)
                {
                    storage = "SageCompanyUserSelect";
                    if (string.Compare(confMain.GetOption(ref storage), "True", true) == 0)
                    {
                        // When user selection is enabled, this shows the company picker before any
                        // connection is made. The picked name arrives through the ref argument in
                        // the sAlternateCompany field.
                        LoadCompanyFile(ref confMain, ref sAlternateCompany);
                        bSageCompanySelected = true;
                    }

                    if (bSageCompanySelected)
                    {
                        storage = "SageLogon";
                        sageLogon = confMain.GetOption(ref storage);
                        strTemp = "SagePassword";
                        sagePassword = confMain.GetOption(ref strTemp);
                        oSage = new hit.Cyralia.Functions(ref sageLogon, ref sagePassword, ref sAlternateCompany);
                    }
                    else
                    {
                        storage = "SageLogon";
                        sageLogon = confMain.GetOption(ref storage);
                        storage = "SagePassword";
                        sagePassword = confMain.GetOption(ref storage);
                        strTemp = "SageCompany";
                        sageCompany = confMain.GetOption(ref strTemp);

                        oSage = new hit.Cyralia.Functions(ref sageLogon, ref sagePassword, ref sageCompany);
                    }

                    connectFlag = true;
                    // A connect flag of true opens the session against the named company.
                    // LoadCompanyFile passes false, connecting without one so it can list the
                    // companies.
                    OK = oSage.Connect(ref connectFlag);
                }

                if (OK)
                {
                    func = new hit.Shared.General.Functions();

                    // populate the arrays for the comboboxes
                    arrKeys = new string[1];
                    // Single-element arrays are handed over by ref and refilled by the Sage
                    // lookup, which may return them with a different length.
                    arrDescs = new string[1];


                    // load countries
                    fieldName = "Code";
                    compareOp = "=";
                    filterValue = null;
                    oSage.CountryGetCodes(ref arrKeys, ref arrDescs, ref fieldName, ref compareOp, ref filterValue);
                    strArrayKeyNameSep = pcArrayKeyNameSep;
                    // Joins each key and description with " - " into arrItems. This array then
                    // becomes the combo's item list.
                    func.ConcatArrays(ref arrItems, ref arrKeys, ref arrDescs, ref strArrayKeyNameSep);
                    cboCountry.Items.Clear();
                    // If the first joined entry is empty, the combo is left with no items, as for
                    // an empty lookup result.
                    if (!string.IsNullOrEmpty(arrItems[0]))
                        cboCountry.Items.AddRange(arrItems);


                    // load currencies
                    arrKeys = new string[1];
                    arrDescs = new string[1];
                    fieldName = "Name";
                    compareOp = "=";
                    filterValue = null;
                    oSage.CurrencyGetCodes(ref arrKeys, ref arrDescs, ref fieldName, ref compareOp, ref filterValue);
                    strArrayKeyNameSep = pcArrayKeyNameSep;
                    func.ConcatArrays(ref arrItems, ref arrKeys, ref arrDescs, ref strArrayKeyNameSep);
                    cboCurrency.Items.Clear();
                    if (!string.IsNullOrEmpty(arrItems[0]))
                        cboCurrency.Items.AddRange(arrItems);




                    // Only created once the Sage side has succeeded. It reads values from the
                    // active QuoteWerks document for the currency, the tax number and, later, the
                    // macro expansion in CreateCustomer.
                    QWApp = new hit.QuoteWerks.Application();


                    CurrencyFound = false;
                    storage = "&AlternateCurrencyIdentifier";
                    strTemp = QWApp.GetActiveDocValue(ref storage);
                    storage = "CustWizardLoadCurrency";
                    // The document's currency is used only when it is not "(None)" and
                    // CustWizardLoadCurrency is "True" in any letter case. Otherwise the
                    // DefaultCurrencyCode option is used. The | operator evaluates both tests, so
                    // the option is always read.
                    if (string.Compare(strTemp, "(None)") == 0 | string.Compare(confMain.GetOption(ref storage), "True", true) != 0)
                    {
                        // get the default code from settings
                        storage = "DefaultCurrencyCode";
                        strTemp = confMain.GetOption(ref storage);
                    }
                    // The loop runs over every key in the currency array and does not stop at a
                    // match. If a key appeared twice, the later index would be the one left
                    // selected.
                    ComboCount = arrKeys.GetUpperBound(0);
                    for (ComboIdx = 0; ComboIdx <= ComboCount; ComboIdx++)
                    {
                        if (string.Compare(arrKeys[ComboIdx], strTemp) == 0)
                        {
                            CurrencyFound = true;
                            cboCurrency.SelectedIndex = ComboIdx;
                        }
                    }

                    // A currency code that is not found only produces an error message, and
                    // initialisation still succeeds.
                    if (!CurrencyFound)
                    {
                        message = "An error occurred loading Customer currency.\r\n\r\nCould not find currency code '" + strTemp + "' in sage.";
                        um.ErrorMessage(ref message);
                    }

                    // load tax codes
                    arrKeys = new string[1];
                    arrDescs = new string[1];
                    fieldName = "Name";
                    compareOp = "=";
                    filterValue = null;
                    oSage.TaxCodeGetCodes(ref arrKeys, ref arrDescs, ref fieldName, ref compareOp, ref filterValue);
                    strArrayKeyNameSep = pcArrayKeyNameSep;
                    func.ConcatArrays(ref arrItems, ref arrKeys, ref arrDescs, ref strArrayKeyNameSep);
                    cboTaxCode.Items.Clear();
                    if (!string.IsNullOrEmpty(arrItems[0]))
                        cboTaxCode.Items.AddRange(arrItems);

                    // value for tax number
                    storage = "VatRefinQW";
                    // When VatRefinQW is "True", the VatNoRefField option names the QuoteWerks
                    // document field whose value pre-fills the tax number.
                    if (string.Compare(confMain.GetOption(ref storage), "True", true) == 0)
                    {
                        storage = "VatNoRefField";
                        fieldName = confMain.GetOption(ref storage);
                        txtTaxNumber.Text = QWApp.GetActiveDocValue(ref fieldName);
                    }


                    // try to select a default value for country combobox
                    storage = "WizardCustomerCountryCode";
                    strTemp = confMain.GetOption(ref storage);
                    ComboCount = cboCountry.Items.Count;

                    // Finds the first country entry whose code part, left of " - ", equals
                    // WizardCustomerCountryCode, ignoring case. For example, an option of "gb"
                    // selects "GB - ..." and the loop stops at that entry. If nothing matches, no
                    // selection is made.
                    for (ComboIdx = 0; ComboIdx <= ComboCount - 1; ComboIdx++)
                    {
                        // get the text left of the array key name separator
                        itemText = cboCountry.Items[ComboIdx].ToString();
                        strArrayKeyNameSep = pcArrayKeyNameSep;
                        itemCode = func.ConcatValueLeft(ref itemText, ref strArrayKeyNameSep);
                        if (string.Compare(strTemp, itemCode, true) == 0)
                        {
                            // select the appropriate combo entry
                            cboCountry.SelectedIndex = ComboIdx;
                            break;
                        }
                    }

                    // set the default width of customer account reference combobox field using Sage value
                    txtCode.MaxLength = oSage.LenCustomerAccount;

                    // set the default width of customer short name combobox field using Sage value
                    txtShortName.MaxLength = oSage.LenCustomerShortName;

                    // set the default width of customer name combobox field using Sage value
                    txtName.MaxLength = oSage.LenCustomerName;
                }

                functionReturnValue = OK;
            }
            catch (Exception exc)
            {
                string message = "Logon to Sage 200 failed or an error occurred while collating the Sage 200 information. Please check the Sage 200 Logon settings using the TalsaTo Configuration utility and try again.\r\n\r\n" + exc.Message;
                um.FatalErrorMessage(ref message);
            }
            finally
            {
                // The session is closed here only on success. Later Sage work in CreateFromQW and
                // CreateCustomer opens a fresh connection each time.
                if (functionReturnValue)
                    oSage.Disconnect();

            }

            return functionReturnValue;
        }

        /// <summary>
        /// Connects to Sage without a company, lists the company files and lets the user pick one
        /// in frmSelector. The first selected entry is copied into the ref parameter, which shadows
        /// the field of the same name. The method returns false when the dialog is cancelled or
        /// nothing is selected.
        /// </summary>
        private bool LoadCompanyFile(ref hit.Shared.Config.Settings confMain, ref string sAlternateCompany)
        {
            bool functionReturnValue;
            string optionName;
            string message;

            optionName = "SageLogon";
            string sageLogon = confMain.GetOption(ref optionName);
            optionName = "SagePassword";
            string sagePassword = confMain.GetOption(ref optionName);


            // This local oSage shadows the form's field. Its connection is separate and is
            // disconnected and dropped before returning.
            hit.Cyralia.Functions oSage = new hit.Cyralia.Functions(ref sageLogon, ref sagePassword);

            bool connectFlag = false;
            functionReturnValue = oSage.Connect(ref connectFlag);

            if (functionReturnValue == true)
            {

                // get the entries
                string[] arrCompany = new string[1];
                oSage.CompanyGetAccounts(ref arrCompany);

                // show form
                string[] arrHeadings = new string[2] { "Company File", " " };
                // Single-select mode means at most one entry of isSelected can be true, and the
                // loop below stops at the first true entry.
                frmSelector CompanyCodesSelect = new frmSelector(arrCompany, arrHeadings, "Select Company File", "Please select the company file.", "&Ok", "&Cancel", false);
                CompanyCodesSelect.IsSupplierSelect = false;
                CompanyCodesSelect.AllowMultiSelect = false;
                CompanyCodesSelect.ShowDialog();
                functionReturnValue = !CompanyCodesSelect.Cancelled;

                // Cancel and "nothing selected" are handled the same way: one error message and a
                // false result. sAlternateCompany is left unchanged in both cases.
                if (CompanyCodesSelect.NoneSelected | functionReturnValue == false)
                {
                    //operation aborted, user selected the cancel button
                    message = "No company file selected, please check and try again.";
                    um.ErrorMessage(ref message);
                    functionReturnValue = false;
                }
                else
                {

                    // isSelected contains the selected items
                    bool[] CompanyCodesSelected = CompanyCodesSelect.isSelected;
                    // isSelected is read with the same indices as arrCompany, so it is expected to
                    // have one flag per company entry.
                    for (int intIdx = 0; intIdx <= arrCompany.GetUpperBound(0); intIdx++)
                    {
                        if (CompanyCodesSelected[intIdx])
                        {
                            // after the selected item is found, exit for loop
                            sAlternateCompany = arrCompany[intIdx];
                            break;
                        }
                    }
                }
            }

            oSage.Disconnect();
            oSage = null;
            return functionReturnValue;
        }
        #endregion

        #region "Events"
        /// <summary>
        /// Shows a splash screen and puts the assembly version into the title. It checks the
        /// QuoteWerks licence and registration, and runs Initialise only when registration passes.
        /// If initialisation did not succeed, the form is closed.
        /// </summary>
        private void frmLoad(object sender, EventArgs e)
        {
            Splash oSplash;
            hit.Shared.Registration.QWlicense oLicense;
            hit.Shared.Registration.Control reg;
            Version version;

            string document;
            bool restricted;
            string licensekey;
            string username;
            int usercount;
            string installpath;
            string message;

            try
            {
                oSplash = new Splash();
                oSplash.Show();
                oSplash.Update();

                // configure application specific details
                version = Assembly.GetExecutingAssembly().GetName().Version;
                Text = string.Format(Text, version.Major, version.Minor, version.Build);

                oLicense = new hit.Shared.Registration.QWlicense();

                // If QuoteWerks is not running, the throw below leads to the fatal message in the
                // catch block and the form closes.
                if (oLicense.IsRunning)
                {
                    document = "CYRALIA";
                    restricted = false;
                    licensekey = oLicense.getLicenseKey();
                    username = oLicense.getLoggedUser();
                    usercount = oLicense.getQWUserCount();
                    installpath = oLicense.getInstallPath();
                    reg = new hit.Shared.Registration.Control(ref document, ref restricted, ref licensekey, ref username, ref usercount, ref installpath);

                    if (reg.getRegistrationStatus() < 10)
                    {
                        // Initialise runs only when the registration status is below 10. Otherwise
                        // bShowCloseMsg stays false, and the check below reports that
                        // initialisation failed.
                        bShowCloseMsg = Initialise();
                    }
                }
                else
                {
                    throw new Exception("Registration check failed, could not connect to QuoteWerks.");
                }

                // bShowCloseMsg is false here whenever initialisation did not run or did not
                // succeed, so this Close happens without the exit confirmation.
                if (!bShowCloseMsg)
                {
                    message = "Initialisation failed. The TalsaTo Create Customer Wizard will now close.";
                    um.ErrorMessage(ref message);
                    Close();
                }

                oSplash.Close();
            }
            catch (Exception exc)
            {
                // unexpected error occurred, show message to user and terminate application
                message = "An error occurred starting the TalsaTo Create Customer Wizard.\r\n\r\n" + exc.Message;
                um.FatalErrorMessage(ref message);
                Close();
            }
        }

        /// <summary>
        /// Handles the six Create buttons. After confirmation it shows a progress window and checks
        /// the configured Sage version. It loads the contact named by the button's Tag from
        /// QuoteWerks, asks for an account reference and fills the wizard fields, country and tax
        /// code. It calls CreateCustomer only when the country was matched. Any exception is
        /// reported as an error and the progress window is closed.
        /// </summary>
        void CreateFromQW(object sender, EventArgs e)
        {
            frmProgress fProgress = new frmProgress();

            hit.Shared.Response.UserMessaging um = this.um;

            bool OK;
            bool CountryFound;
            bool TooLong;
            bool ControlRestricted;

            hit.CRM.Contact oContact = null;
            hit.Document.Document oDocument = null;


            int IntCount;
            string strTemp = null;
            string[] arrTemp;
            double Temp;
            string taxcode;
            string taxnumber;
            bool ReConnect;
            string optionName;
            string message;
            int progressValue;
            string contactType;
            string sageLogon;
            string sagePassword;
            string sageCompany;
            bool connectFlag;

            // The sender's Tag, which is "SoldTo", "ShipTo" or "BillTo", is read by late binding
            // and names the document fields in the prompt.
            message = "This will create a Customer record in Sage using the " + Microsoft.VisualBasic.Interaction.CallByName(sender, "tag", CallType.Get).ToString() + " fields on the current active Document in QuoteWerks and the settings on the steps of this wizard." + " You should check that all details are correct for the Customer before continuing." + "\r\n" + "\r\n" + "Do you want to continue?";
            if (um.YesNoMessage(ref message) == MsgBoxResult.Yes)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    OK = true;
                    ControlRestricted = false;
                    TooLong = false;
                    CountryFound = false;

                    message = "Initialising...";
                    fProgress.SetMessageText(ref message);
                    progressValue = 0;
                    fProgress.SetMainProcessMin(ref progressValue);
                    progressValue = 4;
                    // The progress bar runs from 0 to 4. The four increments of 1 below
                    // (QuoteWerks connection, loading, validating, creating) fill it exactly, and
                    // on success it is set straight to the maximum.
                    fProgress.SetMainProcessMax(ref progressValue);
                    progressValue = fProgress.GetMainProcessMin();
                    fProgress.SetMainProcessValue(ref progressValue);

                    fProgress.Show();


                    if (OK)
                    {
                        optionName = "SageVersion";
                        // Convert.ToSingle throws on a non-numeric SageVersion option, and the
                        // outer catch reports that as a creation error.
                        if (Convert.ToSingle(confMain.GetOption(ref optionName)) < pcCompatibleBuild)
                        {
                            message = pcCompatibleBuildMsg;
                            um.ErrorMessage(ref message);
                            OK = false;
                        }
                    }

                    if (OK)
                    {
                        progressValue = 1;
                        fProgress.IncrementMainProcess(ref progressValue);
                        QWApp = new hit.QuoteWerks.Application();
                    }

                    if (OK)
                    {
                        message = "Loading Customer information...";
                        fProgress.SetMessageText(ref message);
                        progressValue = 1;
                        fProgress.IncrementMainProcess(ref progressValue);

                        try
                        {
                            oContact = new hit.CRM.Contact();
                            oDocument = new hit.Document.Document();
                            // Tag is passed by ref as the contact type. Whatever GetContactInfo
                            // leaves in it is written back to the button's Tag on the next line.
                            contactType = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Interaction.CallByName(sender, "Tag", CallType.Get));
                            bool contactLoaded = QWApp.GetContactInfo(ref oContact, ref contactType);
                            Microsoft.VisualBasic.Interaction.CallByName(sender, "Tag", CallType.Let, contactType);
                            OK = contactLoaded;
                        }
                        catch (Exception exc)
                        {
                            OK = false;
                            message = "Fatal Error loading the Customer information to memory.\r\n\r\n" + exc.Message;
                            um.FatalErrorMessage(ref message);
                        }
                    }

                    if (OK)
                    {
                        message = "Validating Customer details...";
                        fProgress.SetMessageText(ref message);
                        progressValue = 1;
                        fProgress.IncrementMainProcess(ref progressValue);
                        // InputBox returns an empty string when the user cancels. The empty
                        // reference then passes through here and is caught later by
                        // ValidateCustomer inside CreateCustomer.
                        strTemp = Interaction.InputBox("Please enter an " + lblCode.Text + " for Customer '" + oContact.CompanyName + "'", Application.ProductName, "", -1, -1);
                        optionName = "WizardSuppressDescNonStd";
                        // bool.Parse accepts only "true" or "false" in any letter case. Any other
                        // value in WizardSuppressDescNonStd or WizardSuppressTooLong throws, and
                        // the outer catch reports it.
                        if (!bool.Parse(confMain.GetOption(ref optionName)))
                        {
                            ControlRestricted = oDocument.HasNonStdChars(ref strTemp);
                        }

                        if (ControlRestricted)
                        {
                            message = "The " + lblCode.Text + " entered uses non-standard characters.\r\n\r\nDo you want to continue?";
                            if (um.YesNoMessage(ref message) == MsgBoxResult.No)
                            {
                                OK = false;
                            }
                        }

                        optionName = "WizardSuppressTooLong";
                        if (!bool.Parse(confMain.GetOption(ref optionName)))
                        {
                            // The company name is checked against the Sage-derived
                            // txtName.MaxLength first. The account reference is only checked when
                            // the name fits, so one message covers both.
                            TooLong = oContact.CompanyName.Length > txtName.MaxLength;
                            if (TooLong == false)
                            {
                                TooLong = strTemp.Length > txtCode.MaxLength;
                            }
                        }

                        // If the user already declined the non-standard-character prompt, the
                        // length problem is only reported, without asking again.
                        if (TooLong)
                        {
                            if (OK)
                            {
                                message = "This Company has a Name or Account Reference which is too long for Sage 200.\r\n\r\nDo you want to continue?";
                                if (um.YesNoMessage(ref message) == MsgBoxResult.No)
                                {
                                    OK = false;
                                }
                            }
                            else
                            {
                                message = "This Company has a Name or Account Reference which is too long for Sage 200.";
                                um.InformationMessage(ref message);
                            }
                        }
                    }

                    if (OK)
                    {
                        message = "Creating Customer...";
                        fProgress.SetMessageText(ref message);
                        progressValue = 1;
                        fProgress.IncrementMainProcess(ref progressValue);
                        // The reference is upper-cased here, as the Leave handler does for typed
                        // input. The contact's Address4 and Address5 fill City and County.
                        txtCode.Text = strTemp.ToUpper();
                        txtName.Text = oContact.CompanyName;
                        txtAddress1.Text = oContact.Address1;
                        txtAddress2.Text = oContact.Address2;
                        txtAddress3.Text = oContact.Address3;
                        txtCity.Text = oContact.Address4;
                        txtCounty.Text = oContact.Address5;
                        txtPostcode.Text = oContact.Postcode;


                        // convert the country to a UK if within list specified in settings
                        arrTemp = My.MySettingsProperty.Settings.CountryUKVariants.Split(pcstrSplitCharacter.ToCharArray());
                        // Matches the contact's country against the pipe-separated
                        // CountryUKVariants setting, ignoring case and treating a null country as
                        // empty. On a match the combo text is set to the CountryUKCaption setting.
                        // The US lists work the same way below.
                        for (IntCount = arrTemp.GetLowerBound(0); IntCount <= arrTemp.GetUpperBound(0); IntCount++)
                        {
                            if (string.Compare(Microsoft.VisualBasic.Interaction.IIf(string.IsNullOrEmpty(oContact.Country), "", oContact.Country).ToString(), arrTemp[IntCount].ToString(), true) == 0)
                            {
                                cboCountry.Text = My.MySettingsProperty.Settings.CountryUKCaption;
                                CountryFound = true;
                                break;
                            }

                        }

                        if (!CountryFound)
                        {
                            arrTemp = My.MySettingsProperty.Settings.CountryUSVariants.Split(pcstrSplitCharacter.ToCharArray());

                            for (IntCount = arrTemp.GetLowerBound(0); IntCount <= arrTemp.GetUpperBound(0); IntCount++)
                            {
                                if (string.Compare(Microsoft.VisualBasic.Interaction.IIf(string.IsNullOrEmpty(oContact.Country), "", oContact.Country).ToString(), arrTemp[IntCount].ToString(), true) == 0)
                                {
                                    cboCountry.Text = My.MySettingsProperty.Settings.CountryUSCaption;
                                    CountryFound = true;
                                    break;
                                }

                            }
                        }

                        if (!CountryFound)
                        {
                            // The last fallback is a suffix match. "France" compared with "FR -
                            // FRANCE" takes the rightmost 6 characters, "FRANCE", and matches. An
                            // empty country gives a zero-length suffix, which matches the first
                            // entry.
                            for (IntCount = 0; IntCount <= cboCountry.Items.Count - 1; IntCount++)
                            {
                                // example listbox entry "FR - FRANCE"
                                // if string "FRANCE" is found at right hand side of this listbox entry then select the listbox entry
                                if (string.Compare(oContact.Country, Microsoft.VisualBasic.Strings.Right(cboCountry.Items[IntCount].ToString(), Strings.Len(oContact.Country)), true) == 0)
                                {
                                    cboCountry.SelectedIndex = IntCount;
                                    CountryFound = true;
                                    break;
                                }
                            }
                        }

                        optionName = "CustWizardLoadTaxCode";
                        // The tax code is only derived when CustWizardLoadTaxCode is "True".
                        // Otherwise cboTaxCode keeps its current value.
                        if (string.Compare(confMain.GetOption(ref optionName), "True", true) == 0)
                        {
                            bool blnEuCountry;
                            bool blnUkCountry;
                            Temp = default(double);
                            blnEuCountry = false;
                            blnUkCountry = false;
                            taxcode = "";


                            optionName = "LocalTaxRate";
                            strTemp = QWApp.GetActiveDocValue(ref optionName);
                            if (string.IsNullOrEmpty(strTemp))
                            {
                                Temp = 0;
                            }
                            else
                            {
                                optionName = "LocalTaxRate";
                                // QuoteWerks stores the rate as a fraction, which is scaled to a
                                // percentage for the Sage lookup. For example, 0.2 becomes 20. An
                                // empty value gives 0.
                                Temp = Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(QWApp.GetActiveDocValue(ref optionName)) * 100.0;
                            }

                            // Find tax code
                            optionName = "EnableEuroTaxCode";
                            // The EU and UK country flags are only set when EnableEuroTaxCode is
                            // "True". Otherwise both stay false, and the Sage rate lookup below is
                            // always taken.
                            if (string.Compare(confMain.GetOption(ref optionName), "True", true) == 0)
                            {
                                // determine if code is in list of predefined codes which indicates an EU country
                                arrTemp = My.MySettingsProperty.Settings.CountryEuroVariants.Split(pcstrSplitCharacter.ToCharArray());
                                for (IntCount = 0; IntCount <= arrTemp.GetUpperBound(0); IntCount++)
                                {
                                    if (string.Compare(Microsoft.VisualBasic.Interaction.IIf(string.IsNullOrEmpty(oContact.Country), "", oContact.Country).ToString(), arrTemp[IntCount].ToString(), true) == 0)
                                    {
                                        blnEuCountry = true;
                                        break;
                                    }
                                }

                                // determine if code is in list of predefined codes which indicates an UK country
                                arrTemp = My.MySettingsProperty.Settings.CountryUKVariants.Split(pcstrSplitCharacter.ToCharArray());
                                for (IntCount = 0; IntCount <= arrTemp.GetUpperBound(0); IntCount++)
                                {
                                    if (string.Compare(Microsoft.VisualBasic.Interaction.IIf(string.IsNullOrEmpty(oContact.Country), "", oContact.Country).ToString(), arrTemp[IntCount].ToString(), true) == 0)
                                    {
                                        blnUkCountry = true;
                                        break;
                                    }
                                }

                            }
                            // The tax number read here may have been pre-filled by Initialise from
                            // the QuoteWerks VAT field. An EU country, not on the UK list, with a
                            // non-empty tax number takes the EuroTaxCode option.
                            taxnumber = txtTaxNumber.Text;


                            // determine if there is a valid eu vat number, if not then assign default uk value
                            if (blnEuCountry & !string.IsNullOrEmpty(taxnumber) & !blnUkCountry)
                            {
                                optionName = "EuroTaxCode";
                                taxcode = confMain.GetOption(ref optionName);
                            }

                            else
                            {
                                // This connects with the SageCompany option, even when a company
                                // file was picked at start-up, and reassigns the oSage field.
                                ReConnect = false;


                                optionName = "SageLogon";
                                sageLogon = confMain.GetOption(ref optionName);
                                optionName = "SagePassword";
                                sagePassword = confMain.GetOption(ref optionName);
                                optionName = "SageCompany";
                                sageCompany = confMain.GetOption(ref optionName);
                                oSage = new hit.Cyralia.Functions(ref sageLogon, ref sagePassword, ref sageCompany);
                                connectFlag = true;
                                oSage.Connect(ref connectFlag);
                                ReConnect = true;

                                // find tax code
                                taxcode = oSage.TaxCodeGetFromRate(ref Temp);
                                if (string.IsNullOrEmpty(taxcode))
                                {
                                    // exit with error
                                    throw new ApplicationException("A Tax Code for a Tax Rate of " + Temp.ToString() + "% could not be found in Sage. Please check the QuoteWerks document Tax Rate is correct or add this Tax Rate to Sage Configuration Settings and try again.");
                                }

                                // Sage returns code and description joined by "|". Rewriting that
                                // to " - " makes the value match the combo's entry format.
                                taxcode = Strings.Replace(taxcode, "|", pcArrayKeyNameSep);
                                // disconnect from Sage
                                if (ReConnect)
                                    oSage.Disconnect();
                            }


                            // assign default zero rated tax if eu vat has been disabled and this instance was not assigned a tax code during the processing above
                            optionName = "EnableEuroTaxCode";
                            // With euro handling on, a country on neither the EU nor the UK list
                            // overrides any code found above with ZeroRatedTaxCode. For example, a
                            // US contact gets the zero-rated code even after the Sage rate lookup.
                            if (string.Compare(confMain.GetOption(ref optionName), "True", true) == 0 & !blnUkCountry & !blnEuCountry)
                            {
                                optionName = "ZeroRatedTaxCode";
                                taxcode = confMain.GetOption(ref optionName);
                            }

                            // Because cboTaxCode is a DropDownList, setting Text here only has an
                            // effect when the value matches an existing item.
                            cboTaxCode.Text = taxcode;
                        }

                        // load the telephone
                        txtTelephoneNumber.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(oContact.Phone, Microsoft.VisualBasic.Interaction.IIf(string.IsNullOrEmpty(oContact.PhoneExt), "", " x" + oContact.PhoneExt)));

                        // load the FAX
                        txtFaxNumber.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(oContact.Fax, Microsoft.VisualBasic.Interaction.IIf(string.IsNullOrEmpty(oContact.FaxExt), "", " x" + oContact.FaxExt)));

                        // load the contact name from the Contact
                        txtContactName.Text = oContact.FullName;

                        // load the contact Email from the Contact
                        txtContactEmail.Text = oContact.Email;

                        // An unmatched country stops creation here. The fields stay filled, so the
                        // user can pick the country on the address step and press Finish.
                        OK = CountryFound;

                        if (!CountryFound)
                        {
                            message = "The " + Microsoft.VisualBasic.Interaction.CallByName(sender, "Tag", CallType.Get) + " Customer information has been loaded, but the Country '" + oContact.Country + "' could not be found in Sage 200." + "\r\n" + "\r\n" + "Please go to step 3 of the Wizard, set the appropriate value for the Country and press Finish to create the Customer in Sage 200.";
                            um.InformationMessage(ref message);
                        }
                    }

                    if (OK)
                    {
                        // Duplicates and missing fields arrive as exceptions, and a false result is
                        // raised as one, which the catch below reports.
                        if (!CreateCustomer())
                            throw new ApplicationException("Creating the new Customer in Sage 200 failed.");
                        // These lines are only reached after CreateCustomer returned true, so the
                        // progress bar is completed just before the success prompt.
                        message = "Exiting...";
                        fProgress.SetMessageText(ref message);
                        progressValue = fProgress.GetMainProcessMax();
                        fProgress.SetMainProcessValue(ref progressValue);

                        message = "The new Customer was successfully created in Sage 200.\r\nWould you like to use these details to create more Customers in Sage 200?";
                        // Clearing bShowCloseMsg first stops the FormClosing handler from asking
                        // for confirmation after a successful creation.
                        if (um.YesNoMessage(ref message) == MsgBoxResult.No)
                        {
                            bShowCloseMsg = false;
                            Close();
                        }
                        else
                        {
                            // Only the code and name are cleared for another customer. The
                            // address, contact and account fields are kept for reuse.
                            txtCode.Text = "";
                            txtName.Text = "";
                        }
                    }
                }

                catch (Exception exc)
                {
                    message = "An error occurred creating Customer in Sage 200.\r\n\r\n" + exc.Message;
                    um.ErrorMessage(ref message);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                    fProgress.Close();
                }
            }
        }

        /// <summary>
        /// Closing goes through FormClosing, which asks for confirmation while bShowCloseMsg is
        /// true.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Creates the customer from whatever is currently in the wizard fields. Validation and
        /// duplicate failures arrive as ApplicationException and are shown as plain errors. Any
        /// other exception gets a fatal-error message.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            string message;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (CreateCustomer())
                {

                    message = "The new Customer was successfully created in Sage 200.\r\n\r\nWould you like to use these details and create another Customer in Sage 200?";
                    if (um.YesNoMessage(ref message) != MsgBoxResult.Yes)
                    {
                        bShowCloseMsg = false;
                        Close();
                    }
                    else
                    {
                        // Hiding pan1_Intro fires its VisibleChanged handler, which enables Back
                        // and Finish. Hiding pan10_Complete re-enables Next. Showing
                        // pan2_Mandatory last lets its handler disable Back again, so the order of
                        // these assignments matters.
                        txtCode.Text = "";
                        txtName.Text = "";
                        pan1_Intro.Visible = false;
                        pan3_Address.Visible = false;
                        pan4_Contact.Visible = false;
                        Pan5_AccountDetails.Visible = false;
                        pan10_Complete.Visible = false;

                        pan2_Mandatory.Visible = true;

                    }
                }
                else
                {
                    message = "Creating the new Customer in Sage 200 failed.";
                    um.ErrorMessage(ref message);
                }
            }
            catch (ApplicationException exc)
            {
                // The ApplicationException message is shown unchanged, for example the duplicate
                // reference text from CreateCustomer.
                message = exc.Message;
                um.ErrorMessage(ref message);
            }
            catch (Exception exc)
            {
                // Only exceptions other than ApplicationException reach this branch, and they are
                // reported as fatal with a fixed prefix.
                message = "Error occurred creating the Customer in Sage 200.\r\n\r\n" + exc.Message;
                um.FatalErrorMessage(ref message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The checks run from the last step back to the first, so a panel made visible in this
        /// click is not advanced again by a later check. Starting on pan1_Intro, only the final
        /// block fires and shows pan2_Mandatory. In the forward order, pan2 would then be advanced
        /// straight to pan3.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {

            if (Pan5_AccountDetails.Visible)
            {
                // goto 10_Complete
                Pan5_AccountDetails.Visible = false;
                // Each panel is moved from its designer position to (pcPanelLeft, pcPanelTop) when
                // first shown. The Back handler relies on that position already being set.
                pan10_Complete.Left = pcPanelLeft;
                pan10_Complete.Top = pcPanelTop;
                pan10_Complete.Visible = true;

            }
            if (pan4_Contact.Visible)
            {
                // goto 5_AccountDetails
                pan4_Contact.Visible = false;
                Pan5_AccountDetails.Left = pcPanelLeft;
                Pan5_AccountDetails.Top = pcPanelTop;
                Pan5_AccountDetails.Visible = true;

            }
            if (pan3_Address.Visible)
            {
                // goto 4_Contact
                pan3_Address.Visible = false;
                pan4_Contact.Left = pcPanelLeft;
                pan4_Contact.Top = pcPanelTop;
                pan4_Contact.Visible = true;
            }
            if (pan2_Mandatory.Visible)
            {
                // goto 3_Address
                pan2_Mandatory.Visible = false;
                pan3_Address.Left = pcPanelLeft;
                pan3_Address.Top = pcPanelTop;
                pan3_Address.Visible = true;
            }
            if (pan1_Intro.Visible)
            {
                // goto 2_Mandatory
                pan1_Intro.Visible = false;
                pan2_Mandatory.Left = pcPanelLeft;
                pan2_Mandatory.Top = pcPanelTop;
                pan2_Mandatory.Visible = true;
            }
        }

        /// <summary>
        /// The checks run from the first step to the last. Stepping back from pan3_Address shows
        /// pan2_Mandatory after the pan2 check has already run, so only one step is taken per
        /// click.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (pan2_Mandatory.Visible)
            {
                // go back to 1_Intro
                pan2_Mandatory.Visible = false;
                pan1_Intro.Visible = true;
                // pan1_Intro's VisibleChanged handler also disables Back, so this line repeats
                // that effect.
                btnBack.Enabled = false;
            }

            if (pan3_Address.Visible)
            {
                // goto 2_Mandatory
                pan3_Address.Visible = false;
                pan2_Mandatory.Visible = true;
            }

            if (pan4_Contact.Visible)
            {
                // goto 3_Address
                pan4_Contact.Visible = false;
                pan3_Address.Visible = true;
            }


            if (Pan5_AccountDetails.Visible)
            {
                // goto 4_Contact
                Pan5_AccountDetails.Visible = false;
                pan4_Contact.Visible = true;
            }

            if (pan10_Complete.Visible)
            {
                // goto 5_AccountDetails
                pan10_Complete.Visible = false;
                Pan5_AccountDetails.Visible = true;
            }

        }

        /// <summary>
        /// While bShowCloseMsg is true, this asks before closing and cancels the close on No. Past
        /// the intro and mandatory steps, the prompt adds a warning that entered details will be
        /// lost.
        /// </summary>
        private void frmCustomerWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bShowCloseMsg)
            {
                bool pastMandatoryStep = !(pan1_Intro.Visible | pan2_Mandatory.Visible);
                string message = "Are you sure you want to exit the Create Customer in Sage 200 wizard?" + Microsoft.VisualBasic.Interaction.IIf(pastMandatoryStep, "\r\n\r\nAny details you have entered will be lost.", "").ToString();

                if (um.YesNoMessage(ref message) == MsgBoxResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        private void pan1_Intro_VisibleChanged(object sender, EventArgs e)
        {
            // Visible is read from the sender by late binding. Windows Forms also raises this
            // event when the form itself is first shown, so Back and Finish start disabled on the
            // intro step.
            if (Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(Microsoft.VisualBasic.Interaction.CallByName(sender, "Visible", CallType.Get)))
            {
                btnBack.Enabled = false;
                btnFinish.Enabled = false;
            }
            else
            {
                btnBack.Enabled = true;
                btnFinish.Enabled = true;
            }
        }

        private void pan2_Mandatory_VisibleChanged(object sender, EventArgs e)
        {
            // Back is disabled on the first data step, since pan1_Intro is only reached from here.
            if (Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(Microsoft.VisualBasic.Interaction.CallByName(sender, "Visible", CallType.Get)))
            {
                btnBack.Enabled = false;
            }
            else
            {
                btnBack.Enabled = true;
            }
        }

        private void pan10_Complete_VisibleChanged(object sender, EventArgs e)
        {
            // On the final step Next is disabled, and leaving that step enables it again.
            if (Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(Microsoft.VisualBasic.Interaction.CallByName(sender, "Visible", CallType.Get)))
            {
                btnNext.Enabled = false;
            }
            else
            {
                btnNext.Enabled = true;
            }
        }

        /// <summary>
        /// Upper-cases the account reference when focus leaves the box, for example "abc01" becomes
        /// "ABC01". CreateFromQW applies the same rule to the InputBox value.
        /// </summary>
        private void txtAccountRef_Leave(object sender, EventArgs e)
        {
            string currentText = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Interaction.CallByName(sender, "Text", CallType.Get));
            Microsoft.VisualBasic.Interaction.CallByName(sender, "Text", CallType.Let, Strings.UCase(currentText));
        }

        /// <summary>
        /// Opens a Sage connection with the configured or selected company, validates the mandatory fields,
        /// rejects an account reference that already exists, and creates the customer with the
        /// override fields. Returns the result of CustomerCreate. It throws ApplicationException on
        /// validation failure or a duplicate.
        /// </summary>
        private bool CreateCustomer()
        {
            bool functionReturnValue;
            bool AccountIsDuplicate;
            bool connected;
            hit.Shared.General.Functions func;
            string[] strOverrideFields;
            string[] strOverrideValues;
            int Index;
            string optionName;
            string sageLogon;
            string sagePassword;
            string sageCompany;
            string accountCode;
            string separator;
            bool connectFlag;

            // The result stays false unless CustomerCreate runs and returns true. Validation and
            // duplicate failures exit by exception instead of a false return.
            functionReturnValue = false;
            AccountIsDuplicate = false;

            connected = false;
            optionName = "SageLogon";
            sageLogon = confMain.GetOption(ref optionName);
            optionName = "SagePassword";
            sagePassword = confMain.GetOption(ref optionName);
            optionName = "SageCompany";
            sageCompany = confMain.GetOption(ref optionName);
            // A company picked at start-up takes precedence over the SageCompany option.
            if (bSageCompanySelected)
                sageCompany = sAlternateCompany;
            oSage = new hit.Cyralia.Functions(ref sageLogon, ref sagePassword, ref sageCompany);
            connectFlag = true;
            oSage.Connect(ref connectFlag);
            connected = true;

            func = new hit.Shared.General.Functions();

            // ValidateCustomer either throws or returns true, so this branch runs whenever
            // validation passes.
            if (ValidateCustomer())
            {
                // check if account ref is already used in sage
                accountCode = txtCode.Text;
                // The reference is passed by ref, and any change the check makes is written back
                // to txtCode before it is used again.
                AccountIsDuplicate = oSage.CustomerCheckAccount(ref accountCode);
                txtCode.Text = accountCode;
                if (AccountIsDuplicate)
                {
                    throw new ApplicationException("A Customer already exists in Sage 200 with the reference '" + txtCode.Text + "'." + "\r\n" + "This Customer will not be created in Sage 200.");
                }

                // initialise the fields and fieldvalues for overrides
                optionName = "WizardOverrideFieldsCust";
                // The override field names and values come from two pipe-separated options and are
                // paired by position. "A|B" with "x|y" sends field A with value x and field B with
                // value y.
                strOverrideFields = confMain.GetOption(ref optionName).Split(Convert.ToChar(pcstrSplitCharacter));
                optionName = "WizardOverrideValuesCust";
                strOverrideValues = confMain.GetOption(ref optionName).Split(Convert.ToChar(pcstrSplitCharacter));
                // Each override value goes through QuoteWerks macro parsing, so document values
                // can be substituted before they reach Sage.
                for (Index = strOverrideValues.GetLowerBound(0); Index <= strOverrideValues.GetUpperBound(0); Index++)
                {
                    strOverrideValues[Index] = QWApp.ParseMacroString(ref strOverrideValues[Index]);
                }

                string code = txtCode.Text;
                string name = txtName.Text;
                string countryText = cboCountry.Text;
                separator = pcArrayKeyNameSep;
                // The country code is taken from the left of " - ", for example "FR" from "FR -
                // FRANCE". The currency below goes through ConcatValueRight instead.
                string countryCode = func.ConcatValueLeft(ref countryText, ref separator);
                cboCountry.Text = countryText;
                string currencyText = cboCurrency.Text;
                separator = pcArrayKeyNameSep;
                string currencyCode = func.ConcatValueRight(ref currencyText, ref separator);
                cboCurrency.Text = currencyText;
                string shortName = txtShortName.Text;
                string address1 = txtAddress1.Text;
                string address2 = txtAddress2.Text;
                string address3 = txtAddress3.Text;
                string city = txtCity.Text;
                string county = txtCounty.Text;
                string postcode = txtPostcode.Text;
                string telephoneCountry = txtTelephoneCountry.Text;
                string telephoneArea = txtTelephoneArea.Text;
                string telephoneNumber = txtTelephoneNumber.Text;
                string faxCountry = txtFaxCountry.Text;
                string faxArea = txtFaxArea.Text;
                string faxNumber = txtFaxNumber.Text;
                string website = txtWebsite.Text;
                string contactName = txtContactName.Text;
                string contactEmail = txtContactEmail.Text;
                string contactTelephoneCountry = txtContactTelephoneCountry.Text;
                string contactTelephoneArea = txtContactTelephoneArea.Text;
                string contactTelephoneNumber = txtContactTelephoneNumber.Text;
                string contactMobileCountry = txtContactMobileCountry.Text;
                string contactMobileArea = txtContactMobileArea.Text;
                string contactMobileNumber = txtContactMobileNumber.Text;
                string contactFaxCountry = txtContactFaxCountry.Text;
                string contactFaxArea = txtContactFaxArea.Text;
                string contactFaxNumber = txtContactFaxNumber.Text;
                string taxCode = cboTaxCode.Text;
                string taxNumber = txtTaxNumber.Text;

                // Every field is passed by ref. The lines after the call copy each value back into
                // its control, so the form shows exactly what Sage received.
                functionReturnValue = oSage.CustomerCreate(ref code, ref name, ref countryCode, ref currencyCode, ref shortName, ref address1, ref address2, ref address3, ref city, ref county, ref postcode, ref telephoneCountry, ref telephoneArea, ref telephoneNumber, ref faxCountry, ref faxArea, ref faxNumber, ref website, ref contactName, ref contactEmail, ref contactTelephoneCountry, ref contactTelephoneArea, ref contactTelephoneNumber, ref contactMobileCountry, ref contactMobileArea, ref contactMobileNumber, ref contactFaxCountry, ref contactFaxArea, ref contactFaxNumber, ref taxCode, ref taxNumber, ref strOverrideFields, ref strOverrideValues);

                txtTaxNumber.Text = taxNumber;
                cboTaxCode.Text = taxCode;
                txtContactFaxNumber.Text = contactFaxNumber;
                txtContactFaxArea.Text = contactFaxArea;
                txtContactFaxCountry.Text = contactFaxCountry;
                txtContactMobileNumber.Text = contactMobileNumber;
                txtContactMobileArea.Text = contactMobileArea;
                txtContactMobileCountry.Text = contactMobileCountry;
                txtContactTelephoneNumber.Text = contactTelephoneNumber;
                txtContactTelephoneArea.Text = contactTelephoneArea;
                txtContactTelephoneCountry.Text = contactTelephoneCountry;
                txtContactEmail.Text = contactEmail;
                txtContactName.Text = contactName;
                txtWebsite.Text = website;
                txtFaxNumber.Text = faxNumber;
                txtFaxArea.Text = faxArea;
                txtFaxCountry.Text = faxCountry;
                txtTelephoneNumber.Text = telephoneNumber;
                txtTelephoneArea.Text = telephoneArea;
                txtTelephoneCountry.Text = telephoneCountry;
                txtPostcode.Text = postcode;
                txtCounty.Text = county;
                txtCity.Text = city;
                txtAddress3.Text = address3;
                txtAddress2.Text = address2;
                txtAddress1.Text = address1;
                txtShortName.Text = shortName;
                txtName.Text = name;
                txtCode.Text = code;
            }

            // disconnect from Sage
            if (connected)
                oSage.Disconnect();
            return functionReturnValue;
        }

        /// <summary>
        /// Checks the account reference, then the name, then the country, and throws on the first
        /// one that is empty. The message uses the label's text, so an empty name gives "A Name
        /// must be entered for the Customer."
        /// </summary>
        private bool ValidateCustomer()
        {
            // check if all mandatory information has been entered
            if (string.IsNullOrEmpty(txtCode.Text))
            {
                throw new ApplicationException("An " + lblCode.Text + " must be entered for the Customer.");
            }

            else if (string.IsNullOrEmpty(txtName.Text))
            {
                throw new ApplicationException("A " + lblName.Text + " must be entered for the Customer.");
            }

            else if (string.IsNullOrEmpty(cboCountry.Text))
            {
                throw new ApplicationException("A " + lblCountry.Text + " must be entered for the Customer.");
            }

            // A false result is never returned. Callers treat reaching this line as the only
            // success path.
            return true;
        }
        #endregion
    }
}
