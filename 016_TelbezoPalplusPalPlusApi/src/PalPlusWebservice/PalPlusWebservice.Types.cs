// Wire types of the machine API that no file defined: their shapes follow the service contract
// (PalPlusMachineWebserviceSoap.cs), DataObjectFactory (XML to domain) and XmlObjectFactory (domain to XML).
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ReferenceType {
        /// <summary>
        /// Carries the same three string attributes as MachineObjectType, without its parameters,
        /// children or teach points. Each attribute missing from the XML stays null and is left out
        /// again on output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        /// <summary>
        /// SerializableAttribute affects runtime formatter serialization only. XmlSerializer
        /// ignores it and relies on public get/set properties and the parameterless constructor the
        /// compiler supplies.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string descriptionName { get; set; }

        /// <summary>
        /// Each XmlType here names the same XML namespace, so every element these classes produce
        /// or read is qualified with it. An element in another namespace is treated as unknown and
        /// skipped.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string objectId { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class Vector {
        /// <summary>
        /// Value-type attributes can't be absent in the object. A missing x reads as 0, and every
        /// coordinate is always written back, so &lt;Vector y="2"/&gt; becomes x=0, y=2, z=0 with
        /// unit null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double z { get; set; }

        /// <summary>
        /// The unit travels with each vector, so two vectors in one message can carry different
        /// units. Nothing in this class converts between them.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unit { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class Cuboid {
        /// <summary>
        /// Adds width, depth and height to the x, y, z of a Vector, all doubles under one unit
        /// string. As with Vector, a missing number reads as 0 and is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double z { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double width { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double depth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double height { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unit { get; set; }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FloatParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoubleParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BooleanParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DateTimeParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReferenceParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PositionParameterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CuboidParameterType))]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ParameterType {
        /// <summary>
        /// Declared on the partial base, so every parameter subclass, including the two in the
        /// other part, carries this name attribute. The XmlInclude lists on both parts form one set
        /// of known subtypes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class IntParameterType : ParameterType {
        /// <summary>
        /// Int, Float, Double, Boolean and DateTime values are non-nullable. A parameter element
        /// without a value attribute reads as 0, 0.0, false or DateTime.MinValue, and serialization
        /// always writes value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class FloatParameterType : ParameterType {
        /// <summary>
        /// A float keeps about seven significant digits, so copying between this and
        /// DoubleParameterType can change a value. For example, 0.1f widened to double reads
        /// 0.100000001490116.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class DoubleParameterType : ParameterType {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class StringParameterType : ParameterType {
        /// <summary>
        /// A string value can be absent: it reads as null and a null is not written, unlike the
        /// numeric kinds.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class BooleanParameterType : ParameterType {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class DateTimeParameterType : ParameterType {
        /// <summary>
        /// XmlSerializer writes DateTime as xs:dateTime with Z for Utc, the local offset for Local
        /// and no zone for Unspecified. The Kind set on this value therefore decides what the
        /// receiver sees.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ReferenceParameterType : ParameterType {
        /// <summary>
        /// Reference, Position and Cuboid kinds carry their payload as a child element rather than
        /// an attribute. A missing child leaves the property null, so readers check it before use.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ReferenceType Reference { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class PositionParameterType : ParameterType {
        /// <summary>
        /// The Vector child holds its own unit, so a position parameter's unit comes from
        /// Vector.unit, not from this class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public Vector Vector { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class CuboidParameterType : ParameterType {
        [System.Xml.Serialization.XmlElementAttribute()]
        public Cuboid Cuboid { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class MachineObjectTypeParameters {
        /// <summary>
        /// Each XmlElement maps one element name to one concrete class, so Items is an unwrapped
        /// mixed sequence in document order. For example, &lt;Int name="a" value="3"/&gt;&lt;String
        /// name="b"/&gt; gives [IntParameterType, StringParameterType]. The element name, not
        /// xsi:type, selects the class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Int", typeof(IntParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Float", typeof(FloatParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Double", typeof(DoubleParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("String", typeof(StringParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Boolean", typeof(BooleanParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("DateTime", typeof(DateTimeParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Reference", typeof(ReferenceParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Position", typeof(PositionParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Cuboid", typeof(CuboidParameterType))]
        public ParameterType[] Items { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ActivityTypeParameters {
        /// <summary>
        /// Same nine names as MachineObjectTypeParameters. The three holder classes are distinct
        /// anonymous types, so a change to the accepted names has to be made in each of them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Int", typeof(IntParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Float", typeof(FloatParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Double", typeof(DoubleParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("String", typeof(StringParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Boolean", typeof(BooleanParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("DateTime", typeof(DateTimeParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Reference", typeof(ReferenceParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Position", typeof(PositionParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Cuboid", typeof(CuboidParameterType))]
        public ParameterType[] Items { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ActivityResultTypeParameters {
        /// <summary>
        /// A third copy of the same mapping, used by ActivityResultType next to its RuntimeError
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Int", typeof(IntParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Float", typeof(FloatParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Double", typeof(DoubleParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("String", typeof(StringParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Boolean", typeof(BooleanParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("DateTime", typeof(DateTimeParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Reference", typeof(ReferenceParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Position", typeof(PositionParameterType))]
        [System.Xml.Serialization.XmlElementAttribute("Cuboid", typeof(CuboidParameterType))]
        public ParameterType[] Items { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class MachineObjectType {
        /// <summary>
        /// Parameters is one child element whose own children form the mixed list, nesting as
        /// &lt;Parameters&gt;&lt;Int .../&gt;&lt;Double .../&gt;&lt;/Parameters&gt;. An absent
        /// Parameters element leaves the property null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MachineObjectTypeParameters Parameters { get; set; }

        /// <summary>
        /// Children, TeachPoints and TeachPointsRightHead are wrapped arrays: the property name is
        /// the wrapper element, and each item is a Reference or Vector element. An absent wrapper
        /// gives null and an empty one gives a zero-length array. IsNullable=false means null
        /// entries are skipped instead of written with xsi:nil.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Reference", IsNullable=false)]
        public ReferenceType[] Children { get; set; }

        /// <summary>
        /// Children are only ReferenceType entries, so a child's parameters and teach points are
        /// never inside its parent's XML.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Vector", IsNullable=false)]
        public Vector[] TeachPoints { get; set; }

        /// <summary>
        /// A second, independent list in the same Vector form. Nothing ties its length or order to
        /// TeachPoints.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Vector", IsNullable=false)]
        public Vector[] TeachPointsRightHead { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string descriptionName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string objectId { get; set; }

        /// <summary>
        /// A plain bool: XML lacking the attribute reads as false, and output always writes
        /// hasError as "false" or "true".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasError { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ActivityType {
        [System.Xml.Serialization.XmlElementAttribute()]
        public ActivityTypeParameters Parameters { get; set; }

        /// <summary>
        /// activityName is a string attribute and reads as null when absent. Parameters follows the
        /// same wrapper-with-mixed-children shape as MachineObjectType.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string activityName { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ActivityResultType {
        /// <summary>
        /// An optional child that is null when the element is absent. A non-null RuntimeError is
        /// the only error marker this class holds.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ActivityResultTypeRuntimeError RuntimeError { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public ActivityResultTypeParameters Parameters { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string activityName { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ActivityResultTypeRuntimeError {
        /// <summary>
        /// Args reuses ArgumentsType, so error arguments arrive as the same typed mixed list as
        /// system message arguments. reason, message and key are independent strings, each null
        /// when missing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ArgumentsType Args { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string reason { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string message { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ArgumentsType {
        /// <summary>
        /// Items is a mixed list of boxed values chosen by element name. For example,
        /// &lt;Int&gt;5&lt;/Int&gt;&lt;Quantity displayUnit="mm"&gt;2.5&lt;/Quantity&gt; reads as
        /// [5 (int), Quantity with Value 2.5]. On output the runtime type picks the name, so each
        /// entry must be one of these seven types; a long or decimal has no element here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Int", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("String", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Boolean", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("DateTime", typeof(System.DateTime))]
        [System.Xml.Serialization.XmlElementAttribute("Double", typeof(double))]
        [System.Xml.Serialization.XmlElementAttribute("Float", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("Quantity", typeof(StatusMessageEventArgsTypeQuantity))]
        public object[] Items { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class StatusMessageEventArgsTypeQuantity {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayUnit { get; set; }

        /// <summary>
        /// XmlText makes Value the element's text content, parsed as xs:double, so the number sits
        /// between the tags while displayUnit stays an attribute. Text that isn't a valid double
        /// makes deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class UnitType {
        /// <summary>
        /// symbol is a string and null when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string symbol { get; set; }

        /// <summary>
        /// precision is a short, so attribute text outside -32768 to 32767 fails to parse and
        /// deserialization throws. An absent precision reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short precision { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ParameterDescriptionsType {
        /// <summary>
        /// Uses the same element-name dispatch as the parameter lists, but each entry describes one
        /// parameter (its type, default, bounds and options) instead of carrying a value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Int", typeof(IntParameterDescriptionType))]
        [System.Xml.Serialization.XmlElementAttribute("Float", typeof(FloatParameterDescriptionType))]
        [System.Xml.Serialization.XmlElementAttribute("Double", typeof(DoubleParameterDescriptionType))]
        [System.Xml.Serialization.XmlElementAttribute("String", typeof(StringParameterDescriptionType))]
        [System.Xml.Serialization.XmlElementAttribute("Boolean", typeof(BooleanParameterDescriptionType))]
        [System.Xml.Serialization.XmlElementAttribute("DateTime", typeof(DateTimeParameterDescriptionType))]
        [System.Xml.Serialization.XmlElementAttribute("Reference", typeof(ReferenceParameterDescriptionType))]
        [System.Xml.Serialization.XmlElementAttribute("Position", typeof(PositionParameterDescriptionType))]
        [System.Xml.Serialization.XmlElementAttribute("Cuboid", typeof(CuboidParameterDescriptionType))]
        public ParameterDescriptionType[] Items { get; set; }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntParameterDescriptionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FloatParameterDescriptionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoubleParameterDescriptionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DateTimeParameterDescriptionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringParameterDescriptionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BooleanParameterDescriptionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReferenceParameterDescriptionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PositionParameterDescriptionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CuboidParameterDescriptionType))]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ParameterDescriptionType {
        /// <summary>
        /// These fields are shared by all nine description kinds, and name is the key a parameter
        /// list's entries share with their descriptions.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayName { get; set; }

        /// <summary>
        /// The subclasses' defaultValue, minValue and maxValue are non-nullable and always hold a
        /// number after a read. hasDefault and hasBounds are the fields here that say whether those
        /// numbers apply. With hasBounds false, minValue and maxValue may read 0 and 0 only because
        /// the attributes were absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasDefault { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasBounds { get; set; }

        /// <summary>
        /// attributes and visibility are plain ints passed through unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int attributes { get; set; }

        /// <summary>
        /// Read by the AccessLevels enum's XML names, so text matching none of them makes
        /// deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AccessLevels accessLevel { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int visibility { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class IntParameterDescriptionType : ParameterDescriptionType {
        /// <summary>
        /// Unit is an optional child element, null when absent. Int, Float and Double descriptions
        /// share one shape and differ only in the numeric type of their default, bounds, increment
        /// and option values.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public UnitType Unit { get; set; }

        /// <summary>
        /// A wrapped array: &lt;Enumeration&gt;&lt;Option value="1"
        /// name="On"/&gt;&lt;/Enumeration&gt; reads as one option with value 1 and name On. A
        /// missing Enumeration element leaves the property null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Option", IsNullable=false)]
        public IntParameterDescriptionTypeOption[] Enumeration { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int defaultValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxValue { get; set; }

        /// <summary>
        /// The four ints are independent: the class holds them as read and enforces no relation
        /// such as minValue &lt;= defaultValue &lt;= maxValue.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int incrementValue { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class IntParameterDescriptionTypeOption {
        /// <summary>
        /// Pairs a stored value with a display name. Duplicate values or names are kept as they
        /// come, in document order.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class FloatParameterDescriptionType : ParameterDescriptionType {
        [System.Xml.Serialization.XmlElementAttribute()]
        public UnitType Unit { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Option", IsNullable=false)]
        public FloatParameterDescriptionTypeOption[] Enumeration { get; set; }

        /// <summary>
        /// Attribute text is parsed as xs:float, so "1.5" reads exactly while "0.1" is rounded to
        /// the nearest float.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float defaultValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float minValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float maxValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float incrementValue { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class FloatParameterDescriptionTypeOption {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class DoubleParameterDescriptionType : ParameterDescriptionType {
        [System.Xml.Serialization.XmlElementAttribute()]
        public UnitType Unit { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Option", IsNullable=false)]
        public DoubleParameterDescriptionTypeOption[] Enumeration { get; set; }

        /// <summary>
        /// Mirrors the Int and Float descriptions with double fields, so bounds keep about fifteen
        /// significant digits.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double defaultValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double minValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maxValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double incrementValue { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class DoubleParameterDescriptionTypeOption {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class DateTimeParameterDescriptionType : ParameterDescriptionType {
        /// <summary>
        /// DateTime descriptions have no Unit. Options, default and bounds are xs:dateTime
        /// attributes, and an absent one reads as DateTime.MinValue.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Option", IsNullable=false)]
        public DateTimeParameterDescriptionTypeOption[] Enumeration { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime defaultValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime minValue { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime maxValue { get; set; }

        /// <summary>
        /// The step is typed DateTime, not TimeSpan, so it arrives in xs:dateTime form rather than
        /// as a duration.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime incrementValue { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class DateTimeParameterDescriptionTypeOption {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class BooleanParameterDescriptionType : ParameterDescriptionType {
        /// <summary>
        /// Boolean descriptions have no bounds, increment or unit. Named options for true and false
        /// can still be listed.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Option", IsNullable=false)]
        public BooleanParameterDescriptionTypeOption[] Enumeration { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool defaultValue { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class BooleanParameterDescriptionTypeOption {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class StringParameterDescriptionType : ParameterDescriptionType {
        /// <summary>
        /// String and Reference descriptions model Enumeration as an element holding an unwrapped
        /// Option array, not as a wrapped array. Both shapes give the same XML,
        /// &lt;Enumeration&gt;&lt;Option .../&gt;&lt;/Enumeration&gt;, but here options are reached
        /// through Enumeration.Option, and a missing Enumeration element leaves it null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public StringParameterDescriptionTypeEnumeration Enumeration { get; set; }

        /// <summary>
        /// Being a string, this default can be absent (null), unlike the numeric defaults.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string defaultValue { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class StringParameterDescriptionTypeEnumeration {
        /// <summary>
        /// XmlElement on an array means each Option element sits directly inside Enumeration with
        /// no extra wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Option")]
        public StringParameterDescriptionTypeEnumerationOption[] Option { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class StringParameterDescriptionTypeEnumerationOption {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ReferenceParameterDescriptionType : ParameterDescriptionType {
        [System.Xml.Serialization.XmlElementAttribute()]
        public ReferenceParameterDescriptionTypeEnumeration Enumeration { get; set; }

        /// <summary>
        /// A plain int with no enforced link to the Option array. An absent attribute reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int defaultValueIndex { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ReferenceParameterDescriptionTypeEnumeration {
        [System.Xml.Serialization.XmlElementAttribute("Option")]
        public ReferenceParameterDescriptionTypeEnumerationOption[] Option { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ReferenceParameterDescriptionTypeEnumerationOption {
        /// <summary>
        /// Each option wraps a full ReferenceType element plus a display name, so a choice names a
        /// machine object by name, descriptionName and objectId.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ReferenceType Reference { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class PositionParameterDescriptionType : ParameterDescriptionType {
        /// <summary>
        /// Default, bounds and increment are Vector elements, so unlike the scalar descriptions
        /// they are null when absent. Each Vector also carries its own unit attribute, separate
        /// from this Unit element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public UnitType Unit { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public Vector DefaultValue { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public Vector MinValue { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public Vector MaxValue { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public Vector IncrementValue { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class CuboidParameterDescriptionType : ParameterDescriptionType {
        /// <summary>
        /// Follows the Position pattern with Cuboid values, each with its own unit attribute, for
        /// default, bounds and increment.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public UnitType Unit { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public Cuboid DefaultValue { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public Cuboid MinValue { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public Cuboid MaxValue { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public Cuboid IncrementValue { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class CapabilitiesTypeCapability {
        /// <summary>
        /// Capability entries carry only a name string inside a wrapped Capabilities list.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class MachineObjectDescriptionType {
        /// <summary>
        /// Joins the parameter descriptions, a wrapped Capabilities list and descriptive
        /// attributes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ParameterDescriptionsType ParameterDescriptions { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Capability", IsNullable=false)]
        public CapabilitiesTypeCapability[] Capabilities { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AccessLevels accessLevel { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int visibility { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string category { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @namespace { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class CapabilityDescriptionType {
        /// <summary>
        /// XmlElement on an array makes this unwrapped: repeated
        /// &lt;InheritsFrom&gt;name&lt;/InheritsFrom&gt; elements, each text becoming one string in
        /// document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("InheritsFrom")]
        public string[] InheritsFrom { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public ParameterDescriptionsType ParameterDescriptions { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int visibility { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @namespace { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ActivityDescriptionType {
        [System.Xml.Serialization.XmlElementAttribute()]
        public ParameterDescriptionsType ParameterDescriptions { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Capability", IsNullable=false)]
        public CapabilitiesTypeCapability[] Capabilities { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AccessLevels accessLevel { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int visibility { get; set; }

        /// <summary>
        /// characteristics is a plain int kept as read. accessLevel reads through the AccessLevels
        /// enum as in the other descriptions.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int characteristics { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @namespace { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class MachineObjectTreeType {
        /// <summary>
        /// Recursive: each node's MachineObjectTree child elements become its sub-nodes, unwrapped,
        /// so the nesting depth follows the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MachineObjectTree")]
        public MachineObjectTreeType[] MachineObjectTree { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string objectId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ActivityEventDataType {
        /// <summary>
        /// Arguments are name and value string pairs, so typed values arrive as text.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Argument", IsNullable=false)]
        public ActivityEventArgumentDataType[] EventArguments { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string eventName { get; set; }

        /// <summary>
        /// Non-nullable: an event without timeStamp reads as DateTime.MinValue.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timeStamp { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ActivityEventArgumentDataType {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class StateDescriptionType {
        /// <summary>
        /// A wrapped list of ActivityExecutorState elements, each a state enum plus the resource
        /// name it applies to.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("ActivityExecutorState", IsNullable=false)]
        public StateDescriptionTypeActivityExecutorState[] ActivityExecutorStates { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public StateDescriptionTypeMachineOperationState machineOperationState { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public StateDescriptionTypeReservationMode reservationMode { get; set; }

        /// <summary>
        /// machineOperationState, reservationMode and lockedResources are enum attributes read by
        /// their XML names, so unknown text throws. pendingActions is a plain int that reads 0 when
        /// absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RobotResources lockedResources { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pendingActions { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class StateDescriptionTypeActivityExecutorState {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public StateDescriptionTypeActivityExecutorStateState state { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string resourceName { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SystemMessageType {
        /// <summary>
        /// A wrapped list of Action elements, each pairing an action string with localized text for
        /// it.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Action", IsNullable=false)]
        public SystemMessageTypeAction[] Actions { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public ArgumentsType Arguments { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }

        /// <summary>
        /// Read through MessageSeverity by XML name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MessageSeverity messageType { get; set; }

        /// <summary>
        /// defaultAction is an int, and nothing in this class ties it to a position in Actions.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int defaultAction { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayMode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string errorCode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string localizationKey { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SystemMessageTypeAction {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string action { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string localizedAction { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class StatusMessageType {
        /// <summary>
        /// Holds the same seven-way argument mapping as ArgumentsType, but inlined as this
        /// element's own children rather than inside an Arguments element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Int", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("String", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Boolean", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("DateTime", typeof(System.DateTime))]
        [System.Xml.Serialization.XmlElementAttribute("Double", typeof(double))]
        [System.Xml.Serialization.XmlElementAttribute("Float", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("Quantity", typeof(StatusMessageEventArgsTypeQuantity))]
        public object[] Items { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string context { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string message { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class StatusSubscriptionType {
        /// <summary>
        /// DataType anyURI makes XmlSerializer treat address as xs:anyURI. The property is still a
        /// string, and its text is kept as given.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string address { get; set; }

        /// <summary>
        /// An absent topicId reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int topicId { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class DataVersionType {
        /// <summary>
        /// All three version fields are strings kept as given; nothing here parses them.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string activities { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string machineObjects { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string runtimeId { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SystemInformationType {
        /// <summary>
        /// Every field is a string and null when its attribute is absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string productId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serialNumber { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string protocolVersion { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string productVersion { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string changeSet { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string softwareVersion { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class InaccessibleSpaceType {
        /// <summary>
        /// Origin and Extents are separate Vector elements, each with its own unit attribute; owner
        /// is a free string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public Vector Origin { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public Vector Extents { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string owner { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class AsyncActivityExecutionDataType {
        /// <summary>
        /// Unwrapped, so the XML repeats &lt;Activity&gt; directly inside this element, and list
        /// order matches document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Activity")]
        public ActivityType[] Activity { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string clientId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int resource { get; set; }

        /// <summary>
        /// sessionId is a uint, so negative text fails to parse and deserialization throws, while
        /// 4294967295 is the largest value accepted. resource is a plain int.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint sessionId { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class EventMessageType {
        [System.Xml.Serialization.XmlElementAttribute()]
        public EventMessageTypeDetail Detail { get; set; }

        /// <summary>
        /// id is a long (64-bit), and type is a free string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class EventMessageTypeDetail {
        /// <summary>
        /// Declared as the empty base EventArgsType, whose XmlInclude list lets the serializer
        /// write and read the concrete subclass through an xsi:type attribute. For example,
        /// &lt;Args xsi:type="NotificationEventArgsType" event="x"/&gt; becomes a
        /// NotificationEventArgsType. Without xsi:type, a bare EventArgsType is created.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public EventArgsType Args { get; set; }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StateDescriptionEventArgsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NotificationEventArgsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StatusMessageEventArgsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MachineObjectEventArgsType))]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class EventArgsType {

    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class StateDescriptionEventArgsType : EventArgsType {
        /// <summary>
        /// The base declares no members, so code holding an EventArgsType casts to this subclass to
        /// reach StateDescription.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public StateDescriptionType StateDescription { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class NotificationEventArgsType : EventArgsType {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @event { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class StatusMessageEventArgsType : EventArgsType {
        /// <summary>
        /// Uses the same mixed-argument mapping as ArgumentsType and StatusMessageType. context,
        /// key and message are optional strings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Int", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("String", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Boolean", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("DateTime", typeof(System.DateTime))]
        [System.Xml.Serialization.XmlElementAttribute("Double", typeof(double))]
        [System.Xml.Serialization.XmlElementAttribute("Float", typeof(float))]
        [System.Xml.Serialization.XmlElementAttribute("Quantity", typeof(StatusMessageEventArgsTypeQuantity))]
        public object[] Items { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string context { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string message { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class MachineObjectEventArgsType : EventArgsType {
        /// <summary>
        /// ModifiedMachineObject carries the full object, while Parent is only a ReferenceType.
        /// changedType is a free string with no fixed set of values in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MachineObjectType ModifiedMachineObject { get; set; }

        [System.Xml.Serialization.XmlElementAttribute()]
        public ReferenceType Parent { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string changedType { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SystemSettingsTypeNetworkSettings {
        /// <summary>
        /// Addresses are kept as strings, so their format is not checked on read or write.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ipAddress { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string subnetMask { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string defaultGateway { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nameServer1 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nameServer2 { get; set; }

        /// <summary>
        /// useDHCP and useDynamicNameservers are non-nullable bools: a missing attribute reads as
        /// false, and both are always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useDHCP { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useDynamicNameservers { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string macAddress { get; set; }
    }
}
