/*
 * Runs a method script on a simulated driver through the scheduler service. The configuration is
 * loaded, gzipped first when it is XML, the script is registered, name=value arguments become
 * method parameters, and the method is validated. Each remaining argument then queues one job for
 * its vial. The run starts with an observer that blocks until the jobs end, after which each job's
 * state and log are printed, and the exit code is 0 only when every job ended Done.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Scheduled;

namespace PalPlusDriverHost
{
    /// <summary>
    /// The example's scheduler mode: the driver of ScriptingFactory on the simulated robot runs a method script
    /// (a Cycle file) as one job per vial, the way a data system queues its sequence.
    ///   PalPlusDriverHost &lt;configuration&gt; run &lt;method script&gt; [name=value ...] [Tray:Slot:Index ...]
    /// name=value sets a method parameter (a quantity such as "3 s", or a value of the type the parameter is defined with).
    /// </summary>
    internal static class SchedulerMode
    {
        internal static int Run(string configurationFile, string[] args)
        {
            // For XML this file stream is replaced by an in-memory gzip copy; otherwise the
            // factory is given the file as it is.
            Stream configuration = File.OpenRead(configurationFile);
            if (configurationFile.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                var gzipped = new MemoryStream();
                // The file stream is disposed once it has been copied, and the gzip stream is
                // disposed with leaveOpen so its data is flushed while the memory stream is kept.
                using (var gzip = new GZipStream(gzipped, CompressionMode.Compress, true))
                using (configuration)
                {
                    configuration.CopyTo(gzip);
                }
                gzipped.Position = 0;
                configuration = gzipped;
            }
            using (IPalPlusDriver driver = ScriptingFactory.CreateSimpleSimulationDriver(configuration))
            {
                driver.Startup(null);
                IPalPlusSchedulerService scheduler = driver.Services.GetService<IPalPlusSchedulerService>();
                string method = scheduler.AddMethodScript(File.ReadAllText(args[0]));
                ParameterCollection parameters = scheduler.GetMethodParameters(method);
                IMethodDefinition definition = scheduler.GetMethodDefinition(method);
                // Arguments containing '=' are parameters and the rest are vials; Skip(1) leaves
                // out the script path in args[0].
                foreach (string arg in args.Skip(1).Where(a => a.Contains("=")))
                {
                    string name = arg.Substring(0, arg.IndexOf('='));
                    string value = arg.Substring(arg.IndexOf('=') + 1);
                    IParameterDefinition parameter = definition.GetMethodParameter(name);
                    Quantity quantity;
                    object typed = value;
                    // A quantity reading wins over the parameter's defined type, so "3 s" becomes
                    // a Quantity; otherwise primitive types such as int or bool are converted with
                    // the invariant culture.
                    if (Quantity.TryParse(value, out quantity))
                    {
                        typed = quantity;
                    }
                    else if (parameter != null && parameter.ValueType.IsPrimitive)
                    {
                        // A value that doesn't read as the parameter's type stays text, and the validator tells.
                        try { typed = Convert.ChangeType(value, parameter.ValueType, CultureInfo.InvariantCulture); }
                        catch (FormatException) { }
                    }
                    parameters[name] = typed;
                }
                scheduler.SetMethodParameters(method, parameters);
                Console.WriteLine("method {0}: {1}", method, string.Join(", ", parameters.ParameterNames.Select(n => n + " = " + parameters[n])));
                var messages = scheduler.ValidateMethod(method).ToList();
                foreach (IValidationMessage message in messages)
                {
                    Console.WriteLine("validation: {0}: {1}", message.Topic, message.Message);
                }
                // Any validation message, not only an error, stops the run with exit code 1.
                if (messages.Count > 0)
                {
                    return 1;
                }

                scheduler.JobUpdated += (s, e) => Console.WriteLine("job {0} at {1}: {2}", e.JobInfo.JobId, e.JobInfo.SampleLocation == null ? "-" : e.JobInfo.SampleLocation.Location, e.JobInfo.JobState);
                Console.WriteLine("operation lock: {0}", scheduler.Lock(PalPlusLockType.Operation));
                IPalPlusConfigurationService machine = driver.Services.GetConfigurationService();
                foreach (string vial in args.Skip(1).Where(a => !a.Contains("=")))
                {
                    var job = new ParameterCollection();
                    // A vial "Tray1:Slot1:5" queues a job whose sampleRack is the address of tray
                    // "Tray1:Slot1" and whose sampleIndex is 5.
                    job.SetValue("sampleRack", machine.GetTrayByContainerPath(vial.Substring(0, vial.LastIndexOf(':'))).Address);
                    job.SetValue("sampleIndex", int.Parse(vial.Substring(vial.LastIndexOf(':') + 1), CultureInfo.InvariantCulture));
                    Console.WriteLine("queued {0}", scheduler.QueueForRun(method, job));
                }
                IPalPlusJobObserver observer = scheduler.StartRunWithObserver();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; Console.WriteLine("abort requested"); scheduler.AbortRun(); };
                // Blocks until the run ends, whether it finishes or is aborted with Ctrl+C.
                observer.Wait();
                foreach (IPalPlusJobInfo job in observer.Jobs)
                {
                    Console.WriteLine("job {0}: {1}, log: {2}", job.JobId, job.JobState, job.GetExecutionLog());
                }
                Console.WriteLine("unlock: {0}", scheduler.Unlock());
                driver.Shutdown();
                // After Shutdown, the observer's jobs decide the exit code: any state other than
                // Done gives 1.
                return observer.Jobs.All(j => j.JobState == PalPlusSampleState.Done) ? 0 : 1;
            }
        }
    }
}
