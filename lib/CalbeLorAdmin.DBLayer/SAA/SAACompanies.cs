using System.Collections.Generic;

namespace CalbeLorAdmin.DBLayer.SAA
{
    public static partial class SAAAPI
    {
        /// <summary>
        /// The companies of the site's external identity. The configuration database serves one site, so
        /// they are all its companies.
        /// </summary>
        public static List<SAACompany> GetCompaniesByExtIdentityId()
        {
            return GetCompanies();
        }
    }
}
