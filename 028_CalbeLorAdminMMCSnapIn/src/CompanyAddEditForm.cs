using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The company page's form on a site that is not cloud hosted: the company's details and database, as the
    /// cloud variant edits them.
    /// </summary>
    public class CompanyAddEditForm : CompanyAddEditCloudForm
    {
        public CompanyAddEditForm(Company c, CompanyPropertyPage pp)
            : base(c, pp)
        {
        }

        public CompanyAddEditForm(CompanyForEdit c, CompanyPropertyPage pp)
            : base(c, pp)
        {
        }
    }
}
