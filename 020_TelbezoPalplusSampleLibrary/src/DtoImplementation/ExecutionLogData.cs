/*
 * Holds the outcome of one sample run (final state, log text, optional return value, errors, named
 * durations and flags) and converts it to and from XML. The log exists in one of two forms: a
 * ready string from the first constructor, or a line list built by the second, which leaves the
 * string empty. WriteXml refuses when both are filled, and ToExecutionLogString uses the string
 * when it has one and otherwise the list. WriteXml and ReadXml form a pair: attributes first, then
 * a Times element, then an Errors element, then the log as text content. ReadXml expects that
 * order. WriteAsXmlDocument and ReadFromXmlDocument wrap the same pair in a standalone document.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.DtoImplementation
{
    /// <summary>
    /// XmlSerializer calls GenerateSchema, named by the provider attribute, to get the schema type;
    /// the root name and namespace here must match the qualified name that method returns.
    /// </summary>
    [XmlRoot("ExecutionLogType", Namespace = "http://api.example/pal3/api/v1/")]
    [XmlSchemaProvider("GenerateSchema")]
    public sealed class ExecutionLogData : IExecutionLogData, IDisposable, IXmlSerializable
    {
        /// <summary>
        /// The log string, errors and times are required, but returnValue may be null, and null is
        /// how HasReturnValue reports that there is none.
        /// </summary>
        internal ExecutionLogData(SampleState finalstate, string executionLog, object returnValue, bool hasError, IEnumerable<ILocalizableError> errors, IDictionary<string, TimeSpan> times, bool fakeInjectionPerformed, bool sampleSkipped, bool sequenceAborted)
        {
            if (executionLog == null)
            {
                throw new ArgumentNullException("executionLog");
            }

            if (errors == null)
            {
                throw new ArgumentNullException("errors");
            }

            if (times == null)
            {
                throw new ArgumentNullException("times");
            }

            this.finalstate = finalstate;
            this.executionLog = executionLog;
            this.hasErrors = hasError;
            // The errors are copied into this object's own list, so later changes to the caller's
            // sequence do not show here.
            this.errors.AddRange(errors);
            this.returnValue = returnValue;
            // This replaces the field's initial dictionary with the caller's own instance, so
            // changes the caller makes afterwards are visible through GetTime and GetTimeNames.
            this.times = times;
            this.fakeInjectionPerformed = fakeInjectionPerformed;
            this.sampleSkipped = sampleSkipped;
            this.sequenceAborted = sequenceAborted;
        }

        /// <summary>
        /// Builds the line-list form of the log. Summary lines come first, then a blank line if
        /// there were any, then a truncation marker if capacityReached, then the log lines. For
        /// example, summary ["A"], capacityReached true and log ["x","y"] give "A", "", "...
        /// (deleted previous lines)", "x", "y". Passing string.Empty to the other constructor keeps
        /// WriteXml's rule that only one log form may be filled.
        /// </summary>
        internal ExecutionLogData(SampleState finalstate, IEnumerable<string> logList, bool capacityReached, IEnumerable<string> summaryList, bool hasErrors, IEnumerable<ILocalizableError> errors, object returnValue, IDictionary<string, TimeSpan> times, bool fakeInjectionPerformed, bool sampleSkipped, bool sequenceAborted)
            : this(finalstate, string.Empty, returnValue, hasErrors, errors, times, fakeInjectionPerformed, sampleSkipped, sequenceAborted)
        {
            this.executionLogList.AddRange(summaryList);
            // Count() enumerates summaryList a second time after AddRange, so the separator is
            // added only when at least one summary line exists.
            if (summaryList.Count() > 0)
            {
                this.executionLogList.Add(string.Empty);
            }

            if (capacityReached)
            {
                this.executionLogList.Add("... (deleted previous lines)");
            }

            this.executionLogList.AddRange(logList);
        }

        /// <summary>
        /// Used only by ReadFromXmlDocument, which fills every field through ReadXml; until then
        /// executionLog is null.
        /// </summary>
        internal ExecutionLogData()
        {
        }

        public SampleState FinalState
        {
            get
            {
                return this.finalstate;
            }
        }

        public string ExecutionLog
        {
            get
            {
                return this.executionLog;
            }
        }

        public bool HasReturnValue
        {
            get
            {
                return this.returnValue != null;
            }
        }

        public object ReturnValue
        {
            get
            {
                return this.returnValue;
            }
        }

        public bool HasErrors
        {
            get
            {
                // A final state of Aborted, Refused or Error counts as an error even with an empty
                // error list and a false flag.
                if (this.finalstate == SampleState.Aborted || this.finalstate == SampleState.Refused || this.finalstate == SampleState.Error)
                {
                    return true;
                }

                // Otherwise any stored error or the explicit flag is enough; for example, state
                // with no errors but hasErrors true gives true.
                return this.errors.Count > 0 || this.hasErrors;
            }
        }

        public IEnumerable<ILocalizableError> Errors
        {
            get
            {
                return this.errors;
            }
        }

        public IEnumerable<string> GetTimeNames()
        {
            return this.times.Keys;
        }

        public TimeSpan GetTime(string name)
        {
            // An unknown name yields a zero duration instead of an exception, so callers can ask
            // for any name without first checking GetTimeNames.
            return this.times.ContainsKey(name) ? this.times[name] : new TimeSpan(0, 0, 0);
        }

        public bool FakeInjectionPerformed
        {
            get
            {
                return this.fakeInjectionPerformed;
            }
        }

        public bool HasIncubationTemperature
        {
            get
            {
                return false;
            }
        }

        public int IncubationTemperatureMinimum
        {
            get
            {
                return 0;
            }
        }

        public int IncubationTemperatureMaximum
        {
            get
            {
                return 0;
            }
        }

        public int IncubationTemperatureAverage
        {
            get
            {
                return 0;
            }
        }

        public bool SkippedSample
        {
            get
            {
                return this.sampleSkipped;
            }
        }

        public bool SequenceAborted
        {
            get
            {
                return sequenceAborted;
            }
        }

        /// <summary>
        /// Adds the shared API schema to the set and returns the type name that the schema defines
        /// for this class.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            return new XmlQualifiedName("ExecutionLogType", "http://api.example/pal3/api/v1/");
        }

        public XmlSchema GetSchema()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Expects the reader on this object's start element. Attributes are located by name, so
        /// their order in the XML does not matter. finalstate, fakeInjectionPerformed and hasErrors
        /// are required. returnValue is optional but needs returnValueType beside it. skippedSample
        /// and sequenceAborted are optional and keep their current values (false on a new instance)
        /// when absent.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            if (!reader.MoveToAttribute("finalstate"))
            {
                throw new XmlException("missing finalstate attribute");
            }

            var finalstateString = reader.ReadContentAsString();
            try
            {
                // The last argument turns off case folding, so "aborted" fails where "Aborted"
                // succeeds; Enum.Parse also accepts the enum's numeric text.
                this.finalstate = (SampleState)Enum.Parse(typeof(SampleState), finalstateString, false);
            }
            catch (ArgumentException e)
            {
                throw new XmlException(string.Format(CultureInfo.InvariantCulture, "Cannot convert '{0}' to enum SampleState", finalstateString), e);
            }

            if (reader.MoveToAttribute("returnValue"))
            {
                var returnValueString = reader.ReadContentAsString();
                // The type name is what WriteXml took from GetType().ToString(), for example
                // "System.Int32", and it tells the conversion which type to build from the text.
                if (!reader.MoveToAttribute("returnValueType"))
                {
                    throw new XmlException("missing returnValueType attribute");
                }

                var returnValueTypeString = reader.ReadContentAsString();
                try
                {
                    this.returnValue = ScriptFactory.ConvertToObject(returnValueString, returnValueTypeString);
                }
                catch (InvalidOperationException e)
                {
                    throw new XmlException(string.Format(CultureInfo.InvariantCulture, "Unknown returnValueType '{0}'", returnValueTypeString), e);
                }
                catch (FormatException e)
                {
                    throw new XmlException(string.Format(CultureInfo.InvariantCulture, "Cannot convert number '{0}' to given type '{1}'", returnValueString, returnValueTypeString), e);
                }
            }
            else
            {
                this.returnValue = null;
            }

            if (!reader.MoveToAttribute("fakeInjectionPerformed"))
            {
                throw new XmlException("missing fakeInjectionPerformed attribute");
            }

            string fakeInjectionPerformedString = reader.ReadContentAsString();
            try
            {
                // Boolean.Parse ignores case, so it reads the "true" or "false" that
                // XmlWriter.WriteValue(bool) produces.
                this.fakeInjectionPerformed = Boolean.Parse(fakeInjectionPerformedString);
            }
            catch (FormatException e)
            {
                throw new XmlException(string.Format(CultureInfo.InvariantCulture, "Cannot convert '{0}' to Boolean", fakeInjectionPerformedString), e);
            }

            // ReadContentAsBoolean follows XML Schema boolean rules, so "1" and "0" are accepted
            // here as well as "true" and "false".
            if (reader.MoveToAttribute("skippedSample"))
            {
                try
                {
                    this.sampleSkipped = reader.ReadContentAsBoolean();
                }
                catch (FormatException)
                {
                    throw new XmlException("Cannot convert 'skippedSample' attribute value to Boolean.");
                }
            }

            if (reader.MoveToAttribute("sequenceAborted"))
            {
                try
                {
                    this.sequenceAborted = reader.ReadContentAsBoolean();
                }
                catch (FormatException)
                {
                    throw new XmlException("Cannot convert 'sequenceAborted' attribute value to Boolean.");
                }
            }

            if (!reader.MoveToAttribute("hasErrors"))
            {
                throw new XmlException("missing hasErrors attribute");
            }

            this.hasErrors = reader.ReadContentAsBoolean();

            // Returns from the attribute to the element itself, because ReadToDescendant searches
            // the element's children.
            reader.MoveToElement();
            // The loop runs only when Times exists, is not self-closing and contains a Time.
            // WriteXml writes an empty Times as a self-closing tag, which skips the loop.
            if (reader.ReadToDescendant("Times") && !reader.IsEmptyElement && reader.ReadToDescendant("Time"))
            {
                // When ReadToNextSibling finds no further Time it leaves the reader on the Times
                // end tag, and that ends the loop.
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    if (!reader.MoveToAttribute("name"))
                    {
                        throw new XmlException("missing name attribute");
                    }

                    var name = reader.ReadContentAsString();
                    if (!reader.MoveToAttribute("value"))
                    {
                        throw new XmlException("missing value attribute");
                    }

                    var timeString = reader.ReadContentAsString();
                    // Parses the text TimeSpan.ToString wrote, for example "00:01:30" becomes 90
                    // seconds; text that cannot be parsed throws FormatException unwrapped.
                    TimeSpan value = TimeSpan.Parse(timeString);
                    // Adds through the collection interface of the dictionary; a repeated name
                    // throws ArgumentException from Dictionary.
                    this.times.Add(new KeyValuePair<string, TimeSpan>(name, value));
                    reader.ReadToNextSibling("Time");
                }
            }

            // Errors is looked for as a sibling that follows Times, which matches the order
            // WriteXml uses.
            if (reader.ReadToNextSibling("Errors") && !reader.IsEmptyElement)
            {
                reader.ReadToDescendant("Error");
                do
                {
                    reader.MoveToRequiredAttribute("code");
                    var code = reader.ReadContentAsInt();
                    reader.MoveToRequiredAttribute("key");
                    var key = reader.ReadContentAsString();
                    reader.MoveToRequiredAttribute("message");
                    var message = reader.ReadContentAsString();
                    // Returns from the last attribute to the Error element so the Arguments search
                    // covers its children.
                    reader.MoveToElement();

                    IList<object> arguments = new List<object>();
                    if (reader.ReadToDescendant("Arguments") && !reader.IsEmptyElement)
                    {
                        // The subtree reader is limited to Arguments. Its ReadToDescendant lands
                        // on Arguments itself from the initial state, and Read then steps to the
                        // first argument. The loop depends on each
                        // ParameterValueXmlSerializer.ReadXml call moving past the value it reads
                        // until the Arguments end tag is reached.
                        var arg_reader = reader.ReadSubtree();
                        arg_reader.ReadToDescendant("Arguments");
                        arg_reader.Read();
                        while (arg_reader.NodeType != XmlNodeType.EndElement)
                        {
                            var argument = ParameterValueXmlSerializer.ReadXml(arg_reader);
                            arguments.Add(argument);
                        }
                    }

                    // Moves the outer reader past its current node so the following
                    // ReadToNextSibling looks for the next Error.
                    reader.Skip();
                    // An Error without arguments gets an empty list, which LocalizableError
                    // accepts.
                    this.errors.Add(new LocalizableError(code, key, arguments, message));
                }
                while (reader.ReadToNextSibling("Error"));
            }

            // Steps past the Errors end tag, and MoveToContent skips to the text node that holds
            // the log.
            reader.Read();
            reader.MoveToContent();
            // Trim removes the leading CRLF WriteXml puts before the log and the CRLF after the
            // last list line, so a list ["a","b"] written out comes back as the single string
            // "a\r\nb".
            this.executionLog = reader.ReadContentAsString().Trim();
            // Consumes this element's end tag so the caller's reader continues after it.
            if (reader.NodeType == XmlNodeType.EndElement)
            {
                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Writes into an element the caller has already started, from XmlSerializer or
        /// WriteAsXmlDocument. All attributes have to come before the first child element, because
        /// XmlWriter cannot add attributes after content.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteAttributeString("finalstate", this.FinalState.ToString());
            // A null return value writes neither attribute, and ReadXml then sets it back to null.
            if (this.returnValue != null)
            {
                writer.WriteAttributeString("returnValue", ScriptFactory.ConvertToScriptText(this.returnValue));
                writer.WriteAttributeString("returnValueType", this.returnValue.GetType().ToString());
            }

            // The typed WriteValue writes "true" or "false", the forms ReadXml parses.
            writer.WriteStartAttribute("fakeInjectionPerformed");
            writer.WriteValue(this.fakeInjectionPerformed);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("hasErrors");
            // The stored flag is written, not the HasErrors property, so errors implied by the
            // final state are not baked into the flag; after reading, HasErrors derives them again
            // from finalstate.
            writer.WriteValue(this.hasErrors);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("skippedSample");
            writer.WriteValue(this.sampleSkipped);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("sequenceAborted");
            writer.WriteValue(this.sequenceAborted);
            writer.WriteEndAttribute();

            // Always written, even with no entries, because ReadXml finds Errors as the sibling
            // that follows Times.
            writer.WriteStartElement("Times");
            foreach (var time in this.times)
            {
                writer.WriteStartElement("Time");
                writer.WriteAttributeString("name", time.Key);
                // TimeSpan.ToString writes the invariant "c" format, for example "00:01:30", which
                // TimeSpan.Parse in ReadXml reads back.
                writer.WriteAttributeString("value", time.Value.ToString());
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteStartElement("Errors");
            foreach (var error in this.errors)
            {
                writer.WriteStartElement("Error");
                writer.WriteStartAttribute("code");
                writer.WriteValue(error.Code);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("key");
                writer.WriteValue(error.LocalizationKey);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("message");
                writer.WriteValue(error.Message);
                writer.WriteEndAttribute();
                writer.WriteStartElement("Arguments");
                foreach (var argument in error.LocalizationArguments)
                {
                    // A null argument is written as an empty string so GetType has an object to
                    // work on.
                    var parameterValue = argument ?? string.Empty;
                    ParameterValueXmlSerializer.WriteXml(writer, parameterValue.GetType(), parameterValue);
                }

                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            // Only one log form may carry text, otherwise the reader could not tell them apart
            // once they are merged into one text node.
            if (this.executionLogList.Count > 0 && this.executionLog.Length > 0)
            {
                throw new InvalidOperationException("executionLogList and executionLog are both not empty");
            }

            // The log text begins with a CRLF, and each list line is followed by one, so ["a","b"]
            // with an empty string gives "\r\na\r\nb\r\n".
            writer.WriteValue("\r\n");
            foreach (var line in this.executionLogList)
            {
                writer.WriteValue(line);
                writer.WriteValue("\r\n");
            }

            writer.WriteValue(this.executionLog);
        }

        public void Dispose()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes a standalone document: a declaration and a root named ExecutionLogData with no
        /// namespace, holding the same attributes and content as WriteXml. The writer has to be at
        /// the start of its output.
        /// </summary>
        public void WriteAsXmlDocument(XmlTextWriter writer)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement("ExecutionLogData");
            this.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        /// <summary>
        /// Reads a document made by WriteAsXmlDocument. The first Read lands on the XML declaration
        /// and the second on the root element, so this assumes a declaration and no nodes between
        /// it and the root.
        /// </summary>
        public static IExecutionLogData ReadFromXmlDocument(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            var executionLogDataRaw = new ExecutionLogData();
            reader.Read();
            reader.Read();
            executionLogDataRaw.ReadXml(reader);
            return executionLogDataRaw;
        }

        /// <summary>
        /// Uses the string when it has text. Otherwise it joins the list lines with
        /// Environment.NewLine and trims the result, so ["A","","x"] gives "A", a blank line, then
        /// "x".
        /// </summary>
        public string ToExecutionLogString()
        {
            if (string.IsNullOrEmpty(this.ExecutionLog))
            {
                var sb = new StringBuilder();
                foreach (var line in this.executionLogList)
                {
                    sb.AppendLine(line);
                }

                return sb.ToString().Trim();
            }

            return ExecutionLog;
        }

        private readonly List<ILocalizableError> errors = new List<ILocalizableError>();

        /// <summary>
        /// Filled only by the line-list constructor; ReadXml puts everything into executionLog
        /// instead.
        /// </summary>
        private readonly List<string> executionLogList = new List<string>();

        /// <summary>
        /// The constructor replaces this instance with the caller's, but ReadXml adds into this
        /// one.
        /// </summary>
        private readonly IDictionary<string, TimeSpan> times = new Dictionary<string, TimeSpan>();

        private SampleState finalstate;

        private string executionLog;

        private object returnValue;

        private bool hasErrors;

        private bool fakeInjectionPerformed;

        private bool sampleSkipped;

        private bool sequenceAborted;
    }
}
