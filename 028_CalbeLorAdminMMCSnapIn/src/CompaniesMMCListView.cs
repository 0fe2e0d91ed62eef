using System;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>The companies node's list: one row per company with its database.</summary>
    public class CompaniesMMCListView : MmcListView
    {
        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);
            this.Columns[0].Title = "Company";
            this.Columns[0].SetWidth(250);
            this.Columns.Add(new MmcListViewColumn("Database", 200));
            this.Columns.Add(new MmcListViewColumn("Server", 200));
            ((BaseNode)this.ScopeNode).Refreshed += CompaniesNode_Refreshed;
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
            this.ResultNodes.Clear();
            Company companies;
            if (SrvcAcc.CompanyGetList(null, out companies))
                return;
            foreach (Company.tblCompanyRow row in companies.tblCompany)
            {
                ResultNode node = new ResultNode { DisplayName = row.CompanyName, Tag = row.CompanyID, ImageIndex = (int)IconEnumeration.Company };
                node.SubItemDisplayNames.Add(row.IsCompanyDBNameNull() ? string.Empty : row.CompanyDBName);
                node.SubItemDisplayNames.Add(row.IsCompanyDBServerNameNull() ? string.Empty : row.CompanyDBServerName);
                this.ResultNodes.Add(node);
            }
        }
    }
}
