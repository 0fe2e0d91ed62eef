/*
 * Runs a host program against the plug-in in a separate application domain and checks its console
 * output, its desktop log file and the migrated folders. RunHost copies the build output into a
 * fresh host folder, optionally without the containermigration assemblies, and points
 * XDG_DESKTOP_DIR at a Desktop folder that may not exist. HostRun then feeds the console input and
 * closes any window the host opens. Each test instance works under its own temporary folder, which
 * Dispose deletes after clearing the environment variable.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JaldaVo.ChemstationControl.Tests
{
    /// <summary>Runs the stand-in host program in its own application domain (so the host is the entry assembly, as
    /// the plug-in expects), with typed input, and closes the windows it opens, noting what they showed.</summary>
    public class HostRun : MarshalByRefObject
    {
        public string Run(string hostDir, string input)
        {
            var output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            // A Windows Forms timer ticks only while the host pumps messages, such as while it
            // shows a window. Every 300 ms it writes the first open form's type and text boxes to
            // the output and closes that form.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    output.WriteLine("[window {0} tbDestination={1} tbResult={2}]", form.GetType().Name, form.Controls["tbDestination"]?.Text, form.Controls["tbResult"]?.Text);
                    form.Close();
                    // One form is handled per tick, and the loop is left before the closed form
                    // changes Application.OpenForms.
                    break;
                }
            };
            timer.Start();
            // Blocks until the host's Main returns; the plug-in path is its only argument.
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(hostDir, "PluginHost.exe"), new[] { Path.Combine(hostDir, "JaldaVo.ChemstationControl.dll") });
            timer.Stop();
            return output.ToString();
        }
    }

    public class MigrationCommandProviderTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "JaldaVo.ChemstationControl.Tests", Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null);
            Directory.Delete(dir, true);
        }

        /// <summary>Copies the host beside the plug-in (with or without the migration dialog assembly) and runs it.</summary>
        private string RunHost(string input, bool withMigrationDll = true, bool withDesktop = true)
        {
            var hostDir = Directory.CreateDirectory(Path.Combine(dir, "host")).FullName;
            // With withMigrationDll false, every file whose name starts with containermigration is
            // left out, so the plug-in can't find its migration dialog.
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                if (withMigrationDll || !Path.GetFileName(file).StartsWith("containermigration"))
                    File.Copy(file, Path.Combine(hostDir, Path.GetFileName(file)), true);
            // The NoDesktop folder is never created, which leaves the plug-in no place to write
            // its log.
            var desktop = Path.Combine(dir, withDesktop ? "Desktop" : "NoDesktop");
            if (withDesktop)
                Directory.CreateDirectory(desktop);
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            // Using the host folder as the application base makes the copied assemblies the ones
            // the domain resolves.
            var domain = AppDomain.CreateDomain("host", null, new AppDomainSetup { ApplicationBase = hostDir });
            try
            {
                var run = (HostRun)domain.CreateInstanceFromAndUnwrap(typeof(HostRun).Assembly.Location, typeof(HostRun).FullName);
                return run.Run(hostDir, input);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private string MakeSequence()
        {
            var chem = Directory.CreateDirectory(Path.Combine(dir, "chem")).FullName;
            File.WriteAllText(Path.Combine(chem, "Exptest.s"), "sequence");
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(chem, "methods", "DEF_LC.M")).FullName, "ACQ.TXT"), "method");
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(chem, "data", "RUN1.D")).FullName, "REPORT.TXT"), "run");
            return chem;
        }

        /// <summary>
        /// Builds one input line. For example, sequence Exptest.s and container c give
        /// MigrateToDataContainer "chem/Exptest.s","chem/methods","chem/data","chem/data/c"
        /// followed by a newline.
        /// </summary>
        private static string Migrate(string chem, string sequence, string container)
        {
            return string.Format("MigrateToDataContainer \"{0}\",\"{1}\",\"{2}\",\"{3}\"\n",
                Path.Combine(chem, sequence), Path.Combine(chem, "methods"), Path.Combine(chem, "data"), Path.Combine(chem, "data", container));
        }

        [Fact]
        public void Host_loads_the_plugin_with_its_command_and_removes_it_at_the_end()
        {
            // Empty input lets the host reach its end at once, so the output shows only loading
            // and removal.
            var output = RunHost("");

            Assert.Contains("Command MigrateToDataContainer(SeqTemplate, MethodPath, DataPath, ContainerPath)", output);
            Assert.Contains("MigrationPluginAvailable = 1", output);
            Assert.EndsWith("Plug-ins removed." + Environment.NewLine, output);
        }

        [Fact]
        public void Without_the_migration_dialog_the_plugin_logs_its_search_to_the_desktop_and_installs_no_command()
        {
            var output = RunHost("", withMigrationDll: false);

            Assert.Contains("MigrationPluginAvailable = 0", output);
            Assert.DoesNotContain("Command ", output);
            // The log is read from the Desktop folder that XDG_DESKTOP_DIR names, and it holds
            // exactly these two lines.
            Assert.Equal(new[] { "No migration candidate in referenced assemblies, looking in " + Path.Combine(dir, "host"), "No matching files for *migrat*.dll found." },
                File.ReadAllLines(Path.Combine(dir, "Desktop", "CS_MigrationPlugin.log")));

            // no Desktop folder to write the log to: the search fails as a whole
            output = RunHost("", withMigrationDll: false, withDesktop: false);
            Assert.Contains("Could not load migration dialog: ", output);
            Assert.Contains("MigrationPluginAvailable = 0", output);
        }

        [Fact]
        public void Migrate_copies_the_sequence_its_methods_and_runs_into_a_new_container()
        {
            var chem = MakeSequence();

            var output = RunHost(Migrate(chem, "Exptest.s", "exp18feba"));

            // An empty result string and no window mean the migration succeeded.
            Assert.Contains("Result: \"\"", output);
            Assert.DoesNotContain("[window", output);
            var container = Path.Combine(chem, "data", "exp18feba");
            // Files are compared as paths relative to the container with '/' separators, sorted
            // ordinally so the order doesn't depend on the file system.
            Assert.Equal(new[] { "DEF_LC.M/ACQ.TXT", "Exptest.s", "RUN1.D/REPORT.TXT" },
                Directory.GetFiles(container, "*", SearchOption.AllDirectories).Select(f => f.Substring(container.Length + 1)).OrderBy(f => f, StringComparer.Ordinal));
        }

        [Fact]
        public void Migrate_refuses_a_filled_container_and_shows_the_dialog_after_a_failed_migration()
        {
            var chem = MakeSequence();
            // A file named x makes the full container non-empty.
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(chem, "data", "full")).FullName, "x"), "");

            // Two commands: the first is refused because the container is filled, and the second
            // fails because Missing.s doesn't exist.
            var output = RunHost(Migrate(chem, "Exptest.s", "full") + Migrate(chem, "Missing.s", "exp2"));

            Assert.Contains("Error -1 in MigrateToDataContainer: Error during container migration: Container directory is not empty", output);
            // the failed migration leaves tbDestination filled: first the message (with tbResult), then the dialog itself
            var windows = output.Split('\n').Where(l => l.Contains("[window")).ToArray();
            Assert.Equal(2, windows.Length);
            Assert.DoesNotContain("MigrationParameterForm", windows[0]);
            Assert.StartsWith("[window MigrationParameterForm tbDestination=" + Path.Combine(chem, "data", "exp2") + " tbResult=Could not find file", windows[1]);
        }
    }
}
