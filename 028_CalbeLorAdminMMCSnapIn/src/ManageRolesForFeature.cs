using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.ManifestSchema;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Form to manage the roles that are authorised for a feature.
    /// </summary>
    public class ManageRolesForFeature : BaseAssignmentForm, IBaseAssignmentInterface
    {

        // This is the identifier of the feature for which roles are being managed        
        private int _featureID;

        // This is the list of roles originally assigned 
        private List<int> _originallyAssignedRoles;

        #region Public Properties
        /// <summary>
        /// This is the identifier of the feature for which roles are being managed
        /// </summary>
        public int featureID
        {
            get { return _featureID; }
            set { _featureID = value; }
        }

        /// <summary>
        /// This property gets the list of Roles that are assigned
        /// </summary>
        public List<int> AssignedRoles
        {
            // This list is filled only when the dialog closes with OK. Before that, and after
            // Cancel, it is the empty list created in the constructor that takes a feature ID.
            get { return this.assignedItems; }
        }

        /// <summary>
        /// This property gets the list of Roles that were assigned when the lists were filled
        /// </summary>
        public List<int> OriginallyAssignedRoles
        {
            // This is kept separate from the list views, so it still reports the state at fill
            // time after the user moves roles.
            get { return this._originallyAssignedRoles; }
        }
        #endregion // Public Properties

        #region Public Methods
        /// <summary>
		/// Not for use. Only used by Visual Studio designer.
		/// </summary>
		public ManageRolesForFeature()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Create an assignment form.
		/// </summary>
		/// <param name="fID">ID of the feature</param>
		/// <param name="featureName">Name of the feature</param>
		public ManageRolesForFeature(int fID, string featureName)
		{
		    
			// Required for Windows Form Designer support
			this.InitializeComponent();
			
            // Set the private globals
            
            // set the ID of the feature
            this._featureID  = fID;

            // Create a list to remember the assigned Roles
			this.assignedItems = new List<int>();
			// The list must exist before OnLoad, since FillItemsLists clears it first.
			this._originallyAssignedRoles = new List<int>();
			
            // Set the window caption
			this.Text = featureName;
            // This is set after InitializeComponent, which creates lblDesc.
            this.lblDesc.Text = "Add/Remove feature authorisation for roles.";
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// The lists are filled at load rather than in the constructor, so the service calls
			// run only when the form is shown.
			this.FillItemsLists();

			MakeButtonsContextSensitive();
		}

		protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

			// Only an OK close saves. Any other result returns without calling the service.
			if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
				return;

            // assign the new items
            base.assignedItems.Clear();
            foreach (ListViewItem item in base.lvAssignedItems.Items)
            {
                base.assignedItems.Add(Convert.ToInt32(item.Tag));
            }

			// A true result cancels the close and keeps the dialog open. The whole assigned list
			// is sent, not its difference from OriginallyAssignedRoles.
			if (SrvcAcc.RoleUpdateRolesAssignmentForFeature(this, base.assignedItems, this._featureID))
				e.Cancel = true;
		}
        #endregion

        #region IBaseAssignmentInterface Members

        public void UpdateAssignment(ResultNode baseNode, PropertySheet parent)
		{
		}

        /// <summary>
        /// Fill the assigned and available role lists.
        /// </summary>
		public void FillItemsLists()
		{
		    // Clear my version of the original assignments list
			this._originallyAssignedRoles.Clear();

			// Clear the names in both of the lists
			this.lvAssignedItems.Clear();
			// ListView.Clear drops columns too, which is why the headers are added again below.
			this.lvItems.Clear();

			this.lvAssignedItems.Columns.Add("Authorised Roles");
			lblAssignedItemsDesc.Text = "&Authorised Roles:";

            // Add the heading and caption for the Available items
            this.lvItems.Columns.Add("Roles");
            this.lblItemsDesc.Text = "A&vailable Roles:";


            // Fetch the list of currently assigned Roles for this feature

			DBSchema.Roles.Role4Edit authorisedRoles = new DBSchema.Roles.Role4Edit();
			if ( SrvcAcc.RoleGetRoleListForFeature( this, this._featureID, out authorisedRoles ) )
			{
				// On a true result both lists stay empty, and so does OriginallyAssignedRoles.
				return;
			}

            // Process the list of roles to populate the assigned items list
            ListViewItem lvi;
			foreach (DBSchema.Roles.Role4Edit.tblRoleRow r in authorisedRoles.tblRole)
			{
				lvi = new ListViewItem();
				lvi.Text = r.RoleName;
				lvi.Tag = r.RoleID;
				this.lvAssignedItems.Items.Add(lvi);
				
				// Each authorised role ID is recorded in the order the service returned it.
				this._originallyAssignedRoles.Add(r.RoleID);
			}

            // Now fetch the list of all the roles
			bool add = true;
			
			DBSchema.Roles.RoleList roleList = new CalbeLorAdmin.DBSchema.Roles.RoleList();
			if (SrvcAcc.RoleGetList(this, out roleList))
			{
				// On a true result the authorised roles are already listed but no available roles
				// are, and the columns are not resized.
				return;
			}
			else
			{
				// Check each of the roles
				foreach (DBSchema.Roles.RoleList.tblRoleRow role in roleList.tblRole)
				{
					lvi = new ListViewItem();
					lvi.Text = role.RoleName;
					lvi.Tag = role.RoleID;

					// Check whether the role is assigned already
					foreach (ListViewItem item in this.lvAssignedItems.Items)
					{
						// Roles are matched by ID, not by name. For example, authorised IDs {2, 5}
						// and all IDs {1, 2, 3, 5} leave only 1 and 3 in the available list.
						if (Convert.ToInt32(lvi.Tag) == Convert.ToInt32(item.Tag))
						{
							// It's assigned, so no need to add it to the available list
							add = false;
						}
					}
					
					// If the role is not assigned, add it to the available items list
					if (add)
						this.lvItems.Items.Add(lvi);
					
					// The flag is reset for the next role. Without this, one match would hide
					// every later role from the available list.
					add = true;
				}
					
				// Re-size the list views
				AutoResizeLVs();
			}
		}
        #endregion
        
        #region Assignment Methods
        /// <summary>
        /// Assign the selected items. 
        /// </summary>
        protected override void OnBtnAssignOneClick()
		{
			// put it in the assigned list	
            foreach (ListViewItem item in this.lvItems.SelectedItems)
			{
				// A ListViewItem can belong to only one ListView, so it is removed from the
				// available list before being added to the assigned one.
				this.lvItems.Items.Remove(item);
				this.lvAssignedItems.Items.Add(item);
			}

			// Redraw the objects
			this.lvItems.Refresh();
			this.lvAssignedItems.Refresh();

			// reset the columns
			AutoResizeLVs();

			// clear the selection
			this.lvItems.SelectedItems.Clear();
			// Both selections are cleared before MakeButtonsContextSensitive runs, so the buttons
			// are set for an empty selection.
			this.lvAssignedItems.SelectedItems.Clear();
		    
			MakeButtonsContextSensitive();

		}
        
        /// <summary>
        /// Assign all the available items.
        /// </summary>
        protected override void OnBtnAssignAllClick()
		{
			// move them all!
			foreach (ListViewItem item in this.lvItems.Items)
			{
				this.lvItems.Items.Remove(item);
				this.lvAssignedItems.Items.Add(item);
			}

			// Redraw the objects
			this.lvItems.Refresh();
			this.lvAssignedItems.Refresh();

			// reset the columns
			AutoResizeLVs();

			// clear the selection
			this.lvItems.SelectedItems.Clear();
			this.lvAssignedItems.SelectedItems.Clear();
			
			MakeButtonsContextSensitive();
		}
        
        /// <summary>
        /// Remove the selected assigned items.
        /// </summary>
        protected override void OnBtnRemoveOneClick()
		{
			// put it in the avail list
			foreach (ListViewItem item in this.lvAssignedItems.SelectedItems)
			{
				// The item is removed from the assigned list first, because it cannot be in two
				// ListViews at once.
				this.lvAssignedItems.Items.Remove(item);
				this.lvItems.Items.Add(item);
			}

			// Redraw the objects
			this.lvItems.Refresh();
			this.lvAssignedItems.Refresh();

			// reset the columns
			AutoResizeLVs();

			// clear the selection
			this.lvItems.SelectedItems.Clear();
			this.lvAssignedItems.SelectedItems.Clear();
        
			MakeButtonsContextSensitive();
		}
        
        /// <summary>
        /// Remove all the assigned items.
        /// </summary>
        protected override void OnBtnRemoveAllClick()
		{
			// move them all!
			foreach (ListViewItem item in this.lvAssignedItems.Items)
			{
				this.lvAssignedItems.Items.Remove(item);
				this.lvItems.Items.Add(item);
			}

			// Redraw the objects
			this.lvItems.Refresh();
			this.lvAssignedItems.Refresh();

			// reset the columns
			AutoResizeLVs();

			// clear the selection
			this.lvItems.SelectedItems.Clear();
			this.lvAssignedItems.SelectedItems.Clear();
        
			MakeButtonsContextSensitive();
		}
        #endregion

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			OnBtnHelpClick();
		}

        #region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Label lblDesc;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// groupBox1 starts at 47 and is 348 tall, ending at 395 where pnlButtons starts.
		/// pnlButtons is 30 tall and ends at 425, where pnlRoleUpDown starts, within a client
		/// height of 431. The zero-height panels take no space.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblDesc = new System.Windows.Forms.Label();
			this.pnlButtons.SuspendLayout();
			this.gbDesc.SuspendLayout();
			this.pnlRoleUpDown.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnOK);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnHelp);
			this.pnlButtons.Location = new System.Drawing.Point(12, 395);
			this.pnlButtons.Size = new System.Drawing.Size(347, 30);
			// 
			// gbDesc
			// 
			this.gbDesc.Controls.Add(this.lblDesc);
			this.gbDesc.Size = new System.Drawing.Size(347, 35);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(12, 47);
			this.groupBox1.Size = new System.Drawing.Size(347, 348);
			// 
			// pnlAllCompaniesAccess
			// 
			this.pnlAllCompaniesAccess.Location = new System.Drawing.Point(12, 395);
			this.pnlAllCompaniesAccess.Size = new System.Drawing.Size(347, 0);
			// 
			// pnlRoleUpDown
			// 
			this.pnlRoleUpDown.Location = new System.Drawing.Point(12, 425);
			this.pnlRoleUpDown.Size = new System.Drawing.Size(347, 0);
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(260, 4);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 10;
			this.btnHelp.Text = "&Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(179, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(98, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// lblDesc
			// 
			this.lblDesc.AutoSize = true;
			this.lblDesc.Location = new System.Drawing.Point(6, 16);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(42, 13);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.Text = "lblDesc";
			// 
			// ManageRolesForFeature
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(371, 431);
			this.Name = "ManageRolesForFeature";
			this.Padding = new System.Windows.Forms.Padding(12, 12, 12, 6);
			this.Text = "ManageRolesForFeature";
			this.pnlButtons.ResumeLayout(false);
			this.gbDesc.ResumeLayout(false);
			this.gbDesc.PerformLayout();
			this.pnlRoleUpDown.ResumeLayout(false);
			this.pnlRoleUpDown.PerformLayout();
			this.ResumeLayout(false);
		}
        #endregion
    }

}
