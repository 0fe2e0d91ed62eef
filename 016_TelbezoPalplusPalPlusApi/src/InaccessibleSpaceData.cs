namespace Telbezo.Palplus.PalPlusApi
{
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;

/// <summary>
/// Inaccessibility zone information.
/// </summary>
[XmlSchemaProvider("GenerateSchema")]
[XmlRoot("InaccessibleSpace", Namespace = "http://telbezo.ch/pal3/api/v1/")]
public class InaccessibleSpaceData : IXmlSerializable
{
    /// <summary>
    /// May stay null after ReadXml when the owner attribute is empty; WriteXml then writes an empty owner.
    /// </summary>
    private MachineObjectReference owner;
    private Cuboid cuboid;

    /// <summary>
    /// Initializes a new instance of the InaccessibleSpaceData class.
    /// </summary>
    internal InaccessibleSpaceData()
    {
    }

    /// <summary>
    /// Initializes a new instance of the InaccessibleSpaceData class.
    /// </summary>
    /// <param name="owner">The owner.</param>
    /// <param name="cuboid">The cuboid.</param>
    public InaccessibleSpaceData(MachineObjectReference owner, Cuboid cuboid)
    {
        if (owner == null)
        {
            throw new ArgumentNullException("owner");
        }

        this.owner = owner;
        this.cuboid = cuboid;
    }

    /// <summary>
    /// Gets the owner object of the inaccessible space.
    /// </summary>
    public MachineObjectReference Owner
    {
        get { return this.owner; }
    }

    /// <summary>
    /// Gets a value indicating the cuboid inside which the area is inaccessible.
    /// </summary>
    public Cuboid Cuboid
    {
        get { return this.cuboid; }
    }


    /// <summary>
    /// Prints the (possibly big) space as string.
    /// </summary>
    public override string ToString()
    {
        StringBuilder str = new StringBuilder();
        str.Append("[InaccessibleSpaceData: ");
        str.Append("owner=");
        str.Append(this.owner);
        str.Append(", cuboid=");
        str.Append(this.cuboid);
        str.Append(']');

        return str.ToString();
    }

    void IXmlSerializable.ReadXml(XmlReader reader)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("reader");
        }

        if (!reader.MoveToAttribute("owner"))
        {
            throw new System.Xml.XmlException("missing owner attribute");
        }

        string address = reader.ReadContentAsString();
        // An empty owner attribute is accepted and leaves the owner null.
        if (!string.IsNullOrEmpty(address))
        {
            this.owner = MachineObjectReference.FromAddress(new Uri(address));
        }

        // Origin and Extents are read in that order and positions rely on Vector.FromXml advancing
        // to the next sibling.
        reader.ReadToDescendant("Origin");
        Vector origin = Vector.FromXml(reader);
        Vector extents = Vector.FromXml(reader);

        // Extents map X to width, Y to depth and Z to height, mirroring WriteXml.
        this.cuboid = new Cuboid(origin, extents.X, extents.Y, extents.Z);
        reader.Read();
    }

    void IXmlSerializable.WriteXml(XmlWriter writer)
    {
        if (writer == null)
        {
            throw new ArgumentNullException("writer");
        }

        writer.WriteStartAttribute("owner");
        writer.WriteValue(this.owner == null ? string.Empty : this.owner.Address.AbsoluteUri);
        writer.WriteEndAttribute();
        writer.WriteStartElement("Origin", "http://telbezo.ch/pal3/api/v1/");
        Vector origin = this.cuboid.Origin;
        origin.WriteXml(writer);
        writer.WriteEndElement();
        writer.WriteStartElement("Extents", "http://telbezo.ch/pal3/api/v1/");
        // Width, depth, height go into X, Y, Z; keep this order in step with ReadXml.
        Vector extents = new Vector(this.cuboid.Width, this.cuboid.Depth, this.cuboid.Height);
        extents.WriteXml(writer);
        writer.WriteEndElement();
    }

    /// <summary>This method is a schema generator for InaccessibleSpace XML serialization.</summary>
    public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
    {
        schemaSet.Add(XmlSerialization.PalPlusApiSchema);
        if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
        }

        return new XmlQualifiedName("InaccessibleSpaceType", "http://telbezo.ch/pal3/api/v1/");
    }

    XmlSchema IXmlSerializable.GetSchema()
    {
        return null;
    }
}
}
