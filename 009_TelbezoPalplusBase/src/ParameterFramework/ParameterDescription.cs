/*
 * Describes one typed parameter: its name, unit, bounds, default, increment, allowed enumeration
 * values, attribute flags, access level and visibility. The constructor checks the default against
 * the bounds and the enumeration once. After that, the range data is read-only, while access
 * level, visibility and the default flag can still be set. CheckValue and CheckValueObject apply
 * enumeration-then-bounds rules to a typed or boxed candidate, and doubles get a tolerance through
 * NearlyEqual or the unit's precision. The CreateParameter methods build Parameter instances that
 * point back to this description, and a small per-property map stores dependency strings.
 */
namespace Telbezo.Palplus.Base.ParameterFramework
{
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.Units;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// T must be comparable and equatable because every type other than double is bound-checked
    /// with CompareTo, and enumeration membership is tested on T values.
    /// </summary>
    public class ParameterDescription<T> : IParameterDescription<T>, IParameterDescription
        where T : IComparable<T>, IEquatable<T>
    {
        private readonly Unit unit;
        private readonly string name;
        private readonly string displayName;
        private readonly T minValue;
        private readonly T maxValue;
        private readonly T defaultValue;
        private readonly T incrementValue;
        /// <summary>
        /// When false, MinValue and MaxValue are stored but neither the constructor nor either
        /// Check method compares against them.
        /// </summary>
        private readonly bool hasBounds;
        /// <summary>
        /// May be null. IsEnumeration is true whenever it is non-null, even when it has no entries.
        /// </summary>
        private readonly Enumeration<T> enumeration;
        /// <summary>
        /// Also carries the direction: the constructor adds OutputParameter for outputs, and
        /// Direction reads that bit back.
        /// </summary>
        private readonly ParameterAttributes attributes;

        /// <summary>
        /// Not readonly, unlike the range data, because HasDefault has a setter.
        /// </summary>
        private bool hasDefault;
        private AccessLevels accessLevel=AccessLevels.All;
        private VisibilityLevels visibility = VisibilityLevels.Private;

        protected internal ParameterDescription(
                    string name,
                    ParameterDirection direction,
                    string displayName,
                    AccessLevels accessLevel,
                    VisibilityLevels visibility,
                    T minValue,
                    T maxValue,
                    T defaultValue,
                    T incrementValue,
                    ParameterAttributes attributes,
                    Unit unit,
                    Enumeration<T> enumeration,
                    bool hasBounds,
                    bool hasDefault
                    )
        {
            // An empty name is rejected with the same ArgumentNullException as a null one.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            // The unit is required so that HasUnit and CheckValue can read it without a null
            // check.
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }

            this.name = name;
            this.displayName = displayName;
            this.enumeration = enumeration;
            this.unit = unit;
            this.attributes = attributes;
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.defaultValue = defaultValue;
            this.visibility = visibility;
            this.hasBounds = hasBounds;
            this.hasDefault = hasDefault;
            this.incrementValue = incrementValue;
            this.accessLevel = accessLevel;

            // The direction is not stored separately; it is folded into attributes here so that
            // Direction can derive it later.
            if (direction == ParameterDirection.Output)
            {
                this.attributes |= ParameterAttributes.OutputParameter;
            }

            // For a value type T the null test never succeeds, so a bounded value-type default is
            // always checked, whether or not hasDefault is set.
            if (hasBounds && !object.Equals(defaultValue, null))
            {
                // Doubles get a tolerance at the bounds. With min 1.0, a default of 1 - 1e-14 is
                // below min, but the relative difference of about 5e-15 makes NearlyEqual true, so
                // it is accepted.
                if (typeof(T) == typeof(double))
                {
                    double d = Convert.ToDouble(defaultValue);
                    double min = Convert.ToDouble(minValue);
                    double max = Convert.ToDouble(maxValue);

                    if ((d < min) && !NearlyEqual(d, min))
                    {
                        throw new ArgumentException("Default value is smaller than minValue.");
                    }

                    if ((d > max) && !NearlyEqual(d, max))
                    {
                        throw new ArgumentException("Default value is greater than maxValue.");
                    }
                }
                else
                {
                    if (defaultValue.CompareTo(minValue) < 0)
                    {
                        throw new ArgumentException("Default value is smaller than minValue.");
                    }

                    if (defaultValue.CompareTo(maxValue) > 0)
                    {
                        throw new ArgumentException("Default value is greater than maxValue.");
                    }
                }
            }

            // Runs only when the description claims a default; a null or empty enumeration skips
            // the check.
            if (enumeration != null && enumeration.Count > 0 && this.hasDefault)
            {
                // A null default is accepted only if the enumeration allows none.
                if (object.ReferenceEquals(defaultValue, null))
                {
                    if (!enumeration.IsNoneAllowed)
                    {
                        throw new ArgumentException("With null as default value the Enumeration must be marked as allowing the null-value.");
                    }
                }
                else if (!enumeration.Contains(defaultValue))
                {
                    throw new ArgumentException("the default value for the parameter is not among the enumeration values");
                }
            }
        }

