/*
 * Runs a Windows Forms wizard that collects a supplier's details over several panels and creates
 * the supplier in Sage 200 through hit.Cyralia.Functions. It can create one supplier from the
 * form, or one per selected line of the active QuoteWerks document. On load the form checks the
 * licence and reads two XML config files into confMain and confDoc. It then connects to Sage
 * briefly to fill the country, tax code and currency lists, and disconnects. Next and Back swap
 * which panel is visible, and VisibleChanged handlers enable or disable the buttons to match. Each
 * create call opens its own Sage connection, validates the form, checks for a duplicate reference
 * and disconnects in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace TalsaTo_Create_Supplier_Wizard
{
    /// <summary>
    /// The wizard form. Its step panels share one area below the logo, and the navigation handlers
    /// treat the single visible step panel as the current step.
    /// </summary>
    [DesignerGenerated()]
    public class frmSupplierWizard : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public frmSupplierWizard()
        {
            // Handlers are attached and the fields read by frmLoad and FormClosing are set before
            // InitializeComponent, so they hold their defaults before any event can fire.
            // sAlternateCompany stays empty unless the user picks a company file during start-up.
            base.Load += new EventHandler(this.frmLoad);
            base.FormClosing += new FormClosingEventHandler(this.frmSupplierWizard_FormClosing);
            this.um = new hit.Shared.Response.UserMessaging();
            this.sAlternateCompany = "";
            this.bSageCompanySelected = false;
            this.bShowCloseMsg = false;
            this.InitializeComponent();
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing"></param>
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip; it is disposed only on an explicit Dispose call, not on
            // the finalizer path where disposing is false.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Only pan1_Intro starts visible, at (10, 80). Every other step panel is
        /// hidden and placed outside the 499 by 363 client area until btnNext_Click moves it into
        /// place. btnNext is the AcceptButton, so Enter advances a step, and btnCancel is the
        /// CancelButton, so Escape closes through FormClosing. Both Create All buttons share
        /// btnCreateAll_Click. Only txtCode is wired to the upper-casing Leave handler. The window
        /// title holds three format placeholders that frmLoad fills with the version.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSupplierWizard));
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.pan2_Mandatory = new System.Windows.Forms.Panel();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtShortName = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblShortName = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lbl2_Notes = new System.Windows.Forms.Label();
            this.lbl2_Title = new System.Windows.Forms.Label();
            this.pan3_Address = new System.Windows.Forms.Panel();
            this.txtPostcode = new System.Windows.Forms.TextBox();
            this.txtCounty = new System.Windows.Forms.TextBox();
            this.txtFaxCountry = new System.Windows.Forms.TextBox();
            this.txtFaxNumber = new System.Windows.Forms.TextBox();
            this.txtFaxArea = new System.Windows.Forms.TextBox();
            this.txtTelephoneCountry = new System.Windows.Forms.TextBox();
            this.txtTelephoneNumber = new System.Windows.Forms.TextBox();
            this.lblFax = new System.Windows.Forms.Label();
            this.txtTelephoneArea = new System.Windows.Forms.TextBox();
            this.lblTelephone = new System.Windows.Forms.Label();
            this.lblCounty = new System.Windows.Forms.Label();
            this.lblCountry = new System.Windows.Forms.Label();
            this.cboCountry = new System.Windows.Forms.ComboBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblPostcode = new System.Windows.Forms.Label();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtAddress3 = new System.Windows.Forms.TextBox();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.lblAddress3 = new System.Windows.Forms.Label();
            this.lbl3_Notes = new System.Windows.Forms.Label();
            this.lbl3_Title = new System.Windows.Forms.Label();
            this.pan1_Intro = new System.Windows.Forms.Panel();
            this.btnCreateAll = new System.Windows.Forms.Button();
            this.lbl1_Notes = new System.Windows.Forms.Label();
            this.lbl1_Title = new System.Windows.Forms.Label();
            this.pan10_Complete = new System.Windows.Forms.Panel();
            this.btnCreateAll2 = new System.Windows.Forms.Button();
            this.lbl10_Notes = new System.Windows.Forms.Label();
            this.lbl10_Title = new System.Windows.Forms.Label();
            this.tip = new System.Windows.Forms.ToolTip(this.components);
            this.txtContactFaxCountry = new System.Windows.Forms.TextBox();
            this.txtContactFaxNumber = new System.Windows.Forms.TextBox();
            this.txtContactFaxArea = new System.Windows.Forms.TextBox();
            this.txtContactMobileCountry = new System.Windows.Forms.TextBox();
            this.txtContactMobileNumber = new System.Windows.Forms.TextBox();
            this.txtContactMobileArea = new System.Windows.Forms.TextBox();
            this.txtContactTelephoneCountry = new System.Windows.Forms.TextBox();
            this.txtContactTelephoneNumber = new System.Windows.Forms.TextBox();
            this.txtContactTelephoneArea = new System.Windows.Forms.TextBox();
            this.pan4_Contact = new System.Windows.Forms.Panel();
            this.lblContactName = new System.Windows.Forms.Label();
            this.txtContactName = new System.Windows.Forms.TextBox();
            this.lblContactEmail = new System.Windows.Forms.Label();
            this.txtContactEmail = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.lblContactMobile = new System.Windows.Forms.Label();
            this.lblContactTelephone = new System.Windows.Forms.Label();
            this.txtWebsite = new System.Windows.Forms.TextBox();
            this.Label20 = new System.Windows.Forms.Label();
            this.lbl4_Notes = new System.Windows.Forms.Label();
            this.lbl4_Title = new System.Windows.Forms.Label();
            this.pan7_Additional3 = new System.Windows.Forms.Panel();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.cboCurrency = new System.Windows.Forms.ComboBox();
            this.txtTaxNumber = new System.Windows.Forms.TextBox();
            this.lblTaxNumber = new System.Windows.Forms.Label();
            this.lblTaxCode = new System.Windows.Forms.Label();
            this.cboTaxCode = new System.Windows.Forms.ComboBox();
            this.lbl7_Notes = new System.Windows.Forms.Label();
            this.lbl7_Title = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.pan2_Mandatory.SuspendLayout();
            this.pan3_Address.SuspendLayout();
            this.pan1_Intro.SuspendLayout();
            this.pan10_Complete.SuspendLayout();
            this.pan4_Contact.SuspendLayout();
            this.pan7_Additional3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(403, 327);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(84, 25);
            this.btnFinish.TabIndex = 1;
            this.btnFinish.Text = "&Finish";
            this.tip.SetToolTip(this.btnFinish, "Complete the TalsaTo Create Product Wizard");
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(312, 327);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(84, 25);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "&Next >";
            this.tip.SetToolTip(this.btnNext, "Next step");
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Enabled = false;
            this.btnBack.Location = new System.Drawing.Point(222, 327);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(84, 25);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "< &Back";
            this.tip.SetToolTip(this.btnBack, "Previous step");
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(132, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.tip.SetToolTip(this.btnCancel, "Cancel the TalsaTo Create Product Wizard");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.White;
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
            this.picLogo.Location = new System.Drawing.Point(-2, -1);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(501, 72);
            this.picLogo.TabIndex = 37;
            this.picLogo.TabStop = false;
            // 
            // pan2_Mandatory
            // 
            this.pan2_Mandatory.Controls.Add(this.txtCode);
            this.pan2_Mandatory.Controls.Add(this.lblCode);
            this.pan2_Mandatory.Controls.Add(this.txtShortName);
            this.pan2_Mandatory.Controls.Add(this.txtName);
            this.pan2_Mandatory.Controls.Add(this.lblShortName);
            this.pan2_Mandatory.Controls.Add(this.lblName);
            this.pan2_Mandatory.Controls.Add(this.lbl2_Notes);
            this.pan2_Mandatory.Controls.Add(this.lbl2_Title);
            this.pan2_Mandatory.Location = new System.Drawing.Point(10, 387);
            this.pan2_Mandatory.Name = "pan2_Mandatory";
            this.pan2_Mandatory.Size = new System.Drawing.Size(474, 241);
            this.pan2_Mandatory.TabIndex = 38;
            this.pan2_Mandatory.Visible = false;
            this.pan2_Mandatory.VisibleChanged += new System.EventHandler(this.pan2_Mandatory_VisibleChanged);
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(185, 112);
            this.txtCode.MaxLength = 30;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(100, 20);
            this.txtCode.TabIndex = 0;
            this.txtCode.Leave += new System.EventHandler(this.txtAccountRef_Leave);
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCode.Location = new System.Drawing.Point(58, 115);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(100, 13);
            this.lblCode.TabIndex = 20;
            this.lblCode.Text = "Account Reference";
            // 
            // txtShortName
            // 
            this.txtShortName.Location = new System.Drawing.Point(185, 138);
            this.txtShortName.MaxLength = 7;
            this.txtShortName.Name = "txtShortName";
            this.txtShortName.Size = new System.Drawing.Size(100, 20);
            this.txtShortName.TabIndex = 1;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(185, 164);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(238, 20);
            this.txtName.TabIndex = 2;
            // 
            // lblShortName
            // 
            this.lblShortName.AutoSize = true;
            this.lblShortName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblShortName.Location = new System.Drawing.Point(58, 141);
            this.lblShortName.Name = "lblShortName";
            this.lblShortName.Size = new System.Drawing.Size(63, 13);
            this.lblShortName.TabIndex = 15;
            this.lblShortName.Text = "Short Name";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblName.Location = new System.Drawing.Point(58, 167);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 14;
            this.lblName.Text = "Name";
            // 
            // lbl2_Notes
            // 
            this.lbl2_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl2_Notes.Name = "lbl2_Notes";
            this.lbl2_Notes.Size = new System.Drawing.Size(468, 86);
            this.lbl2_Notes.TabIndex = 13;
            this.lbl2_Notes.Text = resources.GetString("lbl2_Notes.Text");
            // 
            // lbl2_Title
            // 
            this.lbl2_Title.AutoSize = true;
            this.lbl2_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl2_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl2_Title.Name = "lbl2_Title";
            this.lbl2_Title.Size = new System.Drawing.Size(461, 16);
            this.lbl2_Title.TabIndex = 12;
            this.lbl2_Title.Text = "Enter the for mandatory information to create the Supplier in Sage.";
            // 
            // pan3_Address
            // 
            this.pan3_Address.Controls.Add(this.txtPostcode);
            this.pan3_Address.Controls.Add(this.txtCounty);
            this.pan3_Address.Controls.Add(this.txtFaxCountry);
            this.pan3_Address.Controls.Add(this.txtFaxNumber);
            this.pan3_Address.Controls.Add(this.txtFaxArea);
            this.pan3_Address.Controls.Add(this.txtTelephoneCountry);
            this.pan3_Address.Controls.Add(this.txtTelephoneNumber);
            this.pan3_Address.Controls.Add(this.lblFax);
            this.pan3_Address.Controls.Add(this.txtTelephoneArea);
            this.pan3_Address.Controls.Add(this.lblTelephone);
            this.pan3_Address.Controls.Add(this.lblCounty);
            this.pan3_Address.Controls.Add(this.lblCountry);
            this.pan3_Address.Controls.Add(this.cboCountry);
            this.pan3_Address.Controls.Add(this.txtCity);
            this.pan3_Address.Controls.Add(this.lblPostcode);
            this.pan3_Address.Controls.Add(this.txtAddress2);
            this.pan3_Address.Controls.Add(this.lblAddress1);
            this.pan3_Address.Controls.Add(this.lblAddress2);
            this.pan3_Address.Controls.Add(this.lblCity);
            this.pan3_Address.Controls.Add(this.txtAddress3);
            this.pan3_Address.Controls.Add(this.txtAddress1);
            this.pan3_Address.Controls.Add(this.lblAddress3);
            this.pan3_Address.Controls.Add(this.lbl3_Notes);
            this.pan3_Address.Controls.Add(this.lbl3_Title);
            this.pan3_Address.Location = new System.Drawing.Point(1021, 443);
            this.pan3_Address.Name = "pan3_Address";
            this.pan3_Address.Size = new System.Drawing.Size(474, 241);
            this.pan3_Address.TabIndex = 40;
            this.pan3_Address.Visible = false;
            // 
            // txtPostcode
            // 
            this.txtPostcode.Location = new System.Drawing.Point(348, 137);
            this.txtPostcode.MaxLength = 10;
            this.txtPostcode.Name = "txtPostcode";
            this.txtPostcode.Size = new System.Drawing.Size(76, 20);
            this.txtPostcode.TabIndex = 5;
            // 
            // txtCounty
            // 
            this.txtCounty.Location = new System.Drawing.Point(186, 137);
            this.txtCounty.MaxLength = 10;
            this.txtCounty.Name = "txtCounty";
            this.txtCounty.Size = new System.Drawing.Size(98, 20);
            this.txtCounty.TabIndex = 4;
            // 
            // txtFaxCountry
            // 
            this.txtFaxCountry.Location = new System.Drawing.Point(186, 216);
            this.txtFaxCountry.MaxLength = 17;
            this.txtFaxCountry.Name = "txtFaxCountry";
            this.txtFaxCountry.Size = new System.Drawing.Size(39, 20);
            this.txtFaxCountry.TabIndex = 10;
            this.tip.SetToolTip(this.txtFaxCountry, "Country Code");
            // 
            // txtFaxNumber
            // 
            this.txtFaxNumber.Location = new System.Drawing.Point(306, 216);
            this.txtFaxNumber.MaxLength = 17;
            this.txtFaxNumber.Name = "txtFaxNumber";
            this.txtFaxNumber.Size = new System.Drawing.Size(118, 20);
            this.txtFaxNumber.TabIndex = 12;
            this.tip.SetToolTip(this.txtFaxNumber, "Subscriber Number");
            // 
            // txtFaxArea
            // 
            this.txtFaxArea.Location = new System.Drawing.Point(231, 216);
            this.txtFaxArea.MaxLength = 17;
            this.txtFaxArea.Name = "txtFaxArea";
            this.txtFaxArea.Size = new System.Drawing.Size(69, 20);
            this.txtFaxArea.TabIndex = 11;
            this.tip.SetToolTip(this.txtFaxArea, "Area Code");
            // 
            // txtTelephoneCountry
            // 
            this.txtTelephoneCountry.Location = new System.Drawing.Point(186, 190);
            this.txtTelephoneCountry.MaxLength = 17;
            this.txtTelephoneCountry.Name = "txtTelephoneCountry";
            this.txtTelephoneCountry.Size = new System.Drawing.Size(39, 20);
            this.txtTelephoneCountry.TabIndex = 7;
            this.tip.SetToolTip(this.txtTelephoneCountry, "Country Code");
            // 
            // txtTelephoneNumber
            // 
            this.txtTelephoneNumber.Location = new System.Drawing.Point(306, 190);
            this.txtTelephoneNumber.MaxLength = 17;
            this.txtTelephoneNumber.Name = "txtTelephoneNumber";
            this.txtTelephoneNumber.Size = new System.Drawing.Size(118, 20);
            this.txtTelephoneNumber.TabIndex = 9;
            this.tip.SetToolTip(this.txtTelephoneNumber, "Subscriber Number");
            // 
            // lblFax
            // 
            this.lblFax.AutoSize = true;
            this.lblFax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFax.Location = new System.Drawing.Point(59, 219);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(24, 13);
            this.lblFax.TabIndex = 30;
            this.lblFax.Text = "Fax";
            // 
            // txtTelephoneArea
            // 
            this.txtTelephoneArea.Location = new System.Drawing.Point(231, 190);
            this.txtTelephoneArea.MaxLength = 17;
            this.txtTelephoneArea.Name = "txtTelephoneArea";
            this.txtTelephoneArea.Size = new System.Drawing.Size(69, 20);
            this.txtTelephoneArea.TabIndex = 8;
            this.tip.SetToolTip(this.txtTelephoneArea, "Area Code");
            // 
            // lblTelephone
            // 
            this.lblTelephone.AutoSize = true;
            this.lblTelephone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTelephone.Location = new System.Drawing.Point(59, 193);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Size = new System.Drawing.Size(58, 13);
            this.lblTelephone.TabIndex = 29;
            this.lblTelephone.Text = "Telephone";
            // 
            // lblCounty
            // 
            this.lblCounty.AutoSize = true;
            this.lblCounty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCounty.Location = new System.Drawing.Point(59, 140);
            this.lblCounty.Name = "lblCounty";
            this.lblCounty.Size = new System.Drawing.Size(40, 13);
            this.lblCounty.TabIndex = 22;
            this.lblCounty.Text = "County";
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCountry.Location = new System.Drawing.Point(59, 166);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(43, 13);
            this.lblCountry.TabIndex = 18;
            this.lblCountry.Text = "Country";
            // 
            // cboCountry
            // 
            this.cboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCountry.FormattingEnabled = true;
            this.cboCountry.Location = new System.Drawing.Point(186, 163);
            this.cboCountry.Name = "cboCountry";
            this.cboCountry.Size = new System.Drawing.Size(238, 21);
            this.cboCountry.Sorted = true;
            this.cboCountry.TabIndex = 6;
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(186, 118);
            this.txtCity.MaxLength = 20;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(238, 20);
            this.txtCity.TabIndex = 3;
            // 
            // lblPostcode
            // 
            this.lblPostcode.AutoSize = true;
            this.lblPostcode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPostcode.Location = new System.Drawing.Point(290, 140);
            this.lblPostcode.Name = "lblPostcode";
            this.lblPostcode.Size = new System.Drawing.Size(52, 13);
            this.lblPostcode.TabIndex = 14;
            this.lblPostcode.Text = "Postcode";
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(186, 80);
            this.txtAddress2.MaxLength = 30;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(238, 20);
            this.txtAddress2.TabIndex = 1;
            // 
            // lblAddress1
            // 
            this.lblAddress1.AutoSize = true;
            this.lblAddress1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAddress1.Location = new System.Drawing.Point(59, 64);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(54, 13);
            this.lblAddress1.TabIndex = 12;
            this.lblAddress1.Text = "Address 1";
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = true;
            this.lblAddress2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAddress2.Location = new System.Drawing.Point(59, 83);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(54, 13);
            this.lblAddress2.TabIndex = 10;
            this.lblAddress2.Text = "Address 2";
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCity.Location = new System.Drawing.Point(59, 121);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(24, 13);
            this.lblCity.TabIndex = 6;
            this.lblCity.Text = "City";
            // 
            // txtAddress3
            // 
            this.txtAddress3.Location = new System.Drawing.Point(186, 99);
            this.txtAddress3.MaxLength = 30;
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.Size = new System.Drawing.Size(238, 20);
            this.txtAddress3.TabIndex = 2;
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(186, 61);
            this.txtAddress1.MaxLength = 30;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(238, 20);
            this.txtAddress1.TabIndex = 0;
            // 
            // lblAddress3
            // 
            this.lblAddress3.AutoSize = true;
            this.lblAddress3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAddress3.Location = new System.Drawing.Point(59, 102);
            this.lblAddress3.Name = "lblAddress3";
            this.lblAddress3.Size = new System.Drawing.Size(54, 13);
            this.lblAddress3.TabIndex = 3;
            this.lblAddress3.Text = "Address 3";
            // 
            // lbl3_Notes
            // 
            this.lbl3_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl3_Notes.Name = "lbl3_Notes";
            this.lbl3_Notes.Size = new System.Drawing.Size(468, 54);
            this.lbl3_Notes.TabIndex = 1;
            this.lbl3_Notes.Text = "Enter the Supplier's address, telephone and fax details.";
            // 
            // lbl3_Title
            // 
            this.lbl3_Title.AutoSize = true;
            this.lbl3_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl3_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl3_Title.Name = "lbl3_Title";
            this.lbl3_Title.Size = new System.Drawing.Size(247, 16);
            this.lbl3_Title.TabIndex = 0;
            this.lbl3_Title.Text = "Enter the Supplier address details.";
            // 
            // pan1_Intro
            // 
            this.pan1_Intro.Controls.Add(this.btnCreateAll);
            this.pan1_Intro.Controls.Add(this.lbl1_Notes);
            this.pan1_Intro.Controls.Add(this.lbl1_Title);
            this.pan1_Intro.Location = new System.Drawing.Point(10, 80);
            this.pan1_Intro.Name = "pan1_Intro";
            this.pan1_Intro.Size = new System.Drawing.Size(489, 241);
            this.pan1_Intro.TabIndex = 43;
            this.pan1_Intro.VisibleChanged += new System.EventHandler(this.pan1_Intro_VisibleChanged);
            // 
            // btnCreateAll
            // 
            this.btnCreateAll.Location = new System.Drawing.Point(393, 208);
            this.btnCreateAll.Name = "btnCreateAll";
            this.btnCreateAll.Size = new System.Drawing.Size(84, 25);
            this.btnCreateAll.TabIndex = 48;
            this.btnCreateAll.Text = "Create &All";
            this.tip.SetToolTip(this.btnCreateAll, "Click here to create all the selected Product/Services on the current active QuoteWerks Document in Sage");
            this.btnCreateAll.UseVisualStyleBackColor = true;
            this.btnCreateAll.Click += new System.EventHandler(this.btnCreateAll_Click);
            // 
            // lbl1_Notes
            // 
            this.lbl1_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl1_Notes.Name = "lbl1_Notes";
            this.lbl1_Notes.Size = new System.Drawing.Size(468, 209);
            this.lbl1_Notes.TabIndex = 44;
            this.lbl1_Notes.Text = resources.GetString("lbl1_Notes.Text");
            // 
            // lbl1_Title
            // 
            this.lbl1_Title.AutoSize = true;
            this.lbl1_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl1_Title.Name = "lbl1_Title";
            this.lbl1_Title.Size = new System.Drawing.Size(351, 16);
            this.lbl1_Title.TabIndex = 43;
            this.lbl1_Title.Text = "Welcome to the TalsaTo Create Supplier Wizard.";
            // 
            // pan10_Complete
            // 
            this.pan10_Complete.Controls.Add(this.btnCreateAll2);
            this.pan10_Complete.Controls.Add(this.lbl10_Notes);
            this.pan10_Complete.Controls.Add(this.lbl10_Title);
            this.pan10_Complete.Location = new System.Drawing.Point(517, 523);
            this.pan10_Complete.Name = "pan10_Complete";
            this.pan10_Complete.Size = new System.Drawing.Size(489, 241);
            this.pan10_Complete.TabIndex = 46;
            this.pan10_Complete.Visible = false;
            this.pan10_Complete.VisibleChanged += new System.EventHandler(this.pan10_Complete_VisibleChanged);
            // 
            // btnCreateAll2
            // 
            this.btnCreateAll2.Location = new System.Drawing.Point(393, 208);
            this.btnCreateAll2.Name = "btnCreateAll2";
            this.btnCreateAll2.Size = new System.Drawing.Size(84, 25);
            this.btnCreateAll2.TabIndex = 50;
            this.btnCreateAll2.Text = "Create &All";
            this.tip.SetToolTip(this.btnCreateAll2, "Click here to create all the selected Product/Services on the current active QuoteWerks Document in Sage");
            this.btnCreateAll2.UseVisualStyleBackColor = true;
            this.btnCreateAll2.Click += new System.EventHandler(this.btnCreateAll_Click);
            // 
            // lbl10_Notes
            // 
            this.lbl10_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl10_Notes.Name = "lbl10_Notes";
            this.lbl10_Notes.Size = new System.Drawing.Size(468, 144);
            this.lbl10_Notes.TabIndex = 44;
            this.lbl10_Notes.Text = "You have successfully entered details for your new Supplier. Select Finish and the new Supplier will be created in Sage 200.";
            // 
            // lbl10_Title
            // 
            this.lbl10_Title.AutoSize = true;
            this.lbl10_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl10_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl10_Title.Name = "lbl10_Title";
            this.lbl10_Title.Size = new System.Drawing.Size(78, 16);
            this.lbl10_Title.TabIndex = 43;
            this.lbl10_Title.Text = "Complete!";
            // 
            // txtContactFaxCountry
            // 
            this.txtContactFaxCountry.Location = new System.Drawing.Point(186, 165);
            this.txtContactFaxCountry.MaxLength = 17;
            this.txtContactFaxCountry.Name = "txtContactFaxCountry";
            this.txtContactFaxCountry.Size = new System.Drawing.Size(39, 20);
            this.txtContactFaxCountry.TabIndex = 8;
            this.tip.SetToolTip(this.txtContactFaxCountry, "Country Code");
            // 
            // txtContactFaxNumber
            // 
            this.txtContactFaxNumber.Location = new System.Drawing.Point(306, 165);
            this.txtContactFaxNumber.MaxLength = 17;
            this.txtContactFaxNumber.Name = "txtContactFaxNumber";
            this.txtContactFaxNumber.Size = new System.Drawing.Size(118, 20);
            this.txtContactFaxNumber.TabIndex = 10;
            this.tip.SetToolTip(this.txtContactFaxNumber, "Subscriber Number");
            // 
            // txtContactFaxArea
            // 
            this.txtContactFaxArea.Location = new System.Drawing.Point(231, 165);
            this.txtContactFaxArea.MaxLength = 17;
            this.txtContactFaxArea.Name = "txtContactFaxArea";
            this.txtContactFaxArea.Size = new System.Drawing.Size(69, 20);
            this.txtContactFaxArea.TabIndex = 9;
            this.tip.SetToolTip(this.txtContactFaxArea, "Area Code");
            // 
            // txtContactMobileCountry
            // 
            this.txtContactMobileCountry.Location = new System.Drawing.Point(186, 139);
            this.txtContactMobileCountry.MaxLength = 17;
            this.txtContactMobileCountry.Name = "txtContactMobileCountry";
            this.txtContactMobileCountry.Size = new System.Drawing.Size(39, 20);
            this.txtContactMobileCountry.TabIndex = 5;
            this.tip.SetToolTip(this.txtContactMobileCountry, "Country Code");
            // 
            // txtContactMobileNumber
            // 
            this.txtContactMobileNumber.Location = new System.Drawing.Point(306, 139);
            this.txtContactMobileNumber.MaxLength = 17;
            this.txtContactMobileNumber.Name = "txtContactMobileNumber";
            this.txtContactMobileNumber.Size = new System.Drawing.Size(118, 20);
            this.txtContactMobileNumber.TabIndex = 7;
            this.tip.SetToolTip(this.txtContactMobileNumber, "Subscriber Number");
            // 
            // txtContactMobileArea
            // 
            this.txtContactMobileArea.Location = new System.Drawing.Point(231, 139);
            this.txtContactMobileArea.MaxLength = 17;
            this.txtContactMobileArea.Name = "txtContactMobileArea";
            this.txtContactMobileArea.Size = new System.Drawing.Size(69, 20);
            this.txtContactMobileArea.TabIndex = 6;
            this.tip.SetToolTip(this.txtContactMobileArea, "Area Code");
            // 
            // txtContactTelephoneCountry
            // 
            this.txtContactTelephoneCountry.Location = new System.Drawing.Point(186, 113);
            this.txtContactTelephoneCountry.MaxLength = 17;
            this.txtContactTelephoneCountry.Name = "txtContactTelephoneCountry";
            this.txtContactTelephoneCountry.Size = new System.Drawing.Size(39, 20);
            this.txtContactTelephoneCountry.TabIndex = 2;
            this.tip.SetToolTip(this.txtContactTelephoneCountry, "Country Code");
            // 
            // txtContactTelephoneNumber
            // 
            this.txtContactTelephoneNumber.Location = new System.Drawing.Point(306, 113);
            this.txtContactTelephoneNumber.MaxLength = 17;
            this.txtContactTelephoneNumber.Name = "txtContactTelephoneNumber";
            this.txtContactTelephoneNumber.Size = new System.Drawing.Size(118, 20);
            this.txtContactTelephoneNumber.TabIndex = 4;
            this.tip.SetToolTip(this.txtContactTelephoneNumber, "Subscriber Number");
            // 
            // txtContactTelephoneArea
            // 
            this.txtContactTelephoneArea.Location = new System.Drawing.Point(231, 113);
            this.txtContactTelephoneArea.MaxLength = 17;
            this.txtContactTelephoneArea.Name = "txtContactTelephoneArea";
            this.txtContactTelephoneArea.Size = new System.Drawing.Size(69, 20);
            this.txtContactTelephoneArea.TabIndex = 3;
            this.tip.SetToolTip(this.txtContactTelephoneArea, "Area Code");
            // 
            // pan4_Contact
            // 
            this.pan4_Contact.Controls.Add(this.lblContactName);
            this.pan4_Contact.Controls.Add(this.txtContactName);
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
            this.pan4_Contact.Controls.Add(this.Label20);
            this.pan4_Contact.Controls.Add(this.lbl4_Notes);
            this.pan4_Contact.Controls.Add(this.lbl4_Title);
            this.pan4_Contact.Location = new System.Drawing.Point(517, -1);
            this.pan4_Contact.Name = "pan4_Contact";
            this.pan4_Contact.Size = new System.Drawing.Size(474, 241);
            this.pan4_Contact.TabIndex = 47;
            this.pan4_Contact.Visible = false;
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblContactName.Location = new System.Drawing.Point(59, 64);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(75, 13);
            this.lblContactName.TabIndex = 60;
            this.lblContactName.Text = "Contact Name";
            // 
            // txtContactName
            // 
            this.txtContactName.Location = new System.Drawing.Point(186, 61);
            this.txtContactName.MaxLength = 50;
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Size = new System.Drawing.Size(238, 20);
            this.txtContactName.TabIndex = 0;
            // 
            // lblContactEmail
            // 
            this.lblContactEmail.AutoSize = true;
            this.lblContactEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblContactEmail.Location = new System.Drawing.Point(59, 90);
            this.lblContactEmail.Name = "lblContactEmail";
            this.lblContactEmail.Size = new System.Drawing.Size(35, 13);
            this.lblContactEmail.TabIndex = 58;
            this.lblContactEmail.Text = "e-Mail";
            // 
            // txtContactEmail
            // 
            this.txtContactEmail.Location = new System.Drawing.Point(186, 87);
            this.txtContactEmail.MaxLength = 50;
            this.txtContactEmail.Name = "txtContactEmail";
            this.txtContactEmail.Size = new System.Drawing.Size(238, 20);
            this.txtContactEmail.TabIndex = 1;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label4.Location = new System.Drawing.Point(59, 168);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(24, 13);
            this.Label4.TabIndex = 57;
            this.Label4.Text = "Fax";
            // 
            // lblContactMobile
            // 
            this.lblContactMobile.AutoSize = true;
            this.lblContactMobile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblContactMobile.Location = new System.Drawing.Point(59, 142);
            this.lblContactMobile.Name = "lblContactMobile";
            this.lblContactMobile.Size = new System.Drawing.Size(38, 13);
            this.lblContactMobile.TabIndex = 56;
            this.lblContactMobile.Text = "Mobile";
            // 
            // lblContactTelephone
            // 
            this.lblContactTelephone.AutoSize = true;
            this.lblContactTelephone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblContactTelephone.Location = new System.Drawing.Point(59, 116);
            this.lblContactTelephone.Name = "lblContactTelephone";
            this.lblContactTelephone.Size = new System.Drawing.Size(58, 13);
            this.lblContactTelephone.TabIndex = 55;
            this.lblContactTelephone.Text = "Telephone";
            // 
            // txtWebsite
            // 
            this.txtWebsite.Location = new System.Drawing.Point(186, 191);
            this.txtWebsite.MaxLength = 50;
            this.txtWebsite.Name = "txtWebsite";
            this.txtWebsite.Size = new System.Drawing.Size(238, 20);
            this.txtWebsite.TabIndex = 11;
            // 
            // Label20
            // 
            this.Label20.AutoSize = true;
            this.Label20.Location = new System.Drawing.Point(59, 194);
            this.Label20.Name = "Label20";
            this.Label20.Size = new System.Drawing.Size(46, 13);
            this.Label20.TabIndex = 53;
            this.Label20.Text = "Website";
            // 
            // lbl4_Notes
            // 
            this.lbl4_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl4_Notes.Name = "lbl4_Notes";
            this.lbl4_Notes.Size = new System.Drawing.Size(468, 54);
            this.lbl4_Notes.TabIndex = 1;
            this.lbl4_Notes.Text = "Enter the Supplier's contact information.";
            // 
            // lbl4_Title
            // 
            this.lbl4_Title.AutoSize = true;
            this.lbl4_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl4_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl4_Title.Name = "lbl4_Title";
            this.lbl4_Title.Size = new System.Drawing.Size(269, 16);
            this.lbl4_Title.TabIndex = 0;
            this.lbl4_Title.Text = "Enter the Supplier contact information.";
            // 
            // pan7_Additional3
            // 
            this.pan7_Additional3.Controls.Add(this.lblCurrency);
            this.pan7_Additional3.Controls.Add(this.cboCurrency);
            this.pan7_Additional3.Controls.Add(this.txtTaxNumber);
            this.pan7_Additional3.Controls.Add(this.lblTaxNumber);
            this.pan7_Additional3.Controls.Add(this.lblTaxCode);
            this.pan7_Additional3.Controls.Add(this.cboTaxCode);
            this.pan7_Additional3.Controls.Add(this.lbl7_Notes);
            this.pan7_Additional3.Controls.Add(this.lbl7_Title);
            this.pan7_Additional3.Location = new System.Drawing.Point(517, 261);
            this.pan7_Additional3.Name = "pan7_Additional3";
            this.pan7_Additional3.Size = new System.Drawing.Size(474, 241);
            this.pan7_Additional3.TabIndex = 48;
            this.pan7_Additional3.Visible = false;
            // 
            // lblCurrency
            // 
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCurrency.Location = new System.Drawing.Point(59, 116);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(49, 13);
            this.lblCurrency.TabIndex = 24;
            this.lblCurrency.Text = "Currency";
            // 
            // cboCurrency
            // 
            this.cboCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCurrency.FormattingEnabled = true;
            this.cboCurrency.Location = new System.Drawing.Point(186, 113);
            this.cboCurrency.Name = "cboCurrency";
            this.cboCurrency.Size = new System.Drawing.Size(238, 21);
            this.cboCurrency.TabIndex = 23;
            // 
            // txtTaxNumber
            // 
            this.txtTaxNumber.Location = new System.Drawing.Point(186, 87);
            this.txtTaxNumber.MaxLength = 15;
            this.txtTaxNumber.Name = "txtTaxNumber";
            this.txtTaxNumber.Size = new System.Drawing.Size(238, 20);
            this.txtTaxNumber.TabIndex = 1;
            // 
            // lblTaxNumber
            // 
            this.lblTaxNumber.AutoSize = true;
            this.lblTaxNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTaxNumber.Location = new System.Drawing.Point(59, 89);
            this.lblTaxNumber.Name = "lblTaxNumber";
            this.lblTaxNumber.Size = new System.Drawing.Size(65, 13);
            this.lblTaxNumber.TabIndex = 22;
            this.lblTaxNumber.Text = "Tax Number";
            // 
            // lblTaxCode
            // 
            this.lblTaxCode.AutoSize = true;
            this.lblTaxCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTaxCode.Location = new System.Drawing.Point(59, 63);
            this.lblTaxCode.Name = "lblTaxCode";
            this.lblTaxCode.Size = new System.Drawing.Size(53, 13);
            this.lblTaxCode.TabIndex = 20;
            this.lblTaxCode.Text = "Tax Code";
            // 
            // cboTaxCode
            // 
            this.cboTaxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTaxCode.FormattingEnabled = true;
            this.cboTaxCode.Location = new System.Drawing.Point(186, 60);
            this.cboTaxCode.Name = "cboTaxCode";
            this.cboTaxCode.Size = new System.Drawing.Size(238, 21);
            this.cboTaxCode.Sorted = true;
            this.cboTaxCode.TabIndex = 0;
            // 
            // lbl7_Notes
            // 
            this.lbl7_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl7_Notes.Name = "lbl7_Notes";
            this.lbl7_Notes.Size = new System.Drawing.Size(468, 54);
            this.lbl7_Notes.TabIndex = 1;
            this.lbl7_Notes.Text = "Enter the following information for the new Supplier's account (where applicable).";
            // 
            // lbl7_Title
            // 
            this.lbl7_Title.AutoSize = true;
            this.lbl7_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl7_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl7_Title.Name = "lbl7_Title";
            this.lbl7_Title.Size = new System.Drawing.Size(259, 16);
            this.lbl7_Title.TabIndex = 0;
            this.lbl7_Title.Text = "Enter additional account information.";
            // 
            // frmSupplierWizard
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(499, 363);
            this.Controls.Add(this.pan7_Additional3);
            this.Controls.Add(this.pan10_Complete);
            this.Controls.Add(this.pan4_Contact);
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
            this.Name = "frmSupplierWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TalsaTo Create Supplier Wizard v{0}.{1:0}.{2:0}";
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
            this.pan7_Additional3.ResumeLayout(false);
            this.pan7_Additional3.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Method to initialise
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private bool Initialise()
        {
            hit.Cyralia.Functions cyralia = null;
            // listItems is overwritten by each ConcatArrays call and reused in turn for the
            // country, tax code and currency lists.
            string[] listItems = null;
            // Set only from a successful Connect, so the finally block disconnects only a live
            // connection and never touches a null cyralia.
            bool disposeCommsFunction = false;
            bool result = false;
            try
            {
                string configFile;
                string option;
                // An empty ConfigFileNameMain setting means cit_main.xml beside the executable;
                // any other value is used as the path as it stands. The doc config below follows
                // the same rule with cit_doc.xml.
                if (Operators.ConditionalCompareObjectEqual(My.MySettingsProperty.Settings.ConfigFileNameMain, "", false))
                {
                    configFile = My.MyProject.Application.Info.DirectoryPath + "\\cit_main.xml";
                }
                else
                {
                    configFile = Conversions.ToString(My.MySettingsProperty.Settings.ConfigFileNameMain);
                }
                this.confMain = new hit.Shared.Config.Settings(ref configFile);
                if (Operators.ConditionalCompareObjectEqual(My.MySettingsProperty.Settings.ConfigFileNameDoc, "", false))
                {
                    configFile = My.MyProject.Application.Info.DirectoryPath + "\\cit_doc.xml";
                }
                else
                {
                    configFile = Conversions.ToString(My.MySettingsProperty.Settings.ConfigFileNameDoc);
                }
                this.confDoc = new hit.Shared.Config.Settings(ref configFile);
                // Sage is contacted only when both files report Initialised; if either failed,
                // result stays false and frmLoad reports that start-up failed and closes the form.
                bool ready = this.confMain.Initialised & this.confDoc.Initialised;
                if (ready)
                {
                    option = "SageCompanyUserSelect";
                    // When SageCompanyUserSelect is "True" (compared ignoring case), the user
                    // picks a company file from a list. bSageCompanySelected then makes this
                    // method and CreateSupplier connect with sAlternateCompany instead of the
                    // SageCompany option.
                    if (string.Compare(this.confMain.GetOption(ref option), "True", true) == 0)
                    {
                        this.LoadCompanyFile(ref this.confMain, ref this.sAlternateCompany);
                        this.bSageCompanySelected = true;
                    }
                    if (this.bSageCompanySelected)
                    {
                        option = "SageLogon";
                        string logon = this.confMain.GetOption(ref option);
                        option = "SagePassword";
                        string password = this.confMain.GetOption(ref option);
                        cyralia = new hit.Cyralia.Functions(ref logon, ref password, ref this.sAlternateCompany);
                    }
                    else
                    {
                        option = "SageLogon";
                        string logon = this.confMain.GetOption(ref option);
                        option = "SagePassword";
                        string password = this.confMain.GetOption(ref option);
                        option = "SageCompany";
                        string company = this.confMain.GetOption(ref option);
                        cyralia = new hit.Cyralia.Functions(ref logon, ref password, ref company);
                    }
                    // Connect's return decides both whether the lists are filled and whether the
                    // finally block has to disconnect.
                    bool connect = true;
                    ready = cyralia.Connect(ref connect);
                    disposeCommsFunction = ready;
                }
                if (ready)
                {
                    // functions is used only for joining the Sage pairs into list entries and
                    // splitting one entry back into its parts.
                    hit.Shared.General.Functions functions = new hit.Shared.General.Functions();
                    string[] valueLeft = new string[1];
                    string[] valueRight = new string[1];
                    string field = "Code";
                    string oper = "=";
                    string filter = null;
                    // Reads country pairs from Sage. ConcatArrays joins each left and right value
                    // with " - " into one entry, and later code reads the part before the
                    // separator back as the country code.
                    cyralia.CountryGetCodes(ref valueLeft, ref valueRight, ref field, ref oper, ref filter);
                    string separator = " - ";
                    functions.ConcatArrays(ref listItems, ref valueLeft, ref valueRight, ref separator);
                    this.cboCountry.Items.Clear();
                    // An empty first entry is taken as no rows returned, so the combo is left
                    // empty rather than given a blank item.
                    if (!string.IsNullOrEmpty(listItems[0]))
                    {
                        this.cboCountry.Items.AddRange(listItems);
                    }
                    valueLeft = new string[1];
                    valueRight = new string[1];
                    field = "Name";
                    oper = "=";
                    filter = null;
                    // The tax code list is built the same way as the countries, but CreateSupplier
                    // passes the whole selected entry to Sage without splitting it.
                    cyralia.TaxCodeGetCodes(ref valueLeft, ref valueRight, ref field, ref oper, ref filter);
                    separator = " - ";
                    functions.ConcatArrays(ref listItems, ref valueLeft, ref valueRight, ref separator);
                    this.cboTaxCode.Items.Clear();
                    if (!string.IsNullOrEmpty(listItems[0]))
                    {
                        this.cboTaxCode.Items.AddRange(listItems);
                    }
                    // Preselects the country whose left part equals the WizardCustomerCountryCode
                    // option, ignoring case. For an entry "GB - United Kingdom" the left part is
                    // "GB", which matches an option of "gb". Because cboCountry is Sorted, i
                    // indexes the sorted items. The loop stops at the first match and selects
                    // nothing when none match.
                    option = "WizardCustomerCountryCode";
                    string defaultCountryCode = this.confMain.GetOption(ref option);
                    int lastIndex = this.cboCountry.Items.Count - 1;
                    for (int i = 0; i <= lastIndex; i++)
                    {
                        string item = this.cboCountry.Items[i].ToString();
                        separator = " - ";
                        string countryCode = functions.ConcatValueLeft(ref item, ref separator);
                        if (string.Compare(defaultCountryCode, countryCode, true) == 0)
                        {
                            this.cboCountry.SelectedIndex = i;
                            break;
                        }
                    }
                    valueLeft = new string[1];
                    valueRight = new string[1];
                    field = "Name";
                    oper = "=";
                    filter = null;
                    // Currency entries are joined the same way; CreateSupplier passes the part
                    // after " - " to Sage.
                    cyralia.CurrencyGetCodes(ref valueLeft, ref valueRight, ref field, ref oper, ref filter);
                    separator = " - ";
                    functions.ConcatArrays(ref listItems, ref valueLeft, ref valueRight, ref separator);
                    this.cboCurrency.Items.Clear();
                    if (!string.IsNullOrEmpty(listItems[0]))
                    {
                        this.cboCurrency.Items.AddRange(listItems);
                    }
                    // The designer limits on these three text boxes are replaced with lengths read
                    // from the Sage connection while it is still open.
                    this.txtShortName.MaxLength = cyralia.LenCustomerAccount;
                    this.txtCode.MaxLength = cyralia.LenCustomerShortName;
                    this.txtName.MaxLength = cyralia.LenCustomerName;
                }
                // True when both files loaded and Connect succeeded, even if one of the lists came
                // back empty.
                result = ready;
            }
            catch (Exception ex)
            {
                // Any exception from reading config, choosing the company, connecting or reading
                // the lists is reported as a fatal logon message. result stays false, so frmLoad
                // closes the form.
                ProjectData.SetProjectError(ex);
                string message = "Logon to Sage 200 failed or an error occurred while collating the Sage 200 information. Please check the Sage 200 Logon settings using the TalsaTo Configuration utility and try again.\r\n\r\n" + ex.Message;
                this.um.FatalErrorMessage(ref message);
                ProjectData.ClearProjectError();
            }
            finally
            {
                if (disposeCommsFunction)
                {
                    cyralia.Disconnect();
                }
            }
            return result;
        }

        /// <summary>
        /// Method to load company file
        /// </summary>
        /// <param name="confMain"></param>
        /// <param name="sAlternateCompany"></param>
        /// <returns></returns>
        private bool LoadCompanyFile(ref hit.Shared.Config.Settings confMain, ref string sAlternateCompany)
        {
            bool succeeded = false;
            string option = "SageLogon";
            string logon = confMain.GetOption(ref option);
            option = "SagePassword";
            string password = confMain.GetOption(ref option);
            // Connects with only the logon and password, passing false to Connect, so that it can
            // list the company files before a company is chosen.
            hit.Cyralia.Functions connectSage = new hit.Cyralia.Functions(ref logon, ref password);
            bool connect = false;
            succeeded = connectSage.Connect(ref connect);
            if (succeeded)
            {
                string[] companyFiles = new string[1];
                connectSage.CompanyGetAccounts(ref companyFiles);
                string[] tableHeadings = new string[]
                {
                    "Company File",
                    " "
                };
                // The selector is shown modally with single selection; Cancelled, NoneSelected and
                // isSelected are read after ShowDialog returns.
                frmSelector frmSelector = new frmSelector(companyFiles, tableHeadings, "Select Company File", "Please select the company file.", "&Ok", "&Cancel", false);
                frmSelector.IsSupplierSelect = false;
                frmSelector.AllowMultiSelect = false;
                frmSelector.ShowDialog();
                succeeded = !frmSelector.Cancelled;
                // Uses a non-short-circuit Or, so a cancel and an OK with nothing chosen both give
                // the same error message and a false result.
                if (frmSelector.NoneSelected | !succeeded)
                {
                    string message = "No company file selected, please check and try again.";
                    this.um.ErrorMessage(ref message);
                    succeeded = false;
                }
                else
                {
                    // Takes the first selected entry. isSelected is indexed in step with companyFiles.
                    bool[] isSelected = frmSelector.isSelected;
                    int lastIndex = companyFiles.GetUpperBound(0);
                    for (int i = 0; i <= lastIndex; i++)
                    {
                        if (isSelected[i])
                        {
                            sAlternateCompany = companyFiles[i];
                            break;
                        }
                    }
                }
            }
            // The listing connection is closed here on both the success and failure paths, before
            // Initialise opens its own connection to the chosen company.
            connectSage.Disconnect();
            connectSage = null;
            return succeeded;
        }

        /// <summary>
        /// Method handles formLoad 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void frmLoad(object sender, EventArgs e)
        {
            try
            {
                // The splash is shown and painted at once because the licence check and Initialise
                // run on the UI thread and can take a while.
                Splash splash = new Splash();
                splash.Show();
                splash.Update();
                // Fills the title's placeholders with the assembly version. For example, version
                // 2.3.15 gives "TalsaTo Create Supplier Wizard v2.3.15".
                this.Text = string.Format(this.Text, My.MyProject.Application.Info.Version.Major, My.MyProject.Application.Info.Version.Minor, My.MyProject.Application.Info.Version.Build);
                hit.Shared.Registration.QWlicense qWlicense = new hit.Shared.Registration.QWlicense();
                // The registration check needs QuoteWerks running. Without it, the exception below
                // goes to the catch, which shows a fatal message and closes the form.
                if (qWlicense.IsRunning)
                {
                    string productName = "CYRALIA";
                    bool resetReg = false;
                    string text = qWlicense.getLicenseKey();
                    string loggedUser = qWlicense.getLoggedUser();
                    int qWUserCount = qWlicense.getQWUserCount();
                    string installPath = qWlicense.getInstallPath();
                    // Initialise runs only when the registration status is below 10. Otherwise
                    // bShowCloseMsg stays false and the check below closes the form.
                    if (new hit.Shared.Registration.Control(ref productName,  ref resetReg,  ref text,  ref loggedUser,  ref qWUserCount,  ref installPath).getRegistrationStatus() < 10)
                    {
                        this.bShowCloseMsg = this.Initialise();
                    }
                }
                else
                {
                    throw new Exception("Registration check failed, could not connect to QuoteWerks.");
                }
                // bShowCloseMsg is false here, so FormClosing does not ask for confirmation on
                // this close.
                if (!this.bShowCloseMsg)
                {
                    string message = "Initialisation failed. The TalsaTo Create Supplier Wizard will now close.";
                    this.um.ErrorMessage(ref message);
                    this.Close();
                }
                // The splash is closed once the checks are done, including when Close has just
                // been called above.
                splash.Close();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                string message = "An error occurred starting the TalsaTo Create Supplier Wizard.\r\n\r\n" + ex2.Message;
                this.um.FatalErrorMessage(ref message);
                this.Close();
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Method handles formClose 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSupplierWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.bShowCloseMsg)
            {
                // The warning about losing entered details is added only when neither the intro
                // nor the mandatory panel is visible, that is, from the address step onwards.
                bool pastMandatoryStep = !(this.pan1_Intro.Visible | this.pan2_Mandatory.Visible);
                string message = "Are you sure you want to exit the Create Supplier in Sage 200 wizard?" + (pastMandatoryStep ? "\r\n\r\nAny details you have entered will be lost." : "");
                // Answering No cancels the close, whether it came from the Cancel button, Escape
                // or the title bar close box.
                if (this.um.YesNoMessage(ref message) == MsgBoxResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Method handles btnCancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, so the confirmation prompt applies whenever bShowCloseMsg
            // is true.
            this.Close();
        }

        /// <summary>
        /// Method handles btnFinish
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // No override fields are passed when a single supplier is created from the form.
                string[] overrideFields = null;
                string[] overrideValues = null;
                string message;
                // CreateSupplier returns SupplierCreate's result or throws. An
                // ApplicationException carries a validation or duplicate-reference message.
                if (this.CreateSupplier(ref overrideFields, ref overrideValues))
                {
                    message = "The new Supplier was successfully created in Sage 200.\r\n\r\nWould you like to use these details and create another Supplier in Sage 200?";
                    if (this.um.YesNoMessage(ref message) == MsgBoxResult.Yes)
                    {
                        // Only the short name and name are cleared; the account reference and all
                        // other fields keep their values for the next supplier. Hiding the
                        // complete panel re-enables Next, and showing the mandatory panel disables
                        // Back, through their VisibleChanged handlers.
                        this.txtShortName.Text = "";
                        this.txtName.Text = "";
                        this.pan1_Intro.Visible = false;
                        this.pan3_Address.Visible = false;
                        this.pan4_Contact.Visible = false;
                        this.pan7_Additional3.Visible = false;
                        this.pan10_Complete.Visible = false;
                        this.pan2_Mandatory.Visible = true;
                    }
                    else
                    {
                        // Cleared first, so the Close that follows skips the FormClosing
                        // confirmation after a successful create.
                        this.bShowCloseMsg = false;
                        this.Close();
                    }
                }
                else
                {
                    message = "Creating the new Supplier in Sage 200 failed.";
                    this.um.ErrorMessage(ref message);
                }
            }
            catch (ApplicationException ex)
            {
                // ApplicationException comes from ValidateSupplier or the duplicate check, so its
                // message is shown as a plain error rather than a fatal one.
                ProjectData.SetProjectError(ex);
                string message = ex.Message;
                this.um.ErrorMessage(ref message);
                ProjectData.ClearProjectError();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                string message = "Error occurred creating the Supplier in Sage 200.\r\n\r\n" + ex.Message;
                this.um.FatalErrorMessage(ref message);
                ProjectData.ClearProjectError();
            }
            finally
            {
                // Restores the cursor on every path, including after either exception handler.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Method handles btnBack
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Checks run from the first panel to the last. A panel made visible by one branch is
            // never tested by a later branch in the same click, so each click moves back exactly
            // one step. Panels were already moved into place on the way forward, so no
            // repositioning happens here.
            if (this.pan2_Mandatory.Visible)
            {
                this.pan2_Mandatory.Visible = false;
                this.pan1_Intro.Visible = true;
                this.btnBack.Enabled = false;
            }
            if (this.pan3_Address.Visible)
            {
                this.pan3_Address.Visible = false;
                this.pan2_Mandatory.Visible = true;
            }
            if (this.pan4_Contact.Visible)
            {
                this.pan4_Contact.Visible = false;
                this.pan3_Address.Visible = true;
            }
            if (this.pan7_Additional3.Visible)
            {
                this.pan7_Additional3.Visible = false;
                this.pan4_Contact.Visible = true;
            }
            if (this.pan10_Complete.Visible)
            {
                this.pan10_Complete.Visible = false;
                this.pan7_Additional3.Visible = true;
            }
        }

        /// <summary>
        /// Checks run from the last panel to the first, the reverse of btnBack_Click, so a panel
        /// shown by one branch is not advanced again by a later branch in the same click. Each
        /// newly shown panel is moved from its off-screen designer position to (pcPanelLeft,
        /// pcPanelTop), where pan1_Intro sits.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.pan7_Additional3.Visible)
            {
                this.pan7_Additional3.Visible = false;
                this.pan10_Complete.Left = pcPanelLeft;
                this.pan10_Complete.Top = pcPanelTop;
                this.pan10_Complete.Visible = true;
            }
            if (this.pan4_Contact.Visible)
            {
                this.pan4_Contact.Visible = false;
                this.pan7_Additional3.Left = pcPanelLeft;
                this.pan7_Additional3.Top = pcPanelTop;
                this.pan7_Additional3.Visible = true;
            }
            if (this.pan3_Address.Visible)
            {
                this.pan3_Address.Visible = false;
                this.pan4_Contact.Left = pcPanelLeft;
                this.pan4_Contact.Top = pcPanelTop;
                this.pan4_Contact.Visible = true;
            }
            if (this.pan2_Mandatory.Visible)
            {
                this.pan2_Mandatory.Visible = false;
                this.pan3_Address.Left = pcPanelLeft;
                this.pan3_Address.Top = pcPanelTop;
                this.pan3_Address.Visible = true;
            }
            if (this.pan1_Intro.Visible)
            {
                this.pan1_Intro.Visible = false;
                this.pan2_Mandatory.Left = pcPanelLeft;
                this.pan2_Mandatory.Top = pcPanelTop;
                this.pan2_Mandatory.Visible = true;
            }
        }

        /// <summary>
        /// sender is the panel, and its Visible is read by late binding. On the intro step Back and
        /// Finish are disabled, and leaving the step enables both.
        /// </summary>
        private void pan1_Intro_VisibleChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "Visible", new object[0], null, null, null)))
            {
                this.btnBack.Enabled = false;
                this.btnFinish.Enabled = false;
            }
            else
            {
                this.btnBack.Enabled = true;
                this.btnFinish.Enabled = true;
            }
        }

        /// <summary>
        /// When Next moves from intro to mandatory, this runs after pan1_Intro's handler has
        /// enabled Back. Back therefore ends up disabled on the mandatory step, while Finish stays
        /// enabled.
        /// </summary>
        private void pan2_Mandatory_VisibleChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "Visible", new object[0], null, null, null)))
            {
                this.btnBack.Enabled = false;
            }
            else
            {
                this.btnBack.Enabled = true;
            }
        }

        /// <summary>
        /// Next is disabled only while the Complete panel is shown, so from that step the user can
        /// go Back, press Finish or use Create All.
        /// </summary>
        private void pan10_Complete_VisibleChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "Visible", new object[0], null, null, null)))
            {
                this.btnNext.Enabled = false;
            }
            else
            {
                this.btnNext.Enabled = true;
            }
        }

        /// <summary>
        /// Upper-cases the account reference when focus leaves the box, so "abc01" becomes "ABC01"
        /// before ValidateSupplier and the duplicate check read it.
        /// </summary>
        private void txtAccountRef_Leave(object sender, EventArgs e)
        {
            NewLateBinding.LateSet(sender, null, "Text", new object[]
            {
                Strings.UCase(Conversions.ToString(NewLateBinding.LateGet(sender, null, "Text", new object[0], null, null, null)))
            }, null, null);
        }

        /// <summary>
        /// Opens a separate Sage connection on each call, using the same company choice that
        /// Initialise made, so btnCreateAll_Click can call it once per selected line. It returns
        /// SupplierCreate's result, or throws ApplicationException for a missing field or an
        /// existing reference.
        /// </summary>
        private bool CreateSupplier(ref string[] aryOverrideFields, ref string[] aryOverrideValues)
        {
            hit.Shared.General.Functions functions = new hit.Shared.General.Functions();
            bool connected = false;
            bool result = false;
            hit.Cyralia.Functions cyralia;
            string option;
            if (this.bSageCompanySelected)
            {
                option = "SageLogon";
                string logon = this.confMain.GetOption(ref option);
                option = "SagePassword";
                string password = this.confMain.GetOption(ref option);
                cyralia = new hit.Cyralia.Functions(ref logon, ref password, ref this.sAlternateCompany);
            }
            else
            {
                option = "SageLogon";
                string logon = this.confMain.GetOption(ref option);
                option = "SagePassword";
                string password = this.confMain.GetOption(ref option);
                option = "SageCompany";
                string company = this.confMain.GetOption(ref option);
                cyralia = new hit.Cyralia.Functions(ref logon, ref password, ref company);
            }
            bool connect = true;
            cyralia.Connect(ref connect);
            // connected is true from here on, so the finally block disconnects whatever happens inside
            // try. This includes the exceptions from ValidateSupplier and the duplicate check.
            connected = true;
            try
            {
                if (this.ValidateSupplier())
                {
                    string reference = this.txtCode.Text;
                    bool accountExists = cyralia.SupplierCheckAccount(ref reference);
                    // SupplierCheckAccount takes the reference by ref, so its value is written
                    // back to txtCode before the duplicate message is built from it.
                    this.txtCode.Text = reference;
                    if (accountExists)
                    {
                        throw new ApplicationException(string.Concat(new string[]
                        {
                            "A Supplier already exists in Sage 200 with the reference '",
                            this.txtCode.Text,
                            "'.\r\nThis Supplier will not be created in Sage 200."
                        }));
                    }
                    reference = this.txtCode.Text;
                    string name = this.txtName.Text;
                    string country = this.cboCountry.Text;
                    string separator = " - ";
                    // The country is sent as the part of the combo text before " - ", and the
                    // currency as the part after it. Both combo texts are written back because the
                    // split calls take them by ref.
                    string countryCode = functions.ConcatValueLeft(ref country, ref separator);
                    this.cboCountry.Text = country;
                    string currency = this.cboCurrency.Text;
                    separator = " - ";
                    string currencyName = functions.ConcatValueRight(ref currency, ref separator);
                    this.cboCurrency.Text = currency;
                    string shortName = this.txtShortName.Text;
                    string address1 = this.txtAddress1.Text;
                    string address2 = this.txtAddress2.Text;
                    string address3 = this.txtAddress3.Text;
                    string city = this.txtCity.Text;
                    string county = this.txtCounty.Text;
                    string postcode = this.txtPostcode.Text;
                    string telephoneCountry = this.txtTelephoneCountry.Text;
                    string telephoneArea = this.txtTelephoneArea.Text;
                    string telephoneNumber = this.txtTelephoneNumber.Text;
                    string faxCountry = this.txtFaxCountry.Text;
                    string faxArea = this.txtFaxArea.Text;
                    string faxNumber = this.txtFaxNumber.Text;
                    string website = this.txtWebsite.Text;
                    string contactName = this.txtContactName.Text;
                    string contactEmail = this.txtContactEmail.Text;
                    string contactTelephoneCountry = this.txtContactTelephoneCountry.Text;
                    string contactTelephoneArea = this.txtContactTelephoneArea.Text;
                    string contactTelephoneNumber = this.txtContactTelephoneNumber.Text;
                    string contactMobileCountry = this.txtContactMobileCountry.Text;
                    string contactMobileArea = this.txtContactMobileArea.Text;
                    string contactMobileNumber = this.txtContactMobileNumber.Text;
                    string contactFaxCountry = this.txtContactFaxCountry.Text;
                    string contactFaxArea = this.txtContactFaxArea.Text;
                    string contactFaxNumber = this.txtContactFaxNumber.Text;
                    // The tax code is passed as the full combo entry, without splitting.
                    string taxCode = this.cboTaxCode.Text;
                    string taxNumber = this.txtTaxNumber.Text;
                    result = cyralia.SupplierCreate(ref reference, ref name, ref countryCode, ref currencyName, ref shortName, ref address1, ref address2, ref address3, ref city, ref county, ref postcode, ref telephoneCountry, ref telephoneArea, ref telephoneNumber, ref faxCountry, ref faxArea, ref faxNumber, ref website, ref contactName, ref contactEmail, ref contactTelephoneCountry, ref contactTelephoneArea, ref contactTelephoneNumber, ref contactMobileCountry, ref contactMobileArea, ref contactMobileNumber, ref contactFaxCountry, ref contactFaxArea, ref contactFaxNumber, ref taxCode, ref taxNumber, ref aryOverrideFields, ref aryOverrideValues);
                    // Every value passed by ref is written back to its control, so any change
                    // SupplierCreate makes shows on the form and carries into the next create.
                    this.txtTaxNumber.Text = taxNumber;
                    this.cboTaxCode.Text = taxCode;
                    this.txtContactFaxNumber.Text = contactFaxNumber;
                    this.txtContactFaxArea.Text = contactFaxArea;
                    this.txtContactFaxCountry.Text = contactFaxCountry;
                    this.txtContactMobileNumber.Text = contactMobileNumber;
                    this.txtContactMobileArea.Text = contactMobileArea;
                    this.txtContactMobileCountry.Text = contactMobileCountry;
                    this.txtContactTelephoneNumber.Text = contactTelephoneNumber;
                    this.txtContactTelephoneArea.Text = contactTelephoneArea;
                    this.txtContactTelephoneCountry.Text = contactTelephoneCountry;
                    this.txtContactEmail.Text = contactEmail;
                    this.txtContactName.Text = contactName;
                    this.txtWebsite.Text = website;
                    this.txtFaxNumber.Text = faxNumber;
                    this.txtFaxArea.Text = faxArea;
                    this.txtFaxCountry.Text = faxCountry;
                    this.txtTelephoneNumber.Text = telephoneNumber;
                    this.txtTelephoneArea.Text = telephoneArea;
                    this.txtTelephoneCountry.Text = telephoneCountry;
                    this.txtPostcode.Text = postcode;
                    this.txtCounty.Text = county;
                    this.txtCity.Text = city;
                    this.txtAddress3.Text = address3;
                    this.txtAddress2.Text = address2;
                    this.txtAddress1.Text = address1;
                    this.txtShortName.Text = shortName;
                    this.txtName.Text = name;
                    this.txtCode.Text = reference;
                }
            }
            finally
            {
                if (connected)
                {
                    cyralia.Disconnect();
                }
            }
            return result;
        }

        /// <summary>
        /// Checks only the account reference, name and country, in that order, and throws on the
        /// first empty one with the label text in the message, for example "An Account Reference
        /// must be entered for the Supplier." It returns true or throws; it never returns false.
        /// </summary>
        private bool ValidateSupplier()
        {
            if (string.IsNullOrEmpty(this.txtCode.Text))
            {
                throw new ApplicationException("An " + this.lblCode.Text + " must be entered for the Supplier.");
            }
            if (string.IsNullOrEmpty(this.txtName.Text))
            {
                throw new ApplicationException("A " + this.lblName.Text + " must be entered for the Supplier.");
            }
            if (string.IsNullOrEmpty(this.cboCountry.Text))
            {
                throw new ApplicationException("A " + this.lblCountry.Text + " must be entered for the Supplier.");
            }
            return true;
        }

        /// <summary>
        /// Creates one supplier per selected QuoteWerks line item and reuses every other value on
        /// the wizard's panels. For each line it asks for a new account reference and takes the
        /// name from the line's VendorName. proceed gates each stage, so a failure at one stage
        /// skips the later ones and falls through to the exit steps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void btnCreateAll_Click(object sender, EventArgs e)
        {
            frmProgress frmProgress = new frmProgress();
            string text = "This will create a Supplier record in Sage 200 for all the selected Product/Service lines on the current active Document in QuoteWerks using the settings on the steps of this wizard. You should check that all settings are correct for the selected Product/Services before continuing.\r\n\r\nDo you want to continue?";
            // Any answer other than Yes returns before the progress form is shown.
            if (this.um.YesNoMessage(ref text) != MsgBoxResult.Yes)
            {
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                int lineCount = 0;
                int selectedCount = 0;
                int createdCount = 0;
                bool proceed = true;
                bool askForReference = false;
                int value;
                int index = 0;
                hit.QuoteWerks.Application application = null;
                hit.QuoteWerks.Database database = null;
                hit.Document.Document doc = null;
                text = "Initialising...";
                frmProgress.SetMessageText(ref text);
                value = 0;
                frmProgress.SetMainProcessMin(ref value);
                // The main progress range has seven steps: six increments below, then a jump to
                // the maximum on exit.
                value = 7;
                frmProgress.SetMainProcessMax(ref value);
                value = frmProgress.GetMainProcessMin();
                frmProgress.SetMainProcessValue(ref value);
                frmProgress.Show();
                // Override field names and value templates are read as "|"-separated lists. For
                // example, "A|B|C" splits into three entries with bounds 0 to 2, and
                // parsedOverrideValues is given the same size, 3.
                text = "WizardOverrideFieldsSupp";
                string[] overrideFields = this.confMain.GetOption(ref text).Split(new char[]
                {
                    '|'
                });
                text = "WizardOverrideValuesSupp";
                string[] overrideValues = this.confMain.GetOption(ref text).Split(new char[]
                {
                    '|'
                });
                int lowerBound = overrideValues.GetLowerBound(0);
                int upperBound = overrideValues.GetUpperBound(0);
                string[] parsedOverrideValues = new string[checked(upperBound + 1)];
                // Cleared so that nothing typed for a single supplier is taken as the first line's
                // reference or name.
                this.txtCode.Text = "";
                this.txtName.Text = "";
                if (proceed)
                {
                    text = "SageVersion";
                    // SageVersion is converted to float and compared with pcCompatibleBuild, which
                    // is 6. "5.5" fails and shows pcCompatibleBuildMsg, while "6" or "7.1" passes.
                    // A value that cannot be converted throws and ends the run through the outer
                    // catch.
                    proceed = ((float)Conversions.ChangeType(this.confMain.GetOption(ref text), typeof(float)) >= pcCompatibleBuild);
                    if (!proceed)
                    {
                        text = pcCompatibleBuildMsg;
                        this.um.ErrorMessage(ref text);
                    }
                }
                if (proceed)
                {
                    value = 1;
                    frmProgress.IncrementMainProcess(ref value);
                    application = new hit.QuoteWerks.Application();
                    text = "QWEdition";
                    string qWEdition = this.confMain.GetOption(ref text);
                    text = "QWRehosted";
                    bool qWRehosted = Conversions.ToBoolean(this.confMain.GetOption(ref text));
                    text = "QWServerName";
                    string qWServerName = this.confMain.GetOption(ref text);
                    text = "QWLogon";
                    string qWlogon = this.confMain.GetOption(ref text);
                    text = "QWPassword";
                    string qWpassword = this.confMain.GetOption(ref text);
                    text = "QWDatabaseName";
                    string qWDatabaseName = this.confMain.GetOption(ref text);
                    text = "QWDatabaseOwner";
                    string qWDatabaseOwner = this.confMain.GetOption(ref text);
                    int dbType = -1;
                    database = new hit.QuoteWerks.Database(ref qWEdition, qWRehosted, ref qWServerName, ref qWlogon, ref qWpassword, ref qWDatabaseName, ref qWDatabaseOwner, ref dbType);
                }
                if (proceed)
                {
                    text = "Loading Document information...";
                    frmProgress.SetMessageText(ref text);
                    value = 1;
                    frmProgress.IncrementMainProcess(ref value);
                    // LoadDocument shows its own error messages; a false result here only stops
                    // the later stages.
                    proceed = this.LoadDocument(ref application, ref doc, ref this.confMain, ref this.confDoc);
                }
                // This stage only advances the progress display. The validation itself happens in
                // the next stage, once the first line's values are in the form.
                if (proceed)
                {
                    text = "Validating Supplier details...";
                    frmProgress.SetMessageText(ref text);
                    value = 1;
                    frmProgress.IncrementMainProcess(ref value);
                }
                if (proceed)
                {
                    text = "Checking Supplier details...";
                    frmProgress.SetMessageText(ref text);
                    value = 1;
                    frmProgress.IncrementMainProcess(ref value);
                    int lowerBound2 = doc.LineItems.GetLowerBound(0);
                    int upperBound2 = doc.LineItems.GetUpperBound(0);
                    // Finds the first selected line, asks for its account reference and takes the
                    // name from VendorName. index stays on that line for the transfer loop, and
                    // lineCount counts the unselected lines before it.
                    for (index = lowerBound2; index <= upperBound2; index = checked(index + 1))
                    {
                        if (doc.get_LineItems(index).IsSelected)
                        {
                            this.txtCode.Text = Interaction.InputBox(string.Concat(new string[]
                            {
                                "Please enter an ",
                                this.lblCode.Text,
                                " for Supplier '",
                                doc.get_LineItems(index).VendorName,
                                "'"
                            }), My.MyProject.Application.Info.ProductName, "", -1, -1);
                            // The name comes from the line's VendorName, so the Name box on the
                            // mandatory panel is overwritten for every line.
                            this.txtName.Text = doc.get_LineItems(index).VendorName;
                            break;
                        }
                        lineCount = checked(lineCount + 1);
                    }
                    // lineCount passes the upper bound only when no line is selected. With bounds
                    // 0 to 2 and nothing selected it reaches 3, which exceeds 2. With only the
                    // third line selected it stops at 2, which does not.
                    if (lineCount > doc.LineItems.GetUpperBound(0))
                    {
                        proceed = false;
                        text = "No Line Items are selected on the current QuoteWerks Document.\r\nThe Wizard has not created any Suppliers in Sage.";
                        this.um.InformationMessage(ref text);
                    }
                    else
                    {
                        try
                        {
                            // Validates the first line's reference and name together with the
                            // shared country. An empty reference, which is what InputBox returns
                            // on Cancel, stops the run before any supplier is created.
                            this.ValidateSupplier();
                        }
                        catch (ApplicationException ex)
                        {
                            ProjectData.SetProjectError(ex);
                            proceed = false;
                            text = ex.Message + "\r\n\r\nThe wizard will now stop without creating any of the selected Suppliers.";
                            this.um.ErrorMessage(ref text);
                            ProjectData.ClearProjectError();
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            proceed = false;
                            text = "Validating the Supplier settings failed with a fatal error.\r\nThe wizard will now stop without creating any of the selected Suppliers.\r\n\r\n" + ex.Message;
                            this.um.FatalErrorMessage(ref text);
                            ProjectData.ClearProjectError();
                        }
                    }
                }
                if (proceed)
                {
                    text = "Initialising Supplier transfer...";
                    frmProgress.SetMessageText(ref text);
                    value = 1;
                    frmProgress.IncrementMainProcess(ref value);
                    // The sub-progress range spans the line indexes, and the bar is set to each
                    // index as the loop passes it.
                    value = doc.LineItems.GetLowerBound(0);
                    frmProgress.SetSubProcessMin(ref value);
                    value = doc.LineItems.GetUpperBound(0);
                    frmProgress.SetSubProcessMax(ref value);
                    value = frmProgress.GetSubProcessMin();
                    frmProgress.SetSubProcessValue(ref value);
                    text = "Transferring Suppliers...";
                    frmProgress.SetMessageText(ref text);
                    value = 1;
                    frmProgress.IncrementMainProcess(ref value);
                    int lastIndex = doc.LineItems.GetUpperBound(0);
                    // Continues from the first selected line found above, not from the lower
                    // bound. Lines before it are already counted in lineCount.
                    for (; index <= lastIndex; index = checked(index + 1))
                    {
                        if (doc.get_LineItems(index).IsSelected)
                        {
                            // askForReference is false for the first selected line, whose reference was
                            // already entered, so it is not asked for twice.
                            if (askForReference)
                            {
                                this.txtCode.Text = Interaction.InputBox(string.Concat(new string[]
                                {
                                    "Please enter an ",
                                    this.lblCode.Text,
                                    " for Supplier '",
                                    doc.get_LineItems(index).VendorName,
                                    "'"
                                }), My.MyProject.Application.Info.ProductName, "", -1, -1);
                                // Later selected lines get their own prompt, and the name again
                                // comes from VendorName. An empty reference fails in
                                // CreateSupplier and is handled by the ApplicationException catch
                                // below.
                                this.txtName.Text = doc.get_LineItems(index).VendorName;
                            }
                            askForReference = true;
                            // parsedOverrideValues is rebuilt for every line: application macros, then line-item
                            // macros for this index, then supplier macros for the line's vendor.
                            // Whatever the last call leaves in vendorName is written back to the
                            // line item.
                            for (int k = lowerBound; k <= upperBound; k = checked(k + 1))
                            {
                                parsedOverrideValues[k] = application.ParseMacroString(ref overrideValues[k]);
                                parsedOverrideValues[k] = application.ParseMacroStringItem(ref parsedOverrideValues[k], ref index);
                                hit.Document.LineItem lineItem = doc.get_LineItems(index);
                                string vendorName = lineItem.VendorName;
                                string parsed = database.ParseMacroStringSupplier(ref vendorName, ref parsedOverrideValues[k]);
                                lineItem.VendorName = vendorName;
                                parsedOverrideValues[k] = parsed;
                            }
                            try
                            {
                                // createdCount counts calls that returned without throwing.
                                this.CreateSupplier(ref overrideFields, ref parsedOverrideValues);
                                createdCount = checked(createdCount + 1);
                            }
                            catch (ApplicationException ex)
                            {
                                ProjectData.SetProjectError(ex);
                                text = "WizardSuppressCodeExists";
                                // When WizardSuppressCodeExists is true, ApplicationException
                                // failures such as an existing or empty reference are skipped
                                // without a prompt. The option has to parse as a bool.
                                if (!bool.Parse(this.confMain.GetOption(ref text)))
                                {
                                    text = string.Concat(new string[]
                                    {
                                        "An error occurred creating the Supplier '",
                                        doc.get_LineItems(index).VendorName,
                                        "':\r\n",
                                        ex.Message,
                                        "\r\n\r\nDo you want to continue?"
                                    });
                                    if (this.um.YesNoMessage(ref text) == MsgBoxResult.No)
                                    {
                                        // Thrown from inside a catch block, so it skips the
                                        // sibling handler and reaches the outer catch, which
                                        // reports it and ends the run. The finally block still
                                        // closes the progress form.
                                        throw new Exception("User selected to exit.");
                                    }
                                }
                                ProjectData.ClearProjectError();
                            }
                            catch (Exception ex)
                            {
                                // Any other failure always prompts, whatever
                                // WizardSuppressCodeExists is set to.
                                ProjectData.SetProjectError(ex);
                                text = string.Concat(new string[]
                                {
                                    "An error occurred creating the Supplier '",
                                    doc.get_LineItems(index).VendorName,
                                    "':\r\n",
                                    ex.Message,
                                    "\r\n\r\nDo you want to continue?"
                                });
                                if (this.um.YesNoMessage(ref text) == MsgBoxResult.No)
                                {
                                    throw new Exception("User selected to exit.");
                                }
                                ProjectData.ClearProjectError();
                            }
                            // selectedCount counts every selected line, created or not.
                            selectedCount = checked(selectedCount + 1);
                        }
                        // Runs for every line, selected or not, so lineCount ends as the total
                        // number of lines. For example, with five lines where the second and
                        // fourth are selected, the first loop counts 1 and this loop adds 4,
                        // giving 5, with selectedCount 2.
                        frmProgress.SetSubProcessValue(ref index);
                        lineCount = checked(lineCount + 1);
                    }
                    // createdCount is lower than selectedCount when failed lines were skipped or
                    // continued past.
                    text = "The new Suppliers were successfully created in Sage 200:\r\n\t" + lineCount.ToString() + " line items on the Document.\r\n\t" + selectedCount.ToString() + " line items selected.\r\n\t" + createdCount.ToString() + " Suppliers created.\r\n\r\nWould you like to use these details to create more Suppliers in Sage 200?";
                    // No closes without the confirmation prompt. Yes clears only the reference, so
                    // the other panel values stay for another run.
                    if (this.um.YesNoMessage(ref text) == MsgBoxResult.No)
                    {
                        this.bShowCloseMsg = false;
                        this.Close();
                    }
                    else
                    {
                        this.txtCode.Text = "";
                    }
                }
                // Also reached when proceed turned false at an earlier stage, so the bar is set to
                // its maximum before the finally block closes the progress form.
                text = "Exiting...";
                frmProgress.SetMessageText(ref text);
                value = frmProgress.GetMainProcessMax();
                frmProgress.SetMainProcessValue(ref value);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                text = "An error occurred creating Suppliers in Sage 200.\r\n\r\n" + ex.Message;
                this.um.ErrorMessage(ref text);
                ProjectData.ClearProjectError();
            }
            finally
            {
                this.Cursor = Cursors.Default;
                frmProgress.Hide();
                frmProgress.Close();
            }
        }

        /// <summary>
        /// Method to load document
        /// </summary>
        /// <param name="QWApp"></param>
        /// <param name="doc"></param>
        /// <param name="confMain"></param>
        /// <param name="confDoc"></param>
        /// <returns></returns>
        private bool LoadDocument(ref hit.QuoteWerks.Application QWApp, ref hit.Document.Document doc, ref hit.Shared.Config.Settings confMain, ref hit.Shared.Config.Settings confDoc)
        {
            bool loaded = false;
            try
            {
                // The active document's DocType and DocStatus select the bill-to and ship-to
                // settings in the doc config. The product code, description and vendor field names
                // come from the main config.
                string key = "DocType";
                string docType = QWApp.GetActiveDocValue(ref key);
                key = "DocStatus";
                string docStatus = QWApp.GetActiveDocValue(ref key);
                key = "Address";
                string billTo = confDoc.GetOption(ref docType, ref docStatus, ref key);
                key = "DeliveryAddress";
                string shipTo = confDoc.GetOption(ref docType, ref docStatus, ref key);
                key = "ProductCodeSales";
                string codeSales = confMain.GetOption(ref key);
                key = "ProductDescriptionSales";
                string descSales = confMain.GetOption(ref key);
                key = "ProductCodePurchase";
                string codePurchase = confMain.GetOption(ref key);
                key = "ProductDescriptionPurchase";
                string descPurchase = confMain.GetOption(ref key);
                key = "ProductVendorField";
                string vendorField = confMain.GetOption(ref key);
                string[] overrides = new string[]
                {
                    ""
                };
                // selectedOnly is "False", so all lines are loaded; btnCreateAll_Click filters
                // them itself through IsSelected.
                string selectedOnly = "False";
                string source = "";
                string source2 = "";
                string text4 = "";
                string value = "";
                string value2 = "";
                string value3 = "";
                string text5 = "";
                bool flag2 = true;
                bool flag3 = false;
                loaded = QWApp.LoadDocument(ref doc, ref overrides, ref selectedOnly, confMain, source, source2, ref billTo, ref shipTo, ref billTo, ref codeSales, ref descSales, ref codePurchase, ref descPurchase, ref vendorField, ref text4, ref value, ref value2, ref value3, ref text5, ref flag2, ref flag3);
            }
            catch (ApplicationException ex)
            {
                // Both handlers show a fatal message and leave loaded false, which stops the later
                // stages of btnCreateAll_Click.
                ProjectData.SetProjectError(ex);
                string message = "Error loading the Document to memory.\r\n\r\n" + ex.Message;
                this.um.FatalErrorMessage(ref message);
                ProjectData.ClearProjectError();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                string message = "Fatal Error loading the Document to memory.\r\n\r\n" + ex.Message;
                this.um.FatalErrorMessage(ref message);
                ProjectData.ClearProjectError();
            }
            return loaded;
        }

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Button btnFinish;
        internal System.Windows.Forms.Button btnNext;
        internal System.Windows.Forms.Button btnBack;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.PictureBox picLogo;
        internal System.Windows.Forms.Panel pan2_Mandatory;
        internal System.Windows.Forms.Panel pan3_Address;
        internal System.Windows.Forms.Label lblAddress1;
        internal System.Windows.Forms.Label lblAddress2;
        internal System.Windows.Forms.Label lblCity;
        internal System.Windows.Forms.TextBox txtAddress3;
        internal System.Windows.Forms.TextBox txtAddress1;
        internal System.Windows.Forms.Label lblAddress3;
        internal System.Windows.Forms.Label lbl3_Notes;
        internal System.Windows.Forms.Label lbl3_Title;
        internal System.Windows.Forms.TextBox txtShortName;
        internal System.Windows.Forms.TextBox txtName;
        internal System.Windows.Forms.Label lblShortName;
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
        internal System.Windows.Forms.TextBox txtAddress2;
        internal System.Windows.Forms.ComboBox cboCountry;
        internal System.Windows.Forms.TextBox txtCity;
        internal System.Windows.Forms.Label lblPostcode;
        internal System.Windows.Forms.Label lblCountry;
        internal System.Windows.Forms.Panel pan4_Contact;
        internal System.Windows.Forms.Label lbl4_Notes;
        internal System.Windows.Forms.Label lbl4_Title;
        internal System.Windows.Forms.Panel pan7_Additional3;
        internal System.Windows.Forms.Label lbl7_Notes;
        internal System.Windows.Forms.Label lbl7_Title;
        internal System.Windows.Forms.Label lblCounty;
        internal System.Windows.Forms.Label lblTaxNumber;
        internal System.Windows.Forms.Label lblTaxCode;
        internal System.Windows.Forms.ComboBox cboTaxCode;
        internal System.Windows.Forms.TextBox txtTaxNumber;
        internal System.Windows.Forms.TextBox txtCode;
        internal System.Windows.Forms.Label lblCode;
        internal System.Windows.Forms.TextBox txtFaxCountry;
        internal System.Windows.Forms.TextBox txtFaxNumber;
        internal System.Windows.Forms.TextBox txtFaxArea;
        internal System.Windows.Forms.TextBox txtTelephoneCountry;
        internal System.Windows.Forms.TextBox txtTelephoneNumber;
        internal System.Windows.Forms.Label lblFax;
        internal System.Windows.Forms.TextBox txtTelephoneArea;
        internal System.Windows.Forms.Label lblTelephone;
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
        internal System.Windows.Forms.TextBox txtWebsite;
        internal System.Windows.Forms.Label Label20;
        internal System.Windows.Forms.Label lblContactName;
        internal System.Windows.Forms.TextBox txtContactName;
        internal System.Windows.Forms.TextBox txtCounty;
        internal System.Windows.Forms.TextBox txtPostcode;
        internal System.Windows.Forms.Label lblCurrency;
        internal System.Windows.Forms.ComboBox cboCurrency;
        internal System.Windows.Forms.Button btnCreateAll;
        internal System.Windows.Forms.Button btnCreateAll2;

        /// <summary>
        /// Position each step panel is moved to when shown. It equals pan1_Intro's designer
        /// location, (10, 80).
        /// </summary>
        private const int pcPanelLeft = 10;
        private const int pcPanelTop = 80;
        private const string pcArrayKeyNameSep = " - ";
        /// <summary>
        /// Lowest SageVersion value, compared as a float, that lets Create All continue.
        /// </summary>
        private const float pcCompatibleBuild = 6f;
        private const string pcCompatibleBuildMsg = "The version of Sage 200 configured does not support creation of Customers.\r\n\r\nPlease contact your software reseller or Sage 200 partner to upgrade Sage 200.";
        private const string pcstrSplitCharacter = "|";

        /// <summary>
        /// Shows the error, fatal-error, information and yes/no prompts used throughout the form.
        /// </summary>
        private hit.Shared.Response.UserMessaging um;

        /// <summary>
        /// Main config, loaded in Initialise. CreateSupplier reads the Sage logon from it, and
        /// Create All reads the overrides, version and QuoteWerks settings.
        /// </summary>
        private hit.Shared.Config.Settings confMain;

        /// <summary>
        /// Doc config, read only by LoadDocument for address settings keyed by document type and
        /// status.
        /// </summary>
        private hit.Shared.Config.Settings confDoc;

        /// <summary>
        /// Company file chosen in LoadCompanyFile; used instead of the SageCompany option whenever
        /// bSageCompanySelected is true.
        /// </summary>
        private string sAlternateCompany;

        /// <summary>
        /// Set in Initialise when SageCompanyUserSelect is true. Both connection builders, in
        /// Initialise and CreateSupplier, branch on it.
        /// </summary>
        private bool bSageCompanySelected;

        /// <summary>
        /// Holds Initialise's result, so it is true only after a successful start-up. It is cleared
        /// before each deliberate close so FormClosing skips its prompt.
        /// </summary>
        private bool bShowCloseMsg;
    }
}
