/*
 * Installer classes found by the install tools through RunInstaller. The process installer runs
 * the service as LocalSystem and adds the service installer, which registers it for automatic
 * start.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace JaldaVo.Acquisition
{
    [RunInstaller(true)]
    public class AnalystServiceRestarterProcInstaller : ServiceProcessInstaller
    {
        public AnalystServiceRestarterProcInstaller()
        {
            Account = ServiceAccount.LocalSystem;
            Installers.Add(new AnalystServiceRestarterInstaller());
        }
    }


    public class AnalystServiceRestarterInstaller : ServiceInstaller
    {
        public AnalystServiceRestarterInstaller()
        {
            StartType   = ServiceStartMode.Automatic;
            // Must match the ServiceName set in the service's constructor.
            ServiceName = "AnalystServiceRestarter";
            DisplayName = "Analyst Service Restarter";
            Description = "Helps Chronos / PAL Sample Control to prevent out of memory conditions by restarting AnalystService";
        }
    }
}
