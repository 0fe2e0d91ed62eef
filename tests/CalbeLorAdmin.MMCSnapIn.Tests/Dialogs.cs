using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CalbeLorAdmin.MMCSnapIn.Tests
{
    /// <summary>
    /// Closes the message boxes the code shows while <see cref="Run"/> runs, as the user would after reading them,
    /// and keeps their texts.
    /// </summary>
    internal static class Dialogs
    {
        public static List<string> Run(Action action)
        {
            return Run(action, DialogResult.None);
        }

        /// <summary>As <see cref="Run(Action)"/>, answering a question with <paramref name="answer"/>.</summary>
        public static List<string> Run(Action action, DialogResult answer)
        {
            List<string> shown = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        shown.Add(Text(box));
                        if (answer == DialogResult.None)
                            box.Close();
                        else
                            box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>Waits, keeping the windows alive, until <paramref name="done"/> or 60 s have passed.</summary>
        public static void Until(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>The message a box shows (Mono's message box draws it from a field of its own).</summary>
        private static string Text(Form box)
        {
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? box.Text : (string)text.GetValue(box);
        }
    }
}
