// Stand-in for the licensing service's client: what the outside licensing server reports about the
// site's entitlement. The server is not to be had here; the admin service that asks it (SrvcAcc)
// hands these back, and without it no entitlement is ever reported.
using System;
using System.Collections.Generic;

namespace CalbeLorAdmin.Licensing.Common
{
    /// <summary>The licensed software: its identity, validity, user counts and modules.</summary>
    public interface ISoftwareEntitlement
    {
        string SoftwareID { get; }
        string SoftwareName { get; }
        bool IsValid { get; }
        DateTime ValidFrom { get; }
        DateTime ValidTo { get; }
        int DaysLeftUntilLicenceExpiry { get; }
        int TotalNumberOfConcurrentUser { get; }
        int NumberOfLicenceNamedWebUsers { get; }
        int NumberOfActualNamedWebUsers { get; }
        List<ModuleEntitlement> Modules { get; }
    }

    /// <summary>The last entitlement fetched for the customer, and when fetching last worked or failed.</summary>
    public class CustomerEntitlement
    {
        public ISoftwareEntitlement LicencedSoftware { get; set; }
        public DateTime LastSuccessfulEntitlementFetch { get; set; }
        public DateTime LastFailedEntitlementFetch { get; set; }
        public string EntitlementFetchError { get; set; }
        public string SavedErrorString { get; set; }
    }

    /// <summary>The outcome of a licensing call: its result, or the error it gave.</summary>
    public class LicencingOperationResult<T>
    {
        public T Object { get; set; }
        public string ErrorString { get; set; }
    }
}