        public Type ValueType { get { return typeof(T); } }
        public T MinValue { get { return this.minValue; } }
        public T MaxValue { get { return this.maxValue; } }
        public T DefaultValue { get { return this.defaultValue; } }
        public T IncrementValue { get { return this.incrementValue; } }

        /// <summary>
        /// The setter only replaces the field; nothing here rechecks or notifies anyone of the
        /// change.
        /// </summary>
        public AccessLevels AccessLevel
        {
            get
            {
                return accessLevel;
            }
            set
            {
                if (accessLevel != value)
                {
                    accessLevel = value;
                }
            }
        }

        /// <summary>
        /// Like AccessLevel, this stays mutable after construction, and a change affects nothing
        /// else in this class.
        /// </summary>
        public VisibilityLevels Visibility
        {
            get
            {
                return visibility;
            }
            set
            {
                if (visibility != value)
                {
                    visibility = value;
                }
            }
        }

        /// <summary>
        /// Setting this later does not rerun the constructor's enumeration check on DefaultValue.
        /// </summary>
        public bool HasDefault
        {
            get
            {
                return hasDefault;
            }
            set
            {
                hasDefault = value;
            }
        }

        public bool HasBounds
        {
            get
            {
                return this.hasBounds;
            }
        }

        /// <summary>
        /// Every bit of userRole must be present in the access level. With accessLevel All any
        /// single role passes, a combined role needs all of its bits granted, and a role of zero
        /// always passes because x &amp; 0 equals 0.
        /// </summary>
        public bool HasPermission(AccessLevels userRole)
        {
            return ((accessLevel & userRole) == userRole);
        }

        public string Name { get { return this.name; } }

        public string DisplayName { get { return this.displayName; } }

        public ParameterAttributes Attributes { get { return this.attributes; } }

        /// <summary>
        /// Each Is* property tests one flag of Attributes.
        /// </summary>
        public bool IsMandatory { get { return (this.Attributes & ParameterAttributes.Mandatory) == ParameterAttributes.Mandatory; } }

        public bool IsReadOnly { get { return (this.Attributes & ParameterAttributes.ReadOnly) == ParameterAttributes.ReadOnly; } }

        public bool IsPersistent { get { return (this.Attributes & ParameterAttributes.Persistent) == ParameterAttributes.Persistent; } }

        public bool IsSelfInitialized { get { return (this.Attributes & ParameterAttributes.SelfInitialized) == ParameterAttributes.SelfInitialized; } }

        public bool IsHardwareBased { get { return (this.Attributes & ParameterAttributes.HardwareBased) == ParameterAttributes.HardwareBased; } }

        public bool IsClientAccessible { get { return (this.Attributes & ParameterAttributes.ClientAccessible) == ParameterAttributes.ClientAccessible; } }

        public bool IsRelativePrecision { get { return (this.Attributes & ParameterAttributes.RelativePrecision) == ParameterAttributes.RelativePrecision; } }

