// Stand-in for the instrument-control host's sequence container migration dialog: Start copies the sequence
// template, the methods (*.M) and the data runs (*.D) into the container folder. On success it reports in tbResult
// and empties tbDestination; on failure tbDestination keeps its text and tbResult tells the error.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ContainerMigration
{
    public class MigrationParameterForm : Form
    {
        private readonly TextBox tbSequence, tbMethod, tbSource, tbDestination, tbResult;

        public MigrationParameterForm()
        {
            Text = "Sequence Container Migration";
            ClientSize = new Size(520, 200);
            tbSequence = AddTextBox("Sequence template", "tbSequence");
            tbMethod = AddTextBox("Method folder", "tbMethod");
            tbSource = AddTextBox("Data folder", "tbSource");
            tbDestination = AddTextBox("Container folder", "tbDestination");
            tbResult = AddTextBox("Result", "tbResult");
            tbResult.ReadOnly = true;
            var btStart = new Button { Name = "btStart", Text = "Start", Location = new Point(140, 162) };
            btStart.Click += btStart_Click;
            Controls.Add(btStart);
        }

        private TextBox AddTextBox(string label, string name)
        {
            int y = 12 + Controls.Count / 2 * 30;
            Controls.Add(new Label { Text = label, Location = new Point(12, y + 3), AutoSize = true });
            var tb = new TextBox { Name = name, Location = new Point(140, y), Width = 368 };
            Controls.Add(tb);
            return tb;
        }

        private void btStart_Click(object sender, EventArgs e)
        {
            try
            {
                File.Copy(tbSequence.Text, Path.Combine(tbDestination.Text, Path.GetFileName(tbSequence.Text)));
                foreach (var method in Directory.GetDirectories(tbMethod.Text, "*.M"))
                    CopyFolder(method, tbDestination.Text);
                foreach (var run in Directory.GetDirectories(tbSource.Text, "*.D"))
                    CopyFolder(run, tbDestination.Text);
                tbResult.Text = "Migrated " + Path.GetFileName(tbSequence.Text) + " to " + tbDestination.Text;
                tbDestination.Text = "";
            }
            catch (Exception ex)
            {
                tbResult.Text = ex.Message;
            }
        }

        private static void CopyFolder(string source, string targetParent)
        {
            var target = Path.Combine(targetParent, Path.GetFileName(source));
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            foreach (var folder in Directory.GetDirectories(source))
                CopyFolder(folder, target);
        }
    }
}
