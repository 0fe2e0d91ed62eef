/*
 * Wraps MonitorPropertiesForm in an MMC property page titled "Alert Monitor Properties" for one
 * result node and saves it through the form on OK or Apply. The constructor hands the form this
 * page and the node, embeds it as a borderless filling child and copies its help topic. Both
 * handlers read the dirty flag through the form's PropPage and call SaveChanges only when it is
 * set.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn {
    public class AlertMonitorPropertyPage : PropertyPage {
        /// <summary>
        /// The form hosted by this instance of the page.
        /// </summary>
        private MonitorPropertiesForm form;
        private ResultNode _rn;

        public AlertMonitorPropertyPage() {
            OnInitialize();
        }

        public AlertMonitorPropertyPage(ResultNode rn) {
            _rn = rn;
            Title = "Alert Monitor Properties";
            // The form is given this page and the result node before it is configured for
            // embedding.
            form = new MonitorPropertiesForm(this, _rn);
            form.TopLevel = false;
            form.ControlBox = false;
            Control = form;

            form.Dock = DockStyle.Fill;
            form.FormBorderStyle = FormBorderStyle.None;
            HelpTopic = form.HelpTopic.FullPath;
            form.Show();
        }

        private void SetDirty() {
            //set dirty bit of propertypage to true
            try {
                this.Dirty = true;
            }
            catch {
            }
        }

        protected override bool OnOK() {
            try {
                // A false SaveChanges or any exception returns false, so OK leaves the sheet open;
                // a clean page returns true without saving.
                if (form.PropPage.Dirty == true) {
                    if (!form.SaveChanges()) {
                        return false;
                    }
                }
            }
            catch {
                return false;
            }
            return true;
        }

        protected override bool OnApply() {
            try {
                if (form.PropPage.Dirty == true) {

                    // Apply reports the result of SaveChanges.
                    return form.SaveChanges();
                }
            }
            catch {
            }
            return true;
        }

    }
}
