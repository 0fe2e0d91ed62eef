/*
 * Lists the files a manifest contains, one row per file with its path and type. Assigning the
 * Manifest property rebuilds the list.
 */
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;
using CalbeLorAdmin.ManifestSchema;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>An add-on's property page: the files in its manifest.</summary>
    public class PackageFilesForm : SAABaseForm
    {
        private readonly ListView lv = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
        private Manifest _manifest;

        public PackageFilesForm()
        {
            ClientSize = new Size(400, 300);
            foreach (string column in new[] { "File", "Type" })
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
                // Clearing comes before the null check, so a null manifest or a null file
                // collection leaves no stale rows.
                lv.Items.Clear();
                if (value == null)
                    return;
                if (value.Files != null)
                    foreach (File file in value.Files)
                        lv.Items.Add(new ListViewItem(new[] { file.Path, file.Type.ToString() }));
            }
        }
    }
}
