/*
 * Dialog that adds a new feature target or edits an existing one, and writes it through SrvcAcc
 * before the form may close. One constructor sets up add mode for an owning feature ID. The other
 * takes an existing target row and a feature tag, and the tag decides whether the fields can be
 * edited or are all locked. OnLoad fills the type and launcher lists and copies in the edited
 * values, and each change of target type reshapes the launcher box, the browse button and the
 * action box. Save sets DialogResult to OK and closes, which runs OnFormClosing: it validates,
 * builds a one-row TargetList, calls TargetAdd or TargetUpdate, and cancels the close if the call
 * reports failure. After a successful close the caller reads Target and Info.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Microsoft.ManagementConsole;
using Sage.Common.Contracts;
using CalbeLor.SAA.Client;
using CalbeLorAdmin.Util;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.ManifestSchema.Common;

using Res = CalbeLorAdmin.MMCSnapIn.txtres;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class TargetAddEditForm : SAABaseForm
    {
        /// <summary>
        /// Folder paths relative to the reporting root, each ending in a backslash. The Default,
        /// Company and Custom sets each cover Reports, Layouts, Labels and Letters, and
        /// ReportingFolders strips them from browsed file paths.
        /// </summary>
        private const string DefaultReportingPath = @"Reporting\Default";
        private const string ReportsDefaultPath   = @"Reporting\Default\Reports\";
        private const string LayoutsDefaultPath   = @"Reporting\Default\Layouts\";
        private const string LabelsDefaultPath    = @"Reporting\Default\Labels\";
        private const string LettersDefaultPath   = @"Reporting\Default\Letters\";
        private const string CompanyReportingPath = @"Reporting\Company";
        private const string ReportsCompanyPath   = @"Reporting\Company\Reports\";
        private const string LayoutsCompanyPath   = @"Reporting\Company\Layouts\";
        private const string LabelsCompanyPath    = @"Reporting\Company\Labels\";
        private const string LettersCompanyPath   = @"Reporting\Company\Letters\";
        private const string CustomReportingPath = @"Reporting\Custom";
        private const string ReportsCustomPath = @"Reporting\Custom\Reports\";
        private const string LayoutsCustomPath = @"Reporting\Custom\Layouts\";
        private const string LabelsCustomPath = @"Reporting\Custom\Labels\";
        private const string LettersCustomPath = @"Reporting\Custom\Letters\";
        /// <summary>
        /// Appended to each workspace content folder in WorkspaceFolders, so the stored action
        /// stays relative to the workspacesv7 subfolder.
        /// </summary>
        private const string WORKSPACES = @"workspacesv7\";
        private const string WorkspaceDefaultPath = @"IM Content\Default\";
        private const string WorkspaceModificationsPath = @"IM Content\Modifications\";
        private const string WorkspaceExtensionsPath = @"IM Content\Extensions\";

        private const int MYNETWORKPLACES = 18;
        /// <summary>
        /// Used as the only launcher entry when the service lists none, and filled in automatically
        /// when the StubLauncher type is chosen.
        /// </summary>
        private const string DefaultLauncher = "CalbeLor.Launcher.Stub";

        /// <summary>
        /// Both arrays are built on first use by their properties and then reused for the life of
        /// the form.
        /// </summary>
        private string[] _reportingFolders;
        private string[] _workspaceFolders;
        
        /// <summary>
        /// Set only by the add constructor; the update path takes the feature ID from editedTarget
        /// instead.
        /// </summary>
        private int    FeatureOwnerID;
        private string FeatureGUID;
        /// <summary>
        /// editMode picks TargetUpdate over TargetAdd when closing, and readOnly locks every field
        /// in OnLoad. Only the edit constructor sets either flag.
        /// </summary>
        private bool   editMode = false;
        private bool   readOnly = false;
        /// <summary>
        /// Row passed to the edit constructor. OnLoad reads its values, and the update path copies
        /// its ID, feature ID and OpLock.
        /// </summary>
        DBSchema.Others.FeatureTree.tblFeatureTargetRow editedTarget;
        /// <summary>
        /// Result row exposed through Target. It stays null until a save succeeds and is reset to
        /// null when the service call fails.
        /// </summary>
        private DBSchema.Others.TargetList.tblFeatureTargetRow _Target = null;
        /// <summary>
        /// In add mode it starts as the value passed in. The out parameter of TargetAdd or
        /// TargetUpdate overwrites it, and the new row's OpLock, plus its Id on add, come from it.
        /// </summary>
        DBSchema.LockingInfo _info = null;

        private System.ComponentModel.IContainer components;
        private GroupBox gbTargetAdd;
        private Label lblTargetAction;
        private Label lblTargetName;
        private Label lblTargetType;
        private Panel pnlButtons;
        private Button btnSave;
        private Button btnCancel;
        private TextBox txtTargetName;
        private Button btnBrowse;
        private TextBox txtTargetAction;
        private ComboBox cmbTargetType;
        private ComboBox cmbLauncher;
        private TextBox txtDescription;
        private Label lblTargetDescription;
        private Label lblTargetLauncher;       
        private Button btnNewGUID;       
        private Label lblTargetGUID;
        private TextBox txtGuid;
        private OpenFileDialog ofdTargetAction;
    
        public DBSchema.Others.TargetList.tblFeatureTargetRow Target
        {
            // Read by the caller once the dialog has closed with OK; null means nothing was saved.
            get { return _Target; }
        }
        public DBSchema.LockingInfo Info
        {
            get { return _info; }
        }

        // Make the constructor for manual instantiation private
        private TargetAddEditForm()
        {
            // Only builds the controls. FeatureOwnerID and editedTarget stay unset, so the form
            // cannot save a target in a useful way from here.
            InitializeComponent();
        }

        /// <summary>
        /// Add mode: editMode stays false, so OnLoad selects the first target type and generates a
        /// fresh GUID.
        /// </summary>
        public TargetAddEditForm(int featureOwnerID, string featureGuid, DBSchema.LockingInfo i)
        {
            InitializeComponent();
            FeatureOwnerID = featureOwnerID;
            FeatureGUID = featureGuid;
            this._info = i;

            this.Text = "Add New Target";
            gbTargetAdd.Text = Res.Form_TargetAddEditGroupName;
        }

        /// <summary>
        /// Edit mode, chosen by featureTag. "FM" allows editing; "FC" and "FA" are read-only unless
        /// core developer mode is on; "FS" is always read-only. Any other tag leaves editMode
        /// false, so OnLoad and OnFormClosing take the add path even though editedTarget is set.
        /// </summary>
        public TargetAddEditForm(DBSchema.Others.FeatureTree.tblFeatureTargetRow t, string featureTag)
        {
            InitializeComponent();

            editedTarget = t;
            switch (featureTag)
            {
                case "FM":
                    {
                        editMode = true;
                        this.Text = "Target Properties";
                        gbTargetAdd.Text = Res.Form_TargetAddEditGroupTextForExisting;
                        break;
                    }
                case "FC":
                case "FA":
                    {
                        editMode = true;
                        readOnly = !SAASnapIn.Current.CyraliaCoreDeveloperMode; // allow at core developer level to add report targets at category level
                        this.Text = "Target Properties";
                        gbTargetAdd.Text = "";
                        break;
                    }
                case "FS":
                    {
                        editMode = true;
                        readOnly = true;
                        this.Text = "Target Properties";
                        gbTargetAdd.Text = "";
                        break;
                    }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The item order fixes the combo indices, so index 0, used for new targets, is
            // AppToRun. Each item carries the TargetType as its Value, and the edit match and the
            // browse switch read that Value back.
            cmbTargetType.Items.Add(new ListBoxItem(TTTools.GetTargetTypeCaption(TargetType.AppToRun), TargetType.AppToRun));
            cmbTargetType.Items.Add(new ListBoxItem(TTTools.GetTargetTypeCaption(TargetType.Report), TargetType.Report));
            cmbTargetType.Items.Add(new ListBoxItem(TTTools.GetTargetTypeCaption(TargetType.StubLauncher), TargetType.StubLauncher));
            cmbTargetType.Items.Add(new ListBoxItem(TTTools.GetTargetTypeCaption(TargetType.ExternalApp), TargetType.ExternalApp));
            cmbTargetType.Items.Add(new ListBoxItem(TTTools.GetTargetTypeCaption(TargetType.Workspace), TargetType.Workspace));
            cmbTargetType.Items.Add(new ListBoxItem(TTTools.GetTargetTypeCaption(TargetType.ReportViewerByType), TargetType.ReportViewerByType));
            cmbTargetType.Items.Add(new ListBoxItem(TTTools.GetTargetTypeCaption(TargetType.GenericEnquiry), TargetType.GenericEnquiry));
            cmbTargetType.Items.Add(new ListBoxItem(TTTools.GetTargetTypeCaption(TargetType.Url), TargetType.Url));
            cmbTargetType.Items.Add(new ListBoxItem(TTTools.GetTargetTypeCaption(TargetType.Dashboard), TargetType.Dashboard));

            if (editMode)
            {
                // Matches the stored integer type against each item's value. If no item matches,
                // nothing is selected and the type-dependent setup never runs.
                foreach (ListBoxItem item in cmbTargetType.Items)
                {
                    if (editedTarget.FeatureTargetFeatureTargetType == (int)item.Value)
                    {
                        // Setting SelectedItem raises SelectedIndexChanged, which may clear the
                        // launcher text. The edited values are copied in afterwards so the stored
                        // launcher and action win. For a Report target the handler clears the
                        // launcher, and then cmbLauncher.Text is set back from the row.
                        cmbTargetType.SelectedItem = item;
                        break;
                    }
                }
                txtDescription.Text = editedTarget.FeatureTargetDescription;
                txtGuid.Text = editedTarget.FeatureTargetGUID;
                cmbLauncher.Text = editedTarget.FeatureTargetLauncher;
                txtTargetAction.Text = editedTarget.FeatureTargetAction;
                txtTargetName.Text = editedTarget.FeatureTargetName;
                btnSave.Text = "Save";
            }
            else
            {
                // Raises SelectedIndexChanged for AppToRun, which enables the launcher box before
                // any launchers are listed.
                cmbTargetType.SelectedIndex = 0;                
                txtGuid.Text = Guid.NewGuid().ToString();
            }

            // Runs after the type selection above, so these disables override anything the type
            // handler enabled, such as the browse button for a Report target.
            if (readOnly)
            {
                // uodated to disable all fields - THESE CHANGES ARE READ ONLY, don't make 'em editable
                txtDescription.Enabled = false;
                txtDescription.ReadOnly = true;
                txtGuid.Enabled = false;
                txtGuid.ReadOnly = true;           
                cmbLauncher.Enabled = false;
                txtTargetAction.Enabled = false;
                txtTargetAction.ReadOnly = true;               
                txtTargetName.ReadOnly = true;
                txtTargetName.Enabled = false;
                btnSave.Text = "Save";
                btnSave.Enabled = false;
                cmbTargetType.Enabled = false; ;
                btnNewGUID.Enabled = false;
                btnBrowse.Enabled = false;
            }
            // populate Laucnher comboBox - falls back to the default launcher when none are listed
            string[] launchersArray;
            // The launcher list is filled after the edited text was assigned. Typed or stored
            // launcher text is kept even when it is not in the list.
            SrvcAcc.FeatureLaunchersList(this, out launchersArray);
            if (launchersArray == null || launchersArray.Length == 0)
                cmbLauncher.Items.Add(DefaultLauncher);
            else
            {
                foreach (string str in launchersArray)
                    cmbLauncher.Items.Add(str);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only an OK result validates and saves. Cancel and the window close box skip all of
            // this, leaving Target null.
            if (this.DialogResult == DialogResult.OK)
            {
                if (!editMode)
                {
                    // A validation failure cancels the close and keeps the dialog open with the
                    // entered values.
                    if (!CheckValues())
                    {
                        e.Cancel = true;
                        return;
                    }
                    // The service takes a whole TargetList, so the new row is added to a fresh
                    // list holding just this one row.
                    DBSchema.Others.TargetList list = new DBSchema.Others.TargetList();
                    _Target = list.tblFeatureTarget.NewtblFeatureTargetRow();
                    _Target.FeatureTargetAction = txtTargetAction.Text;
                    _Target.FeatureTargetDescription = txtDescription.Text;
                    _Target.FeatureTargetFeatureID = FeatureOwnerID;
                    _Target.FeatureTargetGUID = txtGuid.Text;
                    _Target.FeatureTargetLauncher = cmbLauncher.Text;
                    _Target.FeatureTargetName = txtTargetName.Text;
                    _Target.FeatureTargetWebURL = String.Empty; // reserved field...
                    _Target.FeatureTargetFeatureTargetType = (int)((ListBoxItem)cmbTargetType.SelectedItem).Value;
                    list.tblFeatureTarget.AddtblFeatureTargetRow(_Target);

                    // A true return is treated as failure: the row is dropped and the close is
                    // cancelled, so the user can retry or cancel.
                    if (SrvcAcc.TargetAdd(this, list, out _info))
                    {
                        // operation unsuccesful, logging handled
                        _Target = null;
                        e.Cancel = true;
                    }
                    else
                    {
                        // On success the row receives the OpLock and the new ID from the returned
                        // locking info, so the caller holds a row matching the stored one.
                        _Target.OpLock = _info.OpLock;
                        _Target.FeatureTargetID = _info.Id;
                    } // if (success)
                }
                else
                {
                    if (!CheckValues())
                    {
                        e.Cancel = true;
                        return;
                    }
                    // The update builds a new row rather than changing editedTarget. It carries
                    // over the original ID, feature ID and OpLock, with the remaining fields taken
                    // from the controls.
                    DBSchema.Others.TargetList list = new DBSchema.Others.TargetList();
                    _Target = list.tblFeatureTarget.NewtblFeatureTargetRow();
                    _Target.FeatureTargetID = editedTarget.FeatureTargetID;
                    _Target.FeatureTargetGUID = txtGuid.Text;
                    _Target.FeatureTargetFeatureTargetType = (int)((ListBoxItem)cmbTargetType.SelectedItem).Value;
                    _Target.FeatureTargetFeatureID = editedTarget.FeatureTargetFeatureID;
                    _Target.FeatureTargetDescription = txtDescription.Text;
                    _Target.FeatureTargetAction = txtTargetAction.Text;
                    _Target.FeatureTargetName = txtTargetName.Text;
                    _Target.FeatureTargetLauncher = cmbLauncher.Text;
                    _Target.FeatureTargetWebURL = String.Empty; // reserved field...
                    _Target.OpLock = editedTarget.OpLock;
                    list.tblFeatureTarget.AddtblFeatureTargetRow(_Target);

                    // Same failure handling as the add path. On success only OpLock is refreshed,
                    // because the ID does not change.
                    if (SrvcAcc.TargetUpdate(this, list, out _info))
                    {
                        // operation unsuccesful, logging handled
                        _Target = null;                        
                        e.Cancel = true;
                    }
                    else
                    {
                        _Target.OpLock = _info.OpLock;
                    } // if (success)
                } // if (operation.Add)
            } // if (DialogResult == DialogResult.OK)
        }

        /// <summary>
        /// Checks run in order name, action, GUID present, GUID parseable. The first failure shows
        /// one message and stops. An empty GUID gets its own message before the parse check is
        /// reached.
        /// </summary>
        private bool CheckValues()
        {
            if (txtTargetName.Text == String.Empty)
            {
                MsgBox.Exclamation(Res.Form_TargetAddEditFieldName);
                return false;
            }

            if (txtTargetAction.Text == String.Empty)
            {
                MsgBox.Exclamation(Res.Form_TargetAddEditFieldAction);
                return false;
            }

            if (txtGuid.Text == String.Empty)
            {
                MsgBox.Exclamation(Res.Form_TargetAddEditFieldGuid);
                return false;
            }

            try
            {
                // Parsed only to validate; the text box value is what gets stored. For example
                // "1234" throws FormatException and shows the invalid-GUID error.
                new Guid(txtGuid.Text);
            }
            catch (FormatException)
            {
                MsgBox.Error(Res.Form_TargetAddEditGuidNotValid);
                return false;
            }
            return true;
        }

        private void btnNewGUID_Click(object sender, EventArgs e)
        {
            // Replaces any typed GUID with a new one in the default hyphenated form, which fits
            // the box's 36-character limit.
            txtGuid.Text = Guid.NewGuid().ToString();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {          
            // Setting OK before Close lets OnFormClosing save; if the save fails there, the close
            // is cancelled. Save is also the AcceptButton, so Enter takes the same path.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            ListBoxItem selectedItem = (ListBoxItem)cmbTargetType.SelectedItem;
            // ReportViewerByType and GenericEnquiry disable the browse button, so the default
            // message is in practice reached for Url and Dashboard.
            switch ((TargetType)selectedItem.Value)
            {
                case TargetType.Report:
                    BrowseForReport();
                    break;
                case TargetType.ExternalApp:
                    BrowseForAnyInvocable();
                    break;
                case TargetType.AppToRun:
                case TargetType.StubLauncher:
                    BrowseForFeatureTarget();
                    break;
                case TargetType.Workspace:
                    BrowseForWorkspace();
                    break;
                default:
                    MsgBox.Error($"{selectedItem.Value.ToString()} is not a supported target type.");
                    break;
            }
        }

        private void BrowseForReport()
        {
            string rootPath = Paths.RootPath;
            // The default folder is computed even when the root does not exist, and becomes the
            // dialog's starting directory either way. The content folders are only offered as
            // favourites when the root exists.
            string defaultFolder = Path.Combine(rootPath, ReportsDefaultPath);
            using (OpenFileWithFavourites ofFavourites = new OpenFileWithFavourites())
            {
                if (Directory.Exists(rootPath))
                {
                    ofFavourites.AddFavourite(defaultFolder);
                    ofFavourites.AddFavourite(Path.Combine(rootPath, LayoutsDefaultPath));
                }
                ofFavourites.AddFavourite(Environment.SpecialFolder.Desktop);
                ofFavourites.AddFavourite(Environment.SpecialFolder.Personal);
                ofFavourites.AddFavourite(MYNETWORKPLACES);

                // browse for a report file
                ofdTargetAction.InitialDirectory = defaultFolder;
                ofdTargetAction.Filter = "Fabrikam Report files (*.srt;*.report)|*.srt;*.report|Fabrikam Layout files (*.sly;*.layout)|*.sly;*.layout|Fabrikam Letter files (*.slt;*.letter)|*.slt;*.letter|Fabrikam Label files (*.slb;*.label)|*.slb;*.label|All files (*.*)|*.*";
                // FilterIndex is one-based, so 1 selects the report-file filter.
                ofdTargetAction.FilterIndex = 1;
                if (ofdTargetAction.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen path is passed through NormaliseSagePaths with the reporting
                    // folders, so the action is stored relative to a known reporting folder.
                    txtTargetAction.Text = NormaliseSagePaths(ofdTargetAction.FileName, ReportingFolders);
                }
            }
        }

        private void BrowseForAnyInvocable()
        {
            ofdTargetAction.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ofdTargetAction.Filter = "Executables (*.exe)|*.exe|Common Microsoft Office Documents (*.doc;*.xls;*.ppt;*.mdb)|*.docx;*.xlsx;*.pptx;*.doc;*.xls;*.ppt;*.mdb|All files (*.*)|*.*";
            if (ofdTargetAction.ShowDialog(this) == DialogResult.OK)
            {
                // The full absolute path is stored unchanged, unlike report and workspace files.
                txtTargetAction.Text = ofdTargetAction.FileName;
            }
        }

        private void BrowseForFeatureTarget()
        {
            SelectTypeBaseForm form = new SelectTargetActionForm();
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The action becomes the full type name of the selected type, not a file path.
                txtTargetAction.Text = form.SelectedType.FullName;
            }
        }
        private void BrowseForWorkspace()
        {
            string rootPath = App.CyraliaSitePath;
            // Stays empty when the site path does not exist, so the file dialog then starts with
            // an empty InitialDirectory.
            string defaultFolder = string.Empty;
            using (OpenFileWithFavourites ofFavourites = new OpenFileWithFavourites())
            {
                if (Directory.Exists(rootPath))
                {
                    defaultFolder = Path.Combine(rootPath, WorkspaceDefaultPath);
                    ofFavourites.AddFavourite(defaultFolder);
                    ofFavourites.AddFavourite(Path.Combine(rootPath, WorkspaceModificationsPath));
                    ofFavourites.AddFavourite(Path.Combine(rootPath, WorkspaceExtensionsPath));
                }
                ofFavourites.AddFavourite(Environment.SpecialFolder.Desktop);
                ofFavourites.AddFavourite(MYNETWORKPLACES);

                // browse for a workspace file
                ofdTargetAction.InitialDirectory = defaultFolder;
                ofdTargetAction.Filter = "Workspaces files (*.xml)|*.xml";
                ofdTargetAction.FilterIndex = 1;
                if (ofdTargetAction.ShowDialog(this) == DialogResult.OK)
                {
                    // Normalised against the three workspacesv7 folders, so a file under one of
                    // them is stored relative to that folder.
                    txtTargetAction.Text = NormaliseSagePaths(ofdTargetAction.FileName, WorkspaceFolders);
                }
            }
        }

        private void BrowseForSData()
        {

        }

        /// <summary>
        /// Attempt to make the output relative rather than absolute - this makes it easy to move an installation
        /// to a new server, since the filepaths stored in the targetAction are agnostic as to the server.
        /// </summary>
        /// <param name="filePath">A full, absolute path to a file</param>
        /// <param name="sageFolders">Known content folders - the purged path
        /// will be relative to one of these folders.</param>
        /// <returns></returns>
        private string NormaliseSagePaths(string filePath, string[] sageFolders)
        {
            return FileHelper.StripRootFromPath(filePath, sageFolders);
        }

        private string[] ReportingFolders
        {
            get
            {
                if (_reportingFolders == null)
                {
                    // Twelve entries, relative to the root: Default, Company and Custom, each with
                    // Reports, Layouts, Labels and Letters.
                    _reportingFolders = new string[]
                    {
                        ReportsDefaultPath, LayoutsDefaultPath, LabelsDefaultPath, LettersDefaultPath,
                        ReportsCompanyPath, LayoutsCompanyPath, LabelsCompanyPath, LettersCompanyPath,
                        ReportsCustomPath, LayoutsCustomPath, LabelsCustomPath, LettersCustomPath,
                    };
                }
                return _reportingFolders;
            }
        }

        private string[] WorkspaceFolders
        {
            get
            {
                if (_workspaceFolders == null)
                {
                    // Three entries in the order Default, Extensions, Modifications. For example
                    // the first is "IM Content\Default\workspacesv7\".
                    _workspaceFolders = new string[]
                    {
                        WorkspaceDefaultPath + WORKSPACES, WorkspaceExtensionsPath + WORKSPACES, WorkspaceModificationsPath + WORKSPACES
                    };
                }
                return _workspaceFolders;
            }
        }

        private void cmbTargetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every exception from the cast or the configure calls is swallowed, so a failure
            // leaves the controls in whatever state they had reached.
            try
            {
                TargetType selectedType = (TargetType)((ListBoxItem)cmbTargetType.SelectedItem).Value;
                ConfigureLauncherComboBox(selectedType);
                ConfigureBrowseButton(selectedType);
                ConfigureTargetActionTextBox(selectedType);
            }
            catch
            {
                // do nothing, resource string incomplete
            }
        }

        private void ConfigureLauncherComboBox(TargetType selectedType)
        {
            // AppToRun enables the box and keeps its text. StubLauncher has the default launcher
            // filled in and, like every other type, ends disabled by the last line. Every other
            // type has its text cleared.
            if (selectedType == TargetType.AppToRun)
            {
                cmbLauncher.Enabled = true;
                return;
            }
            else if (selectedType == TargetType.StubLauncher)
            {
                cmbLauncher.Enabled = true;
                cmbLauncher.Text = DefaultLauncher;
            }
            else
            {
                cmbLauncher.Text = String.Empty;
            }
            cmbLauncher.Enabled = false;
        }

        private void ConfigureBrowseButton(TargetType selectedType)
        {
            // Only ReportViewerByType and GenericEnquiry disable browsing; every other type,
            // including Url and Dashboard, leaves the button enabled.
            btnBrowse.Enabled = ((selectedType != TargetType.ReportViewerByType) && (selectedType != TargetType.GenericEnquiry));
        }

        private void ConfigureTargetActionTextBox(TargetType selectedType)
        {
            // Abandon current text if incongruous with new target type
            if (selectedType == TargetType.ReportViewerByType || selectedType == TargetType.GenericEnquiry)
            {
                // Only these two types clear the action. Switching between other types keeps the
                // existing text.
                txtTargetAction.Text = String.Empty;
            }
        }

        #region Designer Code

        #region Dispose()
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components only holds designer-created components. The controls themselves are
            // released through the base form's disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose()

        #region InitializeComponent()
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbTargetAdd = new System.Windows.Forms.GroupBox();
            this.btnNewGUID = new System.Windows.Forms.Button();
            this.lblTargetGUID = new System.Windows.Forms.Label();
            this.txtGuid = new System.Windows.Forms.TextBox();
            this.cmbLauncher = new System.Windows.Forms.ComboBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblTargetDescription = new System.Windows.Forms.Label();
            this.lblTargetLauncher = new System.Windows.Forms.Label();
            this.txtTargetName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtTargetAction = new System.Windows.Forms.TextBox();
            this.cmbTargetType = new System.Windows.Forms.ComboBox();
            this.lblTargetAction = new System.Windows.Forms.Label();
            this.lblTargetName = new System.Windows.Forms.Label();
            this.lblTargetType = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ofdTargetAction = new System.Windows.Forms.OpenFileDialog();
            this.gbTargetAdd.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTargetAdd
            // 
            this.gbTargetAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTargetAdd.Controls.Add(this.btnNewGUID);
            this.gbTargetAdd.Controls.Add(this.lblTargetGUID);
            this.gbTargetAdd.Controls.Add(this.txtGuid);
            this.gbTargetAdd.Controls.Add(this.cmbLauncher);
            this.gbTargetAdd.Controls.Add(this.txtDescription);
            this.gbTargetAdd.Controls.Add(this.lblTargetDescription);
            this.gbTargetAdd.Controls.Add(this.lblTargetLauncher);
            this.gbTargetAdd.Controls.Add(this.txtTargetName);
            this.gbTargetAdd.Controls.Add(this.btnBrowse);
            this.gbTargetAdd.Controls.Add(this.txtTargetAction);
            this.gbTargetAdd.Controls.Add(this.cmbTargetType);
            this.gbTargetAdd.Controls.Add(this.lblTargetAction);
            this.gbTargetAdd.Controls.Add(this.lblTargetName);
            this.gbTargetAdd.Controls.Add(this.lblTargetType);
            this.gbTargetAdd.Location = new System.Drawing.Point(8, 8);
            this.gbTargetAdd.Name = "gbTargetAdd";
            this.gbTargetAdd.Padding = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.gbTargetAdd.Size = new System.Drawing.Size(446, 238);
            this.gbTargetAdd.TabIndex = 0;
            this.gbTargetAdd.TabStop = false;
            this.gbTargetAdd.Text = "Set Values For New Target";
            // 
            // btnNewGUID
            // 
            this.btnNewGUID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewGUID.Location = new System.Drawing.Point(367, 118);
            this.btnNewGUID.Name = "btnNewGUID";
            this.btnNewGUID.Size = new System.Drawing.Size(67, 20);
            this.btnNewGUID.TabIndex = 10;
            this.btnNewGUID.Text = "New G&UID";
            this.btnNewGUID.UseVisualStyleBackColor = true;
            this.btnNewGUID.Click += new System.EventHandler(this.btnNewGUID_Click);
            // 
            // lblTargetGUID
            // 
            this.lblTargetGUID.AutoSize = true;
            this.lblTargetGUID.Location = new System.Drawing.Point(9, 118);
            this.lblTargetGUID.Margin = new System.Windows.Forms.Padding(9, 9, 0, 9);
            this.lblTargetGUID.Name = "lblTargetGUID";
            this.lblTargetGUID.Size = new System.Drawing.Size(77, 13);
            this.lblTargetGUID.TabIndex = 8;
            this.lblTargetGUID.Text = "Target &GUID:  ";
            // 
            // txtGuid
            // 
            this.txtGuid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGuid.Location = new System.Drawing.Point(118, 118);
            this.txtGuid.MaxLength = 36;
            this.txtGuid.Name = "txtGuid";
            this.txtGuid.Size = new System.Drawing.Size(243, 20);
            this.txtGuid.TabIndex = 9;
            // 
            // cmbLauncher
            // 
            this.cmbLauncher.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLauncher.Location = new System.Drawing.Point(118, 209);
            this.cmbLauncher.Name = "cmbLauncher";
            this.cmbLauncher.Size = new System.Drawing.Size(316, 21);
            this.cmbLauncher.TabIndex = 14;
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(118, 149);
            this.txtDescription.MaxLength = 1024;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(316, 46);
            this.txtDescription.TabIndex = 12;
            // 
            // lblTargetDescription
            // 
            this.lblTargetDescription.AutoSize = true;
            this.lblTargetDescription.Location = new System.Drawing.Point(9, 149);
            this.lblTargetDescription.Margin = new System.Windows.Forms.Padding(9, 9, 0, 9);
            this.lblTargetDescription.Name = "lblTargetDescription";
            this.lblTargetDescription.Size = new System.Drawing.Size(100, 13);
            this.lblTargetDescription.TabIndex = 11;
            this.lblTargetDescription.Text = "Target &Description: ";
            // 
            // lblTargetLauncher
            // 
            this.lblTargetLauncher.AutoSize = true;
            this.lblTargetLauncher.Location = new System.Drawing.Point(9, 209);
            this.lblTargetLauncher.Margin = new System.Windows.Forms.Padding(9, 9, 0, 9);
            this.lblTargetLauncher.Name = "lblTargetLauncher";
            this.lblTargetLauncher.Size = new System.Drawing.Size(92, 13);
            this.lblTargetLauncher.TabIndex = 13;
            this.lblTargetLauncher.Text = "Target &Launcher: ";
            // 
            // txtTargetName
            // 
            this.txtTargetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTargetName.Location = new System.Drawing.Point(118, 25);
            this.txtTargetName.MaxLength = 200;
            this.txtTargetName.Name = "txtTargetName";
            this.txtTargetName.Size = new System.Drawing.Size(316, 20);
            this.txtTargetName.TabIndex = 2;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(400, 87);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(34, 20);
            this.btnBrowse.TabIndex = 7;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtTargetAction
            // 
            this.txtTargetAction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTargetAction.Location = new System.Drawing.Point(118, 87);
            this.txtTargetAction.MaxLength = 200;
            this.txtTargetAction.Name = "txtTargetAction";
            this.txtTargetAction.Size = new System.Drawing.Size(277, 20);
            this.txtTargetAction.TabIndex = 6;
            // 
            // cmbTargetType
            // 
            this.cmbTargetType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTargetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTargetType.FormattingEnabled = true;
            this.cmbTargetType.Location = new System.Drawing.Point(118, 56);
            this.cmbTargetType.Name = "cmbTargetType";
            this.cmbTargetType.Size = new System.Drawing.Size(316, 21);
            this.cmbTargetType.TabIndex = 4;
            this.cmbTargetType.SelectedIndexChanged += new System.EventHandler(this.cmbTargetType_SelectedIndexChanged);
            // 
            // lblTargetAction
            // 
            this.lblTargetAction.AutoSize = true;
            this.lblTargetAction.Location = new System.Drawing.Point(9, 87);
            this.lblTargetAction.Margin = new System.Windows.Forms.Padding(9, 9, 0, 9);
            this.lblTargetAction.Name = "lblTargetAction";
            this.lblTargetAction.Size = new System.Drawing.Size(74, 13);
            this.lblTargetAction.TabIndex = 5;
            this.lblTargetAction.Text = "Target &Action:";
            // 
            // lblTargetName
            // 
            this.lblTargetName.AutoSize = true;
            this.lblTargetName.Location = new System.Drawing.Point(9, 25);
            this.lblTargetName.Margin = new System.Windows.Forms.Padding(9, 9, 0, 9);
            this.lblTargetName.Name = "lblTargetName";
            this.lblTargetName.Size = new System.Drawing.Size(75, 13);
            this.lblTargetName.TabIndex = 1;
            this.lblTargetName.Text = "Target &Name: ";
            // 
            // lblTargetType
            // 
            this.lblTargetType.AutoSize = true;
            this.lblTargetType.Location = new System.Drawing.Point(9, 56);
            this.lblTargetType.Margin = new System.Windows.Forms.Padding(9, 9, 0, 9);
            this.lblTargetType.Name = "lblTargetType";
            this.lblTargetType.Size = new System.Drawing.Size(68, 13);
            this.lblTargetType.TabIndex = 3;
            this.lblTargetType.Text = "Target &Type:";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Location = new System.Drawing.Point(8, 246);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(446, 39);
            this.pnlButtons.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(0, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(371, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // TargetAddEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(462, 286);
            this.Controls.Add(this.gbTargetAdd);
            this.Controls.Add(this.pnlButtons);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 320);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(470, 320);
            this.Name = "TargetAddEditForm";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowInTaskbar = false;
            this.Text = "Add New Target";
            this.AcceptButton = this.btnSave;
            this.gbTargetAdd.ResumeLayout(false);
            this.gbTargetAdd.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent()
        #endregion Designer Code
    }
}
