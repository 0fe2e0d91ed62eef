using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using PalPlusController;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Xunit;

namespace PalPlusDriver.Tests
{
    public class RemoteSchedulerModeTests
    {
        /// <summary>
        /// Remote scheduler mode: ScriptingFactory.CreateDriver gives the scheduled driver on the controller's scheduler
        /// (RemoteSchedulerServiceFactory over net.tcp), which connects on port 64000, the stand-in's net.tcp port when it
        /// is started on 63999. Under Mono the connection opens its client session and reads the machine's descriptions,
        /// then waits in the event subscription (Mono's net.tcp can't carry /EventingService beside /PalPlusWebservice)
        /// for the binding's five-minute send timeout: that far it gets.
        /// </summary>
        [Fact]
        public void RemoteSchedulerModeOpensItsSessionOnTheControllerOverNetTcp()
        {
            using (new ControllerHost(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExampleMachineConfiguration.xml"), IPAddress.Loopback, 63999))
            using (var driver = ScriptingFactory.CreateDriver("Remote CDS"))
            {
                driver.Startup(null);
                Assert.NotNull(driver.Services.GetService<IPalPlusSchedulerService>());
                var remote = driver.Services.GetService<IRemoteService>();
                var connect = Task.Run(() => remote.Connect("127.0.0.1", ClientRole.GC1));
                var end = DateTime.Now.AddSeconds(20);
                while (remote.ConnectedEndpointAddress == null && DateTime.Now < end)
                    Thread.Sleep(100);
                Assert.Equal(new Uri("net.tcp://127.0.0.1:64000/PalPlusWebservice"), remote.ConnectedEndpointAddress);
                Assert.False(connect.Wait(TimeSpan.FromSeconds(5)));
                Assert.False(remote.IsConnected);
            }
        }
    }
}
