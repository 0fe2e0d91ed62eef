/*
 * Builds the companies list from SrvcAcc.CompanyGetList and keeps the data read in Companies, so
 * the selection's actions can find a row by the CompanyID that each result node carries as its
 * Tag. The scope node (CompaniesNode) is handed this view, and its Refreshed event reloads the
 * list, as do bulk creation and deletion. Actions are offered only when exactly one company is
 * selected, which is why the selection handlers read SelectedNodes[0] without checking the count.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;
using CalbeLorAdmin.MMCSnapIn.Forms;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The companies node's list: one row per company with its ID, database and parent. It adds companies (one on the
    /// node's sheet, or several at once), and a selected company's sheet edits its details, users, payment configuration
    /// and usage; its database is updated or the company deleted from the selection's actions.
    /// </summary>
    public class CompaniesMMCListView : MmcListView
    {
        /// <summary>
        /// Action tags. OnAction and OnSelectionAction switch on these exact strings, so a tag
        /// changed here must still match the Action created with it.
        /// </summary>
        private const string AddCompanyAction = "AddCompany";
        private const string BulkCreationAction = "BulkCreation";
        private const string UpdateDatabaseAction = "UpdateDatabase";
        private const string DeleteCompanyAction = "DeleteCompany";

        /// <summary>The companies the list shows.</summary>
        public Company Companies { get; private set; }

        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);
            this.Columns[0].Title = "Company";
            this.Columns[0].SetWidth(250);
            // The three added columns match the three SubItemDisplayNames that FillCompaniesList
            // adds, in the same order: ID, database, parent.
            this.Columns.AddRange(new[] { new MmcListViewColumn("ID", 50), new MmcListViewColumn("Database", 200), new MmcListViewColumn("Parent", 200) });
            this.ActionsPaneItems.Add(new Microsoft.ManagementConsole.Action("Add Company...", "Adds a company and creates its database", (int)IconEnumeration.AddCompany, AddCompanyAction));
            this.ActionsPaneItems.Add(new Microsoft.ManagementConsole.Action("Bulk Create Companies...", "Creates several companies in one go", (int)IconEnumeration.AddCompany, BulkCreationAction));
            this.SelectionData.EnabledStandardVerbs = StandardVerbs.Properties;
            CompaniesNode node = (CompaniesNode)this.ScopeNode;
            // The node is given this view before the first fill, and the Refreshed handler added
            // here is removed again in OnShutdown.
            node.ListView = this;
            node.Refreshed += CompaniesNode_Refreshed;
            FillCompaniesList();
        }

        protected override void OnShutdown(SyncStatus status)
        {
            ((BaseNode)this.ScopeNode).Refreshed -= CompaniesNode_Refreshed;
        }

        private void CompaniesNode_Refreshed(object sender, EventArgs e)
        {
            FillCompaniesList();
        }

        /// <summary>Loads the companies afresh; the list stays empty where they cannot be read.</summary>
        public void FillCompaniesList()
        {
            // Clearing comes first, so a failed read (a true result) leaves the list empty while
            // Companies keeps the data of the last successful read.
            this.ResultNodes.Clear();
            Company companies;
            if (SrvcAcc.CompanyGetList(null, out companies))
                return;
            Companies = companies;
            foreach (Company.tblCompanyRow row in companies.tblCompany)
            {
                // The Tag is the int CompanyID. OnAddPropertyPages and OnSelectionAction unbox it
                // with (int) and look the company up by it.
                ResultNode node = new ResultNode { DisplayName = row.CompanyName, Tag = row.CompanyID, ImageIndex = (int)IconEnumeration.Company };
                node.SubItemDisplayNames.Add(row.CompanyID.ToString());
                node.SubItemDisplayNames.Add(row.ActualDatabaseName);
                // A company with no parent shows an empty Parent cell instead of reading the null
                // column.
                node.SubItemDisplayNames.Add(row.IsCompanyParentCompanyNameNull() ? string.Empty : row.CompanyParentCompanyName);
                this.ResultNodes.Add(node);
            }
        }

        protected override void OnSelectionChanged(SyncStatus status)
        {
            this.SelectionData.ActionsPaneItems.Clear();
            // With no company or several companies selected, the selection keeps no actions, so
            // Update Database and Delete Company only ever act on one row.
            if (this.SelectedNodes.Count != 1)
                return;
            this.SelectionData.Update(this.SelectedNodes[0], false, null, this.SelectedNodes[0].DisplayName);
            this.SelectionData.ActionsPaneItems.Add(new Microsoft.ManagementConsole.Action("Update Database", "Brings the company's database to the site's version", (int)IconEnumeration.Update, UpdateDatabaseAction));
            this.SelectionData.ActionsPaneItems.Add(new Microsoft.ManagementConsole.Action("Delete Company", "Deletes the company with its database", (int)IconEnumeration.DeleteCompany, DeleteCompanyAction));
        }

        /// <summary>The selected company's sheet: its details, users, payment configuration and usage.</summary>
        protected override void OnAddPropertyPages(PropertyPageCollection ppc)
        {
            ResultNode rn = this.SelectedNodes[0];
            CompanyForEdit company;
            // The company is read afresh for the sheet. If the read fails, no pages are added;
            // otherwise all four pages share the same CompanyForEdit object.
            if (SrvcAcc.CompanyGetCompanyForEditByID(null, (int)rn.Tag, out company))
                return;
            ppc.Add(new CompanyPropertyPage(company, "General", rn, this));
            ppc.Add(new CompanyUsersPropertyPage(company, "Users"));
            ppc.Add(new CompanyPaymentsPropertyPage(company, "Online Payments"));
            ppc.Add(new CompanyUsagePropertyPage(company, "Usage", rn));
        }

        protected override void OnAction(Microsoft.ManagementConsole.Action action, AsyncStatus status)
        {
            switch ((string)action.Tag)
            {
                case AddCompanyAction:
                    // Opens the scope node's own property sheet under the title New Company; the
                    // list is not refilled here.
                    this.ScopeNode.ShowPropertySheet("New Company");
                    break;
                case BulkCreationAction:
                    using (BulkCreationDialog dialog = new BulkCreationDialog())
                    {
                        // Cancelling the count dialog returns before the creation form opens and
                        // before the list is reloaded.
                        if (this.SnapIn.Console.ShowDialog(dialog) != DialogResult.OK)
                            return;
                        using (CompanyBulkCreationForm form = new CompanyBulkCreationForm(dialog.NumberOfCompanies))
                            this.SnapIn.Console.ShowDialog(form);
                    }
                    // The list is reloaded whatever result the creation form closed with.
                    FillCompaniesList();
                    break;
            }
        }

        protected override void OnSelectionAction(Microsoft.ManagementConsole.Action action, AsyncStatus status)
        {
            // Companies holds the data of the last fill, so the row is found only for a company
            // that fill listed. A null DB server name becomes an empty server string for both
            // actions.
            Company.tblCompanyRow row = Companies.tblCompany.FindByCompanyID((int)this.SelectedNodes[0].Tag);
            string server = row.IsCompanyDBServerNameNull() ? string.Empty : row.CompanyDBServerName;
            switch ((string)action.Tag)
            {
                case UpdateDatabaseAction:
                    // The database update runs through the snap-in's progress handling, and this
                    // list is not reloaded afterwards.
                    SAASnapIn.Current.StartDBUpdateProgress(server, row.CompanyDBName, row.CompanyID);
                    break;
                case DeleteCompanyAction:
                    if (MsgBox.YesNo(null, "Delete the company \"" + row.CompanyName + "\" and its database?") != DialogResult.Yes)
                        return;
                    using (DBDeleteProgressForm form = new DBDeleteProgressForm(server, row.CompanyID))
                        this.SnapIn.Console.ShowDialog(form);
                    FillCompaniesList();
                    break;
            }
        }
    }
}
