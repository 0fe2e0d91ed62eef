using System;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.Payments;

namespace CalbeLorAdmin.Kernel
{
    /// <summary>The admin service's calls on the payment provider (configuration) each company uses.</summary>
    public static partial class SrvcAcc
    {
        public static bool PaymentsGetListWithSelectedConfiguration(IWin32Window owner, int companyID, out PaymentConfiguration payments)
        {
            payments = null;
            try
            {
                payments = DBLayer.Payments.PaymentsGetListWithSelectedConfiguration(companyID);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the payment providers failed.", ex);
            }
        }

        /// <summary>Makes the company use the payment configuration given; none where it is -1.</summary>
        public static bool PaymentsCompanyAssignmentUpdate(IWin32Window owner, int paymentConfigurationID, int companyID)
        {
            try
            {
                DBLayer.Payments.PaymentsCompanyAssignmentUpdate(paymentConfigurationID, companyID);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the company's payment provider failed.", ex);
            }
        }
    }
}
