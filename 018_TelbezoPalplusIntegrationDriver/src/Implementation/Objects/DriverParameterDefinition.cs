using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Setting;
using Telbezo.Palplus.PalPlusApi.Scheduler;
using NLog;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    /// <summary>
    /// Copies a parameter description into the driver model, converting a unit-bearing default into
    /// Quantity or EuclideanVector form.
    /// </summary>
    internal class DriverParameterDefinition : IParameterDefinition
    {
        /// <summary>
        /// Gets the value Visability.
        /// </summary>
        internal VisibilityLevels Visability { get; private set; }
        
        /// <summary>
        /// Gets the value ValueHandling.
        /// </summary>
        internal DriverParameterValueHandling ValueHandling { get; private set; }

        internal DriverParameterDefinition(IParameterDescription description, VisibilityLevels visability)
            : this(description, DriverParameterValueHandling.PalPlusValue, visability)
        {
        }

        internal DriverParameterDefinition(IParameterDescription description,
            DriverParameterValueHandling valueHandling, VisibilityLevels visability)
        {
            ValueHandling = valueHandling;
            Visability = visability;

            Name = description.Name;
            DisplayName = description.DisplayName;
            Description = string.Empty;
            HelpText = string.Empty;

            TypeName = description.ValueType.ToString();
            HasUnit = description.HasUnit;
            // UnitSymbol and UnitFamily stay null when there is no unit.
            if (HasUnit)
            {
                UnitFamily = string.Empty;
                UnitSymbol = description.Unit.UnitSymbol;
            }

            IsMandatory = description.IsMandatory;
            ValueType = description.ValueType;
            HasBounds = description.HasBounds;
            // Bounds are copied as given, without unit conversion, while the default value is
            // converted.
            MinValue = description.MinValue;
            MaxValue = description.MaxValue;

            // set the default value if it exist
            HasDefault = description.HasDefault;
            if (HasDefault)
                DefaultValue = GetQuantityAwareDefaultValue(description);
            // Options are never null: a non-enumeration, or an enumeration without values, gets an
            // empty list.
            List<IParameterOption> options = new List<IParameterOption>();
            if (description.IsEnumeration)
            {
                IsOptionsEnumeration = true;
                if (description.EnumValues != null)
                {
                    for (int optionIndex = 0; optionIndex < description.EnumValues.Count; optionIndex++)
                    {
                        options.Add(new ParameterOption(description.EnumValues.GetEnumOptionName(optionIndex),
                            description.EnumValues.GetEnumValue(optionIndex)));
                    }
                }
            }
            ParameterOptions = options;
        }

        /// <summary>
        /// For unit-bearing values, a Vector becomes an EuclideanVector and anything else is
        /// converted to the parameter's own unit and wrapped as a Quantity. Values without a unit
        /// pass through unchanged.
        /// </summary>
        private object GetQuantityAwareDefaultValue(IParameterDescription parameter)
        {
            object defaultValue = null;
            // A missing default gives null even when HasDefault is true.
            if (parameter.HasDefault && parameter.DefaultValue != null)
            {
                if (parameter.HasUnit)
                {
                    if (parameter.DefaultValue is Base.Mathematics.Vector)
                    {
                        Base.Mathematics.Vector val = (Base.Mathematics.Vector)parameter.DefaultValue;
                        return new Entities.EuclideanVector(val);
                    }
                    else
                    {
                        // we have to convert the value
                        var val = UnitConverter.ConvertTo(parameter.DefaultValue, parameter.Unit.UnitSymbol);
                        defaultValue = new Entities.Quantity(val, parameter.Unit.UnitSymbol);
                    }
                }
                else
                {
                    defaultValue = parameter.DefaultValue;
                }
            }
            return defaultValue;
        }

        #region IParameterDefinition Members

        /// <summary>
        /// Gets and sets the value Name.
        /// </summary>
        /// <value>
        /// Value must not be NULL
        /// </value>
        /// <remarks>
        /// Must be unique
        /// </remarks>
        public string Name { get; set; }

        /// <summary>
        /// Gets and sets the value DisplayName.
        /// </summary>
        /// <value>
        /// Value must not be NULL or empty.
        /// </value>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets and sets the value Description.
        /// </summary>
        /// <value>
        /// Value must not be NULL, empty is allowed
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets and sets the value HelpText.
        /// </summary>
        /// <value>
        /// Value must not be NULL, empty is allowed
        /// </value>
        public string HelpText { get; set; }

        /// <summary>
        /// Gets and sets the value UnitSymbol.
        /// </summary>
        /// <value>
        /// Value must not be NULL, empty is allowed if HasUnit is FALSE
        /// </value>
        public string UnitSymbol { get; set; }

        /// <summary>
        /// Gets and sets the value TypeName.
        /// </summary>
        /// <value>
        /// Value must not be NULL
        /// </value>
        public string TypeName { get; set; }

        /// <summary>
        /// Gets and sets the value UnitFamily.
        /// </summary>
        /// <value>
        /// Value could be NULL or empty
        /// </value>
        public string UnitFamily { get; set; }
        
        /// <summary>
        /// Gets and sets the value HasUnit.
        /// </summary>
        public bool HasUnit { get; set; }

        /// <summary>
        /// Gets and sets the value IsMandatory.
        /// </summary>
        public bool IsMandatory { get; set; }

        /// <summary>
        /// Gets and sets the value ValueType.
        /// </summary>
        /// <value>
        /// Value must not be NULL
        /// </value>
        /// <remarks>
        /// ValueType represents a Framework Type, see the notes of the interface for more details
        /// </remarks>
        public Type ValueType { get; set; }

        /// <summary>
        /// Gets and sets the value HasBounds.
        /// </summary>
        public bool HasBounds { get; set; }

        /// <summary>
        /// Gets and sets the value MinValue.
        /// </summary>
        /// <value>
        /// Could be NULL
        /// </value>
        /// <remarks>
        /// Type of MinValue depends on UnitSymbol which results from resolving Unit
        /// </remarks>
        public object MinValue { get; set; }

        /// <summary>
        /// Gets and sets the value MaxValue.
        /// </summary>
        /// <value>
        /// Could be NULL
        /// </value>
        /// <remarks>
        /// Type of MaxValue depends on UnitSymbol which results from resolving Unit
        /// </remarks>
        public object MaxValue { get; set; }
        
        /// <summary>
        /// Gets and sets the value DefaultValue.
        /// </summary>
        /// <value>
        /// Could be NULL
        /// </value>
        /// <remarks>
        /// Type of DefaultValue depends on the value of UnitSymbol
        /// </remarks>
        public object DefaultValue { get; set; }
        
        /// <summary>
        /// Gets and sets the value HasDefault.
        /// </summary>
        /// <remarks>
        /// This flag is necessary to identify if the DefaultValue can be used/has a semantic
        /// </remarks>
        public bool HasDefault { get; set; }
        
        /// <summary>
        /// Is true if the item is an enumerations value
        /// </summary>
        public bool IsOptionsEnumeration { get; private set; }

        /// <summary>
        /// Gets or sets all the options for this enumeration type. Must not be null, may be empty. 
        /// </summary>
        public IEnumerable<IParameterOption> ParameterOptions { get; internal set; }
        #endregion

        /// <summary>
        /// Converts a bound or the default into the given unit; the result depends on UnitConverter
        /// handling a null or Quantity value.
        /// </summary>
        public double GetValue(ParameterAttribute property, string unit)
        {
            switch (property)
            {
                case ParameterAttribute.Min:
                    return UnitConverter.ConvertTo(MinValue, unit);
                case ParameterAttribute.Max:
                    return UnitConverter.ConvertTo(MaxValue, unit);
                case ParameterAttribute.Default:
                    return UnitConverter.ConvertTo(DefaultValue, unit);
                default:
                    throw new ArgumentOutOfRangeException("property");
            }
        }

        /// <summary>
        /// Equality uses Name alone, so two definitions with the same name but different types are
        /// treated as equal.
        /// </summary>
        public override bool Equals (object obj)
        {
            var provider = obj as IParameterDefinition;
            if ( provider == null ) return false;
            
            // Throws if this Name is null; a null Name on the other definition gives false.
            return Name.Equals(provider.Name);
        }
        
        public override int GetHashCode ()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            var res = new System.Text.StringBuilder();
            res.Append("[ParameterDefinition: ");
            res.Append(Name);
            if (HasDefault) res.AppendFormat(" default={0} ", DefaultValue);
            res.Append("]");
            return res.ToString();
        }
    }
}
