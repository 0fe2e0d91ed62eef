/*
 * Converts script parameter descriptions to and from XML, one element per description. The element
 * name comes from the value type: int, float, double, bool, string, DateTime, Vector (position) or
 * MachineObjectReference (reference). On writing, WriteXml picks a typed WriteDescription
 * overload, which writes the shared attributes first, then the type-specific attributes, and only
 * then child elements such as Unit, Enumeration or the vector values, because an XmlWriter accepts
 * no attributes after child content. On reading, ReadXml dispatches on the element name to a
 * reader that fills a ScriptParameterFactory<T> in the same order and then calls Create on it. The
 * base attributes must be read first, because the bound and default handling branches on the
 * HasBounds and HasDefault values they set.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    public static class ScriptParameterDescriptionXmlSerializer
    {
        /// <summary>
        /// Entry point for writing. It rejects null arguments, then maps the runtime ValueType to
        /// the overload for that type. The as cast only picks the overload at compile time, so the
        /// description has to be a ScriptParameterDescription of that same T.
        /// </summary>
        public static void WriteXml(XmlWriter writer, IParameterDescription description)
        {
            
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            if (description == null)
            {
                throw new ArgumentNullException("description");
            }
            #region

            if (description.ValueType == typeof(int))
            {
                WriteDescription(writer, description as ScriptParameterDescription<int>);
            }
            else if (description.ValueType == typeof(float))
            {
                WriteDescription(writer, description as ScriptParameterDescription<float>);
            }
            else if (description.ValueType == typeof(double))
            {
                WriteDescription(writer, description as ScriptParameterDescription<double>);
            }
            else if (description.ValueType == typeof(bool))
            {
                WriteDescription(writer, description as ScriptParameterDescription<bool>);
            }
            else if (description.ValueType == typeof(string))
            {
                WriteDescription(writer, description as ScriptParameterDescription<string>);
            }
            else if (description.ValueType == typeof(MachineObjectReference))
            {
                WriteDescription(writer, description as ScriptParameterDescription<MachineObjectReference>);
            }
            else if (description.ValueType == typeof(Vector))
            {
                WriteDescription(writer, description as ScriptParameterDescription<Vector>);
            }
            else if (description.ValueType == typeof(DateTime))
            {
                WriteDescription(writer, description as ScriptParameterDescription<DateTime>);
            }
            else
            {
                // Any other value type, for example long, stops with InvalidOperationException
                // before anything is written.
                throw new InvalidOperationException("Parameter type " + description.ValueType + " not supported.");
            }

            #endregion
        }

        /// <summary>
        /// Writes an Enumeration element with one Option per entry, in index order, each carrying
        /// the option name and its value as attributes. A null enumeration writes nothing at all,
        /// while an empty one writes an empty Enumeration element.
        /// </summary>
        private static void WriteDescriptionEnumeration<T>(XmlWriter writer, Enumeration<T> enumeration)
            where T : IEquatable<T>, IComparable<T>
        {
            if (enumeration != null)
            {
                writer.WriteStartElement("Enumeration");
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
        /// Vector values don't fit in attributes, so this overload writes them as child elements,
        /// each wrapping the vector's own XML. ReadPositionParameterDescription expects exactly
        /// this order: Unit, Enumeration, DefaultValue, MinValue and MaxValue, then IncrementValue.
        /// </summary>
        private static void WriteDescription(XmlWriter writer, ScriptParameterDescription<Vector> description)
        {
            writer.WriteStartElement(@"PositionParameterDescription", @"http://vendor.example/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            #region xml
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

            // IncrementValue is written unconditionally because the position reader requires it
            // even when there are no bounds and no default.
            writer.WriteStartElement("IncrementValue");
            description.IncrementValue.WriteXml(writer);
            writer.WriteEndElement();
            #endregion

            writer.WriteEndElement();

        }

        /// <summary>
        /// Each reference option is written with its name attribute and, for a non-null reference,
        /// a nested element produced by MachineObjectReference.ToXml, so a null reference yields an
        /// Option with only a name. Here the Enumeration element is written even when it has no
        /// options.
        /// </summary>
        private static void WriteDescription(XmlWriter writer, ScriptParameterDescription<MachineObjectReference> description)
        {

            writer.WriteStartElement("ReferenceParameterDescription", @"http://vendor.example/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            #region xml
            writer.WriteStartElement("Enumeration");
            for (int i = 0; i < description.EnumValues.Count; i++)
            {
                MachineObjectReference reference = description.EnumValues.GetEnumValue(i);
                writer.WriteStartElement("Option");
                writer.WriteStartAttribute("name");
                writer.WriteValue(description.EnumValues.GetEnumOptionName(i));
                writer.WriteEndAttribute();
                if (reference != null)
                {
                    MachineObjectReference.ToXml(reference, writer, "http://vendor.example/pal3/api/v1/");
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            #endregion
            writer.WriteEndElement();
        }

        /// <summary>
        /// Strings fit in attributes, so the default and the bounds go on the element itself before
        /// WriteUnit opens the first child element.
        /// </summary>
        private static void WriteDescription(XmlWriter writer, ScriptParameterDescription<string> description)
        {
            writer.WriteStartElement("StringParameterDescription", @"http://vendor.example/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);

            #region xml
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

            WriteUnit(writer, description);
            #region Enumeration
            // The Enumeration element is written only when IsEnumeration is set. A null option
            // can't go into a value attribute, so it is left out of the Option list and recorded
            // once as nullAllowed instead. For example, options null, "A" and "B" give nullAllowed
            // true and two Option elements.
            if (description.IsEnumeration)
            {
                writer.WriteStartElement("Enumeration");
                writer.WriteStartAttribute("nullAllowed");
                writer.WriteValue(description.EnumValues.Contains(null));
                writer.WriteEndAttribute();
                for (int i = 0; i < description.EnumValues.Count; i++)
                {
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
            #endregion
            #endregion
            writer.WriteEndElement();
        }

        /// <summary>
        /// Booleans have no bounds or increment. Only the default attribute, an optional Unit and
        /// the enumeration are written, and WriteBaseDescriptionAttributes already reports
        /// hasBounds as false.
        /// </summary>
        private static void WriteDescription(XmlWriter writer, ScriptParameterDescription<bool> description)
        {
            writer.WriteStartElement("BooleanParameterDescription", @"http://vendor.example/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            #region xml
            if (description.HasDefault)
            {
                writer.WriteStartAttribute("defaultValue");
                writer.WriteValue(description.DefaultValue);
                writer.WriteEndAttribute();
            }
            WriteUnit(writer, description);
            WriteDescriptionEnumeration(writer, description.EnumValues);
            #endregion

            writer.WriteEndElement();
        }

        /// <summary>
        /// The int, float, double and DateTime overloads share one layout and differ only in the
        /// element name: base attributes, then numeric attributes ending with the Unit child, then
        /// the enumeration. The numeric readers follow this order when they look for Unit before
        /// Enumeration.
        /// </summary>
        private static void WriteDescription(XmlWriter writer, ScriptParameterDescription<int> description)
        {
            writer.WriteStartElement("IntParameterDescription", @"http://vendor.example/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            WriteNumericDescriptionAttributes(writer, description);
            WriteDescriptionEnumeration(writer, description.EnumValues);
            writer.WriteEndElement();
        }

        private static void WriteDescription(XmlWriter writer, ScriptParameterDescription<float> description)
        {
            writer.WriteStartElement("FloatParameterDescription", @"http://vendor.example/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            WriteNumericDescriptionAttributes(writer, description);
            WriteDescriptionEnumeration(writer, description.EnumValues);
            writer.WriteEndElement();
        }

        private static void WriteDescription(XmlWriter writer, ScriptParameterDescription<double> description)
        {
            writer.WriteStartElement("DoubleParameterDescription", @"http://vendor.example/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            WriteNumericDescriptionAttributes(writer, description);
            WriteDescriptionEnumeration(writer, description.EnumValues);
            writer.WriteEndElement();
        }

        private static void WriteDescription(XmlWriter writer, ScriptParameterDescription<DateTime> description)
        {
            writer.WriteStartElement("DateTimeParameterDescription", @"http://vendor.example/pal3/api/v1/");
            WriteBaseDescriptionAttributes(writer, description);
            WriteNumericDescriptionAttributes(writer, description);
            WriteDescriptionEnumeration(writer, description.EnumValues);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the attributes shared by every description type. The display name is left out
        /// when it equals the name, and ReadBaseParameterDescription restores it by falling back to
        /// the name. baseType is left out when it is null or empty.
        /// </summary>
        private static void WriteBaseDescriptionAttributes(XmlWriter writer, IScriptParameterDescription description)
        {
            writer.WriteStartAttribute(@"name");
            writer.WriteValue(description.Name);
            writer.WriteEndAttribute();
            if (!string.Equals(description.Name, description.DisplayName))
            {
                writer.WriteStartAttribute(@"displayName");
                writer.WriteValue(description.DisplayName);
                writer.WriteEndAttribute();
            }
            writer.WriteStartAttribute(@"hasDefault");
            writer.WriteValue(description.HasDefault);
            writer.WriteEndAttribute();

            // A boolean description is always written with hasBounds false, whatever its HasBounds
            // holds, so the XML never claims bounds for a boolean.
            bool hasBounds = description.HasBounds;
            if (description.ValueType == typeof(bool))
            {
                hasBounds = false;
            }

            writer.WriteStartAttribute("hasBounds");
            writer.WriteValue(hasBounds);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("attributes");
            // Flags and access level are stored as their integer values, which
            // ReadBaseParameterDescription casts straight back to the enum types.
            writer.WriteValue((int)description.Attributes);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("accessLevel");
            writer.WriteValue((int)description.AccessLevel);
            writer.WriteEndAttribute();
            if (!string.IsNullOrEmpty(description.BaseType))
            {
                writer.WriteStartAttribute("baseType");
                writer.WriteValue(description.BaseType);
                writer.WriteEndAttribute();
            }
        }

        /// <summary>
        /// Values go through the object overload of WriteValue, which converts the boxed value to
        /// its XML text form. minValue and maxValue appear only with bounds and defaultValue only
        /// with a default, while incrementValue is written in every case. WriteUnit comes last
        /// because it opens a child element, after which no further attribute may be added.
        /// </summary>
        private static void WriteNumericDescriptionAttributes<T>(XmlWriter writer, ScriptParameterDescription<T> description)
            where T : IComparable<T>, IEquatable<T>
        {
            #region MinValue, MaxValue, IncrementValue
            if (description.HasBounds)
            {
                writer.WriteStartAttribute("minValue");
                writer.WriteValue(description.MinValue);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("maxValue");
                writer.WriteValue(description.MaxValue);
                writer.WriteEndAttribute();
            }
            writer.WriteStartAttribute("incrementValue");
            writer.WriteValue(description.IncrementValue);
            writer.WriteEndAttribute();
            #endregion
            #region DefaultValue
            if (description.HasDefault)
            {
                writer.WriteStartAttribute("defaultValue");
                writer.WriteValue(description.DefaultValue);
                writer.WriteEndAttribute();
            }
            #endregion
            #region UnitFamily
            if (!string.IsNullOrEmpty(description.UnitFamily))
            {
                writer.WriteStartAttribute("unitFamily");
                writer.WriteValue(description.UnitFamily);
                writer.WriteEndAttribute();
            }
            #endregion
            #region unit
            WriteUnit(writer, description);
            #endregion
        }

        /// <summary>
        /// Writes nothing when the description has no unit. Otherwise it writes an empty Unit
        /// element holding the unit symbol and its precision as an integer, the two attributes that
        /// ReadUnit requires.
        /// </summary>
        private static void WriteUnit(XmlWriter writer, IScriptParameterDescription description)
        {
            #region unit
            if( description.HasUnit )
            {
                writer.WriteStartElement( "Unit" );
                writer.WriteStartAttribute( "symbol" );
                writer.WriteValue( description.Unit.UnitSymbol );
                writer.WriteEndAttribute( );
                writer.WriteStartAttribute( "precision" );
                writer.WriteValue( ( int )description.Unit.Precision );
                writer.WriteEndAttribute( );
                writer.WriteEndElement( );
            }
            #endregion
        }

        /// <summary>
        /// Entry point for reading. The reader must sit on a description element, and reader.Name,
        /// which includes any namespace prefix, selects the type-specific reader. An unknown name
        /// throws XmlException.
        /// </summary>
        public static IScriptParameterDescription ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            if (reader.NodeType != XmlNodeType.Element)
            {
                throw new XmlException("Invalid reader state, expected NodeType Element");
            }

            IScriptParameterDescription result;

            #region
            if ("IntParameterDescription".Equals(reader.Name))
            {
                result = ReadIntParameterDescription(reader);
            }
            else if ("StringParameterDescription".Equals(reader.Name))
            {
                result = ReadStringParameterDescription(reader);
            }
            else if ("DoubleParameterDescription".Equals(reader.Name))
            {
                result = ReadDoubleParameterDescription(reader);
            }
            else if ("FloatParameterDescription".Equals(reader.Name))
            {
                result = ReadFloatParameterDescription(reader);
            }
            else if ("BooleanParameterDescription".Equals(reader.Name))
            {
                result = ReadBooleanParameterDescription(reader);
            }
            else if ("PositionParameterDescription".Equals(reader.Name))
            {
                result = ReadPositionParameterDescription(reader);
            }
            else if ("ReferenceParameterDescription".Equals(reader.Name))
            {
                result = ReadReferenceParameterDescription(reader);
            }
            else if ("DateTimeParameterDescription".Equals(reader.Name))
            {
                result = ReadDateTimeParameterDescription(reader);
            }
            else
            {
                throw new XmlException("unknown paramerter description");
            }
            #endregion
            // The type readers may leave the cursor on an attribute. MoveToElement returns to the
            // owning element in that case, and Skip then moves past the current node, children
            // included.
            reader.MoveToElement();
            reader.Skip();
            return result;
        }

        /// <summary>
        /// Copies the shared attributes into the factory, and only name is required. A missing
        /// displayName becomes the name, and any other missing attribute leaves the factory's value
        /// untouched, so a BaseType preset by the caller survives unless a baseType attribute
        /// overrides it. HasBounds and HasDefault must be set here before the later readers branch
        /// on them.
        /// </summary>
        private static void ReadBaseParameterDescription<T>(XmlReader reader, ScriptParameterFactory<T> factory)
            where T : IComparable<T>, IEquatable<T>
        {
            #region attributes
            if (!reader.MoveToAttribute("name"))
            {
                throw new XmlException("missing attribute name");
            }
            factory.Name = reader.ReadContentAsString();
            factory.DisplayName = reader.MoveToAttribute("displayName")
                                      ? reader.ReadContentAsString()
                                      : factory.Name;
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
                factory.Attributes = (ParameterAttributes) reader.ReadContentAsInt();
            }
            if (reader.MoveToAttribute("accessLevel"))
            {
                factory.AccessLevel = (AccessLevels) reader.ReadContentAsInt();
            }
            if (reader.MoveToAttribute("baseType"))
            {
                factory.BaseType = reader.ReadContentAsString();
            }
            #endregion
        }

        /// <summary>
        /// Bound and default values are read only when the base attributes said they exist. With
        /// bounds, minValue and maxValue are required, but incrementValue is optional and is only
        /// looked for inside that branch, so without bounds the factory keeps its own increment.
        /// </summary>
        private static void ReadNumericParameterDescriptionAttributes<T>(XmlReader reader, ScriptParameterFactory<T> factory) 
            where T : IComparable<T>, IEquatable<T>
        {
            if (factory.HasBounds)
            {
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
                if (reader.MoveToAttribute("incrementValue"))
                {
                    factory.IncrementValue = ReadAttributeContent<T>(reader);
                }
            }

            #region
            if (factory.HasDefault)
            {
                // A missing defaultValue falls back to default(T): 0 for int, 0.0 for float and
                // double, DateTime.MinValue for DateTime.
                if (!reader.MoveToAttribute("defaultValue"))
                {
                    factory.DefaultValue = default(T); 
                }
                else
                {
                    factory.DefaultValue = ReadAttributeContent<T>(reader);
                }
            }
            if (reader.MoveToAttribute("unitFamily"))
            {
                factory.UnitFamily = reader.ReadContentAsString();
            }
            #endregion
        }

        /// <summary>
        /// Parses the attribute the reader is positioned on as T. Each branch boxes the parsed
        /// value and the final cast unboxes it, which succeeds because the branch was chosen by
        /// typeof(T). Vector and MachineObjectReference are not handled and would throw
        /// ArgumentException, so their readers don't call this helper.
        /// </summary>
        private static T ReadAttributeContent<T>(XmlReader reader) where T : IComparable<T>, IEquatable<T>
        {
            object result;
            #region read the type
            if (typeof(T) == typeof(int))
            {
                result = reader.ReadContentAsInt();
            }
            else if (typeof(T) == typeof(float))
            {
                result = reader.ReadContentAsFloat();
            }
            else if (typeof(T) == typeof(double))
            {
                result = reader.ReadContentAsDouble();
            }
            else if (typeof(T) == typeof(bool))
            {
                result = reader.ReadContentAsBoolean();
            }
            else if (typeof(T) == typeof(string))
            {
                result = reader.ReadContentAsString();
            }
            else if (typeof (T) == typeof (DateTime))
            {
                result = reader.ReadContentAsDateTime();
            }
            else
            {
                throw new ArgumentException("unsupported type parameter");
            }
            #endregion
            return (T)result;
        }

        /// <summary>
        /// Requires the reader to be on an Enumeration element, and replaces any enumeration
        /// already in the factory with a new one built from its Option children.
        /// </summary>
        private static void ReadDescriptionEnumeration<T>(XmlReader reader, ScriptParameterFactory<T> factory)
            where T : IEquatable<T>, IComparable<T>
        {
            if (reader.NodeType != XmlNodeType.Element || !reader.Name.Equals("Enumeration"))
            {
                throw new XmlException("missing element Enumeration");
            }
            // IsEmptyElement must be captured before Read moves off the element. A self-closing
            // Enumeration has no end tag, so the closing Read after the loop is done only for the
            // non-empty form.
            bool isEmpty = reader.IsEmptyElement;
            reader.Read();
            factory.Enumeration = new Enumeration<T>(new List<T>(), new List<string>());
            while (reader.NodeType == XmlNodeType.Element && reader.Name == "Option")
            {
                // An Option without a name gets an empty name, and one without a value attribute
                // is not added at all.
                string name = "";
                if (reader.MoveToAttribute("name"))
                {
                    name = reader.ReadContentAsString();
                }
                if (reader.MoveToAttribute("value"))
                {
                    factory.Enumeration.AddOption(ReadAttributeContent<T>(reader), name);
                }
                // The writers produce each Option as a self-closing element, so one Read reaches
                // the next sibling. When the cursor is on an attribute, Read continues after the
                // owning element.
                reader.Read();
            }
            if (!isEmpty)
            {
                reader.Read();
            }
        }

        /// <summary>
        /// BaseType is preset to Integer so that a description without a baseType attribute still
        /// gets one.
        /// </summary>
        private static ScriptParameterDescription<int> ReadIntParameterDescription(XmlReader reader)
        {
            ScriptParameterFactory<int> factory = new ScriptParameterFactory<int>();
            factory.BaseType = "Integer";
            ReadBaseParameterDescription<int>(reader, factory);
            ReadNumericParameterDescriptionAttributes(reader, factory);
            // After the attribute reads the cursor can sit on an attribute, where IsEmptyElement
            // is false, so MoveToElement is needed before asking whether children follow. Unit and
            // Enumeration are then each optional but must come in that order.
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
        /// References are read with their own loop instead of ReadDescriptionEnumeration, because
        /// each option's value is a nested element rather than a value attribute. The enumeration
        /// starts empty, so Create receives one even when no options are present.
        /// </summary>
        private static ScriptParameterDescription<MachineObjectReference> ReadReferenceParameterDescription(XmlReader reader)
        {
            ScriptParameterFactory<MachineObjectReference> factory = new ScriptParameterFactory<MachineObjectReference>();
            factory.Enumeration = new Enumeration<MachineObjectReference>(new List<MachineObjectReference>(), new List<string>());
            if (reader.MoveToAttribute("baseType"))
            {
                factory.BaseType = reader.ReadContentAsString();
            }

            ReadBaseParameterDescription(reader, factory);
            reader.MoveToElement();
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "Enumeration" && !reader.IsEmptyElement)
                {
                    reader.Read();
                    // Each Option contributes its name and, when the next node is named Reference,
                    // the object parsed by MachineObjectReference.FromXml. Otherwise the option is
                    // added with a null reference, matching how WriteDescription writes null
                    // references.
                    while (reader.NodeType == XmlNodeType.Element && reader.Name == "Option")
                    {
                        reader.MoveToAttribute("name");
                        string name = reader.ReadContentAsString();
                        if (reader.MoveToAttribute("descriptionName"))
                        {
                            reader.ReadContentAsString();
                        }
                        reader.Read();
                        MachineObjectReference option = null;
                        if (reader.Name == "Reference")
                        {
                            option = MachineObjectReference.FromXml(reader);
                            reader.Read();
                        }
                        factory.Enumeration.AddOption(option, name);
                    }
                }
                reader.Read();
            }

            return factory.Create();
        }

        /// <summary>
        /// DateTime reads like the numeric types, with values parsed by ReadContentAsDateTime. No
        /// BaseType is preset, so it is set only by a baseType attribute.
        /// </summary>
        private static ScriptParameterDescription<DateTime> ReadDateTimeParameterDescription(XmlReader reader)
        {
            ScriptParameterFactory<DateTime> factory = new ScriptParameterFactory<DateTime>();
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

        private static ScriptParameterDescription<string> ReadStringParameterDescription(XmlReader reader)
        {
            ScriptParameterFactory<string> factory = new ScriptParameterFactory<string>();
            factory.BaseType = "String";
            ReadBaseParameterDescription(reader, factory);
            // DefaultValue is set in every case: from the attribute when it is present, otherwise
            // the empty string, even when hasDefault is false.
            factory.DefaultValue = !reader.MoveToAttribute("defaultValue") ? string.Empty : reader.ReadContentAsString();
            // Bounds are plain strings here, and both are required when hasBounds is true. Strings
            // have no increment.
            if( factory.HasBounds )
            {
                if( !reader.MoveToAttribute( "minValue" ) )
                {
                    throw new XmlException( "missing minValue attribute" );
                }
                factory.MinValue = reader.ReadContentAsString( );
                if( !reader.MoveToAttribute( "maxValue" ) )
                {
                    throw new XmlException( "missing maxValue attribute" );
                }
                factory.MaxValue = reader.ReadContentAsString( );
            }
            
            reader.MoveToElement();
            if( !reader.IsEmptyElement )
            {
                reader.Read( );
                if( "Unit".Equals( reader.Name ) )
                {
                    factory.Unit = ReadUnit( reader );
                }
                if( "Enumeration".Equals( reader.Name ) )
                {
                    ReadDescriptionEnumeration( reader, factory );
                }
            }
            
            return factory.Create();
        }

        private static ScriptParameterDescription<bool> ReadBooleanParameterDescription(XmlReader reader)
        {
            ScriptParameterFactory<bool> factory = new ScriptParameterFactory<bool>();
            factory.BaseType = "Boolean";
            ReadBaseParameterDescription(reader, factory);
            // The && short-circuits, so a missing defaultValue attribute gives false without
            // reading anything.
            factory.DefaultValue = reader.MoveToAttribute("defaultValue") && reader.ReadContentAsBoolean();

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
        /// This reader calls Read without checking IsEmptyElement, so the element must have
        /// children, at least the IncrementValue element, which is required in every case.
        /// </summary>
        private static ScriptParameterDescription<Vector> ReadPositionParameterDescription(XmlReader reader)
        {
            ScriptParameterFactory<Vector> factory = new ScriptParameterFactory<Vector>();
            ReadBaseParameterDescription(reader, factory);
            reader.Read();
            if ("Unit".Equals(reader.Name))
            {
                factory.Unit = ReadUnit(reader);
            }
            if ("Enumeration".Equals(reader.Name))
            {
                // An Enumeration element is skipped whole, and its options are not kept in the
                // factory.
                reader.Skip();
            }
            // Each value element is checked by name before Vector.FromXml parses it, and each
            // check after a parse needs the reader to be on the next expected sibling. The order
            // written by WriteDescription must therefore hold, and a missing element throws
            // XmlException.
            if (factory.HasDefault)
            {
                if (reader.NodeType != XmlNodeType.Element || reader.Name != "DefaultValue")
                {
                    throw new XmlException("Element DefaultValue missing");
                }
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
            if (reader.NodeType != XmlNodeType.Element || reader.Name != "IncrementValue")
            {
                throw new XmlException("Element IncrementValue missing");
            }
            factory.IncrementValue = Vector.FromXml(reader);
            return factory.Create();
        }

        private static ScriptParameterDescription<double> ReadDoubleParameterDescription(XmlReader reader)
        {
            ScriptParameterFactory<double> factory = new ScriptParameterFactory<double>();
            // Double descriptions share the Float base type name with float ones. When reading,
            // the element name tells the two apart, not the base type.
            factory.BaseType = "Float";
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

        private static ScriptParameterDescription<float> ReadFloatParameterDescription(XmlReader reader)
        {
            ScriptParameterFactory<float> factory = new ScriptParameterFactory<float>();
            factory.BaseType = "Float";
            ReadBaseParameterDescription(reader, factory);
            ReadNumericParameterDescriptionAttributes(reader, factory);
            if (reader.MoveToAttribute("unitFamily"))
            {
                factory.UnitFamily = reader.ReadContentAsString();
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
        /// Reads the Unit element the reader sits on, and both symbol and precision are required.
        /// The precision is read as an int and narrowed to short. Skip moves past the whole Unit
        /// element so the caller can test the next sibling for Enumeration, and the unit itself
        /// comes from UnitPool.GetUnit for that symbol and precision.
        /// </summary>
        private static Unit ReadUnit(XmlReader reader)
        {
            if( !reader.MoveToAttribute( "symbol" ) )
            {
                throw new XmlException( "missing attribute symbol" );
            }
            var symbol = reader.ReadContentAsString( );

            if( !reader.MoveToAttribute( "precision" ) )
            {
                throw new XmlException( "missing attribute precision" );
            }
            var precision = ( short )reader.ReadContentAsInt( );
            reader.MoveToElement( );
            reader.Skip( );
            return UnitPool.GetUnit( symbol, precision );
        }
    }
}
