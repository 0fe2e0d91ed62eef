/*
 * Carries the scheduler's settings between the web service type SchedulerSettingsType, the
 * ISchedulerSettings interface and XML. The first constructor converts the service type and parses
 * two enum values from their names, while the second copies any ISchedulerSettings. The internal
 * constructor gives an empty instance that XmlSerializer fills through ReadXml. WriteXml puts
 * every setting except TemporarySuppressResetRobot into attributes of the current element, and
 * ReadXml reads the same attributes back, so that flag never travels through XML. XmlSerializer
 * calls GenerateSchema by the name given in XmlSchemaProvider to learn the schema type.
 */
namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    using System;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.Base;
    using SchedulerAccessMode = Telbezo.Palplus.SampleLibrary.SchedulerAccessMode;

    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot("SchedulerSettingsType", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public sealed class SchedulerSettingsData : ISchedulerSettings, IXmlSerializable
    {
        public int BufferTime
        {
            get; set;
        }

        public SchedulerAccessMode AccessMode
        {
            get; set;
        }

        public bool ResetRobotWhenGoingIdle
        {
            get; set;
        }

        public bool TemporarySuppressResetRobot
        {
            get; set;
        }

        public bool AutomaticResetOnAbort
        {
            get; set;
        }

        public bool AutomaticResetOnError
        {
            get; set;
        }

        public ErrorReaction ErrorReactionMode
        {
            get; set;
        }

        /// <summary>
        /// Only the constructors and ReadXml can set this and MaximumScriptSize, because their
        /// setters are private.
        /// </summary>
        public string ScriptSyntaxVersion
        {
            get; private set;
        }

        public long MaximumScriptSize
        {
            get; private set;
        }

        public bool EnableDebugInExecutionLog
        {
            get; set;
        }

        public bool DisableTerminalStopDuringRun
        {
            get; set;
        }

        /// <summary>
        /// Copies the service values field by field. TemporarySuppressResetRobot is not taken from
        /// settings but always starts as false.
        /// </summary>
        public SchedulerSettingsData(SchedulerSettingsType settings)
        {
            this.BufferTime = settings.bufferTime;
            this.ResetRobotWhenGoingIdle = settings.resetRobotWhenGoingIdle;
            this.TemporarySuppressResetRobot = false;
            this.AutomaticResetOnAbort = settings.automaticResetOnAbort;
            this.AutomaticResetOnError = settings.automaticResetOnError;
            // Enum.Parse matches the name case-sensitively and throws ArgumentException for an
            // unknown name. Unlike AccessMode below, nothing catches that here, so the whole
            // constructor fails.
            this.ErrorReactionMode = (ErrorReaction)Enum.Parse(typeof(ErrorReaction), settings.errorReactionMode);
            this.ScriptSyntaxVersion = settings.scriptSyntaxVersion;
            this.MaximumScriptSize = settings.maximumScriptSize;
            this.EnableDebugInExecutionLog = settings.enableDebugInExecutionLog;
            this.DisableTerminalStopDuringRun = settings.disableTerminalStopDuringRun;

            // An access mode name that does not parse, such as "Foo", falls back to
            // SchedulerAccessMode.PM instead of failing the conversion. A null name falls back the
            // same way, because ArgumentNullException derives from ArgumentException.
            try
            {
                this.AccessMode = (SchedulerAccessMode)Enum.Parse(typeof(SchedulerAccessMode), settings.accessMode);
            }
            catch (ArgumentException)
            {
                this.AccessMode = SchedulerAccessMode.PM;
            }
        }

        /// <summary>
        /// Copies every property one to one, including TemporarySuppressResetRobot, so duplicating
        /// settings this way keeps a suppressed reset.
        /// </summary>
        public SchedulerSettingsData(ISchedulerSettings settings)
        {
            this.BufferTime = settings.BufferTime;
            this.AccessMode = settings.AccessMode;
            this.ResetRobotWhenGoingIdle = settings.ResetRobotWhenGoingIdle;
            this.TemporarySuppressResetRobot = settings.TemporarySuppressResetRobot;
            this.AutomaticResetOnAbort = settings.AutomaticResetOnAbort;
            this.AutomaticResetOnError = settings.AutomaticResetOnError;
            this.ErrorReactionMode = settings.ErrorReactionMode;
            this.ScriptSyntaxVersion = settings.ScriptSyntaxVersion;
            this.MaximumScriptSize = settings.MaximumScriptSize;
            this.EnableDebugInExecutionLog = settings.EnableDebugInExecutionLog;
            this.DisableTerminalStopDuringRun = settings.DisableTerminalStopDuringRun;
        }

        /// <summary>
        /// Used for deserialization. ReadXml never touches TemporarySuppressResetRobot, so objects
        /// built this way keep it false.
        /// </summary>
        internal SchedulerSettingsData()
        {
            this.TemporarySuppressResetRobot = false;
        }

        /// <summary>
        /// Adds the API schema, and adds the base schema only when the set holds none for the base
        /// namespace yet, so several types sharing one XmlSchemaSet do not add it twice. Returns
        /// this class's schema type name in the API namespace.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(Base.XmlSerialization.PalPlusApiSchema);

            if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            
            return new XmlQualifiedName("SchedulerSettingsType", Base.XmlSerialization.PalPlusApiNamespace);
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Moves the reader onto each attribute in turn with MoveToAttribute and converts its text
        /// with ReadContentAs*. Every attribute up to maximumScriptSize is required, and a missing
        /// one throws XmlException naming it.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            if (!reader.MoveToAttribute("bufferTime"))
            {
                throw new XmlException("missing attribute 'bufferTime'");
            }

            // Throws if the attribute text is not an integer.
            this.BufferTime = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("accessMode"))
            {
                throw new XmlException("missing attribute 'accessMode'");
            }

            // WriteXml stores the enum by name through AccessMode.ToString(). An unknown name
            // throws here, unlike the web service constructor, which falls back to PM.
            this.AccessMode = (SchedulerAccessMode)Enum.Parse(typeof(SchedulerAccessMode), reader.ReadContentAsString());

            if (!reader.MoveToAttribute("resetRobotWhenGoingIdle"))
            {
                throw new XmlException("missing attribute 'resetRobotWhenGoingIdle'");
            }

            this.ResetRobotWhenGoingIdle = reader.ReadContentAsBoolean();

            if (!reader.MoveToAttribute("automaticResetOnAbort"))
            {
                throw new XmlException("missing attribute 'automaticResetOnAbort'");
            }

            this.AutomaticResetOnAbort = reader.ReadContentAsBoolean();

            if (!reader.MoveToAttribute("automaticResetOnError"))
            {
                throw new XmlException("missing attribute 'automaticResetOnError'");
            }

            this.AutomaticResetOnError = reader.ReadContentAsBoolean();

            if (!reader.MoveToAttribute("errorReactionMode"))
            {
                throw new XmlException("missing attribute 'errorReactionMode'");
            }

            this.ErrorReactionMode = (ErrorReaction)Enum.Parse(typeof(ErrorReaction), reader.ReadContentAsString());

            if (!reader.MoveToAttribute("scriptSyntaxVersion"))
            {
                throw new XmlException("missing attribute 'scriptSyntaxVersion'");
            }

            this.ScriptSyntaxVersion = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("maximumScriptSize"))
            {
                throw new XmlException("missing attribute 'maximumScriptSize'");
            }

            this.MaximumScriptSize = reader.ReadContentAsLong();

            // The last two flags are optional. When absent they keep their current value, which is
            // false for an instance from the internal constructor.
            if (reader.MoveToAttribute("enableDebugInExecutionLog"))
            {
                this.EnableDebugInExecutionLog = reader.ReadContentAsBoolean();
            }

            if (reader.MoveToAttribute("disableTerminalStopDuringRun"))
            {
                this.DisableTerminalStopDuringRun = reader.ReadContentAsBoolean();
            }

            // Moves off the last attribute visited. For the attribute-only element that WriteXml
            // produces, this lands on the node following the element, so the serializer continues
            // there.
            reader.Read();
        }

        /// <summary>
        /// Writes attributes and no child content. Enums go out as their names so that Enum.Parse
        /// in ReadXml can read them back, and booleans go out as true or false, which
        /// ReadContentAsBoolean accepts.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartAttribute("bufferTime");
            writer.WriteValue(this.BufferTime);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("accessMode");
            writer.WriteValue(this.AccessMode.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("resetRobotWhenGoingIdle");
            writer.WriteValue(this.ResetRobotWhenGoingIdle);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("automaticResetOnAbort");
            writer.WriteValue(this.AutomaticResetOnAbort);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("automaticResetOnError");
            writer.WriteValue(this.AutomaticResetOnError);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("errorReactionMode");
            writer.WriteValue(this.ErrorReactionMode.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("scriptSyntaxVersion");
            writer.WriteValue(this.ScriptSyntaxVersion);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("maximumScriptSize");
            writer.WriteValue(this.MaximumScriptSize);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("enableDebugInExecutionLog");
            writer.WriteValue(this.EnableDebugInExecutionLog);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("disableTerminalStopDuringRun");
            writer.WriteValue(this.DisableTerminalStopDuringRun);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// Builds a multi-line text with one "Name: value" line for each of the seven values
        /// appended below, each line ended by AppendLine.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            
            sb.Append("AccessMode: ");
            sb.AppendLine(AccessMode.ToString());

            sb.Append("BufferTime (in Seconds): ");
            sb.AppendLine(BufferTime.ToString());

            sb.Append("ErrorReactionMode: ");
            sb.AppendLine(ErrorReactionMode.ToString());

            sb.Append("TemporarySuppressResetRobot: ");
            sb.AppendLine(this.TemporarySuppressResetRobot.ToString());

            sb.Append("AutomaticResetOnAbort: ");
            sb.AppendLine(AutomaticResetOnAbort.ToString());

            sb.Append("AutomaticResetOnError: ");
            sb.AppendLine(AutomaticResetOnError.ToString());

            sb.Append("ResetRobotWhenGoingIdle: ");
            sb.AppendLine(ResetRobotWhenGoingIdle.ToString());

            return sb.ToString();
        }
    }
}
