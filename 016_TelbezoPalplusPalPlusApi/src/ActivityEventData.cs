namespace Telbezo.Palplus.PalPlusApi
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using Telbezo.Palplus.Base;

    /// <summary>
    /// Defines a class which is used to store one activity/resourcequery event.
    /// </summary>
    [XmlRoot("ActivityEvent", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [XmlSchemaProvider("GenerateSchema")]
    public class ActivityEventData: IXmlSerializable
    {
        /// <summary>
        /// When a new list is assigned in the full constructor, this initializer still gives
        /// instances made by the other constructors an empty list that is never null.
        /// </summary>
        private List<ActivityEventArgumentData> eventArguments = new List<ActivityEventArgumentData>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityEventData"/> class.
        /// </summary>
        public ActivityEventData()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityEventData"/> class.
        /// </summary>
        /// <param name="name">Activity event name</param>
        public ActivityEventData(string name)
            : this(name, new List<ActivityEventArgumentData>(), DateTime.Now)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityEventData"/> class.
        /// </summary>
        /// <param name="name">Activity event name</param>
        /// <param name="arguments">Event arguments</param>
        public ActivityEventData(string name, IEnumerable<ActivityEventArgumentData> arguments)
            : this(name, arguments, DateTime.Now)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityEventData"/> class.
        /// </summary>
        /// <param name="name">Activity event name</param>
        /// <param name="timeStamp">The time this event occured</param>
        public ActivityEventData(string name, DateTime timeStamp)
        {
            // Here the arguments stay as the empty list from the field initializer.
            this.EventName = name;
            this.TimeStamp = timeStamp;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityEventData"/> class.
        /// </summary>
        /// <param name="name">Activity event name</param>
        /// <param name="arguments">Event arguments</param>
        /// <param name="timeStamp">The time this event occured</param>
        public ActivityEventData(string name, IEnumerable<ActivityEventArgumentData> arguments, DateTime timeStamp)
        {
            this.EventName = name;

            if (arguments != null)
            {
                // The arguments are copied, so later changes to the caller's sequence do not
                // affect the event.
                this.eventArguments = new List<ActivityEventArgumentData>(arguments);
            }
            else
            {
                this.eventArguments = new List<ActivityEventArgumentData>();
            }

            this.TimeStamp = timeStamp;
        }

        /// <summary>
        /// Event name.
        /// </summary>
        public string EventName
        { get; private set; }
        
        /// <summary>
        /// The event arguments containing any parameters sent with the event.
        /// </summary>
        public IEnumerable<ActivityEventArgumentData> EventArguments
        {
            get { return this.eventArguments; }
        }

        /// <summary>
        /// Time This event occured.
        /// </summary>
        public DateTime TimeStamp
        { get; private set; }

        /// <summary>
        /// Generates the xml schema to be used by clients.
        /// </summary>
        /// <param name="schemaSet">fill type into schema set</param>
        /// <returns>xml qualified name for serialization of type</returns>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            return new XmlQualifiedName("ActivityEventDataType", "http://telbezo.ch/pal3/api/v1/");
        }

        #region IXmlSerializable Members

        /// <inheritdoc />
        public XmlSchema GetSchema()
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Both attributes are required. Because reading only appends to the list, calling this
            // on an instance that already holds arguments adds to them.
            if (!reader.MoveToAttribute("eventName"))
            {
                throw new XmlException("missing eventName attribute");
            }

            this.EventName = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("timeStamp"))
            {
                throw new XmlException("missing timeStamp attribute");
            }

            // This throws if the value is not a valid XML dateTime.
            this.TimeStamp = reader.ReadContentAsDateTime();

            // The check runs while the reader is still on the timeStamp attribute, and
            // IsEmptyElement refers to the element that owns that attribute.
            if (!reader.IsEmptyElement)
            {
                reader.MoveToElement();
                int depth = reader.Depth;

                // ReadToDescendant returns false for an element without EventArguments, and the
                // reader then ends up on the parent's end tag.
                if (reader.ReadToDescendant("EventArguments"))
                {
                    if (!reader.IsEmptyElement)
                    {
                        reader.Read();

                        // The loop ends at the EventArguments end tag. Every child in between is
                        // read as an argument, with no check of its name.
                        while (reader.NodeType != XmlNodeType.EndElement)
                        {
                            ActivityEventArgumentData arg = ActivityEventArgumentData.FromXml(reader);
                            this.eventArguments.Add(arg);

                            // FromXml reads only attributes and leaves the reader inside the
                            // current element, so this Read moves to the next sibling.
                            reader.Read();
                        }
                    }
                }

                while (reader.Depth > depth && reader.Read())
                {
                }
            }

            // This moves past the last node the reader is positioned on, which is the end tag of
            // the event element or the event element itself when it is empty.
            reader.Read();
        }

        /// <inheritdoc />
        public void WriteXml(XmlWriter writer)
        {
            // Events are only ever deserialized in this API, and writing one fails.
            throw new NotSupportedException();
        }

        #endregion

        /// <inheritdoc />
        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.Append(this.EventName).Append(" | ");
            // The timestamp uses the current culture's default DateTime formatting, so the output
            // depends on the locale.
            builder.Append(this.TimeStamp).Append(" | ");

            foreach (var arg in this.EventArguments)
            {
                // Every entry, including the last one, is followed by " | ".
                builder.Append(arg.Name).Append("=").Append(arg.Value).Append(" | ");
            }

            return builder.ToString();
        }
    }
}
