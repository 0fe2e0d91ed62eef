/*
 * Turns parameter descriptions from the PalPlus configuration into DriverParameterDefinition
 * objects for code generation. The constructor copies name, type, unit, bounds, default and
 * enumeration options, and passes bound and default values through GetQuantityAwareValue to get
 * unit-aware forms. Definitions are identified by name alone for equality and hashing.
 * DriverModelObjectAttribute tags a type with an object type and a name, and
 * Module.GetChildObjects<T> matches that name against module type names.
 * DriverObjectsCreationNamespaces holds the namespace strings for modules and activities.
 */
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.Integration.Driver.Entities;



namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    public static class DriverObjectsCreationNamespaces
    {
        public static readonly string ModuleNamespace = "Telbezo.Palplus.Integration.Driver.Modules";
        public static readonly string ActivityNamespace = "Telbezo.Palplus.Integration.Driver.Activities";
    }

    
    /// <summary>
    /// Parameter description for code generation provide a factory for generating the source code for the driver
    /// </summary>
    internal class DriverParameterDefinition : IParameterDefinition
    {        
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverParameterDefinition"/> class.
        /// Is chached within driver description objects.
        /// </summary>
        /// <param name="description">The parameter specification.</param>
        /// <param name="visability">The visibility level of the parameter within the driver.</param>
        internal DriverParameterDefinition(IParameterDescription description, VisibilityLevels visability) : this(description, DriverParameterValueHandling.PalPlusValue, visability)
        {          
        }        

        /// <param name="description">The parameter specification.</param>
        /// <param name="valueHandling">The value handling.</param>
        /// <param name="visability">The visibility level of the parameter within the driver.</param>
        internal DriverParameterDefinition(IParameterDescription description, DriverParameterValueHandling valueHandling, VisibilityLevels visability)
        {
            // Handling and visibility are set only here; their setters are private, so they cannot
            // change after construction.
            this.ValueHandling = valueHandling;
            this.Visability = visability;
            
            this.Name = description.Name;
            this.DisplayName = description.DisplayName;
            // Description and HelpText are not taken from the source description and always start
            // empty; UnitFamily likewise starts empty when there is a unit.
            this.Description = string.Empty;
            this.HelpText = string.Empty;
            this.TypeName = description.ValueType.ToString();
            this.HasUnit = description.HasUnit;
      
            // HasUnit and UnitSymbol must be assigned before the bounds and default below, because
            // GetQuantityAwareValue reads both. If these lines moved down, HasUnit would still be
            // false during conversion and the values would be returned unconverted.
            if (HasUnit)
            {
                this.UnitFamily = string.Empty;
                this.UnitSymbol = description.Unit.UnitSymbol;
            }
            this.IsMandatory = description.IsMandatory;
            this.ValueType = description.ValueType;
            this.HasBounds = description.HasBounds;
            // MinValue and MaxValue stay null when the description has no bounds, and DefaultValue
            // stays null when it has no default.
            if (HasBounds)
            {
                this.MinValue = GetQuantityAwareValue(description.MinValue);
                this.MaxValue = GetQuantityAwareValue(description.MaxValue);
            }
            this.HasDefault = description.HasDefault;
            if (HasDefault)
            {
                this.DefaultValue = GetQuantityAwareValue(description.DefaultValue);
            }

            // The list is always created, so ParameterOptions is empty rather than null for
            // non-enumerations or when EnumValues is null; IsOptionsEnumeration can therefore be
            // true with no options.
            List<IParameterOption> options = new List<IParameterOption>();
            
            if (description.IsEnumeration)
            {
                this.IsOptionsEnumeration = true;
                if (description.EnumValues != null)
                {
                    for (int index = 0; index < description.EnumValues.Count; index++)
                    {
                        var enunValue = description.EnumValues.GetEnumValue(index);
                        // Machine object references among the enum values are wrapped in
                        // ModuleReference; every other value is stored as it is, paired with the
                        // option name at the same index.
                        if (enunValue is MachineObjectReference)
                        {
                            enunValue = new ModuleReference((MachineObjectReference)enunValue);
                        }
                        options.Add(new ParameterOption(description.EnumValues.GetEnumOptionName(index), enunValue));
                    }
                }
            }

            this.ParameterOptions = options;
        }

        /// <summary>
        /// Null stays null, and values of unitless parameters are returned unchanged. With a unit,
        /// Vector becomes EuclideanVector and Cuboid becomes EuclideanCuboid without unit
        /// conversion. Anything else goes through UnitConverter.ConvertTo into the parameter's
        /// UnitSymbol and is wrapped in a Quantity; for example, a default of 5 with symbol "mm"
        /// becomes Quantity(ConvertTo(5, "mm"), "mm").
        /// </summary>
        private object GetQuantityAwareValue(object value)
        {
            if (value == null)
                return null;

            if (HasUnit)
            {
                if (value is Vector)
                {
                    var aValue = (Vector)value;
                    return new EuclideanVector(aValue);
                }
                else if (value is Cuboid)
                {
                    var aValue = (Cuboid)value;
                    return new EuclideanCuboid(aValue);
                }
                else
                { 
                    var val = UnitConverter.ConvertTo(value, UnitSymbol);
                    return new Quantity(val, UnitSymbol);
                }
            }
            return  value;
        }
        
        /// <summary>
        /// Read by the creation helper's GetVisabilityLevel and IsVisabilityLevel.
        /// </summary>
        internal VisibilityLevels Visability
        {
            get;
            private set;
        }

        internal DriverParameterValueHandling ValueHandling
        {
            get;
            private set;
        }

        /// <see cref="IParameterDefinition.Name"/>
        public string Name
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.DisplayName"/>
        public string DisplayName
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.Description"/>
        public string Description
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.HelpText"/>
        public string HelpText
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.UnitSymbol"/>
        public string UnitSymbol
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.TypeName"/>
        public string TypeName
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.UnitFamily"/>
        public string UnitFamily
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.HasUnit"/>
        public bool HasUnit
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.IsMandatory"/>
        public bool IsMandatory
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.ValueType"/>
        public Type ValueType
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.HasBounds"/>
        public bool HasBounds
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.MinValue"/>
        public object MinValue
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.MaxValue"/>
        public object MaxValue
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.DefaultValue"/>
        public object DefaultValue
        {
            get;
            set;
        }

        /// <see cref="IParameterDefinition.HasDefault"/>
        public bool HasDefault
        {
            get;
            set;
        }

        /// <summary>
        /// True whenever the source description is an enumeration, even if it supplied no values.
        /// </summary>
        public bool IsOptionsEnumeration { get; private set; }

        public IEnumerable<IParameterOption> ParameterOptions { get; internal set; }

        /// <summary>
        /// Converts the stored Min, Max or Default value into the requested unit through
        /// UnitConverter and returns a double; any other attribute throws
        /// ArgumentOutOfRangeException.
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
        /// Equality uses Name only, so any IParameterDefinition with the same name is equal
        /// regardless of type, unit or bounds. GetHashCode hashes the same Name, which keeps the
        /// two consistent for dictionaries and Distinct.
        /// </summary>
        public override bool Equals(object obj)
        {
            var pDef = obj as IParameterDefinition;
            if (pDef == null)
            {
                return false;
            }
            return this.Name.Equals(pDef.Name);
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }

        /// <summary>
        /// Builds a debug line with the value type and unit in angle brackets, then the name and,
        /// when there is one, the default value.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            
            sb.AppendFormat("Parameter Definition <{0},{1}> ", this.ValueType, this.UnitSymbol);
                                        
            sb.Append(this.Name);

            if (this.HasDefault)
            {
                sb.AppendFormat(" default={0} ", this.DefaultValue);
            }
            sb.Append("]");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Module.GetChildObjects&lt;T&gt; reads Name from this attribute to select children whose
    /// ModuleTypeName matches it.
    /// </summary>
    public class DriverModelObjectAttribute : Attribute
    {
        public DriverModelObjectAttribute(DriverModelObjectType objectType,string name)
        {
            this.ObjectType = objectType;
            this.Name = name;
        }
        
        public DriverModelObjectType ObjectType { get; private set; }
        public string Name { get; private set; }
    }
}
