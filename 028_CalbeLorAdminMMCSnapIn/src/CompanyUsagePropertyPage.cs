/*
 * Hosts the ManageUsageForCompany form in an MMC property page, either for a given company or
 * without one. Both constructors embed the form as a borderless child that fills the page and take
 * the help topic from it. OK calls OnApply, which asks the form to apply its changes only when the
 * page is dirty and clears the flag after success.
 */
using Microsoft.ManagementConsole;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.MMCSnapIn;

namespace CalbeLorAdmin.MMCSnapIn {
    public class CompanyUsagePropertyPage : PropertyPage {
        /// <summary>
        /// Each page holds its own form, so pages constructed later leave this form in place.
        /// </summary>
        private ManageUsageForCompany form;
        private CompanyForEdit activeCompany;
        private ResultNode ResultNode;

        public CompanyUsagePropertyPage(CompanyForEdit company, string title, ResultNode rn) {
            this.Title = title;
            activeCompany = company;
            this.ResultNode = rn;
            form = new ManageUsageForCompany(activeCompany, this);
            this.Control = form;
            form.TopLevel = false;
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            form.ControlBox = false;
            form.Dock = DockStyle.Fill;
            HelpTopic = form.HelpTopic.FullPath;
            form.Show();
        }

        /// <summary>
        /// No company or result node is stored here, and the form is built with only the page.
        /// </summary>
        public CompanyUsagePropertyPage(string title) {
            this.Title = title;
            form = new ManageUsageForCompany(this);
            this.Control = form;
            form.TopLevel = false;
            form.ControlBox = false;
            form.Dock = DockStyle.Fill;
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            HelpTopic = form.HelpTopic.FullPath;
            form.Show();
        }

        /// <summary>
        /// OK uses the Apply path, so both buttons save the same way and share the dirty check.
        /// </summary>
        protected override bool OnOK() {
            return this.OnApply();
        }

        protected override bool OnApply() {
            if (!this.Dirty) return true;
            // Dirty is cleared only on success, so a failed apply leaves the page dirty and the
            // next OK or Apply tries again.
            bool retValue = form.OnApply();
            if (retValue)
                this.Dirty = false;
            return retValue;
        }


    }
}
