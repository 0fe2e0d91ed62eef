/*
 * Event data wrapping a StateDescription, with a static ToXml that writes it directly as an Args
 * element typed through xsi:type.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Base
{
    public class StateDescriptionEventArgs : EventArgs
    {
        private readonly StateDescription stateDescription;

        public StateDescriptionEventArgs(StateDescription stateDescription)
        {
            this.stateDescription = stateDescription;
        }

        public StateDescription StateDescription
        {
            get { return stateDescription; }
        }

        public static void ToXml(XmlWriter writer, StateDescriptionEventArgs args)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            // Produces an Args element in the API namespace whose xsi:type is
            // StateDescriptionEventArgsType; the writer supplies a prefix for the xsi attribute.
            writer.WriteStartElement("Args", XmlSerialization.PalPlusApiSchemaNamespace);
            writer.WriteStartAttribute("type", XmlSerialization.XsiSchemaNamespace);
            writer.WriteValue("StateDescriptionEventArgsType");
            writer.WriteEndAttribute();

            // The child element is opened before WriteXml is called because that method writes
            // attributes first, and XmlWriter accepts those only directly after a start tag.
            writer.WriteStartElement("StateDescription");
            ((IXmlSerializable)args.StateDescription).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}
