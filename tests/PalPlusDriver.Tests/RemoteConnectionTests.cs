using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using PalPlusController;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Direct;
using Xunit;

namespace PalPlusDriver.Tests
{
    /// <summary>A driver from DirectFactory.CreateDriver connects to the stand-in robot controller (stubs/PalPlusController).</summary>
    public class RemoteConnectionTests
    {
        [Fact]
        public void ConnectsToTheControllerRunsAnActivityAndFollowsTheConnection()
        {
            // The driver connects to the robot's port 64000; a loopback address of its own keeps this stand-in apart.
            string configuration = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExampleMachineConfiguration.xml");
            // As a host whose thread pumps no window messages: see examples/PalPlusDriverHost.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            using (new ControllerHost(configuration, IPAddress.Parse("127.0.0.19"), 64000))
            using (IPalPlusDriver driver = DirectFactory.CreateDriver("Test"))
            {
                var states = new List<PalPlusDriverState>();
                driver.DriverStatusChanged += (s, e) => states.Add(e.Status);
                driver.Startup(null);
                IRemoteService remote = driver.Services.GetRemoteService();
                Assert.Equal(PalPlusDriverState.Disconnected, driver.DriverStatus);

                remote.Connect("127.0.0.19", ClientRole.GC1);
                Assert.Equal(new Uri("http://127.0.0.19:64000/PalPlusWebservice"), remote.ConnectedEndpointAddress);
                Assert.Equal(PalPlusDriverState.Ready, driver.DriverStatus);
                // Browsing as the local run does: every module with its parameters (the tool's syringe type is a capability
                // option on the controller), the robot arms (asked for by capability), and the configuration check.
                IPalPlusConfigurationService modules = driver.Services.GetConfigurationService();
                Assert.Equal(13, modules.QueryModules(true).Count());
                Assert.Equal(2, modules.QueryModules<Telbezo.Palplus.Integration.Driver.Modules.IRobotArm>().Count());
                Assert.Empty(modules.ValidateConfiguration());

                // The controller knows the driver by its client id: it may lock and run on the machine.
                IPalPlusDirectService direct = driver.Services.GetDirectExecutionService();
                Assert.True(direct.Lock(PalPlusResourceLockType.LeftHead));
                using (IDirectExecutionSession session = direct.CreateExecutionSession("Test", PalPlusResourceType.LeftHead, false))
                {
                    IActivity home = session.CreateActivity("MoveToHomePosition");
                    home["machineObject"] = new Uri(DirectModeTests.LeftArm);
                    Assert.False(session.Execute(home).HasRuntimeError);
                }

                remote.Disconnect();
                Assert.False(remote.IsConnected);
                Assert.Equal(new[] { PalPlusDriverState.Ready, PalPlusDriverState.Disconnected }, new[] { states[0], states[states.Count - 1] });
            }
        }
    }
}
