using Microsoft.VisualBasic;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TalsaTo_Create_Product_Wizard
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class frmProductWizard : System.Windows.Forms.Form
    {

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProductWizard));
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.pan2_DescAndCode = new System.Windows.Forms.Panel();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lbl2_Notes = new System.Windows.Forms.Label();
            this.lbl2_Title = new System.Windows.Forms.Label();
            this.pan3_Details = new System.Windows.Forms.Panel();
            this.txtWarehouseBin = new System.Windows.Forms.TextBox();
            this.lblWarehouseBin = new System.Windows.Forms.Label();
            this.txtMaximumLevel = new System.Windows.Forms.TextBox();
            this.lblMaximumLevel = new System.Windows.Forms.Label();
            this.txtMinimumLevel = new System.Windows.Forms.TextBox();
            this.lblMinimumLevel = new System.Windows.Forms.Label();
            this.txtReOrderLevel = new System.Windows.Forms.TextBox();
            this.lblReOrderLevel = new System.Windows.Forms.Label();
            this.cboWarehouse = new System.Windows.Forms.ComboBox();
            this.lblWarehouse = new System.Windows.Forms.Label();
            this.txtCostingMethod = new System.Windows.Forms.TextBox();
            this.lblCostingMethod = new System.Windows.Forms.Label();
            this.cboLabelPrintingOption = new System.Windows.Forms.ComboBox();
            this.lblLabelPrintingOption = new System.Windows.Forms.Label();
            this.cboTaxRate = new System.Windows.Forms.ComboBox();
            this.lblTaxRate = new System.Windows.Forms.Label();
            this.txtProductType = new System.Windows.Forms.TextBox();
            this.cboProductGroup = new System.Windows.Forms.ComboBox();
            this.lblProductLine = new System.Windows.Forms.Label();
            this.lblProductType = new System.Windows.Forms.Label();
            this.lbl3_Notes = new System.Windows.Forms.Label();
            this.lbl3_Title = new System.Windows.Forms.Label();
            this.pan4_SalesDetails = new System.Windows.Forms.Panel();
            this.txtUnitOfMeasurePrecision = new System.Windows.Forms.TextBox();
            this.lblUnitOfMeasurePrecision = new System.Windows.Forms.Label();
            this.cboUnitOfMeasure = new System.Windows.Forms.ComboBox();
            this.lblUnitOfMeasure = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtListPriceExpiry = new System.Windows.Forms.TextBox();
            this.lblListPriceExpiry = new System.Windows.Forms.Label();
            this.txtUsualOrderQuantity = new System.Windows.Forms.TextBox();
            this.lblUsualOrderQuantity = new System.Windows.Forms.Label();
            this.txtLeadTime = new System.Windows.Forms.TextBox();
            this.cboLeadTimeUnit = new System.Windows.Forms.ComboBox();
            this.txtSupplierStockCode = new System.Windows.Forms.TextBox();
            this.lblSupplierStockCode = new System.Windows.Forms.Label();
            this.txtListPrice = new System.Windows.Forms.TextBox();
            this.lblListPrice = new System.Windows.Forms.Label();
            this.chkPreferredSupplier = new System.Windows.Forms.CheckBox();
            this.lblLeadTime = new System.Windows.Forms.Label();
            this.txtMinimumOrderQuantity = new System.Windows.Forms.TextBox();
            this.lblMinimumOrderQuantity = new System.Windows.Forms.Label();
            this.cboSupplier = new System.Windows.Forms.ComboBox();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.lbl4_Notes = new System.Windows.Forms.Label();
            this.lbl4_Title = new System.Windows.Forms.Label();
            this.pan1_Intro = new System.Windows.Forms.Panel();
            this.btnCreateAll = new System.Windows.Forms.Button();
            this.lbl1_Notes = new System.Windows.Forms.Label();
            this.lbl1_Title = new System.Windows.Forms.Label();
            this.pan5_PurchaseDetails = new System.Windows.Forms.Panel();
            this.lblDespatchNoteComment = new System.Windows.Forms.Label();
            this.txtDespatchNoteComment = new System.Windows.Forms.TextBox();
            this.lblPickListComment = new System.Windows.Forms.Label();
            this.txtPickListComment = new System.Windows.Forms.TextBox();
            this.txtManufacturerPartNumber = new System.Windows.Forms.TextBox();
            this.lblManufacturerPartNumber = new System.Windows.Forms.Label();
            this.txtManufacturer = new System.Windows.Forms.TextBox();
            this.lblManufacturer = new System.Windows.Forms.Label();
            this.radBOMPhantomItem = new System.Windows.Forms.RadioButton();
            this.rabBOMBuildItem = new System.Windows.Forms.RadioButton();
            this.radBOMComponent = new System.Windows.Forms.RadioButton();
            this.chkSalesOrders = new System.Windows.Forms.CheckBox();
            this.lbl5_Notes = new System.Windows.Forms.Label();
            this.lbl5_Title = new System.Windows.Forms.Label();
            this.pan7_Complete = new System.Windows.Forms.Panel();
            this.btnCreateAll2 = new System.Windows.Forms.Button();
            this.lbl7_Notes = new System.Windows.Forms.Label();
            this.lbl7_Title = new System.Windows.Forms.Label();
            this.tip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.pan2_DescAndCode.SuspendLayout();
            this.pan3_Details.SuspendLayout();
            this.pan4_SalesDetails.SuspendLayout();
            this.pan1_Intro.SuspendLayout();
            this.pan5_PurchaseDetails.SuspendLayout();
            this.pan7_Complete.SuspendLayout();
            this.SuspendLayout();
            //
            //btnFinish
            //
            this.btnFinish.Location = new System.Drawing.Point(403, 327);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(84, 25);
            this.btnFinish.TabIndex = 1;
            this.btnFinish.Text = "&Finish";
            this.tip.SetToolTip(this.btnFinish, "Complete the TalsaTo Create Product Wizard");
            this.btnFinish.UseVisualStyleBackColor = true;
            //
            //btnNext
            //
            this.btnNext.Location = new System.Drawing.Point(312, 327);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(84, 25);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "&Next >";
            this.tip.SetToolTip(this.btnNext, "Next step");
            this.btnNext.UseVisualStyleBackColor = true;
            //
            //btnBack
            //
            this.btnBack.Enabled = false;
            this.btnBack.Location = new System.Drawing.Point(222, 327);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(84, 25);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "< &Back";
            this.tip.SetToolTip(this.btnBack, "Previous step");
            this.btnBack.UseVisualStyleBackColor = true;
            //
            //btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(132, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.tip.SetToolTip(this.btnCancel, "Cancel the TalsaTo Create Product Wizard");
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            //picLogo
            //
            this.picLogo.BackColor = System.Drawing.Color.White;
            this.picLogo.Image = (System.Drawing.Image)resources.GetObject("picLogo.Image");
            this.picLogo.Location = new System.Drawing.Point(-2, -1);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(501, 72);
            this.picLogo.TabIndex = 37;
            this.picLogo.TabStop = false;
            //
            //pan2_DescAndCode
            //
            this.pan2_DescAndCode.Controls.Add(this.txtDescription);
            this.pan2_DescAndCode.Controls.Add(this.lblDescription);
            this.pan2_DescAndCode.Controls.Add(this.txtCode);
            this.pan2_DescAndCode.Controls.Add(this.txtName);
            this.pan2_DescAndCode.Controls.Add(this.lblCode);
            this.pan2_DescAndCode.Controls.Add(this.lblName);
            this.pan2_DescAndCode.Controls.Add(this.lbl2_Notes);
            this.pan2_DescAndCode.Controls.Add(this.lbl2_Title);
            this.pan2_DescAndCode.Location = new System.Drawing.Point(517, 12);
            this.pan2_DescAndCode.Name = "pan2_DescAndCode";
            this.pan2_DescAndCode.Size = new System.Drawing.Size(474, 241);
            this.pan2_DescAndCode.TabIndex = 38;
            this.pan2_DescAndCode.Visible = false;
            //
            //txtDescription
            //
            this.txtDescription.Location = new System.Drawing.Point(185, 164);
            this.txtDescription.MaxLength = 0;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(238, 74);
            this.txtDescription.TabIndex = 16;
            //
            //lblDescription
            //
            this.lblDescription.AutoSize = true;
            this.lblDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDescription.Location = new System.Drawing.Point(58, 167);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 17;
            this.lblDescription.Text = "Description";
            //
            //txtCode
            //
            this.txtCode.Location = new System.Drawing.Point(185, 112);
            this.txtCode.MaxLength = 15;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(100, 20);
            this.txtCode.TabIndex = 0;
            //
            //txtName
            //
            this.txtName.Location = new System.Drawing.Point(185, 138);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(238, 20);
            this.txtName.TabIndex = 1;
            //
            //lblCode
            //
            this.lblCode.AutoSize = true;
            this.lblCode.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblCode.Location = new System.Drawing.Point(58, 115);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(32, 13);
            this.lblCode.TabIndex = 15;
            this.lblCode.Text = "Code";
            //
            //lblName
            //
            this.lblName.AutoSize = true;
            this.lblName.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblName.Location = new System.Drawing.Point(58, 141);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 14;
            this.lblName.Text = "Name";
            //
            //lbl2_Notes
            //
            this.lbl2_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl2_Notes.Name = "lbl2_Notes";
            this.lbl2_Notes.Size = new System.Drawing.Size(468, 86);
            this.lbl2_Notes.TabIndex = 13;
            this.lbl2_Notes.Text = resources.GetString("lbl2_Notes.Text");
            //
            //lbl2_Title
            //
            this.lbl2_Title.AutoSize = true;
            this.lbl2_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl2_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl2_Title.Name = "lbl2_Title";
            this.lbl2_Title.Size = new System.Drawing.Size(433, 16);
            this.lbl2_Title.TabIndex = 12;
            this.lbl2_Title.Text = "Enter the mandatory information to create the product in Sage.";
            //
            //pan3_Details
            //
            this.pan3_Details.Controls.Add(this.txtWarehouseBin);
            this.pan3_Details.Controls.Add(this.lblWarehouseBin);
            this.pan3_Details.Controls.Add(this.txtMaximumLevel);
            this.pan3_Details.Controls.Add(this.lblMaximumLevel);
            this.pan3_Details.Controls.Add(this.txtMinimumLevel);
            this.pan3_Details.Controls.Add(this.lblMinimumLevel);
            this.pan3_Details.Controls.Add(this.txtReOrderLevel);
            this.pan3_Details.Controls.Add(this.lblReOrderLevel);
            this.pan3_Details.Controls.Add(this.cboWarehouse);
            this.pan3_Details.Controls.Add(this.lblWarehouse);
            this.pan3_Details.Controls.Add(this.txtCostingMethod);
            this.pan3_Details.Controls.Add(this.lblCostingMethod);
            this.pan3_Details.Controls.Add(this.cboLabelPrintingOption);
            this.pan3_Details.Controls.Add(this.lblLabelPrintingOption);
            this.pan3_Details.Controls.Add(this.cboTaxRate);
            this.pan3_Details.Controls.Add(this.lblTaxRate);
            this.pan3_Details.Controls.Add(this.txtProductType);
            this.pan3_Details.Controls.Add(this.cboProductGroup);
            this.pan3_Details.Controls.Add(this.lblProductLine);
            this.pan3_Details.Controls.Add(this.lblProductType);
            this.pan3_Details.Controls.Add(this.lbl3_Notes);
            this.pan3_Details.Controls.Add(this.lbl3_Title);
            this.pan3_Details.Location = new System.Drawing.Point(514, 522);
            this.pan3_Details.Name = "pan3_Details";
            this.pan3_Details.Size = new System.Drawing.Size(474, 241);
            this.pan3_Details.TabIndex = 40;
            this.pan3_Details.Visible = false;
            //
            //txtWarehouseBin
            //
            this.txtWarehouseBin.Location = new System.Drawing.Point(351, 112);
            this.txtWarehouseBin.MaxLength = 15;
            this.txtWarehouseBin.Name = "txtWarehouseBin";
            this.txtWarehouseBin.Size = new System.Drawing.Size(100, 20);
            this.txtWarehouseBin.TabIndex = 6;
            this.txtWarehouseBin.Text = "Bin A";
            //
            //lblWarehouseBin
            //
            this.lblWarehouseBin.AutoSize = true;
            this.lblWarehouseBin.Location = new System.Drawing.Point(250, 115);
            this.lblWarehouseBin.Name = "lblWarehouseBin";
            this.lblWarehouseBin.Size = new System.Drawing.Size(80, 13);
            this.lblWarehouseBin.TabIndex = 64;
            this.lblWarehouseBin.Text = "Warehouse Bin";
            //
            //txtMaximumLevel
            //
            this.txtMaximumLevel.Location = new System.Drawing.Point(351, 168);
            this.txtMaximumLevel.MaxLength = 9;
            this.txtMaximumLevel.Name = "txtMaximumLevel";
            this.txtMaximumLevel.Size = new System.Drawing.Size(100, 20);
            this.txtMaximumLevel.TabIndex = 8;
            this.txtMaximumLevel.Text = "0.000";
            this.txtMaximumLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            //lblMaximumLevel
            //
            this.lblMaximumLevel.AutoSize = true;
            this.lblMaximumLevel.Location = new System.Drawing.Point(250, 171);
            this.lblMaximumLevel.Name = "lblMaximumLevel";
            this.lblMaximumLevel.Size = new System.Drawing.Size(80, 13);
            this.lblMaximumLevel.TabIndex = 63;
            this.lblMaximumLevel.Text = "Maximum Level";
            //
            //txtMinimumLevel
            //
            this.txtMinimumLevel.Location = new System.Drawing.Point(351, 140);
            this.txtMinimumLevel.MaxLength = 9;
            this.txtMinimumLevel.Name = "txtMinimumLevel";
            this.txtMinimumLevel.Size = new System.Drawing.Size(100, 20);
            this.txtMinimumLevel.TabIndex = 7;
            this.txtMinimumLevel.Text = "0.000";
            this.txtMinimumLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            //lblMinimumLevel
            //
            this.lblMinimumLevel.AutoSize = true;
            this.lblMinimumLevel.Location = new System.Drawing.Point(250, 143);
            this.lblMinimumLevel.Name = "lblMinimumLevel";
            this.lblMinimumLevel.Size = new System.Drawing.Size(77, 13);
            this.lblMinimumLevel.TabIndex = 62;
            this.lblMinimumLevel.Text = "Minimum Level";
            //
            //txtReOrderLevel
            //
            this.txtReOrderLevel.Location = new System.Drawing.Point(351, 194);
            this.txtReOrderLevel.MaxLength = 9;
            this.txtReOrderLevel.Name = "txtReOrderLevel";
            this.txtReOrderLevel.Size = new System.Drawing.Size(100, 20);
            this.txtReOrderLevel.TabIndex = 9;
            this.txtReOrderLevel.Text = "0.000";
            this.txtReOrderLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            //lblReOrderLevel
            //
            this.lblReOrderLevel.AutoSize = true;
            this.lblReOrderLevel.Location = new System.Drawing.Point(250, 197);
            this.lblReOrderLevel.Name = "lblReOrderLevel";
            this.lblReOrderLevel.Size = new System.Drawing.Size(79, 13);
            this.lblReOrderLevel.TabIndex = 61;
            this.lblReOrderLevel.Text = "Re-Order Level";
            //
            //cboWarehouse
            //
            this.cboWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWarehouse.DropDownWidth = 200;
            this.cboWarehouse.FormattingEnabled = true;
            this.cboWarehouse.Location = new System.Drawing.Point(351, 83);
            this.cboWarehouse.Name = "cboWarehouse";
            this.cboWarehouse.Size = new System.Drawing.Size(100, 21);
            this.cboWarehouse.Sorted = true;
            this.cboWarehouse.TabIndex = 5;
            //
            //lblWarehouse
            //
            this.lblWarehouse.AutoSize = true;
            this.lblWarehouse.Location = new System.Drawing.Point(250, 87);
            this.lblWarehouse.Name = "lblWarehouse";
            this.lblWarehouse.Size = new System.Drawing.Size(62, 13);
            this.lblWarehouse.TabIndex = 60;
            this.lblWarehouse.Text = "Warehouse";
            //
            //txtCostingMethod
            //
            this.txtCostingMethod.Enabled = false;
            this.txtCostingMethod.Location = new System.Drawing.Point(141, 140);
            this.txtCostingMethod.MaxLength = 15;
            this.txtCostingMethod.Name = "txtCostingMethod";
            this.txtCostingMethod.Size = new System.Drawing.Size(100, 20);
            this.txtCostingMethod.TabIndex = 2;
            //
            //lblCostingMethod
            //
            this.lblCostingMethod.AutoSize = true;
            this.lblCostingMethod.Location = new System.Drawing.Point(14, 142);
            this.lblCostingMethod.Name = "lblCostingMethod";
            this.lblCostingMethod.Size = new System.Drawing.Size(81, 13);
            this.lblCostingMethod.TabIndex = 54;
            this.lblCostingMethod.Text = "Costing Method";
            //
            //cboLabelPrintingOption
            //
            this.cboLabelPrintingOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLabelPrintingOption.DropDownWidth = 130;
            this.cboLabelPrintingOption.FormattingEnabled = true;
            this.cboLabelPrintingOption.Items.AddRange(new object[] {
            "Label Not Required",
            "Label Required Per Batch",
            "Label Required Per Item"});
            this.cboLabelPrintingOption.Location = new System.Drawing.Point(141, 193);
            this.cboLabelPrintingOption.Name = "cboLabelPrintingOption";
            this.cboLabelPrintingOption.Size = new System.Drawing.Size(100, 21);
            this.cboLabelPrintingOption.Sorted = true;
            this.cboLabelPrintingOption.TabIndex = 4;
            //
            //lblLabelPrintingOption
            //
            this.lblLabelPrintingOption.AutoSize = true;
            this.lblLabelPrintingOption.Location = new System.Drawing.Point(17, 197);
            this.lblLabelPrintingOption.Name = "lblLabelPrintingOption";
            this.lblLabelPrintingOption.Size = new System.Drawing.Size(71, 13);
            this.lblLabelPrintingOption.TabIndex = 53;
            this.lblLabelPrintingOption.Text = "Label Printing";
            //
            //cboTaxRate
            //
            this.cboTaxRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTaxRate.DropDownWidth = 200;
            this.cboTaxRate.FormattingEnabled = true;
            this.cboTaxRate.Location = new System.Drawing.Point(141, 166);
            this.cboTaxRate.Name = "cboTaxRate";
            this.cboTaxRate.Size = new System.Drawing.Size(100, 21);
            this.cboTaxRate.Sorted = true;
            this.cboTaxRate.TabIndex = 3;
            //
            //lblTaxRate
            //
            this.lblTaxRate.AutoSize = true;
            this.lblTaxRate.Location = new System.Drawing.Point(17, 169);
            this.lblTaxRate.Name = "lblTaxRate";
            this.lblTaxRate.Size = new System.Drawing.Size(51, 13);
            this.lblTaxRate.TabIndex = 51;
            this.lblTaxRate.Text = "Tax Rate";
            //
            //txtProductType
            //
            this.txtProductType.Enabled = false;
            this.txtProductType.Location = new System.Drawing.Point(141, 113);
            this.txtProductType.MaxLength = 15;
            this.txtProductType.Name = "txtProductType";
            this.txtProductType.Size = new System.Drawing.Size(100, 20);
            this.txtProductType.TabIndex = 1;
            //
            //cboProductGroup
            //
            this.cboProductGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProductGroup.DropDownWidth = 200;
            this.cboProductGroup.FormattingEnabled = true;
            this.cboProductGroup.Location = new System.Drawing.Point(141, 85);
            this.cboProductGroup.Name = "cboProductGroup";
            this.cboProductGroup.Size = new System.Drawing.Size(100, 21);
            this.cboProductGroup.Sorted = true;
            this.cboProductGroup.TabIndex = 0;
            //
            //lblProductLine
            //
            this.lblProductLine.AutoSize = true;
            this.lblProductLine.Location = new System.Drawing.Point(14, 88);
            this.lblProductLine.Name = "lblProductLine";
            this.lblProductLine.Size = new System.Drawing.Size(76, 13);
            this.lblProductLine.TabIndex = 12;
            this.lblProductLine.Text = "Product Group";
            //
            //lblProductType
            //
            this.lblProductType.AutoSize = true;
            this.lblProductType.Location = new System.Drawing.Point(14, 115);
            this.lblProductType.Name = "lblProductType";
            this.lblProductType.Size = new System.Drawing.Size(71, 13);
            this.lblProductType.TabIndex = 10;
            this.lblProductType.Text = "Product Type";
            //
            //lbl3_Notes
            //
            this.lbl3_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl3_Notes.Name = "lbl3_Notes";
            this.lbl3_Notes.Size = new System.Drawing.Size(468, 54);
            this.lbl3_Notes.TabIndex = 1;
            this.lbl3_Notes.Text = "Enter details about the product\'s Product Group, Warehouse, Tax Rate and Printing" +
    " requirements (where applicable).";
            //
            //lbl3_Title
            //
            this.lbl3_Title.AutoSize = true;
            this.lbl3_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl3_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl3_Title.Name = "lbl3_Title";
            this.lbl3_Title.Size = new System.Drawing.Size(180, 16);
            this.lbl3_Title.TabIndex = 0;
            this.lbl3_Title.Text = "Enter the product details.";
            //
            //pan4_SalesDetails
            //
            this.pan4_SalesDetails.Controls.Add(this.txtUnitOfMeasurePrecision);
            this.pan4_SalesDetails.Controls.Add(this.lblUnitOfMeasurePrecision);
            this.pan4_SalesDetails.Controls.Add(this.cboUnitOfMeasure);
            this.pan4_SalesDetails.Controls.Add(this.lblUnitOfMeasure);
            this.pan4_SalesDetails.Controls.Add(this.Label1);
            this.pan4_SalesDetails.Controls.Add(this.txtListPriceExpiry);
            this.pan4_SalesDetails.Controls.Add(this.lblListPriceExpiry);
            this.pan4_SalesDetails.Controls.Add(this.txtUsualOrderQuantity);
            this.pan4_SalesDetails.Controls.Add(this.lblUsualOrderQuantity);
            this.pan4_SalesDetails.Controls.Add(this.txtLeadTime);
            this.pan4_SalesDetails.Controls.Add(this.cboLeadTimeUnit);
            this.pan4_SalesDetails.Controls.Add(this.txtSupplierStockCode);
            this.pan4_SalesDetails.Controls.Add(this.lblSupplierStockCode);
            this.pan4_SalesDetails.Controls.Add(this.txtListPrice);
            this.pan4_SalesDetails.Controls.Add(this.lblListPrice);
            this.pan4_SalesDetails.Controls.Add(this.chkPreferredSupplier);
            this.pan4_SalesDetails.Controls.Add(this.lblLeadTime);
            this.pan4_SalesDetails.Controls.Add(this.txtMinimumOrderQuantity);
            this.pan4_SalesDetails.Controls.Add(this.lblMinimumOrderQuantity);
            this.pan4_SalesDetails.Controls.Add(this.cboSupplier);
            this.pan4_SalesDetails.Controls.Add(this.lblSupplier);
            this.pan4_SalesDetails.Controls.Add(this.lbl4_Notes);
            this.pan4_SalesDetails.Controls.Add(this.lbl4_Title);
            this.pan4_SalesDetails.Location = new System.Drawing.Point(517, 268);
            this.pan4_SalesDetails.Name = "pan4_SalesDetails";
            this.pan4_SalesDetails.Size = new System.Drawing.Size(474, 241);
            this.pan4_SalesDetails.TabIndex = 39;
            this.pan4_SalesDetails.Visible = false;
            //
            //txtUnitOfMeasurePrecision
            //
            this.txtUnitOfMeasurePrecision.Location = new System.Drawing.Point(141, 217);
            this.txtUnitOfMeasurePrecision.MaxLength = 9;
            this.txtUnitOfMeasurePrecision.Name = "txtUnitOfMeasurePrecision";
            this.txtUnitOfMeasurePrecision.Size = new System.Drawing.Size(100, 20);
            this.txtUnitOfMeasurePrecision.TabIndex = 5;
            this.txtUnitOfMeasurePrecision.Text = "1.000";
            this.txtUnitOfMeasurePrecision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            //lblUnitOfMeasurePrecision
            //
            this.lblUnitOfMeasurePrecision.AutoSize = true;
            this.lblUnitOfMeasurePrecision.Location = new System.Drawing.Point(14, 219);
            this.lblUnitOfMeasurePrecision.Name = "lblUnitOfMeasurePrecision";
            this.lblUnitOfMeasurePrecision.Size = new System.Drawing.Size(130, 13);
            this.lblUnitOfMeasurePrecision.TabIndex = 82;
            this.lblUnitOfMeasurePrecision.Text = "Unit Of Measure Precision";
            //
            //cboUnitOfMeasure
            //
            this.cboUnitOfMeasure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnitOfMeasure.DropDownWidth = 100;
            this.cboUnitOfMeasure.FormattingEnabled = true;
            this.cboUnitOfMeasure.Location = new System.Drawing.Point(141, 190);
            this.cboUnitOfMeasure.Name = "cboUnitOfMeasure";
            this.cboUnitOfMeasure.Size = new System.Drawing.Size(100, 21);
            this.cboUnitOfMeasure.Sorted = true;
            this.cboUnitOfMeasure.TabIndex = 4;
            //
            //lblUnitOfMeasure
            //
            this.lblUnitOfMeasure.AutoSize = true;
            this.lblUnitOfMeasure.Location = new System.Drawing.Point(14, 193);
            this.lblUnitOfMeasure.Name = "lblUnitOfMeasure";
            this.lblUnitOfMeasure.Size = new System.Drawing.Size(84, 13);
            this.lblUnitOfMeasure.TabIndex = 80;
            this.lblUnitOfMeasure.Text = "Unit Of Measure";
            //
            //Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(397, 167);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(41, 13);
            this.Label1.TabIndex = 78;
            this.Label1.Text = "months";
            //
            //txtListPriceExpiry
            //
            this.txtListPriceExpiry.Location = new System.Drawing.Point(348, 164);
            this.txtListPriceExpiry.MaxLength = 9;
            this.txtListPriceExpiry.Name = "txtListPriceExpiry";
            this.txtListPriceExpiry.Size = new System.Drawing.Size(43, 20);
            this.txtListPriceExpiry.TabIndex = 10;
            this.txtListPriceExpiry.Text = "0";
            this.txtListPriceExpiry.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            //lblListPriceExpiry
            //
            this.lblListPriceExpiry.AutoSize = true;
            this.lblListPriceExpiry.Location = new System.Drawing.Point(250, 167);
            this.lblListPriceExpiry.Name = "lblListPriceExpiry";
            this.lblListPriceExpiry.Size = new System.Drawing.Size(81, 13);
            this.lblListPriceExpiry.TabIndex = 77;
            this.lblListPriceExpiry.Text = "List Price Expiry";
            //
            //txtUsualOrderQuantity
            //
            this.txtUsualOrderQuantity.Location = new System.Drawing.Point(141, 138);
            this.txtUsualOrderQuantity.MaxLength = 9;
            this.txtUsualOrderQuantity.Name = "txtUsualOrderQuantity";
            this.txtUsualOrderQuantity.Size = new System.Drawing.Size(100, 20);
            this.txtUsualOrderQuantity.TabIndex = 2;
            this.txtUsualOrderQuantity.Text = "0.000";
            this.txtUsualOrderQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            //lblUsualOrderQuantity
            //
            this.lblUsualOrderQuantity.AutoSize = true;
            this.lblUsualOrderQuantity.Location = new System.Drawing.Point(14, 140);
            this.lblUsualOrderQuantity.Name = "lblUsualOrderQuantity";
            this.lblUsualOrderQuantity.Size = new System.Drawing.Size(105, 13);
            this.lblUsualOrderQuantity.TabIndex = 75;
            this.lblUsualOrderQuantity.Text = "Usual Order Quantity";
            //
            //txtLeadTime
            //
            this.txtLeadTime.Location = new System.Drawing.Point(348, 111);
            this.txtLeadTime.MaxLength = 9;
            this.txtLeadTime.Name = "txtLeadTime";
            this.txtLeadTime.Size = new System.Drawing.Size(43, 20);
            this.txtLeadTime.TabIndex = 7;
            this.txtLeadTime.Text = "0";
            this.txtLeadTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            //cboLeadTimeUnit
            //
            this.cboLeadTimeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLeadTimeUnit.DropDownWidth = 50;
            this.cboLeadTimeUnit.FormattingEnabled = true;
            this.cboLeadTimeUnit.Items.AddRange(new object[] {
            "Days",
            "Months",
            "Weeks",
            "Years"});
            this.cboLeadTimeUnit.Location = new System.Drawing.Point(398, 111);
            this.cboLeadTimeUnit.Name = "cboLeadTimeUnit";
            this.cboLeadTimeUnit.Size = new System.Drawing.Size(50, 21);
            this.cboLeadTimeUnit.Sorted = true;
            this.cboLeadTimeUnit.TabIndex = 8;
            //
            //txtSupplierStockCode
            //
            this.txtSupplierStockCode.Location = new System.Drawing.Point(141, 164);
            this.txtSupplierStockCode.MaxLength = 9;
            this.txtSupplierStockCode.Name = "txtSupplierStockCode";
            this.txtSupplierStockCode.Size = new System.Drawing.Size(100, 20);
            this.txtSupplierStockCode.TabIndex = 3;
            //
            //lblSupplierStockCode
            //
            this.lblSupplierStockCode.AutoSize = true;
            this.lblSupplierStockCode.Location = new System.Drawing.Point(14, 166);
            this.lblSupplierStockCode.Name = "lblSupplierStockCode";
            this.lblSupplierStockCode.Size = new System.Drawing.Size(104, 13);
            this.lblSupplierStockCode.TabIndex = 71;
            this.lblSupplierStockCode.Text = "Supplier Stock Code";
            //
            //txtListPrice
            //
            this.txtListPrice.Location = new System.Drawing.Point(348, 138);
            this.txtListPrice.MaxLength = 9;
            this.txtListPrice.Name = "txtListPrice";
            this.txtListPrice.Size = new System.Drawing.Size(100, 20);
            this.txtListPrice.TabIndex = 9;
            this.txtListPrice.Text = "0.000";
            this.txtListPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            //lblListPrice
            //
            this.lblListPrice.AutoSize = true;
            this.lblListPrice.Location = new System.Drawing.Point(250, 141);
            this.lblListPrice.Name = "lblListPrice";
            this.lblListPrice.Size = new System.Drawing.Size(50, 13);
            this.lblListPrice.TabIndex = 69;
            this.lblListPrice.Text = "List Price";
            //
            //chkPreferredSupplier
            //
            this.chkPreferredSupplier.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPreferredSupplier.Enabled = false;
            this.chkPreferredSupplier.Location = new System.Drawing.Point(250, 87);
            this.chkPreferredSupplier.Name = "chkPreferredSupplier";
            this.chkPreferredSupplier.Size = new System.Drawing.Size(112, 17);
            this.chkPreferredSupplier.TabIndex = 6;
            this.chkPreferredSupplier.Text = "Preferred Supplier";
            this.chkPreferredSupplier.UseVisualStyleBackColor = true;
            //
            //lblLeadTime
            //
            this.lblLeadTime.AutoSize = true;
            this.lblLeadTime.Location = new System.Drawing.Point(250, 114);
            this.lblLeadTime.Name = "lblLeadTime";
            this.lblLeadTime.Size = new System.Drawing.Size(57, 13);
            this.lblLeadTime.TabIndex = 66;
            this.lblLeadTime.Text = "Lead Time";
            //
            //txtMinimumOrderQuantity
            //
            this.txtMinimumOrderQuantity.Location = new System.Drawing.Point(141, 112);
            this.txtMinimumOrderQuantity.MaxLength = 9;
            this.txtMinimumOrderQuantity.Name = "txtMinimumOrderQuantity";
            this.txtMinimumOrderQuantity.Size = new System.Drawing.Size(100, 20);
            this.txtMinimumOrderQuantity.TabIndex = 1;
            this.txtMinimumOrderQuantity.Text = "0.000";
            this.txtMinimumOrderQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            //lblMinimumOrderQuantity
            //
            this.lblMinimumOrderQuantity.AutoSize = true;
            this.lblMinimumOrderQuantity.Location = new System.Drawing.Point(14, 114);
            this.lblMinimumOrderQuantity.Name = "lblMinimumOrderQuantity";
            this.lblMinimumOrderQuantity.Size = new System.Drawing.Size(119, 13);
            this.lblMinimumOrderQuantity.TabIndex = 64;
            this.lblMinimumOrderQuantity.Text = "Minimum Order Quantity";
            //
            //cboSupplier
            //
            this.cboSupplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSupplier.DropDownWidth = 200;
            this.cboSupplier.FormattingEnabled = true;
            this.cboSupplier.Location = new System.Drawing.Point(141, 85);
            this.cboSupplier.Name = "cboSupplier";
            this.cboSupplier.Size = new System.Drawing.Size(100, 21);
            this.cboSupplier.Sorted = true;
            this.cboSupplier.TabIndex = 0;
            //
            //lblSupplier
            //
            this.lblSupplier.AutoSize = true;
            this.lblSupplier.Location = new System.Drawing.Point(14, 88);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(45, 13);
            this.lblSupplier.TabIndex = 6;
            this.lblSupplier.Text = "Supplier";
            this.tip.SetToolTip(this.lblSupplier, "Primary Vendor selection is not available at this time");
            //
            //lbl4_Notes
            //
            this.lbl4_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl4_Notes.Name = "lbl4_Notes";
            this.lbl4_Notes.Size = new System.Drawing.Size(468, 54);
            this.lbl4_Notes.TabIndex = 1;
            this.lbl4_Notes.Text = "Enter details about the product\'s Supplier and Unit of Measure (where applicable" +
    ").";
            //
            //lbl4_Title
            //
            this.lbl4_Title.AutoSize = true;
            this.lbl4_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl4_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl4_Title.Name = "lbl4_Title";
            this.lbl4_Title.Size = new System.Drawing.Size(180, 16);
            this.lbl4_Title.TabIndex = 0;
            this.lbl4_Title.Text = "Enter the product details.";
            //
            //pan1_Intro
            //
            this.pan1_Intro.Controls.Add(this.btnCreateAll);
            this.pan1_Intro.Controls.Add(this.lbl1_Notes);
            this.pan1_Intro.Controls.Add(this.lbl1_Title);
            this.pan1_Intro.Location = new System.Drawing.Point(10, 80);
            this.pan1_Intro.Name = "pan1_Intro";
            this.pan1_Intro.Size = new System.Drawing.Size(489, 241);
            this.pan1_Intro.TabIndex = 43;
            //
            //btnCreateAll
            //
            this.btnCreateAll.Location = new System.Drawing.Point(393, 208);
            this.btnCreateAll.Name = "btnCreateAll";
            this.btnCreateAll.Size = new System.Drawing.Size(84, 25);
            this.btnCreateAll.TabIndex = 47;
            this.btnCreateAll.Text = "Create &All";
            this.tip.SetToolTip(this.btnCreateAll, "Click here to create all the selected Product/Services on the current active Quo" +
        "teWerks Document in Sage");
            this.btnCreateAll.UseVisualStyleBackColor = true;
            //
            //lbl1_Notes
            //
            this.lbl1_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl1_Notes.Name = "lbl1_Notes";
            this.lbl1_Notes.Size = new System.Drawing.Size(468, 209);
            this.lbl1_Notes.TabIndex = 44;
            this.lbl1_Notes.Text = resources.GetString("lbl1_Notes.Text");
            //
            //lbl1_Title
            //
            this.lbl1_Title.AutoSize = true;
            this.lbl1_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl1_Title.Name = "lbl1_Title";
            this.lbl1_Title.Size = new System.Drawing.Size(346, 16);
            this.lbl1_Title.TabIndex = 43;
            this.lbl1_Title.Text = "Welcome to the TalsaTo Create Product Wizard.";
            //
            //pan5_PurchaseDetails
            //
            this.pan5_PurchaseDetails.Controls.Add(this.lblDespatchNoteComment);
            this.pan5_PurchaseDetails.Controls.Add(this.txtDespatchNoteComment);
            this.pan5_PurchaseDetails.Controls.Add(this.lblPickListComment);
            this.pan5_PurchaseDetails.Controls.Add(this.txtPickListComment);
            this.pan5_PurchaseDetails.Controls.Add(this.txtManufacturerPartNumber);
            this.pan5_PurchaseDetails.Controls.Add(this.lblManufacturerPartNumber);
            this.pan5_PurchaseDetails.Controls.Add(this.txtManufacturer);
            this.pan5_PurchaseDetails.Controls.Add(this.lblManufacturer);
            this.pan5_PurchaseDetails.Controls.Add(this.radBOMPhantomItem);
            this.pan5_PurchaseDetails.Controls.Add(this.rabBOMBuildItem);
            this.pan5_PurchaseDetails.Controls.Add(this.radBOMComponent);
            this.pan5_PurchaseDetails.Controls.Add(this.chkSalesOrders);
            this.pan5_PurchaseDetails.Controls.Add(this.lbl5_Notes);
            this.pan5_PurchaseDetails.Controls.Add(this.lbl5_Title);
            this.pan5_PurchaseDetails.Location = new System.Drawing.Point(25, 368);
            this.pan5_PurchaseDetails.Name = "pan5_PurchaseDetails";
            this.pan5_PurchaseDetails.Size = new System.Drawing.Size(474, 241);
            this.pan5_PurchaseDetails.TabIndex = 0;
            this.pan5_PurchaseDetails.Visible = false;
            //
            //lblDespatchNoteComment
            //
            this.lblDespatchNoteComment.AutoSize = true;
            this.lblDespatchNoteComment.Location = new System.Drawing.Point(14, 192);
            this.lblDespatchNoteComment.Name = "lblDespatchNoteComment";
            this.lblDespatchNoteComment.Size = new System.Drawing.Size(126, 13);
            this.lblDespatchNoteComment.TabIndex = 64;
            this.lblDespatchNoteComment.Text = "Despatch Note Comment";
            //
            //txtDespatchNoteComment
            //
            this.txtDespatchNoteComment.Location = new System.Drawing.Point(141, 189);
            this.txtDespatchNoteComment.MaxLength = 15;
            this.txtDespatchNoteComment.Name = "txtDespatchNoteComment";
            this.txtDespatchNoteComment.Size = new System.Drawing.Size(315, 20);
            this.txtDespatchNoteComment.TabIndex = 63;
            //
            //lblPickListComment
            //
            this.lblPickListComment.AutoSize = true;
            this.lblPickListComment.Location = new System.Drawing.Point(14, 166);
            this.lblPickListComment.Name = "lblPickListComment";
            this.lblPickListComment.Size = new System.Drawing.Size(94, 13);
            this.lblPickListComment.TabIndex = 62;
            this.lblPickListComment.Text = "Pick List Comment";
            //
            //txtPickListComment
            //
            this.txtPickListComment.Location = new System.Drawing.Point(141, 163);
            this.txtPickListComment.MaxLength = 15;
            this.txtPickListComment.Name = "txtPickListComment";
            this.txtPickListComment.Size = new System.Drawing.Size(315, 20);
            this.txtPickListComment.TabIndex = 61;
            //
            //txtManufacturerPartNumber
            //
            this.txtManufacturerPartNumber.Location = new System.Drawing.Point(141, 111);
            this.txtManufacturerPartNumber.MaxLength = 15;
            this.txtManufacturerPartNumber.Name = "txtManufacturerPartNumber";
            this.txtManufacturerPartNumber.Size = new System.Drawing.Size(100, 20);
            this.txtManufacturerPartNumber.TabIndex = 1;
            //
            //lblManufacturerPartNumber
            //
            this.lblManufacturerPartNumber.AutoSize = true;
            this.lblManufacturerPartNumber.Location = new System.Drawing.Point(14, 114);
            this.lblManufacturerPartNumber.Name = "lblManufacturerPartNumber";
            this.lblManufacturerPartNumber.Size = new System.Drawing.Size(112, 13);
            this.lblManufacturerPartNumber.TabIndex = 58;
            this.lblManufacturerPartNumber.Text = "Manufacturer Part No.";
            //
            //txtManufacturer
            //
            this.txtManufacturer.Location = new System.Drawing.Point(141, 85);
            this.txtManufacturer.MaxLength = 15;
            this.txtManufacturer.Name = "txtManufacturer";
            this.txtManufacturer.Size = new System.Drawing.Size(100, 20);
            this.txtManufacturer.TabIndex = 0;
            //
            //lblManufacturer
            //
            this.lblManufacturer.AutoSize = true;
            this.lblManufacturer.Location = new System.Drawing.Point(14, 88);
            this.lblManufacturer.Name = "lblManufacturer";
            this.lblManufacturer.Size = new System.Drawing.Size(70, 13);
            this.lblManufacturer.TabIndex = 56;
            this.lblManufacturer.Text = "Manufacturer";
            //
            //radBOMPhantomItem
            //
            this.radBOMPhantomItem.AutoSize = true;
            this.radBOMPhantomItem.Enabled = false;
            this.radBOMPhantomItem.Location = new System.Drawing.Point(265, 140);
            this.radBOMPhantomItem.Name = "radBOMPhantomItem";
            this.radBOMPhantomItem.Size = new System.Drawing.Size(117, 17);
            this.radBOMPhantomItem.TabIndex = 5;
            this.radBOMPhantomItem.Text = "BOM Phantom Item";
            this.radBOMPhantomItem.UseVisualStyleBackColor = true;
            //
            //rabBOMBuildItem
            //
            this.rabBOMBuildItem.AutoSize = true;
            this.rabBOMBuildItem.Enabled = false;
            this.rabBOMBuildItem.Location = new System.Drawing.Point(265, 112);
            this.rabBOMBuildItem.Name = "rabBOMBuildItem";
            this.rabBOMBuildItem.Size = new System.Drawing.Size(98, 17);
            this.rabBOMBuildItem.TabIndex = 4;
            this.rabBOMBuildItem.Text = "BOM Build Item";
            this.rabBOMBuildItem.UseVisualStyleBackColor = true;
            //
            //radBOMComponent
            //
            this.radBOMComponent.AutoSize = true;
            this.radBOMComponent.Checked = true;
            this.radBOMComponent.Location = new System.Drawing.Point(265, 86);
            this.radBOMComponent.Name = "radBOMComponent";
            this.radBOMComponent.Size = new System.Drawing.Size(106, 17);
            this.radBOMComponent.TabIndex = 3;
            this.radBOMComponent.TabStop = true;
            this.radBOMComponent.Text = "BOM Component";
            this.radBOMComponent.UseVisualStyleBackColor = true;
            //
            //chkSalesOrders
            //
            this.chkSalesOrders.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSalesOrders.Location = new System.Drawing.Point(14, 140);
            this.chkSalesOrders.Name = "chkSalesOrders";
            this.chkSalesOrders.Size = new System.Drawing.Size(142, 17);
            this.chkSalesOrders.TabIndex = 2;
            this.chkSalesOrders.Text = "Allow Sales Orders";
            this.chkSalesOrders.UseVisualStyleBackColor = true;
            //
            //lbl5_Notes
            //
            this.lbl5_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl5_Notes.Name = "lbl5_Notes";
            this.lbl5_Notes.Size = new System.Drawing.Size(468, 54);
            this.lbl5_Notes.TabIndex = 1;
            this.lbl5_Notes.Text = "Enter details about the product\'s Manufacturer and how it should appear on Sage d" +
    "ocuments (where applicable).";
            //
            //lbl5_Title
            //
            this.lbl5_Title.AutoSize = true;
            this.lbl5_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl5_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl5_Title.Name = "lbl5_Title";
            this.lbl5_Title.Size = new System.Drawing.Size(254, 16);
            this.lbl5_Title.TabIndex = 0;
            this.lbl5_Title.Text = "Select the required product options.";
            //
            //pan7_Complete
            //
            this.pan7_Complete.Controls.Add(this.btnCreateAll2);
            this.pan7_Complete.Controls.Add(this.lbl7_Notes);
            this.pan7_Complete.Controls.Add(this.lbl7_Title);
            this.pan7_Complete.Location = new System.Drawing.Point(1027, 300);
            this.pan7_Complete.Name = "pan7_Complete";
            this.pan7_Complete.Size = new System.Drawing.Size(489, 241);
            this.pan7_Complete.TabIndex = 46;
            this.pan7_Complete.Visible = false;
            //
            //btnCreateAll2
            //
            this.btnCreateAll2.Location = new System.Drawing.Point(393, 208);
            this.btnCreateAll2.Name = "btnCreateAll2";
            this.btnCreateAll2.Size = new System.Drawing.Size(84, 25);
            this.btnCreateAll2.TabIndex = 48;
            this.btnCreateAll2.Text = "Create &All";
            this.tip.SetToolTip(this.btnCreateAll2, "Click here to create all the selected Product/Services on the current active Quo" +
        "teWerks Document in Sage");
            this.btnCreateAll2.UseVisualStyleBackColor = true;
            //
            //lbl7_Notes
            //
            this.lbl7_Notes.Location = new System.Drawing.Point(3, 29);
            this.lbl7_Notes.Name = "lbl7_Notes";
            this.lbl7_Notes.Size = new System.Drawing.Size(468, 209);
            this.lbl7_Notes.TabIndex = 44;
            this.lbl7_Notes.Text = resources.GetString("lbl7_Notes.Text");
            //
            //lbl7_Title
            //
            this.lbl7_Title.AutoSize = true;
            this.lbl7_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl7_Title.Location = new System.Drawing.Point(3, 1);
            this.lbl7_Title.Name = "lbl7_Title";
            this.lbl7_Title.Size = new System.Drawing.Size(78, 16);
            this.lbl7_Title.TabIndex = 43;
            this.lbl7_Title.Text = "Complete!";
            //
            //frmProductWizard
            //
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(499, 363);
            this.Controls.Add(this.pan7_Complete);
            this.Controls.Add(this.pan1_Intro);
            this.Controls.Add(this.pan5_PurchaseDetails);
            this.Controls.Add(this.pan3_Details);
            this.Controls.Add(this.pan2_DescAndCode);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.pan4_SalesDetails);
            this.Controls.Add(this.btnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "frmProductWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TalsaTo Create Product Wizard v{0}.{1:0}.{2:0}";
            ((System.ComponentModel.ISupportInitialize)this.picLogo).EndInit();
            this.pan2_DescAndCode.ResumeLayout(false);
            this.pan2_DescAndCode.PerformLayout();
            this.pan3_Details.ResumeLayout(false);
            this.pan3_Details.PerformLayout();
            this.pan4_SalesDetails.ResumeLayout(false);
            this.pan4_SalesDetails.PerformLayout();
            this.pan1_Intro.ResumeLayout(false);
            this.pan1_Intro.PerformLayout();
            this.pan5_PurchaseDetails.ResumeLayout(false);
            this.pan5_PurchaseDetails.PerformLayout();
            this.pan7_Complete.ResumeLayout(false);
            this.pan7_Complete.PerformLayout();
            this.ResumeLayout(false);
        }
        internal virtual Button btnFinish
        {
            get
            {
                return _btnFinish;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnFinish_Click;
                if (_btnFinish != null)
                {
                    _btnFinish.Click -= eventHandler;
                }
                _btnFinish = value;
                if (_btnFinish != null)
                {
                    _btnFinish.Click += eventHandler;
                }
            }
        }
        private Button _btnFinish;
        internal virtual Button btnNext
        {
            get
            {
                return _btnNext;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnNext_Click;
                if (_btnNext != null)
                {
                    _btnNext.Click -= eventHandler;
                }
                _btnNext = value;
                if (_btnNext != null)
                {
                    _btnNext.Click += eventHandler;
                }
            }
        }
        private Button _btnNext;
        internal virtual Button btnBack
        {
            get
            {
                return _btnBack;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnBack_Click;
                if (_btnBack != null)
                {
                    _btnBack.Click -= eventHandler;
                }
                _btnBack = value;
                if (_btnBack != null)
                {
                    _btnBack.Click += eventHandler;
                }
            }
        }
        private Button _btnBack;
        internal virtual Button btnCancel
        {
            get
            {
                return _btnCancel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnCancel_Click;
                if (_btnCancel != null)
                {
                    _btnCancel.Click -= eventHandler;
                }
                _btnCancel = value;
                if (_btnCancel != null)
                {
                    _btnCancel.Click += eventHandler;
                }
            }
        }
        private Button _btnCancel;
        internal virtual PictureBox picLogo
        {
            get
            {
                return _picLogo;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _picLogo = value;
            }
        }
        private PictureBox _picLogo;
        internal virtual Panel pan2_DescAndCode
        {
            get
            {
                return _pan2_DescAndCode;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = pan2_DescAndCode_VisibleChanged;
                if (_pan2_DescAndCode != null)
                {
                    _pan2_DescAndCode.VisibleChanged -= eventHandler;
                }
                _pan2_DescAndCode = value;
                if (_pan2_DescAndCode != null)
                {
                    _pan2_DescAndCode.VisibleChanged += eventHandler;
                }
            }
        }
        private Panel _pan2_DescAndCode;
        internal virtual Panel pan3_Details
        {
            get
            {
                return _pan3_Details;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pan3_Details = value;
            }
        }
        private Panel _pan3_Details;
        internal virtual Label lblProductLine
        {
            get
            {
                return _lblProductLine;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblProductLine = value;
            }
        }
        private Label _lblProductLine;
        internal virtual Label lblProductType
        {
            get
            {
                return _lblProductType;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblProductType = value;
            }
        }
        private Label _lblProductType;
        internal virtual Panel pan4_SalesDetails
        {
            get
            {
                return _pan4_SalesDetails;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pan4_SalesDetails = value;
            }
        }
        private Panel _pan4_SalesDetails;
        internal virtual Label lblSupplier
        {
            get
            {
                return _lblSupplier;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblSupplier = value;
            }
        }
        private Label _lblSupplier;
        internal virtual Label lbl4_Notes
        {
            get
            {
                return _lbl4_Notes;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl4_Notes = value;
            }
        }
        private Label _lbl4_Notes;
        internal virtual Label lbl4_Title
        {
            get
            {
                return _lbl4_Title;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl4_Title = value;
            }
        }
        private Label _lbl4_Title;
        internal virtual Label lbl3_Notes
        {
            get
            {
                return _lbl3_Notes;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl3_Notes = value;
            }
        }
        private Label _lbl3_Notes;
        internal virtual Label lbl3_Title
        {
            get
            {
                return _lbl3_Title;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl3_Title = value;
            }
        }
        private Label _lbl3_Title;
        internal virtual TextBox txtCode
        {
            get
            {
                return _txtCode;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = txtCode_Leave;
                if (_txtCode != null)
                {
                    _txtCode.Leave -= eventHandler;
                }
                _txtCode = value;
                if (_txtCode != null)
                {
                    _txtCode.Leave += eventHandler;
                }
            }
        }
        private TextBox _txtCode;
        internal virtual TextBox txtName
        {
            get
            {
                return _txtName;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtName = value;
            }
        }
        private TextBox _txtName;
        internal virtual Label lblCode
        {
            get
            {
                return _lblCode;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblCode = value;
            }
        }
        private Label _lblCode;
        internal virtual Label lblName
        {
            get
            {
                return _lblName;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblName = value;
            }
        }
        private Label _lblName;
        internal virtual Label lbl2_Notes
        {
            get
            {
                return _lbl2_Notes;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl2_Notes = value;
            }
        }
        private Label _lbl2_Notes;
        internal virtual Label lbl2_Title
        {
            get
            {
                return _lbl2_Title;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl2_Title = value;
            }
        }
        private Label _lbl2_Title;
        internal virtual Panel pan1_Intro
        {
            get
            {
                return _pan1_Intro;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = pan1_Intro_VisibleChanged;
                if (_pan1_Intro != null)
                {
                    _pan1_Intro.VisibleChanged -= eventHandler;
                }
                _pan1_Intro = value;
                if (_pan1_Intro != null)
                {
                    _pan1_Intro.VisibleChanged += eventHandler;
                }
            }
        }
        private Panel _pan1_Intro;
        internal virtual Label lbl1_Notes
        {
            get
            {
                return _lbl1_Notes;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl1_Notes = value;
            }
        }
        private Label _lbl1_Notes;
        internal virtual Label lbl1_Title
        {
            get
            {
                return _lbl1_Title;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl1_Title = value;
            }
        }
        private Label _lbl1_Title;
        internal virtual Panel pan5_PurchaseDetails
        {
            get
            {
                return _pan5_PurchaseDetails;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pan5_PurchaseDetails = value;
            }
        }
        private Panel _pan5_PurchaseDetails;
        internal virtual Label lbl5_Notes
        {
            get
            {
                return _lbl5_Notes;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl5_Notes = value;
            }
        }
        private Label _lbl5_Notes;
        internal virtual Label lbl5_Title
        {
            get
            {
                return _lbl5_Title;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl5_Title = value;
            }
        }
        private Label _lbl5_Title;
        internal virtual Panel pan7_Complete
        {
            get
            {
                return _pan7_Complete;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = pan7_Complete_VisibleChanged;
                if (_pan7_Complete != null)
                {
                    _pan7_Complete.VisibleChanged -= eventHandler;
                }
                _pan7_Complete = value;
                if (_pan7_Complete != null)
                {
                    _pan7_Complete.VisibleChanged += eventHandler;
                }
            }
        }
        private Panel _pan7_Complete;
        internal virtual Label lbl7_Notes
        {
            get
            {
                return _lbl7_Notes;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl7_Notes = value;
            }
        }
        private Label _lbl7_Notes;
        internal virtual Label lbl7_Title
        {
            get
            {
                return _lbl7_Title;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl7_Title = value;
            }
        }
        private Label _lbl7_Title;
        internal virtual ToolTip tip
        {
            get
            {
                return _tip;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tip = value;
            }
        }
        private ToolTip _tip;
        internal virtual Button btnCreateAll
        {
            get
            {
                return _btnCreateAll;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnCreateAll_Click;
                if (_btnCreateAll != null)
                {
                    _btnCreateAll.Click -= eventHandler;
                }
                _btnCreateAll = value;
                if (_btnCreateAll != null)
                {
                    _btnCreateAll.Click += eventHandler;
                }
            }
        }
        private Button _btnCreateAll;
        internal virtual Button btnCreateAll2
        {
            get
            {
                return _btnCreateAll2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnCreateAll_Click;
                if (_btnCreateAll2 != null)
                {
                    _btnCreateAll2.Click -= eventHandler;
                }
                _btnCreateAll2 = value;
                if (_btnCreateAll2 != null)
                {
                    _btnCreateAll2.Click += eventHandler;
                }
            }
        }
        private Button _btnCreateAll2;
        internal virtual ComboBox cboProductGroup
        {
            get
            {
                return _cboProductGroup;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboProductGroup = value;
            }
        }
        private ComboBox _cboProductGroup;
        internal virtual ComboBox cboSupplier
        {
            get
            {
                return _cboSupplier;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = ComboSelectedIndexChanged;
                if (_cboSupplier != null)
                {
                    _cboSupplier.SelectedIndexChanged -= eventHandler;
                }
                _cboSupplier = value;
                if (_cboSupplier != null)
                {
                    _cboSupplier.SelectedIndexChanged += eventHandler;
                }
            }
        }
        private ComboBox _cboSupplier;
        internal virtual CheckBox chkSalesOrders
        {
            get
            {
                return _chkSalesOrders;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkSalesOrders = value;
            }
        }
        private CheckBox _chkSalesOrders;
        internal virtual TextBox txtProductType
        {
            get
            {
                return _txtProductType;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtProductType = value;
            }
        }
        private TextBox _txtProductType;
        internal virtual ComboBox cboTaxRate
        {
            get
            {
                return _cboTaxRate;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboTaxRate = value;
            }
        }
        private ComboBox _cboTaxRate;
        internal virtual Label lblTaxRate
        {
            get
            {
                return _lblTaxRate;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblTaxRate = value;
            }
        }
        private Label _lblTaxRate;
        internal virtual ComboBox cboLabelPrintingOption
        {
            get
            {
                return _cboLabelPrintingOption;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboLabelPrintingOption = value;
            }
        }
        private ComboBox _cboLabelPrintingOption;
        internal virtual Label lblLabelPrintingOption
        {
            get
            {
                return _lblLabelPrintingOption;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLabelPrintingOption = value;
            }
        }
        private Label _lblLabelPrintingOption;
        internal virtual TextBox txtCostingMethod
        {
            get
            {
                return _txtCostingMethod;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtCostingMethod = value;
            }
        }
        private TextBox _txtCostingMethod;
        internal virtual Label lblCostingMethod
        {
            get
            {
                return _lblCostingMethod;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblCostingMethod = value;
            }
        }
        private Label _lblCostingMethod;
        internal virtual TextBox txtDescription
        {
            get
            {
                return _txtDescription;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtDescription = value;
            }
        }
        private TextBox _txtDescription;
        internal virtual Label lblDescription
        {
            get
            {
                return _lblDescription;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblDescription = value;
            }
        }
        private Label _lblDescription;
        internal virtual RadioButton radBOMPhantomItem
        {
            get
            {
                return _radBOMPhantomItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _radBOMPhantomItem = value;
            }
        }
        private RadioButton _radBOMPhantomItem;
        internal virtual RadioButton rabBOMBuildItem
        {
            get
            {
                return _rabBOMBuildItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _rabBOMBuildItem = value;
            }
        }
        private RadioButton _rabBOMBuildItem;
        internal virtual RadioButton radBOMComponent
        {
            get
            {
                return _radBOMComponent;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _radBOMComponent = value;
            }
        }
        private RadioButton _radBOMComponent;
        internal virtual TextBox txtMaximumLevel
        {
            get
            {
                return _txtMaximumLevel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtMaximumLevel = value;
            }
        }
        private TextBox _txtMaximumLevel;
        internal virtual Label lblMaximumLevel
        {
            get
            {
                return _lblMaximumLevel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblMaximumLevel = value;
            }
        }
        private Label _lblMaximumLevel;
        internal virtual TextBox txtMinimumLevel
        {
            get
            {
                return _txtMinimumLevel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtMinimumLevel = value;
            }
        }
        private TextBox _txtMinimumLevel;
        internal virtual Label lblMinimumLevel
        {
            get
            {
                return _lblMinimumLevel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblMinimumLevel = value;
            }
        }
        private Label _lblMinimumLevel;
        internal virtual TextBox txtReOrderLevel
        {
            get
            {
                return _txtReOrderLevel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtReOrderLevel = value;
            }
        }
        private TextBox _txtReOrderLevel;
        internal virtual Label lblReOrderLevel
        {
            get
            {
                return _lblReOrderLevel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblReOrderLevel = value;
            }
        }
        private Label _lblReOrderLevel;
        internal virtual ComboBox cboWarehouse
        {
            get
            {
                return _cboWarehouse;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = ComboSelectedIndexChanged;
                if (_cboWarehouse != null)
                {
                    _cboWarehouse.SelectedIndexChanged -= eventHandler;
                }
                _cboWarehouse = value;
                if (_cboWarehouse != null)
                {
                    _cboWarehouse.SelectedIndexChanged += eventHandler;
                }
            }
        }
        private ComboBox _cboWarehouse;
        internal virtual Label lblWarehouse
        {
            get
            {
                return _lblWarehouse;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblWarehouse = value;
            }
        }
        private Label _lblWarehouse;
        internal virtual TextBox txtMinimumOrderQuantity
        {
            get
            {
                return _txtMinimumOrderQuantity;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtMinimumOrderQuantity = value;
            }
        }
        private TextBox _txtMinimumOrderQuantity;
        internal virtual Label lblMinimumOrderQuantity
        {
            get
            {
                return _lblMinimumOrderQuantity;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblMinimumOrderQuantity = value;
            }
        }
        private Label _lblMinimumOrderQuantity;
        internal virtual Label lblLeadTime
        {
            get
            {
                return _lblLeadTime;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLeadTime = value;
            }
        }
        private Label _lblLeadTime;
        internal virtual TextBox txtSupplierStockCode
        {
            get
            {
                return _txtSupplierStockCode;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtSupplierStockCode = value;
            }
        }
        private TextBox _txtSupplierStockCode;
        internal virtual Label lblSupplierStockCode
        {
            get
            {
                return _lblSupplierStockCode;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblSupplierStockCode = value;
            }
        }
        private Label _lblSupplierStockCode;
        internal virtual TextBox txtListPrice
        {
            get
            {
                return _txtListPrice;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtListPrice = value;
            }
        }
        private TextBox _txtListPrice;
        internal virtual Label lblListPrice
        {
            get
            {
                return _lblListPrice;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblListPrice = value;
            }
        }
        private Label _lblListPrice;
        internal virtual CheckBox chkPreferredSupplier
        {
            get
            {
                return _chkPreferredSupplier;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkPreferredSupplier = value;
            }
        }
        private CheckBox _chkPreferredSupplier;
        internal virtual TextBox txtWarehouseBin
        {
            get
            {
                return _txtWarehouseBin;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtWarehouseBin = value;
            }
        }
        private TextBox _txtWarehouseBin;
        internal virtual Label lblWarehouseBin
        {
            get
            {
                return _lblWarehouseBin;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblWarehouseBin = value;
            }
        }
        private Label _lblWarehouseBin;
        internal virtual ComboBox cboLeadTimeUnit
        {
            get
            {
                return _cboLeadTimeUnit;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboLeadTimeUnit = value;
            }
        }
        private ComboBox _cboLeadTimeUnit;
        internal virtual TextBox txtUsualOrderQuantity
        {
            get
            {
                return _txtUsualOrderQuantity;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtUsualOrderQuantity = value;
            }
        }
        private TextBox _txtUsualOrderQuantity;
        internal virtual Label lblUsualOrderQuantity
        {
            get
            {
                return _lblUsualOrderQuantity;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblUsualOrderQuantity = value;
            }
        }
        private Label _lblUsualOrderQuantity;
        internal virtual TextBox txtLeadTime
        {
            get
            {
                return _txtLeadTime;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtLeadTime = value;
            }
        }
        private TextBox _txtLeadTime;
        internal virtual Label Label1
        {
            get
            {
                return _Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }
        private Label _Label1;
        internal virtual TextBox txtListPriceExpiry
        {
            get
            {
                return _txtListPriceExpiry;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtListPriceExpiry = value;
            }
        }
        private TextBox _txtListPriceExpiry;
        internal virtual Label lblListPriceExpiry
        {
            get
            {
                return _lblListPriceExpiry;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblListPriceExpiry = value;
            }
        }
        private Label _lblListPriceExpiry;
        internal virtual ComboBox cboUnitOfMeasure
        {
            get
            {
                return _cboUnitOfMeasure;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cboUnitOfMeasure = value;
            }
        }
        private ComboBox _cboUnitOfMeasure;
        internal virtual Label lblUnitOfMeasure
        {
            get
            {
                return _lblUnitOfMeasure;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblUnitOfMeasure = value;
            }
        }
        private Label _lblUnitOfMeasure;
        internal virtual TextBox txtUnitOfMeasurePrecision
        {
            get
            {
                return _txtUnitOfMeasurePrecision;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtUnitOfMeasurePrecision = value;
            }
        }
        private TextBox _txtUnitOfMeasurePrecision;
        internal virtual Label lblUnitOfMeasurePrecision
        {
            get
            {
                return _lblUnitOfMeasurePrecision;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblUnitOfMeasurePrecision = value;
            }
        }
        private Label _lblUnitOfMeasurePrecision;
        internal virtual TextBox txtManufacturerPartNumber
        {
            get
            {
                return _txtManufacturerPartNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtManufacturerPartNumber = value;
            }
        }
        private TextBox _txtManufacturerPartNumber;
        internal virtual Label lblManufacturerPartNumber
        {
            get
            {
                return _lblManufacturerPartNumber;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblManufacturerPartNumber = value;
            }
        }
        private Label _lblManufacturerPartNumber;
        internal virtual TextBox txtManufacturer
        {
            get
            {
                return _txtManufacturer;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtManufacturer = value;
            }
        }
        private TextBox _txtManufacturer;
        internal virtual Label lblManufacturer
        {
            get
            {
                return _lblManufacturer;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblManufacturer = value;
            }
        }
        private Label _lblManufacturer;
        internal virtual Label lblDespatchNoteComment
        {
            get
            {
                return _lblDespatchNoteComment;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblDespatchNoteComment = value;
            }
        }
        private Label _lblDespatchNoteComment;
        internal virtual TextBox txtDespatchNoteComment
        {
            get
            {
                return _txtDespatchNoteComment;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtDespatchNoteComment = value;
            }
        }
        private TextBox _txtDespatchNoteComment;
        internal virtual Label lblPickListComment
        {
            get
            {
                return _lblPickListComment;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblPickListComment = value;
            }
        }
        private Label _lblPickListComment;
        internal virtual TextBox txtPickListComment
        {
            get
            {
                return _txtPickListComment;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtPickListComment = value;
            }
        }
        private TextBox _txtPickListComment;
    }
}
