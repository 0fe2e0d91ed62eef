/*
 * Tests the offline simulated machine, loaded from a configuration file through different data
 * providers. The tests query objects, trees and teach points, run an activity with a simulated
 * delay, write the configuration as gzip and read it into a second machine. Other checks cover
 * sections written as empty elements, a missing object a holder still lists, and XML that does not
 * parse. LoadMachine and ConfigurationPath are shared with the remote tests, which read the same
 * configuration file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Xunit;

namespace Telbezo.Palplus.PalPlusApi.Tests
{
    /// <summary>
    /// The offline simulated machine, loaded from MachineConfiguration.xml (a tray holder with one tray).
    /// </summary>
    public class OfflineMachineTests
    {
        /// <summary>
        /// The holder in the configuration, with a fixed id so tests can address it without looking
        /// it up first.
        /// </summary>
        internal static readonly MachineObjectReference Holder =
            MachineObjectReference.FromObject("TrayHolderDescription", "Holder1", new Guid("11111111-1111-1111-1111-111111111111"));

        /// <summary>
        /// Creates an offline factory and reads the configuration into it before any service is
        /// used. The optional delay is passed to CreateOffline, and here it sets how long an
        /// activity takes to run.
        /// </summary>
        internal static IServiceFactory LoadMachine(IPalPlusDataProvider provider, TimeSpan? delay = null)
        {
            var factory = PalPlusMachineServiceFactory.CreateOffline(delay);
            factory.GetService<IMachineOfflineService>().ReadConfiguration(provider);
            return factory;
        }

        internal static string ConfigurationPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineConfiguration.xml"); }
        }

        [Fact]
        public void ReadsQueriesExecutesAndWritesTheConfiguration()
        {
            // A 300 ms delay makes the activity below take a measurable time.
            var factory = LoadMachine(new FilePalPlusDataProvider(ConfigurationPath), TimeSpan.FromMilliseconds(300));
            var data = factory.GetService<IMachineDataService>();
            var execution = factory.GetService<IMachineExecutionService>();

            Assert.Equal("SN-4711", data.GetSystemInformation().SerialNumber);
            Assert.Equal(new Version(3, 2, 1), data.GetSystemInformation().SoftwareVersion);

            // by name, by path, path of an object, tree
            var tray = data.GetMachineObjectByName(new[] { "Holder1", "Tray1" }).Single();
            Assert.Equal("TRAY-001", tray.GetValue<string>("Barcode"));
            // The path of the tray lists its ancestors first: Holder1, then Tray1.
            Assert.Equal(new[] { "Holder1", "Tray1" }, data.GetMachineObjectPath(tray.GetReference()).ToArray());
            // The tree for the tray is rooted at the top-level holder, not at the tray.
            var tree = data.GetMachineObjectTree(tray.GetReference());
            Assert.Equal("Holder1", tree.Node.ObjectName);
            Assert.Equal("Tray1", tree.Children.Single().Node.ObjectName);

            var holder = data.GetMachineObjectByName("Holder1").Single();
            Assert.Equal(3, holder.GetValue<int>("SlotCount"));
            // Height is not set on the holder itself, so the description's default comes back.
            Assert.Equal(0.05, holder.GetValue<double>("Height"));   // the description's default
            Assert.Equal(0.3, holder.GetTeachPoints(RobotResources.LeftHead).Single().Z, 6);
            // a copy without parameters keeps the teach points
            var bare = data.GetMachineObjects(MachineObjectReference.FromDescription("TrayHolderDescription"), Telbezo.Palplus.Base.ParameterFramework.ParameterFragment.None).Single();
            Assert.Equal(0.3, bare.GetTeachPoints(RobotResources.LeftHead).Single().Z, 6);

            // an activity runs on the simulated machine for the configured time
            var activity = new ActivityData(data.GetActivityDescription("MoveToHomeUtility"));
            activity.SetValue("Speed", 20);
            var watch = Stopwatch.StartNew();
            // The call is asynchronous, and EndExecuteActivities waits for the single result.
            var asyncResult = execution.BeginExecuteActivities(Guid.NewGuid(), RobotResources.LeftHead, new IActivityData[] { activity }, 777, null);
            var result = execution.EndExecuteActivities(asyncResult, true).Single();
            // 250 ms and not 300, to allow for timer and scheduling tolerance.
            Assert.True(watch.ElapsedMilliseconds >= 250);
            Assert.Equal("MoveToHomeUtility", result.ActivityDescription.ActivityName);
            Assert.False(result.HasFailed);

            // written (gzip) and read back into another simulated machine
            var written = new MemoryStream();
            // The written stream stays open, and ToArray copies its whole content whatever the
            // stream's position.
            factory.GetService<IMachineOfflineService>().WriteConfiguration(new GZipOfflineDataProvider(written));
            var copy = LoadMachine(new GZipOfflineDataProvider(new MemoryStream(written.ToArray()))).GetService<IMachineDataService>();

            Assert.Equal("SN-4711", copy.GetSystemInformation().SerialNumber);
            var copiedHolder = copy.GetMachineObject(Holder);
            Assert.Equal(3, copiedHolder.GetValue<int>("SlotCount"));
            Assert.Equal("Tray1", copiedHolder.Children.Single().ObjectName);
            Assert.Equal(0.3, copiedHolder.GetTeachPoints(RobotResources.LeftHead).Single().Z, 6);
            Assert.Equal("TRAY-001", copy.GetMachineObjectByName("Tray1").Single().GetValue<string>("Barcode"));
            // The names are sorted, so the check does not depend on the order the service returns
            // them in.
            Assert.Equal(new[] { "MoveToHomeUtility", "ReadBarcode" }, copy.GetActivityDescriptions().Select(a => a.ActivityName).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void ReadsSectionsWrittenAsEmptyElements()
        {
            Func<string, IMachineDataService> loadWithEmpty = section =>
            {
                var document = new XmlDocument();
                document.Load(ConfigurationPath);
                ((XmlElement)document.GetElementsByTagName(section)[0]).IsEmpty = true;
                return LoadMachine(new XmlDocumentPalPlusDataProvider(document)).GetService<IMachineDataService>();
            };

            // A machine without activities is written with <ActivityDescriptions />; what follows is still read.
            var data = loadWithEmpty("ActivityDescriptions");
            Assert.Empty(data.GetActivityDescriptions());
            Assert.Equal("TRAY-001", data.GetMachineObjectByName("Tray1").Single().GetValue<string>("Barcode"));
            // With the object descriptions emptied, the capability descriptions are still read.
            Assert.Equal("ITrayHolder", loadWithEmpty("MachineObjectDescriptions").GetCapabilityDescriptions().Single().Name);
        }

        [Fact]
        public void RefusesAMissingObjectReferenceAndABrokenDocument()
        {
            // The holder still lists Tray1, but the configuration no longer holds it.
            var document = new XmlDocument();
            document.Load(ConfigurationPath);
            var ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("p", "http://telbezo.ch/pal3/api/v1/");
            var tray = document.SelectSingleNode("//p:MachineObject[@name='Tray1']", ns);
            // Only the Tray1 element is removed; the holder's own list of children still names it.
            tray.ParentNode.RemoveChild(tray);

            var data = LoadMachine(new XmlDocumentPalPlusDataProvider(document)).GetService<IMachineDataService>();
            // The path lookup fails on the dangling child, and the message names it.
            var refused = Assert.Throws<PalResourceNotAvailableException>(() => data.GetMachineObjectByName(new[] { "Holder1", "Tray1" }));
            Assert.Contains("Tray1", refused.Message);

            // XML that does not parse is reported as invalid offline data.
            var broken = Path.GetTempFileName();
            File.WriteAllText(broken, "<MachineConfiguration><SystemInformation name=\"x\"></MachineConfiguration>");
            // The unclosed SystemInformation element makes the file fail to parse, and the failure
            // reaches the caller as a PalPlusApiException.
            Assert.Throws<PalPlusApiException>(() => LoadMachine(new FilePalPlusDataProvider(broken)));
            File.Delete(broken);
        }
    }
}
