/*
 * Wraps PublisherPropertiesForm in an MMC property page titled "Alert Publisher Properties" for
 * one result node. The constructor passes the form this page and the node, embeds it as a
 * borderless child that fills the page, and takes the help topic from it. OK and Apply follow the
 * same rule: the dirty flag is read through the form's PropPage, SaveChanges runs only when it is
 * set, and a false result or any exception makes the handler return false.
 */
using System.Windows.Forms;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn {
    public class AlertPublisherPropertyPage : PropertyPage {
        /// <summary>
        /// The form hosted by this instance of the page.
        /// </summary>
        private PublisherPropertiesForm form;
        private ResultNode _rn;

        public AlertPublisherPropertyPage() {
            OnInitialize();
        }

        public AlertPublisherPropertyPage(ResultNode rn) {
            _rn = rn;
            Title = "Alert Publisher Properties";
            // The form receives this page and the node first; the embedding settings below are
            // applied to the created form.
            form = new PublisherPropertiesForm(this, _rn);

            form.TopLevel = false;
            form.ControlBox = false;
            Control = form;

            form.Dock = DockStyle.Fill;
            form.FormBorderStyle = FormBorderStyle.None;
            // The help topic is read from the form, so the form must exist before this line.
            HelpTopic = form.HelpTopic.FullPath;
            form.Show();
        }

        protected override bool OnOK() {
            try {
                if (form.PropPage.Dirty == true) {
                    // A false SaveChanges or an exception keeps the sheet open.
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

        private void SetDirty() {
            //set dirty bit of propertypage to true
            try {
                this.Dirty = true;
            }
            catch {
            }
        }

        protected override bool OnApply() {
            try {
                if (form.PropPage.Dirty == true) {
                    // Apply returns false when the save fails.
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
    }
}
