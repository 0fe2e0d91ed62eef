using CalbeLorAdmin.DBSchema.Payments;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>Which payment configuration (provider) a company uses, as the admin console sets it.</summary>
    public static partial class Payments
    {
        /// <summary>Every payment configuration, and the one the company uses (none where it uses none).</summary>
        public static PaymentConfiguration PaymentsGetListWithSelectedConfiguration(int companyID)
        {
            PaymentConfiguration ds = new PaymentConfiguration();
            ConfigDb.Load(ds, ds.tblPaymentConfiguration.TableName, @"SELECT PaymentConfigurationID AS ""PaymentConfigurationID"",
 COALESCE(PaymentConfigurationName, '') AS ""PaymentConfigurationName"" FROM tblPaymentConfiguration ORDER BY PaymentConfigurationName, PaymentConfigurationID");
            ConfigDb.Load(ds, ds.refPaymentConfigurationCompany.TableName, @"SELECT PaymentConfigurationID AS ""PaymentConfigurationID"", CompanyID AS ""CompanyID""
FROM refPaymentConfigurationCompany WHERE CompanyID = @company", "@company", companyID);
            return ds;
        }

        /// <summary>Makes the company use the payment configuration given; none where it is -1.</summary>
        public static void PaymentsCompanyAssignmentUpdate(int paymentConfigurationID, int companyID)
        {
            AddOnStore.InTransaction((db, tran) =>
            {
                AddOnStore.NonQuery(db, tran, "DELETE FROM refPaymentConfigurationCompany WHERE CompanyID = @company", "@company", companyID);
                if (paymentConfigurationID != -1)
                {
                    AddOnStore.NonQuery(db, tran, "INSERT INTO refPaymentConfigurationCompany (PaymentConfigurationID, CompanyID) VALUES (@configuration, @company)",
                        "@configuration", paymentConfigurationID, "@company", companyID);
                }
            });
        }
    }
}
