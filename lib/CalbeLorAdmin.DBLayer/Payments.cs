/*
 * Reads a company's payment settings by joining tblPaymentConfiguration or tblPaymentURL to the
 * company's link row in refPaymentConfigurationCompany. Each getter returns one scalar from
 * ConfigDb. GetListWithSelectedConfiguration loads every configuration plus the company's link
 * into a typed DataSet, and AssignToCompany sets or clears that link. ReadOrganisation takes its
 * two values from Parameters, not from these tables.
 */
using CalbeLorAdmin.DBSchema.PaymentCloud;
using CalbeLorAdmin.DBSchema.Payments;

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
            // No configuration reads as false, and any non-zero value reads as true; for example,
            // 1 and -1 both give true.
            return use != null && System.Convert.ToInt32(use) != 0;
        }

        /// <summary>Every payment configuration, and the one the company uses (no row where it uses none).</summary>
        public static PaymentConfiguration GetListWithSelectedConfiguration(int companyID)
        {
            PaymentConfiguration ds = new PaymentConfiguration();
            // Aliases are quoted so the loaded column names keep the case of the typed table's
            // columns. A null name loads as an empty string.
            ConfigDb.Load(ds, ds.tblPaymentConfiguration.TableName, @"SELECT PaymentConfigurationID AS ""PaymentConfigurationID"",
 COALESCE(PaymentConfigurationName, '') AS ""PaymentConfigurationName"" FROM tblPaymentConfiguration ORDER BY PaymentConfigurationName");
            // Only the chosen company's link rows are loaded, so this table shows which
            // configuration is selected.
            ConfigDb.Load(ds, ds.refPaymentConfigurationCompany.TableName, @"SELECT PaymentConfigurationID AS ""PaymentConfigurationID"", CompanyID AS ""CompanyID""
 FROM refPaymentConfigurationCompany WHERE CompanyID = @companyID", "@companyID", companyID);
            return ds;
        }

        /// <summary>Has the company use the payment configuration; -1: none.</summary>
        public static void AssignToCompany(int paymentConfigurationID, int companyID)
        {
            // -1 is the only value that clears the link; any other value, 0 included, is inserted
            // as a configuration ID.
            if (paymentConfigurationID == -1)
                ConfigDb.NonQuery("DELETE FROM refPaymentConfigurationCompany WHERE CompanyID = @companyID", "@companyID", companyID);
            else
                ConfigDb.NonQuery(@"INSERT INTO refPaymentConfigurationCompany (PaymentConfigurationID, CompanyID) VALUES (@id, @companyID)
 ON CONFLICT (CompanyID) DO UPDATE SET PaymentConfigurationID = EXCLUDED.PaymentConfigurationID", "@id", paymentConfigurationID, "@companyID", companyID);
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
