/*
 * Lets a user add a feature or edit an existing one by name and GUID. It sends the change to the
 * service, then mirrors it into the FeatureTree dataset the caller passed in. The constructor
 * picks the mode: the edit constructor loads the row and takes its source, and the add constructor
 * takes a source and an optional group; FeatureId equal to 0 means add mode throughout. On Load
 * the caption, icon and help topic follow from mode and source, and the text boxes are filled. On
 * an OK close, CheckValues runs, then SrvcAcc.FeatureAdd or FeatureUpdate; a true return cancels
 * the close, otherwise the local rows are changed and committed with AcceptChanges.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.MMCSnapIn.Properties;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class AddEditFeatureManualForm : CalbeLorAdmin.Controls.SAABaseForm
    {
        /// <summary>
        /// Group the new feature is put in, 0 for none; only the add constructor sets it, and with
        /// 0 no refFeatureGroupFeature row is added locally.
        /// </summary>
        private int _GroupId = 0;
        /// <summary>
        /// In edit mode this is copied from the loaded row. In add mode only Core1 and User2 change
        /// the caption on Load and lead to a service call on close.
        /// </summary>
        private FeatureSourceEnum _featureSource = FeatureSourceEnum.User2;
        /// <summary>
        /// Caller's dataset; this form adds or edits rows in it and calls AcceptChanges on it, so
        /// the caller sees the result without reloading.
        /// </summary>
        private FeatureTree _Data;

        /// <summary>
        /// Row being edited; null in add mode, where Load and FormClosing never touch it because
        /// they branch on FeatureId being 0 first.
        /// </summary>
        private FeatureTree.tblFeatureRow _featureRow = null;



        /// <summary>
        /// 0 selects add mode in Load and FormClosing; after a successful add it holds the ID
        /// returned by the service, so the caller can read the new feature's ID once the dialog
        /// closes.
        /// </summary>
        private int _FeatureId = 0;

        public int FeatureId
        {
            get { return _FeatureId; }

        }

        /// <summary>
        /// Read straight from the text box; after CheckValues has run on an OK close the value is
        /// trimmed.
        /// </summary>
        public string FeatureName
        {
            get { return this.txtName.Text; }
        }

        /// <summary>
        /// Read straight from the text box, which forces lower case; trimmed once CheckValues has
        /// run.
        /// </summary>
        public string FeatureGuid
        {
            get { return this.txtGuid.Text; }
        }


        /// <summary>
        /// Constructor for edit feature
        /// </summary>
        /// <param name="data">Feature data</param>
        /// <param name="featureId">Editing feature ID</param>
        public AddEditFeatureManualForm(FeatureTree data, int featureId)
        {
            InitializeComponent();
            this._Data = data;
            // featureId must exist in data.tblFeature: the row is looked up and its source read
            // here, before the form is shown.
            _featureRow = _Data.tblFeature.FindByFeatureID(featureId);
            _featureSource = (FeatureSourceEnum)_featureRow.FeatureFeatureSourceID;
            _FeatureId = featureId;
            
        }

        /// <summary>
        /// Constructor for add feature
        /// </summary>
        /// <param name="data">Feature data</param>
        /// <param name="featureSource">Source of the added feature</param>
        /// <param name="groupId">Feature group ID, 0 for none</param>
        public AddEditFeatureManualForm(FeatureTree data, FeatureSourceEnum featureSource, int groupId)
        {
            InitializeComponent();
            this._Data = data;
            this._GroupId = groupId;
            // Zero ID and null row put Load and FormClosing into add mode.
            _FeatureId = 0;
            _featureRow = null;
           
            _featureSource = featureSource;
        }

        private void AddEditFeatureManualForm_Load(object sender, EventArgs e)
        {

            // Add mode. A source other than User2 or Core1 matches neither branch and keeps the
            // designer's icon and caption, with no help topic set here.
            if (FeatureId == 0)
            {
                if (_featureSource == FeatureSourceEnum.User2)
                {
                    this.pictureBox1.Image = global::CalbeLorAdmin.MMCSnapIn.Properties.Resources.paste_32;
                    lActionDescription.Text = txtres.Page_Features_AddUserDefinedFeature;
                    this.Text = txtres.Page_Features_AddUserDefinedFeature;
                    base.HelpTopic = new HelpTopic("AddFeatureManualForm");
                    
                }
                else if(_featureSource == FeatureSourceEnum.Core1)
                {
                    this.pictureBox1.Image = global::CalbeLorAdmin.MMCSnapIn.Properties.Resources.prefs_32;
                    lActionDescription.Text = txtres.Page_Features_AddCoreFeature;
                    this.Text = txtres.Page_Features_AddCoreFeature;
                    base.HelpTopic = new HelpTopic("CoreAddFeatureManualForm");
                }
                // Each opening of the add dialog proposes a fresh GUID; the user can keep it, type
                // another or press New GUID.
                txtGuid.Text = System.Guid.NewGuid().ToString();
            }
            else
            {
                // Edit mode takes the look from the stored row's source; the edit constructor
                // copied the same value into _featureSource.
                switch ((FeatureSourceEnum)_featureRow.FeatureFeatureSourceID)
                {
                    case FeatureSourceEnum.Core1:
                        {
                            this.pictureBox1.Image = global::CalbeLorAdmin.MMCSnapIn.Properties.Resources.prefs_32;
                            lActionDescription.Text = txtres.Page_Features_EditCoreFeature;
                            this.Text = txtres.Page_Features_EditCoreFeature;
                            base.HelpTopic = new HelpTopic("CoreEditFeatureManualForm");
                            break;
                        }
                    case FeatureSourceEnum.User2:
                        {
                            this.pictureBox1.Image = global::CalbeLorAdmin.MMCSnapIn.Properties.Resources.paste_32;
                            lActionDescription.Text = txtres.Page_Features_EditUserDefinedFeature;
                            this.Text = txtres.Page_Features_EditUserDefinedFeature;
                            base.HelpTopic = new HelpTopic("EditFeatureManualForm");
                            break;
                        }
                    case FeatureSourceEnum.AddOn3:
                        {
                            this.pictureBox1.Image = global::CalbeLorAdmin.MMCSnapIn.Properties.Resources.add_32;
                            lActionDescription.Text = txtres.Page_Features_EditAddOnFeature;
                            this.Text = txtres.Page_Features_EditAddOnFeature;
                            base.HelpTopic = new HelpTopic("AddOnEditFeatureManualForm");
                            break;
                        }
                    // Any other source gets the user-defined icon, label and help topic; the
                    // window caption is not set in this case.
                    default:
                        {
                            this.pictureBox1.Image = global::CalbeLorAdmin.MMCSnapIn.Properties.Resources.paste_32;
                            lActionDescription.Text = txtres.Page_Features_EditUserDefinedFeature;
                            base.HelpTopic = new HelpTopic("EditFeatureManualForm");
                            break;
                        }
                }

                // The boxes show the stored values; for a Core1 feature a GUID typed here is not
                // saved.
                txtName.Text = this._featureRow.FeatureName;
                txtGuid.Text = _featureRow.FeatureGUID;
            }
        }

        /// <summary>
        /// Validates data
        /// </summary>
        /// <returns>returns validation result</returns>
        private bool CheckValues()
        {
            // Trimmed values are written back into the boxes, so FeatureName and FeatureGuid, read
            // after validation, return them trimmed.
            txtName.Text = this.txtName.Text.Trim();
            txtGuid.Text = this.txtGuid.Text.Trim();
            if (this.txtName.Text.Length == 0)
            {
                CalbeLorAdmin.Controls.MsgBox.Error("Enter feature name.");
                return false;
            }

            // The Guid constructor throws on text it cannot parse; any exception counts as an
            // invalid GUID.
            try
            {
                new Guid(this.txtGuid.Text);
            }
            catch
            {
                CalbeLorAdmin.Controls.MsgBox.Error("GUID value is not correct.");
                return false;
            }
            // Parsing alone is not enough: 32 hex digits without hyphens parse but have length 32,
            // so they are rejected and the 36-character hyphenated form is required. The service
            // uniqueness check runs only when the length test passes, and gets FeatureId, which is
            // 0 when adding.
            if (this.txtGuid.Text.Length < 36 || !IsFeatureGuidUnique(this.txtGuid.Text,FeatureId))
            {
                MsgBox.Error("Generete unique GUID.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Checks if guid is unique
        /// </summary>
        /// <param name="Guid"></param>
        /// <param name="featureID"></param>
        /// <returns>true if guid is unique</returns>
        private bool IsFeatureGuidUnique(string Guid, int featureID)
        {
            // A true return from the service call yields false here, so validation fails;
            // otherwise the out value decides.
            bool isUnique = false;
            if (SrvcAcc.IsFeatureGuidUnique(this, Guid, featureID, out isUnique))
                return false;
            return isUnique;
        }

        private void AddEditFeatureManualForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close; Cancel, the close box or any result other than OK skips
            // validation and saving.
            if (this.DialogResult != DialogResult.OK)
                return;

            // Setting e.Cancel keeps the dialog open so the user can correct the input.
            if(!this.CheckValues())
            {
                e.Cancel = true;
                return;
            }
            LockingInfo li;
            if (FeatureId == 0)
            {
                if (this._featureSource == FeatureSourceEnum.Core1)
                {
                    // On a true return nothing is added locally and the dialog stays open.
                    if (SrvcAcc.FeatureAdd(this, FeatureName, FeatureGuid, _GroupId, FeatureSourceEnum.Core1, out li))
                    {
                        e.Cancel = true;
                        return;
                    }

                    // li carries the new ID and the OpLock value that the local row needs for a
                    // later update.
                    _FeatureId = li.Id;

                    FeatureTree.tblFeatureRow newrow = this._Data.tblFeature.NewtblFeatureRow();
                    newrow.FeatureGUID = this.FeatureGuid;
                    newrow.FeatureID = li.Id;
                    newrow.OpLock = li.OpLock;
                    newrow.FeatureName = this.FeatureName;
                    newrow.FeatureFeatureSourceID = (int)_featureSource;

                    this._Data.tblFeature.AddtblFeatureRow(newrow);
                    // The group link is mirrored locally only for a real group ID; the service
                    // already received _GroupId in the call above.
                    if (_GroupId != 0)
                    {
                        FeatureTree.refFeatureGroupFeatureRow featureGroupRow = this._Data.refFeatureGroupFeature.NewrefFeatureGroupFeatureRow();
                        featureGroupRow.FeatureID = li.Id;
                        featureGroupRow.FeatureGroupID = this._GroupId;
                        this._Data.refFeatureGroupFeature.AddrefFeatureGroupFeatureRow(featureGroupRow);
                    }

                    // AcceptChanges marks the new rows as unchanged, so the dataset does not list
                    // them as pending changes.
                    this._Data.AcceptChanges();
                }
                else if (this._featureSource == FeatureSourceEnum.User2)
                {
                    // Same steps as the Core1 branch with User2 as source; any other source makes
                    // no call and leaves FeatureId at 0.
                    if (SrvcAcc.FeatureAdd(this, FeatureName, FeatureGuid, _GroupId, FeatureSourceEnum.User2, out li))
                    {
                        e.Cancel = true;
                        return;
                    }

                    _FeatureId = li.Id;

                    FeatureTree.tblFeatureRow newrow = this._Data.tblFeature.NewtblFeatureRow();
                    newrow.FeatureGUID = this.FeatureGuid;
                    newrow.FeatureID = li.Id;
                    newrow.OpLock = li.OpLock;
                    newrow.FeatureName = this.FeatureName;
                    newrow.FeatureFeatureSourceID = (int)_featureSource;
                    this._Data.tblFeature.AddtblFeatureRow(newrow);

                    if (_GroupId != 0)
                    {
                        FeatureTree.refFeatureGroupFeatureRow featureGroupRow = this._Data.refFeatureGroupFeature.NewrefFeatureGroupFeatureRow();
                        featureGroupRow.FeatureID = li.Id;
                        featureGroupRow.FeatureGroupID = this._GroupId;
                        this._Data.refFeatureGroupFeature.AddrefFeatureGroupFeatureRow(featureGroupRow);
                    }
                    this._Data.AcceptChanges();
                }
            }
            else
            {
                // A Core1 feature keeps its stored GUID whatever the box shows; other sources take
                // the edited one. Example: a Core1 row stored with GUID a is sent as a even if the
                // box reads b.
                string guid = _featureRow.FeatureFeatureSourceID == (int)FeatureSourceEnum.Core1 ? _featureRow.FeatureGUID : FeatureGuid;
                // The stored OpLock goes to the service with the update; the returned value
                // replaces it only when non-null, so the next edit sends the latest one.
                byte[] oplock = _featureRow.OpLock;
                if (SrvcAcc.FeatureUpdate(this, FeatureName, guid, FeatureId, oplock, out li))
                {
                    e.Cancel = true;
                    return;
                }
                _featureRow.FeatureGUID = guid;
                _featureRow.FeatureName = this.txtName.Text;
                if (li.OpLock != null)
                    _featureRow.OpLock = li.OpLock;
                this._Data.AcceptChanges();


            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Raises the form's help request with a fixed point rather than a cursor position.
            this.OnHelpRequested(new HelpEventArgs(new Point(0, 0)));
        }

        private void btnGuid_Click(object sender, EventArgs e)
        {
            // Replaces the typed text with a new GUID in the default 36-character hyphenated form,
            // which CheckValues accepts.
            this.txtGuid.Text = System.Guid.NewGuid().ToString();
        }

        #region Dispose and FormDesigner generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtGuid = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnGuid = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lActionDescription = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(100, 61);
            this.txtName.MaxLength = 100;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(239, 20);
            this.txtName.TabIndex = 2;
            // 
            // txtGuid
            // 
            this.txtGuid.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtGuid.Location = new System.Drawing.Point(100, 87);
            this.txtGuid.MaxLength = 36;
            this.txtGuid.Name = "txtGuid";
            this.txtGuid.Size = new System.Drawing.Size(239, 20);
            this.txtGuid.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(100, 147);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(182, 147);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(264, 146);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 8;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnGuid
            // 
            this.btnGuid.Location = new System.Drawing.Point(264, 113);
            this.btnGuid.Name = "btnGuid";
            this.btnGuid.Size = new System.Drawing.Size(75, 23);
            this.btnGuid.TabIndex = 5;
            this.btnGuid.Text = "&New GUID";
            this.btnGuid.UseVisualStyleBackColor = true;
            this.btnGuid.Click += new System.EventHandler(this.btnGuid_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Na&me:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "&GUID:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::CalbeLorAdmin.MMCSnapIn.Properties.Resources.paste_32;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // lActionDescription
            // 
            this.lActionDescription.AutoSize = true;
            this.lActionDescription.Location = new System.Drawing.Point(63, 22);
            this.lActionDescription.Name = "lActionDescription";
            this.lActionDescription.Size = new System.Drawing.Size(130, 13);
            this.lActionDescription.TabIndex = 9;
            this.lActionDescription.Text = "Add User Defined Feature";
            // 
            // AddEditFeatureManualForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(349, 176);
            this.Controls.Add(this.lActionDescription);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnGuid);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtGuid);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddEditFeatureManualForm";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add User Defined Feature";
            this.Load += new System.EventHandler(this.AddEditFeatureManualForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddEditFeatureManualForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnGuid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Label lActionDescription;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtGuid;
        #endregion
 
    }
}
