using System;
using System.Xml;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// This is the class describing a status event with relavant data.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        private readonly StatusMessage statusMessage;

        public StatusEventArgs(StatusMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            statusMessage = message;
        }

        public StatusMessage StatusMessage
        {
            get { return statusMessage; }
        }

        /// <summary>
        /// This method is for direct serialization of status event args withouth first deserializing
        ///  it and letting the WCF framework do the work. This can be necessary for time raisins but
        ///  for normal operation it should not be necessary since it just means a lot of manual coding.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="args"></param>
        public static void ToXml(XmlWriter writer, StatusEventArgs args)
        {
            // Writer and args are not null-checked.
            writer.WriteStartElement("Args", XmlSerialization.PalPlusApiSchemaNamespace);
            writer.WriteStartAttribute("type", XmlSerialization.XsiSchemaNamespace);
            writer.WriteValue("StatusMessageEventArgsType");
            writer.WriteEndAttribute();

            ((IXmlSerializable)args.StatusMessage).WriteXml(writer);
            writer.WriteEndElement();
        }
    }
}
