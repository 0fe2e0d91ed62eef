/*
 * Turns the web service's request types into the program's data objects: devices, machine object,
 * capability and activity descriptions, machine objects and their trees, activities and their
 * results, system messages, state descriptions, references, inaccessible spaces, system settings
 * and backup archives. Every member is static and the class keeps no state. The only ordering need
 * is that parameter values can become IParameter objects only after the matching description
 * object exists, because CreateParameters looks each value up by name in that description.
 * Parameter descriptions flow through CreateParameterDescriptions, which dispatches on each item's
 * runtime type to a typed overload that fills a ParameterFactory and calls Create. Malformed input
 * is handled member by member: some throw ArgumentException or XmlException, some substitute
 * defaults such as Guid.Empty or PalError.UnknownError, and CreateMachineObject returns null when
 * the object's own ID is not a GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Exceptions = Telbezo.Palplus.Base.Exceptions;
using Mathematics = Telbezo.Palplus.Base.Mathematics;
using Messaging = Telbezo.Palplus.Base.Messaging;
using Units = Telbezo.Palplus.Base.Units;
using Request = Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Remote {
    /// <summary>
    /// Provides methods to create DataObjects from data received by the PalPlusWebservice class.
    /// </summary>
    internal class DataObjectFactory {

        #region Public Factory Methods

        /// <summary>
        /// Creates a PalBusDeviceData using an xml object.
        /// </summary>
        public static PalBusDeviceData CreatePalBusDeviceObject(Request.PalBusDeviceType xmlDeviceObject) {
            // The machine object arrives as an address string; new Uri throws UriFormatException
            // when it is not a valid absolute URI, and nothing here catches it.
            return new PalBusDeviceData(
                xmlDeviceObject.firmwareVersion,
                xmlDeviceObject.hardwareRevision,
                xmlDeviceObject.hardwareType,
                MachineObjectReference.FromAddress(new Uri(xmlDeviceObject.machineObject)));
        }

        #endregion

        #region Create description objects

        /// <summary>
        /// Creates a MachineObjectDescription.
        /// </summary>
        internal static IMachineObjectDescriptionData CreateMachineObjectDescription(Request.MachineObjectDescriptionType xmlData) {

            // Parameter descriptions and capability names start as empty lists, so a description
            // with neither element still yields an object with non-null collections.
            var pDescriptions = new List<IParameterDescription>();

            if (xmlData.ParameterDescriptions != null) {
                // AddRange enumerates the lazy sequence at once, so an unsupported parameter
                // description type throws ArgumentException from this line; a null Items simply
                // yields nothing.
                pDescriptions.AddRange(CreateParameterDescriptions(xmlData.ParameterDescriptions.Items));
            }

            var capabilityDescriptions = new List<string>();

            if (xmlData.Capabilities != null) {
                // Only the name of each capability is kept, as a plain string, in document order.
                foreach (Request.CapabilitiesTypeCapability c in xmlData.Capabilities) {
                    capabilityDescriptions.Add(c.name);
                }
            }

            // Access level and visibility are converted by numeric cast, so the request enums and
            // the base enums must use the same underlying numbers; a number with no named member
            // passes through unchecked.
            return new MachineObjectDescriptionData(
                xmlData.name,
                (AccessLevels)xmlData.accessLevel, 
                (VisibilityLevels)xmlData.visibility, 
                xmlData.category, 
                pDescriptions, 
                capabilityDescriptions,
                xmlData.@namespace);
        }

        /// <summary>
        /// Maps request access flags to base flags one flag at a time: each request bit is tested
        /// and the base flag of the same name is OR-ed in. Unlike a plain cast, this does not
        /// depend on the two enums using the same numbers, and request bits with no test are
        /// dropped. For example, LaboratoryAssistant | ServiceTechnician in the request yields
        /// LaboratoryAssistant | ServiceTechnician in the base enum.
        /// </summary>
        internal static AccessLevels ToAccessLevels(Request.AccessLevels accessLevels) {
            // Starts from the zero value, so only the flags matched below end up in the result.
            var accessLevel = (AccessLevels)0;
            if((accessLevels & Request.AccessLevels.None) == Request.AccessLevels.None) {
                accessLevel |= AccessLevels.None;
            }
            if((accessLevels & Request.AccessLevels.LaboratoryAssistant) == Request.AccessLevels.LaboratoryAssistant) {
                accessLevel |= AccessLevels.LaboratoryAssistant;
            }
            if((accessLevels & Request.AccessLevels.LaboratorySupervisor) == Request.AccessLevels.LaboratorySupervisor) {
                accessLevel |= AccessLevels.LaboratorySupervisor;
            }
            if((accessLevels & Request.AccessLevels.ServiceTechnician) == Request.AccessLevels.ServiceTechnician) {
                accessLevel |= AccessLevels.ServiceTechnician;
            }
            return accessLevel;
        }

        /// <summary>
        /// Creates a CapabilityDescriptionData.
        /// </summary>
        internal static CapabilityDescriptionData CreateCapabilityDescription(Request.CapabilityDescriptionType xmlData) {
            // A null argument is rejected up front with ArgumentNullException rather than failing
            // later on a member access.
            if(xmlData == null) {
                throw new ArgumentNullException("xmlData");
            }

            var pDescriptions = new List<IParameterDescription>();

            if(xmlData.ParameterDescriptions != null) {
                pDescriptions.AddRange(CreateParameterDescriptions(xmlData.ParameterDescriptions.Items));
            }

            // A missing InheritsFrom element becomes an empty array, so the data object always
            // receives a non-null list of inherited names.
            return new CapabilityDescriptionData(
                xmlData.name,
                xmlData.InheritsFrom ?? new string[] { },
                pDescriptions,
                (VisibilityLevels)xmlData.visibility,
                xmlData.@namespace);
        }

        #endregion

        #region Create Object Methods

        /// <summary>
        /// Creates a MachineObject.
        /// </summary>
        internal static IMachineObjectData CreateMachineObject(IMachineObjectDescriptionData descriptionObject, Request.MachineObjectType xmlData) {

            // Parameter values are resolved against descriptionObject as the
            // IParameterDescriptionContainer. A value whose name it does not know makes
            // CreateParameters throw InvalidOperationException here, before the object ID is even
            // checked.
            var parameters = new List<IParameter>();

            if(xmlData.Parameters != null) {
                parameters.AddRange(CreateParameters(descriptionObject, xmlData.Parameters.Items));
            }

            var childRefs = new List<MachineObjectReference>();

            if(xmlData.Children != null) {
                foreach(Request.ReferenceType r in xmlData.Children) {
                    // Child IDs are lenient: a missing or malformed GUID leaves Guid.Empty, and
                    // the child reference is still added with its description name and name.
                    var guid = Guid.Empty;
                    try {
                        if(r.objectId != null) {
                            guid = new Guid(r.objectId);
                        }
                    }
                    catch(FormatException) { }
                    childRefs.Add(MachineObjectReference.FromObject(
                        r.descriptionName, r.name, guid));
                }
            }

            Guid objectId;
            
            try {
                // The object's own ID is strict: a malformed GUID drops the whole object and the
                // caller receives null. Only FormatException is caught, so any other exception
                // from the Guid constructor propagates.
                objectId = new Guid(xmlData.objectId);
            }
            catch(FormatException) {
                return null;
            }

            // Teach point lists stay null when the element is absent, which keeps "none sent"
            // distinct from an empty list.
            List<Mathematics.Vector> tp = null;
            if (xmlData.TeachPoints != null) {
                tp = new List<Mathematics.Vector>();
                foreach(Request.Vector o in xmlData.TeachPoints) {
                    // Each vector's unit symbol is looked up in the UnitPool, and the x, y and z
                    // numbers go to the Vector constructor together with that unit.
                    Unit unit = UnitPool.GetUnit(o.unit);
                    tp.Add(new Mathematics.Vector(o.x, o.y, o.z, unit));
                }
            }

            List<Mathematics.Vector> tpr = null;
            // Right-head teach points are built the same way, into a separate list that is also
            // null when absent.
            if (xmlData.TeachPointsRightHead != null) {
                tpr = new List<Mathematics.Vector>();
                foreach(Request.Vector o in xmlData.TeachPointsRightHead) {
                    Unit unit = UnitPool.GetUnit(o.unit);
                    tpr.Add(new Mathematics.Vector(o.x, o.y, o.z, unit));
                }
            }

            return new MachineObjectData(
                descriptionObject,
                objectId,
                xmlData.name,
                parameters,
                childRefs,
                tp,
                tpr,
                xmlData.hasError);
        }

        /// <summary>
        /// Creates a MachineObjectTree.
        /// </summary>
        internal static MachineObjectTree CreateMachineObjectTree(Request.MachineObjectTreeType xmlObject) {
            // A null node is rejected with ArgumentNullException; this applies to the root and
            // also to any null item met in a child array during the recursion below.
            if(xmlObject == null) {
                throw new ArgumentNullException("xmlObject");
            }

            Guid objectId;

            // A malformed ID is not tolerated here: it becomes an XmlException, which aborts
            // building the whole tree, including every ancestor still being built up the call
            // stack.
            try {
                objectId = new Guid(xmlObject.objectId);
            }
            catch(FormatException) {
                throw new System.Xml.XmlException("Invalid GUID received.");
            }

            // Each tree node holds only a reference (description, name and ID), not the full
            // object data.
            var machineObject = new MachineObjectTree(MachineObjectReference.FromObject(xmlObject.description, xmlObject.name, objectId));

            if (xmlObject.MachineObjectTree != null) {
                // Children are built recursively, depth first, and added in document order, so
                // recursion depth equals the depth of the XML tree.
                foreach (Request.MachineObjectTreeType child in xmlObject.MachineObjectTree) {
                    var childObject = CreateMachineObjectTree(child);
                    machineObject.AddChild(childObject);
                }
            }

            return machineObject;
        }

        /// <summary>
        /// Creates an ActivityDescription.
        /// </summary>
        internal static IActivityDescriptionData CreateActivityDescription(Request.ActivityDescriptionType xmlData) {

            // Parameter descriptions are split into two lists by the HideConfirmation attribute
            // flag, and document order is kept within each list.
            var pDescriptions = new List<IParameterDescription>();
            var hiddenPDescriptions = new List<IParameterDescription>();

            if (xmlData.ParameterDescriptions != null) {
                var pDescs = CreateParameterDescriptions(xmlData.ParameterDescriptions.Items);
                foreach (IParameterDescription pd in pDescs) {
                    // A description counts as hidden when its attributes include HideConfirmation,
                    // whatever other flags are also set. HideConfirmation combined with any other
                    // flag goes to hiddenPDescriptions, and a description without it goes to
                    // pDescriptions.
                    if ((pd.Attributes & ParameterAttributes.HideConfirmation) == ParameterAttributes.HideConfirmation) {
                        hiddenPDescriptions.Add(pd);
                    }
                    else {
                        pDescriptions.Add(pd);
                    }
                }
            }

            var capabilityDescriptions = new List<string>();

            if (xmlData.Capabilities != null) {
                foreach (Request.CapabilitiesTypeCapability c in xmlData.Capabilities) {
                    capabilityDescriptions.Add(c.name);
                }
            }

            // Characteristics, like access level and visibility, are converted by numeric cast, so
            // the two enums must share the same numbers.
            return new ActivityDescriptionData(
                xmlData.name,
                (AccessLevels)xmlData.accessLevel,
                (VisibilityLevels)xmlData.visibility,
                (ActivityCharacteristics)xmlData.characteristics,
                pDescriptions,
                hiddenPDescriptions,
                capabilityDescriptions,
                xmlData.@namespace);
        }

        #endregion

        #region Create Parameter methods

        /// <summary>
        /// Creates an Enumerator iterating through IParameters from Xml request parameter types
        /// by creating the objects and then delivering that collection.
        /// 
        /// NOTE: The descriptions are stored in the container!!!
        /// 
        /// </summary>
        private static IEnumerable<IParameter> CreateParameters(IParameterDescriptionContainer container, IEnumerable<Request.ParameterType> xmlParameters) {
            // Iteration is lazy: nothing is converted until the caller enumerates. Each caller
            // here does so at once through AddRange, so the exceptions below surface at that call
            // and the partly filled list is lost with it.
            if (xmlParameters != null) {
                foreach (Request.ParameterType xmlParameter in xmlParameters) {

                    // Values are matched to descriptions by name only. The description then builds
                    // the typed parameter from the boxed value via CreateParameterFromObject, so
                    // the description's type decides how the value is interpreted.
                    IParameterDescription paramDesc = container.GetParameterDescription(xmlParameter.name);

                    if (paramDesc == null) {
                        throw new InvalidOperationException(
                            "Parameter received without matching ParameterDescription");
                    }

                    // The type checks run in this order and the first match wins; each branch
                    // reads only the value field of its own request type.
                    if (xmlParameter is Request.IntParameterType) {
                        var xmlIntParameter = xmlParameter as Request.IntParameterType;
                        yield return paramDesc.CreateParameterFromObject(xmlIntParameter.value);
                    }
                    else if (xmlParameter is Request.BooleanParameterType) {
                        var xmlBooleanParameter = xmlParameter as Request.BooleanParameterType;
                        yield return paramDesc.CreateParameterFromObject(xmlBooleanParameter.value);
                    }
                    else if (xmlParameter is Request.StringParameterType) {
                        var xmlStringParameter = xmlParameter as Request.StringParameterType;
                        yield return paramDesc.CreateParameterFromObject(xmlStringParameter.value);
                    }
                    else if (xmlParameter is Request.DoubleParameterType) {
                        var xmlDoubleParameter = xmlParameter as Request.DoubleParameterType;
                        yield return paramDesc.CreateParameterFromObject(xmlDoubleParameter.value);
                    }
                    else if (xmlParameter is Request.FloatParameterType) {
                        var xmlFloatParameter = xmlParameter as Request.FloatParameterType;
                        yield return paramDesc.CreateParameterFromObject(xmlFloatParameter.value);
                    }
                    else if (xmlParameter is Request.ReferenceParameterType) {
                        var xmlReferenceParameter = xmlParameter as Request.ReferenceParameterType;
                        // A missing Reference element yields a parameter created from null rather
                        // than an exception. Otherwise CreateMachineObjectReference applies its
                        // name, description and capability rules.
                        yield return paramDesc.CreateParameterFromObject(
                            xmlReferenceParameter.Reference != null ? CreateMachineObjectReference(xmlReferenceParameter.Reference) : null);
                    }
                    else if (xmlParameter is Request.PositionParameterType) {
                        var xmlPositionParameter = xmlParameter as Request.PositionParameterType;
                        // A null or empty unit symbol is normalised to the empty string before the
                        // Vector is built. The Vector element itself is read without a null check,
                        // so every position parameter must carry one.
                        yield return paramDesc.CreateParameterFromObject(
                            new Mathematics.Vector(
                            xmlPositionParameter.Vector.x,
                            xmlPositionParameter.Vector.y,
                            xmlPositionParameter.Vector.z,
                            String.IsNullOrEmpty(xmlPositionParameter.Vector.unit) ? "" : xmlPositionParameter.Vector.unit));
                    }
                    else if (xmlParameter is Request.CuboidParameterType) {
                        var xmlCuboidParameter = xmlParameter as Request.CuboidParameterType;
                        // The cuboid's position (x, y, z) and its size (width, depth, height)
                        // become two vectors that share the cuboid's single unit symbol,
                        // normalised to the empty string when missing.
                        yield return paramDesc.CreateParameterFromObject(
                            new Base.Mathematics.Cuboid(
                                new Mathematics.Vector(
                                xmlCuboidParameter.Cuboid.x, 
                                xmlCuboidParameter.Cuboid.y, 
                                xmlCuboidParameter.Cuboid.z,
                                String.IsNullOrEmpty(xmlCuboidParameter.Cuboid.unit) ? "" : xmlCuboidParameter.Cuboid.unit),
                                new Mathematics.Vector(
                                xmlCuboidParameter.Cuboid.width,
                                xmlCuboidParameter.Cuboid.depth,
                                xmlCuboidParameter.Cuboid.height,
                                String.IsNullOrEmpty(xmlCuboidParameter.Cuboid.unit) ? "" : xmlCuboidParameter.Cuboid.unit)));
                    }
                    else if (xmlParameter is Request.DateTimeParameterType) {
                        var xmlDateTimeParameter = xmlParameter as Request.DateTimeParameterType;
                        yield return paramDesc.CreateParameterFromObject(xmlDateTimeParameter.value);
                    }
                    else {
                        // Any other parameter type stops the enumeration with ArgumentException,
                        // and the caller loses parameters already yielded before it.
                        throw new ArgumentException("unsupported ParameterType: " + xmlParameter);
                    }
                }
            }
        }
                

        /// <summary>
        /// Creates an IParameterDescription from XML object.
        /// </summary>
        private static IParameterDescription CreateParameterDescription(Request.IntParameterDescriptionType xmlParameter) {
            // Builds an int description by copying flags and settings into a ParameterFactory and
            // then calling Create. The float, double and DateTime overloads below follow the same
            // steps with their own value types.
            var pFactory = new ParameterFactory<int>();

            #region Simple sets

            pFactory.HasDefault = xmlParameter.hasDefault;
            pFactory.HasBounds = xmlParameter.hasBounds;
            pFactory.Attributes = (ParameterAttributes)xmlParameter.attributes;
            pFactory.IncrementValue = xmlParameter.incrementValue;
            pFactory.AccessLevel = (AccessLevels)xmlParameter.accessLevel;
            pFactory.Visibility = (VisibilityLevels)xmlParameter.visibility;

            #endregion

            // Get unit ; if not provided, use default SI prefix
            if (xmlParameter.Unit != null) {
                // When the Unit element is absent, the factory's Unit is left untouched; otherwise
                // the symbol and precision are looked up in the UnitPool.
                pFactory.Unit = Units.UnitPool.GetUnit(xmlParameter.Unit.symbol, xmlParameter.Unit.precision);
            }

            // workaround: create enumeration without adding lists
            if (xmlParameter.Enumeration != null && xmlParameter.Enumeration.Length > 0) {
                // An enumeration is attached only when at least one option arrives, so an empty
                // array and a missing element both leave the factory without one. Options keep
                // document order.
                var enumeration = new Enumeration<int>();
                foreach (Request.IntParameterDescriptionTypeOption option in xmlParameter.Enumeration) {
                    enumeration.AddOption(option.value, option.name);
                }
                pFactory.Enumeration = enumeration;
            }

            // The default is copied only when hasDefault is set; otherwise a defaultValue present
            // in the request is ignored.
            if (xmlParameter.hasDefault) {
                pFactory.DefaultValue = xmlParameter.defaultValue;
            }

            // Both bounds are copied only when hasBounds is set, so they always travel as a pair.
            if (xmlParameter.hasBounds) {
                pFactory.MinValue = xmlParameter.minValue;
                pFactory.MaxValue = xmlParameter.maxValue;
            }

            // A null displayName falls back to the parameter name, while an empty string is kept
            // as is.
            return pFactory.Create(xmlParameter.name, xmlParameter.displayName ?? xmlParameter.name);
        }

        /// <summary>
        /// Creates an IParameterDescription from XML object.
        /// </summary>
        private static IParameterDescription CreateParameterDescription(Request.FloatParameterDescriptionType xmlParameter) {
            // Same sequence as the int overload, with float values and float enumeration options.
            var pFactory = new ParameterFactory<float>();

            #region Simple sets

            pFactory.HasDefault = xmlParameter.hasDefault;
            pFactory.HasBounds = xmlParameter.hasBounds;
            pFactory.Attributes = (ParameterAttributes)xmlParameter.attributes;
            pFactory.IncrementValue = xmlParameter.incrementValue;
            pFactory.AccessLevel = (AccessLevels)xmlParameter.accessLevel;
            pFactory.Visibility = (VisibilityLevels)xmlParameter.visibility;

            #endregion

            // Get unit ; if not provided, use default SI prefix
            if (xmlParameter.Unit != null) {
                pFactory.Unit = Units.UnitPool.GetUnit(xmlParameter.Unit.symbol, xmlParameter.Unit.precision);
            }

            // workaround: create enumeration without adding lists
            if (xmlParameter.Enumeration != null && xmlParameter.Enumeration.Length > 0) {
                var enumeration = new Enumeration<float>();
                foreach (Request.FloatParameterDescriptionTypeOption option in xmlParameter.Enumeration) {
                    enumeration.AddOption(option.value, option.name);
                }
                pFactory.Enumeration = enumeration;
            }

            if (xmlParameter.hasDefault) {
                pFactory.DefaultValue = xmlParameter.defaultValue;
            }

            if (xmlParameter.hasBounds) {
                pFactory.MinValue = xmlParameter.minValue;
                pFactory.MaxValue = xmlParameter.maxValue;
            }

            return pFactory.Create(xmlParameter.name, xmlParameter.displayName ?? xmlParameter.name);
        }


        /// <summary>
        /// Creates an IParameterDescription from XML object.
        /// </summary>
        private static IParameterDescription CreateParameterDescription(Request.DoubleParameterDescriptionType xmlParameter) {
            // Same sequence as the int overload, with double values and double enumeration
            // options.
            var pFactory = new ParameterFactory<double>();

            #region Simple sets

            pFactory.HasDefault = xmlParameter.hasDefault;
            pFactory.HasBounds = xmlParameter.hasBounds;
            pFactory.Attributes = (ParameterAttributes)xmlParameter.attributes;
            pFactory.IncrementValue = xmlParameter.incrementValue;
            pFactory.AccessLevel = (AccessLevels)xmlParameter.accessLevel;
            pFactory.Visibility = (VisibilityLevels)xmlParameter.visibility;

            #endregion

            // Get unit ; if not provided, use default SI prefix
            if (xmlParameter.Unit != null) {
                pFactory.Unit = Units.UnitPool.GetUnit(xmlParameter.Unit.symbol, xmlParameter.Unit.precision);
            }

            // workaround: create enumeration without adding lists
            if (xmlParameter.Enumeration != null && xmlParameter.Enumeration.Length > 0) {
                var enumeration = new Enumeration<double>();
                foreach (Request.DoubleParameterDescriptionTypeOption option in xmlParameter.Enumeration) {
                    enumeration.AddOption(option.value, option.name);
                }
                pFactory.Enumeration = enumeration;
            }

            if (xmlParameter.hasDefault) {
                pFactory.DefaultValue = xmlParameter.defaultValue;
            }

            if (xmlParameter.hasBounds) {
                pFactory.MinValue = xmlParameter.minValue;
                pFactory.MaxValue = xmlParameter.maxValue;
            }

            return pFactory.Create(xmlParameter.name, xmlParameter.displayName ?? xmlParameter.name);
        }

        /// <summary>
        /// Same sequence as the int overload with DateTime values, except there is no unit lookup,
        /// so a DateTime description gets no Unit from the request.
        /// </summary>
        private static IParameterDescription CreateParameterDescription(Request.DateTimeParameterDescriptionType xmlParameter) {
            var pFactory = new ParameterFactory<DateTime>();

            pFactory.HasDefault = xmlParameter.hasDefault;
            pFactory.HasBounds = xmlParameter.hasBounds;
            pFactory.Attributes = (ParameterAttributes)xmlParameter.attributes;
            pFactory.IncrementValue = xmlParameter.incrementValue;
            pFactory.AccessLevel = (AccessLevels)xmlParameter.accessLevel;
            pFactory.Visibility = (VisibilityLevels)xmlParameter.visibility;

            // workaround: create enumeration without adding lists
            if (xmlParameter.Enumeration != null && xmlParameter.Enumeration.Length > 0) {
                var enumeration = new Enumeration<DateTime>();
                foreach (Request.DateTimeParameterDescriptionTypeOption option in xmlParameter.Enumeration) {
                    enumeration.AddOption(option.value, option.name);
                }
                pFactory.Enumeration = enumeration;
            }

            if (xmlParameter.hasDefault) {
                pFactory.DefaultValue = xmlParameter.defaultValue;
            }

            if (xmlParameter.hasBounds) {
                pFactory.MinValue = xmlParameter.minValue;
                pFactory.MaxValue = xmlParameter.maxValue;
            }

            return pFactory.Create(xmlParameter.name, xmlParameter.displayName ?? xmlParameter.name);
        }

        /// <summary>
        /// Position descriptions carry Vector values. Unlike the scalar overloads, they have no
        /// enumeration, and the increment is built from its own vector element.
        /// </summary>
        private static IParameterDescription CreateParameterDescription(Request.PositionParameterDescriptionType xmlParameter) {
            var pFactory = new ParameterFactory<Mathematics.Vector>();

            #region Simple sets

            pFactory.HasDefault = xmlParameter.hasDefault;
            pFactory.HasBounds = xmlParameter.hasBounds;
            pFactory.Attributes = (ParameterAttributes)xmlParameter.attributes;
            pFactory.AccessLevel = (AccessLevels)xmlParameter.accessLevel;
            pFactory.Visibility = (VisibilityLevels)xmlParameter.visibility;

            #endregion

            // Get unit ; if not provided, use default SI prefix
            if (xmlParameter.Unit != null) {
                // The description's Unit comes from GetUnit with symbol and precision, whereas the
                // default, bound and increment vectors below each use GetSIUnit on their own unit
                // string.
                pFactory.Unit = Units.UnitPool.GetUnit(xmlParameter.Unit.symbol, xmlParameter.Unit.precision);
            }

            // HasDefault was copied from the request just above, so this test equals
            // xmlParameter.hasDefault; the DefaultValue element is read only in that case.
            if (pFactory.HasDefault) {
                pFactory.DefaultValue = new Mathematics.Vector(
                    xmlParameter.DefaultValue.x,
                    xmlParameter.DefaultValue.y,
                    xmlParameter.DefaultValue.z,
                    Units.UnitPool.GetSIUnit(xmlParameter.DefaultValue.unit));
            }

            // The MinValue and MaxValue elements are read only when bounds are flagged, and each
            // carries its own unit string.
            if (pFactory.HasBounds) {
                pFactory.MinValue = new Mathematics.Vector(
                    xmlParameter.MinValue.x,
                    xmlParameter.MinValue.y,
                    xmlParameter.MinValue.z,
                    Units.UnitPool.GetSIUnit(xmlParameter.MinValue.unit));
                pFactory.MaxValue = new Mathematics.Vector(
                    xmlParameter.MaxValue.x,
                    xmlParameter.MaxValue.y,
                    xmlParameter.MaxValue.z,
                    Units.UnitPool.GetSIUnit(xmlParameter.MaxValue.unit));
            }

            // The increment is set unconditionally, so every position description must carry an
            // IncrementValue element, or this line throws NullReferenceException.
            pFactory.IncrementValue = new Mathematics.Vector(
                  xmlParameter.IncrementValue.x,
                  xmlParameter.IncrementValue.y,
                  xmlParameter.IncrementValue.z,
                  Units.UnitPool.GetSIUnit(xmlParameter.IncrementValue.unit));

            return pFactory.Create(xmlParameter.name, xmlParameter.displayName ?? xmlParameter.name);
        }

        /// <summary>
        /// Cuboid descriptions follow the position overload, but every value is a Cuboid built from
        /// two vectors: the origin (x, y, z) and the size (width, depth, height).
        /// </summary>
        private static IParameterDescription CreateParameterDescription(Request.CuboidParameterDescriptionType xmlParameter) {
            var pFactory = new ParameterFactory<Mathematics.Cuboid>();

            #region Simple sets

            pFactory.HasDefault = xmlParameter.hasDefault;
            pFactory.HasBounds = xmlParameter.hasBounds;
            pFactory.Attributes = (ParameterAttributes)xmlParameter.attributes;
            pFactory.AccessLevel = (AccessLevels)xmlParameter.accessLevel;
            pFactory.Visibility = (VisibilityLevels)xmlParameter.visibility;

            #endregion

            // Get unit ; if not provided, use default SI prefix
            if (xmlParameter.Unit != null) {
                pFactory.Unit = Units.UnitPool.GetUnit(xmlParameter.Unit.symbol, xmlParameter.Unit.precision);
            }

            if (pFactory.HasDefault) {
                // Both vectors of one cuboid value take that value's unit, so origin and size
                // always share a unit.
                pFactory.DefaultValue = new Mathematics.Cuboid(
                    new Mathematics.Vector(xmlParameter.DefaultValue.x, xmlParameter.DefaultValue.y, xmlParameter.DefaultValue.z,
                        Units.UnitPool.GetSIUnit(xmlParameter.DefaultValue.unit)),
                    new Mathematics.Vector(xmlParameter.DefaultValue.width, xmlParameter.DefaultValue.depth, xmlParameter.DefaultValue.height,
                        Units.UnitPool.GetSIUnit(xmlParameter.DefaultValue.unit))
                );
            }

            if (pFactory.HasBounds) {
                pFactory.MinValue = new Mathematics.Cuboid(
                    new Mathematics.Vector(xmlParameter.MinValue.x, xmlParameter.MinValue.y, xmlParameter.MinValue.z,
                        Units.UnitPool.GetSIUnit(xmlParameter.MinValue.unit)),
                    new Mathematics.Vector(xmlParameter.MinValue.width, xmlParameter.MinValue.depth, xmlParameter.MinValue.height,
                        Units.UnitPool.GetSIUnit(xmlParameter.MinValue.unit))
                );
                pFactory.MaxValue = new Mathematics.Cuboid(
                    new Mathematics.Vector(xmlParameter.MaxValue.x, xmlParameter.MaxValue.y, xmlParameter.MaxValue.z,
                        Units.UnitPool.GetSIUnit(xmlParameter.MaxValue.unit)),
                    new Mathematics.Vector(xmlParameter.MaxValue.width, xmlParameter.MaxValue.depth, xmlParameter.MaxValue.height,
                        Units.UnitPool.GetSIUnit(xmlParameter.MaxValue.unit))
                );
            }

            // As with positions, the increment is always read, so the IncrementValue element must
            // be present.
            pFactory.IncrementValue = new Mathematics.Cuboid(
                new Mathematics.Vector(xmlParameter.IncrementValue.x, xmlParameter.IncrementValue.y, xmlParameter.IncrementValue.z,
                    Units.UnitPool.GetSIUnit(xmlParameter.IncrementValue.unit)),
                new Mathematics.Vector(xmlParameter.IncrementValue.width, xmlParameter.IncrementValue.depth, xmlParameter.IncrementValue.height,
                    Units.UnitPool.GetSIUnit(xmlParameter.IncrementValue.unit))
            );

            return pFactory.Create(xmlParameter.name, xmlParameter.displayName ?? xmlParameter.name);
        }


        /// <summary>
        /// String descriptions have no unit or increment. HasBounds is copied, but no bound values
        /// are read.
        /// </summary>
        private static IParameterDescription CreateParameterDescription(Request.StringParameterDescriptionType xmlParameter) {
            var pFactory = new ParameterFactory<string>();

            #region Simple sets

            pFactory.HasDefault = xmlParameter.hasDefault;
            pFactory.HasBounds = xmlParameter.hasBounds;
            pFactory.Attributes = (ParameterAttributes)xmlParameter.attributes;
            pFactory.AccessLevel = (AccessLevels)xmlParameter.accessLevel;
            pFactory.Visibility = (VisibilityLevels)xmlParameter.visibility;

            #endregion

            // workaround: create enumeration without adding lists
            if (xmlParameter.Enumeration != null &&
                xmlParameter.Enumeration.Option != null &&
                xmlParameter.Enumeration.Option.Length > 0) {

                // Options here are nested under Enumeration.Option, so both levels are checked for
                // null, and at least one option is needed before an enumeration is built.
                var enumeration = new Enumeration<string>();
                foreach (var option in xmlParameter.Enumeration.Option) {
                    enumeration.AddOption(option.value, option.name);
                }
                pFactory.Enumeration = enumeration;
            }

            if (xmlParameter.hasDefault) {
                pFactory.DefaultValue = xmlParameter.defaultValue;
            }

            return pFactory.Create(xmlParameter.name, xmlParameter.displayName ?? xmlParameter.name);
        }

        /// <summary>
        /// Boolean descriptions take the scalar path without unit, increment or bound values,
        /// though HasBounds is still copied to the factory.
        /// </summary>
        private static IParameterDescription CreateParameterDescription(Request.BooleanParameterDescriptionType xmlParameter) {
            var pFactory = new ParameterFactory<bool>();

            #region Simple sets

            pFactory.HasDefault = xmlParameter.hasDefault;
            pFactory.HasBounds = xmlParameter.hasBounds;
            pFactory.Attributes = (ParameterAttributes)xmlParameter.attributes;
            pFactory.AccessLevel = (AccessLevels)xmlParameter.accessLevel;
            pFactory.Visibility = (VisibilityLevels)xmlParameter.visibility;

            #endregion

            // workaround: create enumeration without adding lists
            if (xmlParameter.Enumeration != null && xmlParameter.Enumeration.Length > 0) {
                var enumeration = new Enumeration<bool>();
                foreach (Request.BooleanParameterDescriptionTypeOption option in xmlParameter.Enumeration) {
                    enumeration.AddOption(option.value, option.name);
                }
                pFactory.Enumeration = enumeration;
            }

            if (xmlParameter.hasDefault) {
                pFactory.DefaultValue = xmlParameter.defaultValue;
            }

            return pFactory.Create(xmlParameter.name, xmlParameter.displayName ?? xmlParameter.name);
        }


        /// <summary>
        /// Reference descriptions list their allowed targets as enumeration options. Each option's
        /// reference becomes a MachineObjectReference by precedence: object ID first, then name,
        /// then capability, then plain description.
        /// </summary>
        private static IParameterDescription CreateParameterDescription(Request.ReferenceParameterDescriptionType xmlParameter) {
            var pFactory = new ParameterFactory<MachineObjectReference>();

            #region Simple sets

            pFactory.HasDefault = xmlParameter.hasDefault;
            pFactory.HasBounds = xmlParameter.hasBounds;
            pFactory.Attributes = (ParameterAttributes)xmlParameter.attributes;
            pFactory.AccessLevel = (AccessLevels)xmlParameter.accessLevel;
            pFactory.Visibility = (VisibilityLevels)xmlParameter.visibility;

            #endregion

            // workaround: create enumeration without adding lists
            if (xmlParameter.Enumeration != null &&
                xmlParameter.Enumeration.Option != null &&
                xmlParameter.Enumeration.Option.Length > 0) {

                var enumeration = new Enumeration<MachineObjectReference>();

                foreach (Request.ReferenceParameterDescriptionTypeEnumerationOption optionData in xmlParameter.Enumeration.Option) {
                    if (optionData.Reference != null) {

                        // The GUID is parsed outside any try block, so a malformed objectId throws
                        // FormatException out of this method.
                        Guid guid =
                            (optionData.Reference.objectId != null) ? new Guid(optionData.Reference.objectId) : Guid.Empty;
                        // A missing description name becomes the empty string, so StartsWith below
                        // never sees null.
                        string descriptionName = optionData.Reference.descriptionName ?? string.Empty;
                        bool isCapability = false;

                        // "Capability:" is 11 characters, so Substring(11, Length - 11) keeps the
                        // rest; for example "Capability:Grip" becomes "Grip" and isCapability is
                        // set. The stripped name is also what the object-ID and name branches
                        // receive.
                        if (descriptionName.StartsWith("Capability:")) {
                            isCapability = true;
                            descriptionName = descriptionName.Substring(11, descriptionName.Length - 11);
                        }

                        // An object ID takes precedence: the option names the concrete object by
                        // description, name and GUID, even when the description carried the
                        // capability prefix.
                        if (optionData.Reference.objectId != null) {
                            enumeration.AddOption(
                                MachineObjectReference.FromObject(descriptionName, optionData.Reference.name, guid),
                                optionData.name);
                        }
                        else if (optionData.Reference.name != null) {
                            // Without an ID but with a name, the option references the object by
                            // description name and name only.
                            enumeration.AddOption(
                                MachineObjectReference.FromObject(descriptionName, optionData.Reference.name),
                                optionData.name);
                        }
                        else if (isCapability) {
                            // The capability flag matters only when neither ID nor name is
                            // present; the option then becomes a capability reference built from
                            // the stripped name.
                            enumeration.AddOption(MachineObjectReference.FromCapability(descriptionName), optionData.name);
                        }
                        else {
                            // Otherwise the option refers to the description name alone, which may
                            // be the empty string.
                            enumeration.AddOption(MachineObjectReference.FromDescription(descriptionName), optionData.name);
                        }
                    }
                    else {
                        // An option without a Reference element is still added, with its display
                        // name and a null value.
                        enumeration.AddOption(null, optionData.name);
                    }

                }

                pFactory.Enumeration = enumeration;
            }

            if (xmlParameter.hasDefault) {
                // The default is an index into the options in document order, counting null-value
                // options. For example, defaultValueIndex 1 with options [null, A, B] selects A.
                // This assumes an enumeration was built above.
                pFactory.DefaultValue = pFactory.Enumeration.GetEnumValue(xmlParameter.defaultValueIndex);
            }

            return pFactory.Create(xmlParameter.name, xmlParameter.displayName ?? xmlParameter.name);
        }

        
        /// <summary>
        /// Dispatches each request description to the overload for its runtime type. Iteration is
        /// lazy, so an unsupported type throws ArgumentException only when reached, after earlier
        /// items were already yielded.
        /// </summary>
        private static IEnumerable<IParameterDescription> CreateParameterDescriptions(IEnumerable<Request.ParameterDescriptionType> xmlDescriptions) {
            if (xmlDescriptions != null) {
                // Items are typed as object, tested with is and then cast with as, so each branch
                // calls the overload for that exact request type.
                foreach (object o in xmlDescriptions) {

                    if (o is Request.IntParameterDescriptionType) {
                        yield return CreateParameterDescription(o as Request.IntParameterDescriptionType);
                    }
                    else if (o is Request.BooleanParameterDescriptionType) {
                        yield return CreateParameterDescription(o as Request.BooleanParameterDescriptionType);
                    }
                    else if (o is Request.StringParameterDescriptionType) {
                        yield return CreateParameterDescription(o as Request.StringParameterDescriptionType);
                    }
                    else if (o is Request.DoubleParameterDescriptionType) {
                        yield return CreateParameterDescription(o as Request.DoubleParameterDescriptionType);
                    }
                    else if (o is Request.FloatParameterDescriptionType) {
                        yield return CreateParameterDescription(o as Request.FloatParameterDescriptionType);
                    }
                    else if (o is Request.ReferenceParameterDescriptionType) {
                        yield return CreateParameterDescription(o as Request.ReferenceParameterDescriptionType);
                    }
                    else if (o is Request.PositionParameterDescriptionType) {
                        yield return CreateParameterDescription(o as Request.PositionParameterDescriptionType);
                    }
                    else if (o is Request.CuboidParameterDescriptionType) {
                        yield return CreateParameterDescription(o as Request.CuboidParameterDescriptionType);
                    }
                    else if (o is Request.DateTimeParameterDescriptionType) {
                        yield return CreateParameterDescription(o as Request.DateTimeParameterDescriptionType);
                    }
                    else {
                        throw new ArgumentException("unsupported ParameterDescriptionType: " + o);
                    }
                }
            }
        }

        #endregion

        #region Activity

        /// <summary>
        /// Parameter values are matched by name against activityDescription, so it must be this
        /// activity's description; an unknown value name throws InvalidOperationException.
        /// </summary>
        public static IActivityData CreateActivity(IActivityDescriptionData activityDescription, Request.ActivityType xmlData) {

            var parameters = new List<IParameter>();

            if (xmlData.Parameters != null) {
                parameters.AddRange(CreateParameters(activityDescription, xmlData.Parameters.Items));
            }

            return new ActivityData(activityDescription, parameters);
        }

        /// <summary>
        /// Builds an activity result from its parameter values plus an optional runtime error; with
        /// no RuntimeError element, the result carries null.
        /// </summary>
        public static IActivityResultData CreateActivityResult(IActivityDescriptionData activityDescription, Request.ActivityResultType xmlData) {
            var parameters = new List<IParameter>();
            if (xmlData.Parameters != null) {
                parameters.AddRange(CreateParameters(activityDescription, xmlData.Parameters.Items));
            }

            PalActivityRuntimeError runtimeError = null;
            if (xmlData.RuntimeError != null) {
                runtimeError = CreateActivityRuntimeError(xmlData.RuntimeError);
            }

            return new ActivityResultData(activityDescription, runtimeError, parameters);
        }

        /// <summary>
        /// Converts an activity result's error payload into a PalActivityRuntimeError object, which
        /// is returned, not thrown.
        /// </summary>
        private static Exceptions.PalActivityRuntimeError CreateActivityRuntimeError(Request.ActivityResultTypeRuntimeError runtimeError) {
            var messageArguments = new List<object>();

            // Args itself is dereferenced directly, so a runtime error must carry an Args element;
            // only its Items may be null, which gives no arguments. Each argument goes through
            // ToFormattableArgument.
            foreach (object o in runtimeError.Args.Items ?? new object[]{}) {
                messageArguments.Add(ToFormattableArgument(o));
            }

            // The reason falls back to UnknownError when the string is null or names no PalError
            // member, since the bare catch swallows every failure. Enum.Parse is case-sensitive
            // here and also accepts a numeric string, returning that number as a PalError even
            // when no member defines it.
            var reason = PalError.UnknownError;

            try { 
                reason = (PalError)Enum.Parse(typeof(PalError), runtimeError.reason);
            } catch {}

            return new Exceptions.PalActivityRuntimeError(
                runtimeError.message,
                reason,
                runtimeError.key,
                messageArguments.ToArray());
        }
        #endregion

        /// <summary>
        /// Builds a system message from severity, actions, presentation mode, arguments and an
        /// optional error code; severity and the default action are validated and throw
        /// ArgumentException on bad input.
        /// </summary>
        public static Messaging.ISystemMessage CreateSystemMessage(Request.SystemMessageType xmlData) {
            #region Severity

            // Error is only a starting value: every accepted severity overwrites it and any other
            // value throws, so it never leaves the switch unchanged.
            var severity = Messaging.SystemMessageSeverity.Error;
            switch (xmlData.messageType)
            {
                case Request.MessageSeverity.Error:
                    severity = Messaging.SystemMessageSeverity.Error;
                    break;
                case Request.MessageSeverity.Info:
                    severity = Messaging.SystemMessageSeverity.Info;
                    break;
                case Request.MessageSeverity.ActivityConfirmation:
                    severity = Messaging.SystemMessageSeverity.ActivityConfirmation;
                    break;
                case Request.MessageSeverity.Warning:
                    severity = Messaging.SystemMessageSeverity.Warning;
                    break;
                default:
                    throw new ArgumentException("unsupported message severity");
            }

            #endregion

            #region Actions

            var actions = new List<Messaging.MessageAction>();
            
            // Actions is iterated without a null check, so every message must carry an Actions
            // element. Each action pairs its localized text with its action value, in document
            // order.
            foreach (Request.SystemMessageTypeAction o in xmlData.Actions) {
                actions.Add(new Messaging.MessageAction(o.localizedAction, o.action));
            }

            // defaultAction must index an existing action. With three actions, only 0, 1 and 2
            // pass; with no actions, every index fails, so a message needs at least one action.
            if (xmlData.defaultAction < 0 || xmlData.defaultAction >= actions.Count) {
                throw new ArgumentException("invalid defaultAction index");
            }

            var id = xmlData.id;

            #endregion

            #region Presentation

            // Only a displayMode string exactly equal to the Notification member's name gives
            // Notification; any other text, including null, falls back to Dialog.
            var displayMode = (xmlData.displayMode == Messaging.SystemMessageDisplayMode.Notification.ToString())
                ? Messaging.SystemMessageDisplayMode.Notification
                : Messaging.SystemMessageDisplayMode.Dialog;

            #endregion

            #region Arguments

            var arguments = new List<object>();

            // Both the Arguments element and its Items may be missing, and either case gives an
            // empty argument list.
            foreach (object o in xmlData.Arguments != null && xmlData.Arguments.Items != null ? xmlData.Arguments.Items : new object[] { }) {
                arguments.Add(ToFormattableArgument(o));
            }

            #endregion

            Messaging.ISystemMessage systemMessage = null;

            // The bare catch covers both the error code parse and the first constructor. A null or
            // unknown errorCode, or any exception from that constructor, falls back to the
            // overload without an error code, which receives the same other values.
            try {
                var converted = (PalError)Enum.Parse(typeof(PalError), xmlData.errorCode);
                systemMessage = new Messaging.SystemMessage(id, severity, converted, displayMode, actions[xmlData.defaultAction], actions.ToArray(), xmlData.localizationKey,
                    arguments.ToArray());
            }
            catch {
                systemMessage = new Messaging.SystemMessage(id, severity, displayMode, actions[xmlData.defaultAction], actions.ToArray(), xmlData.localizationKey,
                    arguments.ToArray());
            }

            return systemMessage;
        }

        /// <summary>
        /// Converts one message argument for formatting. Quantities from the request become
        /// Units.Quantity objects or a placeholder string, and every other object, including null,
        /// is returned unchanged.
        /// </summary>
        public static object ToFormattableArgument(object argument) {
            var quantity = argument as Request.StatusMessageEventArgsTypeQuantity;

            if (quantity != null) {
                if(string.IsNullOrEmpty(quantity.displayUnit)) {
                    // No unit specified - return a quantity with the SI value
                    return new Units.Quantity(quantity.Value, "");
                }
                // quantity.Value is in SI units and is converted to the display unit, for example 0.005
                // in SI shown as 5 with a unit of "m" scaled by 1000. An unknown unit symbol
                // results in a placeholder string instead of an exception.
                var unit = Units.UnitPool.GetUnit(quantity.displayUnit);
                if (unit != null) {
                    return new Units.Quantity(unit.ConvertFromSI(quantity.Value), unit);
                }

                return "<unsupported>";
            }

            return argument;
        }

        public static StateDescription CreateStateDescription(Request.StateDescriptionType xmlData) {

            MachineOperationState mos;
            switch(xmlData.machineOperationState) {
                case Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StateDescriptionTypeMachineOperationState.ActivityExecution:
                    mos = MachineOperationState.ActivityExecution;
                    break;
                case Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StateDescriptionTypeMachineOperationState.OperationSetup:
                    mos = MachineOperationState.OperationSetup;
                    break;
                case Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StateDescriptionTypeMachineOperationState.BackupRestore:
                    mos = MachineOperationState.BackupRestore;
                    break;
                default:
                    throw new System.Xml.XmlException("unsupported operation state: " + xmlData.machineOperationState);
            }

            AccessMode am;

            switch(xmlData.reservationMode) {
                case Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StateDescriptionTypeReservationMode.Exclusive:
                    am = AccessMode.Exclusive;
                    break;
                case Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StateDescriptionTypeReservationMode.Shared:
                    am = AccessMode.Shared;
                    break;
                default:
                    throw new System.Xml.XmlException("unsupported reservationMode " + xmlData.reservationMode);
            }

            // Locked resources and pending actions are flag sets converted by numeric cast, so
            // their bit values must match between the request and base enums.
            var sd = new StateDescription(
                mos,
                am,
                (RobotResources)xmlData.lockedResources,
                (MachineStatePendingAction)xmlData.pendingActions);

            // Executor states are optional; each one adds a resource and state pair to the
            // description, in document order.
            if(xmlData.ActivityExecutorStates != null) {
                foreach(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StateDescriptionTypeActivityExecutorState s in
                    xmlData.ActivityExecutorStates) {
                    ActivityState state;
                    switch(s.state) {
                        case Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StateDescriptionTypeActivityExecutorStateState.ActivityRunning:
                            state = ActivityState.Running;
                            break;
                        case Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StateDescriptionTypeActivityExecutorStateState.Idle:
                            state = ActivityState.Idle;
                            break;
                        case Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StateDescriptionTypeActivityExecutorStateState.Off:
                            state = ActivityState.Off;
                            break;
                        case Telbezo.Palplus.PalPlusApi.PalPlusWebservice.StateDescriptionTypeActivityExecutorStateState.ActivityWaiting:
                            state = ActivityState.Waiting;
                            break;
                        default:
                            throw new System.Xml.XmlException("unsupported activity state: " + s.state);
                    }

                    RobotResources res;
                    // Resource names are matched exactly and case-sensitively: "LeftHead" maps to
                    // PrimaryArm, "RightHead" to SecondaryArm, and any other name, including null,
                    // to None. An unknown state, by contrast, throws.
                    if(s.resourceName == "LeftHead") {
                        res = RobotResources.PrimaryArm;
                    }
                    else if(s.resourceName == "RightHead") {
                        res = RobotResources.SecondaryArm;
                    }
                    else {
                        res = RobotResources.None;
                    }

                    // Entries with an unrecognised resource name are still added, under
                    // RobotResources.None.
                    sd.AddActivityState(res, state);
                }
            }

            return sd;
        }

        /// <summary>
        /// Builds the same four header values as CreateStateDescription, but from raw XML
        /// attributes of an event element; no executor states are read or added here.
        /// </summary>
        public static StateDescriptionEventArgs CreateStateDescriptionEventArgs(System.Xml.XmlElement element) {
            // NOTE: XSD Schema checks done when receiving.

            System.Xml.XmlAttribute osData = element.Attributes["machineOperationState"];
            // Attributes are looked up by exact name. A missing attribute yields null, and the
            // Value access below then throws NullReferenceException.
            System.Xml.XmlAttribute paData = element.Attributes["pendingActions"];

            MachineOperationState mos;
            // The attribute text must match the state names exactly, case included; anything else
            // throws XmlException naming the value.
            switch(osData.Value) {
                case "ActivityExecution":
                    mos = MachineOperationState.ActivityExecution;
                    break;
                case "OperationSetup":
                    mos = MachineOperationState.OperationSetup;
                    break;
                case "BackupRestore":
                    mos = MachineOperationState.BackupRestore;
                    break;
                default:
                    throw new System.Xml.XmlException("unsupported operation state: " + osData.Value);
            }

            System.Xml.XmlAttribute raData = element.Attributes["reservationMode"];
            
            AccessMode am;
            // Reservation mode accepts only "Shared" and "Exclusive", case-sensitive; other text
            // throws XmlException.
            switch(raData.Value) {
                case "Shared":
                    am = AccessMode.Shared;
                    break;
                case "Exclusive":
                    am = AccessMode.Exclusive;
                    break;
                default:
                    throw new System.Xml.XmlException("unsupported reservation mode: " + raData.Value);
            }

            System.Xml.XmlAttribute lrData = element.Attributes["lockedResources"];
            // lockedResources and pendingActions are integers in the XML, parsed with int.Parse
            // and cast to the flag enums; non-numeric text throws FormatException and out-of-range
            // text throws OverflowException.
            var lr = (RobotResources)int.Parse(lrData.Value);

            var pa = (MachineStatePendingAction)int.Parse(paData.Value);
            
            var sd = new StateDescription(
                mos,
                am,
                lr,
                pa);

            return new StateDescriptionEventArgs(sd);
        }

        /// <summary>
        /// Turns a request reference into a MachineObjectReference by the first rule that fits. A
        /// non-empty name gives an object reference; otherwise a "Capability:" description gives a
        /// capability reference, otherwise a description name gives a description reference, and
        /// otherwise the result is null.
        /// </summary>
        public static MachineObjectReference CreateMachineObjectReference(Request.ReferenceType referenceData) {
            if(referenceData == null) {
                throw new ArgumentNullException("referenceData");
            }

            var objectId = Guid.Empty;

            // A null or empty objectId means no ID; a malformed one is rethrown as XmlException
            // with the FormatException as its inner exception.
            try {
                if(!string.IsNullOrEmpty(referenceData.objectId)) {
                    objectId = new Guid(referenceData.objectId);
                }
            }
            catch(FormatException e) {
                throw new System.Xml.XmlException("Invalid GUID string.", e);
            }

            if(!string.IsNullOrEmpty(referenceData.name)) {
                // The ID is attached only when objectId differs from Guid.Empty, the value left
                // when no ID was sent; otherwise description name and name alone identify the
                // object.
                if(objectId != Guid.Empty) {
                    return MachineObjectReference.FromObject(referenceData.descriptionName, referenceData.name, objectId);
                }

                return MachineObjectReference.FromObject(referenceData.descriptionName, referenceData.name);
            }

            if (!string.IsNullOrEmpty(referenceData.descriptionName)) {
                // Check: Capability?
                if (referenceData.descriptionName.StartsWith("Capability:")) {
                    // Strips the 11-character "Capability:" prefix, so "Capability:Grip" gives the
                    // capability ID "Grip"; a name that is exactly the prefix gives an empty ID.
                    var ID = referenceData.descriptionName.Substring(11, referenceData.descriptionName.Length - 11);

                    return MachineObjectReference.FromCapability(ID);
                }
                else return MachineObjectReference.FromDescription(referenceData.descriptionName);
            }

            // Reached when name and descriptionName are both null or empty; callers get null
            // rather than an exception.
            return null;
        }

        public static InaccessibleSpaceData CreateInaccessibleSpace(Request.InaccessibleSpaceType xmlData) {
            var reqOrigin = xmlData.Origin;
            var reqExtents = xmlData.Extents;

            // The origin vector is given the unit symbol "m", and the extents go as three bare
            // numbers to the Cuboid overload that takes an origin vector plus sizes.
            var c = new Mathematics.Cuboid(
                new Mathematics.Vector(
                    reqOrigin.x,
                    reqOrigin.y,
                    reqOrigin.z, "m"),
                reqExtents.x,
                reqExtents.y,
                reqExtents.z);

            // The owner is checked only after the cuboid is built, so a missing Origin or Extents
            // element fails first with NullReferenceException; an empty owner throws XmlException.
            if(string.IsNullOrEmpty(xmlData.owner)) {
                throw new System.Xml.XmlException("The specified extents object is not valid.");
            }

            // The owner is an address string parsed as a Uri, so a relative or malformed address
            // throws UriFormatException.
            return new InaccessibleSpaceData(MachineObjectReference.FromAddress(new Uri(xmlData.owner)), c);
        }

        public static SystemSettings CreateSystemSettings(Request.SystemSettingsType settingsData) {
            // settingsData and its NetworkSettings are both required, and each missing piece
            // throws a different exception type.
            if(settingsData == null) {
                throw new ArgumentNullException("settingsData");
            }

            if(settingsData.NetworkSettings == null) {
                throw new System.Xml.XmlException("Missing NetworkSettings element.");
            }

            // Network = { ... } is a nested object initializer: it sets properties on the Network
            // object the new SystemSettings already holds instead of assigning a new one. Each
            // address goes through IPAddress.Parse, so a null address throws ArgumentNullException
            // and malformed text throws FormatException, aborting the whole conversion.
            return new SystemSettings() {
                DeviceName = settingsData.deviceName,
                TimeZone = settingsData.timeZone,
                Culture = settingsData.culture,
                UICulture = settingsData.uiCulture,
                Network = {
                    IPAddress = System.Net.IPAddress.Parse(settingsData.NetworkSettings.ipAddress),
                    SubnetMask = System.Net.IPAddress.Parse(settingsData.NetworkSettings.subnetMask),
                    DefaultGateway = System.Net.IPAddress.Parse(settingsData.NetworkSettings.defaultGateway),
                    NameServer1 = System.Net.IPAddress.Parse(settingsData.NetworkSettings.nameServer1),
                    NameServer2 = System.Net.IPAddress.Parse(settingsData.NetworkSettings.nameServer2),
                    UseDHCP = settingsData.NetworkSettings.useDHCP,
                    UseDynamicNameservers = settingsData.NetworkSettings.useDynamicNameservers,
                    MacAddress = settingsData.NetworkSettings.macAddress
                }
            };
        }

        public static BackupArchiveData CreateBackupArchive(Request.BackupArchiveType archive) {
            var backupType = BackupArchiveData.BackupTypes.Internal;
            // Only External, Installation and User are accepted, each mapping to the member of the
            // same name; any other request value throws XmlException.
            switch (archive.backupType) {
                case Request.BackupArchiveTypeBackupType.External:
                    backupType = BackupArchiveData.BackupTypes.External;
                    break;
                case Request.BackupArchiveTypeBackupType.Installation:
                    backupType = BackupArchiveData.BackupTypes.Installation;
                    break;
                case Request.BackupArchiveTypeBackupType.User:
                    backupType = BackupArchiveData.BackupTypes.User;
                    break;
                default:
                    throw new System.Xml.XmlException("Backup type not known: " + archive.backupType);
            }

            // The version string is parsed by System.Version, so it needs two to four numeric
            // components, such as "2.1.0"; other text throws.
            return new BackupArchiveData(
                archive.filename,
                backupType,
                archive.created,
                archive.comment,
                new Version(archive.version));
        }
    }
}
