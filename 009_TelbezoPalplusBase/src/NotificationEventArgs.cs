/*
 * Carries a Notification through an event and writes it to XML as an Args element in the API
 * namespace. The element is typed by xsi:type as NotificationEventArgsType and holds the
 * notification's ToString text in an event attribute.
 */
using System;
using System.Xml;

namespace Telbezo.Palplus.Base
{
    public class NotificationEventArgs : EventArgs
    {
        private readonly Notification notificationEvent;

        public NotificationEventArgs(Notification notificationEvent)
        {

            this.notificationEvent = notificationEvent;
        }

        public Notification NotificationEvent
        {
            get { return this.notificationEvent; }
        }

        public static void ToXml(XmlWriter writer, NotificationEventArgs args)
        {
            // args
            writer.WriteStartElement("Args", "http://telbezo.ch/pal3/api/v1/");

            // type
            writer.WriteStartAttribute("type", "http://www.w3.org/2001/XMLSchema-instance");
            writer.WriteValue("NotificationEventArgsType");
            writer.WriteEndAttribute();
            
            // event
            writer.WriteStartAttribute("event");
            // Both args and its notification must be non-null, because ToString is called on the
            // notification directly.
            writer.WriteValue(args.notificationEvent.ToString());
            writer.WriteEndAttribute();
            
            // end args
            writer.WriteEndElement();
        }
    }
}
