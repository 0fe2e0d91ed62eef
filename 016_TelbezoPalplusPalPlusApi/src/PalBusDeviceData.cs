namespace Telbezo.Palplus.PalPlusApi
{
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base;

    /// <summary>
    /// Carries information about a PAL bus device of the <see cref="IPalPlusMachineService.GetPalBusDevice"/>
    /// call.
    /// </summary>
    [XmlRoot("PalBusDevice")]
    [XmlSchemaProvider("GenerateSchema")]
    public class PalBusDeviceData : IXmlSerializable
    {
        /// <summary>
        /// Contains the default constructor for serialization purposes, because otherwise
        /// the schema provider would be called.
        /// </summary>
        internal PalBusDeviceData()
        {
            // Empty
        }

        /// <summary>
        /// Constructs a new <see cref="PalBusDeviceData"/> instance with
        /// the values given.
        /// </summary>
        /// <param name="firmwareVersion">
        /// A version number identifying the firmware of the PAL bus device.
        /// Must not be <see langword="null"/>.
        /// </param>
        /// <param name="hardwareRevision">
        /// A number indicating the hardware revision of the PAL bus device.
        /// Must not be <see langword="null"/>.
        /// </param>
        /// <param name="hardwareType">
        /// A string indicating the hardware type of the PAL bus device.
        /// Must not be <see langword="null"/>.
        /// </param>
        /// <param name="machineObject">
        /// A reference to the machine object to which the device is attached
        /// to.
        /// </param>
        public PalBusDeviceData(
            uint firmwareVersion, 
            uint hardwareRevision, 
            string hardwareType,
            MachineObjectReference machineObject)
        {
            // Only hardwareType is checked; the uint values cannot be null and machineObject may
            // be null because it is written as an optional attribute.
            if (hardwareType == null)
            {
                throw new ArgumentNullException("hardwareType");
            }

            this.MachineObject = machineObject;
            this.FirmwareVersion = firmwareVersion;
            this.HardwareRevision = hardwareRevision;
            this.HardwareType = hardwareType;
        }

        /// <summary>
        /// Gets or sets a reference to the machine object to which the device is
        /// attached to.
        /// </summary>
        public MachineObjectReference MachineObject { get; set; }

        /// <summary>
        /// Gets a string indicating the hardware type of the PAL bus device.
        /// </summary>
        public string HardwareType { get; private set; }

        /// <summary>
        /// Gets a version number identifying the firmware of the PAL bus device.
        /// </summary>
        public uint FirmwareVersion { get; private set; }

        /// <summary>
        /// Gets a number indicating the hardware revision of the PAL bus device.
        /// </summary>
        public uint HardwareRevision { get; private set; }

        /// <summary>
        /// Deserializes data for a PAL bus device.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // required: hardwareType
            reader.MoveToRequiredAttribute("hardwareType");
            // The three required attributes are read while the reader sits on the element's
            // attributes; MoveToRequiredAttribute is expected to fail if one is absent.
            this.HardwareType = reader.ReadContentAsString();

            // required: hardwareRevision
            reader.MoveToRequiredAttribute("hardwareRevision");
            // Read as a signed int and cast, so an attribute above int.MaxValue fails to parse
            // while a negative value wraps to a large uint, e.g. -1 becomes 4294967295.
            this.HardwareRevision = (uint)reader.ReadContentAsInt();

            // required: firmwareVersion
            reader.MoveToRequiredAttribute("firmwareVersion");
            this.FirmwareVersion = (uint)reader.ReadContentAsInt();

            // optional: machineObject
            if (reader.MoveToAttribute("machineObject"))
            {
                // The attribute must hold an absolute URI; a relative or malformed value makes the
                // Uri constructor throw.
                this.MachineObject = MachineObjectReference.FromAddress(
                    new Uri(reader.ReadContentAsString()));
            }

            // Returns from the attribute to the element node before checking IsEmptyElement, which
            // is only meaningful on the element.
            reader.MoveToElement();
            
            // A self-closing element is consumed here; a non-empty element is skipped together
            // with its content and end tag.
            if (reader.IsEmptyElement)
            {
                reader.Read();
            }
            else
            {
                reader.Skip();
            }
        }

        /// <summary>
        /// Serializes data for a PAL bus device.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void WriteXml(XmlWriter writer)
        {
            // required: hardwareType
            writer.WriteAttributeString("hardwareType", this.HardwareType);

            // required: hardwareRevision
            writer.WriteStartAttribute("hardwareRevision");
            // WriteValue with uint keeps the number unsigned, so values above int.MaxValue are
            // written but would not read back through ReadContentAsInt.
            writer.WriteValue(this.HardwareRevision);
            writer.WriteEndAttribute();

            // required: firmwareVersion
            writer.WriteStartAttribute("firmwareVersion");
            writer.WriteValue(this.FirmwareVersion);
            writer.WriteEndAttribute();

            // optional: machineObject
            if (this.MachineObject != null)
            {
                // Written as the address URI string so ReadXml can rebuild it via
                // MachineObjectReference.FromAddress.
                writer.WriteAttributeString("machineObject", this.MachineObject.Address.ToString());
            }
        }

        /// <summary>
        /// Returns no schema; the schema is provided by <see cref="GenerateSchema"/>.
        /// </summary>
        /// <returns>Always <see langword="null"/>.</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Generates the XML schema for an instance of the <see cref="PalBusDeviceData"/>
        /// class.
        /// </summary>
        /// <param name="schemaSet">A schema set for internal use.</param>
        /// <returns>The XML qualified name.</returns>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            // The API schema is always added; the base schema only when the set has none for its
            // namespace, avoiding a duplicate when several types contribute schemas to the same
            // set.
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }

            // Must name a type declared in the API schema added above, otherwise schema export
            // cannot resolve it.
            return new XmlQualifiedName("PalBusDeviceType", "http://telbezo.ch/pal3/api/v1/");
        }
    }
}
