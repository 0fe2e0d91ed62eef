using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using CalbeLor.Admin.Contracts;
using CalbeLor.Admin.SystemAdminClientService;

namespace CalbeLorAdminServiceHost
{
    /// <summary>
    /// The web server's part for the admin client services: hosts SystemAdminClient and CompanySelector with
    /// BasicHttpBinding at http://127.0.0.1:port/SystemAdminClient.svc and .../CompanySelector.svc until Enter is pressed
    /// (or input ends). The port comes from the command line, else from the Port setting.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            string baseAddress = "http://127.0.0.1:" + port + "/";
            ServiceHost adminClient = Open(typeof(SystemAdminClient), typeof(ISystemAdminClient), baseAddress + "SystemAdminClient.svc");
            ServiceHost companySelector = Open(typeof(CompanySelector), typeof(ICompanySelector), baseAddress + "CompanySelector.svc");
            Console.WriteLine("Listening at " + baseAddress + "SystemAdminClient.svc and " + baseAddress + "CompanySelector.svc. Press Enter to stop.");
            Console.ReadLine();
            companySelector.Close();
            adminClient.Close();
            return 0;
        }

        private static ServiceHost Open(Type service, Type contract, string address)
        {
            ServiceHost host = new ServiceHost(service);
            // A .NET host takes the service behaviours (the error handler) off the service class's attributes; Mono's does
            // not, so they are added here as that host would.
            foreach (IServiceBehavior behavior in service.GetCustomAttributes(true).OfType<IServiceBehavior>())
            {
                if (!host.Description.Behaviors.Contains(behavior.GetType())) host.Description.Behaviors.Add(behavior);
            }
            ServiceEndpoint endpoint = host.AddServiceEndpoint(contract, new BasicHttpBinding(), address);
            endpoint.Behaviors.Add(new SessionContextBehavior());
            host.Open();
            return host;
        }
    }
}
