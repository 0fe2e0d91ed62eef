/*
 * Provides the shared dialog for assignment pages, where items move between an available list
 * (lvItems, left) and an assigned list (lvAssignedItems, right) using four arrow buttons. The
 * private designer handlers only forward clicks, list double-clicks and primary-role combo changes
 * to protected virtual hooks, which are empty here. Any real moving of items therefore lives in a
 * derived page. Selection changes in either list recompute which buttons are enabled. The bottom
 * panels and the description group box start at zero height, so they take no space unless
 * something resizes or fills them.
 */
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Functionality shared by the pages whose interface is an assignment
    /// dialog like the privileges, alerts.
    /// </summary>
    public class BaseAssignmentForm : SAABaseForm
    {
        #region GUI Stuff
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel pnlButtons;
        protected System.Windows.Forms.Button btnAssignOne;
        protected System.Windows.Forms.GroupBox gbDesc;
        protected System.Windows.Forms.Button btnRemoveOne;
        protected System.Windows.Forms.Button btnRemoveAll;
        protected System.Windows.Forms.Button btnAssignAll;
        protected System.Windows.Forms.Label lblAssignedItemsDesc;
        protected System.Windows.Forms.Label lblItemsDesc;
        protected System.Windows.Forms.ListView lvAssignedItems;
        protected System.Windows.Forms.ListView lvItems;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        protected System.Windows.Forms.ToolTip toolTip1;
        protected Panel pnlAllCompaniesAccess;
        protected Label lblSetRolePriority;
        protected Panel pnlRoleUpDown;
        protected ComboBox cmbPrimaryRole;
        #endregion

        public List<int> assignedItems;
        public Microsoft.ManagementConsole.PropertyPage parentPropertyPage;

        public BaseAssignmentForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Each button click forwards to its virtual hook, so a derived page changes behaviour by
        /// overriding the hook rather than wiring events.
        /// </summary>
        private void btnAssignOne_Click(object sender, System.EventArgs e)
        {
            this.OnBtnAssignOneClick();
        }

        private void btnAssignAll_Click(object sender, System.EventArgs e)
        {
            this.OnBtnAssignAllClick();
        }

        private void btnRemoveOne_Click(object sender, System.EventArgs e)
        {
            this.OnBtnRemoveOneClick();
        }

        private void btnRemoveAll_Click(object sender, System.EventArgs e)
        {
            this.OnBtnRemoveAllClick();
        }

        /// <summary>
        /// Does nothing here, so both the &gt; button and a double-click on lvItems have no effect
        /// unless a derived page overrides it.
        /// </summary>
        protected virtual void OnBtnAssignOneClick()
        {

        }

        protected virtual void OnBtnAssignAllClick()
        {

        }

        protected virtual void OnBtnRemoveOneClick()
        {
        }

        protected virtual void OnBtnRemoveAllClick()
        {
        }

        protected virtual void OnBtnAssignOneMouseHover()
        {
        }

        protected virtual void OnCmbPrimaryRoleSelectedIndexChanged()
        {
        }

        /// <summary>
        /// Raises HelpRequested with a point of (0,0), so help handlers receive no real mouse
        /// position.
        /// </summary>
        protected void OnBtnHelpClick()
        {
            this.OnHelpRequested(new HelpEventArgs(new Point()));
        }

        /// <summary>
        /// A double-click on an available item acts exactly like pressing the assign-one button.
        /// </summary>
        private void lvItems_DoubleClick(object sender, System.EventArgs e)
        {
            OnBtnAssignOneClick();
        }

        /// <summary>
        /// A double-click on an assigned item acts exactly like pressing the remove-one button.
        /// </summary>
        private void lvAssignedItems_DoubleClick(object sender, System.EventArgs e)
        {
            OnBtnRemoveOneClick();
        }

        /// <summary>
        /// The first pair of calls uses the None style, which leaves the widths as they are. The
        /// second pair then sizes column 0 of each list to its widest item text. Both lists must
        /// already have at least one column, or Columns[0] throws.
        /// </summary>
        protected virtual void AutoResizeLVs()
        {
            // Get the column width to adjust to the new text
            lvItems.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.None);
            lvAssignedItems.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.None);
            lvItems.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            lvAssignedItems.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// The tooltip text is read from the resources again on every hover, not set once at
        /// construction.
        /// </summary>
        private void btnAssignOne_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(btnAssignOne, txtres.Page_BaseAssignment_AssignOne);
        }

        private void btnAssignAll_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(btnAssignAll, txtres.Page_BaseAssignment_AssignAll);
        }

        private void btnRemoveAll_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(btnRemoveAll, txtres.Page_BaseAssignment_RemoveAll);
        }

        private void btnRemoveOne_MouseHover(object sender, System.EventArgs e)
        {
            toolTip1.SetToolTip(btnRemoveOne, txtres.Page_BaseAssignment_RemoveOne);
        }

        /// <summary>
        /// For example, if lvItems holds 3 items with none selected, assign-all is enabled and
        /// assign-one is disabled. Only selection changes call this method here, so code that fills
        /// or empties the lists must call it to refresh the buttons.
        /// </summary>
        protected void MakeButtonsContextSensitive()
        {
            btnAssignAll.Enabled = !(lvItems.Items.Count == 0);
            btnAssignOne.Enabled = !(lvItems.SelectedItems.Count == 0);
            btnRemoveAll.Enabled = !(lvAssignedItems.Items.Count == 0);
            btnRemoveOne.Enabled = !(lvAssignedItems.SelectedItems.Count == 0);
        }

        private void lvAssignedItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            MakeButtonsContextSensitive();
        }

        private void lvItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            MakeButtonsContextSensitive();
        }

        private void cmbPrimaryRole_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnCmbPrimaryRoleSelectedIndexChanged();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns toolTip1, so disposing it also releases the tooltip.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblAssignedItemsDesc = new System.Windows.Forms.Label();
            this.lvAssignedItems = new System.Windows.Forms.ListView();
            this.lblItemsDesc = new System.Windows.Forms.Label();
            this.lvItems = new System.Windows.Forms.ListView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnRemoveOne = new System.Windows.Forms.Button();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.btnAssignAll = new System.Windows.Forms.Button();
            this.btnAssignOne = new System.Windows.Forms.Button();
            this.lblSetRolePriority = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.gbDesc = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlAllCompaniesAccess = new System.Windows.Forms.Panel();
            this.pnlRoleUpDown = new System.Windows.Forms.Panel();
            this.cmbPrimaryRole = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pnlRoleUpDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(12, 6, 12, 12);
            this.groupBox1.Size = new System.Drawing.Size(312, 315);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblAssignedItemsDesc, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lvAssignedItems, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblItemsDesc, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lvItems, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(288, 284);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // lblAssignedItemsDesc
            // 
            this.lblAssignedItemsDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAssignedItemsDesc.AutoSize = true;
            this.lblAssignedItemsDesc.Location = new System.Drawing.Point(170, 3);
            this.lblAssignedItemsDesc.Margin = new System.Windows.Forms.Padding(0);
            this.lblAssignedItemsDesc.Name = "lblAssignedItemsDesc";
            this.lblAssignedItemsDesc.Size = new System.Drawing.Size(118, 13);
            this.lblAssignedItemsDesc.TabIndex = 2;
            this.lblAssignedItemsDesc.Text = "label2";
            // 
            // lvAssignedItems
            // 
            this.lvAssignedItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvAssignedItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAssignedItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvAssignedItems.Location = new System.Drawing.Point(170, 20);
            this.lvAssignedItems.Margin = new System.Windows.Forms.Padding(0);
            this.lvAssignedItems.Name = "lvAssignedItems";
            this.lvAssignedItems.Size = new System.Drawing.Size(118, 264);
            this.lvAssignedItems.TabIndex = 3;
            this.lvAssignedItems.UseCompatibleStateImageBehavior = false;
            this.lvAssignedItems.View = System.Windows.Forms.View.Details;
            this.lvAssignedItems.SelectedIndexChanged += new System.EventHandler(this.lvAssignedItems_SelectedIndexChanged);
            this.lvAssignedItems.DoubleClick += new System.EventHandler(this.lvAssignedItems_DoubleClick);
            // 
            // lblItemsDesc
            // 
            this.lblItemsDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblItemsDesc.AutoSize = true;
            this.lblItemsDesc.Location = new System.Drawing.Point(0, 3);
            this.lblItemsDesc.Margin = new System.Windows.Forms.Padding(0);
            this.lblItemsDesc.Name = "lblItemsDesc";
            this.lblItemsDesc.Size = new System.Drawing.Size(117, 13);
            this.lblItemsDesc.TabIndex = 0;
            this.lblItemsDesc.Text = "label1";
            // 
            // lvItems
            // 
            this.lvItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvItems.Location = new System.Drawing.Point(0, 20);
            this.lvItems.Margin = new System.Windows.Forms.Padding(0);
            this.lvItems.Name = "lvItems";
            this.lvItems.Size = new System.Drawing.Size(117, 264);
            this.lvItems.TabIndex = 1;
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = System.Windows.Forms.View.Details;
            this.lvItems.SelectedIndexChanged += new System.EventHandler(this.lvItems_SelectedIndexChanged);
            this.lvItems.DoubleClick += new System.EventHandler(this.lvItems_DoubleClick);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.btnRemoveOne, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.btnRemoveAll, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.btnAssignAll, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnAssignOne, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(120, 23);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(47, 258);
            this.tableLayoutPanel2.TabIndex = 6;
            // 
            // btnRemoveOne
            // 
            this.btnRemoveOne.Location = new System.Drawing.Point(10, 181);
            this.btnRemoveOne.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.btnRemoveOne.Name = "btnRemoveOne";
            this.btnRemoveOne.Size = new System.Drawing.Size(27, 23);
            this.btnRemoveOne.TabIndex = 7;
            this.btnRemoveOne.Text = "&<";
            this.btnRemoveOne.UseVisualStyleBackColor = true;
            this.btnRemoveOne.Click += new System.EventHandler(this.btnRemoveOne_Click);
            this.btnRemoveOne.MouseHover += new System.EventHandler(this.btnRemoveOne_MouseHover);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.ImageKey = "(none)";
            this.btnRemoveAll.Location = new System.Drawing.Point(10, 138);
            this.btnRemoveAll.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(27, 23);
            this.btnRemoveAll.TabIndex = 6;
            this.btnRemoveAll.Text = "<<";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            this.btnRemoveAll.MouseHover += new System.EventHandler(this.btnRemoveAll_MouseHover);
            // 
            // btnAssignAll
            // 
            this.btnAssignAll.Location = new System.Drawing.Point(10, 95);
            this.btnAssignAll.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.btnAssignAll.Name = "btnAssignAll";
            this.btnAssignAll.Size = new System.Drawing.Size(27, 23);
            this.btnAssignAll.TabIndex = 5;
            this.btnAssignAll.Text = ">>";
            this.btnAssignAll.UseVisualStyleBackColor = true;
            this.btnAssignAll.Click += new System.EventHandler(this.btnAssignAll_Click);
            this.btnAssignAll.MouseHover += new System.EventHandler(this.btnAssignAll_MouseHover);
            // 
            // btnAssignOne
            // 
            this.btnAssignOne.Location = new System.Drawing.Point(10, 52);
            this.btnAssignOne.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.btnAssignOne.Name = "btnAssignOne";
            this.btnAssignOne.Size = new System.Drawing.Size(27, 23);
            this.btnAssignOne.TabIndex = 4;
            this.btnAssignOne.Text = "&>";
            this.btnAssignOne.UseVisualStyleBackColor = true;
            this.btnAssignOne.Click += new System.EventHandler(this.btnAssignOne_Click);
            this.btnAssignOne.MouseHover += new System.EventHandler(this.btnAssignOne_MouseHover);
            // 
            // lblSetRolePriority
            // 
            this.lblSetRolePriority.AutoSize = true;
            this.lblSetRolePriority.Location = new System.Drawing.Point(116, 3);
            this.lblSetRolePriority.Name = "lblSetRolePriority";
            this.lblSetRolePriority.Size = new System.Drawing.Size(72, 13);
            this.lblSetRolePriority.TabIndex = 2;
            this.lblSetRolePriority.Text = "Primary Role :";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(12, 327);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(312, 0);
            this.pnlButtons.TabIndex = 10;
            // 
            // gbDesc
            // 
            this.gbDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbDesc.Location = new System.Drawing.Point(12, 12);
            this.gbDesc.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gbDesc.Name = "gbDesc";
            this.gbDesc.Size = new System.Drawing.Size(312, 0);
            this.gbDesc.TabIndex = 11;
            this.gbDesc.TabStop = false;
            // 
            // pnlAllCompaniesAccess
            // 
            this.pnlAllCompaniesAccess.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAllCompaniesAccess.Location = new System.Drawing.Point(12, 327);
            this.pnlAllCompaniesAccess.Name = "pnlAllCompaniesAccess";
            this.pnlAllCompaniesAccess.Size = new System.Drawing.Size(312, 0);
            this.pnlAllCompaniesAccess.TabIndex = 12;
            // 
            // pnlRoleUpDown
            // 
            this.pnlRoleUpDown.Controls.Add(this.cmbPrimaryRole);
            this.pnlRoleUpDown.Controls.Add(this.lblSetRolePriority);
            this.pnlRoleUpDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlRoleUpDown.Location = new System.Drawing.Point(12, 327);
            this.pnlRoleUpDown.Name = "pnlRoleUpDown";
            this.pnlRoleUpDown.Size = new System.Drawing.Size(312, 0);
            this.pnlRoleUpDown.TabIndex = 13;
            // 
            // cmbPrimaryRole
            // 
            this.cmbPrimaryRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrimaryRole.FormattingEnabled = true;
            this.cmbPrimaryRole.Location = new System.Drawing.Point(194, 3);
            this.cmbPrimaryRole.Name = "cmbPrimaryRole";
            this.cmbPrimaryRole.Size = new System.Drawing.Size(118, 21);
            this.cmbPrimaryRole.TabIndex = 3;
            this.cmbPrimaryRole.SelectedIndexChanged += new System.EventHandler(this.cmbPrimaryRole_SelectedIndexChanged);
            // 
            // BaseAssignmentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 339);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnlAllCompaniesAccess);
            this.Controls.Add(this.gbDesc);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlRoleUpDown);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseAssignmentForm";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.Text = "BaseAssignmentForm";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.pnlRoleUpDown.ResumeLayout(false);
            this.pnlRoleUpDown.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
