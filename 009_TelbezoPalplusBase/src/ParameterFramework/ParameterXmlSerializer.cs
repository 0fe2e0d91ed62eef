using System;
using System.Xml;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Reads and writes a parameter (name and value, without its description) as a <c>Parameter</c> element.
    /// The value is a child element: the ones of <see cref="ParameterValueXmlSerializer"/>, <c>Reference</c>,
    /// <c>Vector</c> or <c>Cuboid</c>; a parameter without a child holds a null reference. Read parameters have
    /// no description until <see cref="IPartialSerialized.CompleteDeserialization"/> attaches one.
    /// </summary>
    public class ParameterXmlSerializer
    {
        /// <summary>
        /// Writes <paramref name="parameter"/> into namespace <paramref name="ns"/>.
        /// </summary>
        public void WriteXml(XmlWriter writer, IParameter parameter, string ns)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            writer.WriteStartElement("Parameter", ns);
            writer.WriteAttributeString("name", parameter.Name);

            object value = parameter.Value;
            Type type = parameter.ParameterDescription != null ? parameter.ParameterDescription.ValueType : (value != null ? value.GetType() : typeof(MachineObjectReference));
            if (type == typeof(MachineObjectReference))
            {
                // A null reference is written as a Parameter element without a value.
                if (value != null)
                {
                    MachineObjectReference.ToXml((MachineObjectReference)value, writer, ns);
                }
            }
            else if (type == typeof(Vector))
            {
                Vector.ToXml(writer, (Vector)value, ns);
            }
            else if (type == typeof(Cuboid))
            {
                Cuboid.ToXml(writer, (Cuboid)value, ns);
            }
            else
            {
                ParameterValueXmlSerializer.WriteXml(writer, type, value);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the <c>Parameter</c> element the reader is positioned on and moves past it.
        /// </summary>
        public IParameter ReadXml(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            if (reader.MoveToContent() != XmlNodeType.Element || reader.LocalName != "Parameter")
                throw new XmlException("XmlReader is not positioned at a Parameter element.");
            if (!reader.MoveToAttribute("name"))
                throw new XmlException("missing attribute 'name'");

            string name = reader.ReadContentAsString();
            reader.MoveToElement();
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return new Parameter<MachineObjectReference>(name, null);
            }

            reader.Read();
            IParameter result;
            if (reader.MoveToContent() == XmlNodeType.EndElement)
            {
                result = new Parameter<MachineObjectReference>(name, null);
            }
            else if (reader.LocalName == "Reference")
            {
                result = new Parameter<MachineObjectReference>(name, MachineObjectReference.FromXml(reader));
            }
            else if (reader.LocalName == "Vector")
            {
                result = new Parameter<Vector>(name, Vector.FromXml(reader));
            }
            else if (reader.LocalName == "Cuboid")
            {
                result = new Parameter<Cuboid>(name, Cuboid.FromXml(reader));
            }
            else
            {
                result = CreateParameter(name, ParameterValueXmlSerializer.ReadXml(reader));
            }

            reader.MoveToContent();
            reader.ReadEndElement();
            return result;
        }

        static IParameter CreateParameter(string name, object value)
        {
            if (value is double)
                return new Parameter<double>(name, (double)value);
            if (value is int)
                return new Parameter<int>(name, (int)value);
            if (value is float)
                return new Parameter<float>(name, (float)value);
            if (value is string)
                return new Parameter<string>(name, (string)value);
            if (value is bool)
                return new Parameter<bool>(name, (bool)value);
            if (value is DateTime)
                return new Parameter<DateTime>(name, (DateTime)value);
            // Parameters hold quantities as their SI value.
            return new Parameter<double>(name, ((Quantity)value).ValueSI);
        }
    }
}
