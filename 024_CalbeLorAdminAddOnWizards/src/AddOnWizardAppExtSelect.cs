/*
 * Lets the user pick one add-on from the package file at Parameters.SDBXPath and decides whether
 * the wizard installs or upgrades it. On entering, the page disables Next and fills the list box
 * from the add-on manifests of every component. Choosing an entry stores its component name and
 * hash in Parameters. On validation the package is opened again and the manifest matching the
 * stored hash goes into Parameters.Manifest. The installed state reported by SrvcAcc, the wizard
 * mode and the version numbers then decide whether to continue, ask the user, switch between
 * Install and Upgrade, or refuse, and most refusals clear Parameters.Manifest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Sage.Common.Logging;
using CalbeLorAdmin.Controls.Wizard;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.ManifestSchema;
using CalbeLorAdmin.Util;
using CalbeLorAdmin.Packager;
using CalbeLorAdmin.Kernel;


namespace CalbeLorAdmin.AddOnWizards
{
  /// <summary>
  /// Summary description for AddOnWizardAppExtSelect.
  /// </summary>
  internal class AddOnWizardAppExtSelect : WizardPage, IWizardPage
  {
    /// <summary>
    /// Shared by all instances and used only by CreateVersion to log strings that fail to parse.
    /// </summary>
    static ILogger _logger = LoggingManager.GetLoggerForCurrentType();

    #region File paths help class declarations

    /// <summary>
    /// One list entry: AddOnFile holds the add-on's key (hash) in the package's add-on dictionary,
    /// AddOnInfo the display text and Component the component it was found under.
    /// </summary>
    internal class AddOnInformation
    {
      string _AddOnInfo;
      string _AddOnFile;
      string _Component;

      public string AddOnInfo
      {
        get { return _AddOnInfo; }
        set { _AddOnInfo = value; }
      }

      public string AddOnFile
      {
        get { return _AddOnFile; }
        set { _AddOnFile = value; }
      }

      public string Component
      {
        get { return _Component; }
        set { _Component = value; }
      }

    }

    #endregion

    #region Private Member Variables

    /// <summary>
    /// Set from the chosen manifest during validation; it stays true after a core component has
    /// been refused.
    /// </summary>
    bool _IsCoreComponent = false;

    #endregion

    #region Constructors

    public AddOnWizardAppExtSelect()
    {
      InitializeComponent();
    }

    #endregion

    #region IWizardPage

    public bool IsCoreComponent
    {
      get
      {
        return _IsCoreComponent;
      }
      set
      {
        _IsCoreComponent = value;
      }
    }

    /// <summary>
    /// Private backing event, reachable from outside only through the explicit
    /// IWizardPage.UpdateButtons accessors.
    /// </summary>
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
    /// Raises UpdateButtons only when a handler is attached; with no subscribers the call does
    /// nothing.
    /// </summary>
    void IWizardPage.OnUpdateButtons(UpdateButtonsEventArgs args)
    {
      if (UpdateButtons != null)
      {
        UpdateButtons(this, args);
      }
    }

    /// <summary>
    /// Next stays disabled until the list reload selects an entry, whose SelectedIndexChanged
    /// handler switches to the middle button state.
    /// </summary>
    void IWizardPage.PageEnter()
    {
      ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.CantGoNext);
      LoadComponentList();
    }

    bool IWizardPage.PageValidate()
    {

      try
      {

        // The package is reopened instead of reusing the list, so the manifest is read fresh for
        // the stored hash.
        using (PackageFile package = PackageFile.Open(Parameters.SDBXPath))
        {
          // Cleared first so that a manifest from an earlier validation can't survive when the
          // stored hash is not found again.
          Parameters.Manifest = null;
          string[] m_Components = package.GetComponents();

          foreach (var component in m_Components)
          {

            // Keys are add-on hashes; the search stops at the first component holding a key equal
            // to Parameters.AddOnHash.
            Dictionary<string, Manifest> addOns = package.GetAddOnFileList(component, UnpackBehaviour.ProcessAddonManifest);

            foreach (string addOnHash in addOns.Keys)
            {
              if (addOnHash == Parameters.AddOnHash)
              {
                Parameters.Manifest = addOns[addOnHash];
                break;
              }
            }

            if (Parameters.Manifest != null)
            {
              break;
            }

          }

          // Records whether the chosen add-on is a core component, for the mode check below and
          // for the IsCoreComponent property.
          _IsCoreComponent = Parameters.Manifest.IsCyraliaCoreComponent;

          // A core component is accepted only when the wizard runs in core component mode.
          if (!Parameters.CoreComponentMode && _IsCoreComponent)
          {

            ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter);
            MsgBox.Error(this, "Core Component not allowed in Add-On wizard");
            Parameters.Manifest = null;
            IsCoreComponent = true;
            return false;

          }
        }

      }
      catch (PackageException ex)
      {
        MsgBox.Error(this, txtres.AddOnErrorWhileOpen, ex);
        ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter);
        Parameters.Manifest = null;
        return false;
      }

      Guid m_selectedGUID = new Guid();

      try
      {
        // Parameters.Manifest.Guid must be a GUID string; any exception while parsing it is
        // reported and the page is refused.
        m_selectedGUID = new Guid(Parameters.Manifest.Guid);
      }
      catch
      {
        MsgBox.Error(this, txtres.AddOnIncorrectGUID);
        ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter);
        Parameters.Manifest = null;
        return false;
      }

      bool isInstalled = false;

      // In Upgrade mode with a known installed id, that add-on counts as installed without a GUID
      // lookup; whether the GUIDs match is checked further down.
      if ((Parameters.WizardMode == WizardModeEnum.Upgrade) && (Parameters.AddOnToBeUpdatedId > 0))
      {
        XmlDocument m_tmpXml = new XmlDocument();

        // A true return from these SrvcAcc calls is treated as failure and aborts validation.
        if (SrvcAcc.AddOnGetManifest(this, Parameters.AddOnToBeUpdatedId, out m_tmpXml))
        {
          ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter);
          Parameters.Manifest = null;
          return false;
        }

        Parameters.AddOnToBeUpdatedManifest = SchemaTools.DeserializeManifest(m_tmpXml);
        isInstalled = true;

      }

      if (!isInstalled)
      {

        // Otherwise the server is asked by GUID, and isInstalled receives its answer.
        if (SrvcAcc.CheckIfAddOnInstalled(this, m_selectedGUID, out isInstalled))
        {
          ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter);
          Parameters.Manifest = null;
          return false;
        }

        if (isInstalled) // we need to check if we upgrade or replace here
        {
          XmlDocument m_tmpXml = new XmlDocument();

          // The installed manifest is fetched so that its version and type can be compared with
          // the package's.
          if (SrvcAcc.AddOnGetManifestByGuid(this, m_selectedGUID.ToString(), out m_tmpXml))
          {
            ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter);
            Parameters.Manifest = null;
            return false;
          }

          Parameters.AddOnToBeUpdatedManifest = SchemaTools.DeserializeManifest(m_tmpXml);

        }

      }

      // Install mode with the add-on already present: an equal version is refused, and a different
      // one may turn the run into an upgrade or downgrade.
      if (isInstalled && (Parameters.WizardMode == WizardModeEnum.Install))
      {

        // We need to check if this is an upgrade or a totally new version
        var newVersion = CreateVersion(Parameters.Manifest.Version);
        var installedVersion = CreateVersion(Parameters.AddOnToBeUpdatedManifest.Version);

        // Equality compares every version component, so 2.1 against 2.1 is refused here while 2.1
        // against 2.2 goes on to the question.
        if (installedVersion == newVersion)
        {
          MsgBox.Exclamation(txtres.AddOnWizardUpgradeFailed);
          return false;
        }
        else
        {
          // Comparison is numeric per component: installed 1.2 against new 1.10 gives 1.2 < 1.10,
          // so the question says upgrade.
          var result = MsgBox.YesNo(this, string.Format(txtres.AddOnUpgradeQuestion, (installedVersion < newVersion) ? "upgrade" : "downgrade", Parameters.Manifest.Version));

          // Declining leaves the wizard in Install mode with both manifests cleared.
          if (result == DialogResult.No)
          {
            // wizard stays in install mode
            ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter);
            Parameters.Manifest = null;
            Parameters.AddOnToBeUpdatedManifest = null;
            Parameters.WizardMode = WizardModeEnum.Install;
            return false;
          }
        }

        // A core component can't replace a normal add-on, nor the reverse.
        if (Parameters.AddOnToBeUpdatedManifest.IsCyraliaCoreComponent != Parameters.Manifest.IsCyraliaCoreComponent)
        {
          MsgBox.Error("Selected SDBX package has different type than installed one. Upgrade failed.");
          ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter);
          Parameters.Manifest = null;
          return false;

        }

        // Reaching this point means the user agreed, so the rest of the wizard proceeds as an
        // upgrade.
        Parameters.WizardMode = WizardModeEnum.Upgrade;
        return true;
      }

      // Upgrade mode: a package that matches nothing installed may be switched to a plain install
      // at the user's choice.
      if (Parameters.WizardMode == WizardModeEnum.Upgrade)
      {
        if (!isInstalled)
        {
          ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter);
          var res = MsgBox.YesNo(this, "This upgrade does not fit any of the installed Add-Ons. Do you want to install this Add-On as new one?");
          if (res == DialogResult.No)
          {
            Parameters.Manifest = null;
            return false;
          }
          else
          {
            // After this switch the later pages treat the package as a fresh install.
            Parameters.WizardMode = WizardModeEnum.Install;
            return true;
          }

        }
        else
        {
          // With an id-based match the GUIDs have not been compared yet, so a different add-on is
          // rejected here.
          if (Parameters.AddOnToBeUpdatedManifest.Guid != Parameters.Manifest.Guid)
          {
            MsgBox.Error("This upgrade does not fit installed Add-On.");
            ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter);
            Parameters.Manifest = null;
            return false;
          }

          // We need to check if this is an upgrade or a totally new version

          var newVersion = CreateVersion(Parameters.Manifest.Version);
          var installedVersion = CreateVersion(Parameters.AddOnToBeUpdatedManifest.Version);

          // Same version means there is nothing to upgrade; unlike the Install branch, a different
          // version is accepted without asking.
          if (installedVersion == newVersion)
          {
            MsgBox.Exclamation(txtres.AddOnWizardUpgradeFailed);
            Parameters.Manifest = null;
            return false;
          }

          if (Parameters.AddOnToBeUpdatedManifest.IsCyraliaCoreComponent != Parameters.Manifest.IsCyraliaCoreComponent)
          {
            MsgBox.Error("Selected SDBX package has different type than installed one. Upgrade failed.");
            ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter);
            Parameters.Manifest = null;
            return false;

          }

          return true;

        }


      }

      // Install mode with the add-on not installed: nothing more to check.
      return true;
    }

    /// <summary>
    /// Disables all buttons while the wizard moves to another page.
    /// </summary>
    void IWizardPage.PageLeave()
    {
      ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.AllDisabledOnPageLeave);
    }
    #endregion


    #region Private helper methods



    /// <summary>
    /// Turns a dotted string such as "3.4.1" into a Version for ordered comparison; text that fails
    /// to parse is logged and gives 0.0 instead of throwing.
    /// </summary>
    private Version CreateVersion(string version)
    {
      try
      {
        return new Version(version);
      }
      catch (Exception ex)
      {
        _logger.UnhandledException(ex);
      }

      return new Version();
    }



    /// <summary>
    /// Kept parallel to lbxComp.Items: entry i of this list describes list box item i, and the
    /// selection handler relies on that.
    /// </summary>
    List<AddOnInformation> addonList = new List<AddOnInformation>();

    /// <summary>
    /// Builds display text only, e.g. name Reports and version 2.1 give "Reports, v. 2.1".
    /// </summary>
    string AddOnInfo(string Component, Manifest m)
    {
      string retValue = "";

      retValue += m.Name + ", v. " + m.Version;


      return retValue;
    }

    /// <summary>
    /// Rebuilds the list from the package and preselects an entry. A package error is shown, and
    /// the entries read before it still appear.
    /// </summary>
    private void LoadComponentList()
    {

      int selectedIndex = -1;

      // Both collections are cleared together to keep their indexes aligned.
      lbxComp.Items.Clear();
      addonList.Clear();

      try
      {
        using (PackageFile package = PackageFile.Open(Parameters.SDBXPath))
        {

          string[] m_Components = package.GetComponents();

          foreach (string component in m_Components)
          {
            Dictionary<string, Manifest> addOns = package.GetAddOnFileList(component, UnpackBehaviour.ProcessAddonManifest);
            {
              foreach (string addOnHash in addOns.Keys)
              {
                var manifest = addOns[addOnHash];
                var info = new AddOnInformation();
                info.AddOnFile = addOnHash;
                info.AddOnInfo = AddOnInfo(component, manifest);
                info.Component = component;
                addonList.Add(info);
              }

            }

          }

        }
      }
      catch (PackageException ex)
      {
        MsgBox.Error(ex.Message);
      }

      int k = 0;

      foreach (AddOnInformation addon in addonList)
      {

        lbxComp.Items.Add(addon.AddOnInfo);

        // Because k advances for every entry, the last add-on under the remembered component wins
        // when that component holds several.
        if (Parameters.ComponentName != null && Parameters.ComponentName.Length > 0 && Parameters.ComponentName == addon.Component)
        {
          selectedIndex = k;
        }

        k++;

      }

      if (selectedIndex != -1)
      {
        lbxComp.SetSelected(selectedIndex, true);
      }

      // Falls back to the first entry, so a non-empty list always ends with a selection, which
      // fires the handler that stores the hash.
      if (lbxComp.SelectedIndex == -1 && lbxComp.Items.Count > 0)
      {
        lbxComp.SetSelected(0, true);
      }


    }

    #endregion

    #region Eventhandlers

    /// <summary>
    /// Ignores changes that leave no item selected.
    /// </summary>
    private void lbxComp_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (lbxComp.SelectedItem != null)
      {
        ((IWizardPage)this).OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter);
        // The index into addonList matches the list box index because both were filled in the same
        // loop.
        Parameters.ComponentName = addonList[lbxComp.SelectedIndex].Component;
        Parameters.AddOnHash = addonList[lbxComp.SelectedIndex].AddOnFile;
      }
    }

    #endregion

    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components;
    private ListBox lbxComp;
    private Label label1;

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
      this.lbxComp = new ListBox();
      this.label1 = new Label();
      this.SuspendLayout();
      // 
      // lbxComp
      // 
      this.lbxComp.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
      this.lbxComp.FormattingEnabled = true;
      this.lbxComp.Location = new Point(17, 49);
      this.lbxComp.Name = "lbxComp";
      this.lbxComp.Size = new Size(473, 225);
      this.lbxComp.TabIndex = 0;
      this.lbxComp.SelectedIndexChanged += new EventHandler(this.lbxComp_SelectedIndexChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
      this.label1.Location = new Point(14, 19);
      this.label1.Margin = new Padding(5, 10, 3, 0);
      this.label1.Name = "label1";
      this.label1.Size = new Size(180, 17);
      this.label1.TabIndex = 2;
      this.label1.Text = "&Select Add-On to install";
      // 
      // AddOnWizardAppExtSelect
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(502, 283);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.lbxComp);
      this.Name = "AddOnWizardAppExtSelect";
      this.Text = "Add-On Selection";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

  }
}
