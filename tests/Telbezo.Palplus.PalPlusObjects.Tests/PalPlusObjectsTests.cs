/*
 * Exercises the typed object layer on an offline simulated machine read from
 * MachineConfiguration.xml in the test output folder. Covered are proxies over machine objects,
 * typed activities, the tray system, the robot model, the control data exchange packets, the
 * compression helpers and the connect form. xUnit builds a new instance for every test, so each
 * test gets its own offline factory and freshly read configuration. Changes a test makes, such as
 * a saved parameter, a stored tray or a deleted rack, stay on that machine. Objects are looked up
 * by name through Get.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Apps.ConnectControl;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.PalPlusObjects.Properties;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using Xunit;

namespace Telbezo.Palplus.PalPlusObjects.Tests
{
    /// <summary>
    /// What the typed object layer does, run on 016's offline simulated machine loaded with
    /// MachineConfiguration.xml (two arms with tools, a tray holder with a 6 x 9 rack on slot 1).
    /// </summary>
    public class PalPlusObjectsTests
    {
        /// <summary>
        /// The offline factory that all services below come from; the activity helper is built on
        /// it as well.
        /// </summary>
        readonly IServiceFactory factory;
        /// <summary>
        /// Kept so the packet tests can take a snapshot of the loaded machine.
        /// </summary>
        readonly IMachineOfflineService offline;
        readonly IMachineDataService data;

        public PalPlusObjectsTests()
        {
            // Each instance gets a new offline factory, so no machine state is shared between
            // tests.
            factory = PalPlusMachineServiceFactory.CreateOffline(TimeSpan.FromMilliseconds(20));
            offline = factory.GetService<IMachineOfflineService>();
            // The provider is only needed while the configuration is read and is disposed right
            // afterwards.
            using (var provider = new FilePalPlusDataProvider(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml")))
            {
                offline.ReadConfiguration(provider);
            }
            // The data service is taken after the configuration is loaded, so lookups see the
            // configured objects.
            data = factory.GetService<IMachineDataService>();
        }

        IMachineObjectData Get(string name)
        {
            // Single throws unless exactly one object carries the name, so every name used here
            // must be unique in the configuration.
            return data.GetMachineObjectByName(name).Single();
        }

        [Fact]
        public void WrapsMachineObjectsAsTypedObjectsAndAccessesTheirParameters()
        {
            // The proxy type is found from the description name, and an unknown description gives
            // null rather than an exception.
            Assert.Equal(typeof(Rack), MachineObjectProxy.GetProxyType("RackDescription"));
            Assert.Null(MachineObjectProxy.GetProxyType("NoSuchDescription"));

            var arm = MachineObjectFactory.Create<MachineObjects.RobotArm>(Get("LeftArm"));
            // 0.8 is the value from the configuration file.
            Assert.Equal(0.8, arm.AccelerationFactor.Value);
            arm.AccelerationFactor.Value = 0.5;
            // The wrapper's change is written back through SaveMachineObject, and a fresh lookup
            // afterwards reads 0.5.
            data.SaveMachineObject(arm);
            Assert.Equal(0.5, Get("LeftArm").GetValue<double>("AccelerationFactor"));

            // A capability interface as target type; a wrong class gives null.
            Assert.IsType<VialType>(Get("Vial2mL").ToModelObject<IRackItemType>());
            // Asking for a class the object does not match gives null instead of throwing.
            Assert.Null(Get("Vial2mL").ToModelObject<Rack>());
            // RackType holds a reference, and its Value names the rack type object Rack54.
            Assert.Equal("Rack54", Get("Rack1").ToModelObject<Rack>().RackType.Value.ObjectName);
        }

        [Fact]
        public void ParameterAccessorRefusesUnsetAndOutOfBoundsValues()
        {
            // RightArm has no AccelerationFactor and its description gives no default.
            var right = Get("RightArm").ToModelObject<RobotArmRsi>();
            // Reading an unset value with no default throws instead of returning a default value
            // of the type.
            Assert.Throws<PalResourceNotAvailableException>(() => right.AccelerationFactor.Value);

            var left = Get("LeftArm").ToModelObject<MachineObjects.RobotArm>();
            // 2.0 is refused when set, and the check after it shows the stored 0.8 is left
            // untouched.
            Assert.Throws<PalInvalidResourceException>(() => left.AccelerationFactor.Value = 2.0);
            Assert.Equal(0.8, left.AccelerationFactor.Value);
        }

        [Fact]
        public void CreatesATypedActivityAndRunsIt()
        {
            var helper = new ActivityExecutorHelper(factory);
            var activity = helper.Create<MoveToHomePosition>();
            // The activity's MachineObject parameter takes a reference to the arm, not the object
            // data.
            activity.MachineObject.Value = Get("LeftArm").GetReference();

            // The activity runs on the left arm of the offline machine, and the result reports its
            // description and whether it failed.
            var result = helper.ExecuteActivity(activity, RobotResources.Left, "SECGeneral");

            Assert.False(result.HasFailed);
            Assert.Equal("MoveToHomePosition", result.ActivityDescription.ActivityName);
            // Wrapping the activity again as the same type still shows the reference set above.
            Assert.Equal("LeftArm", activity.ToModelObject<MoveToHomePosition>().MachineObject.Value.ObjectName);
        }

        [Fact]
        public void ActivityFactoryRefusesActivitiesTheMachineLacksOrThatDoNotMatch()
        {
            // The machine data offers no ChangeTool activity, so creating one from it throws.
            Assert.Throws<PalInvalidResourceException>(() => ActivityFactory.Create<ChangeTool>(data));
            var home = ActivityFactory.Create<MoveToHomePosition>(data);
            // Wrapping existing activity data as a different activity type is refused, because the
            // activity names differ.
            Assert.Throws<PalInvalidResourceException>(() => ActivityFactory.Create<ChangeTool>((IActivityData)home));
        }

        [Fact]
        public void TraySystemParsesVialLocationsAndStoresANewTray()
        {
            var trays = TraySystem.Create(data);
            // A location has the form holder:SlotN:index; here it resolves to position 5 of Rack1,
            // the tray on slot 1 of Tray1.
            var position = trays.ParseLocation("Tray1:Slot1:5");
            Assert.Equal("Tray1:Slot1:5", position.Location);
            Assert.Equal("Rack1", position.Tray.Name);
            // The reverse lookup from the rack's address and index 5 gives back the same location
            // text.
            Assert.Equal(position.Location, trays.GetVialLocation(Get("Rack1").GetReference().Address, 5).Location);

            // Put the same rack type on the empty slot 2 and store it on the machine.
            var slot2 = trays.GetContainer("Tray1").GetSlot(2);
            // Slot 2 holds no tray yet, so a location on it parses to null.
            Assert.Null(trays.ParseLocation("Tray1:Slot2:1"));
            // The slot gets Rack54 as its rack type and Vial2mL as the type of item it holds.
            trays.ChangeSlot(slot2, Get("Rack54").GetReference(), Get("Vial2mL").GetReference());
            // Store writes the slot to the machine; only the TraySystem built again below proves
            // that the change reached the machine data.
            trays.Store(data, slot2);

            var reloaded = TraySystem.Create(data);
            Assert.Equal(2, reloaded.GetSlotsWithTrays().Count());
            // Rack54 gives 54 bins, so index 54 on slot 2 now parses.
            Assert.Equal(54, reloaded.GetContainer("Tray1").GetSlot(2).BinCount);
            Assert.NotNull(reloaded.ParseLocation("Tray1:Slot2:54"));
        }

        [Fact]
        public void ASlotReadsEmptyOnceItsTrayIsRemoved()
        {
            var slot1 = TraySystem.Create(data).GetContainer("Tray1").GetSlot(1);
            Assert.True(slot1.HasTray);
            data.DeleteMachineObject(Get("Rack1").GetReference());
            // The slot object does not see the deletion until Reload reads the machine data again.
            slot1.Reload(data);
            Assert.False(slot1.HasTray);
            // An empty slot reports no bins.
            Assert.Equal(0, slot1.BinCount);
        }

        [Fact]
        public void VialLocationsThatDoNotExistAreRefused()
        {
            string holder; int slot, index;
            // Parsing only splits the text: holder name, slot number from "Slot3" and index,
            // without checking that these exist.
            Assert.True(SamplePosition.ParseVialLocation("Tray1:Slot3:12", out holder, out slot, out index));
            Assert.Equal(Tuple.Create("Tray1", 3, 12), Tuple.Create(holder, slot, index));
            // Only the colon form with a Slot prefix is accepted.
            Assert.False(SamplePosition.ParseVialLocation("Tray1-3-12", out holder, out slot, out index));

            var trays = TraySystem.Create(data);
            ISamplePosition position;
            // CheckVialPosition returns an error text naming the bad part and its valid range, and
            // it leaves the position null. Index 55 is past the 54 bins, and slot 4 is past the 3
            // slots.
            Assert.Equal("Tray1:Slot1:Index, Index [1..54]", SamplePosition.CheckVialPosition(trays, "Tray1:Slot1:55", out position));
            Assert.Null(position);
            Assert.Equal("Tray1:SlotName:1, SlotName [1..3]", SamplePosition.CheckVialPosition(trays, "Tray1:Slot4:1", out position));
            Assert.StartsWith("TrayHolderName:", SamplePosition.CheckVialPosition(trays, "Nowhere:Slot1:1", out position));
            // Slot 3 exists but has no tray type, which is reported in its own message.
            Assert.Contains("tray type has not been set", SamplePosition.CheckVialPosition(trays, "Tray1:Slot3:1", out position));
            // Giving a vial type where the rack type goes, with no item type, throws
            // PalResourceNotAvailableException.
            Assert.Throws<PalResourceNotAvailableException>(() =>
                trays.ChangeSlot(trays.GetContainer("Tray1").GetSlot(3), Get("Vial2mL").GetReference(), null));
        }

        [Fact]
        public void RobotLoadsItsArmsTheirToolsAndMatchingTypes()
        {
            var robot = new Robot(data);
            // The arms are only read by LoadRobotArms, which runs before any arm property is
            // checked.
            robot.LoadRobotArms();
            // Valid arms come back in the order left, right.
            Assert.Equal(new[] { RobotResources.Left, RobotResources.Right }, robot.GetValidArms().Select(arm => arm.Orientation).ToArray());
            Assert.True(robot.IsDualHead);
            Assert.Equal(ToolHandlingBehavior.Automatic, robot.ToolHandlingLeft);
            Assert.Equal(ToolHandlingBehavior.Manual, robot.ToolHandlingRight);

            // Mounted tools are read by RefreshTools before ToolReference is checked.
            robot.RefreshTools();
            var left = robot.LeftArm;
            Assert.Equal("Tool1", left.ToolReference.ObjectName);
            Assert.Null(robot.RightArm.ToolReference);
            // Looking up by the mounted tool's id gives back the same arm instance.
            Assert.Same(left, robot.GetArmFromControllerOrMountedTool(left.ToolReference.ObjectId));

            var tool = Get("Tool1").GetReference();
            // Types are matched through the named parameter of the tool; an unknown parameter name
            // and a null tool give an empty list, not an exception.
            Assert.Equal(new[] { "Syringe1" }, robot.GetMatchingTypes(tool, "SyringeType").Select(type => type.Name));
            Assert.Empty(robot.GetMatchingTypes(tool, "NoSuchParameter"));
            Assert.Empty(robot.GetMatchingTypes(null, "SyringeType"));
        }

        /// <summary>
        /// Plays the part of the driver's configuration service: fills an offline configuration
        /// with the machine data the control needs and hands it back as a request packet.
        /// </summary>
        class MachineDataPacketSource : IUserControlDataPacketAccessor
        {
            readonly IMachineOfflineService machine;

            public MachineDataPacketSource(IMachineOfflineService machine) { this.machine = machine; }

            /// <summary>
            /// Builds a new configuration of type T, applies the given parameters and hands it to
            /// the overload below.
            /// </summary>
            public UserControlDataPacket GetUserControlDataFor<T>(params KeyValuePair<string, object>[] parameters) where T : ControlConfiguration, new()
            {
                var configuration = new T();
                configuration.ApplyParameters(parameters);
                return GetUserControlDataFor(configuration);
            }

            public UserControlDataPacket GetUserControlDataFor(ControlConfiguration configuration)
            {
                // Validation runs before the machine data is attached; the cast throws
                // InvalidCastException for any configuration that is not an offline one.
                configuration.ValidateParameters();
                ((OfflineControlConfiguration)configuration).MachineData = OfflineControlConfiguration.SaveMachineDataToArray(machine);
                // The packet is marked as a request, which the test checks after the accessor
                // returns it.
                return new UserControlDataPacket(configuration) { ExchangeStateInternal = ExchangeMode.Request };
            }
        }

        [Fact]
        public void TrayConfigurationPacketCarriesTheMachineDataThroughTheExchange()
        {
            // The real accessor sits on top of this source, so GetTrayConfigurationPacket ends up
            // in GetUserControlDataFor.
            var accessor = new UserControlDataPacketAccessor(new MachineDataPacketSource(offline));
            var packet = accessor.GetTrayConfigurationPacket();
            Assert.Equal(ExchangeMode.Request, packet.ExchangeState);

            // The packet goes to bytes and back the way it would travel between processes.
            var received = UserControlDataPacket.FromByteArray(packet.ToByteArray());
            // The tray configuration is rebuilt from the machine data carried inside the packet.
            var configuration = received.CreateConfiguration<TrayConfiguration>();

            Assert.Equal(new[] { "Tray1" }, configuration.GetTrayContainers().Select(container => container.Name));
            Assert.Equal(new[] { "Vial2mL" }, configuration.GetRackItemTypes().Select(type => type.Name));
        }

        class Collector : ControlDataCollector
        {
            /// <summary>
            /// Makes the protected Add callable from the test.
            /// </summary>
            public void Collect(object key, object value) { Add(key, value); }
        }

        [Fact]
        public void CollectedControlDataIsPackedAndCompressed()
        {
            var collector = new Collector();
            int events = 0;
            // NewDataCollected fires once for each Add, which gives 2 after two collected values.
            collector.NewDataCollected += (sender, args) => events++;
            collector.Collect("Slot1", 42);
            collector.Collect("Slot2", "empty");

            // PackAndClear packs the rows and empties the collector; the package is then sent
            // through bytes and read back.
            var package = ControlCollectorDataPackage.FromByteArray(collector.PackAndClear().ToByteArray());
            Assert.Equal(2, events);
            Assert.Equal(0, collector.Count);
            Assert.Equal(new object[] { "Slot1", "Slot2" }, package.DataRows.Select(row => row.Key));
            // Row order is kept, and each value keeps its type: int 42 and string "empty".
            Assert.Equal(new object[] { 42, "empty" }, package.DataRows.Select(row => row.Data));

            // 100000 bytes repeating 0 to 6 must come back unchanged after compressing and
            // decompressing.
            var bytes = Enumerable.Range(0, 100000).Select(i => (byte)(i % 7)).ToArray();
            Assert.Equal(bytes, ExchangeHelper.Decompress(ExchangeHelper.Compress(bytes)));
            // Compressing null gives null rather than throwing.
            Assert.Null(ExchangeHelper.Compress(null));
            // A stream whose length prefix is negative is not of this format.
            Assert.Throws<InvalidDataException>(() => ExchangeHelper.Decompress(GZip(BitConverter.GetBytes(-5))));
        }

        [Fact]
        public void ADictionaryValueTheXmlSerializerCannotWriteFailsTheWrite()
        {
            // A Tuple has no parameterless constructor, so XmlSerializer refuses its type.
            var dictionary = new SerializableDictionary { ["Pair"] = Tuple.Create(1, 2), ["Count"] = 3 };
            Assert.Throws<InvalidOperationException>(() => dictionary.ToXml());
        }

        /// <summary>
        /// Wraps raw bytes in gzip without any length prefix, so the tests can hand Decompress data
        /// of a shape of their own.
        /// </summary>
        static byte[] GZip(byte[] content)
        {
            using (var target = new MemoryStream())
            {
                // The GZipStream must be disposed before ToArray, because disposing writes its
                // final block and footer; MemoryStream.ToArray still works after the stream has
                // been closed.
                using (var zip = new System.IO.Compression.GZipStream(target, System.IO.Compression.CompressionMode.Compress))
                {
                    zip.Write(content, 0, content.Length);
                }
                return target.ToArray();
            }
        }

        [Fact]
        public void ConnectFormGivesTheAddressAndDoesNotKeepAnEmptyHost()
        {
            // The settings are set before the form is created, so the address checked below comes
            // from these values.
            Settings.Default.host = "127.0.0.1";
            Settings.Default.port = "Auto";
            Settings.Default.transport = "NetTcp";
            using (var form = new ConnectForm())
            {
                // Show runs the form's load handling, after which Address can be read.
                form.Show();
                var address = form.Address;
                Assert.Equal("127.0.0.1", address.Host);
                // With port set to Auto and NetTcp transport, the form gives 64001.
                Assert.Equal(64001, address.Port);
                Assert.Equal(TransportProtocol.NetTcp, address.TransportProtocol);

                // Clearing the host and connecting must leave the saved host as it was and must
                // not add an empty entry to the recent hosts.
                form.Controls.Find("hostControl", true).Single().Text = "";
                ((Button)form.Controls.Find("connectButton", true).Single()).PerformClick();
            }
            Assert.Equal("127.0.0.1", Settings.Default.host);
            Assert.DoesNotContain("", Settings.Default.recentHost.Cast<string>());
        }
    }
}
