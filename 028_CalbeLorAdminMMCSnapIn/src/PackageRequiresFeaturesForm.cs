/*
 * Shows the features a manifest requires, one row of name and Guid for each. Assigning the
 * Manifest property rebuilds the list.
 */
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.ManifestSchema;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>An add-on's property page: the features required by its manifest.</summary>
    public class PackageRequiresFeaturesForm : SAABaseForm
    {
        private readonly ListView lv = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
        private Manifest _manifest;

        public PackageRequiresFeaturesForm()
        {
            ClientSize = new Size(400, 300);
            // Two 190-pixel columns, the same layout the defined-features page uses.
            foreach (string column in new[] { "Feature", "Guid" })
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
                // Cleared before anything else, so a null manifest leaves the page empty.
                lv.Items.Clear();
                if (value == null)
                    return;
                // A manifest with no RequiresFeatures collection adds no rows, and neither does an
                // empty one.
                if (value.RequiresFeatures != null)
                    foreach (Feature feature in value.RequiresFeatures)
                        lv.Items.Add(new ListViewItem(new[] { feature.Name, feature.Guid }));
            }
        }
    }
}
