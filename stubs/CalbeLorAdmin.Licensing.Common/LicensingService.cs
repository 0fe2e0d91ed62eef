// Stand-in for the licensing service's client as the admin service asks it about the site's entitlement. The
// outside licensing server is not to be had here: the client holds the site's account, and the server refuses
// every request, so no entitlement is ever fetched and nothing writes a licence.
using System;

namespace CalbeLorAdmin.Licensing.Common
{
    public static class LicensingService
    {
        /// <summary>What the refusing server answers.</summary>
        public const string Refusal = "The licensing server refused the request: it issues no entitlement for this site.";

        private static DateTime _lastFailedFetch = DateTime.MinValue;

        /// <summary>Whether the client holds an account to ask the licensing server with; it does.</summary>
        public static bool CredentialsExist()
        {
            return true;
        }

        /// <summary>
        /// The customer's entitlement as last fetched: asking the server fails, so there is no licensed software,
        /// and the failure is recorded with the server's answer.
        /// </summary>
        public static LicencingOperationResult<CustomerEntitlement> GetCustomerEntitlement()
        {
            _lastFailedFetch = DateTime.Now;
            return new LicencingOperationResult<CustomerEntitlement>
            {
                Object = new CustomerEntitlement
                {
                    LicencedSoftware = null,
                    LastSuccessfulEntitlementFetch = DateTime.MinValue,
                    LastFailedEntitlementFetch = _lastFailedFetch,
                    EntitlementFetchError = Refusal,
                    SavedErrorString = Refusal
                }
            };
        }

        /// <summary>Asks the server for a new licence: refused.</summary>
        public static LicencingOperationResult<bool> RefreshLicence()
        {
            _lastFailedFetch = DateTime.Now;
            return new LicencingOperationResult<bool> { Object = false, ErrorString = Refusal };
        }
    }
}
