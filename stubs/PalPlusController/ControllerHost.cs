// Stand-in for the robot controller: hosts its services on one address. Port P serves HTTP (the version page
// and /PalPlusWebservice), port P+1 net.tcp (/PalPlusWebservice), as the client API's defaults 64000/64001 do;
// the status stream listens on the port the client API fixes. The scheduler's web service (/PalPlusSchedulerWebservice)
// stands beside the machine service, answered by 021's Local scheduler on the same simulated machine; a further
// contract is added with Add.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Scheduler.Local;
using Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice;

namespace PalPlusController
{
    public class ControllerHost : IDisposable
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly List<ServiceHost> hosts = new List<ServiceHost>();
        private readonly HashSet<string> paths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly int backEndPort = FreePort();
        private readonly MachineController controller;
        private readonly SimulationSchedulerServiceFactory scheduler = new SimulationSchedulerServiceFactory();
        private readonly HttpFrontEnd frontEnd;

        /// <summary>Loads the machine configuration and opens the controller's services on address:port.</summary>
        public ControllerHost(string configurationFile, IPAddress address, int port)
        {
            Address = address;
            Port = port;
            // One simulated machine: the scheduler's, whose activities take 200 ms each.
            ((OfflinePalPlusMachineService)scheduler.GetService<IMachineDataService>()).ActivityExecutionSimulationDelayTime = TimeSpan.FromMilliseconds(200);
            controller = new MachineController(scheduler, configurationFile, address.ToString());
            ((IApplicationService)scheduler.GetService(typeof(IApplicationService))).Start();
            try
            {
                controller.StatusStream = new StatusStream(address, TcpStatusSubscriptionReceiver.Port);
            }
            catch (SocketException e)
            {
                logger.Warn("No status stream on port {0}: {1}", TcpStatusSubscriptionReceiver.Port, e.Message);
            }
            Add(typeof(IMachineWebservice), controller, "PalPlusWebservice");
            Add(typeof(PalPlusSchedulerWebserviceSoap), new SchedulerWebservice(scheduler), "PalPlusSchedulerWebservice");
            frontEnd = new HttpFrontEnd(new Uri(string.Format("http://{0}:{1}/", address, port)), new Uri(string.Format("http://127.0.0.1:{0}/", backEndPort)), paths);
        }

        public IPAddress Address { get; private set; }

        public int Port { get; private set; }

        public bool HasStatusStream
        {
            get { return controller.StatusStream != null; }
        }

        /// <summary>Serves a contract's singleton on path over HTTP and over net.tcp.</summary>
        public void Add(Type contract, object service, string path)
        {
            var http = RemoteMachineServiceFactory.CreateTransport(TransportProtocol.Http);
            // Mono's HTTP listener takes a host's base address as its prefix, so each contract's host has its path as base.
            var httpHost = new ServiceHost(service, http.GetEndpointUri("127.0.0.1", backEndPort, path));
            httpHost.AddServiceEndpoint(contract, http.CreateBinding(), string.Empty);
            httpHost.Open();
            paths.Add(path);
            // Requests come through the front end, addressed to its port; Mono leaves AddressFilterMode.Any out.
            foreach (ChannelDispatcher dispatcher in httpHost.ChannelDispatchers)
            {
                dispatcher.ErrorHandlers.Add(new FaultReasonHandler());
                foreach (var endpoint in dispatcher.Endpoints)
                    endpoint.AddressFilter = new MatchAllMessageFilter();
            }
            hosts.Add(httpHost);

            // Mono's net.tcp listener takes the whole port for one endpoint, so each contract gets a port of its own
            // after P+1.
            var tcp = RemoteMachineServiceFactory.CreateTransport(TransportProtocol.NetTcp);
            var tcpHost = new ServiceHost(service, tcp.GetEndpointUri(Address.ToString(), Port + hosts.Count / 2 + 1, string.Empty));
            tcpHost.AddServiceEndpoint(contract, tcp.CreateBinding(), path);
            tcpHost.Open();
            foreach (ChannelDispatcher dispatcher in tcpHost.ChannelDispatchers)
                dispatcher.ErrorHandlers.Add(new FaultReasonHandler());
            hosts.Add(tcpHost);
        }

        /// <summary>
        /// Sends a FaultException's reason ("ExceptionName: message", which the client turns back into its exception);
        /// Mono's dispatcher otherwise answers every fault with its generic internal-error text.
        /// </summary>
        private class FaultReasonHandler : IErrorHandler
        {
            public bool HandleError(Exception error)
            {
                return error is FaultException;
            }

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                var faultException = error as FaultException;
                if (faultException != null)
                    fault = Message.CreateMessage(version, MessageFault.CreateFault(new FaultCode("Receiver"), faultException.Message), null);
            }
        }

        /// <summary>
        /// A port no one listens on, nor on the three after it, which the net.tcp hosts take (tests start the stand-in
        /// on one). It lies below the ephemeral range, so no client connection takes one of them meanwhile.
        /// </summary>
        public static int FreePort()
        {
            var random = new Random();
            while (true)
            {
                int port = random.Next(20000, 32000);
                if (Enumerable.Range(port, 4).All(IsFree))
                    return port;
            }
        }

        private static bool IsFree(int port)
        {
            var listener = new TcpListener(IPAddress.Any, port);
            try
            {
                listener.Start();
                listener.Stop();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            frontEnd.Dispose();
            if (controller.StatusStream != null)
                controller.StatusStream.Dispose();
            foreach (var host in hosts)
                host.Close(TimeSpan.FromSeconds(1));
            ((IApplicationService)scheduler.GetService(typeof(IApplicationService))).Stop();
        }
    }
}
