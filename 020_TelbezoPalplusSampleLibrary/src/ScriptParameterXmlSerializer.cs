/*
 * Converts script parameters to and from XML elements, with one element name per value type.
 * WriteXml picks the element name from the runtime type of the parameter's value. It then writes
 * the name and value attributes, plus a unit attribute for a double with a unit, through the three
 * private helpers. A machine object reference is written as nested content instead of a value
 * attribute. ReadXml expects the reader to be on such an element, rebuilds a ScriptParameter of
 * the matching generic type and moves the reader past the element, so the element names in both
 * methods must stay in step for a round trip.
 */
using System;
using System.Xml;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// A xml serializer for Script Parameters.
    /// </summary>
    public class ScriptParameterXmlSerializer
    {
        /// <summary>
        /// Every element that WriteXml starts uses this namespace, and it is also passed to
        /// MachineObjectReference.ToXml; ReadXml compares only local names, so it accepts these
        /// elements in any namespace.
        /// </summary>
        private const string XmlNamespace = "http://pal3.example/api/v1/";

        /// <summary>
        /// Writes a Xml representation of the given script parameter.
        /// </summary>
        /// <param name="writer">Where the Xml goes into.</param>
        /// <param name="parameter">The script parameter to Xml serialize.</param>
        public static void WriteXml(XmlWriter writer, IScriptParameter parameter)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            // This is an exact type comparison, so a derived type or another numeric type does not
            // match; for example, a long value falls through every branch to the exception at the
            // end.
            if (parameter.Value.GetType().Equals(typeof(int)))
            {
                writer.WriteStartElement("IntParameter", XmlNamespace);
                WriteName(writer, parameter);
                WriteValue(writer, parameter);
                writer.WriteEndElement();
            }
            else if (parameter.Value.GetType().Equals(typeof(float)))
            {
                writer.WriteStartElement("FloatParameter", XmlNamespace);
                WriteName(writer, parameter);
                WriteValue(writer, parameter);
                writer.WriteEndElement();
            }
            else if (parameter.Value.GetType().Equals(typeof(double)))
            {
                // Only doubles can carry a unit: with HasUnit the element becomes
                // DoubleUnitParameter and also gets a unit attribute, e.g. name "speed", value
                // 2.5, unit "mm/s" gives <DoubleUnitParameter name="speed" value="2.5" unit="mm/s"
                // />.
                if (parameter.HasUnit)
                {
                    writer.WriteStartElement("DoubleUnitParameter", XmlNamespace);
                    WriteName(writer, parameter);
                    WriteValue(writer, parameter);
                    WriteUnit(writer, parameter);
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteStartElement("DoubleParameter", XmlNamespace);
                    WriteName(writer, parameter);
                    WriteValue(writer, parameter);
                    writer.WriteEndElement();
                }
            }
            else if (parameter.Value.GetType().Equals(typeof(bool)))
            {
                writer.WriteStartElement("BooleanParameter", XmlNamespace);
                WriteName(writer, parameter);
                WriteValue(writer, parameter);
                writer.WriteEndElement();
            }
            else if (parameter.Value.GetType().Equals(typeof(string)))
            {
                writer.WriteStartElement("StringParameter", XmlNamespace);
                WriteName(writer, parameter);
                WriteValue(writer, parameter);
                writer.WriteEndElement();
            }
            else if (parameter.Value.GetType() == typeof(MachineObjectPath))
            {
                writer.WriteStartElement("MachineObjectPathParameter", XmlNamespace);
                WriteName(writer, parameter);
                WriteValue(writer, parameter);
                writer.WriteEndElement();
            }
            else if (parameter.Value.GetType() == typeof(MachineObjectReference))
            {
                writer.WriteStartElement("ReferenceParameter", XmlNamespace);
                // The name attribute has to be written before the nested reference, because an
                // XmlWriter cannot add attributes to an element once child content has been
                // written.
                WriteName(writer, parameter);
                if (parameter.Value != null)
                {
                    // The reference becomes child content rather than a value attribute; ReadXml
                    // finds it again by searching for a descendant named Reference.
                    MachineObjectReference.ToXml((MachineObjectReference)parameter.Value, writer, XmlNamespace);
                }
                writer.WriteEndElement();
            }
            else
            {
                // The message includes the full type name, e.g. "Parameter type System.Int64 not
                // supported."
                throw new InvalidOperationException("Parameter type " + parameter.Value.GetType() +
                                                    " not supported.");
            }
        }

        /// <summary>
        /// Reads a Xml representation of a Script parameter.
        /// </summary>
        /// <param name="reader">The Xml reader, this method reads from.</param>
        /// <returns>The script parameter read from the Xml.</returns>
        public static IScriptParameter ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            // The reader must already be on the parameter element itself. The branch is chosen by
            // local name alone, and each branch fetches attributes by name, so their order in the
            // XML does not matter.
            if (reader.LocalName == "IntParameter")
            {
                // MoveToAttribute leaves the reader on the attribute node, and ReadContentAsString
                // returns that attribute's text; a missing required attribute throws XmlException.
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                var name = reader.ReadContentAsString();
                if (!reader.MoveToAttribute("value"))
                {
                    throw new XmlException("missing value attribute");
                }
                // ReadContentAsInt parses using XML schema rules, so a value attribute that is not
                // a number throws instead of producing a default.
                var value = reader.ReadContentAsInt();
                // Going back to the element before Skip makes Skip move past the whole parameter
                // element, including any content, so the caller's reader ends on the following
                // node; the other attribute-based branches repeat this step.
                reader.MoveToElement();
                reader.Skip();
                return new Implementation.ScriptParameter<int>(name, value);
            }
            if (reader.LocalName == "FloatParameter")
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
                var value = reader.ReadContentAsFloat();
                reader.MoveToElement();
                reader.Skip();
                return new Implementation.ScriptParameter<float>(name, value);
            }
            if (reader.LocalName == "DoubleParameter")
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
                var value = reader.ReadContentAsDouble();
                reader.MoveToElement();
                reader.Skip();
                return new Implementation.ScriptParameter<double>(name, value);
            }
            if (reader.LocalName == "DoubleUnitParameter")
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
                var value = reader.ReadContentAsDouble();
                // Unlike the plain double element, here the unit attribute is required, and it is
                // passed as the third constructor argument.
                if (!reader.MoveToAttribute("unit"))
                {
                    throw new XmlException("missing unit attribute");
                }
                var unit = reader.ReadContentAsString();
                reader.MoveToElement();
                reader.Skip();
                return new Implementation.ScriptParameter<double>(name, value, unit);
            }
            if (reader.LocalName == "BooleanParameter")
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
                var value = reader.ReadContentAsBoolean();
                reader.MoveToElement();
                reader.Skip();
                return new Implementation.ScriptParameter<bool>(name, value);
            }
            if (reader.LocalName == "StringParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                var name = reader.ReadContentAsString();
                // For strings the value attribute is optional; when it is absent, the parameter is
                // created with a null value.
                string value = null;
                if (reader.MoveToAttribute("value"))
                {
                    value = reader.ReadContentAsString();
                }
                reader.MoveToElement();
                reader.Skip();
                return new Implementation.ScriptParameter<string>(name, value);
            }
            if (reader.LocalName == "MachineObjectPathParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                var name = reader.ReadContentAsString();
                // A missing or empty value attribute yields MachineObjectPath.None; only non-empty
                // text is parsed with FromPath.
                var pathDescription = string.Empty;
                if (reader.MoveToAttribute("value"))
                {
                    pathDescription = reader.ReadContentAsString();
                }
                var path = MachineObjectPath.None;
                if (!string.IsNullOrEmpty(pathDescription))
                {
                    path = MachineObjectPath.FromPath(pathDescription);
                }
                reader.MoveToElement();
                reader.Skip();
                return new Implementation.ScriptParameter<MachineObjectPath>(name, path);
            }
            if (reader.LocalName == "ReferenceParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                var name = reader.ReadContentAsString();
                // ReadToDescendant searches below the current element node, so the reader has to
                // leave the name attribute first.
                reader.MoveToElement(); // back from the name attribute
                MachineObjectReference reference = null;
                // If no Reference descendant exists, the reference stays null; that is how a
                // ReferenceParameter without content is read back.
                if (reader.ReadToDescendant("Reference")) // sets the reader to the element "Reference"
                {
                    reference = MachineObjectReference.FromXml(reader);
                }
                // Unlike the other branches, this advances only one node with Read instead of
                // using Skip, so it depends on ReadToDescendant or FromXml having left the reader
                // on the parameter's end tag.
                reader.Read(); // read over </parameter>
                return new Implementation.ScriptParameter<MachineObjectReference>(name, reference);
            }
            // Any other element throws with the offending local name, and that includes a known
            // name in different case, such as intParameter, since the comparisons are
            // case-sensitive.
            throw new XmlException("unsupported element: " + reader.LocalName);
        }

        /// <summary>
        /// Each helper writes one attribute on the element most recently started, so it must run
        /// before any child content of that element.
        /// </summary>
        private static void WriteName(XmlWriter writer, IScriptParameter parameter)
        {
            writer.WriteStartAttribute("name");
            writer.WriteValue(parameter.Name);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// XmlWriter.WriteValue formats the boxed value using XML schema rules, e.g. true becomes
        /// "true" and 2.5 becomes "2.5" regardless of culture, which the ReadContentAs methods in
        /// ReadXml parse back.
        /// </summary>
        private static void WriteValue(XmlWriter writer, IScriptParameter parameter)
        {
            writer.WriteStartAttribute("value");
            writer.WriteValue(parameter.Value);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// Writes the parameter's Unit text; it is called only for doubles with HasUnit, and
        /// ReadXml requires this attribute on DoubleUnitParameter.
        /// </summary>
        private static void WriteUnit(XmlWriter writer, IScriptParameter parameter)
        {
            writer.WriteStartAttribute("unit");
            writer.WriteValue(parameter.Unit);
            writer.WriteEndAttribute();
        }
    }
}
