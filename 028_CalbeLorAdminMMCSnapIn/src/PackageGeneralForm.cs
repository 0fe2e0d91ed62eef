/*
 * Shows a manifest's general facts as property and value rows: name, Guid, version, author,
 * creation date, description and whether it is a core component. Assigning the Manifest property
 * rebuilds the list.
 */
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.ManifestSchema;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>An add-on's property page: the name, version, author and date its manifest.</summary>
    public class PackageGeneralForm : SAABaseForm
    {
        private readonly ListView lv = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
        private Manifest _manifest;

        public PackageGeneralForm()
        {
            ClientSize = new Size(400, 300);
            foreach (string column in new[] { "Property", "Value" })
                lv.Columns.Add(column, 190);
            Controls.Add(lv);
        }

        /// <summary>The manifest shown; setting it fills the list.</summary>
        public Manifest Manifest
        {
            get { return _manifest; }
            set
            {
                _manifest = value;
                // Emptied first, so assigning null clears the page instead of leaving the old
                // manifest's values.
                lv.Items.Clear();
                if (value == null)
                    return;
                // For any non-null manifest, all seven rows are added in this fixed order, with
                // values shown exactly as the manifest holds them.
                lv.Items.Add(new ListViewItem(new[] { "Name", value.Name }));
                lv.Items.Add(new ListViewItem(new[] { "Guid", value.Guid }));
                lv.Items.Add(new ListViewItem(new[] { "Version", value.Version }));
                lv.Items.Add(new ListViewItem(new[] { "Author", value.Author }));
                lv.Items.Add(new ListViewItem(new[] { "Created", value.CreationDate }));
                lv.Items.Add(new ListViewItem(new[] { "Description", value.Description }));
                // The flag is the only value converted to text here: true shows Yes and false
                // shows No.
                lv.Items.Add(new ListViewItem(new[] { "Core component", value.IsCyraliaCoreComponent ? "Yes" : "No" }));
            }
        }
    }
}
