using System;
using Telbezo.Palplus.Base;
using System.Xml;
using System.Xml.Serialization;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Event arguments for the <see cref="ISession"/> interface indicating that a new <see cref="IMachineObjectData"/> has been 
    /// created, updated or destroyed because of changes on other takeover controller.
    /// </summary>
    public class MachineObjectEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MachineObjectEventArgs"/> class.
        /// </summary>
        /// <param name="modifiedMachineObject">The <see cref="IMachineObjectData"/> object that has been created, updated or destroyed.</param>
        public MachineObjectEventArgs(IMachineObjectData modifiedMachineObject, MachineObjectReference parentOfModifiedMachineObject, MachineObjectChangedType changedType)
        {
            // Parent may be null, but the modified object is required because ToXml writes it
            // unconditionally.
            if (modifiedMachineObject == null)
                throw new ArgumentNullException("modifiedMachineObject");
            ModifiedMachineObject = modifiedMachineObject;
            Parent = parentOfModifiedMachineObject;
            ChangedType = changedType;
        }

        /// <summary>
        /// Gets the <see cref="IMachineObjectData"/> object that has been created, updated or destroyed.
        /// </summary>
        public IMachineObjectData ModifiedMachineObject { get; private set; }

        /// <summary>
        /// Gets the parent machine object of the modified machine object.
        /// </summary>
        /// <value>The parent.</value>
        public MachineObjectReference Parent { get; private set; }

        /// <summary>
        /// Gets the type of the changed.
        /// </summary>
        /// <value>The type of the changed.</value>
        public MachineObjectChangedType ChangedType { get; private set; }

        /// <summary>
        /// Serializes the event arguments to XML.
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        /// <param name="args">The event arguments.</param>
        public static void ToXml(XmlWriter writer, MachineObjectEventArgs args)
        {
                // The xsi:type attribute names the concrete args type, so a reader can tell this
                // element apart from other Args elements.
                writer.WriteStartElement("Args", "http://telbezo.ch/pal3/api/v1/");
                    writer.WriteStartAttribute("type", "http://www.w3.org/2001/XMLSchema-instance");
                    writer.WriteValue("MachineObjectEventArgsType");
                    writer.WriteEndAttribute();

                    writer.WriteStartAttribute("changedType");
                    // The enum is written by name rather than number, unlike the levels in
                    // MachineObjectDescriptionData.
                    writer.WriteValue(args.ChangedType.ToString());
                    writer.WriteEndAttribute();

                    writer.WriteStartElement("ModifiedMachineObject", "http://telbezo.ch/pal3/api/v1/");
                ((IXmlSerializable)args.ModifiedMachineObject).WriteXml(writer);
                writer.WriteEndElement();
        
                writer.WriteStartElement("Parent", "http://telbezo.ch/pal3/api/v1/");
                // A null parent still produces an empty Parent element, so the structure stays the
                // same either way.
                if (args.Parent != null)
                {
                    args.Parent.WriteXml(writer);
                }
                writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
