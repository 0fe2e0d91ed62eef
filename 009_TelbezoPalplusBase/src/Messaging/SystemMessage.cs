/*
 * Holds an immutable message for a user: a localization key with format arguments, severity, error
 * code, display mode and an ordered list of actions with an optional default. All public
 * constructors funnel into the full constructor, which copies the arguments, builds the action
 * list and records the default as an index into that list. GetLocalizedMessage turns the key and
 * arguments into text through ModelTranslations, and GetAction maps a chosen index back to an
 * action. For XML output, WriteXml emits the fields as attributes and child elements, and
 * GenerateSchema supplies the schema type that the XmlSchemaProvider attribute points to.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Base.Messaging
{
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Value semantic does not make much sense")]
    [XmlRoot("SystemMessage", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [XmlSchemaProvider("GenerateSchema")]
    public sealed class SystemMessage : ISystemMessage, IXmlSerializable
    {
        private readonly string localizationKey;
        private readonly SystemMessageDisplayMode displayMode;
        private readonly SystemMessageSeverity severity;
        private readonly PalError errorCode;
        private readonly string id;
        private readonly string message;
        private readonly object[] arguments;
        /// <summary>
        /// Stamped with local time when the instance is built, including through the serializer
        /// constructor.
        /// </summary>
        private readonly DateTime created = DateTime.Now;
        private readonly List<MessageAction> availableActions = new List<MessageAction>();
        /// <summary>
        /// This is an index into availableActions, not an action. The value -1 means no default; it
        /// is kept by the serializer constructor and whenever a null default is passed.
        /// </summary>
        private readonly int defaultAction = -1;

        /// <summary>
        /// The first given action becomes the default, and an empty array gives no default.
        /// messagingActions must not be null, because its Length is read here.
        /// </summary>
        public SystemMessage(SystemMessageSeverity severity, SystemMessageDisplayMode displayMode, MessageAction[] messagingActions, string messageKey, params object[] arguments)
            : this(Guid.NewGuid().ToString(), severity, PalError.General, displayMode, messagingActions.Length > 0 ? messagingActions[0] : null, messagingActions, messageKey, arguments)
        {
        }

        public SystemMessage(SystemMessageSeverity severity, SystemMessageDisplayMode displayMode, MessageAction defaultAction, MessageAction[] messagingActions, string messageKey, params object[] arguments)
            : this(Guid.NewGuid().ToString(), severity, PalError.General, displayMode, defaultAction, messagingActions, messageKey, arguments)
        {
        }

        public SystemMessage(string id, SystemMessageSeverity severity, SystemMessageDisplayMode displayMode, MessageAction defaultAction, MessageAction[] messagingActions, string messageKey, params object[] arguments)
            : this(id, severity, PalError.General, displayMode, defaultAction, messagingActions, messageKey, arguments)
        {
        }

        public SystemMessage(SystemMessageSeverity severity, PalError errorCode, SystemMessageDisplayMode displayMode, MessageAction defaultAction, MessageAction[] messagingActions, string messageKey, params object[] arguments)
            : this(Guid.NewGuid().ToString(), severity, errorCode, displayMode, defaultAction, messagingActions, messageKey, arguments)
        {
        }

        public SystemMessage(string id, SystemMessageSeverity severity, PalError errorCode, SystemMessageDisplayMode displayMode, MessageAction defaultAction, MessageAction[] messagingActions, string messageKey, params object[] arguments)
        {
            // A null id is replaced by a fresh GUID string, so Id is never null for messages built
            // through these constructors.
            this.id = id ?? Guid.NewGuid().ToString();
            this.localizationKey = messageKey;
            this.severity = severity;
            this.errorCode = errorCode;
            this.displayMode = displayMode;
            // The caller's array is copied so that later changes to it do not alter this message;
            // the elements themselves are shared.
            this.arguments = new object[arguments.Length];
            Array.Copy(arguments, this.arguments, arguments.Length);

            this.availableActions.AddRange(messagingActions);
            // A default that is not among the given actions is appended at the end. For example,
            // actions [Yes, No] with default Cancel give [Yes, No, Cancel] and defaultAction 2,
            // while default Yes leaves the list as [Yes, No] with defaultAction 0.
            if (defaultAction != null && !this.availableActions.Contains(defaultAction))
            {
                this.availableActions.Add(defaultAction);
            }

            // This search uses value equality, like Contains above, so an equal default is found
            // even when it is not the same instance.
            for (int i = 0; i < this.availableActions.Count; i++)
            {
                if (defaultAction != null && Equals(this.availableActions[i], defaultAction))
                {
                    this.defaultAction = i;
                    break;
                }
            }
        }

        internal SystemMessage()
        {
            // For serializer
        }

        public DateTime Created
        {
            get { return this.created; }
        }

        public IEnumerable<object> Arguments
        {
            get { return this.arguments; }
        }

        public string LocalizationKey
        {
            get { return this.localizationKey; }
        }

        public SystemMessageSeverity MessageSeverity
        {
            get { return this.severity; }
        }

        public PalError ErrorCode
        {
            get { return this.errorCode; }
        }

        public SystemMessageDisplayMode DisplayMode
        {
            get { return this.displayMode; }
        }

        public string Id
        {
            get { return this.id; }
        }

        public IEnumerable<MessageAction> AvailableActions
        {
            get { return this.availableActions; }
        }

        /// <summary>
        /// Returns null when no default was given.
        /// </summary>
        public MessageAction DefaultAction
        {
            get
            {
                if (this.defaultAction >= 0)
                {
                    return this.availableActions[this.defaultAction];
                }

                return null;
            }
        }

        public string GetLocalizedMessage()
        {
            // When FormatMessage finds no resource for the key it returns null, and the key itself
            // is then used as the text.
            return ModelTranslations.FormatMessage(this.LocalizationKey, this.Arguments) ?? this.LocalizationKey;
        }

        public MessageAction GetAction(int index)
        {
            // Negative indexes are rejected; only indexes that are too large fall back to the
            // default.
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            // An index beyond the actions gives the default action, as ISystemMessage promises.
            return index < this.availableActions.Count ? this.availableActions[index] : this.DefaultAction;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            throw new NotImplementedException();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // All attributes are written before the Arguments and Actions child elements, since
            // XmlWriter accepts attributes only before an element's content.
            writer.WriteStartAttribute("localizationKey");
            writer.WriteValue(this.localizationKey);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("id");
            writer.WriteValue(this.id);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("defaultAction");
            // The default is written as its index, -1 when there is none, matching the index
            // attributes written for each Action below.
            writer.WriteValue(this.defaultAction);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("messageType");
            // Enum values are written by name.
            writer.WriteValue(this.MessageSeverity.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("displayMode");
            writer.WriteValue(this.DisplayMode.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("errorCode");
            writer.WriteValue(this.ErrorCode.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartElement("Arguments");
            if (this.arguments != null)
            {
                foreach (var o in this.arguments)
                {
                    // A null argument has no runtime type, so it is written as a string-typed
                    // value.
                    ParameterValueXmlSerializer.WriteXml(writer, o != null ? o.GetType() : typeof(string), o);
                }
            }

            writer.WriteEndElement();

            writer.WriteStartElement("Actions");
            {
                // count numbers the actions in list order, which is the same order the
                // defaultAction index refers to.
                var count = 0;
                foreach (var custom in this.availableActions)
                {
                    writer.WriteStartElement("Action");

                    writer.WriteStartAttribute("index");
                    writer.WriteValue(count++);
                    writer.WriteEndAttribute();

                    writer.WriteStartAttribute("action");
                    writer.WriteValue(custom.Action);
                    writer.WriteEndAttribute();

                    writer.WriteStartAttribute("localizedAction");
                    writer.WriteValue(custom.LocalizedAction);
                    writer.WriteEndAttribute();

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Only the localization key appears, not the formatted text or the arguments.
        /// </summary>
        public override string ToString()
        {
            var result = new StringBuilder();
            result.Append("[SystemMessage: ");
            result.Append("message='");
            result.Append(this.LocalizationKey);
            result.Append("']");
            return result.ToString();
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            throw new NotImplementedException();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "private usage")]
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            // The API schema is always added. The base schema is added only if no schema for the
            // base namespace is already in the set.
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }

            // The returned name is the schema type that describes SystemMessage in the serialized
            // API.
            return new XmlQualifiedName("SystemMessageType", "http://telbezo.ch/pal3/api/v1/");
        }
    }
}
