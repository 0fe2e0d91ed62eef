/*
 * Round-trips machine data through the data contract serializer and through the XML template
 * format, on an offline machine loaded from the configuration at
 * OfflineMachineTests.ConfigurationPath. Values are written to a memory stream or a temp file and
 * read back, and the tests check that names, ids, parameters, children and argument types survive.
 * An activity result comes back only partly read: it needs CompleteDeserialization with its
 * description before its values can be read. A template recreates a captured object tree under new
 * ids, and loading refuses a file whose version attribute differs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Xunit;

namespace Telbezo.Palplus.PalPlusApi.Tests
{
    public class SerializationTests
    {
        [Fact]
        public void DataContractSerializerWritesAndReadsMachineObjectsAndActivities()
        {
            // Every test loads the machine itself through the file provider and works on its
            // machine data service.
            var data = OfflineMachineTests.LoadMachine(new FilePalPlusDataProvider(OfflineMachineTests.ConfigurationPath)).GetService<IMachineDataService>();
            var activity = new ActivityData(data.GetActivityDescription("MoveToHomeUtility"));
            // After the round trip the activity must hold exactly this one parameter, since the
            // check below uses Parameters.Single().
            activity.SetValue("Speed", 42);
            // The values are typed only as object, so the serializer has to write and resolve
            // three different concrete types from one dictionary.
            var content = new Dictionary<string, object>
            {
                { "holder", data.GetMachineObject(OfflineMachineTests.Holder) },
                { "activity", activity },
                { "status", new StatusMessage("MoveProgress", "Move Progress: {0}%", 7.5) },
            };

            var stream = new MemoryStream();
            var serializer = new PalPlusDataContractSerializer();
            serializer.WriteObject(stream, content);
            // ToArray copies what was written into a new stream positioned at 0, because the
            // writing stream's position is left at its end.
            var read = (IDictionary<string, object>)serializer.ReadObject(new MemoryStream(stream.ToArray()));

            var holder = (IMachineObjectData)read["holder"];
            Assert.Equal("Holder1", holder.Name);
            Assert.Equal(OfflineMachineTests.Holder.ObjectId, holder.ObjectId);
            Assert.Equal("TrayHolderDescription", holder.DescriptionName);
            // Comparing the int 3 with an object value only passes if the parameter comes back as
            // a boxed int, so the parameter's value type must survive the round trip.
            Assert.Equal(3, holder.Parameters.Single(p => p.Name == "SlotCount").Value);
            Assert.Equal("Tray1", holder.Children.Single().ObjectName);

            var readActivity = (IActivityData)read["activity"];
            Assert.Equal("MoveToHomeUtility", readActivity.ActivityName);
            Assert.Equal(42, readActivity.Parameters.Single().Value);

            var status = (StatusMessage)read["status"];
            Assert.Equal("Move Progress: {0}%", status.Message);
            // The argument must come back as a double, since 7.5 is compared element by element
            // inside an object array.
            Assert.Equal(new object[] { 7.5 }, status.Arguments);
        }

        [Fact]
        public void DataContractSerializerKeepsAnActivityResultsParameters()
        {
            var data = OfflineMachineTests.LoadMachine(new FilePalPlusDataProvider(OfflineMachineTests.ConfigurationPath)).GetService<IMachineDataService>();
            var description = (ActivityDescriptionData)data.GetActivityDescription("ReadBarcode");
            var result = new ActivityResultData(description, null);
            result.SetValue("ReturnValue", "LAB_7");

            var stream = new MemoryStream();
            var serializer = new PalPlusDataContractSerializer();
            serializer.WriteObject(stream, new Dictionary<string, object> { { "result", result } });
            // The result is read back as a partly serialized object, not yet as usable data.
            var read = (IPartialSerialized)((IDictionary<string, object>)serializer.ReadObject(new MemoryStream(stream.ToArray())))["result"];
            // The description is supplied here and is not taken from the stream; only after this
            // call can ReturnValue be read.
            read.CompleteDeserialization(new object[] { description });

            Assert.Equal("LAB_7", ((ActivityResultData)read).GetValue<string>("ReturnValue"));
        }

        [Fact]
        public void TemplateCapturesAndRecreatesAnObjectTree()
        {
            var data = OfflineMachineTests.LoadMachine(new FilePalPlusDataProvider(OfflineMachineTests.ConfigurationPath)).GetService<IMachineDataService>();
            // GetTempFileName creates an empty file and returns its path, which Save then fills.
            var path = Path.GetTempFileName();
            new MachineObjectTemplate(data, data.GetMachineObject(OfflineMachineTests.Holder)).Save(path);

            // This template starts with only the data service and gets its content from the file.
            var template = new MachineObjectTemplate(data);
            template.Load(path);
            // The file is deleted before the template is used, so everything checked below comes
            // from what Load kept in memory.
            File.Delete(path);
            Assert.Equal("TrayHolderDescription", template.DescriptionReference.DescriptionName);
            var created = template.CreateMachineObject();

            // Recreating gives the holder a new object id instead of reusing the captured one.
            Assert.NotEqual(OfflineMachineTests.Holder.ObjectId, created.ObjectId);
            Assert.Equal(3, data.GetMachineObject(created.GetReference()).GetValue<int>("SlotCount"));
            // The new tree is resolved in two steps: take the created holder's tree, take its only
            // child node, then fetch that child's object data.
            var createdTray = data.GetMachineObject(data.GetMachineObjectTree(created.GetReference()).Children.Single().Node);
            Assert.Equal("TRAY-001", createdTray.GetValue<string>("Barcode"));
            // The child tray must not keep this fixed id either.
            Assert.NotEqual(new Guid("22222222-2222-2222-2222-222222222222"), createdTray.ObjectId);

            // applied to an empty holder, the template adds the tray below it
            var emptyHolder = data.CreateMachineObject(MachineObjectReference.FromObject("TrayHolderDescription", "Holder2", Guid.NewGuid()));
            // The holder is created with a fresh Guid and no children, and the template then fills
            // it.
            template.ApplyToMachineObject(emptyHolder);
            // The name path Holder2 then Tray1 must resolve to exactly one object.
            Assert.Equal("TRAY-001", data.GetMachineObjectByName(new[] { "Holder2", "Tray1" }).Single().GetValue<string>("Barcode"));
        }

        [Fact]
        public void TemplateRefusesAFileOfAnotherVersion()
        {
            var data = OfflineMachineTests.LoadMachine(new FilePalPlusDataProvider(OfflineMachineTests.ConfigurationPath)).GetService<IMachineDataService>();
            var path = Path.GetTempFileName();
            new MachineObjectTemplate(data, data.GetMachineObject(OfflineMachineTests.Holder)).Save(path);
            // The version is swapped by plain text replacement, which depends on the attribute
            // being written exactly as version="...".
            File.WriteAllText(path, File.ReadAllText(path).Replace("version=\"" + XmlSerialization.Version + "\"", "version=\"0.0.1\""));

            // Load fails with an XmlException whose message names the version.
            var refused = Assert.Throws<System.Xml.XmlException>(() => new MachineObjectTemplate(data).Load(path));
            Assert.Contains("version", refused.Message);
            File.Delete(path);
        }
    }
}
