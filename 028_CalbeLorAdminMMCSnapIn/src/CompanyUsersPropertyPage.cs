/*
 * Embeds ManageUsersForCompanyForm as the page. Its lists are filled when the page initializes,
 * and the assignment is saved only when the page is dirty.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>A company's page: the users who may open it (ManageUsersForCompanyForm).</summary>
    public class CompanyUsersPropertyPage : PropertyPage
    {
        private readonly ManageUsersForCompanyForm form;

        public CompanyUsersPropertyPage(CompanyForEdit company, string title)
        {
            this.Title = title;
            form = new ManageUsersForCompanyForm(company, this);
            // Not top level, borderless and docked to fill, so the form can serve as the page's
            // control; Show makes it visible.
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.ControlBox = false;
            form.Dock = DockStyle.Fill;
            this.Control = form;
            this.HelpTopic = form.HelpTopic.FullPath;
            form.Show();
        }

        protected override void OnInitialize()
        {
            form.FillItemsLists();
        }

        protected override bool OnApply()
        {
            // Returns UpdateAssignment's result when the page is dirty and true otherwise; OnOK
            // reuses this.
            return !this.Dirty || form.UpdateAssignment();
        }

        protected override bool OnOK()
        {
            return OnApply();
        }
    }
}
