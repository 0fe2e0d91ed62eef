/*
 * Entry point that installs or uninstalls the service when run from a console with /i or /u. When
 * started by the service control manager, it runs the restarter service instead. From a console,
 * any other arguments do nothing.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Configuration.Install;
using System.ServiceProcess;

namespace JaldaVo.Acquisition
{
    static class Program
    {
        static void Main(string[] args)
        {
            // UserInteractive is false when the service control manager starts the process.
            if (Environment.UserInteractive)
            {
                string executable = Assembly.GetExecutingAssembly().Location;
                if (args.Contains("/i"))
                {
                    ManagedInstallerClass.InstallHelper( new string[] {executable} );
                }
                else if (args.Contains("/u"))
                {
                    try
                    {
                        // Any exception here is swallowed, so a failed uninstall exits without a
                        // message.
                        ManagedInstallerClass.InstallHelper(new string[] { "/u", executable });
                    }
                    catch(Exception)
                    {
                    }
                }
            }
            else
            {
                ServiceBase.Run(new AnalystServiceRestarter());
            }
        }
    }
}
