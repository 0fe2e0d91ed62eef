/*
 * The central registry of the scripting language's data type names and the conversions between
 * them. Types are plain strings: fixed constants cover the simple, quantity and special types,
 * while object types are looked up at run time through MachineDataServiceWrapper. There, a machine
 * object is found under its name plus the suffix Description, and a capability under its bare
 * name. The helpers classify type names, map unit symbols to quantity families and families to
 * units, test object type compatibility, and turn declarations, parameter descriptions and .NET
 * types into these names. MachineDataServiceWrapper must be assigned before any object type check
 * runs.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal static class Type
    {
        #region Type constants

        /// <summary>
        /// Write-only from outside this class; every object type lookup below dereferences it, so
        /// it must be assigned first.
        /// </summary>
        public static MachineDataServiceWrapper MachineDataServiceWrapper { private get; set; }

        public const string Dummy = "Dummy";
        public const string Integer = "Integer";
        public const string Float = "Float";
        public const string Percentage = "Percentage";
        public const string Boolean = "Boolean";
        public const string String = "String";
        public const string Enumeration = "Enumeration";
        public const string Set = "Set";
        public const string Position = "Position";
        public const string Vector = "Vector";
        public const string Time = "Time";
        public const string Length = "Length";
        public const string Speed = "Speed";
        public const string Volume = "Volume";
        public const string Flow = "Flow";
        public const string Mass = "Mass";
        public const string Temperature = "Temperature";
        public const string DeltaTemperature = "DeltaTemperature";
        public const string Frequency = "Frequency";
        public const string AngularSpeed = "AngularSpeed";
        public const string Area = "Area";
        public const string Force = "Force";
        public const string Torque = "Torque";
        public const string Power = "Power";
        public const string Pressure = "Pressure";
        public const string Current = "Current";
        public const string Angle = "Angle";

        /// <summary>
        /// These are markers rather than declarable types: none of them is in SimpleTypes or
        /// QuantityTypes, although Object and Polymorphic pass IsObjectType.
        /// </summary>
        public const string Void = "Void";
        public const string None = "None";
        public const string DataType = "DataType";
        public const string ConfigurationDependent = "ConfigurationDependent";
        public const string Object = "Object";
        public const string Polymorphic = "Polymorphic";
        public const string Error = "Error";
        public const string Unresolvable = "Unresolvable";
        public const string VariableValue = "VariableValue";
        public const string Unsupported = "Unsupported";

        public const string Unknown = "Unknown";

        // The names the execution code uses for the same data types.
        public const string IntegerDataType = Integer;
        public const string FloatDataType = Float;
        public const string PercentageDataType = Percentage;
        public const string BooleanDataType = Boolean;
        public const string StringDataType = String;
        public const string EnumerationDataType = Enumeration;
        public const string SetDataType = Set;
        public const string NoneDataType = None;
        /// <summary>
        /// Unlike the other aliases, Quantity is in neither SimpleTypes nor QuantityTypes, so
        /// IsValidType accepts it only if the wrapper knows an object type by that name.
        /// </summary>
        public const string QuantityDataType = "Quantity";

        /// <summary>
        /// Percentage is not a simple type here; it is listed among the quantities and also counts
        /// as numeric.
        /// </summary>
        static readonly List<string> SimpleTypes = new List<string>(new string[] { Integer, Float, Boolean, String, Enumeration });

        static readonly List<string> QuantityTypes = new List<string>(new string[] { Time, Length, Speed, Volume, Flow, Mass, 
                                                                                     Temperature, DeltaTemperature, Frequency, AngularSpeed, Area, 
                                                                                     Force, Torque, Power, Pressure, Current, Angle, Percentage});

        #endregion

        /// <summary>
        /// Only Integer, Float and Percentage count; quantity types such as Length do not.
        /// </summary>
        public static bool IsNumericType(this string candidate)
        {
            return (candidate == Integer || candidate == Float || candidate == Percentage);
        }

        public static bool IsSimpleType(string candidate)
        {
            return SimpleTypes.Contains(candidate);
        }

        public static bool IsQuantityType(this string candidate)
        {
            return QuantityTypes.Contains(candidate);
        }

        const string descriptionSuffix = "Description";
        /// <summary>
        /// The four tests run in order and stop at the first hit, so the wrapper is queried even
        /// for Object and Polymorphic. For example, Gripper is an object type if a capability named
        /// Gripper or a machine object named GripperDescription exists.
        /// </summary>
        public static bool IsObjectType(this string candidate)
        {
            return MachineDataServiceWrapper.GetCapabilityDescription(candidate) != null ||
                   MachineDataServiceWrapper.GetMachineObjectDescription(candidate + descriptionSuffix) != null ||
                   candidate == Object ||
                   candidate == Polymorphic;
        }

        /// <summary>
        /// Applies the same test as ToDataType(string), but returns a bool instead of the name or
        /// Error.
        /// </summary>
        public static bool IsValidType(this string candidate)
        {
            return IsSimpleType(candidate) || IsQuantityType(candidate) || IsObjectType(candidate);
        }

        /// <summary>
        /// Maps each member of QuantityTypes to a unit symbol passed to UnitPool: for example,
        /// Speed gives m/s and Percentage gives %. Any other type, simple ones included, throws
        /// NotImplementedException.
        /// </summary>
        public static Unit GetSIUnit(string type)
        {
            switch (type)
            {
                case Time: return UnitPool.GetSIUnit("s");
                case Length: return UnitPool.GetSIUnit("m");
                case Speed: return UnitPool.GetSIUnit("m/s");
                case Volume: return UnitPool.GetSIUnit("mL");
                case Flow: return UnitPool.GetSIUnit("mL/s");
                case Mass: return UnitPool.GetSIUnit("kg");
                case Temperature: return UnitPool.GetSIUnit("K");
                case DeltaTemperature: return UnitPool.GetSIUnit("dK");
                case Frequency: return UnitPool.GetSIUnit("Hz");
                case AngularSpeed: return UnitPool.GetSIUnit("rad/s");
                case Area: return UnitPool.GetSIUnit("m2");
                case Force: return UnitPool.GetSIUnit("N");
                case Torque: return UnitPool.GetSIUnit("Nm");
                case Power: return UnitPool.GetSIUnit("W");
                case Pressure: return UnitPool.GetSIUnit("Pa");
                case Current: return UnitPool.GetSIUnit("A");
                case Angle: return UnitPool.GetSIUnit("rad");
                case Percentage: return UnitPool.GetSIUnit("%");
            }

            throw new NotImplementedException("Unit family not supported");
        }

        /// <summary>
        /// Maps a unit symbol to its quantity family by exact, case-sensitive match: for example,
        /// mm/min gives Speed and bar gives Pressure. Both the µ and the u spelling are accepted
        /// for micro, and % gives Percentage. An unknown symbol throws NotImplementedException
        /// instead of returning Error.
        /// </summary>
        public static string GetQuantityDataType(string c)
        {
            if (c == "ms" || c == "s" || c == "min" || c == "h")
                return Time;
            if (c == "µm" || c == "um" || c == "mm" || c == "cm" || c == "m")
                return Length;
            if (c == "mm/s" || c == "m/s" || c == "mm/min" || c == "m/min")
                return Speed;
            if (c == "nL" || c == "µL" || c == "uL" || c == "mL")
                return Volume;
            if (c == "nL/s" || c == "µL/s" || c == "uL/s" || c == "mL/s" || c == "nL/min" || c == "µL/min" || c == "uL/min" || c == "mL/min")
                return Flow;
            if (c == "ng" || c == "µg" || c == "ug" || c == "mg" || c == "g" || c == "kg")
                return Mass;
            if (c == "°C" || c == "°F" || c == "K")
                return Temperature;
            if (c == "d°C" || c == "d°F" || c == "dK")
                return DeltaTemperature;
            if (c == "Hz" || c == "kHz" || c == "1/s" || c == "rps" || c == "1/min" || c == "rpm")
                return Frequency;
            if (c == "rad/s" || c == "°/s")
                return AngularSpeed;
            if (c == "mm²" || c == "mm2" || c == "m2")
                return Area;
            if (c == "N")
                return Force;
            if (c == "Nmm" || c == "Nm" || c == "J")
                return Torque;
            if (c == "mW" || c == "W")
                return Power;
            if (c == "Pa" || c == "hPa" || c == "kPa" || c == "MPa" || c == "mbar" || c == "bar" || c == "psi")
                return Pressure;
            if (c == "mA" || c == "A")
                return Current;
            if (c == "rad" || c == "°")
                return Angle;
            if (c == "" || c == "%")
                return Percentage;

            throw new NotImplementedException(string.Format("Unit family not supported: '{0}'", c));
        }

        /// <summary>
        /// Uses the displayed unit symbol, so mm and m both give Length.
        /// </summary>
        public static string GetQuantityDataType(Quantity quantity)
        {
            return GetQuantityDataType(quantity.Unit.UnitSymbol);
        }

        /// <summary>
        /// Strips a trailing Description: for example, GripperDescription gives Gripper. The
        /// Contains check guarantees the string is at least as long as the suffix, so Substring
        /// cannot run out of range. A name that contains Description somewhere other than the end,
        /// such as DescriptionX, is returned unchanged.
        /// </summary>
        public static string GetScriptObjectTypeDenoter(string description)
        {
            if (description.Contains(descriptionSuffix))
            {
                var suffix = description.Substring(description.Length - descriptionSuffix.Length);
                if (suffix == descriptionSuffix)
                    return description.Substring(0, description.Length - descriptionSuffix.Length);
            }
            return description;
        }

        /// <summary>
        /// Decides whether a value of sourceType may be used where targetType is expected.
        /// </summary>
        public static bool IsObjectTypeCompatible(string targetType, string sourceType)
        {
            // Error on either side, or a source that is not an object type, is never compatible.
            if (targetType == Error || sourceType == Error || !IsObjectType(sourceType))
                return false;
            if (targetType == sourceType)
                return true;
            // A Polymorphic source fits any target that reaches this point.
            if (sourceType == Polymorphic)
                return true;

            // Check if sourceType is a capability
            var dscSource = MachineDataServiceWrapper.GetMachineObjectDescription(sourceType + descriptionSuffix);
            // The source has no machine object description, so it is treated as a capability: it
            // fits an object target that has this capability, or a capability target from which it
            // inherits.
            if (dscSource == null)
            {
                // Only need to check if targeType is an object, 
                // because this class is based on checking for object compatiblity
                var dscTarget = MachineDataServiceWrapper.GetMachineObjectDescription(targetType + descriptionSuffix);
                if (dscTarget == null)
                {
                    var capabilitySource = MachineDataServiceWrapper.GetCapabilityDescription(sourceType);
                    return capabilitySource != null && capabilitySource.InheritsFrom(targetType);
                }
                else
                    return dscTarget.HasCapability(sourceType);
            }
            else
            {
                // Check if targetType is an object
                var dscTarget = MachineDataServiceWrapper.GetMachineObjectDescription(targetType + descriptionSuffix);
                // The source is a machine object, so it fits a capability target that it has. Two
                // machine object types match only when they are equal, a case the earlier check
                // already returned, so this branch yields false.
                if (dscTarget == null)
                    return dscSource.HasCapability(targetType);
                else
                    return targetType == sourceType;
            }
        }

        /// <summary>
        /// Unlike IsObjectTypeCompatible, objectType is looked up without adding the suffix, and so
        /// is candiateType in the second branch; only the first branch adds Description to
        /// candiateType.
        /// </summary>
        public static bool IsObjectOfACertainType(string objectType, string candiateType)
        {
            if (objectType == Error || candiateType == Error)
                return false;
            if (objectType == candiateType)
                return true;

            var dscObjectType = MachineDataServiceWrapper.GetMachineObjectDescription(objectType);
            // objectType has no description under its own name. A candidate machine object must
            // then have objectType as a capability; otherwise a candidate capability must inherit
            // from objectType.
            if (dscObjectType == null)
            {
                // Only need to check if targeType is an object, 
                // because this class is based on checking for object compatiblity
                var dscCandiateType = MachineDataServiceWrapper.GetMachineObjectDescription(candiateType + descriptionSuffix);
                if (dscCandiateType == null)
                {
                    var capabilityCandiate = MachineDataServiceWrapper.GetCapabilityDescription(candiateType);
                    return capabilityCandiate != null && capabilityCandiate.InheritsFrom(objectType);
                }
                else
                    return dscCandiateType.HasCapability(objectType);
            }
            else
            {
                // Check if targetType is an object
                var dscCandiateType = MachineDataServiceWrapper.GetMachineObjectDescription(candiateType);
                // objectType has a description. A candidate without one is checked as one of its
                // capabilities; otherwise the candidate matches only when its name plus
                // Description equals objectType.
                if (dscCandiateType == null)
                    return dscObjectType.HasCapability(candiateType);
                else
                    return candiateType + descriptionSuffix == objectType;
            }
        }

        /// <summary>
        /// Returns the capability description if one exists, otherwise the machine object
        /// description under the name plus Description, otherwise null.
        /// </summary>
        public static object ToDotNetType(string identifier)
        {
            object capabilityType = MachineDataServiceWrapper.GetCapabilityDescription(identifier);
            if (capabilityType == null)
                capabilityType = MachineDataServiceWrapper.GetMachineObjectDescription(identifier + descriptionSuffix);
            return capabilityType;
        }

        /// <summary>
        /// Returns the name under which the wrapper knows the type. For example, Gripper becomes
        /// GripperDescription when no capability named Gripper exists but a machine object named
        /// GripperDescription does; unknown names are returned unchanged.
        /// </summary>
        public static string ToDotNetTypeName(string identifier)
        {
            if (MachineDataServiceWrapper.GetCapabilityDescription(identifier) != null)
                return identifier;
            var suffixedIdentifier = identifier + descriptionSuffix;
            if (MachineDataServiceWrapper.GetMachineObjectDescription(suffixedIdentifier) != null)
                return suffixedIdentifier;
            return identifier;
        }

        /// <summary>
        /// Unknown names become Error instead of causing an exception.
        /// </summary>
        public static string ToDataType(string candidate)
        {
            if (IsSimpleType(candidate) || IsQuantityType(candidate) || IsObjectType(candidate))
                return candidate;

            return Error;
        }

        /// <summary>
        /// A procedure gives the text of its return type, or Void when none is declared. A storage
        /// location such as a variable or a parameter gives its DataType, which is still Dummy
        /// until something assigns it. Any other declaration gives Error.
        /// </summary>
        public static string ToDataType(Declaration declaration)
        {
            if (declaration is ProcedureDeclaration)
            {
                ProcedureDeclaration procedure = (ProcedureDeclaration)declaration;
                if (procedure.Heading.FormalParameterSection.OptionalReturnType == null)
                    return Void;
                else return procedure.Heading.FormalParameterSection.OptionalReturnType.Denoter.ToString();
            }
            else if (declaration is StorageLocationDeclaration)
            {
                StorageLocationDeclaration storageLocation = (StorageLocationDeclaration)declaration;
                return storageLocation.DataType;
            }

            return Error;
        }

        /// <summary>
        /// The checks run in order and the first hit wins. An enumeration yields Set unless its
        /// value type is MachineObjectReference, which falls through to Polymorphic. A Double with
        /// a unit maps through its SI symbol, so a value whose SI symbol is m gives Length; a
        /// Double without a unit is Float. Other value types give Error, and an SI symbol unknown
        /// to GetQuantityDataType throws.
        /// </summary>
        public static string ToDataType(this IParameterDescription description)
        {
            if (description.IsEnumeration && !description.ValueType.Equals(typeof(MachineObjectReference)))
                return Set;
            if (description.ValueType.Equals(typeof(Int32)))
                return Integer;
            if (description.ValueType.Equals(typeof(Double)))
            {
                if (description.HasUnit)
                {
                    // This test uses the displayed symbol before the SI lookup, so percentages
                    // stay plain Float rather than the Percentage quantity.
                    if (description.Unit.UnitSymbol == "%")
                        return Float;
                    return GetQuantityDataType(description.Unit.SIUnitSymbol);
                }
                else
                    return Float;
            }
            if (description.ValueType.Equals(typeof(Boolean)))
                return Boolean;
            if (description.ValueType.Equals(typeof(String)))
                return String;
            if (description.ValueType.Equals(typeof(MachineObjectReference)))
                return Polymorphic;
            return Error;
        }

        /// <summary>
        /// Gives the same mapping for a bare .NET type. Such a type carries no unit, so Double is
        /// always Float, and enumerations are not detected.
        /// </summary>
        public static string ToDataType(System.Type type)
        {
            if (type.Equals(typeof(Int32)))
                return Integer;
            if (type.Equals(typeof(Double)))
                return Float;
            if (type.Equals(typeof(Boolean)))
                return Boolean;
            if (type.Equals(typeof(String)))
                return String;
            if(type.Equals(typeof(MachineObjectReference)))
                return Polymorphic;
            return Error;
        }
    }
}
