/*
 * Holds one machine object: its identity, error flag, explicitly set parameter values, child
 * references and per-head teach points, and reads and writes it as XML. All typed getters and
 * setters pass through CheckParameter, which validates name and type against the attached
 * description. FindParameter, TryGetValueInternal and SetValueInternal then work on the parameter
 * list, and reads fall back to the description's defaults. An object created by XML
 * deserialization starts without a description. ReadXml fills the fields and reads parameters
 * without their descriptions, and CompleteDeserialization must then be called once, before any
 * value access, to attach the description. Quantities are stored as plain doubles in SI units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// A machine object: a named, identified instance of a <see cref="IMachineObjectDescriptionData"/>
    /// holding its parameter values, the references of its children and the teach points of both heads.
    /// The XML form follows the MachineObjectType of the machine API.
    /// </summary>
    [XmlRoot("MachineObject", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public class MachineObjectData : IMachineObjectData, IPartialSerialized
    {
        #region Fields

        /// <summary>
        /// Null only between XML deserialization and CompleteDeserialization; CheckParameter and
        /// the value methods dereference it, so value access needs it set.
        /// </summary>
        private IMachineObjectDescriptionData machineObjectDescription;
        /// <summary>
        /// Consulted only while machineObjectDescription is null, through DescriptionName.
        /// </summary>
        private string deserializedDescriptionName;
        private Guid objectId;
        private string name;
        private bool hasError;
        /// <summary>
        /// Holds only explicitly set values; a parameter missing here is read from the
        /// description's default.
        /// </summary>
        private readonly List<IParameter> parameters = new List<IParameter>();
        /// <summary>
        /// Not readonly because the Children setter replaces the whole list.
        /// </summary>
        private List<MachineObjectReference> children = new List<MachineObjectReference>();
        /// <summary>
        /// A missing key means the head has no teach points, which is kept apart from an empty
        /// list.
        /// </summary>
        private readonly Dictionary<RobotResources, List<Vector>> teachPoints = new Dictionary<RobotResources, List<Vector>>();

        #endregion

        #region Constructors

        /// <summary>
        /// Used by XML deserialization; the description stays null until CompleteDeserialization
        /// supplies it.
        /// </summary>
        public MachineObjectData()
        {
        }

        /// <summary>
        /// Copy constructor, also called by reflection for the model classes that derive from this class.
        /// The copy shares the description and the parameter objects of <paramref name="other"/>.
        /// </summary>
        public MachineObjectData(MachineObjectData other)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            this.machineObjectDescription = other.machineObjectDescription;
            this.deserializedDescriptionName = other.deserializedDescriptionName;
            this.objectId = other.objectId;
            this.name = other.name;
            this.hasError = other.hasError;
            // The list is new but the IParameter objects are shared. SetValue on an already set
            // parameter of the copy changes the original's value too, because SetValueInternal
            // writes into the found object.
            this.parameters.AddRange(other.parameters);
            this.children.AddRange(other.children);
            // Each head's list is copied, so adding or removing points on one object does not
            // affect the other.
            foreach (var pair in other.teachPoints)
                this.teachPoints[pair.Key] = new List<Vector>(pair.Value);
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="machineObjectDescription">Description of the object.</param>
        /// <param name="objectId">The unique id.</param>
        /// <param name="name">The object name.</param>
        /// <param name="parameters">The parameter values; the objects are shared with the caller.</param>
        /// <param name="children">References of the child objects.</param>
        /// <param name="teachPoints">Teach points of the left head, or null if it has none.</param>
        /// <param name="teachPointsRightHead">Teach points of the right head, or null if it has none.</param>
        /// <param name="hasError">True if the machine reported the object as faulty.</param>
        public MachineObjectData(IMachineObjectDescriptionData machineObjectDescription, Guid objectId, string name,
                                 IEnumerable<IParameter> parameters, IEnumerable<MachineObjectReference> children,
                                 IEnumerable<Vector> teachPoints = null, IEnumerable<Vector> teachPointsRightHead = null,
                                 bool hasError = false)
        {
            // Unlike the parameterless constructor, this one requires the description, so the
            // object is usable at once and CompleteDeserialization would throw on it.
            if (machineObjectDescription == null)
                throw new ArgumentException("Invalid MachineObjectDescription specified.");

            this.machineObjectDescription = machineObjectDescription;
            this.objectId = objectId;
            this.name = name;
            this.hasError = hasError;

            if (parameters != null)
                this.parameters.AddRange(parameters);
            if (children != null)
                this.children.AddRange(children);

            // Null means "no teach points" and is kept apart from an empty list.
            if (teachPoints != null)
                this.teachPoints[RobotResources.LeftHead] = new List<Vector>(teachPoints);
            if (teachPointsRightHead != null)
                this.teachPoints[RobotResources.RightHead] = new List<Vector>(teachPointsRightHead);
        }

        #endregion

        #region Properties

        public string Name
        {
            get { return name; }
        }

        public Guid ObjectId
        {
            get { return objectId; }
        }

        /// <summary>
        /// The description name; before CompleteDeserialization it is the one read from XML.
        /// </summary>
        public string DescriptionName
        {
            // Example: an object read from XML with descriptionName="Gripper" reports "Gripper"
            // here until CompleteDeserialization attaches the description; from then on the
            // description's own name is used.
            get { return machineObjectDescription != null ? machineObjectDescription.Name : deserializedDescriptionName; }
        }

        public IMachineObjectDescriptionData MachineObjectDescription
        {
            get { return machineObjectDescription; }
        }

        public IParameterDescriptionContainer DescriptionContainer
        {
            get { return machineObjectDescription; }
        }

        public IEnumerable<IParameter> Parameters
        {
            get { return parameters; }
        }

        public IEnumerable<MachineObjectReference> Children
        {
            get { return children; }
            // The given sequence is copied; null becomes an empty list, so Children never returns
            // null.
            set { children = value != null ? new List<MachineObjectReference>(value) : new List<MachineObjectReference>(); }
        }

        public bool HasError
        {
            get { return hasError; }
        }

        /// <summary>
        /// Invalid when the machine reported an error, Complete otherwise.
        /// </summary>
        public DataObjectState ObjectState
        {
            get { return hasError ? DataObjectState.Invalid : DataObjectState.Complete; }
        }

        #endregion

        #region Object handling

        /// <summary>
        /// Creates an empty object with the same identity; callers set only the values they want to change.
        /// </summary>
        public IMachineObjectData CreateUpdateObject()
        {
            // The update object has no parameters, no children, no teach points and no error, so
            // GetValue on it returns description defaults until values are set.
            return new MachineObjectData(machineObjectDescription, objectId, name, new IParameter[0], new MachineObjectReference[0]);
        }

        public MachineObjectReference GetReference()
        {
            // Uses DescriptionName, so a reference can be built even before
            // CompleteDeserialization.
            return MachineObjectReference.FromObject(DescriptionName, name, objectId);
        }

        /// <summary>
        /// Tests if the reference points at this object: by id for a unique reference, by name and
        /// description for an object reference, by description or capability otherwise.
        /// </summary>
        public bool IsReferenced(MachineObjectReference reference)
        {
            if (reference == null)
                throw new ArgumentNullException("reference");

            // The checks are ordered: a unique reference matches on id alone, ignoring name and
            // description.
            if (reference.IsUniqueReference)
                return reference.ObjectId == objectId;

            if (reference.IsObjectReference)
                return reference.ObjectName == name && reference.DescriptionName == DescriptionName;

            if (reference.IsCapabilityReference)
                return machineObjectDescription != null && machineObjectDescription.HasCapability(reference.CapabilityName);

            return reference.DescriptionName == DescriptionName;
        }

        internal void AddChild(MachineObjectReference child)
        {
            if (child == null)
                throw new ArgumentNullException("child");

            // No duplicate check: adding the same reference twice stores it twice.
            children.Add(child);
        }

        internal void RemoveChild(MachineObjectReference child)
        {
            // Matches by ObjectId only and removes every match, so duplicates added through
            // AddChild go together.
            children.RemoveAll(c => c.ObjectId == child.ObjectId);
        }

        public void SetTeachPoints(RobotResources robotResource, IEnumerable<Vector> teachpoints)
        {
            // Null removes the head's entry, so GetTeachPoints returns null and WriteXml writes no
            // element for it. Any other sequence is copied.
            if (teachpoints == null)
                teachPoints.Remove(robotResource);
            else
                teachPoints[robotResource] = new List<Vector>(teachpoints);
        }

        /// <summary>
        /// Returns the teach points of the head, or null if it has none.
        /// </summary>
        public IEnumerable<Vector> GetTeachPoints(RobotResources robotResource)
        {
            List<Vector> points;
            // Returns the stored list itself, not a copy.
            return teachPoints.TryGetValue(robotResource, out points) ? points : null;
        }

        #endregion

        #region Value getters and setters

        private void CheckParameter(string parameterName)
        {
            // An empty or null name throws ArgumentException; a name the description lacks throws
            // PalResourceNotAvailableException.
            if (String.IsNullOrEmpty(parameterName))
                throw new ArgumentException("Invalid parameter name specified.");

            if (!machineObjectDescription.HasParameter(parameterName))
                throw new PalResourceNotAvailableException(parameterName);
        }

        private void CheckParameter(string parameterName, Type type)
        {
            CheckParameter(parameterName);

            // Quantity requests are mapped onto double parameters holding the SI value.
            Type valueType = machineObjectDescription.GetParameterDescription(parameterName).ValueType;
            // Example: GetValue<int> on a double parameter throws; TryGetQuantity on the same
            // double parameter passes because Quantity maps to double.
            if (type == typeof(Quantity) ? valueType != typeof(double) : valueType != type)
                throw new PalInvalidResourceException("The parameter is not of the specified type");
        }

        private IParameter FindParameter(string parameterName)
        {
            // Case-insensitive invariant-culture match, returning the first hit, so "Speed" and
            // "speed" find the same parameter.
            return parameters.Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
        }

        public bool IsSet(string parameterName)
        {
            CheckParameter(parameterName);

            // True only for explicitly set values; a parameter served from its default reports
            // false.
            return FindParameter(parameterName) != null;
        }

        public IParameter GetParameter(string parameterName)
        {
            CheckParameter(parameterName);

            return FindParameter(parameterName);
        }

        public Parameter<T> GetParameter<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter(parameterName, typeof(T));

            // The as-cast returns null both when the parameter is unset and when the stored object
            // is not a Parameter<T>.
            return FindParameter(parameterName) as Parameter<T>;
        }

        public bool TryGetValue<T>(string parameterName, out T value) where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter(parameterName, typeof(T));

            object _value;
            if (TryGetValueInternal(parameterName, out _value))
            {
                // Unboxing to T needs the stored value's exact type; the type check above ties T
                // to the description's ValueType.
                value = (T)_value;
                return true;
            }

            value = default(T);
            return false;
        }

        public T GetValue<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter(parameterName, typeof(T));

            object value;
            // TryGetValueInternal throws when neither a set value nor a default exists, so value
            // is assigned whenever this line returns.
            TryGetValueInternal(parameterName, out value);
            return (T)value;
        }

        public object GetValue(string parameterName)
        {
            CheckParameter(parameterName);

            object value;
            TryGetValueInternal(parameterName, out value);
            return value;
        }

        public Quantity GetQuantity(string parameterName)
        {
            Quantity quantity;
            TryGetQuantity(parameterName, out quantity);
            return quantity;
        }

        public bool TryGetQuantity(string parameterName, out Quantity quantity)
        {
            CheckParameter(parameterName, typeof(Quantity));

            object value;
            TryGetValueInternal(parameterName, out value);
            // The stored double is taken to be SI: a stored 0.25 comes back as 0.25 in the SI unit
            // of the parameter's unit.
            quantity = new Quantity((double)value, machineObjectDescription.GetParameterDescription(parameterName).Unit.SIUnit);
            // Always true; a missing value throws from TryGetValueInternal instead of yielding
            // false.
            return true;
        }

        /// <summary>
        /// A value that was never set falls back to the description's default; without one the
        /// parameter is reported as not available.
        /// </summary>
        private bool TryGetValueInternal(string parameterName, out object value)
        {
            IParameter parameter = FindParameter(parameterName);
            if (parameter != null)
            {
                value = parameter.Value;
                return true;
            }

            IParameterDescription description = machineObjectDescription.GetParameterDescription(parameterName);
            if (description.HasDefault)
            {
                value = description.DefaultValue;
                return true;
            }

            throw new PalResourceNotAvailableException("The parameter " + parameterName + " has not been initialized and contains no default value.");
        }

        public void SetValue(string parameterName, object value)
        {
            // The driver's module updates hand a quantity in for its double parameter.
            if (value is Quantity)
            {
                // SetQuantity does its own name and type check, so the plain CheckParameter below
                // is bypassed for quantities.
                SetQuantity(parameterName, (Quantity)value);
                return;
            }
            CheckParameter(parameterName);

            SetValueInternal(parameterName, value);
        }

        public void SetQuantity(string parameterName, Quantity value)
        {
            CheckParameter(parameterName, typeof(Quantity));

            IParameterDescription description = machineObjectDescription.GetParameterDescription(parameterName);
            // Any compatible unit is accepted, but only the SI value is stored. A later
            // GetQuantity returns it in the SI unit, not the unit it was set in.
            if (!description.Unit.IsUnitCompatible(value.Unit))
            {
                throw new PalInvalidResourceException(String.Format("The Quantity value Unit [{0}] is not compatible with target Unit [{1}]",
                    value.Unit, description.Unit));
            }

            SetValueInternal(parameterName, value.ValueSI);
        }

        public void SetValue<T>(string parameterName, T value) where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter(parameterName, typeof(T));

            SetValueInternal(parameterName, value);
        }

        private void SetValueInternal(string parameterName, object value)
        {
            // A reference to a description is not a value; only references to objects are.
            MachineObjectReference machineObjectReference = value as MachineObjectReference;
            if (machineObjectReference != null && machineObjectReference.IsDescriptionReference)
                throw new PalInvalidResourceException("Only MachineObjectReferences to MachineObjects can be set as a parameter value");

            IParameter parameter = FindParameter(parameterName);
            if (parameter != null)
            {
                // An existing parameter object is updated in place; copies made with the copy
                // constructor share it and see the change.
                parameter.Value = value;
                return;
            }

            // A first assignment creates the parameter from its description and appends it to the
            // list.
            parameters.Add(machineObjectDescription.GetParameterDescription(parameterName).CreateParameterFromObject(value));
        }

        public void SetParameter(IParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            // Only the name is checked here, not the value type.
            CheckParameter(parameter.Name);

            IParameter oldParameter = FindParameter(parameter.Name);
            if (oldParameter != null)
            {
                // copy value, not reference
                oldParameter.Value = parameter.Value;
                return;
            }

            // With no parameter of that name yet, the caller's object itself is stored, so later
            // changes to it show through this object.
            parameters.Add(parameter);
        }

        #endregion

        #region Xml Serialization

        public XmlSchema GetSchema()
        {
            // No schema is supplied; the XML layout is defined by ReadXml and WriteXml.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            // Expects the reader at the MachineObject element. Its attributes are read before
            // moving into the content.
            reader.MoveToContent();
            name = reader.GetAttribute("name");
            deserializedDescriptionName = reader.GetAttribute("descriptionName");
            string id = reader.GetAttribute("objectId");
            // objectId is the only required attribute; new Guid throws on a malformed value. name
            // and descriptionName stay null when absent, and hasError defaults to false.
            if (id == null)
                throw new XmlException("missing objectId attribute");
            objectId = new Guid(id);
            string error = reader.GetAttribute("hasError");
            hasError = error != null && XmlConvert.ToBoolean(error);

            // An empty element leaves parameters, children and teach points as they are; Read
            // moves past it.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            reader.Read();
            reader.MoveToContent();
            // Each case must leave the reader past its element so the next MoveToContent lands on
            // a sibling or on the closing tag. Unknown elements are skipped whole.
            while (reader.NodeType == XmlNodeType.Element)
            {
                switch (reader.LocalName)
                {
                    case "Parameters":
                        ReadParameters(reader);
                        break;
                    case "Children":
                        foreach (XmlElement child in ReadElements(reader))
                        {
                            string childId = child.GetAttribute("objectId");
                            // A Reference without objectId is rebuilt as a non-unique reference,
                            // matching what WriteXml omits.
                            children.Add(string.IsNullOrEmpty(childId)
                                ? MachineObjectReference.FromObject(child.GetAttribute("descriptionName"), child.GetAttribute("name"))
                                : MachineObjectReference.FromObject(child.GetAttribute("descriptionName"), child.GetAttribute("name"), new Guid(childId)));
                        }
                        break;
                    case "TeachPoints":
                        // A present but empty element gives an empty list; an absent one leaves
                        // the head without teach points.
                        teachPoints[RobotResources.LeftHead] = ReadElements(reader).Select(ReadVector).ToList();
                        break;
                    case "TeachPointsRightHead":
                        teachPoints[RobotResources.RightHead] = ReadElements(reader).Select(ReadVector).ToList();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
                reader.MoveToContent();
            }

            // Consumes the closing tag of the MachineObject element, leaving the reader after it.
            reader.ReadEndElement();
        }

        private void ReadParameters(XmlReader reader)
        {
            // WriteXml writes Parameters even with no parameters, which arrives as an empty
            // element handled here.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            // Parameters are read without description; CompleteDeserialization attaches it later.
            ParameterXmlSerializerApi parameterSerializer = new ParameterXmlSerializerApi();
            reader.Read();
            reader.MoveToContent();
            // Reads one parameter per iteration until the closing Parameters tag; each ReadXml
            // call must advance the reader or this loop never ends.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                parameters.Add(((ParameterXmlSerializer)parameterSerializer).ReadXml(reader));
                reader.MoveToContent();
            }

            // Consumes the closing Parameters tag.
            reader.Read();
        }

        /// <summary>
        /// Reads the child elements of a list element (Children, TeachPoints) and moves past it.
        /// </summary>
        private static List<XmlElement> ReadElements(XmlReader reader)
        {
            var document = new XmlDocument();
            // ReadNode loads the whole element subtree and leaves the reader after it, which is
            // what the ReadXml loop relies on.
            var list = (XmlElement)document.ReadNode(reader);
            return list.ChildNodes.OfType<XmlElement>().ToList();
        }

        private static Vector ReadVector(XmlElement element)
        {
            // Each vector is read from its x, y and z attributes, and its unit symbol is turned
            // back into a unit through UnitPool.
            return new Vector(
                XmlConvert.ToDouble(element.GetAttribute("x")),
                XmlConvert.ToDouble(element.GetAttribute("y")),
                XmlConvert.ToDouble(element.GetAttribute("z")),
                UnitPool.GetUnit(element.GetAttribute("unit")));
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");

            // Only attributes and content are written here; the enclosing MachineObject element is
            // written by the caller around this method.
            writer.WriteAttributeString("name", name);
            writer.WriteAttributeString("descriptionName", DescriptionName);
            writer.WriteAttributeString("objectId", objectId.ToString());
            writer.WriteAttributeString("hasError", XmlConvert.ToString(hasError));

            writer.WriteStartElement("Parameters");
            ParameterXmlSerializerApi parameterSerializer = new ParameterXmlSerializerApi();
            foreach (IParameter parameter in parameters)
            {
                parameterSerializer.WriteXml(writer, parameter);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("Children");
            foreach (MachineObjectReference child in children)
            {
                writer.WriteStartElement("Reference");
                // Only unique references carry objectId, so ReadXml can tell them apart from
                // references by name.
                if (child.IsUniqueReference)
                    writer.WriteAttributeString("objectId", child.ObjectId.ToString());
                writer.WriteAttributeString("name", child.ObjectName);
                writer.WriteAttributeString("descriptionName", child.DescriptionName);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // The left head is written before the right; ReadXml accepts either order.
            WriteTeachPoints(writer, "TeachPoints", GetTeachPoints(RobotResources.LeftHead));
            WriteTeachPoints(writer, "TeachPointsRightHead", GetTeachPoints(RobotResources.RightHead));
        }

        private static void WriteTeachPoints(XmlWriter writer, string elementName, IEnumerable<Vector> points)
        {
            // A head without teach points writes no element, so it reads back as null.
            if (points == null)
                return;

            writer.WriteStartElement(elementName);
            foreach (Vector point in points)
            {
                writer.WriteStartElement("Vector");
                writer.WriteAttributeString("x", XmlConvert.ToString(point.X));
                writer.WriteAttributeString("y", XmlConvert.ToString(point.Y));
                writer.WriteAttributeString("z", XmlConvert.ToString(point.Z));
                // The unit is stored as its symbol, which ReadVector turns back into a unit
                // through UnitPool.
                writer.WriteAttributeString("unit", point.Unit.UnitSymbol);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Attaches the description after deserialization and completes the parameters read from XML.
        /// </summary>
        void IPartialSerialized.CompleteDeserialization(object[] initializingObjects)
        {
            // Also throws for objects built with a description, since those never need completing.
            if (machineObjectDescription != null)
                throw new InvalidOperationException("This operation can only be called once and after deserialization.");

            if (initializingObjects == null)
                throw new ArgumentNullException("initializingObjects");

            if (initializingObjects.Length < 1)
                throw new ArgumentException("MachineObjectDescriptionData object not specified");

            // Only the first initializing object is used; it must be the object's description.
            IMachineObjectDescriptionData description = initializingObjects[0] as IMachineObjectDescriptionData;
            if (description == null)
                throw new ArgumentException("Invalid MachineObjectDescriptionData object specified");

            machineObjectDescription = description;

            foreach (IParameter parameter in parameters)
            {
                // Parameters that already carry a description are left untouched.
                if (parameter.ParameterDescription == null)
                {
                    IParameterDescription parameterDescription = description.GetParameterDescription(parameter.Name);
                    // A parameter read from XML whose name the description lacks stops the
                    // completion with an exception. Parameters before it are already completed and
                    // the description is already attached.
                    if (parameterDescription == null)
                    {
                        throw new PalResourceNotAvailableException("The specified MachineObjectDescription does not contain a " +
                            "ParameterDescription for parameter: " + parameter.Name);
                    }

                    ((IPartialSerialized)parameter).CompleteDeserialization(new object[] { parameterDescription });
                }
            }
        }

        #endregion
    }
}
