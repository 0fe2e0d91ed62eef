using System;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The applications a company is used by, stored as flags in tblCompany.CompanyUsage
    /// (int.MaxValue: every application).
    /// </summary>
    [Flags]
    public enum CompanyUsageEnum
    {
        ContactsApp = 1
    }

    /// <summary>
    /// Reads and sets single usages in a company's usage flags.
    /// </summary>
    public class CompanyUsageMapping
    {
        public CompanyUsageMapping(CompanyUsageEnum companyUsage)
        {
            CompanyUsage = companyUsage;
        }

        public CompanyUsageEnum CompanyUsage { get; private set; }

        public bool IsUsageContactsApp
        {
            get { return (CompanyUsage & CompanyUsageEnum.ContactsApp) != 0; }
            set { CompanyUsage = value ? CompanyUsage | CompanyUsageEnum.ContactsApp : CompanyUsage & ~CompanyUsageEnum.ContactsApp; }
        }
    }
}
