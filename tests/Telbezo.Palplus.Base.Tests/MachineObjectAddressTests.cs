/*
 * Tests how machine object paths and references convert to text, escaped text, addresses, XML and
 * back, and how they compare, sort and refuse malformed input. Paths are plain element lists
 * behind a "pal." prefix. References come in three kinds (a single object, a description, a
 * capability), and each kind has its own address shape. The XML tests check where the reader is
 * left after a read, because serializers read these values one after another.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
    public class MachineObjectAddressTests
    {
        [Fact]
        public void PathsAndReferencesGoToTextUriAndXmlAndBack()
        {
            // Paths: text, elements and XML.
            MachineObjectPath path = MachineObjectPath.FromPath(new[] { "axis", "x y" });
            // ToString puts "pal." in front and joins the elements with dots; the space in "x y"
            // stays as it is.
            Assert.Equal("pal.axis.x y", path.ToString());
            // The escaped form percent-encodes the space, so the path can go into an address.
            Assert.Equal("pal.axis.x%20y", path.ToEscapedString());
            Assert.Equal(new[] { "axis", "x y" }, path.PathElements);
            var text = new StringWriter();
            new XmlSerializer(typeof(MachineObjectPath)).Serialize(text, path);
            var readPath = (MachineObjectPath)new XmlSerializer(typeof(MachineObjectPath)).Deserialize(new StringReader(text.ToString()));
            Assert.Equal(path, readPath);
            // Paths compare by their text, so "pal.a" sorts before "pal.b".
            Assert.True(MachineObjectPath.FromPath("pal.a").CompareTo(MachineObjectPath.FromPath("pal.b")) < 0);

            // References: the three kinds, their addresses, XML and equality.
            Guid id = Guid.NewGuid();
            var vial = MachineObjectReference.FromObject("VialDescription", "Vial 1", id);
            var rack = MachineObjectReference.FromDescription("RackDescription");
            var tools = MachineObjectReference.FromCapability("ITool");
            // An object address carries the description under /type/, the escaped name as the
            // query and the id as the fragment.
            Assert.Equal("pal://localhost/machineObject/type/VialDescription?name=Vial%201#" + id, vial.Address.OriginalString);
            Assert.Equal("pal://localhost/machineObject/capability/ITool", tools.ToString());
            // Only an object reference is unique. Description and capability references both count
            // as description references, and a capability reference also answers
            // IsCapabilityReference.
            Assert.True(vial.IsObjectReference && vial.IsUniqueReference && !vial.IsDescriptionReference);
            Assert.True(rack.IsDescriptionReference && !rack.IsCapabilityReference && !rack.IsUniqueReference);
            Assert.True(tools.IsDescriptionReference && tools.IsCapabilityReference);

            var fromAddress = MachineObjectReference.FromAddress(vial.Address);
            // Parsing the object's own address gives back an equal reference with its name, id and
            // description name filled in.
            Assert.Equal(vial, fromAddress);
            Assert.Equal("Vial 1", fromAddress.ObjectName);
            Assert.Equal(id, fromAddress.ObjectId);
            Assert.Equal("VialDescription", fromAddress.DescriptionName);
            Assert.Equal("ITool", MachineObjectReference.FromAddress(new Uri(new Uri("pal://localhost"), "/machineObject/capability/ITool")).CapabilityName);

            text = new StringWriter();
            using (var writer = XmlWriter.Create(text))
            {
                MachineObjectReference.ToXml(vial, writer, XmlSerialization.PalPlusApiNamespace);
            }
            using (var reader = XmlReader.Create(new StringReader(text.ToString())))
            {
                // MoveToContent skips the XML declaration written by XmlWriter, so FromXml starts
                // on the reference element.
                reader.MoveToContent();
                Assert.Equal(vial, MachineObjectReference.FromXml(reader));
                // FromXml consumes the whole element, leaving the reader at end of file and not
                // inside the element.
                Assert.True(reader.EOF);
            }

            // An object found by id is the same object whatever name the lookup carried.
            Assert.Equal(vial, MachineObjectReference.FromObject("unknown", "unknown", id));
            // Without ids, two objects of the same description differ by name.
            Assert.NotEqual(MachineObjectReference.FromObject("VialDescription", "Vial 1"), MachineObjectReference.FromObject("VialDescription", "Vial 2"));
            var sorted = new[] { vial, tools, rack }.OrderBy(r => r).ToArray();
            // A capability sorts before a description, and a description before an object,
            // whatever order they are given in.
            Assert.Equal(new[] { tools, rack, vial }, sorted);
            // The type name is the description name with its "Description" suffix removed.
            Assert.Equal("Rack", MachineObjectReference.ToTypeName("RackDescription"));
        }

        // A serializer reads paths one after another: each read leaves the reader on the next element.
        [Fact]
        public void ReadingAPathStepsPastItsElement()
        {
            using (var reader = XmlReader.Create(new StringReader("<paths><path value=\"pal.a\" /><path value=\"pal.b\" /></paths>")))
            {
                reader.ReadStartElement("paths");
                IXmlSerializable path = MachineObjectPath.FromPath("pal.x");
                // ReadXml replaces the path's earlier value of "pal.x" with the one read from the
                // element.
                path.ReadXml(reader);
                Assert.Equal("pal.a", path.ToString());
                Assert.Equal("pal.b", reader.GetAttribute("value"));
            }
        }

        [Fact]
        public void MalformedPathsAndAddressesAreRefused()
        {
            // Text without the "pal." prefix is refused, and so is text shorter than the prefix.
            Assert.Throws<ArgumentException>(() => MachineObjectPath.FromPath("axis.x"));
            Assert.Throws<ArgumentException>(() => MachineObjectPath.FromPath("pa"));
            // Only the pal scheme is accepted, and only the type and capability segments after
            // /machineObject/.
            Assert.Throws<ArgumentException>(() => MachineObjectReference.FromAddress(new Uri("http://localhost/machineObject/type/Vial")));
            Assert.Throws<ArgumentException>(() => MachineObjectReference.FromAddress(new Uri("pal://localhost/machineObject/kind/Vial")));
            // A null address gives a null reference and not an exception.
            Assert.Null(MachineObjectReference.FromAddress(null));
        }
    }
}
