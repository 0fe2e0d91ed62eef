// Stand-in for the robot controller (a device): serves the machine web service of the client API (016) and the
// scheduler web service (021) on this machine, answering from the offline simulated machine loaded from the given
// configuration file and 021's Local scheduler on it.
//   mono PalPlusController.exe <configuration.xml> <port> [address]
using System;
using System.Net;
using System.Threading;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace PalPlusController
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: PalPlusController.exe <configuration.xml> <port> [address, default 127.0.0.1]");
                return 2;
            }
            var address = args.Length > 2 ? IPAddress.Parse(args[2]) : IPAddress.Loopback;
            var host = new ControllerHost(args[0], address, int.Parse(args[1]));
            Console.WriteLine("Controller stand-in on http://{0}:{1}/PalPlusWebservice and net.tcp://{0}:{2}/PalPlusWebservice, scheduler on http://{0}:{1}/PalPlusSchedulerWebservice and net.tcp://{0}:{3}/PalPlusSchedulerWebservice; status stream {4}",
                address, host.Port, host.Port + 1, host.Port + 2, host.HasStatusStream ? "on port " + TcpStatusSubscriptionReceiver.Port : "off (port taken)");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
