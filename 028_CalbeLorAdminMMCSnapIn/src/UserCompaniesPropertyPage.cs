/*
 * Edits which companies a user may open: one check box grants all of them, and otherwise the
 * checked companies in the list apply. Saving sends the flag and the checked IDs together, then
 * mirrors them into the user's local rows so the page matches the server.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Users;
using CalbeLorAdmin.Kernel;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>The companies a user may open: all of them, or those checked.</summary>
    public class UserCompaniesPropertyPage : UserEditPage
    {
        private readonly CheckBox allCompanies;
        private readonly CheckedListBox companies;

        public UserCompaniesPropertyPage(UserForEdit user, ResultNode rn, UsersMMCListView lv, string title)
            : base(user, rn, lv, title)
        {
            // A null access value counts as not all, the same as zero.
            bool all = !User.IsUserAllCompaniesAccessNull() && User.UserAllCompaniesAccess != 0;
            allCompanies = Add(new CheckBox { Text = "Access to &all companies", AutoSize = true, Checked = all });
            Add(new Label { Text = "&Companies:", AutoSize = true });
            companies = Add(new CheckedListBox { Width = 300, Height = 230, CheckOnClick = true, DisplayMember = "CompanyName", Enabled = !all });
            foreach (UserForEdit.tblCompanyRow company in user.tblCompany)
                companies.Items.Add(company, user.refUserCompany.Any(c => c.CompanyID == company.CompanyID));
            allCompanies.CheckedChanged += (s, e) => { companies.Enabled = !allCompanies.Checked; Changed(); };
            companies.ItemCheck += (s, e) => Changed();
        }

        protected override bool Save()
        {
            short all = (short)(allCompanies.Checked ? 1 : 0);
            // The checked companies are sent even when all is checked, since the disabled list
            // keeps its checks.
            List<int> companyIDs = companies.CheckedItems.Cast<UserForEdit.tblCompanyRow>().Select(c => c.CompanyID).ToList();
            LockingInfo info;
            // On failure nothing local is changed and false is returned.
            if (SrvcAcc.UserUpdateCompaniesAssignment(this.Control, User.UserID, all, companyIDs, User.OpLock, out info))
                return false;
            Saved(info);
            User.UserAllCompaniesAccess = all;
            user.refUserCompany.Clear();
            companyIDs.ForEach(id => user.refUserCompany.AddrefUserCompanyRow(User.UserID, id));
            return true;
        }
    }
}
