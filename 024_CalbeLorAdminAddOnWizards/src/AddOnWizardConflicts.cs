/*
 * Shows the conflicts that installing the chosen add-on would cause and lets the user override
 * them before continuing. A ConflictsForm is hosted inside the page's panel. On each page entry
 * the page asks SrvcAcc for requirement, file name, feature and IM conflicts for
 * Parameters.Manifest, stores them in Parameters and hands them to the hosted form. Next is
 * enabled only when there are no conflicts or the override box is ticked, and that box is shown
 * only when conflicts exist.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CalbeLorAdmin.Controls.Wizard;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.AddOns;
using CalbeLorAdmin.Util;
using CalbeLorAdmin.Kernel;


namespace CalbeLorAdmin.AddOnWizards
{
  /// <summary>
  /// Summary description for AddOnWizardConflicts.
  /// </summary>
  internal class AddOnWizardConflicts : WizardPage, IWizardPage
  {

    #region Private Member Variables

    /// <summary>
    /// Hosted form that lists the conflicts; it is created once in the constructor and refilled on
    /// every page entry.
    /// </summary>
    private ConflictsForm ConflictForm = null;

    #endregion


    #region Constructors

    public AddOnWizardConflicts()
    {
      InitializeComponent();

      // Host the ConflictForm in a panel

      ConflictsForm cf = new ConflictsForm();
      cf.ConflictListsChecked += new ConflictListsCheckedEventHandler(this.cf_ConflictListsChecked);
      this.ConflictForm = cf;
      UITools.HostFormInControl(cf, this.pnlConflicts);
      // The core component heading is set when the page gets a parent, not at construction.
      this.ParentChanged += new EventHandler(this.AddOnWizardConflicts_ParentChanged);
    }

    void AddOnWizardConflicts_ParentChanged(object sender, EventArgs e)
    {
      if (Parameters.CoreComponentMode)
        lText.Text = "Core Component conflicts";
    }

    private void cf_ConflictListsChecked(object sender, ConflictListsCheckedEventArgs args)
    {
    }

    #endregion

    #region IWizardPage

    private event UpdateButtonsEventHandler UpdateButtons;
    event UpdateButtonsEventHandler IWizardPage.UpdateButtons
    {
      add
      {
        UpdateButtons += value;
      }
      remove
      {
        UpdateButtons -= value;
      }
    }

    /// <summary>
    /// Raises UpdateButtons only when a handler is attached.
    /// </summary>
    void IWizardPage.OnUpdateButtons(UpdateButtonsEventArgs args)
    {
      if (UpdateButtons != null)
      {
        UpdateButtons(this, args);
      }
    }

    void IWizardPage.PageEnter()
    {

      // Set the Next button text
      MainForm.ButtonNextText = txtres.AddOnWizardNext;

      // Get Requirement Conflicts, FileNameConflicts and FeatureConflicts
      RequirementConflicts reqConflicts = null;
      FileNameConflicts fileConflicts = null;
      FeatureConflicts featureConflicts = null;
      IMConflicts imConflicts = null;

      // Without a chosen manifest there is nothing to check, so Next stays disabled.
      if (Parameters.Manifest == null)
      {
        ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.CantGoNext);
        return;
      }

      // A true result is taken to mean no conflicts: all four lists are then stored as null,
      // otherwise the returned lists are kept.
      bool ok = SrvcAcc.AddOnInstallationConflicts(this, Parameters.Manifest, out reqConflicts, out fileConflicts, out featureConflicts, out imConflicts);

      Parameters.ReqConflicts = (ok) ? null : reqConflicts;
      Parameters.FileConflicts = (ok) ? null : fileConflicts;
      Parameters.FeatureConflicts = (ok) ? null : featureConflicts;
      Parameters.IMConflicts = (ok) ? null : imConflicts;

      ConflictForm.IsCyraliaCoreComponent = Parameters.Manifest.IsCyraliaCoreComponent;

      ConflictForm.SetConflicts(Parameters.ReqConflicts, Parameters.FileConflicts, Parameters.FeatureConflicts, Parameters.IMConflicts);
      // The override box appears only when there is something to override, and it keeps its
      // checked state across page entries.
      cbAllowConflicts.Visible = !ConflictForm.NoConflicts;

      ((IWizardPage)this).OnUpdateButtons(new UpdateButtonsEventArgs(true, (ConflictForm.NoConflicts || cbAllowConflicts.Checked), false, true));
      ConflictForm.SupportLVCheckBoxes();
    }

    void IWizardPage.PageLeave()
    {
      ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.AllDisabledOnPageLeave);
    }

    /// <summary>
    /// No checks here; the Next button state set on entry and by the check box already gates
    /// leaving the page.
    /// </summary>
    bool IWizardPage.PageValidate()
    {
      return true;
    }

    #endregion

    #region Eventhandlers

    /// <summary>
    /// Next follows the check box directly; the box is hidden when there are no conflicts, so this
    /// handler only matters while conflicts exist.
    /// </summary>
    private void cbAllowConflicts_Click(object sender, EventArgs e)
    {
      UpdateButtonsEventArgs args = new UpdateButtonsEventArgs(true, cbAllowConflicts.Checked, false, true);
      ((IWizardPage)this).OnUpdateButtons(args);
    }

    #endregion

    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components;

    private Label lText;
    private Panel pnlConflicts;
    private PictureBox pbInfo;
    private ToolTip toolTipConficts;
    private CheckBox cbAllowConflicts;

    protected override void Dispose(bool disposing)
    {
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddOnWizardConflicts));
      this.lText = new System.Windows.Forms.Label();
      this.pnlConflicts = new System.Windows.Forms.Panel();
      this.pbInfo = new System.Windows.Forms.PictureBox();
      this.toolTipConficts = new System.Windows.Forms.ToolTip(this.components);
      this.cbAllowConflicts = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
      this.SuspendLayout();
      // 
      // lText
      // 
      this.lText.AutoSize = true;
      this.lText.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lText.Location = new System.Drawing.Point(14, 19);
      this.lText.Margin = new System.Windows.Forms.Padding(5, 10, 3, 0);
      this.lText.Name = "lText";
      this.lText.Size = new System.Drawing.Size(128, 17);
      this.lText.TabIndex = 0;
      this.lText.Text = "Add-On conflicts";
      // 
      // pnlConflicts
      // 
      this.pnlConflicts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlConflicts.Location = new System.Drawing.Point(12, 42);
      this.pnlConflicts.Name = "pnlConflicts";
      this.pnlConflicts.Size = new System.Drawing.Size(478, 213);
      this.pnlConflicts.TabIndex = 2;
      // 
      // pbInfo
      // 
      this.pbInfo.Image = ((System.Drawing.Image)(resources.GetObject("pbInfo.Image")));
      this.pbInfo.Location = new System.Drawing.Point(148, 20);
      this.pbInfo.Name = "pbInfo";
      this.pbInfo.Size = new System.Drawing.Size(16, 16);
      this.pbInfo.TabIndex = 14;
      this.pbInfo.TabStop = false;
      this.pbInfo.Visible = false;
      // 
      // toolTipConficts
      // 
      this.toolTipConficts.AutomaticDelay = 0;
      this.toolTipConficts.AutoPopDelay = 10000;
      this.toolTipConficts.InitialDelay = 1000;
      this.toolTipConficts.IsBalloon = true;
      this.toolTipConficts.ReshowDelay = 500;
      this.toolTipConficts.ShowAlways = true;
      this.toolTipConficts.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
      this.toolTipConficts.ToolTipTitle = "Add-On conflicts";
      this.toolTipConficts.UseAnimation = false;
      this.toolTipConficts.UseFading = false;
      // 
      // cbAllowConflicts
      // 
      this.cbAllowConflicts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cbAllowConflicts.AutoSize = true;
      this.cbAllowConflicts.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.cbAllowConflicts.Location = new System.Drawing.Point(12, 261);
      this.cbAllowConflicts.Name = "cbAllowConflicts";
      this.cbAllowConflicts.Size = new System.Drawing.Size(123, 17);
      this.cbAllowConflicts.TabIndex = 15;
      this.cbAllowConflicts.Text = "Override All Conflicts";
      this.cbAllowConflicts.UseVisualStyleBackColor = true;
      this.cbAllowConflicts.Click += new System.EventHandler(this.cbAllowConflicts_Click);
      // 
      // AddOnWizardConflicts
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size(502, 283);
      this.Controls.Add(this.cbAllowConflicts);
      this.Controls.Add(this.pbInfo);
      this.Controls.Add(this.pnlConflicts);
      this.Controls.Add(this.lText);
      this.Name = "AddOnWizardConflicts";
      this.Text = "Conflicts";
      ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

  }

}
