/*
 * Converts parameter descriptions to and from XML, choosing a different element layout for each
 * supported value type: int, float, double, bool, string, DateTime, Vector, Cuboid and
 * MachineObjectReference. WriteXml picks an overload from the description's ValueType. Each
 * overload writes an element in the shared API namespace, with common attributes from
 * WriteBaseDescriptionAttributes followed by type-specific attributes and child elements. ReadXml
 * picks a reader from the element name; the reader fills a ParameterFactory<T> and calls Create.
 * The readers expect child elements in the order the writers emit them. Each reader leaves the
 * XmlReader positioned so that ReadXml can skip past the description.
 */
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// contains methods for serializing and deserializing parameter descriptions to and from xml format
    /// </summary>
    public static class ParameterDescriptionXmlSerializer
    {
        /// <summary>
        /// writes a parameter description to the supplied with strategy depending on the given parameter description's type
        /// </summary>
        /// <param name="writer">the xml writer instance used for writing the description's xml representation</param>
        /// <param name="description">the description to be serialized to xml</param>
        ///  <exception cref="ArgumentNullException">thrown if a required argument is null</exception>
        public static void WriteXml(XmlWriter writer, IParameterDescription description)
        {
            // Both arguments are checked before any output, so a null argument never leaves a
            // half-written element in the writer.
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }
            // Dispatch is on ValueType rather than on the runtime class. The as-cast fixes which
            // overload is chosen at compile time, and yields null if the object is not that
            // ParameterDescription<T>.
            if (description.ValueType == typeof(int))
            {
                WriteDescription(writer, description as ParameterDescription<int>);
            }
            else if (description.ValueType == typeof(float))
            {
                WriteDescription(writer, description as ParameterDescription<float>);
            }
            else if (description.ValueType == typeof(double))
            {
                WriteDescription(writer, description as ParameterDescription<double>);
            }
            else if (description.ValueType == typeof(bool))
            {
                WriteDescription(writer, description as ParameterDescription<bool>);
            }
            else if (description.ValueType == typeof(string))
            {
                WriteDescription(writer, description as ParameterDescription<string>);
            }
            else if (description.ValueType == typeof(MachineObjectReference))
            {
                // The explicit cast selects the overload declared for
                // IParameterDescription<MachineObjectReference>, the only reference overload.
                WriteDescription(writer, (IParameterDescription<MachineObjectReference>)(description as ParameterDescription<MachineObjectReference>));
            }
            else if (description.ValueType == typeof(Vector))
            {
                WriteDescription(writer, description as ParameterDescription<Vector>);
            }
            else if (description.ValueType == typeof(Cuboid))
            {
                WriteDescription(writer, description as ParameterDescription<Cuboid>);
            }
            else if (description.ValueType == typeof(DateTime))
            {
                WriteDescription(writer, description as ParameterDescription<DateTime>);
            }
            else
            {
                // Any other value type is rejected before anything is written, so the writer
                // receives no partial element.
                throw new InvalidOperationException("Parameter type " + description.ValueType + " not supported.");
            }
        }

        /// <summary>
        /// Writes an Enumeration element holding one Option per entry, with the option's name and
        /// value as attributes. When the enumeration is null, nothing is written, so descriptions
        /// without options produce no Enumeration child at all.
        /// </summary>
        static void WriteDescriptionEnumeration<T>(XmlWriter writer, Enumeration<T> enumeration) where T : IEquatable<T>, IComparable<T>
        {
            if (enumeration != null)
            {
                writer.WriteStartElement("Enumeration");
                // Index i addresses the option name and the option value in parallel, so both
                // lookups must use the same index.
                for (int i = 0; i < enumeration.Count; i++)
                {
                    writer.WriteStartElement("Option");
                    writer.WriteStartAttribute("name");
                    writer.WriteValue(enumeration.GetEnumOptionName(i));
                    writer.WriteEndAttribute();
                    writer.WriteStartAttribute("value");
                    writer.WriteValue(enumeration.GetEnumValue(i));
                    writer.WriteEndAttribute();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Vector values are complex and go in as child elements, each written by the value's own
        /// WriteXml inside a wrapper element. The element order is Unit, Enumeration, DefaultValue,
        /// MinValue/MaxValue and then IncrementValue. ReadPositionParameterDescription checks for
        /// these children in the same sequence.
        /// </summary>
        static void WriteDescription(XmlWriter writer, ParameterDescription<Vector> description)
        {
            writer.WriteStartElement("PositionParameterDescription", "http://telbezo.ch/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);

            // All attributes must be written before the first child element, because XmlWriter
            // cannot add attributes once element content has started. The base attributes
            // therefore come before Unit here.
            WriteUnit(writer, description);
            WriteDescriptionEnumeration(writer, description.EnumValues);
            // DefaultValue is only present when HasDefault is set. The reader uses the hasDefault
            // attribute to decide whether to demand this element.
            if (description.HasDefault)
            {
                writer.WriteStartElement("DefaultValue");
                description.DefaultValue.WriteXml(writer);
                writer.WriteEndElement();
            }
            // Min and max are written as a pair under the single HasBounds flag, matching the
            // reader, which requires both when hasBounds is true.
            if (description.HasBounds)
            {
                writer.WriteStartElement("MinValue");
                description.MinValue.WriteXml(writer);
                writer.WriteEndElement();
                writer.WriteStartElement("MaxValue");
                description.MaxValue.WriteXml(writer);
                writer.WriteEndElement();
            }
            // IncrementValue is written unconditionally. This also means the element always has
            // content, which is why the position and cuboid readers call Read without checking
            // IsEmptyElement.
            writer.WriteStartElement("IncrementValue");
            description.IncrementValue.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// This follows the same layout and element order as the Vector overload, but writes Cuboid
        /// values. ReadCuboidParameterDescription expects the children in the same sequence.
        /// </summary>
        static void WriteDescription(XmlWriter writer, ParameterDescription<Cuboid> description)
        {
            writer.WriteStartElement("CuboidParameterDescription", "http://telbezo.ch/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);

            WriteUnit(writer, description);
            WriteDescriptionEnumeration(writer, description.EnumValues);
            if (description.HasDefault)
            {
                writer.WriteStartElement("DefaultValue");
                description.DefaultValue.WriteXml(writer);
                writer.WriteEndElement();
            }
            if (description.HasBounds)
            {
                writer.WriteStartElement("MinValue");
                description.MinValue.WriteXml(writer);
                writer.WriteEndElement();
                writer.WriteStartElement("MaxValue");
                description.MaxValue.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteStartElement("IncrementValue");
            description.IncrementValue.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reference descriptions carry no default, bounds or unit. Only the base attributes and an
        /// Enumeration element are written, and the Enumeration element is written even when there
        /// are no options.
        /// </summary>
        static void WriteDescription(XmlWriter writer, IParameterDescription<MachineObjectReference> description)
        {
            writer.WriteStartElement("ReferenceParameterDescription", "http://telbezo.ch/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);

            //write enumeration 
            writer.WriteStartElement("Enumeration");
            // Each option becomes an Option element with a name attribute. A non-null value adds a
            // nested element written by MachineObjectReference.ToXml. For example, options
            // ("None", null) and ("Gripper", ref) become an empty Option named None, followed by
            // an Option named Gripper that contains the reference element.
            for (int i = 0; i < description.EnumValues.Count; i++)
            {
                MachineObjectReference value = description.EnumValues.GetEnumValue(i);
                writer.WriteStartElement("Option");
                writer.WriteStartAttribute("name");
                writer.WriteValue(description.EnumValues.GetEnumOptionName(i));
                writer.WriteEndAttribute();
                // A null value leaves the Option with only its name. The reader turns an Option
                // without a Reference child back into a null option.
                if (value != null)
                {
                    MachineObjectReference.ToXml(value, writer, "http://telbezo.ch/pal3/api/v1/");
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// String descriptions keep default and bounds as attributes. Those attributes must be
        /// written before the Unit and Enumeration child elements, which is why WriteUnit follows
        /// them.
        /// </summary>
        static void WriteDescription(XmlWriter writer, ParameterDescription<string> description)
        {
            writer.WriteStartElement("StringParameterDescription", "http://telbezo.ch/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            // The defaultValue attribute is only written when HasDefault is set. The string
            // reader, however, takes the attribute whenever it is present, regardless of
            // hasDefault.
            if (description.HasDefault)
            {
                writer.WriteStartAttribute("defaultValue");
                writer.WriteValue(description.DefaultValue);
                writer.WriteEndAttribute();
            }

            if (description.HasBounds)
            {
                writer.WriteStartAttribute("minValue");
                writer.WriteValue(description.MinValue);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("maxValue");
                writer.WriteValue(description.MaxValue);
                writer.WriteEndAttribute();
            }
            // WriteUnit is called here, after every attribute, because a child element may not
            // precede attributes in XmlWriter.
            WriteUnit(writer, description);
            // Unlike the shared WriteDescriptionEnumeration, this version records IsNoneAllowed as
            // a nullAllowed attribute. It also leaves out options whose value is null, so
            // nullability travels as a flag rather than as an Option.
            if (description.IsEnumeration)
            {
                writer.WriteStartElement("Enumeration");
                writer.WriteStartAttribute("nullAllowed");
                writer.WriteValue(description.EnumValues.IsNoneAllowed);
                writer.WriteEndAttribute();
                for (int i = 0; i < description.EnumValues.Count; i++)
                {
                    // Null entries are skipped because WriteValue could not emit a null attribute
                    // value. On reading, the nullAllowed flag restores IsNoneAllowed instead.
                    if (description.EnumValues.GetEnumValue(i) != null)
                    {
                        writer.WriteStartElement("Option");
                        writer.WriteStartAttribute("name");
                        writer.WriteValue(description.EnumValues.GetEnumOptionName(i));
                        writer.WriteEndAttribute();
                        writer.WriteStartAttribute("value");
                        writer.WriteValue(description.EnumValues.GetEnumValue(i));
                        writer.WriteEndAttribute();
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Booleans get a default attribute but never bounds or increment attributes;
        /// WriteBaseDescriptionAttributes also forces hasBounds to false for them.
        /// </summary>
        static void WriteDescription(XmlWriter writer, ParameterDescription<bool> description)
        {
            writer.WriteStartElement("BooleanParameterDescription", "http://telbezo.ch/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            if (description.HasDefault)
            {
                writer.WriteStartAttribute("defaultValue");
                writer.WriteValue(description.DefaultValue);
                writer.WriteEndAttribute();
            }
            WriteUnit(writer, description);
            WriteDescriptionEnumeration(writer, description.EnumValues);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Int, float, double and DateTime descriptions share one layout: base attributes, then
        /// numeric attributes, then the Unit and Enumeration children. For example, name Speed with
        /// default 5, bounds 0..10, increment 1 and unit mm at precision 2 gives
        /// IntParameterDescription name="Speed" hasDefault="true" hasBounds="true" … minValue="0"
        /// maxValue="10" incrementValue="1" defaultValue="5", containing Unit symbol="mm"
        /// precision="2".
        /// </summary>
        static void WriteDescription(XmlWriter writer, ParameterDescription<int> description)
        {
            writer.WriteStartElement("IntParameterDescription", "http://telbezo.ch/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            WriteNumericDescriptionAttributes(writer, description);
            WriteDescriptionEnumeration(writer, description.EnumValues);
            writer.WriteEndElement();
        }

        static void WriteDescription(XmlWriter writer, ParameterDescription<float> description)
        {
            writer.WriteStartElement("FloatParameterDescription", "http://telbezo.ch/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            WriteNumericDescriptionAttributes(writer, description);
            WriteDescriptionEnumeration(writer, description.EnumValues);
            writer.WriteEndElement();
        }

        static void WriteDescription(XmlWriter writer, ParameterDescription<double> description)
        {
            writer.WriteStartElement("DoubleParameterDescription", "http://telbezo.ch/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            WriteNumericDescriptionAttributes(writer, description);
            WriteDescriptionEnumeration(writer, description.EnumValues);
            writer.WriteEndElement();
        }

        /// <summary>
        /// DateTime values pass through XmlWriter.WriteValue, so they appear in the XML date-time
        /// format that ReadContentAsDateTime parses back.
        /// </summary>
        static void WriteDescription(XmlWriter writer, ParameterDescription<DateTime> description)
        {
            writer.WriteStartElement("DateTimeParameterDescription", "http://telbezo.ch/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            WriteNumericDescriptionAttributes(writer, description);
            WriteDescriptionEnumeration(writer, description.EnumValues);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the attributes common to every description type. It must run directly after
        /// WriteStartElement and before any child element.
        /// </summary>
        static void WriteBaseDescriptionAttributes(XmlWriter writer, IParameterDescription description)
        {
            writer.WriteStartAttribute("name");
            writer.WriteValue(description.Name);
            writer.WriteEndAttribute();
            // displayName is omitted when it equals name. ReadBaseParameterDescription then falls
            // back to the name, so the round trip restores the same display name.
            if (!string.Equals(description.Name, description.DisplayName))
            {
                writer.WriteStartAttribute("displayName");
                writer.WriteValue(description.DisplayName);
                writer.WriteEndAttribute();
            }

            // hasDefault and hasBounds are always written. The readers use them to decide which
            // default and bound attributes or elements they must find.
            writer.WriteStartAttribute("hasDefault");
            writer.WriteValue(description.HasDefault);
            writer.WriteEndAttribute();

            bool hasBounds = description.HasBounds;
            // For bool values hasBounds is always written as false, whatever the description
            // reports. The boolean reader never reads bounds either.
            if (description.ValueType == typeof(bool))
            {
                hasBounds = false;
            }
            writer.WriteStartAttribute("hasBounds");
            writer.WriteValue(hasBounds);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("attributes");
            // Attributes, access level and visibility are stored as the integer values of their
            // enums. The reader casts these integers back, so the numeric values of those enums
            // must stay stable for stored XML to remain readable.
            writer.WriteValue((int)description.Attributes);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("accessLevel");
            writer.WriteValue((int)description.AccessLevel);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("visibility");
            writer.WriteValue((int)description.Visibility);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// Writes bounds, increment and default as attributes and then the Unit child. Because Unit
        /// is an element, this call must come after every other attribute of the description
        /// element.
        /// </summary>
        static void WriteNumericDescriptionAttributes<T>(XmlWriter writer, IParameterDescription<T> description) where T : IComparable<T>, IEquatable<T>
        {
            if (description.HasBounds)
            {
                writer.WriteStartAttribute("minValue");
                writer.WriteValue(description.MinValue);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("maxValue");
                writer.WriteValue(description.MaxValue);
                writer.WriteEndAttribute();
            }
            // incrementValue is written even without bounds.
            // ReadNumericParameterDescriptionAttributes reads it only inside its hasBounds branch.
            writer.WriteStartAttribute("incrementValue");
            writer.WriteValue(description.IncrementValue);
            writer.WriteEndAttribute();
            if (description.HasDefault)
            {
                writer.WriteStartAttribute("defaultValue");
                writer.WriteValue(description.DefaultValue);
                writer.WriteEndAttribute();
            }
            // Unit comes last, so callers can follow this call with WriteDescriptionEnumeration
            // and still keep the children in the order Unit, then Enumeration.
            WriteUnit(writer, description);
        }

        /// <summary>
        /// Writes a Unit child only when HasUnit is set. The readers therefore treat Unit as
        /// optional and look for it by name.
        /// </summary>
        static void WriteUnit(XmlWriter writer, IParameterDescription description)
        {
            if (description.HasUnit)
            {
                writer.WriteStartElement("Unit");
                writer.WriteStartAttribute("symbol");
                writer.WriteValue(description.Unit.UnitSymbol);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("precision");
                // Precision is written as an int, and ReadUnit narrows it back to short.
                writer.WriteValue((int)description.Unit.Precision);
                writer.WriteEndAttribute();
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// reads a parameter description out of the xml representation at the reader's current position
        /// </summary>
        /// <param name="reader">the reader containing the xml representation of the parameter description</param>
        /// <returns>the parsed parameter description</returns>
        public static IParameterDescription ReadXml(XmlReader reader)
        {
            // The reader must be positioned on the description element itself. The element name
            // alone selects the type-specific reader, and the namespace is not compared.
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            if (reader.NodeType != XmlNodeType.Element)
            {
                throw new XmlException("Invalid reader state, expected NodeType Element");
            }
            IParameterDescription description;
            // The comparison uses reader.Name, the qualified name, so the element is only
            // recognised when it carries no namespace prefix.
            if ("IntParameterDescription".Equals(reader.Name))
            {
                description = ReadIntParameterDescription(reader);
            }
            else if ("StringParameterDescription".Equals(reader.Name))
            {
                description = ReadStringParameterDescription(reader);
            }
            else if ("DoubleParameterDescription".Equals(reader.Name))
            {
                description = ReadDoubleParameterDescription(reader);
            }
            else if ("FloatParameterDescription".Equals(reader.Name))
            {
                description = ReadFloatParameterDescription(reader);
            }
            else if ("BooleanParameterDescription".Equals(reader.Name))
            {
                description = ReadBooleanParameterDescription(reader);
            }
            else if ("PositionParameterDescription".Equals(reader.Name))
            {
                description = ReadPositionParameterDescription(reader);
            }
            else if ("CuboidParameterDescription".Equals(reader.Name))
            {
                description = ReadCuboidParameterDescription(reader);
            }
            else if ("ReferenceParameterDescription".Equals(reader.Name))
            {
                description = ReadReferenceParameterDescription(reader);
            }
            else if ("DateTimeParameterDescription".Equals(reader.Name))
            {
                description = ReadDateTimeParameterDescription(reader);
            }
            else
            {
                throw new XmlException("unknown paramerter description");
            }
            // MoveToElement returns from any attribute the type reader stopped on. Skip then moves
            // past the current node, whether that is the empty description element itself or the
            // point the type reader reached inside it.
            reader.MoveToElement();
            reader.Skip();
            return description;
        }

        /// <summary>
        /// Reads the attributes written by WriteBaseDescriptionAttributes into the factory. Only
        /// name is mandatory; the other flags keep the factory's values when their attribute is
        /// absent. Callers rely on HasBounds and HasDefault being set here before they decide what
        /// else to read.
        /// </summary>
        static void ReadBaseParameterDescription<T>(XmlReader reader, ParameterFactory<T> factory) where T : IComparable<T>, IEquatable<T>
        {
            if (!reader.MoveToAttribute("name"))
            {
                throw new XmlException("missing attribute name");
            }
            factory.Name = reader.ReadContentAsString();
            // Without a displayName attribute the display name becomes the name, mirroring the
            // writer, which omits the attribute when the two are equal.
            factory.DisplayName = reader.MoveToAttribute("displayName") ? reader.ReadContentAsString() : factory.Name;
            if (reader.MoveToAttribute("hasBounds"))
            {
                factory.HasBounds = reader.ReadContentAsBoolean();
            }
            if (reader.MoveToAttribute("hasDefault"))
            {
                factory.HasDefault = reader.ReadContentAsBoolean();
            }
            if (reader.MoveToAttribute("attributes"))
            {
                // These integers are cast straight to the enums, with no range check on the
                // values.
                factory.Attributes = (ParameterAttributes)reader.ReadContentAsInt();
            }
            if (reader.MoveToAttribute("accessLevel"))
            {
                factory.AccessLevel = (AccessLevels)reader.ReadContentAsInt();
            }
            if (reader.MoveToAttribute("visibility"))
            {
                factory.Visibility = (VisibilityLevels)reader.ReadContentAsInt();
            }
        }

        /// <summary>
        /// Reads the attributes written by WriteNumericDescriptionAttributes. Bounds are mandatory
        /// when hasBounds is true, and a missing one throws XmlException.
        /// </summary>
        static void ReadNumericParameterDescriptionAttributes<T>(XmlReader reader, ParameterFactory<T> factory) where T : IComparable<T>, IEquatable<T>
        {
            // minValue and maxValue are required together when hasBounds is true; incrementValue
            // is optional within the same branch and is not read otherwise.
            if (factory.HasBounds)
            {
                //read mandatory attributes
                if (!reader.MoveToAttribute("minValue"))
                {
                    throw new XmlException("missing attribute minValue");
                }
                factory.MinValue = ReadAttributeContent<T>(reader);
                if (!reader.MoveToAttribute("maxValue"))
                {
                    throw new XmlException("missing attribute maxValue");
                }
                factory.MaxValue = ReadAttributeContent<T>(reader);

                //read optional attributes
                if (reader.MoveToAttribute("incrementValue"))
                {
                    // Without an incrementValue attribute, the factory keeps whatever increment it
                    // already had.
                    factory.IncrementValue = ReadAttributeContent<T>(reader);
                }
            }
            if (factory.HasDefault)
            {
                // When hasDefault is true but the attribute is missing, the default becomes
                // default(T): for example 0 for int, or DateTime.MinValue for DateTime.
                if (!reader.MoveToAttribute("defaultValue"))
                {
                    factory.DefaultValue = default(T);
                }
                else
                {
                    factory.DefaultValue = ReadAttributeContent<T>(reader);
                }
            }
        }

        /// <summary>
        /// Parses the current attribute as T by testing typeof(T) against the primitive types. The
        /// result is boxed into object and then unboxed with (T), which succeeds because each
        /// branch produces exactly T. Vector, Cuboid and MachineObjectReference are not handled
        /// here; their readers parse child elements instead.
        /// </summary>
        static T ReadAttributeContent<T>(XmlReader reader) where T : IComparable<T>, IEquatable<T>
        {
            object value;
            if (typeof(T) == typeof(int))
            {
                value = reader.ReadContentAsInt();
            }
            else if (typeof(T) == typeof(float))
            {
                value = reader.ReadContentAsFloat();
            }
            else if (typeof(T) == typeof(double))
            {
                value = reader.ReadContentAsDouble();
            }
            else if (typeof(T) == typeof(bool))
            {
                value = reader.ReadContentAsBoolean();
            }
            else if (typeof(T) == typeof(string))
            {
                value = reader.ReadContentAsString();
            }
            else if (typeof(T) == typeof(DateTime))
            {
                value = reader.ReadContentAsDateTime();
            }
            else
            {
                throw new ArgumentException("unsupported type parameter");
            }
            // For T = int, ReadContentAsInt returns an int, which is boxed and then unboxed back
            // to int. A boxed value of another type would throw InvalidCastException here.
            return (T)value;
        }

        /// <summary>
        /// The reader must be on the Enumeration element. On return it has moved past the options
        /// and the closing tag, so the caller can continue with the following node.
        /// </summary>
        static void ReadDescriptionEnumeration<T>(XmlReader reader, ParameterFactory<T> factory) where T : IEquatable<T>, IComparable<T>
        {
            if (reader.NodeType != XmlNodeType.Element || !reader.Name.Equals("Enumeration"))
            {
                throw new XmlException("missing element Enumeration");
            }
            // nullAllowed is only written by the string writer. For the other types it is absent,
            // and the short-circuit leaves the flag false.
            bool noneAllowed = reader.MoveToAttribute("nullAllowed") && reader.ReadContentAsBoolean();
            // Read from an attribute moves to the next node after the element's start tag, which
            // is the first Option when the Enumeration has children.
            reader.Read();
            // A fresh empty enumeration replaces any existing one, so options are collected only
            // from this element.
            factory.Enumeration = new Enumeration<T>(new List<T>(), new List<string>());
            // The loop ends at the first node that is not an Option element, normally the
            // Enumeration end tag.
            while (reader.NodeType == XmlNodeType.Element && reader.Name == "Option")
            {
                string name = "";
                if (reader.MoveToAttribute("name"))
                {
                    name = reader.ReadContentAsString();
                }
                // Options are written as empty elements carrying only attributes. A single Read
                // therefore moves past the whole Option to the next sibling.
                if (reader.MoveToAttribute("value"))
                {
                    factory.Enumeration.AddOption(ReadAttributeContent<T>(reader), name);
                    reader.Read(); // Element
                }
            }
            // IsNoneAllowed is applied after all options have been added.
            if (noneAllowed)
            {
                factory.Enumeration.IsNoneAllowed = true;
            }
            // This Read consumes the Enumeration end tag and leaves the reader after it.
            reader.Read(); // EndElement
        }

        /// <summary>
        /// Reads attributes first, then returns to the element to check for children. A
        /// self-closing element is never read into.
        /// </summary>
        static IParameterDescription<int> ReadIntParameterDescription(XmlReader reader)
        {
            ParameterFactory<int> factory = new ParameterFactory<int>();
            ReadBaseParameterDescription(reader, factory);
            ReadNumericParameterDescriptionAttributes(reader, factory);
            reader.MoveToElement();
            // IsEmptyElement is only meaningful on the element node, which is why MoveToElement
            // precedes it.
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                // ReadUnit skips past the Unit element, so the Enumeration check can follow
                // directly without another Read.
                if ("Unit".Equals(reader.Name))
                {
                    factory.Unit = ReadUnit(reader);
                }
                if ("Enumeration".Equals(reader.Name))
                {
                    ReadDescriptionEnumeration(reader, factory);
                }
            }
            return factory.Create();
        }

        /// <summary>
        /// Reference descriptions have only base attributes and an Enumeration of Option elements.
        /// Each Option may hold a nested Reference element, which MachineObjectReference.FromXml
        /// parses.
        /// </summary>
        static IParameterDescription<MachineObjectReference> ReadReferenceParameterDescription(XmlReader reader)
        {
            ParameterFactory<MachineObjectReference> factory = new ParameterFactory<MachineObjectReference>();
            // The enumeration is created up front, so the returned description has one even when
            // the XML has no options.
            factory.Enumeration = new Enumeration<MachineObjectReference>(new List<MachineObjectReference>(), new List<string>());
            ReadBaseParameterDescription(reader, factory);
            reader.MoveToElement();

            if (!reader.IsEmptyElement)
            {
                reader.Read();
                // An empty Enumeration element is not entered, because a self-closing element has
                // no children to read.
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "Enumeration" && !reader.IsEmptyElement)
                {
                    reader.Read();
                    while (reader.NodeType == XmlNodeType.Element && reader.Name == "Option")
                    {
                        // The name attribute is read without checking MoveToAttribute's result.
                        reader.MoveToAttribute("name");
                        string name = reader.ReadContentAsString();
                        if (reader.MoveToAttribute("descriptionName"))
                        {
                            reader.ReadContentAsString(); // the attribute is not used when reading the description
                        }
                        // From the attribute, Read moves into the Option's first child. For an
                        // empty Option written for a null value, it moves instead to the next
                        // sibling.
                        reader.Read();
                        MachineObjectReference enumValue = null;
                        // Only a child named Reference produces a value; otherwise the option is
                        // added with a null value, matching the writer's output for null entries.
                        if (reader.Name == "Reference")
                        {
                            enumValue = MachineObjectReference.FromXml(reader);
                            reader.Read();
                        }
                        factory.Enumeration.AddOption(enumValue, name);
                    }
                }
                reader.Read();
            }
            return factory.Create();
        }

        /// <summary>
        /// Follows the same sequence as the int reader, with bounds and default parsed through
        /// ReadContentAsDateTime.
        /// </summary>
        static IParameterDescription<DateTime> ReadDateTimeParameterDescription(XmlReader reader)
        {
            ParameterFactory<DateTime> factory = new ParameterFactory<DateTime>();
            ReadBaseParameterDescription(reader, factory);
            ReadNumericParameterDescriptionAttributes(reader, factory);
            reader.MoveToElement();
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                if ("Unit".Equals(reader.Name))
                {
                    factory.Unit = ReadUnit(reader);
                }
                if ("Enumeration".Equals(reader.Name))
                {
                    ReadDescriptionEnumeration(reader, factory);
                }
            }
            return factory.Create();
        }

        /// <summary>
        /// Strings are read with their own attribute logic rather than
        /// ReadNumericParameterDescriptionAttributes, because they have no increment.
        /// </summary>
        static IParameterDescription<string> ReadStringParameterDescription(XmlReader reader)
        {
            ParameterFactory<string> factory = new ParameterFactory<string>();
            ReadBaseParameterDescription(reader, factory);
            // defaultValue is taken whenever the attribute exists, independent of the hasDefault
            // flag.
            if (reader.MoveToAttribute("defaultValue"))
            {
                factory.DefaultValue = reader.ReadContentAsString();
            }

            // minValue and maxValue are mandatory only when hasBounds is true; a missing one
            // throws XmlException.
            if (factory.HasBounds)
            {
                if (!reader.MoveToAttribute("minValue"))
                {
                    throw new XmlException("missing minValue attribute");
                }
                factory.MinValue = reader.ReadContentAsString();
                if (!reader.MoveToAttribute("maxValue"))
                {
                    throw new XmlException("missing maxValue attribute");
                }
                factory.MaxValue = reader.ReadContentAsString();
            }
            reader.MoveToElement();
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                if ("Unit".Equals(reader.Name))
                {
                    factory.Unit = ReadUnit(reader);
                }
                if ("Enumeration".Equals(reader.Name))
                {
                    ReadDescriptionEnumeration(reader, factory);
                }
            }
            return factory.Create();
        }

        /// <summary>
        /// Booleans have no bounds, so only the default, Unit and Enumeration are read.
        /// </summary>
        static IParameterDescription<bool> ReadBooleanParameterDescription(XmlReader reader)
        {
            ParameterFactory<bool> factory = new ParameterFactory<bool>();
            ReadBaseParameterDescription(reader, factory);
            // A missing defaultValue attribute yields false through the short-circuit.
            factory.DefaultValue = (reader.MoveToAttribute("defaultValue") && reader.ReadContentAsBoolean());
            reader.MoveToElement();
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                if ("Unit".Equals(reader.Name))
                {
                    factory.Unit = ReadUnit(reader);
                }
                if ("Enumeration".Equals(reader.Name))
                {
                    ReadDescriptionEnumeration(reader, factory);
                }
            }
            return factory.Create();
        }

        /// <summary>
        /// Reads the child elements in the writer's order: optional Unit, then DefaultValue when
        /// hasDefault is true, MinValue and MaxValue when hasBounds is true, and always
        /// IncrementValue. Each checked element name must be next in sequence, or XmlException is
        /// thrown.
        /// </summary>
        static IParameterDescription<Vector> ReadPositionParameterDescription(XmlReader reader)
        {
            ParameterFactory<Vector> factory = new ParameterFactory<Vector>();
            ReadBaseParameterDescription(reader, factory);
            // There is no IsEmptyElement check because the writer always emits an IncrementValue
            // child.
            reader.Read();
            if ("Unit".Equals(reader.Name))
            {
                factory.Unit = ReadUnit(reader);
            }
            if (factory.HasDefault)
            {
                if (reader.NodeType != XmlNodeType.Element || reader.Name != "DefaultValue")
                {
                    throw new XmlException("Element DefaultValue missing");
                }
                // The checks that follow expect Vector.FromXml to leave the reader on the next
                // sibling element.
                factory.DefaultValue = Vector.FromXml(reader);
            }
            if (factory.HasBounds)
            {
                if (reader.NodeType != XmlNodeType.Element || reader.Name != "MinValue")
                {
                    throw new XmlException("Element MinValue missing");
                }
                factory.MinValue = Vector.FromXml(reader);
                if (reader.NodeType != XmlNodeType.Element || reader.Name != "MaxValue")
                {
                    throw new XmlException("Element MaxValue missing");
                }
                factory.MaxValue = Vector.FromXml(reader);
            }
            // IncrementValue is mandatory for every position description, matching the writer,
            // which always emits it.
            if (reader.NodeType != XmlNodeType.Element || reader.Name != "IncrementValue")
            {
                throw new XmlException("Element IncrementValue missing");
            }
            factory.IncrementValue = Vector.FromXml(reader);
            return factory.Create();
        }

        /// <summary>
        /// Follows the same element sequence as the position reader, with values parsed by
        /// Cuboid.FromXml.
        /// </summary>
        static IParameterDescription<Cuboid> ReadCuboidParameterDescription(XmlReader reader)
        {
            ParameterFactory<Cuboid> factory = new ParameterFactory<Cuboid>();
            ReadBaseParameterDescription(reader, factory);
            reader.Read();
            if ("Unit".Equals(reader.Name))
            {
                factory.Unit = ReadUnit(reader);
            }
            if (factory.HasDefault)
            {
                if (reader.NodeType != XmlNodeType.Element || reader.Name != "DefaultValue")
                {
                    throw new XmlException("Element DefaultValue missing");
                }
                factory.DefaultValue = Cuboid.FromXml(reader);
            }
            if (factory.HasBounds)
            {
                if (reader.NodeType != XmlNodeType.Element || reader.Name != "MinValue")
                {
                    throw new XmlException("Element MinValue missing");
                }
                factory.MinValue = Cuboid.FromXml(reader);
                if (reader.NodeType != XmlNodeType.Element || reader.Name != "MaxValue")
                {
                    throw new XmlException("Element MaxValue missing");
                }
                factory.MaxValue = Cuboid.FromXml(reader);
            }
            if (reader.NodeType != XmlNodeType.Element || reader.Name != "IncrementValue")
            {
                throw new XmlException("Element IncrementValue missing");
            }
            factory.IncrementValue = Cuboid.FromXml(reader);
            return factory.Create();
        }

        /// <summary>
        /// Follows the same sequence as the int reader, with values parsed through
        /// ReadContentAsDouble.
        /// </summary>
        static IParameterDescription<double> ReadDoubleParameterDescription(XmlReader reader)
        {
            ParameterFactory<double> factory = new ParameterFactory<double>();
            ReadBaseParameterDescription(reader, factory);
            ReadNumericParameterDescriptionAttributes(reader, factory);
            reader.MoveToElement();
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                if ("Unit".Equals(reader.Name))
                {
                    factory.Unit = ReadUnit(reader);
                }
                if ("Enumeration".Equals(reader.Name))
                {
                    ReadDescriptionEnumeration(reader, factory);
                }
            }
            return factory.Create();
        }

        /// <summary>
        /// Follows the same sequence as the int reader, with values parsed through
        /// ReadContentAsFloat.
        /// </summary>
        static IParameterDescription<float> ReadFloatParameterDescription(XmlReader reader)
        {
            ParameterFactory<float> factory = new ParameterFactory<float>();
            ReadBaseParameterDescription(reader, factory);
            ReadNumericParameterDescriptionAttributes(reader, factory);
            reader.MoveToElement();
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                if ("Unit".Equals(reader.Name))
                {
                    factory.Unit = ReadUnit(reader);
                }
                if ("Enumeration".Equals(reader.Name))
                {
                    ReadDescriptionEnumeration(reader, factory);
                }
            }
            return factory.Create();
        }

        /// <summary>
        /// Both symbol and precision are required. The Unit instance is obtained from UnitPool by
        /// symbol and precision rather than being constructed here.
        /// </summary>
        static Unit ReadUnit(XmlReader reader)
        {
            if (!(reader.MoveToAttribute("symbol")))
            {
                throw new XmlException("missing attribute symbol");
            }
            string unitSymbol = reader.ReadContentAsString();
            if (!reader.MoveToAttribute("precision"))
            {
                throw new XmlException("missing attribute precision");
            }
            // Precision is read as an int and narrowed to short; a value outside the short range
            // would wrap during the cast.
            short precision = (short)reader.ReadContentAsInt();
            reader.MoveToElement(); // Element
            // Skip moves the reader past the Unit element, leaving it on the next sibling, such as
            // an Enumeration or DefaultValue element.
            reader.Skip(); // EndElement
            return UnitPool.GetUnit(unitSymbol, precision);
        }
    }
}
