/*
 * Turns command-line arguments into calls on the integration driver. It builds a simulation driver
 * from a configuration file or a direct driver for host:port, starts and connects it, runs a
 * configuration command or a session of activities, and shuts the driver down. The "run" command
 * goes to SchedulerMode before any driver is made here. ToValue decides what each name=value text
 * becomes by trying module names, addresses, vials and then plain values, in that order. The exit
 * code is 0 on success, 1 on a failure or a refusal, and 2 on bad usage.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Modules.Updateable;

namespace PalPlusDriverHost
{
    /// <summary>
    /// Example host of the integration driver (006/018, PalPlusDriver): it does what a data system does with the
    /// driver in direct mode. The driver runs on a machine configuration file (a gzipped offline configuration, or
    /// its XML, which is handed over as a gzipped stream), or on the robot controller at host:port.
    /// Usage:
    ///   PalPlusDriverHost &lt;configuration | host:port&gt; &lt;activity&gt; [name=value ...] [+ &lt;activity&gt; [name=value ...] ...]
    ///   PalPlusDriverHost &lt;configuration&gt; run &lt;method script&gt; [name=value ...] [Tray:Slot:Index ...] (scheduler mode)
    ///   PalPlusDriverHost &lt;configuration | host:port&gt; modules | vials &lt;Tray:Slot:Index&gt; [count]
    ///                     | update &lt;robot arm&gt; &lt;acceleration factor, e.g. 50%&gt; | save &lt;file.gz&gt;
    /// A value names a module, a vial ("Tray1:Slot1:5", allocated in the session), a quantity ("23.5 uL"),
    /// a number, true/false or a pal:// address. Several activities joined by "+" run as one batch.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Both a target and a command are required; anything shorter prints the usage and
            // returns 2.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: PalPlusDriverHost <configuration | host:port> <activity> [name=value ...] [+ <activity> ...]");
                Console.Error.WriteLine("       PalPlusDriverHost <configuration> run <method script> [name=value ...] [Tray:Slot:Index ...]");
                Console.Error.WriteLine("       PalPlusDriverHost <configuration | host:port> modules | vials <Tray:Slot:Index> [count] | update <robot arm> <factor> | save <file.gz>");
                return 2;
            }
            // The driver's tray icon would make WinForms' synchronization context this thread's, which pumps no window
            // messages: Mono's HTTP client hands a controller's answer back through it, and the call waits for good.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // Any exception, whether from parsing, from the driver or from a refused vial, ends
            // here as its type name and message, with exit code 1.
            try
            {
                // Scheduler mode builds its own driver from the configuration file, so a host:port
                // target does not apply there.
                if (args[1] == "run")
                {
                    return SchedulerMode.Run(args[0], args.Skip(2).ToArray());
                }
                using (IPalPlusDriver driver = CreateDriver(args[0]))
                {
                    // The handlers are attached before Startup so that status changes made during
                    // startup are printed too.
                    driver.DriverStatusChanged += (s, e) => Console.WriteLine("driver status: " + e.Status);
                    driver.Services.GetDirectExecutionService().StatusMessageUpdated += (s, e) => Console.WriteLine("status message: " + e.Message);
                    driver.Startup(null);
                    Connect(driver, args[0]);
                    Console.WriteLine("driver started: {0}, {1}", driver.IsRunning ? "running" : "not running", driver.DriverStatus);
                    try
                    {
                        // Shutdown runs in finally even when a command throws, and the using then
                        // disposes the driver.
                        return Run(driver, args[1], args.Skip(2).ToArray());
                    }
                    finally
                    {
                        driver.Shutdown();
                    }
                }
            }
            catch (Exception exc)
            {
                Console.Error.WriteLine("{0}: {1}", exc.GetType().Name, exc.Message);
                return 1;
            }
        }

        /// <summary>
        /// A target counts as remote only when no such file exists and it contains a colon: an
        /// existing drive-qualified path is read as a configuration, while "controller:4000" names
        /// a controller.
        /// </summary>
        static bool IsRemote(string target)
        {
            return !File.Exists(target) && target.Contains(":");
        }

        static IPalPlusDriver CreateDriver(string target)
        {
            if (IsRemote(target))
            {
                // The direct driver is created unconnected; Connect attaches it to the controller
                // after Startup.
                return DirectFactory.CreateDriver("PalPlusDriverHost");
            }
            if (target.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                var stream = new MemoryStream();
                // leaveOpen keeps the memory stream usable after the gzip stream is disposed, and
                // that disposal must come first so the compressed data is flushed before
                // rewinding.
                using (var gzip = new GZipStream(stream, CompressionMode.Compress, true))
                using (var file = File.OpenRead(target))
                {
                    file.CopyTo(gzip);
                }
                stream.Position = 0;
                return DirectFactory.CreateSimpleSimulationDriver(stream, TimeSpan.FromMilliseconds(100));
            }
            // Any other file is handed to the factory by its path.
            return DirectFactory.CreateSimpleSimulationDriver(target, TimeSpan.FromMilliseconds(100));
        }

        /// <summary>The simulation driver is connected by its factory; a remote one connects to the controller here.</summary>
        static void Connect(IPalPlusDriver driver, string target)
        {
            if (!IsRemote(target))
            {
                return;
            }
            // Host and port are split at the last colon, so "controller:4000" gives host
            // "controller" and port 4000.
            string host = target.Substring(0, target.LastIndexOf(':'));
            int port = int.Parse(target.Substring(target.LastIndexOf(':') + 1), CultureInfo.InvariantCulture);
            IRemoteService remote = driver.Services.GetRemoteService();
            string information;
            // The availability result is only printed; the connection is attempted even when the
            // check reports false.
            Console.WriteLine("controller at {0}:{1} available: {2} {3}", host, port, remote.CheckAvailability(host, port, ClientRole.GC1.ToString(), out information), information);
            // Connect receives only the host, so the port is used for the availability check
            // alone.
            remote.Connect(host, ClientRole.GC1);
            Console.WriteLine("connected to {0}", remote.ConnectedEndpointAddress);
        }

        static int Run(IPalPlusDriver driver, string command, string[] args)
        {
            IPalPlusConfigurationService configuration = driver.Services.GetConfigurationService();
            switch (command)
            {
                case "modules":
                    ShowConfiguration(configuration);
                    return 0;
                case "vials":
                    // Without a count, three vials are listed.
                    ShowVials(configuration, args[0], args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 3);
                    return 0;
                case "update":
                    // FindModule throws when no module has the given name.
                    var arm = configuration.CreateModuleForUpdate<RobotArmUpdateable>(FindModule(configuration, args[0]));
                    Console.WriteLine("{0}: AccelerationFactor {1}", arm.Module.Name, arm.AccelerationFactor);
                    // The factor is parsed as a quantity such as "50%" and saved, and the module
                    // is then read again to print the stored value.
                    arm.AccelerationFactor = Quantity.Parse(args[1]);
                    arm.Save();
                    Console.WriteLine("{0}: AccelerationFactor saved, reads back {1}", arm.Module.Name, configuration.GetModule((IModuleReference)arm.Module)["AccelerationFactor"]);
                    return 0;
                case "save":
                    var offline = driver.Services.GetOfflineConfigurationService();
                    // Reads the live configuration, writes it to the file and reads the file back,
                    // so the printed module count shows whether the round trip worked.
                    offline.ReadConfigurationFromActiveConnection();
                    offline.WriteConfiguration(args[0]);
                    offline.ReadConfiguration(args[0]);
                    Console.WriteLine("wrote {0} ({1} bytes) and read it back: {2} modules", args[0], new FileInfo(args[0]).Length, offline.QueryModules().Count());
                    return 0;
                default:
                    // Any other word is the first activity name, so it is put back in front of the
                    // remaining arguments.
                    return RunActivities(driver, configuration, new[] { command }.Concat(args).ToArray());
            }
        }

        static int RunActivities(IPalPlusDriver driver, IPalPlusConfigurationService configuration, string[] args)
        {
            IPalPlusDirectService direct = driver.Services.GetDirectExecutionService();
            // The lock result is only printed; the session is created whether or not the lock was
            // granted, and Unlock runs in finally in every case.
            Console.WriteLine("lock left head: {0}", direct.Lock(PalPlusResourceLockType.LeftHead));
            try
            {
                using (IDirectExecutionSession session = direct.CreateExecutionSession("PalPlusDriverHost", PalPlusResourceType.LeftHead, false))
                {
                    // Cancelling the Ctrl+C event keeps the process alive so that the session can
                    // be asked to abort instead.
                    Console.CancelKeyPress += (s, e) => { e.Cancel = true; Console.WriteLine("abort requested"); session.RequestAbort(); };
                    var activities = new List<IActivity>();
                    IActivity activity = null;
                    // The first word, and each word after "+", names a new activity, and the other
                    // words set parameters on the current one; for example, Wash Cycles=2 + Wait
                    // gives two activities, the first with one parameter.
                    foreach (string arg in args)
                    {
                        if (arg == "+")
                        {
                            activity = null;
                        }
                        else if (activity == null)
                        {
                            activity = session.CreateActivity(arg);
                            activities.Add(activity);
                        }
                        else
                        {
                            int split = arg.IndexOf('=');
                            // The name is split off at the first '=', so the value may itself
                            // contain '=' or ':'; ToValue may allocate a vial in this session.
                            activity[arg.Substring(0, split)] = ToValue(session, configuration, arg.Substring(split + 1));
                        }
                    }
                    var batch = new ActivityBatch("PalPlusDriverHost", activities);
                    IEnumerable<IActivityValidationMessage> messages;
                    // A single activity is validated and run on its own, while two or more go as
                    // one batch; the batch object is built either way.
                    bool valid = activities.Count == 1 ? session.Validate(activities[0], out messages) : session.Validate(batch, out messages);
                    foreach (IActivityValidationMessage message in messages)
                    {
                        Console.WriteLine("validation: {0}: {1}", message.Activity.Name, message.Message);
                    }
                    // The messages are printed first; validation failure then returns 1 without
                    // executing anything.
                    if (!valid)
                    {
                        return 1;
                    }
                    IEnumerable<IActivityResult> results = activities.Count == 1 ? new[] { session.Execute(activities[0]) } : session.Execute(batch);
                    foreach (IActivityResult result in results)
                    {
                        Console.WriteLine("result: {0} {1}", result.ActivityName, result.HasRuntimeError ? "failed: " + result.RuntimeError.Message : "done");
                        foreach (string name in result.ParameterNames)
                        {
                            Console.WriteLine("  {0} = {1}", name, result.GetValue(name));
                        }
                    }
                    // Returns 1 if any activity reported a runtime error.
                    return results.Any(r => r.HasRuntimeError) ? 1 : 0;
                }
            }
            finally
            {
                Console.WriteLine("unlock: {0}", direct.Unlock());
            }
        }

        static object ToValue(IDirectExecutionSession session, IPalPlusConfigurationService configuration, string text)
        {
            IModule module = configuration.QueryModules().FirstOrDefault(m => m.Name == text);
            if (module != null)
            {
                return module;
            }
            if (text.StartsWith("pal://", StringComparison.Ordinal))
            {
                return new Uri(text);
            }
            ISamplePosition vial;
            if (text.Contains(":"))
            {
                string refusal = configuration.ValidateVial(text, out vial);
                if (vial == null)
                {
                    throw new ArgumentException("vial " + text + " refused: " + refusal);
                }
                return session.AllocateVial(vial);
            }
            int number;
            double real;
            bool flag;
            Quantity quantity;
            // int is tried before double, so "5" becomes an int and "5.0" a double; "23.5 uL"
            // fails int, double and bool and becomes a Quantity, and text that no parser accepts
            // stays a string.
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
            {
                return real;
            }
            if (bool.TryParse(text, out flag))
            {
                return flag;
            }
            return Quantity.TryParse(text, out quantity) ? (object)quantity : text;
        }

        static IModule FindModule(IPalPlusConfigurationService configuration, string name)
        {
            // The first module whose name matches exactly, compared ordinally and
            // case-sensitively, is used.
            IModule module = configuration.QueryModules().FirstOrDefault(m => m.Name == name);
            if (module == null)
            {
                throw new ArgumentException("No module named " + name);
            }
            return module;
        }

        /// <summary>
        /// Prints the system data, each module with the names of its children, the robot arms, the
        /// number of module definitions and every configuration validation message.
        /// </summary>
        static void ShowConfiguration(IPalPlusConfigurationService configuration)
        {
            ISystemInformation system = configuration.GetSystemInformation();
            Console.WriteLine("system: {0}, driver {1}, robot {2}", system.SystemName, system.DriverVersion, system.RobotType);
            foreach (IModule module in configuration.QueryModules())
            {
                Console.WriteLine("module {0} ({1}): {2}", module.Name, module.ModuleTypeName,
                    string.Join(", ", configuration.GetChildModules(module).Select(child => child.Name)));
            }
            Console.WriteLine("robot arms: {0}", string.Join(", ", configuration.QueryModules<Telbezo.Palplus.Integration.Driver.Modules.IRobotArm>().Select(m => m.Name)));
            Console.WriteLine("module definitions: {0}", configuration.GetModuleDefinitions().Count());
            foreach (IValidationMessage message in configuration.ValidateConfiguration())
            {
                Console.WriteLine("configuration: {0}", message);
            }
        }

        static void ShowVials(IPalPlusConfigurationService configuration, string path, int count)
        {
            foreach (string container in configuration.GetTrayContainerNames())
            {
                Console.WriteLine("tray container {0}: {1}", container, string.Join(", ", configuration.GetTraysForContainerName(container).Select(t => t.Name)));
            }
            // The tray is found from the path without its last part, so "Tray1:Slot1:5" looks up
            // "Tray1:Slot1".
            IModule tray = configuration.GetTrayByContainerPath(path.Substring(0, path.LastIndexOf(':')));
            Console.WriteLine("tray at {0}: {1}", path.Substring(0, path.LastIndexOf(':')), tray == null ? "none" : tray.Name);
            ISamplePosition vial;
            string message = configuration.ValidateVial(path, out vial);
            if (vial == null)
            {
                Console.WriteLine("vial {0} refused: {1}", path, message);
                return;
            }
            // Walks forward at most count-1 times and stops early at the last vial; with count 3
            // starting at vial 5, last ends at 7 and the range lists 5, 6 and 7.
            ISamplePosition last = vial;
            for (int i = 1; i < count && configuration.GetNextVial(last) != null; i++)
            {
                last = configuration.GetNextVial(last);
            }
            // The first location comes from GetVial on the path, and the list from GetVialRange
            // between the validated start and the end found above.
            Console.WriteLine("vials from {0}: {1}", configuration.GetVial(path).Location, string.Join(", ", configuration.GetVialRange(vial, last).Select(v => v.Location)));
        }
    }
}
