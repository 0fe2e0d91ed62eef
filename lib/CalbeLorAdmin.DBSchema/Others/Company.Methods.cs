using System.Linq;

namespace CalbeLorAdmin.DBSchema.Others
{
    public partial class Company
    {
        public partial class tblCompanyDataTable
        {
            /// <summary>
            /// Deletes the companies under the given one, all the way down (the company itself stays).
            /// </summary>
            public void DeleteChildrenOf(int companyID)
            {
                foreach (tblCompanyRow child in this.Where(c => c.RowState != System.Data.DataRowState.Deleted && !c.IsCompanyParentCompanyIDNull() && c.CompanyParentCompanyID == companyID).ToList())
                {
                    DeleteChildrenOf(child.CompanyID);
                    child.Delete();
                }
            }
        }
    }
}
