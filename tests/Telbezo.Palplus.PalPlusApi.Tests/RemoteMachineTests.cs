/*
 * Runs the remote client created by PalPlusMachineServiceFactory.CreateRemote against a
 * ControllerHost on a loopback address and a free port. The host serves the configuration used by
 * the offline tests. Each test starts its own host in a using block, connects one or more clients
 * under fresh client ids, and drives the data, control, execution, status and maintenance
 * services. Connection changes, object changes and data logging packets can arrive from other
 * threads, so handlers push them into BlockingCollections. WaitFor then takes from those
 * collections until an item matches. HTTP uses the host's port, and net.tcp uses the port above
 * it.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using PalPlusController;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Messaging;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using Xunit;

namespace Telbezo.Palplus.PalPlusApi.Tests
{
    /// <summary>
    /// The remote machine client (CreateRemote) against the stand-in controller on loopback, serving MachineConfiguration.xml.
    /// </summary>
    public class RemoteMachineTests
    {
        /// <summary>A stand-in on address (its status stream on that address too), and a client connected to it.</summary>
        private static ControllerHost Start(string address = "127.0.0.1")
        {
            // Each host gets its own port from FreePort, so tests in the same run don't share one.
            return new ControllerHost(OfflineMachineTests.ConfigurationPath, IPAddress.Parse(address), ControllerHost.FreePort());
        }

        private static IServiceFactory Connect(ControllerHost controller, Guid clientId, TransportProtocol transport = TransportProtocol.Http)
        {
            // The factory is bound to clientId, the same id the tests then pass to mode, lock and
            // execution calls.
            var factory = PalPlusMachineServiceFactory.CreateRemote(transport, clientId);
            // net.tcp uses the port one above the HTTP port, as the net.tcp test below also does.
            factory.GetService<IMachineRemoteService>().Connect(controller.Address.ToString(),
                transport == TransportProtocol.Http ? controller.Port : controller.Port + 1, "Operator", "test");
            return factory;
        }

        private static T WaitFor<T>(BlockingCollection<T> received, Func<T, bool> match)
        {
            T item;
            // Items that don't match are dropped for good, and the 15 second limit starts again
            // after each item taken. Only a 15 second gap with nothing new ends the wait with a
            // TimeoutException.
            while (received.TryTake(out item, TimeSpan.FromSeconds(15)))
                if (match(item))
                    return item;
            throw new TimeoutException("Nothing matching arrived.");
        }

        [Fact]
        public void ConnectsAndDisconnectsWithConnectionEvents()
        {
            using (var controller = Start())
            {
                // This client is created without a client id, since it only connects and reads.
                var factory = PalPlusMachineServiceFactory.CreateRemote(TransportProtocol.Http);
                var remote = factory.GetService<IMachineRemoteService>();
                var states = new BlockingCollection<ConnectionState>();
                remote.ConnectionStateChanged += (s, e) => states.Add(e.State);

                // The probe comes first, and the first state queued afterwards is Connected.
                Assert.Equal(ClientCheckResult.Success, remote.CheckAvailability("127.0.0.1", controller.Port, "Operator"));
                remote.Connect("127.0.0.1", controller.Port, "Operator", "test");
                Assert.True(remote.IsConnected);
                Assert.Equal(ConnectionState.Connected, states.Take());
                // The serial number comes from the served configuration, which proves that
                // requests reach the host.
                Assert.Equal("SN-4711", factory.GetService<IMachineDataService>().GetSystemInformation().SerialNumber);

                remote.Disconnect();
                Assert.Equal(ConnectionState.Disconnected, states.Take());
            }
        }

        [Fact]
        public void RefusesAnUnreachableServerAndAnotherProtocolVersion()
        {
            var remote = PalPlusMachineServiceFactory.CreateRemote(TransportProtocol.Http).GetService<IMachineRemoteService>();
            // Nothing listens on this port, so the check reports ServerOffline and the connect
            // fails with a CommunicationException.
            int port = ControllerHost.FreePort();
            Assert.Equal(ClientCheckResult.ServerOffline, remote.CheckAvailability("127.0.0.1", port, "Operator"));
            Assert.Throws<CommunicationException>(() => remote.Connect("127.0.0.1", port, "Operator", "test"));
            // A mistyped host fails before any request, with an error the connect does not wrap.
            Assert.Throws<UriFormatException>(() => remote.Connect("bad host", port, "Operator", "test"));
            Assert.False(remote.IsConnected);

            // A server whose version page names another protocol version.
            using (var other = new HttpListener())
            {
                // The listener takes over the unused port, so the check talks to it instead of a
                // machine.
                other.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
                other.Start();
                // The background thread answers exactly one request with a version page that names
                // a version the client refuses.
                new Thread(() =>
                {
                    var context = other.GetContext();
                    var page = System.Text.Encoding.UTF8.GetBytes("PAL3 machine web service\r\nVersion:0.1.60\r\n");
                    context.Response.OutputStream.Write(page, 0, page.Length);
                    context.Response.Close();
                }) { IsBackground = true }.Start();
                string information;
                // The overload with an out argument also returns the server's text, which contains
                // the refused version.
                Assert.Equal(ClientCheckResult.ProtocolMismatch, remote.CheckAvailability("127.0.0.1", port, "Operator", out information));
                Assert.Contains("0.1.60", information);
            }
        }

        [Fact]
        public void ReadsCreatesSavesAndDeletesMachineObjectsWithChangeEvents()
        {
            using (var controller = Start())
            {
                var data = Connect(controller, Guid.NewGuid()).GetService<IMachineDataService>();
                var changes = new BlockingCollection<MachineObjectEventArgs>();
                data.MachineObjectChanged += (s, e) => changes.Add(e);

                // The served configuration has one root object, Holder1, which holds Tray1.
                Assert.Equal("Holder1", data.GetMachineObjects().Single().Name);
                Assert.Equal("Tray1", data.GetMachineObjectTrees().Single().Children.Single().Node.ObjectName);
                Assert.Equal(new[] { "TrayDescription", "TrayHolderDescription" }, data.GetMachineObjectDescriptions().Select(d => d.Name).OrderBy(n => n).ToArray());
                Assert.Equal(100, data.GetActivityDescription("MoveToHomeUtility").GetParameterDescription<int>("Speed").MaxValue);

                var reference = MachineObjectReference.FromObject("TrayDescription", "Tray2", Guid.NewGuid());
                // The new tray is created under the holder. WaitFor skips events for other objects
                // until Tray2's Created event arrives.
                var tray = data.CreateMachineObject(reference, OfflineMachineTests.Holder);
                Assert.Equal(MachineObjectChangedType.Created, WaitFor(changes, e => e.ModifiedMachineObject.Name == "Tray2").ChangedType);
                Assert.Equal(2, data.GetMachineObjectTree(reference).Children.Count());

                tray.SetValue("Barcode", "TRAY-002");
                data.SaveMachineObject(tray);
                // The Modified event carries the saved values and a reference to the parent.
                var modified = WaitFor(changes, e => e.ChangedType == MachineObjectChangedType.Modified);
                Assert.Equal("TRAY-002", modified.ModifiedMachineObject.GetValue<string>("Barcode"));
                Assert.Equal("Holder1", modified.Parent.ObjectName);

                data.DeleteMachineObject(reference);
                WaitFor(changes, e => e.ChangedType == MachineObjectChangedType.Deleted);
                // After the delete, a lookup by name gives an empty sequence, and a second delete
                // throws PalResourceNotAvailableException.
                Assert.Empty(data.GetMachineObjectByName("Tray2"));
                Assert.Throws<PalResourceNotAvailableException>(() => data.DeleteMachineObject(reference));
            }
        }

        [Fact]
        public void ControlsModeLocksAndSystemMessagesBetweenTwoClients()
        {
            using (var controller = Start())
            {
                Guid firstId = Guid.NewGuid(), secondId = Guid.NewGuid();
                var first = Connect(controller, firstId);
                var control = first.GetService<IMachineControlService>();
                var other = Connect(controller, secondId).GetService<IMachineControlService>();

                // The operation state is shared, so the second client sees the mode the first one
                // entered.
                control.EnterActivityExecutionMode(firstId);
                Assert.Equal(MachineOperationState.ActivityExecution, other.GetStateDescription().OperationState);

                // Locks are held per resource and client. The head locked by the first client is
                // refused to the second until it is unlocked, while the other head stays free.
                Assert.True(control.LockResource(firstId, RobotResources.LeftHead));
                Assert.False(other.LockResource(secondId, RobotResources.LeftHead));
                Assert.False(other.CanLockResource(secondId, RobotResources.LeftHead));
                Assert.True(other.LockResource(secondId, RobotResources.RightHead));
                Assert.True(control.UnlockResource(firstId, RobotResources.LeftHead));
                Assert.True(other.LockResource(secondId, RobotResources.LeftHead));

                var acknowledge = new MessageAction("OK", "Acknowledge");
                // The message is emitted through the first client and read through the second.
                first.GetService<IMachineMaintenanceService>().EmitSystemMessage(
                    new SystemMessage(SystemMessageSeverity.Warning, SystemMessageDisplayMode.Dialog, acknowledge, new[] { acknowledge }, "DoorOpen"));
                var message = other.GetSystemMessages().Single();
                Assert.Equal("DoorOpen", message.LocalizationKey);
                // Resolving it with its default action removes it for the first client as well.
                other.ResolveAlarm(message, message.DefaultAction);
                Assert.Empty(control.GetSystemMessages());
            }
        }

        [Fact]
        public void ExecutesActivitiesInSessionsAndAborts()
        {
            using (var controller = Start())
            {
                var clientId = Guid.NewGuid();
                var factory = Connect(controller, clientId);
                var data = factory.GetService<IMachineDataService>();
                var execution = factory.GetService<IMachineExecutionService>();
                var move = new ActivityData(data.GetActivityDescription("MoveToHomeUtility"));
                move.SetValue("Speed", 20);

                // Not in activity execution mode yet.
                Assert.Throws<PalInvalidOperationException>((Action)(() => execution.ExecuteActivity(clientId, move)));
                factory.GetService<IMachineControlService>().EnterActivityExecutionMode(clientId);
                execution.ExecuteActivity(clientId, move);

                // The session takes the left head for this client, and disposing it ends the
                // session.
                using (var session = execution.BeginActivitySession(clientId, RobotResources.LeftHead, "test"))
                {
                    // Each End call waits for the result of its Begin call, so the calls run one
                    // after another.
                    var result = session.EndExecuteActivity(session.BeginExecuteActivity(new ActivityData(data.GetActivityDescription("ReadBarcode")), null));
                    Assert.StartsWith("LAB_", result.GetValue<string>("ReturnValue"));
                    // Mono's WCF serves one request at a time, so the abort is sent before the batch, not while it runs.
                    session.RequestAbort();
                    // The pending abort stops the batch, and its last result carries the
                    // user-abort reason.
                    var results = session.EndExecuteActivities(session.BeginExecuteActivities(Enumerable.Repeat<IActivityData>(move, 3), null), false).ToList();
                    Assert.Equal(PalError.General_ActivityExecution_UserAbort, results.Last().RuntimeError.Reason);
                }
            }
        }

        [Fact]
        public void SendsAPositionParameterInItsOwnUnit()
        {
            // No host is involved: only the conversion of a vector parameter into the web service
            // types is checked.
            var target = new Telbezo.Palplus.Base.ParameterFramework.ParameterFactory<Telbezo.Palplus.Base.Mathematics.Vector>().Create("Target");
            var move = new ActivityData(new ActivityDescriptionData("MoveToPosition", AccessLevels.None, "", new[] { target }, new string[0]));
            move.SetValue("Target", new Telbezo.Palplus.Base.Mathematics.Vector(1, 2, 3, "mm"));

            // The vector reaches the service as 1 with unit mm, so it is sent in its own unit and
            // not converted to SI.
            var sent = (PalPlusApi.PalPlusWebservice.PositionParameterType)XmlObjectFactory.CreateActivity(move).Parameters.Items.Single();
            Assert.Equal(1, sent.Vector.x, 6);
            Assert.Equal("mm", sent.Vector.unit);
        }

        [Fact]
        public void DeliversDataLoggingPacketsOverTheStatusStream()
        {
            // A separate loopback address keeps the status stream port there free for this host.
            using (var controller = Start("127.0.0.16"))
            {
                Assert.True(controller.HasStatusStream);
                var packets = SubscribeAndSave(controller);
                Assert.Equal("TRAY-STREAM", WaitFor(packets, p => p.ParameterName == "Barcode").Data);
            }
        }

        [Fact]
        public void DeliversDataLoggingPacketsByPollingWhereTheStreamIsTaken()
        {
            var taken = new TcpListener(IPAddress.Parse("127.0.0.17"), TcpStatusSubscriptionReceiver.Port);
            taken.Start();
            try
            {
                using (var controller = Start("127.0.0.17"))
                {
                    Assert.False(controller.HasStatusStream);
                    var packets = SubscribeAndSave(controller);
                    Assert.Equal("TRAY-STREAM", WaitFor(packets, p => p.ParameterName == "Barcode").Data);
                }
            }
            finally
            {
                // The port is released in finally so it is free again even when an assertion
                // fails.
                taken.Stop();
            }
        }

        private static BlockingCollection<DataLoggingPacket> SubscribeAndSave(ControllerHost controller)
        {
            var packets = new BlockingCollection<DataLoggingPacket>();
            var clientId = Guid.NewGuid();
            var factory = Connect(controller, clientId);
            // A non-negative subscription id means success. DataLoggerEndpoint.CreateLocal puts
            // each packet into the collection inside this process.
            Assert.True(factory.GetService<IMachineStatusService>().AddDataLoggingSubscription(clientId,
                new StatusSubscriptionData(DataLoggerEndpoint.CreateLocal(p => packets.Add((DataLoggingPacket)p)), SubscriptionTopics.States)) >= 0);
            var data = factory.GetService<IMachineDataService>();
            var tray = data.GetMachineObjectByName("Tray1").Single();
            // Saving the changed barcode is what produces the packet the caller waits for.
            tray.SetValue("Barcode", "TRAY-STREAM");
            data.SaveMachineObject(tray);
            return packets;
        }

        [Fact]
        public void SetsSettingsAndClockAndFetchesABackupInChunks()
        {
            using (var controller = Start())
            {
                var clientId = Guid.NewGuid();
                var maintenance = Connect(controller, clientId).GetService<IMachineMaintenanceService>();

                var settings = maintenance.GetSystemSettings();
                Assert.Equal("Test RTC", settings.DeviceName);
                settings.DeviceName = "Lab robot 2";
                maintenance.SetSystemSettings(settings);
                Assert.Equal("Lab robot 2", maintenance.GetSystemSettings().DeviceName);

                // The clock is set one day ahead, and the check allows an hour either side.
                maintenance.SetDateTime(DateTime.Now.AddDays(1));
                Assert.InRange(maintenance.GetDateTime(), DateTime.Now.AddHours(23), DateTime.Now.AddHours(25));

                maintenance.CreateUserBackup(clientId, "before service");
                var backup = maintenance.GetBackupArchives().Single();
                Assert.Equal("before service", backup.Comment);
                // The chunks are fetched in index order and joined to rebuild the archive. Needing
                // more than one chunk means the joining is really tested.
                int chunks = maintenance.GetNumberOfChunksForBackup(clientId, backup);
                var bytes = Enumerable.Range(0, chunks).SelectMany(i => maintenance.GetBackup(clientId, backup, i)).ToArray();
                Assert.True(chunks > 1);

                // The joined bytes form a gzip archive that the offline provider loads as a whole
                // machine, including Tray1's barcode.
                var restored = OfflineMachineTests.LoadMachine(new GZipOfflineDataProvider(new MemoryStream(bytes))).GetService<IMachineDataService>();
                Assert.Equal("TRAY-001", restored.GetMachineObjectByName("Tray1").Single().GetValue<string>("Barcode"));
            }
        }

        /// <summary>
        /// Over net.tcp the machine service answers, but Mono's net.tcp listener takes a whole port for one endpoint, so
        /// /EventingService can't stand beside /PalPlusWebservice: Connect hangs in CallbackEventReceiver's Subscribe,
        /// which that port accepts and never answers, until the binding's send timeout (see README, 016).
        /// </summary>
        [Fact]
        public void ServesTheMachineOverNetTcpButConnectWaitsForTheEventingService()
        {
            using (var controller = Start())
            {
                // The transport's binding calls the SOAP service one port up directly, without
                // going through Connect.
                var transport = RemoteMachineServiceFactory.CreateTransport(TransportProtocol.NetTcp);
                var address = new EndpointAddress(transport.GetEndpointUri("127.0.0.1", controller.Port + 1, "PalPlusWebservice"));
                using (var soap = new PalPlusWebservice.PalPlusMachineWebserviceSoapClient(transport.CreateBinding(), address))
                    Assert.Equal("SN-4711", soap.GetSystemInformation().serialNumber);

                // Connect runs on a background thread so its hang cannot block the test. A thread
                // still running after 5 seconds shows that Connect is waiting.
                var connect = new Thread(() => Connect(controller, Guid.NewGuid(), TransportProtocol.NetTcp)) { IsBackground = true };
                connect.Start();
                Assert.False(connect.Join(TimeSpan.FromSeconds(5)));
            }
        }
    }
}
