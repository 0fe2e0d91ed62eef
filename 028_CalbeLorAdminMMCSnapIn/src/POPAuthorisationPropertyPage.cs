/*
 * Hosts POPAuthorisationPropertiesControl as a property page: the control loads its data when the
 * page initialises and writes it back on Apply or OK.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>The purchase order authorisation settings page (POPAuthorisationPropertiesControl).</summary>
    public class POPAuthorisationPropertyPage : PropertyPage
    {
        private readonly POPAuthorisationPropertiesControl control;

        public POPAuthorisationPropertyPage()
        {
            this.Title = "Authorisation Settings";
            control = new POPAuthorisationPropertiesControl(this) { Dock = DockStyle.Fill };
            this.Control = control;
        }

        protected override void OnInitialize()
        {
            control.RefreshData();
        }

        protected override bool OnApply()
        {
            // Nothing is written while the page is unchanged. Otherwise UpdateData runs only if
            // CanApplyChanges agrees, and a false result refuses the Apply.
            return !this.Dirty || (control.CanApplyChanges() && control.UpdateData());
        }

        protected override bool OnOK()
        {
            return OnApply();
        }
    }
}
