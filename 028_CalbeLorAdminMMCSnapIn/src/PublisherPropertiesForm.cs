using System;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The alert publisher's page: the e-mail server alerts are sent through (EmailServerPropertiesControl). An edit
    /// marks the page dirty; SaveChanges stores the settings.
    /// </summary>
    public class PublisherPropertiesForm : SAABaseForm
    {
        private readonly ResultNode _rn;
        private readonly EmailServerPropertiesControl properties = new EmailServerPropertiesControl(new NotificationEmailSettings()) { Dock = DockStyle.Fill };

        public PublisherPropertiesForm(AlertPublisherPropertyPage page, ResultNode rn)
        {
            PropPage = page;
            _rn = rn;
            Controls.Add(properties);
            properties.RefreshData();
            MarkDirtyOnEdit(properties);
        }

        /// <summary>The page the form is shown on.</summary>
        public AlertPublisherPropertyPage PropPage { get; private set; }

        /// <summary>Stores the e-mail settings; false where they are not valid or could not be stored.</summary>
        public bool SaveChanges()
        {
            if (!properties.CanApplyChanges() || !properties.UpdateData())
                return false;
            PropPage.Dirty = false;
            return true;
        }

        private void MarkDirtyOnEdit(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is TextBox || control is NumericUpDown)
                    control.TextChanged += (s, e) => PropPage.Dirty = true;
                CheckBox check = control as CheckBox;
                if (check != null)
                    check.CheckedChanged += (s, e) => PropPage.Dirty = true;
                MarkDirtyOnEdit(control);
            }
        }
    }
}