        public bool IsDocumented { get { return (this.Attributes & ParameterAttributes.Documented) == ParameterAttributes.Documented; } }

        public bool IsDataLoggable { get { return (this.Attributes & ParameterAttributes.DataLoggable) == ParameterAttributes.DataLoggable; } }

        public bool IsVersionable { get { return (this.Attributes & ParameterAttributes.Versionable) == ParameterAttributes.Versionable; } }

        public bool IsEnumeration { get { return (this.enumeration != null); } }

        public Enumeration<T> EnumValues { get { return this.enumeration; } }

        public Unit Unit { get { return this.unit; } }

        /// <summary>
        /// A unit with an empty symbol counts as no unit. That sends an out-of-range double in
        /// CheckValue to the NearlyEqual tolerance instead of to rounding.
        /// </summary>
        public bool HasUnit { get { return (this.unit.UnitSymbol != ""); } }

        public ParameterDirection Direction
        {
            get
            {
                if ((this.attributes & ParameterAttributes.OutputParameter) == ParameterAttributes.OutputParameter)
                {
                    return ParameterDirection.Output;
                }

                return ParameterDirection.Input;
            }
        }

        /// <summary>
        /// Checks the reference rule first, then enumeration membership, and only for
        /// non-enumeration parameters the bounds. Any failure throws PalInvalidResourceException;
        /// success returns nothing.
        /// </summary>
        public void CheckValue(T value)
        {
            // A reference that names a description without being unique is refused for any
            // parameter, before the enumeration or bounds are consulted.
            if ((value as MachineObjectReference) is var machineReference && 
                machineReference != null
                && machineReference.IsDescriptionReference
                && !machineReference.IsUniqueReference)
            {
                throw new PalInvalidResourceException("Only MachineObjectReferences to MachineObjects can be set as a parameter value");
            }

            // Enumeration parameters skip the bounds entirely, even when hasBounds is set.
            if (this.IsEnumeration)
            {
                if (object.ReferenceEquals(value, null))
                {
                    if (!this.enumeration.IsNoneAllowed)
                    {
                        throw new PalInvalidResourceException(
                            string.Format(CultureInfo.InvariantCulture, "Null is not valid for parameter {0}.", this.name));
                    }
                }
                else if (!this.enumeration.Contains(value) && !IsObjectOfDescriptionOption(value))
                {
                    // Reached only when the value is neither listed nor an object reference whose
                    // description matches an option.
                    throw new PalInvalidResourceException(
                        string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is not a valid value of this enumeration parameter: {1}.", this.name, value));
                }
            }
            else if (this.hasBounds && !object.Equals(value, null))
            {
                // For doubles the plain comparison is tried first, and the tolerances apply only
                // when it fails.
                if (typeof(T) == typeof(double))
                {
                    double d = Convert.ToDouble(value);
                    double min = Convert.ToDouble(this.minValue);
                    double max = Convert.ToDouble(this.maxValue);

                    if ((d < min) || (d > max))
                    {
                        // With a unit, value and bounds are rounded to the unit precision before
                        // the recheck. With max 10 and precision 2, 10.004 rounds to 10.00 and
                        // passes, while 10.006 rounds to 10.01 and throws. NearlyEqual is not used
                        // on this path.
                        if (this.HasUnit)
                        {
                            d = Math.Round(d, (int)this.Unit.Precision);
                            min = Math.Round(min, (int)this.Unit.Precision);
                            max = Math.Round(max, (int)this.Unit.Precision);

                            if ((d < min) || (d > max))
                            {
                                throw new PalInvalidResourceException(
                                    string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is out of range: {1}, valid range min: {2}, max: {3}", this.name, value, minValue, maxValue));
                            }
                        }
                        else if (!(NearlyEqual(d, min)) && !(NearlyEqual(d, max)))
                        {
                            // Without a unit, an out-of-range value passes only if it is
                            // NearlyEqual to one of the bounds. With max 5, the value 5 + 1e-14
                            // passes while 5.001 throws.
                            throw new PalInvalidResourceException(
                                string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is out of range: {1}, valid range min: {2}, max: {3}", this.name, value, minValue, maxValue));
                        }
                    }
                }
                else
                {
                    // Other types are compared strictly with CompareTo, with no tolerance.
                    if (value.CompareTo(this.minValue) < 0 || value.CompareTo(this.maxValue) > 0)
                    {
                        throw new PalInvalidResourceException(
                            string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is out of range: {1}, valid range min: {2}, max: {3}", this.name, value, minValue, maxValue));
                    }
                }
            }
        }

        /// <summary>
        /// An object reference also satisfies an option that names its description, as the machine matches objects to
        /// the options of a reference parameter; a capability option needs the machine's descriptions to match.
        /// </summary>
        private bool IsObjectOfDescriptionOption(T value)
        {
            // Only object references qualify. A match needs a description option, not a capability
            // option, with the same DescriptionName.
            var reference = value as MachineObjectReference;
            return reference != null && reference.IsObjectReference && this.enumeration.EnumValues.OfType<MachineObjectReference>()
                .Any(option => option.IsDescriptionReference && !option.IsCapabilityReference && option.DescriptionName == reference.DescriptionName);
        }

        /// <summary>
        /// Boxed counterpart of CheckValue with narrower rules. It has no reference uniqueness
        /// check and no null handling inside the enumeration, and it compares bounds with CompareTo
        /// even for doubles, so neither rounding nor NearlyEqual applies here.
        /// </summary>
        public void CheckValueObject(object value)
        {
            // A null value is not T, so it falls through every branch and is accepted without any
            // check.
            if (value is T)
            {
                if (this.IsEnumeration)
                {
                    if (!this.enumeration.Contains((T)value) && !IsObjectOfDescriptionOption((T)value))
                    {
                        throw new PalInvalidResourceException(
                            string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is not a valid value of this enumeration parameter: {1}.", this.name, (T)value));
                    }
                }
                else if (this.hasBounds)
                {
                    if ((((T)value).CompareTo(this.minValue) < 0) || (((T)value).CompareTo(this.maxValue) > 0))
                    {
                        throw new PalInvalidResourceException(
                            string.Format(CultureInfo.InvariantCulture, "The specified value for parameter {0} is out of range: {1}, valid range min: {2}, max: {3}", this.name, (T)value, minValue, maxValue));
                    }
                }
            }
            else if (typeof(T) == typeof(int) && (value is Enum))
            {
                // An enum value for an int parameter is unboxed to int and checked only against
                // the enumeration; bounds are not applied on this path.
                if (this.IsEnumeration && !this.enumeration.Contains((T)value))
                {
                    throw new PalInvalidResourceException(string.Format(
                                                            CultureInfo.InvariantCulture,
                                                            "The specified value for parameter {0} is not a valid value of this enumeration parameter: {1}.",
                                                            this.name,
                                                            (T)value));
                }
            }
            else if (value != null)
            {
                // Any other non-null type is refused, and the message names the value's runtime
                // type.
                throw new PalInvalidResourceException(string.Format(
                                                       CultureInfo.InvariantCulture,
                                                       "The specified value for parameter is not of type: " +
                                                       value.GetType(),
                                                       this.name));
            }
        }

        /// <summary>
        /// These untyped interface members return the same fields boxed as object.
        /// </summary>
        IEnumeration IParameterDescription.EnumValues { get { return this.enumeration; } }

        object IParameterDescription.MinValue { get { return this.minValue; } }

        object IParameterDescription.MaxValue { get { return this.maxValue; } }

        object IParameterDescription.DefaultValue { get { return this.defaultValue; } }

        object IParameterDescription.IncrementValue { get { return this.incrementValue; } }

        /// <summary>
        /// A non-null value of another type gets ArgumentException. A null gets
        /// PalInvalidOperationException when T cannot hold null, and otherwise becomes default(T).
        /// CheckValue is not called here.
        /// </summary>
        public IParameter CreateParameterFromObject(object value)
        {
            if (value != null && !(value is T))
            {
                throw new ArgumentException("invalid parameter value specified");
            }

            if (value == null && !this.IsNullable)
            {
                throw new PalInvalidOperationException("invalid parameter value (null) specified for " + this.name);
            }

            return new Parameter<T>(this, (T)value);
        }

        /// <summary>
        /// True for reference types and Nullable types, false for other value types. It decides
        /// whether CreateParameterFromObject accepts null.
        /// </summary>
        private bool IsNullable
        {
            get
            {
                var t = typeof(T);
                if (!t.IsValueType)
                {
                    return true; // ref-type
                }
                if (Nullable.GetUnderlyingType(t) != null)
                {
                    return true; // Nullable<T>
                }
                return false; // value-type
            }
        }

        public Parameter<T> CreateParameter(T value)
        {
            return new Parameter<T>(this, value);
        }

        /// <summary>
        /// Available only when T is double; the parameter is built from the Quantity's ValueSI.
        /// </summary>
        public Parameter<double> CreateParameterFromQuantity(Quantity value)
        {
            if (this.Unit == null || typeof(T) != typeof(double))
            {
                throw new PalInvalidOperationException("The parameter " + this.Name + " does not support Quantity values.");
            }

            // The cast cannot yield null here because the check above established that T is
            // double.
            return new Parameter<double>((this as ParameterDescription<double>), value.ValueSI);
        }

        /// <summary>
        /// The map is created on first use with room for three entries. A repeated property
        /// replaces the earlier dependency rather than throwing, as SortedList.Add would on a
        /// duplicate key.
        /// </summary>
        public void AddPropertyDependency(ParameterProperty property, string dependency)
        {
            if (propertyDependancies == null)
            {
                this.propertyDependancies = new SortedList<ParameterProperty, string>(3);
            }

            if (this.propertyDependancies.ContainsKey(property))
            {
                this.propertyDependancies[property] = dependency;
            }
            else
            {
                this.propertyDependancies.Add(property, dependency);
            }
        }

        /// <summary>
        /// Stays null until AddPropertyDependency runs, which both lookup methods allow for.
        /// </summary>
        private SortedList<ParameterProperty, string> propertyDependancies;

        /// <summary>
        /// Returns null both when no map exists yet and when this property has no entry.
        /// </summary>
        public string GetPropertyDependency(ParameterProperty parameterProperty)
        {
            if (!HasPropertyDependency(parameterProperty))
            {
                return null;
            }

            return propertyDependancies[parameterProperty];
        }

        public bool HasPropertyDependency(ParameterProperty parameterProperty)
        {
            return ((propertyDependancies != null) && propertyDependancies.ContainsKey(parameterProperty));
        }

        /// <summary>
        /// Produces "[ParameterDescription: " followed by the name and a closing bracket.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("[ParameterDescription: ");
            stringBuilder.Append(this.Name);
            stringBuilder.Append("]");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Tolerant double equality used by the constructor and CheckValue. Any NaN input makes
        /// every comparison below false, so NaN is never nearly equal to anything.
        /// </summary>
        public static bool NearlyEqual(double a, double b)
        {
            double absA = Math.Abs(a);
            double absB = Math.Abs(b);
            double diff = Math.Abs(a - b);

            // Also taken when two tiny nonzero values multiply to zero by underflow, such as
            // 1e-200 and 2e-200. Those then meet the absolute test, since their difference of
            // 1e-200 is below 1e-26.
            if (a * b == 0)
            { // a or b or both are zero; relative error is not meaningful here
                return diff < 1e-26;
            }
            else
            { // use relative error
                // The relative test scales by the summed magnitudes. 1e6 and 1e6 + 1e-8 differ by
                // 1e-8, and 1e-8 / 2e6 = 5e-15, which is below 1e-13, so they count as equal.
                return (diff / (absA + absB)) < 1e-13;
            }
        }
    }
}
