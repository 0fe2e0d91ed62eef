/*
 * Shows the Office365 integration settings as rows in an MMC result list and offers the actions
 * that add, edit or complete an integration. OnInitialize builds the columns and subscribes to the
 * scope node's Refreshed event. OnShow fills the list once when the node's needRefresh flag is
 * set, and each later refresh fills it again through that event. FillOffice365IntegrationList
 * reloads the rows through SrvcAcc and offers an add action only while no row exists. Selecting a
 * single row offers update and completion actions; these reload that row by ID, then open an edit
 * form or send the browser to the SharePoint app redirect page.
 */
using Microsoft.ManagementConsole;
using Sage.Common.Logging;
using Sage.Common.Utilities;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class Office365IntegrationMMCListView : MmcListView
    {
        /// <summary>
        /// Shared by every instance; it logs exceptions caught while the list fills.
        /// </summary>
        private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();

        private const string Office365SharePointAddress = "SharePoint URL";
        private const string Office365ApplicationIDTitle = "Application ID";
        private const string Office365ApplicationSecretTitle = "Application Secret";
        private const string Office365ApplicationContextTokenTitle = "Context Token";

        private const string AddNewOffice365IntegrationAction = "AddOffice365Integration";
        private const string UpdateOffice365IntegrationAction = "UpdateOffice365Integration";
        public Office365IntegrationMMCListView()
        {

        }

        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);
            this.SelectionData.EnabledStandardVerbs = StandardVerbs.Rename;
            this.ScopeNode.EnabledStandardVerbs = StandardVerbs.Print;

            this.SelectionData.HelpTopic = this.ScopeNode.HelpTopic =
                new HelpTopic("Office365IntegrationNode").FullPath;

            // The list view starts with one default column, so its title and width are reused for
            // the SharePoint address instead of a new column being added.
            this.Columns[0].Title = Office365SharePointAddress;
            this.Columns[0].SetWidth(300);
            this.Columns.Add(new MmcListViewColumn(Office365ApplicationIDTitle, 200));
            this.Columns.Add(new MmcListViewColumn(Office365ApplicationSecretTitle, 200));
            this.Columns.Add(new MmcListViewColumn(Office365ApplicationContextTokenTitle, 200));

            // The scope node must be an Office365IntegrationNode, otherwise this cast throws.
            // Setting needRefresh makes the first OnShow fill the list.
            Office365IntegrationNode parentNode = (Office365IntegrationNode)this.ScopeNode;
            parentNode.Refreshed += Office365IntegrationNode_Refreshed;
            parentNode.needRefresh = true;

        }

        /// <summary>
        /// Unsubscribing keeps the scope node from calling FillOffice365IntegrationList on a view
        /// that has already shut down.
        /// </summary>
        protected override void OnShutdown(SyncStatus status)
        {
            ((BaseNode)(this.ScopeNode)).Refreshed -= Office365IntegrationNode_Refreshed;
        }

        private void Office365IntegrationNode_Refreshed(object sender, EventArgs e)
        {
            FillOffice365IntegrationList();
        }

        /// <summary>
        /// Gives the scope node a reference back to this view, clears the old rows and loads the
        /// rows again, so repeated calls never duplicate rows.
        /// </summary>
        public void FillOffice365IntegrationList()
        {
            ((Office365IntegrationNode)this.ScopeNode).ListView = this;
            this.ResultNodes.Clear();
            Office365Integration integrations = null;

            try
            {
                // A true result is treated as failure, as in OnAction, and ends the fill with the
                // list left empty.
                if (SrvcAcc.Office365IntegrationGet(null, out integrations)) return;

                List<Office365IntegrationListItem> listItems = new List<Office365IntegrationListItem>();

                foreach (Office365Integration.tblOffice365IntegrationRow row in integrations.tblOffice365Integration)
                {
                    Office365IntegrationListItem item = new Office365IntegrationListItem(
                        row.Office365IntegrationID
                        , row.Office365SharePointAddress
                        , row.Office365ApplicationID.ToString()
                        , row.Office365ApplicationSecret
                        , row.Office365ApplicationContextToken
                        );
                    if (item != null) listItems.Add(item);
                }

                this.ResultNodes.AddRange(listItems.ToArray());
                // The loop runs over a copy because removing from ActionsPaneItems while
                // enumerating it would fail. Removing first stops repeated fills from stacking
                // several add actions.
                foreach (ActionsPaneItem offered in new List<ActionsPaneItem>(this.ActionsPaneItems))
                    if ((offered.Tag as string) == AddNewOffice365IntegrationAction)
                        this.ActionsPaneItems.Remove(offered);
                // The add action appears only when there are no rows, so the UI can create an
                // integration only while none is stored.
                if (this.ResultNodes.Count == 0)
                {
                    this.ActionsPaneItems.Add(new Microsoft.ManagementConsole.Action("&Add Office365 Integration Settings",
                                                                                        "Add Office365 Integration Setting Values",
                                                                                        (int)IconEnumeration.AddNew,
                                                                                        AddNewOffice365IntegrationAction));
                }
            }
            catch (Exception ex)
            {
                _logger.UnhandledException(ex);
                // Errors are logged and then shown to the user instead of being propagated, so the
                // view stays open with whatever rows were added before the failure.
                MsgBox.Error(null, "Cannot fill Office365 Integration Details", ex);
            }
        }

        protected override void OnAction(Microsoft.ManagementConsole.Action action, AsyncStatus status)
        {
            try
            {
                switch ((string)action.Tag)
                {
                    case AddNewOffice365IntegrationAction:
                        // Add mode passes null for both the integration and the result node,
                        // unlike the edit path, which passes the fetched data and the selected
                        // row.
                        Office365IntegrationAddEditForm addForm = new Office365IntegrationAddEditForm((Office365Integration)null,
                                                                                                                    new Office365IntegrationPropertyPage((Office365Integration)null,
                                                                                                                    "Add New Office365 Integration Details",
                                                                                                                    null,
                                                                                                                    this));
                        addForm.ShowDialog();
                        break;
                    case UpdateOffice365IntegrationAction:
                        if (this.ResultNodes.Count == 0)
                        {
                            MsgBox.Exclamation("No Office365 Integration Configured.");
                            return;
                        }

                        // Every row's ID is collected, not only the selected rows, in reverse
                        // order of the list. Each Tag must hold a boxed int, otherwise the cast
                        // throws.
                        List<int> intSelectedIDs = new List<int>(this.ResultNodes.Count);
                        for (int count = this.ResultNodes.Count - 1; count >= 0; count--)
                        {
                            ResultNode node = this.ResultNodes[count];
                            int integrationID = (int)node.Tag;
                            intSelectedIDs.Add(integrationID);
                        }

                        Office365Integration selectedItems;

                        bool boolResult = SrvcAcc.Office365IntegrationGetSelectedList(null, intSelectedIDs.ToArray(), out selectedItems);
                        // A true result, a null dataset or an empty table all lead to the warning
                        // and a reload of the list.
                        if (boolResult || selectedItems == null || selectedItems.tblOffice365Integration.Count == 0)
                        {
                            MsgBox.Exclamation("Error while accessing the selected Office365 Integration Details.");
                            this.FillOffice365IntegrationList();
                            return;
                        }

                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        protected override void OnSelectionAction(Microsoft.ManagementConsole.Action action, AsyncStatus status)
        {
            try
            {
                switch ((string)action.Tag)
                {
                    case "UpdateDetails":
                        // Each selected row is reloaded by its ID before the edit form opens. A
                        // true result at 166 returns at once, so any rows after it are not
                        // processed.
                        foreach (ResultNode result in this.SelectedNodes)
                        {
                            int id = System.Convert.ToInt32(result.Tag);
                            Office365Integration integration = null;

                            if (SrvcAcc.Office365IntegrationGetForEditByID(null, id, out integration))
                                return;

                            Office365IntegrationAddEditForm editForm = new Office365IntegrationAddEditForm(integration,
                                                                                                                    new Office365IntegrationPropertyPage(integration,
                                                                                                                    "Update Office365 Integration Details",
                                                                                                                    result,
                                                                                                                    this));
                            editForm.ShowDialog();
                        }
                        break;

                    case "CompleteIntegration":
                        foreach (ResultNode result in this.SelectedNodes)
                        {
                            int id = System.Convert.ToInt32(result.Tag);
                            Office365Integration integration = null;

                            if (SrvcAcc.Office365IntegrationGetForEditByID(null, id, out integration))
                                return;

                            // Only the first row of the returned table is used. An empty table
                            // throws here, and the catch below shows that error.
                            var data = integration.tblOffice365Integration[0];

                            var selfUrl = ConfigurationHelper.ClientAppSettings["SelfServiceRootUri"];

                            // Makes sure the root ends with a separator, so "root" becomes
                            // "root/". A value ending in "_" is left as it is.
                            if (!selfUrl.EndsWith("_") && !selfUrl.EndsWith("/")) selfUrl = selfUrl + "/";

                            // This changes the fetched row's address only in memory, so that
                            // "site" + "_layouts/…" gives "site/_layouts/…".
                            if (!data.Office365SharePointAddress.EndsWith("/")) data.Office365SharePointAddress += "/";

                            // The app redirect URL carries the application ID as client_id and
                            // uses the self-service root plus "Office365/" as redirect_uri.
                            // Neither value is URL-encoded.
                            var authServer = $"{data.Office365SharePointAddress}_layouts/15/appredirect.aspx?" +
                                $"client_id={data.Office365ApplicationID}" +
                                $"&redirect_uri={selfUrl}Office365/";

                            var sInfo = new ProcessStartInfo(authServer);
                            // Process.Start hands the URL to the shell, which opens it in the
                            // default handler for that address.
                            Process.Start(sInfo);

                        }
                        break;
                    default: break;
                }

            }
            catch (Exception ex)
            {
                // Any failure in either action, including the empty-table case, ends in this
                // message and nothing else.
                ConMsgBox.Error(ex.Message);
                return;
            }

        }

        protected override void OnSelectionChanged(SyncStatus status)
        {
            ActionsPaneItemCollection actions = SelectionData.ActionsPaneItems;

            // With nothing selected, the whole selection context is cleared. With several rows
            // selected, only the actions are cleared, so the update and complete actions apply to
            // one row at a time.
            if (SelectedNodes.Count == 0)
            {
                SelectionData.Clear();
                return;
            }

            if (SelectedNodes.Count > 1)
            {
                actions.Clear();
                return;
            }

            SelectionData.Update(SelectionData, false, null, null);

            actions.Clear();
            try
            {
                // Only one node can be selected at this point, so the loop adds the two actions
                // once. Their tags must match the cases in OnSelectionAction.
                foreach (ResultNode result in this.SelectedNodes)
                {
                    actions.Add(new Microsoft.ManagementConsole.Action("Update Settings", "Update Settings", (int)IconEnumeration.Update, "UpdateDetails"));
                    actions.Add(new Microsoft.ManagementConsole.Action("Complete Integration", "Complete Integration", (int)IconEnumeration.Connection, "CompleteIntegration"));
                }
            }
            catch
            {
                MsgBox.Error("Unable to add action.");
            }

        }

        protected override void OnShow()
        {
            base.OnShow();

            // needRefresh is set in OnInitialize and cleared here, so showing the node again does
            // not reload the list. Later reloads come through the Refreshed event.
            if (((Office365IntegrationNode)this.ScopeNode).needRefresh)
            {
                FillOffice365IntegrationList();
                ((Office365IntegrationNode)this.ScopeNode).needRefresh = false;
            }
            // Records this node as the snap-in's current node each time the view is shown.
            SAASnapIn.CurrentNode = this.ScopeNode;
        }
    }
}
