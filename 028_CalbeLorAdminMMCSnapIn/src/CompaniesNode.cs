using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The node listing the companies (CompaniesMMCListView). Its own property sheet is the one a new company is
    /// entered on; a company's sheet is its row's.
    /// </summary>
    public class CompaniesNode : BaseNode
    {
        /// <summary>The node's list, once shown: the company page reloads it.</summary>
        public CompaniesMMCListView ListView;

        public CompaniesNode()
            : base(IconEnumeration.Company)
        {
            this.DisplayName = "Companies";
            this.ViewDescriptions.Add(new MmcListViewDescription { DisplayName = "Companies", ViewType = typeof(CompaniesMMCListView) });
            this.ViewDescriptions.DefaultIndex = 0;
        }

        protected override void OnAddPropertyPages(PropertyPageCollection ppc)
        {
            ppc.Add(new CompanyPropertyPage("General", this.ListView));
        }
    }
}
