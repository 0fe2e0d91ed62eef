using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Units;
using NLog;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Implements reading and writing of parameter values.
    /// </summary>
    /// <remarks>
    /// The format of the stream differs for each data type.
    /// 
    /// Double: The format is "&lt;Double&gt; [double value as string according to the ISO 20022-1] &lt;/Double&gt;" i.e. the parameter value is slurrounded by "&lt;Double&gt;" and "&lt;/Double&gt;".
    /// 
    /// Int: The format is "&lt;Int&gt; [int value as string according to the ISO 20022-1] &lt;/Int&gt;" i.e. the parameter value is slurrounded by "&lt;Int&gt;" and "&lt;/Int&gt;".
    /// 
    /// Float: The format is "&lt;Float&gt; [float value as string according to the ISO 20022-1] &lt;/Float&gt;" i.e. the parameter value is slurrounded by "&lt;Float&gt;" and "&lt;/Float&gt;".
    /// 
    /// DateTime: The format is "&lt;DateTime&gt; [float value as string according to the ISO 20022-1] &lt;/DateTime&gt; i.e. the parameter value is slurrounded by "&lt;DateTime&gt;" and "&lt;/DateTime&gt;"
    /// 
    /// Boolean: The format is "&lt;Boolean&gt; [0 or 1] &lt;/Boolean&gt;" i.e. the parameter value is slurrounded by "&lt;Boolean&gt;" and "&lt;/Boolean&gt;".
    /// 
    /// String: The format is "&lt;String&gt; [string value] &lt;/String&gt;" i.e. the parameter value is slurrounded by "&lt;String&gt;" and "&lt;/String&gt;".
    /// 
    /// Quantity: The format is "&lt;Quantity displayUnit=&quot;[unit symbol]&quot;&gt; [value as string according to the ISO 20022-1] &lt;/Quantity&gt; i.e. the parameter value is slurrounded by "&lt;Quantity&gt;" and "&lt;/Quantity&gt;". The value is always a SI value.
    /// </remarks>
    public class ParameterValueXmlSerializer
    {
        /// <summary>
        /// Named after the full type name so NLog rules can target this serializer alone.
        /// </summary>
        static readonly NLog.Logger logger = LogManager.GetLogger(typeof(ParameterValueXmlSerializer).FullName);

        /// <summary>
        /// Reads a parameter value from <paramref name="reader"/>.
        /// </summary>
        /// <param name="reader">The source.</param>
        /// <returns>The parameter value read from <paramref name="reader"/>.</returns>
        /// <exception cref="XmlException">The element read from <paramref name="reader"/> cannot be deserialized to a parameter value.</exception>
        public static object ReadXml(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            // Every branch below reads the whole element and leaves the reader after its end tag,
            // which is why the caller must position it on a start element.
            if (reader.NodeType != XmlNodeType.Element)
                throw new XmlException("XmlReader is not positioned at a start element.");

            if (reader.Name == "Quantity")
            {
                // Throws XmlException when the attribute is absent. Reading it positions the
                // reader on the attribute, so MoveToElement must follow before the element content
                // can be read.
                reader.MoveToRequiredAttribute("displayUnit");
                // An empty displayUnit (written when the Quantity had no unit) is passed to
                // UnitPool as it stands.
                Unit unit = UnitPool.GetUnit(reader.ReadContentAsString());
                reader.MoveToElement();
                // The stored text is the SI value; converting it back through the display unit
                // restores the value the Quantity was created with, so the display unit is not
                // lost on a round trip.
                double valueSI = reader.ReadElementContentAsDouble();
                return new Quantity(unit.ConvertFromSI(valueSI), unit);
            }
            else if (reader.Name == "Double")
                return reader.ReadElementContentAsDouble();
            else if (reader.Name == "Int")
                return reader.ReadElementContentAsInt();
            else if (reader.Name == "Float")
                return reader.ReadElementContentAsFloat();
            else if (reader.Name == "String")
                return reader.ReadElementContentAsString();
            else if (reader.Name == "Boolean")
                return reader.ReadElementContentAsBoolean();
            else if (reader.Name == "DateTime")
                return reader.ReadElementContentAsDateTime();                

            // Reached only for element names not listed above; the reader has not been advanced in
            // that case.
            throw new XmlException(string.Format("XmlReader is positioned at an unsupported start element {0}.", reader.Name));
        }

        /// <summary>
        /// Writes a parameter value to <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">The destination.</param>
        /// <param name="type">The data type of <paramref name="value"/>.</param>
        /// <param name="value">The value to write.</param>
        /// <exception cref="ArgumentException">The value is not of the specified type.</exception>
        public static void WriteXml(XmlWriter writer, Type type, object value)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            if (type == null)
                throw new ArgumentNullException("type");
            if (type == typeof(Quantity))
            {
                // A null value with the Quantity type fails here on the unboxing cast, before any
                // XML is written.
                Quantity quantity = (Quantity)value;
                writer.WriteStartElement("Quantity");
                writer.WriteStartAttribute("displayUnit");
                writer.WriteValue(quantity.Unit != null ? quantity.Unit.UnitSymbol : string.Empty);
                writer.WriteEndAttribute();
                // Only the SI value is stored; the displayed value is rebuilt from the unit when
                // read.
                writer.WriteValue(quantity.ValueSI);
                writer.WriteEndElement();
            }
            else if (type == typeof(double))
            {
                writer.WriteStartElement("Double");
                writer.WriteValue(value);
                writer.WriteEndElement();
            }
            else if (type == typeof(int))
            {
                writer.WriteStartElement("Int");
                writer.WriteValue(value);
                writer.WriteEndElement();
            }
            else if (type == typeof(float))
            {
                writer.WriteStartElement("Float");
                writer.WriteValue(value);
                writer.WriteEndElement();
            }
            else if (type == typeof(string))
            {
                writer.WriteStartElement("String");
                // A null string is written as an empty element, so reading it back yields an empty
                // string rather than null.
                writer.WriteValue(value ?? string.Empty);
                writer.WriteEndElement();
            }
            else if (type == typeof(bool))
            {
                writer.WriteStartElement("Boolean");
                writer.WriteValue(value);
                writer.WriteEndElement();
            }
            else if (type == typeof(DateTime))
            {
                writer.WriteStartElement("DateTime");
                writer.WriteValue(value);
                writer.WriteEndElement();
            }
            else
            {
                // For an unsupported type an empty String element is written so the document stays
                // well formed, and the exception is caught straight away. The caller gets no
                // exception; the error reaches only the log.
                try
                {
                    logger.Error("The type {0} is not supported by this serializer.", type);

                    writer.WriteStartElement("String");
                    writer.WriteValue(string.Empty); 
                    writer.WriteEndElement();

                    throw new XmlException(string.Format("The type {0} is not supported by this serializer.", type));
                }
                catch (Exception ex)
                {
                    logger.ErrorException(string.Format("The type {0} is not supported by this serializer.", type), ex);
                }
            }
        }

        /// <summary>
        /// Writes a parameter value to <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">The destination.</param>
        /// <param name="value">The value to write.</param>
        public static void WriteXml(XmlWriter writer, double value)
        {
            // The typed overloads put the element in the API namespace, while the Type-based
            // overload above writes it with no namespace argument. The reader compares only
            // reader.Name, so it does not distinguish between them.
            writer.WriteStartElement("Double", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a parameter value to <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">The destination.</param>
        /// <param name="value">The value to write.</param>
        public static void WriteXml(XmlWriter writer, int value)
        {
            writer.WriteStartElement("Int", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a parameter value to <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">The destination.</param>
        /// <param name="value">The value to write.</param>
        public static void WriteXml(XmlWriter writer, float value)
        {
            writer.WriteStartElement("Float", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a parameter value to <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">The destination.</param>
        /// <param name="value">The value to write.</param>
        public static void WriteXml(XmlWriter writer, DateTime value)
        {
            writer.WriteStartElement("DateTime", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a parameter value to <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">The destination.</param>
        /// <param name="value">The value to write.</param>
        public static void WriteXml(XmlWriter writer, bool value)
        {
            writer.WriteStartElement("Boolean", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a parameter value to <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">The destination.</param>
        /// <param name="value">The value to write.</param>
        public static void WriteXml(XmlWriter writer, string value)
        {
            writer.WriteStartElement("String", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a parameter value to <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">The destination.</param>
        /// <param name="value">The value to write.</param>
        public static void WriteXml(XmlWriter writer, Quantity value)
        {
            // A Quantity with no unit is written with an empty displayUnit attribute.
            writer.WriteStartElement("Quantity", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteStartAttribute("displayUnit");
            writer.WriteValue(value.Unit != null ? value.Unit.UnitSymbol : string.Empty);
            writer.WriteEndAttribute();
            writer.WriteValue(value.ValueSI);
            writer.WriteEndElement();
        }
    }
}
