/*
 * Runs a dialog for choosing which features a role is authorised for, showing them either as a
 * checkable tree of feature groups or as a flat, sortable, checkable list. On load it reads the
 * role's existing assignments from the RoleForEdit dataset into two ID lists: featuresChecked, the
 * last saved baseline, and featuresCheckedAfterChange, the pending selection. The tree and list
 * check handlers edit the pending list and the refRoleFeature rows, and mirror each tick into the
 * other view with handlers detached so they do not re-enter. Filter rebuilds whichever view is
 * visible and, when text is entered, prunes it to matching features and their ancestor groups.
 * Saving sends the pending list through SrvcAcc and then copies it into the baseline; this happens
 * on OK, on Apply, or when the user agrees to save before the role combo switches to another role,
 * which reloads everything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.Roles;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.Util;
using CalbeLor.SAA.Client;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Displays the current MMS features that can be added to a role the fields will be populated.
    /// </summary>
    public class ManageFeaturesForRoleForm : SAABaseForm
    {
        #region Private dataset constants

        /// <summary>
        /// Each TreeNode.Tag holds one of these strings, and the handlers compare Tag.ToString()
        /// against them to tell a group node, a feature node of a given source kind, and the single
        /// root node apart.
        /// </summary>
        private const string featureGroupTag = "FGROUP";
        /// <summary>
        /// Tag for standard features; several handlers test against the literal "F" instead of this
        /// constant, and the two are equal.
        /// </summary>
        private const string featureTag = "F";
        private const string featureManualTag = "FM";
        private const string featureAddOnTag = "FADD";
        private const string featureRootTag = "Root";
        private const string featureSystemTag = "FS";//System features are not displayed or counted, except for the system administrator role

        /// <summary>
        /// Id given to the root node, so the root's Name is "0".
        /// </summary>
        private const int RootNodeID = 0;

        /// <summary>
        /// Image slots in the order CreateImageList adds them. NewFeatureNode also uses a feature's
        /// source id directly as its image index and tag selector, so these values double as
        /// feature source ids.
        /// </summary>
        private const int GroupImageIndex = 0;
        private const int FeatureImageIndex = 1;
        private const int featureManualImageIndex = 2;
        private const int featureAddOnImageIndex = 3;
        /// <summary>
        /// CreateImageList adds only four images (slots 0 to 3), so index 4 falls outside the list,
        /// and NewFeatureNode gives system features the standard feature image while still tagging
        /// them "FS".
        /// </summary>
        private const int featureSystemImageIndex = 4;//System features are not displayed or counted, except for the system administrator role

        /// <summary>
        /// Every tree build clears tv.Nodes and adds a single root, so the root is the only
        /// top-level node and sits at index 0.
        /// </summary>
        private const int rootNodeIndex = 0;
        #endregion

        /// <summary>
        /// The dataset is expected to hold the role being edited as its first tblRole row; indexing
        /// an empty table throws.
        /// </summary>
        public RoleForEdit.tblRoleRow Role
        {
            get
            {
                return roles.tblRole[0];
            }
        }

        /// <summary>
        /// Set to true by any check change in either view. Nothing in this form sets it back to
        /// false, so it stays true even after a successful save.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
        }

        private const int treeView = 0;
        private const int listView = 1;

        private const int shiftPressed = 0x0004;
        /// <summary>
        /// Feature IDs assigned to the role as last loaded or saved. IsAuthorisationChanged
        /// compares against this baseline, and UpdateFeaturesForRole rebuilds it after a successful
        /// save.
        /// </summary>
        public List<int> featuresChecked = new List<int>();
        /// <summary>
        /// Pending selection of feature IDs edited by every check handler. This is the list sent to
        /// the server, and the tree and list builders read it to decide which items start checked.
        /// </summary>
        public List<int> featuresCheckedAfterChange = new List<int>();
        /// <summary>
        /// True until LoadTreeView has built the tree once; SwitchView uses it to build the tree
        /// the first time tree mode is shown.
        /// </summary>
        public bool firstShowTree = true;
        /// <summary>
        /// One comparer instance is shared across refills, so the chosen sort column and direction
        /// survive a rebuild of the flat list.
        /// </summary>
        private ListViewColumnSorter lvSorter = new ListViewColumnSorter();

        /// <summary>
        /// Dataset for the role being edited, holding its features, groups and refRoleFeature
        /// links. cmbRoles_SelectedIndexChanged disposes it and replaces it when another role is
        /// loaded.
        /// </summary>
        private RoleForEdit roles;
        /// <summary>
        /// Filled by FillRolesCombo and used later to turn the role name picked in the combo back
        /// into a RoleID.
        /// </summary>
        private RoleList roleList;
        private ICollection<CalbeLor.SAA.Client.Role> adminRoles; //<--Used for caching
        private bool _isDirty;

        #region Designer fields
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// tv and lv are both docked to fill gbFeatures in the same space; SwitchView hides and
        /// disables one of them and brings the other to the front.
        /// </summary>
        private System.Windows.Forms.TreeView tv;
        private System.Windows.Forms.RadioButton rbFlatView;
        private System.Windows.Forms.RadioButton rbTreeView;
        private System.Windows.Forms.ListView lv;
        private System.Windows.Forms.ColumnHeader FeatureName;
        private System.Windows.Forms.ColumnHeader FeatureGroup;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.TextBox txtFeatureName;
        private System.Windows.Forms.Label lblFeatureName;
        private System.Windows.Forms.Panel pnlViewSwitch;
        public System.Windows.Forms.GroupBox gbHeader;
        public System.Windows.Forms.Label lblDesc;
        public System.Windows.Forms.Panel pnlButtons;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.GroupBox gbFeatures;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.ComboBox cmbRoles;
        private System.Windows.Forms.Label lblAuthoriseFor;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Button btnHelp;
        #endregion

        /// <summary>
        /// Receives a role dataset the caller has already loaded. Nothing is read from it until
        /// OnLoad, so the form must not be shown with a dataset whose tblRole is empty.
        /// </summary>
        public ManageFeaturesForRoleForm(RoleForEdit rds, ICollection<CalbeLor.SAA.Client.Role> adminRoles)
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            this.roles = rds;
            this.adminRoles = adminRoles; //<-- Used for caching, if it is ever needed outside the server round trips, just remove it ;)
            // The banner image is loaded from resources by file name through the MiscTools helper.
            this.pictureBox1.Image = MiscTools.ResImg("CyraliaAdminbanner1024x63.gif");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: the designer container is disposed only on an explicit
            // Dispose, never from a finalizer.
            if (disposing)
            {
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer setup. It wires AfterCheck on tv, ColumnClick on lv, both radio buttons to
        /// ViewMode_CheckedChanged, Filter to btnSearch_Click, and Apply and Help.
        /// cmbRoles.SelectedIndexChanged is left out on purpose and is attached in OnLoad. btnOK
        /// carries DialogResult.OK, which closes the form and routes the save through
        /// OnFormClosing. btnApply starts disabled, so nothing counts as changed at first.
        /// </summary>
        private void InitializeComponent()
        {
            this.tv = new System.Windows.Forms.TreeView();
            this.gbFeatures = new System.Windows.Forms.GroupBox();
            this.lv = new System.Windows.Forms.ListView();
            this.FeatureName = new System.Windows.Forms.ColumnHeader();
            this.FeatureGroup = new System.Windows.Forms.ColumnHeader();
            this.pnlViewSwitch = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbTreeView = new System.Windows.Forms.RadioButton();
            this.rbFlatView = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnFilter = new System.Windows.Forms.Button();
            this.lblFeatureName = new System.Windows.Forms.Label();
            this.txtFeatureName = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblAuthoriseFor = new System.Windows.Forms.Label();
            this.cmbRoles = new System.Windows.Forms.ComboBox();
            this.gbHeader = new System.Windows.Forms.GroupBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbFeatures.SuspendLayout();
            this.pnlViewSwitch.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.gbHeader.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tv
            // 
            this.tv.CheckBoxes = true;
            this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv.Location = new System.Drawing.Point(12, 48);
            this.tv.Name = "tv";
            this.tv.Size = new System.Drawing.Size(483, 335);
            this.tv.TabIndex = 9;
            this.tv.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tv_AfterCheck);
            // 
            // gbFeatures
            // 
            this.gbFeatures.Controls.Add(this.lv);
            this.gbFeatures.Controls.Add(this.pnlViewSwitch);
            this.gbFeatures.Controls.Add(this.tv);
            this.gbFeatures.Controls.Add(this.panel3);
            this.gbFeatures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbFeatures.Location = new System.Drawing.Point(12, 63);
            this.gbFeatures.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.gbFeatures.Name = "gbFeatures";
            this.gbFeatures.Padding = new System.Windows.Forms.Padding(12, 0, 12, 12);
            this.gbFeatures.Size = new System.Drawing.Size(507, 395);
            this.gbFeatures.TabIndex = 1;
            this.gbFeatures.TabStop = false;
            // 
            // lv
            // 
            this.lv.CheckBoxes = true;
            this.lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FeatureName,
            this.FeatureGroup});
            this.lv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv.Location = new System.Drawing.Point(12, 83);
            this.lv.Name = "lv";
            this.lv.Size = new System.Drawing.Size(483, 300);
            this.lv.TabIndex = 8;
            this.lv.UseCompatibleStateImageBehavior = false;
            this.lv.View = System.Windows.Forms.View.Details;
            this.lv.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lv_ColumnClick);
            // 
            // FeatureName
            // 
            this.FeatureName.Text = "Feature Name";
            this.FeatureName.Width = 100;
            // 
            // FeatureGroup
            // 
            this.FeatureGroup.Text = "Feature Group";
            this.FeatureGroup.Width = 200;
            // 
            // pnlViewSwitch
            // 
            this.pnlViewSwitch.Controls.Add(this.panel1);
            this.pnlViewSwitch.Controls.Add(this.panel2);
            this.pnlViewSwitch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlViewSwitch.Location = new System.Drawing.Point(12, 48);
            this.pnlViewSwitch.Name = "pnlViewSwitch";
            this.pnlViewSwitch.Size = new System.Drawing.Size(483, 35);
            this.pnlViewSwitch.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.rbTreeView);
            this.panel1.Controls.Add(this.rbFlatView);
            this.panel1.Location = new System.Drawing.Point(300, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(183, 35);
            this.panel1.TabIndex = 6;
            // 
            // rbTreeView
            // 
            this.rbTreeView.AutoSize = true;
            this.rbTreeView.Checked = true;
            this.rbTreeView.Location = new System.Drawing.Point(6, 7);
            this.rbTreeView.Name = "rbTreeView";
            this.rbTreeView.Size = new System.Drawing.Size(73, 17);
            this.rbTreeView.TabIndex = 8;
            this.rbTreeView.TabStop = true;
            this.rbTreeView.Text = "&Tree View";
            this.rbTreeView.UseVisualStyleBackColor = true;
            this.rbTreeView.CheckedChanged += new System.EventHandler(this.ViewMode_CheckedChanged);
            // 
            // rbFlatView
            // 
            this.rbFlatView.AutoSize = true;
            this.rbFlatView.Location = new System.Drawing.Point(88, 8);
            this.rbFlatView.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.rbFlatView.Name = "rbFlatView";
            this.rbFlatView.Size = new System.Drawing.Size(68, 17);
            this.rbFlatView.TabIndex = 7;
            this.rbFlatView.Text = "&Flat View";
            this.rbFlatView.UseVisualStyleBackColor = true;
            this.rbFlatView.CheckedChanged += new System.EventHandler(this.ViewMode_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnFilter);
            this.panel2.Controls.Add(this.lblFeatureName);
            this.panel2.Controls.Add(this.txtFeatureName);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(3);
            this.panel2.Size = new System.Drawing.Size(483, 35);
            this.panel2.TabIndex = 2;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(241, 6);
            this.btnFilter.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(46, 21);
            this.btnFilter.TabIndex = 4;
            this.btnFilter.Text = "Filte&r";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblFeatureName
            // 
            this.lblFeatureName.AutoSize = true;
            this.lblFeatureName.Location = new System.Drawing.Point(7, 6);
            this.lblFeatureName.Name = "lblFeatureName";
            this.lblFeatureName.Size = new System.Drawing.Size(77, 13);
            this.lblFeatureName.TabIndex = 3;
            this.lblFeatureName.Text = "F&eature Name:";
            // 
            // txtFeatureName
            // 
            this.txtFeatureName.Location = new System.Drawing.Point(88, 6);
            this.txtFeatureName.Name = "txtFeatureName";
            this.txtFeatureName.Size = new System.Drawing.Size(147, 20);
            this.txtFeatureName.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.lblAuthoriseFor);
            this.panel3.Controls.Add(this.cmbRoles);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(12, 13);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(483, 35);
            this.panel3.TabIndex = 1;
            // 
            // lblAuthoriseFor
            // 
            this.lblAuthoriseFor.AutoSize = true;
            this.lblAuthoriseFor.Location = new System.Drawing.Point(7, 7);
            this.lblAuthoriseFor.Name = "lblAuthoriseFor";
            this.lblAuthoriseFor.Size = new System.Drawing.Size(72, 13);
            this.lblAuthoriseFor.TabIndex = 1;
            this.lblAuthoriseFor.Text = "&Authorise For:";
            // 
            // cmbRoles
            // 
            this.cmbRoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoles.FormattingEnabled = true;
            this.cmbRoles.Location = new System.Drawing.Point(88, 7);
            this.cmbRoles.Name = "cmbRoles";
            this.cmbRoles.Size = new System.Drawing.Size(199, 21);
            this.cmbRoles.TabIndex = 2;
            // 
            // gbHeader
            // 
            this.gbHeader.Controls.Add(this.lblDesc);
            this.gbHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbHeader.Location = new System.Drawing.Point(12, 63);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new System.Drawing.Size(507, 0);
            this.gbHeader.TabIndex = 4;
            this.gbHeader.TabStop = false;
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(6, 14);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(42, 13);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.Text = "lblDesc";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnApply);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnHelp);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(12, 458);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(507, 36);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(351, 10);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 12;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(189, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(270, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Location = new System.Drawing.Point(432, 10);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 13;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(12, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(507, 60);
            this.panel4.TabIndex = 6;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(507, 60);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ManageFeaturesForRoleForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(531, 506);
            this.Controls.Add(this.gbFeatures);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.gbHeader);
            this.Controls.Add(this.panel4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "ManageFeaturesForRoleForm";
            this.Padding = new System.Windows.Forms.Padding(12, 3, 12, 12);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Authorise Features For Role";
            this.gbFeatures.ResumeLayout(false);
            this.pnlViewSwitch.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        // <summary>
        // called when the form is shown - populate the controls
        // </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Base OnLoad runs first so the base form finishes its own setup before the controls
            // are filled.
            base.OnLoad(e);
            // Must come before any tree build, because NewFeatureNode reads
            // tv.ImageList.Images.Count and would fail on a null image list.
            CreateImageList();
            // Fills both ID lists from the dataset before the views are built, since the builders
            // read featuresCheckedAfterChange to set check boxes.
            GetFeatureData();
            // The combo is filled and given its initial selection while its change handler is
            // still unattached, so the first selection does not trigger a role reload or a save
            // prompt.
            FillRolesCombo();
            // Builds and shows the view picked by the radio buttons (tree by default) through
            // Filter.
            SwitchView();
            // Attached only now, so that only later selections made by the user reload the role.
            this.cmbRoles.SelectedIndexChanged += new System.EventHandler(cmbRoles_SelectedIndexChanged);
            this.lblAuthoriseFor.Focus();//so that the focus doesn't go on buttons (accessibility)

        }

        #region Managing dialog box
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e); // This should be first

            // Closing with any result other than OK discards pending changes without a prompt. On
            // OK the save runs only when Apply is enabled, meaning a change is pending; if the
            // save fails, setting e.Cancel keeps the dialog open.
            if (DialogResult != DialogResult.OK)
                return;

            // don't pop up the confirm save dialog if there was no change
            if (btnApply.Enabled == true)
                e.Cancel = ! OnOK();
        }
        #endregion

        #region Data specific functions
        /// <summary>
        /// Loads every role name from the server into the combo and selects the role being edited.
        /// </summary>
        private void FillRolesCombo()
        {
            roleList = new RoleList();
            // In this code a true return from an SrvcAcc call is treated as failure. On failure
            // the combo stays empty and has no selection.
            if (SrvcAcc.RoleGetList(this, out roleList))
                return;

            // Names are kept unique. If two roles share a name, for example two called "Clerk",
            // the combo shows one entry, and cmbRoles_SelectedIndexChanged resolves it to the
            // first matching row's RoleID.
            foreach (RoleList.tblRoleRow row in roleList.tblRole)
                if (!cmbRoles.Items.Contains(row.RoleName)) // avoid duplicate role names in the combo
                    cmbRoles.Items.Add(row.RoleName);

            // Works as a selection only when the edited role's name is among the items added
            // above.
            cmbRoles.SelectedItem = roles.tblRole[0].RoleName;
        }

        // <summary>
        // Fills the treeview with all features and groups
        // </summary>
        private void GetFeatureData()
        {
            // fill in the states first
            // -- features for role
            RoleForEdit.refRoleFeatureRow[] features;
            // A feature counts as assigned when it has at least one child refRoleFeature row in
            // the dataset.
            foreach (RoleForEdit.tblFeatureRow currFeature in roles.tblFeature)
            {
                features = currFeature.GetrefRoleFeatureRows();
                if (features.Length > 0)
                {
                    // Both adds share the same test on the pending list, so they happen together
                    // and a feature already pending is added to neither list; the role switch
                    // clears both lists before calling this.
                    if (!featuresCheckedAfterChange.Contains(currFeature.FeatureID))
                    {
                        featuresChecked.Add(currFeature.FeatureID);
                    }
                    if (!featuresCheckedAfterChange.Contains(currFeature.FeatureID))
                    {
                        featuresCheckedAfterChange.Add(currFeature.FeatureID);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds a new 32-bit image list each time it is called (on load and on every role
        /// switch), with group, standard, manual and add-on images in slots 0 to 3.
        /// </summary>
        private void CreateImageList()
        {
            ImageList li = new ImageList();
            li.ColorDepth = ColorDepth.Depth32Bit;
            li.Images.Add(txtres.FeaturesGroup_16);
            li.Images.Add(txtres.FeatureNew_16);
            li.Images.Add(txtres.FeatureManual_16);
            li.Images.Add(txtres.AddNew_16);
            this.tv.ImageList = li;
        }

        // <summary>
        // Fills the FlatView (ListView) with all features and groups
        // </summary>
        private void FillFeatureListView()
        {
            // Rebuilds the flat list from every feature in the dataset, ignoring any filter text;
            // Filter prunes it afterwards if needed.
            lv.Items.Clear();
            // Splits the group box width 75/25 between name and group columns. For example, a
            // width of 507 gives 380 and 126 after truncation.
            lv.Columns[0].Width = (int)(gbFeatures.Width * 0.75);
            lv.Columns[1].Width = (int)(gbFeatures.Width * 0.25);
            // The sorter is detached during the fill so items are not re-sorted on each Add. It is
            // reattached and applied once at the end.
            lv.ListViewItemSorter = null;
            // Detached so that setting Checked on the new items does not run lv_ItemChecked, which
            // would touch the tree and the Apply state.
            lv.ItemChecked -= lv_ItemChecked;

            foreach (RoleForEdit.tblFeatureRow row in roles.tblFeature)
            {
                ListViewItem listitem = new ListViewItem();
                listitem.Text = row.FeatureName;
                // The item Name holds the feature ID as text. lv.Items.Find and the tree handlers
                // match on this key, and it equals the Name of that feature's tree nodes.
                listitem.Name = row.FeatureID.ToString();
                if (featuresCheckedAfterChange.Contains(row.FeatureID))
                    listitem.Checked = true;
                lv.Items.Add(listitem);
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();

                // The group column joins all the feature's groups with "; ". A group with a parent
                // is shown as "Parent->Group", for example "Admin->Users; Reports"; only one level
                // of parent is shown.
                RoleForEdit.tblFeatureGroupRow[] groups = row.GetRelatedGroups();
                StringBuilder sb = new StringBuilder();
                foreach (RoleForEdit.tblFeatureGroupRow grow in groups)
                {
                    // The separator is written only once something has been appended, so it never
                    // leads the text.
                    if (sb.ToString() != string.Empty)
                        sb.Append("; ");
                    if (!grow.IsFeatureGroupParentGroupIDNull())
                        sb.Append(roles.tblFeatureGroup.FindByFeatureGroupID(grow.FeatureGroupParentGroupID).FeatureGroupName + "->" + grow.FeatureGroupName);
                    else
                        sb.Append(grow.FeatureGroupName);
                }
                subItem.Text = sb.ToString();
                listitem.SubItems.Add(subItem);
            }
            // The handler and the sorter are restored only after all items exist, so the fill
            // itself fires no check events and causes no repeated sorts.
            lv.ItemChecked += lv_ItemChecked;
            lv.ListViewItemSorter = lvSorter;
            lv.Sort();
        }

        /// <summary>
        /// Builds the full tree under a "Features" root: each group returned by GetRootGroups is
        /// expanded recursively, and features with no group are then hung directly under the root.
        /// </summary>
        private void FillFeatureTreeView()
        {
            tv.Nodes.Clear();
            TreeNode rootNode = NewGroupNode(RootNodeID, "Features", featureRootTag);
            try
            {
                rootNode.NodeFont = new Font("Arial", 8, FontStyle.Underline);//This seems to crash with displays set on 125% font-size(makes the font 1 pixel height?) 
            }
            catch { }
            // Expanding before the node is added only sets its state; it is expanded again at the
            // end, once the tree is filled.
            rootNode.Expand();
            tv.Nodes.Add(rootNode);
            RoleForEdit.tblFeatureGroupRow[] rootFeatureGroupRows = roles.tblFeatureGroup.GetRootGroups();
            foreach (RoleForEdit.tblFeatureGroupRow groupRow in rootFeatureGroupRows)
                AddFeatureGroups(rootNode, groupRow);
            //We can't add them to all group or else they would be leaf nodes, this way they will be top
            tv.AfterCheck -= tv_AfterCheck;
            // A feature belonging to several groups gets one node under each of them (added by
            // AddFeatureGroups), which is why the handlers look up every node with the same Name.
            // A feature with no group gets its single node here.
            foreach (RoleForEdit.tblFeatureRow row in roles.tblFeature)
            {
                RoleForEdit.tblFeatureGroupRow[] relatedGroups = row.GetRelatedGroups(); // So we can see where this fits
                if (relatedGroups.Length == 0)
                {
                    // The feature source id picks both the icon and the Tag string; see
                    // NewFeatureNode.
                    TreeNode featureNode = NewFeatureNode(row.FeatureID, row.FeatureName, row.FeatureFeatureSourceID);
                    tv.Nodes[rootNodeIndex].Nodes.Add(featureNode);
                    // Setting Checked here runs no handler, because AfterCheck was detached just
                    // above.
                    if (featuresCheckedAfterChange.Contains(row.FeatureID))
                        featureNode.Checked = true;
                }
            }
            tv.AfterCheck += tv_AfterCheck;
            // The new root is selected and expanded so the first level of groups is visible.
            tv.SelectedNode = tv.Nodes[rootNodeIndex];
            tv.Nodes[rootNodeIndex].Expand();
        }

        // <summary>
        // Method to Add a Feature Group to the treeview
        // </summary>
        private void AddFeatureGroups(TreeNode node, RoleForEdit.tblFeatureGroupRow row)
        {
            // Adds one group node under the given parent. Child groups are added first, through
            // recursion, and the group's own features after them, giving a depth-first copy of the
            // group hierarchy.
            TreeNode slaveNode = new TreeNode(row.FeatureGroupName.ToString());
            // The node Name holds the group ID. Group and feature IDs therefore share the Name key
            // space and are told apart only by Tag.
            slaveNode.Name = row.FeatureGroupID.ToString();
            slaveNode.Tag = featureGroupTag;
            slaveNode.ImageIndex = GroupImageIndex; //<--Default both to groupImage
            slaveNode.SelectedImageIndex = GroupImageIndex;
            // New group nodes start collapsed; only the root is expanded by the tree builders.
            slaveNode.Collapse();
            // get the child groups for this group
            DataRow[] childGroups = roles.tblFeatureGroup.Select("FeatureGroupParentGroupID = " + row.FeatureGroupID);
            foreach (DataRow childGroupRow in childGroups)
            {
                // Select returns untyped DataRows; each is cast back to the typed group row before
                // recursing. The filter string is built from the numeric ID, for example
                // "FeatureGroupParentGroupID = 7".
                RoleForEdit.tblFeatureGroupRow childGroup = (RoleForEdit.tblFeatureGroupRow)childGroupRow;
                AddFeatureGroups(slaveNode, childGroup);
            }

            // get the features for this group
            node.Nodes.Add(slaveNode);
            // Each detach in this class is matched by a reattach, so the handler stays subscribed
            // once. The recursive calls above have already reattached theirs before this point.
            tv.AfterCheck -= tv_AfterCheck;
            // The same feature row can be related to several groups, so it may be added as a node
            // more than once across the tree.
            RoleForEdit.tblFeatureRow[] features = row.GetRelatedFeatures();
            foreach (RoleForEdit.tblFeatureRow feature in features)
            {
                TreeNode featureNode = NewFeatureNode(feature.FeatureID, feature.FeatureName, feature.FeatureFeatureSourceID);
                slaveNode.Nodes.Add(featureNode);
                if (featuresCheckedAfterChange.Contains(feature.FeatureID))
                    featureNode.Checked = true;
            }
            tv.AfterCheck += tv_AfterCheck;
        }

        /// <summary>
        /// Shows either the tree or the flat list according to the radio buttons. In both cases it
        /// ends with Filter, which rebuilds the visible view and applies the filter text; the flat
        /// list is filled only through Filter.
        /// </summary>
        private void SwitchView()
        {
            if (rbTreeView.Checked)
            {
                lv.Visible = false;
                lv.Enabled = false;
                tv.Visible = true;
                tv.Enabled = true;
                tv.BringToFront();
                tv.Dock = DockStyle.Fill;
                // Builds the tree on its first showing. Filter below calls LoadTreeView again in
                // tree mode, so the tree is rebuilt in either case.
                if (firstShowTree)
                    LoadTreeView();
                tv.Show();
            }
            else
                if (rbFlatView.Checked)
            {
                tv.Visible = false;
                tv.Enabled = false;
                lv.Visible = true;
                lv.Enabled = true;
                lv.BringToFront();
                lv.Dock = DockStyle.Fill;
                lv.Show();
            }
            // Reapplies the current filter text to the newly visible view, so switching views
            // keeps the filter.
            Filter();

        }
        /// <summary>
        /// Rebuilds the tree from the dataset and the pending list, with a placeholder root shown
        /// while the work runs.
        /// </summary>
        private void LoadTreeView()
        {
            tv.Nodes.Clear();
            TreeNode rootNode = NewGroupNode(RootNodeID, "LOADING...", featureRootTag);
            try
            {
                rootNode.NodeFont = new Font("Arial", 8, FontStyle.Underline);//This seems to crash with displays set on 125% font-size(makes the font 1 pixel height?) 
            }
            catch { }
            tv.Nodes.Add(rootNode);
            // A fresh NodeComparer becomes the tree's sorter before the nodes are added.
            tv.TreeViewNodeSorter = new NodeComparer();
            // Lets the form repaint so the "LOADING..." placeholder appears before the rebuild
            // blocks the UI thread.
            Application.DoEvents();
            // RefreshTree clears the placeholder and builds the real tree, whose root ends up at
            // index 0.
            RefreshTree();
            tv.AfterCheck -= tv_AfterCheck;
            // After the rebuild, a group is shown checked only when all its leaf descendants are
            // checked. AfterCheck is detached so these programmatic changes do not edit the
            // pending list.
            CheckGroupNodes(tv.Nodes[rootNodeIndex]);
            tv.AfterCheck += tv_AfterCheck;
            rootNode.Expand();
            firstShowTree = false;
        }
        /// <summary>
        /// Clears the tree and builds it again through FillFeatureTreeView.
        /// </summary>
        private void RefreshTree()
        {
            tv.Nodes.Clear();
            FillFeatureTreeView();
        }

        #region Event Handlers
        /// <summary>
        /// Returns true only when the server accepted the pending list. OnFormClosing,
        /// btnApply_Click and the role switch prompt rely on this result.
        /// </summary>
        public bool OnOK()
        {
            return UpdateFeaturesForRole();
        }

        /// <summary>
        /// Performs the same save as OnOK but discards the success flag.
        /// </summary>
        public void OnApply()
        {
            UpdateFeaturesForRole();
        }

        /// <summary>
        /// Scans this.roles.tblFeature for a feature whose GUID matches case-insensitively and
        /// returns its FeatureID. It returns -1 when none matches; the first match wins.
        /// </summary>
        private int FindFeatureDbKey(RoleForEdit role, string featureGuid)
        {
            int result = -1;
            foreach (RoleForEdit.tblFeatureRow feature in this.roles.tblFeature)
            {
                if (String.Compare(feature.FeatureGUID, featureGuid, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    result = feature.FeatureID;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Tells whether the feature was assigned in the saved baseline; a linear search.
        /// </summary>
        private bool FeatureWasEnabled(int dbKey)
        {
            return this.featuresChecked.Contains(dbKey);
        }

        /// <summary>
        /// Tells whether the feature is in the pending selection; a linear search.
        /// </summary>
        private bool FeatureWillBeEnabled(int dbKey)
        {
            return this.featuresCheckedAfterChange.Contains(dbKey);
        }

        /// <summary>
        /// Sends the whole pending list for the current RoleID to the server. On failure it returns
        /// false and leaves both lists untouched, so the user can retry.
        /// </summary>
        private bool UpdateFeaturesForRole()
        {
            //Load the new Assignments for this role
            if (SrvcAcc.FeatureUpdateFeaturesAssignmentForRole(this, this.Role.RoleID, featuresCheckedAfterChange))
                return false;
            // This removes the value 0 from the list, not the item at index 0, and only its first
            // occurrence. The list sent above still held it.
            featuresCheckedAfterChange.Remove(0);

            //If the update was successful, update the "featuresChecked"
            featuresChecked.Clear();
            // Copies the saved selection into the baseline without duplicates, so
            // IsAuthorisationChanged reports no change until the next edit.
            foreach (int featureID in featuresCheckedAfterChange)
            {
                if (!featuresChecked.Contains(featureID))
                    featuresChecked.Add(featureID);
            }

            return true;
        }
        #endregion

        #region TreeView event handlers
        /// <summary>
        /// Single handler for every tree check change. Feature nodes update the pending list, the
        /// refRoleFeature rows and the flat list; group nodes cascade to their descendants; the
        /// root node selects or clears everything. Group checks are then recomputed from the
        /// leaves.
        /// </summary>
        private void tv_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // The non-short-circuit | evaluates all four comparisons but gives the same result as
            // ||; together they match any of the four feature tags.
            if (e.Node.Tag.ToString() == "F" | e.Node.Tag.ToString() == featureManualTag | e.Node.Tag.ToString() == featureAddOnTag | e.Node.Tag.ToString() == featureSystemTag)
            {
                if (e.Node.Checked == true)
                {
                    // A feature node's Name is its FeatureID as text.
                    int featureID = Convert.ToInt32(e.Node.Name.ToString());
                    // add the feature to the role_feature ds
                    if (!featuresCheckedAfterChange.Contains(featureID))
                    {
                        featuresCheckedAfterChange.Add(featureID);
                        // A link row is created only when none exists for this role and feature,
                        // which avoids adding a duplicate key to refRoleFeature.
                        RoleForEdit.refRoleFeatureRow roleFeatr = roles.refRoleFeature.FindByRoleIDFeatureID(roles.tblRole[0].RoleID, featureID);
                        if (roleFeatr == null)
                        {
                            roleFeatr = roles.refRoleFeature.NewrefRoleFeatureRow();
                            roleFeatr.FeatureID = featureID;
                            roleFeatr.RoleID = roles.tblRole[0].RoleID;
                            roles.refRoleFeature.AddrefRoleFeatureRow(roleFeatr);
                        }
                    }
                    lv.ItemChecked -= lv_ItemChecked;
                    // Finds the flat list item or items keyed by this feature ID and ticks them
                    // with lv_ItemChecked detached, so the tick does not bounce back into the
                    // tree.
                    ListViewItem[] list = lv.Items.Find(featureID.ToString(), true);
                    foreach (ListViewItem item in list)
                    {
                        item.Checked = true;
                    }
                    lv.ItemChecked += lv_ItemChecked;
                    tv.AfterCheck -= tv_AfterCheck;
                    // if all features are assigned to the group then set group checked as well
                    bool groupChecked = true;
                    // Feature nodes are never top-level, so Parent is either a group or the root.
                    // The parent is checked only if all its children, subgroups included, are
                    // checked; the loop stops at the first unchecked child.
                    foreach (TreeNode siblingNode in e.Node.Parent.Nodes)
                    {
                        if (!siblingNode.Checked)
                        {
                            groupChecked = false;
                            break;
                        }
                    }
                    e.Node.Parent.Checked = groupChecked;
                    // check all identical features
                    List<TreeNode> gtn = GetFeatureNodes(tv.Nodes);
                    foreach (TreeNode tmpNode in gtn)
                    {
                        if (tmpNode.Name == e.Node.Name)
                        {
                            tmpNode.Checked = true;
                            groupChecked = true;
                            foreach (TreeNode siblingNode in tmpNode.Parent.Nodes)
                            {
                                if (!siblingNode.Checked)
                                {
                                    groupChecked = false;
                                }
                            }
                            tmpNode.Parent.Checked = groupChecked;
                        }
                    }
                    // Recomputes every group from the root down. This overrides the per-parent
                    // results above, so a group deep in the hierarchy also reflects its nested
                    // subgroups.
                    CheckGroupNodes(tv.Nodes[rootNodeIndex]);
                    tv.AfterCheck += tv_AfterCheck;
                }

            }
            // A checked feature passes this test too, but its inner block does nothing. The else
            // chain below runs only for group and root nodes.
            if (e.Node.Tag.ToString() == "F" | e.Node.Tag.ToString() == featureManualTag | e.Node.Tag.ToString() == featureAddOnTag | e.Node.Tag.ToString() == featureSystemTag)
            {
                if (e.Node.Checked == false)
                {
                    int featureID = Convert.ToInt32(e.Node.Name.ToString());
                    // remove the feature from the role_feature ds
                    if (featuresCheckedAfterChange.Contains(featureID))
                    {
                        // Drops the feature from the pending list and deletes its link row, if one
                        // exists, for this role.
                        featuresCheckedAfterChange.Remove(featureID);
                        RoleForEdit.refRoleFeatureRow roleFeatr = roles.refRoleFeature.FindByRoleIDFeatureID(roles.tblRole[0].RoleID, featureID);
                        if (roleFeatr != null)
                        {
                            roles.refRoleFeature.RemoverefRoleFeatureRow(roleFeatr);
                        }
                    }
                    lv.ItemChecked -= lv_ItemChecked;
                    ListViewItem[] list = lv.Items.Find(featureID.ToString(), true);
                    foreach (ListViewItem item in list)
                    {
                        item.Checked = false;
                    }
                    lv.ItemChecked += lv_ItemChecked;
                    tv.AfterCheck -= tv_AfterCheck;
                    // Unchecking one leaf can clear every ancestor group, so all group states are
                    // recomputed from the root.
                    CheckGroupNodes(tv.Nodes[rootNodeIndex]);
                    tv.AfterCheck += tv_AfterCheck;
                }
            }
            else // its a group node
                if ((e.Node.Tag.ToString() == featureGroupTag) && (e.Node.Checked == true))
                {
                    tv.AfterCheck -= tv_AfterCheck;
                    int featureGroupID = Convert.ToInt32(e.Node.Name);
                    CheckFeaturesAssignedToGroup(featureGroupID, e.Node);
                    CheckGroupNodes(tv.Nodes[rootNodeIndex]);
                    tv.AfterCheck += tv_AfterCheck;
                }
                else
                    if ((e.Node.Tag.ToString() == featureGroupTag) && (e.Node.Checked == false))
                    {
                        tv.AfterCheck -= tv_AfterCheck;
                        int featureGroupID = Convert.ToInt32(e.Node.Name);
                        UncheckFeaturesAssignedToGroup(featureGroupID, e.Node);
                        CheckGroupNodes(tv.Nodes[rootNodeIndex]);
                        tv.AfterCheck += tv_AfterCheck;
                    }
                else if (e.Node.Tag.ToString() == featureRootTag && e.Node.Checked == true)
                {
                    tv.AfterCheck -= tv_AfterCheck;
                    // all features should be checked
                    // add them to the ds
                    List<TreeNode> tn = GetAllNodes(tv.Nodes);
                    foreach (TreeNode childNode in tn)
                    {
                        // GetAllNodes includes the root itself, so the root is set too; AfterCheck
                        // is detached, so this does not recurse.
                        childNode.Checked = true;

                        // the root node doesn't have a name, so don't process
                        if (childNode.Tag.ToString() == "F" || childNode.Tag.ToString() == featureAddOnTag || childNode.Tag.ToString() == featureManualTag || childNode.Tag.ToString() == featureSystemTag)
                        {
                            int featureKey = Convert.ToInt32(childNode.Name);
                            if (!featuresCheckedAfterChange.Contains(featureKey))
                                featuresCheckedAfterChange.Add(featureKey);
                        }
                    }
                    roles.refRoleFeature.Clear();
                    foreach (RoleForEdit.tblFeatureRow feature in roles.tblFeature) // Add all the permissions to the role
                    {
                        RoleForEdit.refRoleFeatureRow refRoleFeat = roles.refRoleFeature.NewrefRoleFeatureRow();
                        refRoleFeat.FeatureID = feature.FeatureID;
                        refRoleFeat.RoleID = roles.tblRole[0].RoleID;
                        roles.refRoleFeature.AddrefRoleFeatureRow(refRoleFeat);
                    }
                    lv.ItemChecked -= lv_ItemChecked;
                    foreach (ListViewItem item in lv.Items)
                    {
                        item.Checked = true;
                    }
                    lv.ItemChecked += lv_ItemChecked;
                    tv.AfterCheck += tv_AfterCheck;
                }
                else
                    if ((e.Node.Tag.ToString() == featureRootTag) && (e.Node.Checked == false))
                    {
                        tv.AfterCheck -= tv_AfterCheck;
                        List<TreeNode> tn = GetAllNodes(tv.Nodes);
                        foreach (TreeNode childNode in tn)
                        {
                            childNode.Checked = false;
                        }
                        featuresCheckedAfterChange.Clear();
                        tv.AfterCheck += tv_AfterCheck;
                        lv.ItemChecked -= lv_ItemChecked;
                        foreach (ListViewItem item in lv.Items)
                        {
                            item.Checked = false;
                        }
                        lv.ItemChecked += lv_ItemChecked;
                        roles.refRoleFeature.Clear();

                    }
            // Any tree check enables Apply and marks the form dirty, even when the result matches
            // the saved baseline; the flat list handler compares against the baseline instead.
            try
            {
                btnApply.Enabled = true;
                _isDirty = true;
            }
            catch { }

        }
        #endregion

        /// <summary>
        /// Mirrors a flat list tick onto every tree node whose Name equals the item's feature ID,
        /// found at any depth, and updates the pending list. Group check states in the tree are not
        /// recomputed here.
        /// </summary>
        private void lv_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            tv.AfterCheck -= tv_AfterCheck;
            // The item Name is the feature ID text set when the list was filled.
            int featureID = Convert.ToInt32(e.Item.Name);
            TreeNode[] nodes = tv.Nodes.Find(e.Item.Name.ToString(), true);
            if (!e.Item.Checked)
            {
                foreach (TreeNode node in nodes)
                {
                    node.Checked = false;
                }
                if (featuresCheckedAfterChange.Contains(featureID))
                    featuresCheckedAfterChange.Remove(featureID);
            }
            else
            {
                foreach (TreeNode node in nodes)
                {
                    node.Checked = true;
                }
                if (!featuresCheckedAfterChange.Contains(featureID))
                    featuresCheckedAfterChange.Add(featureID);
            }
            // Apply is enabled only when the pending list differs from the saved baseline. For
            // example, ticking and then unticking the same feature disables it again.
            this.btnApply.Enabled = IsAuthorisationChanged();
            this._isDirty = true;
            tv.AfterCheck += tv_AfterCheck;

        }

        #region Listview Event Handlers
        /// <summary>
        /// Clicking the column already sorted toggles between ascending and descending; clicking
        /// another column makes it the sort column in ascending order. For example, two clicks on
        /// Feature Group give ascending, then descending.
        /// </summary>
        private void lv_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Set the ListViewItemSorter property to a new ListViewItemComparer object. 
            this.lv.ListViewItemSorter = this.lvSorter;

            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == this.lvSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (this.lvSorter.Order == SortOrder.Ascending)
                {
                    this.lvSorter.Order = SortOrder.Descending;
                }
                else
                {
                    this.lvSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                this.lvSorter.SortColumn = e.Column;
                this.lvSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.lv.Sort();
            // Repaints the list so the new order shows at once.
            lv.Refresh();
        }
        #endregion

        #region Button Event Handlers
        /// <summary>
        /// Both radio buttons share this handler. A switch fires CheckedChanged on both, but only
        /// the newly checked one passes the test, so SwitchView runs once per switch.
        /// </summary>
        private void ViewMode_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton)sender).Checked)
                SwitchView();
        }

        /// <summary>
        /// The Filter button reapplies the current text to the visible view.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            Filter();
        }

        /// <summary>
        /// First rebuilds the visible view from the full dataset, which drops any earlier filter.
        /// Empty text stops there. Otherwise it collects the IDs of features whose names contain
        /// the text, ignoring case, plus the IDs of their groups and of every ancestor group, and
        /// rebuilds the view from those IDs.
        /// </summary>
        private void Filter()
        {
            string filterName = this.txtFeatureName.Text.ToString();
            //Refresh the treeview's and listview's content so it doesn't contain the wrongly "filtered" ones.
            if (rbTreeView.Checked)
            {
                // The tree must be fully built first, because the tree branch below collects its
                // group nodes from it.
                LoadTreeView();
            }
            else if (rbFlatView.Checked)
            {
                FillFeatureListView();
            }
            //If no filter was specified, leave at that
            if (filterName.Length == 0)
                return;
            //This is a really stupid solution, but take a deep breath, filter everything and take the filtered items.
            List<int> filteredGroups = new List<int>();
            // For example, text "rep" matches "Reports". If that feature sits in group 7 whose
            // parent is group 3, filteredFeatures gains its ID and filteredGroups gains 7 and 3.
            List<int> filteredFeatures = new List<int>();
            foreach (RoleForEdit.tblFeatureRow feature in roles.tblFeature)
            {
                if (feature.FeatureName.ToUpper().Contains(filterName.ToUpper()))
                {
                    filteredFeatures.Add(feature.FeatureID);
                    RoleForEdit.tblFeatureGroupRow[] filteredFeatureGroups = feature.GetRelatedGroups();
                    foreach (RoleForEdit.tblFeatureGroupRow filteredFeatureGroup in filteredFeatureGroups)
                    {
                        if (!filteredGroups.Contains(filteredFeatureGroup.FeatureGroupID))//Only if there was no similar group already there
                            filteredGroups.Add(filteredFeatureGroup.FeatureGroupID);
                        RoleForEdit.tblFeatureGroupRow parent = filteredFeatureGroup;
                        // Walks up the parent chain until it reaches a group with no parent,
                        // adding each ancestor ID once.
                        while (!parent.IsFeatureGroupParentGroupIDNull())
                        {
                            if (!filteredGroups.Contains(parent.FeatureGroupParentGroupID))//Only if there was no similar group already there
                                filteredGroups.Add(parent.FeatureGroupParentGroupID);
                            parent = parent.GetParentGroup();
                        }
                    }
                }
            }
            // In flat mode the list is refilled with matching features only. The group column here
            // shows plain group names without the "Parent->" prefix used by FillFeatureListView.
            if (rbFlatView.Checked)
            {
                lv.Items.Clear();
                lv.ItemChecked -= lv_ItemChecked;
                foreach (RoleForEdit.tblFeatureRow row in roles.tblFeature)
                {
                    // Rows are added in dataset order; the sorter attached by the earlier fill
                    // keeps the list sorted.
                    if (filteredFeatures.Contains(row.FeatureID))
                    {
                        ListViewItem listitem = new ListViewItem();
                        listitem.Text = row.FeatureName;
                        listitem.Name = row.FeatureID.ToString();
                        if (featuresCheckedAfterChange.Contains(row.FeatureID))
                            listitem.Checked = true;
                        lv.Items.Add(listitem);
                        ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();

                        RoleForEdit.tblFeatureGroupRow[] groups = row.GetRelatedGroups();
                        StringBuilder sb = new StringBuilder();
                        foreach (RoleForEdit.tblFeatureGroupRow grow in groups)
                        {
                            if (sb.Length > 0)
                                sb.Append("; ");
                            sb.Append(grow.FeatureGroupName);
                        }
                        subItem.Text = sb.ToString();
                        listitem.SubItems.Add(subItem);
                    }
                }
                lv.ItemChecked += lv_ItemChecked;
            }
            //If treeview
            else if (rbTreeView.Checked)
            {
                #region Filtered Logic
                /* Vars
             * filtered_groups
             * filtered_features
             * */
                List<TreeNode> filteredTreeview = GetFilteredFeatureGroupNodes(tv.Nodes[rootNodeIndex].Nodes, filteredGroups);
                /*Check for filtered feature-  create a new tree here based on the old*/
                tv.Nodes.Clear();
                // Replaces the tree with a new "Features" root and copies into it only the
                // matching groups and features.
                TreeNode rootNode = NewGroupNode(RootNodeID, "Features", featureRootTag);
                try
                {
                    rootNode.NodeFont = new Font("Arial", 8, FontStyle.Underline);//This seems to crash with displays set on 125% font-size(makes the font 1 pixel height?) 
                }
                catch { }
                tv.Nodes.Add(rootNode);
                tv.AfterCheck -= tv_AfterCheck;
                //Get all the root nodes from the filtered treeview, recursively retarded but works :)
                foreach (TreeNode node in filteredTreeview)
                {
                    // Picks the matching groups that were direct children of the old root,
                    // identified by the root's text "Features"; AddFilteredFeatureGroups then
                    // descends from each through filteredGroups.
                    if (node.Parent != null && node.Parent.Text == "Features")
                        AddFilteredFeatureGroups(rootNode, node, filteredFeatures, filteredGroups);
                }
                //We can't add them to all group or else they would be leaf nodes, this way they will be top
                foreach (RoleForEdit.tblFeatureRow row in roles.tblFeature)
                {
                    // Matching features with no group go directly under the new root, as in
                    // FillFeatureTreeView.
                    if (filteredFeatures.Contains(row.FeatureID)) //<-- This way we don't add the leaf nodes again
                    {
                        RoleForEdit.tblFeatureGroupRow[] relatedGroups = row.GetRelatedGroups(); // So we can see where this fits
                        if (relatedGroups.Length == 0)
                        {
                            TreeNode featureNode = NewFeatureNode(row.FeatureID, row.FeatureName, row.FeatureFeatureSourceID);
                            tv.Nodes[rootNodeIndex].Nodes.Add(featureNode);
                            if (featuresCheckedAfterChange.Contains(row.FeatureID))
                                featureNode.Checked = true;
                        }
                    }
                }
                tv.AfterCheck += tv_AfterCheck;
                // Everything is expanded so every match is visible without clicking.
                tv.ExpandAll();
                #endregion
            }
            //After we're done, select the text again for next filtering searches
            txtFeatureName.SelectAll();
            // The text is selected and focused so the next filter can be typed straight over it.
            txtFeatureName.Focus();
        }

        #endregion
        #region Other events
        /// <summary>
        /// Apply saves right away and is disabled only when the save succeeds; on failure it stays
        /// enabled so the user can retry.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (OnOK())
                btnApply.Enabled = false;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Raises the form's HelpRequested event with an empty mouse position.
            OnHelpRequested(new System.Windows.Forms.HelpEventArgs(new Point()));
        }
        #endregion
        // <summary>
        // Changes the roles in the manage features form.
        // </summary>
        private void cmbRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if there are changes left unsaved in the form, prompt the user if he wants to save
            if (btnApply.Enabled == true)
            {
                // Apply being enabled is the sign of unsaved changes. Yes saves and, if the save
                // fails, restores the previous selection and stops; Cancel restores and stops; No
                // drops the changes and continues.
                DialogResult res = MsgBox.YesNoCancel("Do you want to save changes for " + roles.tblRole[0].RoleName + "?");
                if (res == DialogResult.Yes)
                {
                    if (!OnOK())
                    {
                        RestoreRoleSelection();
                        return;
                    }
                    btnApply.Enabled = false;
                }
                else if (res == DialogResult.Cancel)
                {
                    RestoreRoleSelection();
                    return;
                }
                // if the user selected No then we skip the save and move to the next step
                else btnApply.Enabled = false;
            }
            // fill ds with proper data
            int newroleid = 0;
            // Resolves the chosen name to the first role row with that name. If none matches,
            // newroleid stays 0, the current dataset is kept, and the code below rebuilds the
            // views from it.
            foreach (RoleList.tblRoleRow row in roleList.tblRole)
            {
                if (row.RoleName == cmbRoles.SelectedItem.ToString())
                {
                    newroleid = row.RoleID;
                    break;
                }
            }
            if (newroleid != 0)
            {
                // The current dataset is disposed only after the new role has loaded. If loading
                // the new role fails, the method returns before the lists and views are rebuilt.
                RoleForEdit newRoles = new RoleForEdit();
                if (SrvcAcc.RoleGetForEditByID(this, newroleid, out newRoles))
                {
                    RestoreRoleSelection();
                    return;
                }
                roles.Dispose();
                roles = newRoles;
            }
            // Both lists are cleared so GetFeatureData fills the baseline and pending selection
            // from the newly loaded role only.
            featuresChecked.Clear();
            featuresCheckedAfterChange.Clear();
            // A new image list is set before the tree is rebuilt, since NewFeatureNode reads it.
            CreateImageList();
            GetFeatureData();
            tv.Nodes.Clear();
            lv.Items.Clear();
            tv.TreeViewNodeSorter = new NodeComparer();
            // SwitchView rebuilds the visible view through Filter, keeping the current filter
            // text.
            SwitchView();
        }

        /// <summary>
        /// Puts the combo back on the role still being edited, with the handler detached so the
        /// reset does not prompt or reload again.
        /// </summary>
        private void RestoreRoleSelection()
        {
            cmbRoles.SelectedIndexChanged -= cmbRoles_SelectedIndexChanged;
            cmbRoles.SelectedItem = roles.tblRole[0].RoleName;
            cmbRoles.SelectedIndexChanged += cmbRoles_SelectedIndexChanged;
        }
        #region Util methods
        /// <summary>
        /// Adds a copy of a matching group node under the given parent. It recurses only into child
        /// groups whose IDs are in filteredGroups, then adds only the group's features listed in
        /// filteredFeatures, with check state taken from the pending list.
        /// </summary>
        private void AddFilteredFeatureGroups(TreeNode node, TreeNode groupNodeToAdd, List<int> filteredFeatures, List<int> filteredGroups)
        {
            TreeNode slaveNode = new TreeNode();
            slaveNode.Name = groupNodeToAdd.Name;
            slaveNode.Tag = groupNodeToAdd.Tag;
            slaveNode.Text = groupNodeToAdd.Text;
            int groupNodeID = Convert.ToInt32(groupNodeToAdd.Name);
            // The group row is looked up by the numeric ID kept in the node Name, so child groups
            // and features come from the dataset, not from the old tree.
            RoleForEdit.tblFeatureGroupRow groupRow = roles.tblFeatureGroup.FindByFeatureGroupID(groupNodeID);
            RoleForEdit.tblFeatureGroupRow[] childGroups = groupRow.GetChildGroups();
            foreach (RoleForEdit.tblFeatureGroupRow row in childGroups)
            {
                if (filteredGroups.Contains(row.FeatureGroupID))
                {
                    // Child groups are passed in as fresh nodes tagged "FGROUP" and copied again
                    // by the recursive call.
                    TreeNode childNode = NewGroupNode(row.FeatureGroupID, row.FeatureGroupName);
                    AddFilteredFeatureGroups(slaveNode, childNode, filteredFeatures, filteredGroups);
                }
            }
            // get the child groups for this group
            node.Nodes.Add(slaveNode);

            foreach (TreeNode childNode in slaveNode.Nodes)
            {
                if (childNode.Tag.ToString() == "F" || childNode.Tag.ToString() == featureAddOnTag || childNode.Tag.ToString() == featureManualTag || childNode.Tag.ToString() == featureSystemTag)
                {
                    slaveNode.Nodes.Remove(childNode);
                }
            }

            // Only features related to this group that also matched the filter are added; the rest
            // are left out of the filtered tree.
            RoleForEdit.tblFeatureRow[] features = groupRow.GetRelatedFeatures();
            foreach (RoleForEdit.tblFeatureRow feature in features)
            {
                if (filteredFeatures.Contains(feature.FeatureID))
                {
                    //Don't add the non-filtered features
                    TreeNode featureNode = NewFeatureNode(feature.FeatureID, feature.FeatureName, feature.FeatureFeatureSourceID);
                    slaveNode.Nodes.Add(featureNode);
                    if (featuresCheckedAfterChange.Contains(feature.FeatureID))
                        featureNode.Checked = true;
                }
            }

        }

        /// <summary>
        /// Sorts both lists in place, then compares counts and then each element. For example,
        /// [5,3] and [3,5] both sort to [3,5] and count as unchanged. The Contains checks before
        /// each Add keep both lists free of duplicates.
        /// </summary>
        private bool IsAuthorisationChanged()
        {
            featuresChecked.Sort();
            featuresCheckedAfterChange.Sort();
            if (featuresChecked.Count != featuresCheckedAfterChange.Count)
            {
                return true;
            }

            for (int i = 0; i < featuresChecked.Count; i++)
            {
                if (featuresChecked[i] != featuresCheckedAfterChange[i])
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Depth-first, parent-before-child walk that collects every node carrying one of the four
        /// feature tags at any depth under the given collection.
        /// </summary>
        private List<TreeNode> GetFeatureNodes(TreeNodeCollection tnc)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TreeNode node in tnc)
            {
                if (node.Tag.ToString() == "F" | node.Tag.ToString() == featureManualTag | node.Tag.ToString() == featureAddOnTag | node.Tag.ToString() == featureSystemTag)
                {
                    nodes.Add(node);

                }
                if (node.Nodes.Count > 0)
                {
                    nodes.AddRange(GetFeatureNodes(node.Nodes));
                }
            }
            return nodes;
        }

        // <summary>
        // create a list of all feature group treenodes in the tree under the given treenode
        // </summary>
        private List<TreeNode> GetFeatureGroupNodes(TreeNodeCollection tnc)
        {
            // Same walk as GetFeatureNodes but keeps only nodes tagged as groups.
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TreeNode node in tnc)
            {
                if (node.Tag.ToString() == featureGroupTag)
                {
                    nodes.Add(node);

                }
                if (node.Nodes.Count > 0)
                {
                    nodes.AddRange(GetFeatureGroupNodes(node.Nodes));
                }
            }
            return nodes;
        }
        // <summary>
        // create a list of all  treenodes in the tree under the given treenode
        // </summary>
        private List<TreeNode> GetAllNodes(TreeNodeCollection tnc)
        {
            // Includes the nodes of the collection itself, so calling it on tv.Nodes returns the
            // root as well as every descendant.
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TreeNode node in tnc)
            {
                nodes.Add(node);
                if (node.Nodes.Count > 0)
                {
                    nodes.AddRange(GetAllNodes(node.Nodes));
                }
            }
            return nodes;
        }
        // <summary>
        // create a list of  filtered feature treenodes in the tree under the given treenode
        // </summary>
        private List<TreeNode> GetFilteredFeatureNodes(TreeNodeCollection tnc, List<int> filteredFeatures)
        {
            // Collects feature nodes whose ID is in filteredFeatures, at any depth. Every node's
            // Name is parsed as an integer, which works because group and root Names are numeric
            // too.
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TreeNode node in tnc)
            {
                foreach (int featureID in filteredFeatures)
                {
                    if (Convert.ToInt32(node.Name) == featureID)
                    {
                        if (node.Tag.ToString() == "F" || node.Tag.ToString() == featureAddOnTag || node.Tag.ToString() == featureManualTag || node.Tag.ToString() == featureSystemTag)
                        {
                            if (!nodes.Contains(node))
                            {
                                nodes.Add(node);
                                break;
                            }
                        }
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    nodes.AddRange(GetFilteredFeatureNodes(node.Nodes, filteredFeatures));
                }
            }

            return nodes;
        }
        // <summary>
        // create a list of  filtered feature group treenodes in the tree under the given treenode
        // </summary>
        private List<TreeNode> GetFilteredFeatureGroupNodes(TreeNodeCollection tnc, List<int> filteredFeatureGroupsIDs)
        {
            // Collects group nodes at any depth whose ID is in the given list. A match requires
            // the group tag, so a feature that shares a numeric ID with a group is skipped.
            // Parents come before their descendants in the result.
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TreeNode node in tnc)
            {
                foreach (int featGrpID in filteredFeatureGroupsIDs)
                {
                    if ((featGrpID == Convert.ToInt32(node.Name)) && (node.Tag.ToString() == featureGroupTag))
                    {
                        if (!nodes.Contains(node))
                        {
                            nodes.Add(node);
                        }
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    nodes.AddRange(GetFilteredFeatureGroupNodes(node.Nodes, filteredFeatureGroupsIDs));
                }
            }

            return nodes;
        }

        // <summary>
        // check all nodes that are assigned to the group with the passed id; include subordinal groups
        // </summary>
        private void CheckFeaturesAssignedToGroup(int featureGroupID, TreeNode selected)
        {
            // Checks this node and then recurses into every child. Only leaves that are features
            // update the pending list, the link rows and the flat list; an empty group is a leaf
            // and just gets its check box set.
            selected.Checked = true;
            if (selected.Nodes.Count > 0)
            {
                foreach (TreeNode child in selected.Nodes)
                {
                    CheckFeaturesAssignedToGroup(Convert.ToInt32(child.Name), child);
                }
            }
            else if (selected.Tag.ToString() == "F" || selected.Tag.ToString() == featureAddOnTag || selected.Tag.ToString() == featureManualTag || selected.Tag.ToString() == featureSystemTag)
            {
                int featureKey = Convert.ToInt32(selected.Name);
                if (!featuresCheckedAfterChange.Contains(featureKey))
                {
                    featuresCheckedAfterChange.Add(featureKey);
                    RoleForEdit.refRoleFeatureRow roleFeatr = roles.refRoleFeature.FindByRoleIDFeatureID(roles.tblRole[0].RoleID, featureKey);
                    if (roleFeatr == null)
                    {
                        roleFeatr = roles.refRoleFeature.NewrefRoleFeatureRow();
                        roleFeatr.RoleID = roles.tblRole[0].RoleID;
                        roleFeatr.FeatureID = featureKey;
                        roles.refRoleFeature.AddrefRoleFeatureRow(roleFeatr);
                    }
                }
                // Scans every list item and ticks those whose Name equals the feature ID, with
                // lv_ItemChecked detached so no event bounces back into the tree.
                lv.ItemChecked -= lv_ItemChecked;
                foreach (ListViewItem item in lv.Items)
                {
                    if (item.Name == selected.Name)
                        item.Checked = true;
                }
                lv.ItemChecked += lv_ItemChecked;
            }
        }

        // <summary>
        // Uncheck all nodes that are assigned to the group with the passed id; include subordinal groups
        // </summary>
        private void UncheckFeaturesAssignedToGroup(int featureGroupID, TreeNode selectedNode)
        {
            // Mirror of CheckFeaturesAssignedToGroup: clears this node and every descendant,
            // removing each feature leaf from the pending list and its link row, and unticking it
            // in the flat list.
            selectedNode.Checked = false;
            if (selectedNode.Nodes.Count > 0)
            {
                foreach (TreeNode child in selectedNode.Nodes)
                {
                    UncheckFeaturesAssignedToGroup(Convert.ToInt32(child.Name), child);
                }
            }
            else if (selectedNode.Tag.ToString() == "F" || selectedNode.Tag.ToString() == featureAddOnTag || selectedNode.Tag.ToString() == featureManualTag || selectedNode.Tag.ToString() == featureSystemTag)
            {
                int featureKey = Convert.ToInt32(selectedNode.Name);
                if (featuresCheckedAfterChange.Contains(featureKey))
                {
                    featuresCheckedAfterChange.Remove(featureKey);
                    RoleForEdit.refRoleFeatureRow roleFeatr = roles.refRoleFeature.FindByRoleIDFeatureID(roles.tblRole[0].RoleID, featureKey);
                    if (roleFeatr != null)
                    {
                        roles.refRoleFeature.RemoverefRoleFeatureRow(roleFeatr);
                    }
                }
                // Unticks the matching list items without running lv_ItemChecked.
                lv.ItemChecked -= lv_ItemChecked;
                foreach (ListViewItem item in lv.Items)
                {
                    if (item.Name == selectedNode.Name)
                        item.Checked = false;
                }
                lv.ItemChecked += lv_ItemChecked;
            }
        }

        // <summary>
        // checks the checkbox of all nodes that have all child nodes checked
        // </summary>
        private bool CheckGroupNodes(TreeNode node)
        {
            // Post-order pass: a node with children is checked exactly when all of its
            // descendants' leaves are checked, and a leaf reports its own state. Every child is
            // visited even after one returns false, so nested groups are all updated. For example,
            // a group with feature A checked and B unchecked becomes unchecked, and so does the
            // root.
            bool retVal = true;
            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (!CheckGroupNodes(childNode))
                    {
                        retVal = false;
                    }
                }
                node.Checked = retVal;
            }
            else
            {
                retVal = node.Checked;
            }

            return retVal;
        }

        /// <summary>
        /// The feature source id serves as both image index and tag selector. An id at or beyond
        /// the image count falls back to the standard feature image; for example, source 4 gets
        /// image 1 but tag "FS", and source 2 gets image 2 and tag "FM". Sources other than 1 to 4
        /// get no Tag.
        /// </summary>
        private TreeNode NewFeatureNode(int id, string name, int featureSource)
        {
            int imageIndex = featureSource;
            if (featureSource >= tv.ImageList.Images.Count)
                imageIndex = FeatureImageIndex; //<--if it falls outside, default to standard feature
            TreeNode newNode = new TreeNode(name, imageIndex, imageIndex); //<-- Default it both to the imageIndex
            newNode.Name = id.ToString();
            switch (featureSource)
            {
                case FeatureImageIndex: newNode.Tag = featureTag; break;
                case featureManualImageIndex: newNode.Tag = featureManualTag; break;
                case featureAddOnImageIndex: newNode.Tag = featureAddOnTag; break;
                case featureSystemImageIndex: newNode.Tag = featureSystemTag; break;
            }
            return newNode;
        }

        /// <summary>
        /// Builds an ordinary group node tagged "FGROUP".
        /// </summary>
        private TreeNode NewGroupNode(int id, string name)
        {
            return NewGroupNode(id, name, featureGroupTag);
        }
        /// <summary>
        /// The group image is used for both the normal and the selected state, and the Name carries
        /// the ID as text, for example "0" for the root.
        /// </summary>
        private TreeNode NewGroupNode(int id, string name, string tag)
        {
            TreeNode newNode = new TreeNode(name, GroupImageIndex, GroupImageIndex); // <--Default them both to the group index
            newNode.Name = id.ToString();
            newNode.Tag = tag;
            return newNode;
        }

  
        #endregion

    }
}
