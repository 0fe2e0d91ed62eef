using System;
using System.Windows.Forms;
using CalbeLorAdmin.Licensing.Common;

namespace CalbeLorAdmin.Kernel
{
    /// <summary>
    /// The site's licence, as the admin service asks the licensing service about it (the licensing client,
    /// CalbeLorAdmin.Licensing.Common).
    /// </summary>
    public static partial class SrvcAcc
    {
        /// <summary>Whether the site has the credentials to ask the licensing service with (true where it has).</summary>
        public static bool LicenceCredentialsExist()
        {
            return LicensingService.CredentialsExist();
        }

        /// <summary>The customer's entitlement as the licensing service reports it.</summary>
        public static bool GetCustomerEntitlementInfo(IWin32Window owner, out LicencingOperationResult<CustomerEntitlement> info)
        {
            info = null;
            try
            {
                info = LicensingService.GetCustomerEntitlement();
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Asking the licensing service for the entitlement failed.", ex);
            }
        }

        /// <summary>Asks the licensing service for the site's licence again; <paramref name="error"/> carries its answer.</summary>
        public static bool ForceRefreshLicence(IWin32Window owner, out LicencingOperationResult<bool> error)
        {
            error = null;
            try
            {
                error = LicensingService.RefreshLicence();
                return !error.Object;
            }
            catch (Exception ex)
            {
                error = new LicencingOperationResult<bool> { ErrorString = ex.Message };
                return Failed(owner, "Asking the licensing service for the licence failed.", ex);
            }
        }
    }
}
