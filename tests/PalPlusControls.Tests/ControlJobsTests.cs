/*
 * Exercises the controls' logic that needs no WPF type, against offline and simulated machines.
 * Offline reads an XML configuration from the output folder into an offline service factory,
 * either a new one or one a test already holds. The tests cover a method parameter's validation,
 * dirty state and default, a default shown in a display unit, and the data sources' connection
 * state. They also check a remote source against a controller run in process, the status monitor's
 * arm models and their 3D resources, and the tray-status packet from a simulation driver run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Controls;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel;
using Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition;
using Telbezo.Palplus.Scheduler;
using Xunit;

namespace PalPlusControls.Tests
{
    /// <summary>
    /// What the controls do, as far as it touches no WPF type, on 016's offline machine: the method editor's parameter
    /// view models, the connection sources, the status monitor's arm models, and the tray status packets.
    /// </summary>
    public class ControlJobsTests
    {
        /// <summary>
        /// Passing the factory lets a test see what loading does to a source that was built over it
        /// before the configuration arrived.
        /// </summary>
        static IServiceFactory Offline(string file, IServiceFactory factory = null)
        {
            factory = factory ?? PalPlusMachineServiceFactory.CreateOffline();
            // The provider is only needed while reading and is disposed right after.
            using (var provider = new FilePalPlusDataProvider(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)))
            {
                factory.GetService<IMachineOfflineService>().ReadConfiguration(provider);
            }
            return factory;
        }

        [Fact]
        public void MethodParameterOutsideItsBoundsFailsValidation()
        {
            IParameterDescription description = Offline("MachineConfiguration.xml").GetService<IMachineDataService>()
                .GetMachineObjectDescription("RobotArmDescription").GetParameterDescription("AccelerationFactor");
            // Built as MethodEditorViewModel.SynchronizeFromModel builds it, in a group of its own.
            var parameter = new ParameterViewModel(description);
            // 0.8 lies inside the bounds, so the parameter starts valid and not dirty.
            parameter.SetInitialValue(0.8);
            var group = new MethodGroupViewModel(new MethodGroup { GroupName = "Motion", GroupItems = new List<MethodGroupItem>() });
            // The group item link is what gives the validation result its group name "Motion".
            parameter.MethodGroupItem = new MethodGroupItemViewModel(group, new MethodGroupItem { PropertyName = description.Name });
            Assert.True(parameter.CheckInputValue());
            // The indexer reports the error for a property; an empty string means none.
            Assert.Equal(string.Empty, parameter["Value"]);
            Assert.False(parameter.IsDirty);

            // The user types a value above the bound of 1.
            parameter.Value = "2";
            Assert.True(parameter.IsDirty);
            Assert.False(parameter.CheckInputValue());
            Assert.Equal("Value Out of Range", parameter["Value"]);
            // The result carries the group, the value parsed as the double 2.0, and a name
            // containing the property.
            var result = new MethodEditorValidationResult(parameter);
            Assert.Equal(("Motion", (object)2.0), (result.GroupName, result.CurrentValue));
            Assert.Contains("AccelerationFactor", result.ParameterName);

            // The default of 1.0 lies on the upper bound and is valid again.
            parameter.SetToDefault();
            Assert.Equal(1.0, parameter.GetValue());
            Assert.True(parameter.CheckInputValue());
        }

        [Fact]
        public void MethodParameterWithoutAValueStartsAtItsDefaultInTheDisplayUnit()
        {
            // A method parameter in minutes whose default is 120 s, and a method that holds no value for it.
            var method = (ISampleBuilder)SampleBuilder.From("<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Soak' version='1.0.0' entryPoint='Soak'>"
                + "<MethodParameters><DoubleParameterDescription name='soakTime' defaultValue='120' minValue='0' maxValue='600' unitFamily='Time' displayUnit='min' /></MethodParameters>"
                + "<Script>procedure Soak(soakTime : Time)\nbegin\nend</Script></Cycle>", false).JobBuilder;
            // The description comes from the method built from the XML above, which stores no
            // value for soakTime.
            var parameter = new ParameterViewModel(method.MethodDefinition.GetParameterDescription("soakTime"));
            // Null stands for no stored value, so the parameter takes its default of 120 s, held
            // in minutes for display; ValueSI gives back 120, compared to 9 decimals because the
            // minute conversion may round.
            parameter.SetInitialValue(null);
            Assert.Equal(120.0, ((Quantity)parameter.GetValue()).ValueSI, 9);
        }

        [Fact]
        public void ConnectionSourcesOverAServiceFactoryTheHostOwns()
        {
            // An offline factory the host loads itself: connecting loads nothing, loading connects.
            var offline = PalPlusMachineServiceFactory.CreateOffline();
            var offlineSource = new OfflineConfigurationDataSource(offline);
            // Connecting before any configuration is loaded leaves the source unconnected.
            offlineSource.Connect();
            Assert.False(offlineSource.IsConnected);
            Offline("MachineConfiguration.xml", offline);
            // Loading into the same factory makes the source connected without another Connect.
            Assert.True(offlineSource.IsConnected);
            Assert.Same(offline, offlineSource.GetServices());

            // A factory whose connection the host opens: connected as far as its remote service is.
            Assert.Throws<ArgumentNullException>(() => new ServiceFactoryDataSource(null));
            // An offline factory has no remote service, so this source is never connected.
            Assert.False(new ServiceFactoryDataSource(offline).IsConnected);
            var remote = PalPlusMachineServiceFactory.CreateRemote(TransportProtocol.NetTcp);
            var remoteSource = new ServiceFactoryDataSource(remote);
            // No host was set, so Connect returns without connecting and without throwing.
            remoteSource.Connect();
            Assert.False(remoteSource.IsConnected);
            Assert.Same(remote, remoteSource.GetServices());
        }

        [Fact]
        public void RemoteConnectionSourceConnectsToTheController()
        {
            // A free port lets the controller listen on loopback without clashing with another
            // run.
            int port = PalPlusController.ControllerHost.FreePort();
            using (new PalPlusController.ControllerHost(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SchedulerMachine.xml"), IPAddress.Loopback, port))
            using (var source = new RemoteConnectionDataSource(TransportProtocol.Http))
            {
                // This source, unlike the one above, throws when asked to connect with no host
                // set.
                Assert.Throws<ArgumentException>(() => source.Connect());
                source.Host = "127.0.0.1";
                source.Port = port;
                source.Connect();
                Assert.True(source.IsConnected);
                // Incubator1 is defined in SchedulerMachine.xml, so this read goes through the
                // controller.
                Assert.Equal("Incubator1", source.GetServices().GetService<IMachineDataService>().GetMachineObjectByName("Incubator1").Single().Name);
                // What the scheduler chart reads on connect, answered by the controller's scheduler.
                var execution = source.GetServices().GetService<ISampleExecutionService>();
                Assert.False(execution.GetSampleExecutionStatus().IsRunning);
                // The controller's clock is expected within a minute of this machine's.
                Assert.Equal(DateTime.Now, source.GetServices().GetService<IMachineMaintenanceService>().GetDateTime(), TimeSpan.FromMinutes(1));
                source.Disconnect();
                Assert.False(source.IsConnected);
            }
        }

        [Fact]
        public void StatusMonitorArmModelsComeFromTheOfflineConfiguration()
        {
            // The arm function takes the single machine object of a description and wraps it in a
            // RobotArmModel.
            var data = Offline("StatusMonitorMachine.xml").GetService<IMachineDataService>();
            // Read as RobotViewModel.InitializeModel reads the arms.
            Func<string, RobotArmModel> arm = description => new RobotArmModel(
                data.GetMachineObjects(MachineObjectReference.FromDescription(description), ParameterFragment.None, false).Single());
            var full = arm("RobotArmDescription");
            var basic = arm("RobotArmRsiDescription");

            // The full arm is the left one, with X, Y and Z drives and a tool control; the Rsi arm
            // has no X drive and its own Z drive and tool control.
            Assert.True(full.IsRobotArmLeft);
            Assert.Equal(RobotArmTypes.RobotArm, full.RobotArmType);
            Assert.Equal(new[] { "DriveX1", "DriveY1", "DriveZ1", "ToolControl1" },
                new[] { full.DriveX, full.DriveY, full.DriveZ, full.ToolControl }.Select(r => r.ObjectName));
            Assert.False(basic.IsRobotArmLeft);
            Assert.Equal(RobotArmTypes.RobotArmBasic, basic.RobotArmType);
            Assert.Null(basic.DriveX);
            Assert.Equal(("DriveZRsi", "ToolControlRsi1"), (basic.DriveZ.ObjectName, basic.ToolControl.ObjectName));

            // Robot.Initialize builds each head from the 3D model its arm type names, on the rail model RobotBasic.
            foreach (var model in new[] { full.RobotArmType.ToString(), basic.RobotArmType.ToString(), "RobotBasic" })
            {
                // Resource names join the namespace prefix with the arm type's enum name, or with
                // RobotBasic.
                Assert.NotNull(typeof(RobotArmModel).Assembly.GetManifestResourceStream(
                    "Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop.Resources." + model + ".xaml"));
            }
        }
    
        [Fact]
        public void TrayStatusPacketsCarryEachVialsJobStates()
        {
            // The driver's tray-status collector follows a job on vial 5; the host sends its packet, as bytes, to
            // TrayStatusControl.Update, which looks each row's vial up in TrayStatusSourceViewModel (WPF: not run here).
            var configuration = new MemoryStream();
            // The driver is given the configuration gzip-compressed. leaveOpen keeps the memory
            // stream alive after the gzip stream is disposed, and disposing it first writes the
            // compressed tail before the stream is rewound.
            using (var gzip = new GZipStream(configuration, CompressionMode.Compress, true))
            using (var file = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml")))
            {
                file.CopyTo(gzip);
            }
            configuration.Position = 0;
            byte[] packet;
            using (IPalPlusDriver driver = ScriptingFactory.CreateSimpleSimulationDriver(configuration))
            {
                driver.Startup(null);
                IPalPlusSchedulerService scheduler = driver.Services.GetService<IPalPlusSchedulerService>();
                // Taken before the run starts so the collector sees the job's state changes.
                TrayStatusControlCollector collector = scheduler.GetUserControlTrayStatusCollector();
                scheduler.AddMethodScript("Rest", "<Cycle xmlns='http://telbezo.ch/pal3/integration/v1/' name='Rest' version='1.0.0' entryPoint='Rest'><Script>procedure Rest()\nbegin\nend</Script></Cycle>");
                // The scheduler must be locked for operation before a method can be queued and
                // run.
                Assert.True(scheduler.Lock(PalPlusLockType.Operation));
                var job = new Telbezo.Palplus.Integration.Driver.ParameterCollection();
                // Rack and index together name the vial Tray1:Slot1:5, the key every row must
                // carry.
                job.SetValue("sampleRack", driver.Services.GetConfigurationService().GetTrayByContainerPath("Tray1:Slot1").Address);
                job.SetValue("sampleIndex", 5);
                scheduler.QueueForRun("Rest", job);
                // Wait blocks until the run has ended, so the collector holds the complete
                // history.
                scheduler.StartRunWithObserver().Wait();
                // PackAndClear empties the collector, leaving a count of 0.
                packet = collector.PackAndClear().ToByteArray();
                Assert.Equal(0, collector.Count);
            }

            XmlDocument rows = ControlCollectorDataPackage.FromByteArray(packet).ToXml();
            // Selects every element whose Member attribute names the member and returns its text.
            Func<string, string[]> members = member => rows.SelectNodes("//*[@Member='" + member + "']").Cast<XmlNode>().Select(n => n.InnerText).ToArray();
            Assert.All(members("Key"), key => Assert.Equal("Tray1:Slot1:5", key));
            // After repeats are removed, the states must appear as Queued, Running and Success in
            // that order.
            Assert.Equal(new[] { "Queued", "Running", "Success" }, members("State").Distinct());
        }
    }
}
