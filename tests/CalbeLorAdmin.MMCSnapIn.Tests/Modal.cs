using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Npgsql;
using Xunit;
using View = Microsoft.ManagementConsole.View;

// Every test class points the one test program at a configuration database of its own: they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalbeLorAdmin.MMCSnapIn.Tests
{
    /// <summary>
    /// Plays the user in the dialogs a step opens: the (modal) dialog of a type is handed to the code that fills it in
    /// and closes it; the message boxes shown meanwhile are answered (with the button named, else closed) and their
    /// texts kept.
    /// </summary>
    internal static class Modal
    {
        public static List<string> With<T>(System.Action open, Action<T> use, string answer = null) where T : Form
        {
            List<string> shown = new List<string>();
            T seen = null;
            bool used = false;
            int tries = 0;
            Exception failed = null;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                    {
                        shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        Button yes = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", string.Empty) == answer);
                        if (yes != null)
                            yes.PerformClick();
                        else
                            box.Close();
                    }
                    // The dialog is filled in once it has loaded (a tick after it shows), from its own message loop, so
                    // that the message boxes it opens are answered meanwhile. Under Mono a dialog that pumps messages
                    // while it loads (the role's features tree) is visible before it is filled: what the step doesn't
                    // find yet fails it, and it is tried again a tick later; a step that keeps failing closes the dialog,
                    // and its failure is the test's (Mono drops an exception thrown in a BeginInvoke).
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (form != null && form != seen)
                        seen = form;
                    else if (form != null && !used)
                    {
                        used = true;
                        form.BeginInvoke((System.Action)(() =>
                        {
                            try
                            {
                                use(form);
                            }
                            catch (Exception ex)
                            {
                                if (++tries < 50)
                                    used = false;
                                else
                                {
                                    failed = ex;
                                    form.Close();
                                }
                            }
                        }));
                    }
                };
                timer.Start();
                open();
            }
            if (failed != null)
                throw new InvalidOperationException("The dialog's step failed.", failed);
            return shown;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static Microsoft.ManagementConsole.Action Action(ActionsPaneItemCollection items, string tag)
        {
            return items.OfType<Microsoft.ManagementConsole.Action>().Single(a => (a.Tag as string) == tag);
        }

        /// <summary>The node's default view, opened and shown as the console does.</summary>
        public static V Open<V>(ScopeNode node) where V : View
        {
            V view = (V)View.Open(node, node.ViewDescriptions[node.ViewDescriptions.DefaultIndex]);
            view.Show();
            return view;
        }

        /// <summary>A form view's control in a window, as the console's result pane holds it.</summary>
        public static T Shown<T>(ScopeNode node) where T : Control
        {
            Form pane = new Form();
            pane.Controls.Add(Open<FormView>(node).Control);
            pane.Show();
            Application.DoEvents();
            return (T)pane.Controls[0];
        }

        /// <summary>Runs SQL on the tests' configuration database; the first value comes back.</summary>
        public static object Sql(SnapInFixture site, string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(site.Connection(site.Database)))
            {
                connection.Open();
                using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
                {
                    for (int i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("p" + i, values[i]);
                    return command.ExecuteScalar();
                }
            }
        }
    }
}
