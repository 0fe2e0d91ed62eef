/*
 * Shows the licence and entitlement status for the scope node that owns this form view, and lets
 * the user turn usage tracking on or off. When the node raises Refreshed, ShowDetailedInfo runs a
 * chain of modal progress dialogs: it checks that licence credentials exist (offering an update
 * form if they don't), fetches entitlement info, reads the tracking flag, then fills labels and
 * builds one row per module in pnlModules. Layout shifts are computed from designer positions that
 * the constructor records right after InitializeComponent. The fields savedError and
 * lastFailedDetail carry error text from the last fetch to the two link handlers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.ManagementConsole;
using System.Drawing;
using System.Data;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.Licensing.Common;
using Sage.Common.Logging;

namespace CalbeLorAdmin.MMCSnapIn
{
	public class RegisteringControl : BaseControl
	{
		/// <summary>
		/// ShowDetailedInfo resets the link to this text on every refresh, and swaps in
		/// CURRENTISSUE_NOISSUE when no saved error string exists.
		/// </summary>
		private const string CURRENTISSUE_DEFAULT = "View current issues";
		private const string CURRENTISSUE_NOISSUE = "No Issue";
		/// <summary>
		/// Parameter name written to tblParameters whenever the checkbox changes.
		/// </summary>
		private const string TRACKING_ENABLED = "TrackingEnabled";
		/// <summary>
		/// Designer height of pnlSystemUsageInfo, recorded once. ResetNonSubscriptionRelatedUi
		/// always shrinks from this baseline, so repeated refreshes never compound a reduction.
		/// </summary>
		private readonly int pnlSystemUsageInfoHeightDefault;
		/// <summary>
		/// Vertical pitch in pixels of one row. It spaces the module rows, sets the per-row shrink
		/// of the usage panel, and is the top margin of the heading labels.
		/// </summary>
		const int lineSpacing = 25;
		/// <summary>
		/// These four designer locations are the baseline that ResetNonSubscriptionRelatedUi
		/// subtracts from or restores.
		/// </summary>
		private Point moduleLabelTopLeftDefault;
		private Point modulePanelTopLeftDefault;
		private Point analyticsLabelTopLeftDefault;
		private Point analyticsPanelTopLeftDefault;

		private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();
		/// <summary>
		/// Only updated when entitlement info comes back non-null, so they can keep text from an
		/// earlier refresh.
		/// </summary>
		private string savedError = string.Empty;
		private string lastFailedDetail = string.Empty;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.Label lblLicenceInfo;
		public System.Windows.Forms.Label lblMaxUser;
		public System.Windows.Forms.Label lblDays2Exp;
		public System.Windows.Forms.Label lblDays2ExpVal;
		public System.Windows.Forms.Label lblMaxUserVal;
		private System.Windows.Forms.Label lblSystemUsageInfo;
		private System.Windows.Forms.Panel pnlModules;
		private System.Windows.Forms.Label lblModules;
		private System.Windows.Forms.Panel pnlSystemUsageInfo;
		public System.Windows.Forms.Label lblRegisteredSoftware;
		public System.Windows.Forms.Label lblRegisteredSoftwareVal;
		public System.Windows.Forms.Label lbl_SoftwareValidFrom;
		public System.Windows.Forms.Label lbl_SoftwareValidFromVal;
		public System.Windows.Forms.Label lbl_ValidToDate;
		public System.Windows.Forms.Label lbl_ValidToDateVal;

		public System.Windows.Forms.Label lbl_NoOfNamedUsers;
		public System.Windows.Forms.Label lbl_NoOfNamedUsersVal;
		public System.Windows.Forms.Label lbl_NamedUserAssigned;
		public System.Windows.Forms.Label lbl_NamedUserAssignedVal;

		private System.Windows.Forms.Panel pnlEntitlement;
		private System.Windows.Forms.LinkLabel linkLastFailedError;
		public System.Windows.Forms.Label lbl_LastFailedLicFetch;
		public System.Windows.Forms.Label lbl_LastFailedLicFetchVal;
		public System.Windows.Forms.Label lbl_LastSuccessLicFetch;
		public System.Windows.Forms.Label lbl_LastSuccessLicFetchVal;
		private System.Windows.Forms.Label lbl_LicenceFileInfo;
		private System.Windows.Forms.LinkLabel linkReplaceEntitlement;
		private System.Windows.Forms.LinkLabel linkCurrentIssue;
		public System.Windows.Forms.Label label2;
		private Label lblAnalytics;
		private Panel pnlAnalytics;
		public Label lblAnalyticsEnabled;
		private CheckBox chkAnalytics;

		public RegisteringControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Must follow InitializeComponent, because only then do the controls hold their
			// designer sizes and positions.
			pnlSystemUsageInfoHeightDefault = pnlSystemUsageInfo.Height;
			moduleLabelTopLeftDefault = lblModules.Location;
			modulePanelTopLeftDefault = pnlModules.Location;
			analyticsLabelTopLeftDefault = lblAnalytics.Location;
			analyticsPanelTopLeftDefault = pnlAnalytics.Location;
			lblLicenceInfo.Location = new Point(10, 10);
		}

		/// <summary>
		/// The cast requires the parent's scope node to be a RegisteringNode; any other node type
		/// throws InvalidCastException. From then on, each Refreshed event redraws this view.
		/// </summary>
		protected override void OnIFormViewControlInitialize(FormView parent)
		{
			RegisteringNode rn = (RegisteringNode)parent.ScopeNode;
			rn.Refreshed += new EventHandler(RegisteringNode_Refreshed);
			rn.needRefresh = true;
		}
		private void RegisteringNode_Refreshed(object sender, EventArgs e)
		{
			OnRefresh();
		}
		public string LicenceInfoText
		{
			get { return this.lblLicenceInfo.Text; }
			set { this.lblLicenceInfo.Text = value; }
		}
		public void ShowLicenceInfoText(bool show)
		{
			this.lblLicenceInfo.Visible = show;
		}
		public void SetVisibility(bool visible)
		{
			// Removing the dynamic module rows first stops a rebuild from stacking new rows on top
			// of old ones.
			pnlModules.Controls.Clear();
			pnlModules.Visible = visible;
			lblModules.Visible = visible;

			lblSystemUsageInfo.Visible = visible;
			pnlSystemUsageInfo.Visible = visible;

			// The plain status label takes the opposite state to the licence panels, so exactly
			// one of the two views shows.
			lblLicenceInfo.Visible = !visible;
			lbl_LicenceFileInfo.Visible = visible;
			pnlEntitlement.Visible = visible;
		}
		public void OnRefresh()
		{
			this.ShowDetailedInfo();
		}
		private void RefreshDelegates_Refresh( object sender, EventArgs e)
		{
			this.OnRefresh();
		}
		/// <summary>
		/// After refreshing, either starts a logon when the app is not authenticated or rebuilds
		/// the standard nodes.
		/// </summary>
		public void RegisteringControlUpdate()
		{
			this.lblLicenceInfo.Text = txtres.Page_Licence_SystemEnabled;

			ShowDetailedInfo();
			
			if (App.Authenticated == false)
			{
				SAASnapIn.Current.Logon();
			}
			else
			{
				// reflect logged on state
				SAASnapIn.Current.CreateStdNodes();
			}
		}

		/// <summary>
		/// ShowDetailedInfo
		/// </summary>
		public void ShowDetailedInfo()
		{
			// These three results are filled in by the steps below. At the end,
			// userHasCurrentLicence decides whether any details are drawn.
			ISoftwareEntitlement entitlement = null;
			CustomerEntitlement entitlementInformation = null;
			bool userHasCurrentLicence = false;

			linkCurrentIssue.Text = CURRENTISSUE_DEFAULT;
			this.lblLicenceInfo.ResetText();
			if (SAASnapIn.Current.CloudHosted)
			{
				// Nothing in this method makes the link visible again, so it stays hidden for the
				// control's lifetime.
				linkReplaceEntitlement.Visible = false;
			}
			try
			{
				bool siteHasCurrentLicence = false;
				// ShowDialog blocks until AsyncAction finishes. The lambda writes to the captured
				// local, which is read only after the dialog closes.
				using (var progress = new AsyncProgressForm())
				{
					progress.SetupAction += () => { progress.Message = "Checking licence..."; return true; };
					progress.AsyncAction += (obj, args) => siteHasCurrentLicence = SrvcAcc.LicenceCredentialsExist();
					progress.ShowDialog(this);
				}

				if (!siteHasCurrentLicence)
				{
					// Pressing OK counts as licensed, but entitlement stays null, so drawing stops
					// at the null check after SetVisibility.
					using (UpdateForm licenceUpdateForm = new UpdateForm())
					{
						DialogResult dialogResult = licenceUpdateForm.ShowDialog();
						if (dialogResult == DialogResult.OK)
						{
							userHasCurrentLicence = true;
						}
						else
						{
							lblLicenceInfo.Text = txtres.Page_Licence_SystemNotEnabled;
						}
					}
				}
				else
				{
					LicencingOperationResult<CustomerEntitlement> info = null;
					using (var progress = new AsyncProgressForm())
					{
						progress.SetupAction += () => { progress.Message = "Checking entitlement..."; return true; };
						// The call's return value is negated, so the flag is true exactly when
						// GetCustomerEntitlementInfo returns false.
						progress.AsyncAction += (obj, args) => userHasCurrentLicence = 
							!SrvcAcc.GetCustomerEntitlementInfo(this, out info);
						progress.ShowDialog(this);
					}

					entitlementInformation = info.Object;
					if (entitlementInformation != null)
					{
						// DateTime.MinValue is shown as an empty string instead of a date.
						lbl_LastSuccessLicFetchVal.Text = entitlementInformation.LastSuccessfulEntitlementFetch == DateTime.MinValue ? string.Empty :
						entitlementInformation.LastSuccessfulEntitlementFetch.ToLongDateString();
						lbl_LastFailedLicFetchVal.Text = entitlementInformation.LastFailedEntitlementFetch == DateTime.MinValue ? string.Empty :
							string.Format("{0} {1}",entitlementInformation.LastFailedEntitlementFetch.ToLongDateString(), entitlementInformation.LastFailedEntitlementFetch.ToLongTimeString());
						
						linkCurrentIssue.Enabled = !string.IsNullOrEmpty(entitlementInformation.SavedErrorString);
						if (!linkCurrentIssue.Enabled) linkCurrentIssue.Text = CURRENTISSUE_NOISSUE;
						linkLastFailedError.Visible = !string.IsNullOrEmpty(entitlementInformation.EntitlementFetchError);
						savedError = entitlementInformation.SavedErrorString;
						lastFailedDetail = entitlementInformation.EntitlementFetchError;
						entitlement = entitlementInformation.LicencedSoftware;
					}

					// Returning here skips the tracking check and SetVisibility, so panel
					// visibility stays as an earlier refresh left it unless entitlement is null.
					if (entitlement == null || !string.IsNullOrEmpty(info.ErrorString))
					{
						if( entitlement == null) 
						{
							lblLicenceInfo.Text = txtres.Page_Licence_NoValidLicence;
							lblLicenceInfo.Visible = true;
							lblSystemUsageInfo.Visible = false;
							pnlSystemUsageInfo.Visible = false;
							lblModules.Visible = false;
							pnlModules.Visible = false;
						}
						if (!string.IsNullOrEmpty(info.ErrorString))
						{
							MsgBox.Exclamation(info.ErrorString);
						}
						return;
					}
				}
			}
			catch (Exception ex)
			{
				//exception needs to be logged 
				_logger.Error(ex.Message);
			}
			//test for analytics Checked
			try
			{
				bool trackingEnabled = false;
				using (var progress = new AsyncProgressForm())
				{
					progress.SetupAction += () => { progress.Message = "Checking tracking..."; return true; };
					// Only the out value is used; the call's return value is ignored.
					progress.AsyncAction += (obj, args) => SrvcAcc.GetTrackingEnabled(this, out trackingEnabled);
					progress.ShowDialog(this);
				}
				// Changing Checked raises chkAnalytics_CheckedChanged, which writes the value back
				// through another progress dialog. Setting the same value raises nothing.
				chkAnalytics.Checked = trackingEnabled;
			}
			catch (Exception ex)
			{
				//exception needs to be logged 
				_logger.Error(ex.Message);
			}
			this.SetVisibility(userHasCurrentLicence);

			if (!userHasCurrentLicence)
			{
				return;
			}

			// Reached with a licence flag but no entitlement, for example after UpdateForm returns
			// OK or after an exception in the first block.
			if (entitlement == null || entitlementInformation == null) 
			{
				return;
			}
			// Sets row visibility and panel positions for the software type before any values are
			// written.
			ResetNonSubscriptionRelatedUi(entitlement);
			//Fill up
			lblRegisteredSoftwareVal.Text = entitlement.SoftwareName;

			lbl_SoftwareValidFromVal.Text = entitlement.ValidFrom.ToLongDateString();
			lbl_ValidToDateVal.Text = entitlement.ValidTo.ToLongDateString();
			// Formatting with the invariant culture keeps the counts independent of the user's
			// regional settings.
			lblMaxUserVal.Text = entitlement.TotalNumberOfConcurrentUser.ToString(System.Globalization.CultureInfo.InvariantCulture);
			lbl_NoOfNamedUsersVal.Text = entitlement.NumberOfLicenceNamedWebUsers.ToString(System.Globalization.CultureInfo.InvariantCulture);
			lbl_NamedUserAssignedVal.Text = entitlement.NumberOfActualNamedWebUsers.ToString(System.Globalization.CultureInfo.InvariantCulture);

			if (!entitlement.IsValid)
			{
				lblLicenceInfo.Text = "Licence Expired";
				lblLicenceInfo.Visible = true;
				// The days value is passed through Math.Abs before formatting, so a value of -12
				// is shown as 12 in the expired message.
				lblDays2ExpVal.Text = string.Format(txtres.Page_Licence_SystemExpired, Math.Abs(entitlement.DaysLeftUntilLicenceExpiry));
				lblDays2ExpVal.Font = new System.Drawing.Font(lblDays2ExpVal.Font, System.Drawing.FontStyle.Bold);
				lblDays2ExpVal.ForeColor = System.Drawing.Color.SlateGray;
			}
			else
			{
				lblDays2ExpVal.Text = entitlement.DaysLeftUntilLicenceExpiry.ToString();
				lblDays2ExpVal.Font = new System.Drawing.Font(lblDays2ExpVal.Font, System.Drawing.FontStyle.Regular);
				lblDays2ExpVal.ForeColor = System.Drawing.SystemColors.ControlText;
			}

			// Starts at 13, the same y as the first designer row. Each drawn row adds 25, so after
			// three rows top is 88.
			int top = 13;
			// Display licenced modules, if any
			if (entitlement.Modules != null && entitlement.Modules.Count > 0)
			{
				foreach (ModuleEntitlement module in entitlement.Modules)
				{
					// Modules with this display name get no row and do not advance top.
					if (module.ModuleDisplayName != "Sage 200 Bank Feeds")
					{
						Label moduleName = new Label();
						moduleName.AutoSize = true;
						moduleName.Text = module.ModuleDisplayName;
						moduleName.Location = new Point(11, top);
						moduleName.ForeColor = SystemColors.ControlText;
						moduleName.UseMnemonic = false;
						pnlModules.Controls.Add(moduleName);

						Label enabled = new Label();
						enabled.AutoSize = true;
						enabled.Text = module.Enabled ? "Enabled" : "Not enabled";
						enabled.Location = new Point(200, top);
						enabled.ForeColor = SystemColors.ControlText;
						// The name label reuses the status label's font at regular weight. Bold is
						// applied only to the status of enabled modules.
						moduleName.Font = new Font(enabled.Font, FontStyle.Regular);
						if (module.Enabled)
						{
							enabled.Font = new Font(enabled.Font, FontStyle.Bold);
						}
						else
						{
							moduleName.ForeColor = SystemColors.GrayText;
							enabled.ForeColor = SystemColors.GrayText;
						}
						pnlModules.Controls.Add(enabled);

						top += lineSpacing;
					}
				}
			}
			else
			{
				// Display no module info
				Label moduleName = new Label();
				moduleName.AutoSize = true;
				moduleName.Text = "No module info found.";
				moduleName.Location = new Point(11, top);
				moduleName.ForeColor = SystemColors.ControlText;
				pnlModules.Controls.Add(moduleName);

				top += lineSpacing;
			}

			{
				// The panel is resized to the drawn rows plus one spare line. With two rows, top
				// is 63 and the new height is 88; from a height of 184, heightDiff is 96, which is
				// added to pnlAnalytics.Top. The Fixed-term case of ResetNonSubscriptionRelatedUi
				// never resets pnlAnalytics, so there its Top keeps the sum of earlier
				// adjustments.
				var heightDiff = pnlModules.Size.Height - (top + lineSpacing);
				pnlModules.Size = new System.Drawing.Size(pnlModules.Width, top + lineSpacing);
				pnlAnalytics.Top += heightDiff;
			}
		}
		private void ResetNonSubscriptionRelatedUi(ISoftwareEntitlement licencedSoftware)
		{
			// A SoftwareID matching no case leaves visibility and layout exactly as the previous
			// refresh left them.
			switch (licencedSoftware.SoftwareID)
			{
				// Restores every date row and the designer layout of the usage and module areas.
				// The analytics positions are not restored here.
				case "Sage.UK.MMD.200":
					lbl_SoftwareValidFrom.Visible = true; ;
					lbl_SoftwareValidFromVal.Visible = true; ;

					lbl_ValidToDate.Visible = true; ;
					lbl_ValidToDateVal.Visible = true; ;

					lblDays2Exp.Visible = true; ;
					lblDays2ExpVal.Visible = true; 
					pnlSystemUsageInfo.Height = pnlSystemUsageInfoHeightDefault;
					lblModules.Location = moduleLabelTopLeftDefault;
					pnlModules.Location = modulePanelTopLeftDefault;
					break;
				// Only rows that are still visible are hidden and counted. Visibility persists
				// between refreshes, so a second refresh counts 0 and leaves the layout alone.
				case "Sage.UK.MMD.200Subscription":
				case "Sage.UK.MMD.200Online":
					int totalCount = 0;
					if (lbl_SoftwareValidFrom.Visible)
					{
						lbl_SoftwareValidFrom.Visible = false;
						lbl_SoftwareValidFromVal.Visible = false;
						totalCount++;
					}

					if (lbl_ValidToDate.Visible)
					{
						lbl_ValidToDate.Visible = false;
						lbl_ValidToDateVal.Visible = false;
						totalCount++;
					}
					//Days left to Expire
					if (lblDays2Exp.Visible)
					{
						lblDays2Exp.Visible = false;
						lblDays2ExpVal.Visible = false;
						totalCount++;
					}
					if (totalCount > 0)
					{
						// With designer values and three rows hidden, the reduction is 75. The
						// panel height becomes 190 - 75 = 115, and lblModules moves from y 446 to
						// 371.
						var panelReduction = lineSpacing * totalCount;
						pnlSystemUsageInfo.Height = pnlSystemUsageInfoHeightDefault - panelReduction;
						Point pnlSystemUsageInfo_modulesLabelLocation = new Point(moduleLabelTopLeftDefault.X,
							moduleLabelTopLeftDefault.Y - panelReduction);
						lblModules.Location = pnlSystemUsageInfo_modulesLabelLocation;
						Point pnlSystemUsageInfo_modulesPanelLocation = new Point(modulePanelTopLeftDefault.X,
							modulePanelTopLeftDefault.Y - panelReduction);
						pnlModules.Location = pnlSystemUsageInfo_modulesPanelLocation;
						Point pnlSystemUsageInfo_analyticsLabelLocation = new Point(analyticsLabelTopLeftDefault.X,
							analyticsLabelTopLeftDefault.Y - panelReduction);
						lblAnalytics.Location = pnlSystemUsageInfo_analyticsLabelLocation;
						Point pnlSystemUsageInfo_analyticsPanelLocation = new Point(analyticsPanelTopLeftDefault.X,
							analyticsPanelTopLeftDefault.Y - panelReduction);
						pnlAnalytics.Location = pnlSystemUsageInfo_analyticsPanelLocation;
					}
					break;
			}
		}

		private void linkReplaceEntitlement_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LicencingOperationResult<bool> error;
			// Runs synchronously without a progress dialog. An error string from the out result is
			// shown, then the whole view is redrawn.
			SrvcAcc.ForceRefreshLicence(this,out error);
			if (!string.IsNullOrEmpty(error.ErrorString))
			{
				MsgBox.Exclamation(error.ErrorString);
			}
			this.ShowDetailedInfo();
		}
		private void linkCurrentIssue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Shows the saved error from the last ShowDetailedInfo run; does nothing when that
			// text is empty.
			if (!string.IsNullOrEmpty(savedError))
			{
				ScrollableMsg sMsg = new ScrollableMsg(savedError, "Sage 200 Licencing Issues");
				sMsg.ShowDialog(this);
			}
		}

		/// <summary>
		/// Wired to Click rather than LinkClicked. The link is only visible when the last fetch
		/// error text was non-empty.
		/// </summary>
		private void linkLastFailedError_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(lastFailedDetail))
			{
				ScrollableMsg sMsg = new ScrollableMsg(lastFailedDetail, "Sage 200 Licencing Last Failed Detail");
				sMsg.ShowDialog(this);
			}
		}

		/// <summary>
		/// Fires on every change of Checked, including the assignment inside ShowDetailedInfo. Each
		/// time, it saves a one-row ParametersList whose value is the bool as text ("True" or
		/// "False").
		/// </summary>
		private void chkAnalytics_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				using (var progress = new AsyncProgressForm())
				{
					progress.SetupAction += () => { progress.Message = "Setting tracking..."; return true; };
					progress.AsyncAction += (obj, args) =>
					{
						ParametersList appParamList = new ParametersList(); // Save the AppParam values to the database
						ParametersList.tblParametersRow appParamListrow = appParamList.tblParameters.NewtblParametersRow();
						appParamListrow.ParameterName = TRACKING_ENABLED;
						appParamListrow.ParameterValue = chkAnalytics.Checked.ToString();
						appParamList.tblParameters.AddtblParametersRow(appParamListrow);
						SrvcAcc.ParametersUpdate(this, appParamList);
					};
					progress.ShowDialog(this);
				}
			}
			catch (Exception ex)
			{
				//exception needs to be logged 
				_logger.Error(ex.Message);
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisteringControl));
			this.lblLicenceInfo = new System.Windows.Forms.Label();
			this.lblMaxUser = new System.Windows.Forms.Label();
			this.lblDays2ExpVal = new System.Windows.Forms.Label();
			this.lblMaxUserVal = new System.Windows.Forms.Label();
			this.lblDays2Exp = new System.Windows.Forms.Label();
			this.lblSystemUsageInfo = new System.Windows.Forms.Label();
			this.pnlModules = new System.Windows.Forms.Panel();
			this.lblModules = new System.Windows.Forms.Label();
			this.pnlSystemUsageInfo = new System.Windows.Forms.Panel();
			this.lbl_NamedUserAssigned = new System.Windows.Forms.Label();
			this.lbl_NamedUserAssignedVal = new System.Windows.Forms.Label();
			this.lbl_NoOfNamedUsers = new System.Windows.Forms.Label();
			this.lbl_NoOfNamedUsersVal = new System.Windows.Forms.Label();
			this.lbl_ValidToDate = new System.Windows.Forms.Label();
			this.lblRegisteredSoftware = new System.Windows.Forms.Label();
			this.lblRegisteredSoftwareVal = new System.Windows.Forms.Label();
			this.lbl_ValidToDateVal = new System.Windows.Forms.Label();
			this.lbl_SoftwareValidFrom = new System.Windows.Forms.Label();
			this.lbl_SoftwareValidFromVal = new System.Windows.Forms.Label();
			this.pnlEntitlement = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.linkCurrentIssue = new System.Windows.Forms.LinkLabel();
			this.linkReplaceEntitlement = new System.Windows.Forms.LinkLabel();
			this.linkLastFailedError = new System.Windows.Forms.LinkLabel();
			this.lbl_LastFailedLicFetch = new System.Windows.Forms.Label();
			this.lbl_LastFailedLicFetchVal = new System.Windows.Forms.Label();
			this.lbl_LastSuccessLicFetch = new System.Windows.Forms.Label();
			this.lbl_LastSuccessLicFetchVal = new System.Windows.Forms.Label();
			this.lbl_LicenceFileInfo = new System.Windows.Forms.Label();
			this.lblAnalytics = new System.Windows.Forms.Label();
			this.pnlAnalytics = new System.Windows.Forms.Panel();
			this.chkAnalytics = new System.Windows.Forms.CheckBox();
			this.lblAnalyticsEnabled = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbLogoRight)).BeginInit();
			this.pnlSystemUsageInfo.SuspendLayout();
			this.pnlEntitlement.SuspendLayout();
			this.pnlAnalytics.SuspendLayout();
			this.SuspendLayout();
			//
			// lblDescription
			//
			this.lblDescription.Size = new System.Drawing.Size(41774, 47);
			this.lblDescription.Text = "Welcome to System Administration Application. ";
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(32, 595);
			this.lblTitle.Size = new System.Drawing.Size(63, 16);
			this.lblTitle.Text = "Licence";
			this.lblTitle.Visible = false;
			//
			// pbLogo
			//
			this.pbLogo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pbLogo.MinimumSize = new System.Drawing.Size(378, 0);
			this.pbLogo.Size = new System.Drawing.Size(522, 55);
			this.pbLogoRight.Location = new System.Drawing.Point(522, 0);
			// 
			// lblLicenceInfo
			// 
			this.lblLicenceInfo.AutoSize = true;
			this.lblLicenceInfo.Dock = DockStyle.Top;
			this.lblLicenceInfo.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblLicenceInfo.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblLicenceInfo.Location = new System.Drawing.Point(0, 55);
			this.lblLicenceInfo.Name = "lblLicenceInfo";
			this.lblLicenceInfo.Size = new System.Drawing.Size(107, 16);
			this.lblLicenceInfo.TabIndex = 3;
			this.lblLicenceInfo.Text = "lblLicenceInfo";
			this.lblLicenceInfo.Visible = false;
			// 
			// lblMaxUser
			// 
			this.lblMaxUser.AutoSize = true;
			this.lblMaxUser.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblMaxUser.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblMaxUser.Location = new System.Drawing.Point(11, 38);
			this.lblMaxUser.Name = "lblMaxUser";
			this.lblMaxUser.Size = new System.Drawing.Size(67, 14);
			this.lblMaxUser.TabIndex = 8;
			this.lblMaxUser.Text = "No of users:";
			// 
			// lblDays2ExpVal
			// 
			this.lblDays2ExpVal.AutoSize = true;
			this.lblDays2ExpVal.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblDays2ExpVal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblDays2ExpVal.Location = new System.Drawing.Point(200, 163);
			this.lblDays2ExpVal.Name = "lblDays2ExpVal";
			this.lblDays2ExpVal.Size = new System.Drawing.Size(98, 14);
			this.lblDays2ExpVal.TabIndex = 13;
			this.lblDays2ExpVal.Text = "Days left to expire:";
			// 
			// lblMaxUserVal
			// 
			this.lblMaxUserVal.AutoSize = true;
			this.lblMaxUserVal.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblMaxUserVal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblMaxUserVal.Location = new System.Drawing.Point(200, 38);
			this.lblMaxUserVal.Name = "lblMaxUserVal";
			this.lblMaxUserVal.Size = new System.Drawing.Size(67, 14);
			this.lblMaxUserVal.TabIndex = 12;
			this.lblMaxUserVal.Text = "No of users:";
			// 
			// lblDays2Exp
			// 
			this.lblDays2Exp.AutoSize = true;
			this.lblDays2Exp.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblDays2Exp.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblDays2Exp.Location = new System.Drawing.Point(11, 163);
			this.lblDays2Exp.Name = "lblDays2Exp";
			this.lblDays2Exp.Size = new System.Drawing.Size(151, 14);
			this.lblDays2Exp.TabIndex = 9;
			this.lblDays2Exp.Text = "Days left until licence expires:";
			// 
			// lblSystemUsageInfo
			// 
			this.lblSystemUsageInfo.AutoSize = true;
			this.lblSystemUsageInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblSystemUsageInfo.ForeColor = System.Drawing.Color.SlateGray;
			this.lblSystemUsageInfo.Location = new System.Drawing.Point(3, 224);
			this.lblSystemUsageInfo.Margin = new System.Windows.Forms.Padding(3, lineSpacing, 3, 5);
			this.lblSystemUsageInfo.Name = "lblSystemUsageInfo";
			this.lblSystemUsageInfo.Size = new System.Drawing.Size(146, 16);
			this.lblSystemUsageInfo.TabIndex = 14;
			this.lblSystemUsageInfo.Text = "Licensing Information";
			// 
			// pnlModules
			// 
			this.pnlModules.Location = new System.Drawing.Point(6, 467);
			this.pnlModules.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.pnlModules.Name = "pnlModules";
			this.pnlModules.Size = new System.Drawing.Size(390, 184);
			this.pnlModules.TabIndex = 15;
			// 
			// lblModules
			// 
			this.lblModules.AutoSize = true;
			this.lblModules.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblModules.ForeColor = System.Drawing.Color.SlateGray;
			this.lblModules.Location = new System.Drawing.Point(3, 446);
			this.lblModules.Margin = new System.Windows.Forms.Padding(3, lineSpacing, 3, 5);
			this.lblModules.Name = "lblModules";
			this.lblModules.Size = new System.Drawing.Size(181, 16);
			this.lblModules.TabIndex = 16;
			this.lblModules.Text = "Sage 200 Optional Modules";
			// 
			// pnlSystemUsageInfo
			// 
			this.pnlSystemUsageInfo.Controls.Add(this.lbl_NamedUserAssigned);
			this.pnlSystemUsageInfo.Controls.Add(this.lbl_NamedUserAssignedVal);
			this.pnlSystemUsageInfo.Controls.Add(this.lbl_NoOfNamedUsers);
			this.pnlSystemUsageInfo.Controls.Add(this.lbl_NoOfNamedUsersVal);
			this.pnlSystemUsageInfo.Controls.Add(this.lbl_ValidToDate);
			this.pnlSystemUsageInfo.Controls.Add(this.lblRegisteredSoftware);
			this.pnlSystemUsageInfo.Controls.Add(this.lblRegisteredSoftwareVal);
			this.pnlSystemUsageInfo.Controls.Add(this.lbl_ValidToDateVal);
			this.pnlSystemUsageInfo.Controls.Add(this.lbl_SoftwareValidFrom);
			this.pnlSystemUsageInfo.Controls.Add(this.lbl_SoftwareValidFromVal);
			this.pnlSystemUsageInfo.Controls.Add(this.lblMaxUser);
			this.pnlSystemUsageInfo.Controls.Add(this.lblMaxUserVal);
			this.pnlSystemUsageInfo.Controls.Add(this.lblDays2ExpVal);
			this.pnlSystemUsageInfo.Controls.Add(this.lblDays2Exp);
			this.pnlSystemUsageInfo.Location = new System.Drawing.Point(6, 245);
			this.pnlSystemUsageInfo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.pnlSystemUsageInfo.Name = "pnlSystemUsageInfo";
			this.pnlSystemUsageInfo.Size = new System.Drawing.Size(390, 190);
			this.pnlSystemUsageInfo.TabIndex = 17;
			// 
			// lbl_NamedUserAssigned
			// 
			this.lbl_NamedUserAssigned.AutoSize = true;
			this.lbl_NamedUserAssigned.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbl_NamedUserAssigned.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl_NamedUserAssigned.Location = new System.Drawing.Point(11, 88);
			this.lbl_NamedUserAssigned.Name = "lbl_NamedUserAssigned";
			this.lbl_NamedUserAssigned.Size = new System.Drawing.Size(139, 14);
			this.lbl_NamedUserAssigned.TabIndex = 24;
			this.lbl_NamedUserAssigned.Text = "No of web users assigned:";
			// 
			// lbl_NamedUserAssignedVal
			// 
			this.lbl_NamedUserAssignedVal.AutoSize = true;
			this.lbl_NamedUserAssignedVal.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbl_NamedUserAssignedVal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl_NamedUserAssignedVal.Location = new System.Drawing.Point(200, 88);
			this.lbl_NamedUserAssignedVal.Name = "lbl_NamedUserAssignedVal";
			this.lbl_NamedUserAssignedVal.Size = new System.Drawing.Size(174, 14);
			this.lbl_NamedUserAssignedVal.TabIndex = 25;
			this.lbl_NamedUserAssignedVal.Text = "No of named web users assigned:";
			// 
			// lbl_NoOfNamedUsers
			// 
			this.lbl_NoOfNamedUsers.AutoSize = true;
			this.lbl_NoOfNamedUsers.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbl_NoOfNamedUsers.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl_NoOfNamedUsers.Location = new System.Drawing.Point(11, 63);
			this.lbl_NoOfNamedUsers.Name = "lbl_NoOfNamedUsers";
			this.lbl_NoOfNamedUsers.Size = new System.Drawing.Size(92, 14);
			this.lbl_NoOfNamedUsers.TabIndex = 22;
			this.lbl_NoOfNamedUsers.Text = "No of web users:";
			// 
			// lbl_NoOfNamedUsersVal
			// 
			this.lbl_NoOfNamedUsersVal.AutoSize = true;
			this.lbl_NoOfNamedUsersVal.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbl_NoOfNamedUsersVal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl_NoOfNamedUsersVal.Location = new System.Drawing.Point(200, 63);
			this.lbl_NoOfNamedUsersVal.Name = "lbl_NoOfNamedUsersVal";
			this.lbl_NoOfNamedUsersVal.Size = new System.Drawing.Size(127, 14);
			this.lbl_NoOfNamedUsersVal.TabIndex = 23;
			this.lbl_NoOfNamedUsersVal.Text = "No of named web users:";
			// 
			// lbl_ValidToDate
			// 
			this.lbl_ValidToDate.AutoSize = true;
			this.lbl_ValidToDate.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbl_ValidToDate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl_ValidToDate.Location = new System.Drawing.Point(11, 138);
			this.lbl_ValidToDate.Name = "lbl_ValidToDate";
			this.lbl_ValidToDate.Size = new System.Drawing.Size(47, 14);
			this.lbl_ValidToDate.TabIndex = 20;
			this.lbl_ValidToDate.Text = "Valid To:";
			// 
			// lblRegisteredSoftware
			// 
			this.lblRegisteredSoftware.AutoSize = true;
			this.lblRegisteredSoftware.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblRegisteredSoftware.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblRegisteredSoftware.Location = new System.Drawing.Point(11, 13);
			this.lblRegisteredSoftware.Name = "lblRegisteredSoftware";
			this.lblRegisteredSoftware.Size = new System.Drawing.Size(111, 14);
			this.lblRegisteredSoftware.TabIndex = 16;
			this.lblRegisteredSoftware.Text = "Registered Software:";
			// 
			// lblRegisteredSoftwareVal
			// 
			this.lblRegisteredSoftwareVal.AutoSize = true;
			this.lblRegisteredSoftwareVal.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblRegisteredSoftwareVal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblRegisteredSoftwareVal.Location = new System.Drawing.Point(200, 13);
			this.lblRegisteredSoftwareVal.Name = "lblRegisteredSoftwareVal";
			this.lblRegisteredSoftwareVal.Size = new System.Drawing.Size(111, 14);
			this.lblRegisteredSoftwareVal.TabIndex = 17;
			this.lblRegisteredSoftwareVal.Text = "Registered Software:";
			// 
			// lbl_ValidToDateVal
			// 
			this.lbl_ValidToDateVal.AutoSize = true;
			this.lbl_ValidToDateVal.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbl_ValidToDateVal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl_ValidToDateVal.Location = new System.Drawing.Point(200, 138);
			this.lbl_ValidToDateVal.Name = "lbl_ValidToDateVal";
			this.lbl_ValidToDateVal.Size = new System.Drawing.Size(99, 14);
			this.lbl_ValidToDateVal.TabIndex = 21;
			this.lbl_ValidToDateVal.Text = "Valid To Date Value";
			// 
			// lbl_SoftwareValidFrom
			// 
			this.lbl_SoftwareValidFrom.AutoSize = true;
			this.lbl_SoftwareValidFrom.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbl_SoftwareValidFrom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl_SoftwareValidFrom.Location = new System.Drawing.Point(11, 113);
			this.lbl_SoftwareValidFrom.Name = "lbl_SoftwareValidFrom";
			this.lbl_SoftwareValidFrom.Size = new System.Drawing.Size(60, 14);
			this.lbl_SoftwareValidFrom.TabIndex = 18;
			this.lbl_SoftwareValidFrom.Text = "Valid From:";
			// 
			// lbl_SoftwareValidFromVal
			// 
			this.lbl_SoftwareValidFromVal.AutoSize = true;
			this.lbl_SoftwareValidFromVal.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbl_SoftwareValidFromVal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl_SoftwareValidFromVal.Location = new System.Drawing.Point(200, 113);
			this.lbl_SoftwareValidFromVal.Name = "lbl_SoftwareValidFromVal";
			this.lbl_SoftwareValidFromVal.Size = new System.Drawing.Size(87, 14);
			this.lbl_SoftwareValidFromVal.TabIndex = 19;
			this.lbl_SoftwareValidFromVal.Text = "Valid From Value";
			// 
			// pnlEntitlement
			// 
			this.pnlEntitlement.Controls.Add(this.label2);
			this.pnlEntitlement.Controls.Add(this.linkCurrentIssue);
			this.pnlEntitlement.Controls.Add(this.linkReplaceEntitlement);
			this.pnlEntitlement.Controls.Add(this.linkLastFailedError);
			this.pnlEntitlement.Controls.Add(this.lbl_LastFailedLicFetch);
			this.pnlEntitlement.Controls.Add(this.lbl_LastFailedLicFetchVal);
			this.pnlEntitlement.Controls.Add(this.lbl_LastSuccessLicFetch);
			this.pnlEntitlement.Controls.Add(this.lbl_LastSuccessLicFetchVal);
			this.pnlEntitlement.Location = new System.Drawing.Point(6, 95);
			this.pnlEntitlement.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.pnlEntitlement.Name = "pnlEntitlement";
			this.pnlEntitlement.Size = new System.Drawing.Size(390, 116);
			this.pnlEntitlement.TabIndex = 19;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Arial", 8.25F);
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(13, 61);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(75, 14);
			this.label2.TabIndex = 38;
			this.label2.Text = "Current issue:";
			// 
			// linkCurrentIssue
			// 
			this.linkCurrentIssue.AutoSize = true;
			this.linkCurrentIssue.Location = new System.Drawing.Point(203, 61);
			this.linkCurrentIssue.Name = "linkCurrentIssue";
			this.linkCurrentIssue.Size = new System.Drawing.Size(93, 13);
			this.linkCurrentIssue.TabIndex = 37;
			this.linkCurrentIssue.TabStop = true;
			this.linkCurrentIssue.Text = "View current issue";
			this.linkCurrentIssue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCurrentIssue_LinkClicked);
			// 
			// linkReplaceEntitlement
			// 
			this.linkReplaceEntitlement.AutoSize = true;
			this.linkReplaceEntitlement.Location = new System.Drawing.Point(13, 86);
			this.linkReplaceEntitlement.Name = "linkReplaceEntitlement";
			this.linkReplaceEntitlement.Size = new System.Drawing.Size(115, 13);
			this.linkReplaceEntitlement.TabIndex = 36;
			this.linkReplaceEntitlement.TabStop = true;
			this.linkReplaceEntitlement.Text = "Download new licence";
			this.linkReplaceEntitlement.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReplaceEntitlement_LinkClicked);
			// 
			// linkLastFailedError
			// 
			this.linkLastFailedError.AutoSize = true;
			this.linkLastFailedError.Location = new System.Drawing.Point(344, 36);
			this.linkLastFailedError.Name = "linkLastFailedError";
			this.linkLastFailedError.Size = new System.Drawing.Size(34, 13);
			this.linkLastFailedError.TabIndex = 35;
			this.linkLastFailedError.TabStop = true;
			this.linkLastFailedError.Text = "Detail";
			this.linkLastFailedError.Click += new System.EventHandler(this.linkLastFailedError_Click);
			// 
			// lbl_LastFailedLicFetch
			// 
			this.lbl_LastFailedLicFetch.AutoSize = true;
			this.lbl_LastFailedLicFetch.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbl_LastFailedLicFetch.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl_LastFailedLicFetch.Location = new System.Drawing.Point(13, 36);
			this.lbl_LastFailedLicFetch.Name = "lbl_LastFailedLicFetch";
			this.lbl_LastFailedLicFetch.Size = new System.Drawing.Size(125, 14);
			this.lbl_LastFailedLicFetch.TabIndex = 33;
			this.lbl_LastFailedLicFetch.Text = "Last failed licence fetch:";
			// 
			// lbl_LastFailedLicFetchVal
			// 
			this.lbl_LastFailedLicFetchVal.AutoSize = true;
			this.lbl_LastFailedLicFetchVal.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbl_LastFailedLicFetchVal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl_LastFailedLicFetchVal.Location = new System.Drawing.Point(203, 36);
			this.lbl_LastFailedLicFetchVal.Name = "lbl_LastFailedLicFetchVal";
			this.lbl_LastFailedLicFetchVal.Size = new System.Drawing.Size(125, 14);
			this.lbl_LastFailedLicFetchVal.TabIndex = 34;
			this.lbl_LastFailedLicFetchVal.Text = "Last failed licence fetch:";
			// 
			// lbl_LastSuccessLicFetch
			// 
			this.lbl_LastSuccessLicFetch.AutoSize = true;
			this.lbl_LastSuccessLicFetch.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbl_LastSuccessLicFetch.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl_LastSuccessLicFetch.Location = new System.Drawing.Point(13, 11);
			this.lbl_LastSuccessLicFetch.Name = "lbl_LastSuccessLicFetch";
			this.lbl_LastSuccessLicFetch.Size = new System.Drawing.Size(153, 14);
			this.lbl_LastSuccessLicFetch.TabIndex = 31;
			this.lbl_LastSuccessLicFetch.Text = "Last successful licence fetch:";
			// 
			// lbl_LastSuccessLicFetchVal
			// 
			this.lbl_LastSuccessLicFetchVal.AutoSize = true;
			this.lbl_LastSuccessLicFetchVal.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbl_LastSuccessLicFetchVal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbl_LastSuccessLicFetchVal.Location = new System.Drawing.Point(203, 11);
			this.lbl_LastSuccessLicFetchVal.Name = "lbl_LastSuccessLicFetchVal";
			this.lbl_LastSuccessLicFetchVal.Size = new System.Drawing.Size(153, 14);
			this.lbl_LastSuccessLicFetchVal.TabIndex = 32;
			this.lbl_LastSuccessLicFetchVal.Text = "Last successful licence fetch:";
			// 
			// lbl_LicenceFileInfo
			// 
			this.lbl_LicenceFileInfo.AutoSize = true;
			this.lbl_LicenceFileInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lbl_LicenceFileInfo.ForeColor = System.Drawing.Color.SlateGray;
			this.lbl_LicenceFileInfo.Location = new System.Drawing.Point(3, 75);
			this.lbl_LicenceFileInfo.Margin = new System.Windows.Forms.Padding(3, lineSpacing, 3, 5);
			this.lbl_LicenceFileInfo.Name = "lbl_LicenceFileInfo";
			this.lbl_LicenceFileInfo.Size = new System.Drawing.Size(174, 16);
			this.lbl_LicenceFileInfo.TabIndex = 20;
			this.lbl_LicenceFileInfo.Text = "Licensing File Information";
			// 
			// lblAnalytics
			// 
			this.lblAnalytics.AutoSize = true;
			this.lblAnalytics.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblAnalytics.ForeColor = System.Drawing.Color.SlateGray;
			this.lblAnalytics.Location = new System.Drawing.Point(3, 661);
			this.lblAnalytics.Margin = new System.Windows.Forms.Padding(3, lineSpacing, 3, 5);
			this.lblAnalytics.Name = "lblAnalytics";
			this.lblAnalytics.Size = new System.Drawing.Size(127, 16);
			this.lblAnalytics.TabIndex = 22;
			this.lblAnalytics.Text = "Sage 200 Analytics";
			// 
			// pnlAnalytics
			// 
			this.pnlAnalytics.Controls.Add(this.chkAnalytics);
			this.pnlAnalytics.Controls.Add(this.lblAnalyticsEnabled);
			this.pnlAnalytics.Location = new System.Drawing.Point(6, 682);
			this.pnlAnalytics.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.pnlAnalytics.Name = "pnlAnalytics";
			this.pnlAnalytics.Size = new System.Drawing.Size(390, 128);
			this.pnlAnalytics.TabIndex = 16;
			// 
			// chkAnalytics
			// 
			this.chkAnalytics.AutoSize = true;
			this.chkAnalytics.CheckAlign = ContentAlignment.MiddleRight;
			this.chkAnalytics.Location = new System.Drawing.Point(11, 10);
			this.chkAnalytics.Name = "chkAnalytics";
			this.chkAnalytics.Size = new System.Drawing.Size(167, 17);
			this.chkAnalytics.TabIndex = 23;
			this.chkAnalytics.Text = "Allow collection of usage data";
			this.chkAnalytics.UseVisualStyleBackColor = true;
			this.chkAnalytics.CheckedChanged += new System.EventHandler(this.chkAnalytics_CheckedChanged);
			// 
			// lblAnalyticsEnabled
			// 
			this.lblAnalyticsEnabled.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lblAnalyticsEnabled.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblAnalyticsEnabled.Location = new System.Drawing.Point(11, 30);
			this.lblAnalyticsEnabled.Name = "lblAnalyticsEnabled";
			this.lblAnalyticsEnabled.Size = new System.Drawing.Size(367, 85);
			this.lblAnalyticsEnabled.TabIndex = 22;
			this.lblAnalyticsEnabled.Text = resources.GetString("lblAnalyticsEnabled.Text");
			// 
			// RegisteringControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlAnalytics);
			this.Controls.Add(this.lblAnalytics);
			this.Controls.Add(this.lbl_LicenceFileInfo);
			this.Controls.Add(this.pnlEntitlement);
			this.Controls.Add(this.lblSystemUsageInfo);
			this.Controls.Add(this.pnlSystemUsageInfo);
			this.Controls.Add(this.pnlModules);
			this.Controls.Add(this.lblLicenceInfo);
			this.Controls.Add(this.lblModules);
			this.Name = "RegisteringControl";
			this.Size = new System.Drawing.Size(689, 787);
			this.Controls.SetChildIndex(this.lblTitle, 0);
			this.Controls.SetChildIndex(this.lblModules, 0);
			this.Controls.SetChildIndex(this.lblLicenceInfo, 0);
			this.Controls.SetChildIndex(this.pnlModules, 0);
			this.Controls.SetChildIndex(this.pnlSystemUsageInfo, 0);
			this.Controls.SetChildIndex(this.lblSystemUsageInfo, 0);
			this.Controls.SetChildIndex(this.pnlEntitlement, 0);
			this.Controls.SetChildIndex(this.lbl_LicenceFileInfo, 0);
			this.Controls.SetChildIndex(this.lblAnalytics, 0);
			this.Controls.SetChildIndex(this.pnlAnalytics, 0);
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbLogoRight)).EndInit();
			this.pnlSystemUsageInfo.ResumeLayout(false);
			this.pnlSystemUsageInfo.PerformLayout();
			this.pnlEntitlement.ResumeLayout(false);
			this.pnlEntitlement.PerformLayout();
			this.pnlAnalytics.ResumeLayout(false);
			this.pnlAnalytics.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
