/*
 * Lets the user pick one type from an assembly file or from every assembly in a folder; the
 * subclass decides which types qualify through three abstract methods. The path box, Browse and
 * Load all lead into ShowTypes. ShowTypes chooses the method by whether the path is a folder or a
 * file, then refills the list sorted by full name. The form opens on the application base folder,
 * and OK is enabled only while a type is selected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CalbeLorAdmin.Controls
{
    /// <summary>
    /// Lets the user pick a type from an assembly file or from the assemblies of a folder; the subclass
    /// says which types qualify. The folder the tools run from is searched when the form opens.
    /// </summary>
    public abstract class SelectTypeBaseForm : SAABaseForm
    {
        private readonly TextBox txtPath;
        private readonly ListBox lbTypes;
        private readonly Button btnOK;

        protected SelectTypeBaseForm()
        {
            var pnlTop = new Panel { Dock = DockStyle.Top, Height = 32 };
            txtPath = new TextBox { Left = 6, Top = 6, Width = 300, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            var btnBrowse = new Button { Text = "&Browse...", Top = 4, Width = 80, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            var btnLoad = new Button { Text = "&Load", Top = 4, Width = 60, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            pnlTop.Controls.AddRange(new Control[] { txtPath, btnBrowse, btnLoad });
            // Lays the buttons out from the right edge and gives the path box the rest: at panel
            // width 500, Load sits at 434, Browse at 350 and the box is 340 wide.
            pnlTop.Layout += (s, e) =>
            {
                btnLoad.Left = pnlTop.Width - btnLoad.Width - 6;
                btnBrowse.Left = btnLoad.Left - btnBrowse.Width - 4;
                txtPath.Width = btnBrowse.Left - txtPath.Left - 4;
            };
            // Right-to-left flow puts Cancel, added first, at the right edge with OK to its left.
            var pnlBottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = false };
            pnlBottom.Controls.AddRange(new Control[] { btnCancel, btnOK });
            lbTypes = new ListBox { Dock = DockStyle.Fill, DisplayMember = "FullName", Sorted = false };
            lbTypes.SelectedIndexChanged += (s, e) => btnOK.Enabled = lbTypes.SelectedItem != null;
            // A double-click on a type closes the dialog with OK, just as the button would; it
            // does nothing while no type is selected.
            lbTypes.DoubleClick += (s, e) => { if (lbTypes.SelectedItem != null) { DialogResult = DialogResult.OK; } };
            btnBrowse.Click += btnBrowse_Click;
            btnLoad.Click += (s, e) => ShowTypes(txtPath.Text);
            // The list is added before the two docked panels so its Fill dock takes only the space
            // they leave.
            Controls.Add(lbTypes);
            Controls.Add(pnlTop);
            Controls.Add(pnlBottom);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The type chosen, or null.</summary>
        public Type SelectedType
        {
            // Null until a type is selected.
            get { return lbTypes.SelectedItem as Type; }
        }

        /// <summary>
        /// Each returns the qualifying types; the form sorts them by full name itself, so they may
        /// come back in any order.
        /// </summary>
        protected abstract List<Type> LoadTypesFromAssembly(Assembly assembly);
        protected abstract List<Type> LoadTypesFromAssembly(string assemblyPath);
        protected abstract List<Type> LoadTypesFromAllAssemblies(string folderPath);

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            txtPath.Text = AppDomain.CurrentDomain.BaseDirectory;
            ShowTypes(txtPath.Text);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog { Filter = "Assemblies (*.dll;*.exe)|*.dll;*.exe" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtPath.Text = dlg.FileName;
                    ShowTypes(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// Lists the types of a folder or an assembly file; an assembly already loaded is searched as loaded.
        /// </summary>
        private void ShowTypes(string path)
        {
            List<Type> types = new List<Type>();
            Cursor = Cursors.WaitCursor;
            try
            {
                if (Directory.Exists(path))
                {
                    types = LoadTypesFromAllAssemblies(path);
                }
                else if (File.Exists(path))
                {
                    string full = Path.GetFullPath(path);
                    // A file already loaded into this application domain is matched by its full
                    // path, ignoring case, and searched as that loaded assembly. Dynamic
                    // assemblies are skipped because they have no file location.
                    Assembly loaded = AppDomain.CurrentDomain.GetAssemblies()
                        .FirstOrDefault(a => !a.IsDynamic && string.Equals(a.Location, full, StringComparison.OrdinalIgnoreCase));
                    types = loaded != null ? LoadTypesFromAssembly(loaded) : LoadTypesFromAssembly(full);
                }
            }
            catch (Exception ex)
            {
                // Any failure shows the message and leaves the list empty, since types still holds
                // the empty list it started with.
                MsgBox.Error(this, ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // A path that is neither a folder nor a file also arrives here with an empty list,
            // which clears any earlier types.
            lbTypes.BeginUpdate();
            lbTypes.Items.Clear();
            foreach (Type t in types.OrderBy(t => t.FullName))
                lbTypes.Items.Add(t);
            lbTypes.EndUpdate();
        }
    }
}
