/*
 * Checks a proposed company name and throws CompanyNameValidationException, with message text from
 * txtres, when a rule fails; it also derives the database name a company would get. Each check is
 * a separate call: CheckForValidName rejects empty names and the reserved configuration name,
 * CheckForAlphanumericOnly restricts characters, and CheckForDuplicateName compares against the
 * company list from SrvcAcc. The duplicate check runs the name through
 * GenerateDatabaseNameFromCompanyName, so a name can clash by itself or by the database name it
 * maps to.
 */
using System;
using CalbeLorAdmin.Kernel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class CompanyNameValidationException : Exception
    {
        public CompanyNameValidationException(string message) : base(message)
        {
        }
    }

    class CompanyNameValidator
    {
        /// <summary>
        /// Compared ignoring case, so "cyraliaconfiguration" is rejected as well.
        /// </summary>
        internal static string ReservedConfigDBname = "CyraliaConfiguration";

        /// <summary>
        /// Needs at least one character, and only ASCII letters, digits, spaces and underscores, so
        /// accented letters or hyphens fail.
        /// </summary>
        private const string PatternAlphaNumericWithSpaceAndUnderscore = "^[a-zA-Z0-9 _]+$";

        public void CheckForValidName(string companyName)
        {
            if (string.IsNullOrEmpty(companyName))
            {
                throw new CompanyNameValidationException(txtres.Page_CompanyEdit_btnOK_Click_CompNameReq);
            }

            // Ensure when CompanyName isn't the reserved database name string.
            if (string.Compare(companyName, ReservedConfigDBname, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                throw new CompanyNameValidationException(string.Format(txtres.Page_CompanyEdit_btnOK_Click_CompanyDBNameClash, companyName));
            }
        }

        public void CheckForAlphanumericOnly(string companyName)
        {
            var regex = new Regex(PatternAlphaNumericWithSpaceAndUnderscore);
            if (!regex.IsMatch(companyName))
                throw new CompanyNameValidationException(txtres.Page_CompanyEdit_btnOK_Click_CompanyDBNameNotAlphaNumeric);
        }

        public void CheckForDuplicateName(string companyName)
        {      
            // Computed before the loop so that each listed CompanyDBName is compared against the
            // same derived name.
            string dbName = CompanyNameValidator.GenerateDatabaseNameFromCompanyName(companyName);

            Company companies = null;
            var doCompanyGetListSuccess = SrvcAcc.CompanyGetList(null, out companies);

            if (!doCompanyGetListSuccess)
            {
                string currentCompanyNameInList;
                string currentCompanyDbNameInList;

                // The name check comes first, so a company matching on both name and database name
                // is reported as a name clash; both comparisons ignore case.
                foreach (var company in companies.tblCompany)
                {
                    currentCompanyNameInList = company.CompanyName;
                    currentCompanyDbNameInList = company.CompanyDBName;

                    if (string.Compare(currentCompanyNameInList, companyName, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        throw new CompanyNameValidationException(string.Format(txtres.Page_CompanyEdit_btnOK_Click_CompanyNameClash, companyName));
                    }

                    if (string.Compare(currentCompanyDbNameInList, dbName, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        throw new CompanyNameValidationException(string.Format(txtres.Page_CompanyEdit_btnOK_Click_CompanyDBNameClash, dbName));
                    }
                }
            }
        }
        
        public static string GenerateDatabaseNameFromCompanyName(string companyName)
        {
            // "2 Rivers Ltd" becomes "2_Rivers_Ltd" here, then "_2_Rivers_Ltd" below because it
            // starts with a digit; the name must be non-empty for the index 0 check.
            string dbName = companyName.Replace(' ', '_');                       // no spaces

            // Sql Server 'unquoted Name' guidelines say a dbName can't start with a number, so see if the first character is numeric, and to prepend an '_' if it is.            
            if (char.IsDigit(dbName, 0))
            {
                dbName = "_" + dbName;
            }

            return dbName;
        }
    }
}
