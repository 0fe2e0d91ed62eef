/*
 * Embeds the ManagePaymentsForCompany form as the whole page and saves through it only when the
 * page is dirty.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>A company's page: the online payment configuration it uses (ManagePaymentsForCompany).</summary>
    public class CompanyPaymentsPropertyPage : PropertyPage
    {
        private readonly ManagePaymentsForCompany form;

        public CompanyPaymentsPropertyPage(CompanyForEdit company, string title)
        {
            this.Title = title;
            form = new ManagePaymentsForCompany(company, this);
            // A form must stop being top level before it can sit inside another control, and it
            // stays hidden until Show is called at the end.
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.ControlBox = false;
            form.Dock = DockStyle.Fill;
            this.Control = form;
            this.HelpTopic = form.HelpTopic.FullPath;
            form.Show();
        }

        protected override bool OnApply()
        {
            // An untouched page saves nothing and returns true. Otherwise the form's save result
            // is returned, so a failed save stops the apply.
            return !this.Dirty || form.UpdatePaymentsForCompany();
        }

        protected override bool OnOK()
        {
            // OK saves exactly as Apply does.
            return OnApply();
        }
    }
}
