using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    public static class CompanyExtensions
    {
        /// <summary>
        /// Returns 0 when the dataset is null, the name is null or empty, or no row matches; names
        /// are compared ignoring case and the first match wins.
        /// </summary>
        public static int FindCompanyDbKey(this Company companyDataSet, string companyName)
        {
            var companyId = 0;
            if (companyDataSet == null || string.IsNullOrEmpty(companyName))
                return companyId;

            foreach (Company.tblCompanyRow x in companyDataSet.tblCompany)
            {
                if (string.Compare(x.CompanyName, companyName, true) == 0)
                {
                    companyId = x.CompanyID;
                    break;
                }
            }

            return companyId;
        }

        public static string[] ListCompanyNames(this Company companyDataSet)
        {
            var companyList = new List<string>();
            // Row order is kept, so names come back in the order of the table rows.
            foreach (Company.tblCompanyRow x in companyDataSet.tblCompany)
            {
                companyList.Add(x.CompanyName);
            }

            return companyList.ToArray();
        }

        /// <summary>
        /// Returns true only when the add call fails yet still hands back a company ID above 0; any
        /// other failure or a success returns false.
        /// </summary>
        public static bool AddToCompanyList(this Company companyDataSet,
                                            string companyName,
                                            string databaseName,
                                            string parentCompanyName,
                                            bool showCompanyNameInBanner,
                                            string companyBannerColourHexadecimal,
                                            out int companyId)
        {
            bool doNotCreateDb = false;
            companyId = 0;

            if (!string.IsNullOrEmpty(parentCompanyName))
            {
                // Trimming happens before the parent lookup, so a held value with trailing spaces
                // still matches an existing name.
                parentCompanyName = parentCompanyName.Trim(); // trim any trailing spaces that might have got into the held value
            }

            // The new row goes into a fresh dataset, so only this one company is passed to the add
            // call and the given dataset is left untouched.
            var ds = new Company();
            var row = ds.tblCompany.NewtblCompanyRow();
            row.CompanyName = companyName;
            row.CompanySpoolUNC = row.CompanyAttachmentsUNC = string.Empty;
            row.CompanyDBName = databaseName;

            // don't set a value for the company DatabaseName, new method of not using sql server computer name and instance so having the string here is superflous.
            row.CompanyDBServerName = string.Empty;
            // Stays 0 when no parent name is given or no row matches it exactly; this lookup is
            // case-sensitive, unlike FindCompanyDbKey.
            row.CompanyParentCompanyID = 0;
            row.ShowCompanyNameInBanner = showCompanyNameInBanner;
            row.CompanyBannerColourHexadecimal = companyBannerColourHexadecimal;

            if (string.IsNullOrEmpty(parentCompanyName))
            {
                row.SetCompanyParentCompanyNameNull();
            }
            else
            {
                row.CompanyParentCompanyName = parentCompanyName;

                // derive the parent company ID from the given company name
                foreach (Company.tblCompanyRow x in companyDataSet.tblCompany)
                {
                    if (x.CompanyName == parentCompanyName)
                    {
                        row.CompanyParentCompanyID = x.CompanyID;
                        break;
                    }
                }
            }

            // add the new company to the dataset
            ds.tblCompany.AddtblCompanyRow(row);

            // companyId is passed straight through, so the caller gets whatever ID this call
            // returns, even on failure.
            if (!SrvcAcc.CompanyAdd(null, ds, out companyId))
            {
                // Failed because the database needs creating so pass back the newly added company ID
                if (companyId > 0) doNotCreateDb = true;
            }            

            return doNotCreateDb;
        }
    }
}
