using CalbeLorAdmin.DBSchema.PaymentCloud;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>
    /// The payment configuration each company uses (refPaymentConfigurationCompany, tblPaymentConfiguration, tblPaymentURL),
    /// and the site's organisation with the payment cloud service.
    /// </summary>
    public static partial class Payments
    {
        private const string COMPANY_CONFIGURATION = "FROM tblPaymentConfiguration p JOIN refPaymentConfigurationCompany c ON c.PaymentConfigurationID = p.PaymentConfigurationID WHERE c.CompanyID = @companyID";

        /// <summary>Where the company's payment configuration takes this type of transaction; null where it has none.</summary>
        public static string GetPaymentURL(int companyID, int transactionType)
        {
            return (string)ConfigDb.Scalar("SELECT u.PaymentURL FROM tblPaymentURL u JOIN refPaymentConfigurationCompany c ON c.PaymentConfigurationID = u.PaymentConfigurationID WHERE c.CompanyID = @companyID AND u.TransactionType = @type",
                "@companyID", companyID, "@type", transactionType);
        }

        public static string GetPaymentVendorName(int companyID)
        {
            return (string)ConfigDb.Scalar("SELECT p.PaymentVendorName " + COMPANY_CONFIGURATION, "@companyID", companyID);
        }

        public static string GetPaymentProviderName(int companyID)
        {
            return (string)ConfigDb.Scalar("SELECT p.PaymentProviderName " + COMPANY_CONFIGURATION, "@companyID", companyID);
        }

        public static bool GetPaymentUseRepeatTransactions(int companyID)
        {
            object use = ConfigDb.Scalar("SELECT p.PaymentUseRepeatTransactions " + COMPANY_CONFIGURATION, "@companyID", companyID);
            return use != null && System.Convert.ToInt32(use) != 0;
        }

        public static PaymentCloudOrganisation ReadOrganisation()
        {
            return new PaymentCloudOrganisation
            {
                OrganisationID = Parameters.Get("PaymentCloudOrganisationID"),
                AdminEmail = Parameters.Get("PaymentCloudAdminEmail")
            };
        }
    }
}
