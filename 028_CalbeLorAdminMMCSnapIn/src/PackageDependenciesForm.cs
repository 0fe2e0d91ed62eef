/*
 * Shows, in one list, the data sources and then the data models a manifest names, with each row
 * tagged by its kind. Assigning the Manifest property rebuilds the list.
 */
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.ManifestSchema;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>An add-on's property page: the data sources and data models of its manifest.</summary>
    public class PackageDependenciesForm : SAABaseForm
    {
        private readonly ListView lv = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
        private Manifest _manifest;

        public PackageDependenciesForm()
        {
            ClientSize = new Size(400, 300);
            foreach (string column in new[] { "Kind", "Name" })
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
                // Cleared first, so a null manifest leaves the list empty instead of keeping the
                // previous rows.
                lv.Items.Clear();
                if (value == null)
                    return;
                // Each collection is optional: a null one adds no rows, so a manifest with only
                // data models lists just those.
                if (value.DataSources != null)
                    foreach (DataSource source in value.DataSources)
                        lv.Items.Add(new ListViewItem(new[] { "Data source", source.Name }));
                if (value.DataModels != null)
                    foreach (DataModel model in value.DataModels)
                        lv.Items.Add(new ListViewItem(new[] { "Data model", model.Name }));
            }
        }
    }
}
