/*
 * Turns the settings collected on a parameter factory into a ScriptParameterDescription<T>. Both
 * Create overloads check for a name and use that name as the qualified and display names when
 * those are empty. They then pass every base and script-specific value to one static
 * CreateInternal, which requires a unit and accepts only eight value types for T. Settings are
 * plain properties assigned before Create is called, and Unit must be set before QuantityFamily
 * can be.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Abstract Factory for ParameterRules
    /// </summary>
    /// <typeparam name="T">the types of the parameter which the factory generates</typeparam>
    public abstract class AbstractScriptParameterFactory<T> : AbstractParameterFactory<T>, IScriptParameterFactory
        where T : IComparable<T>, IEquatable<T>
    {
        /// <summary>
        /// Backing fields for the script-specific settings; they hold whatever was last assigned,
        /// including null, and are read only when a Create overload runs.
        /// </summary>
        private string qualifiedName;
        private string unitFamily;
        private string baseType;
        private string quantityFamily;
        /// <summary>
        /// Passed to the description unchanged; unlike QualifiedName it has no fallback, so it
        /// stays null if never set.
        /// </summary>
        public string BaseType
        {
            get { return baseType; }
            set { baseType = value; }
        }

        /// <summary>
        /// When null or empty at creation, both Create overloads substitute the parameter name, so
        /// a factory with only Name set still yields a qualified name.
        /// </summary>
        public string QualifiedName
        {
            get { return qualifiedName; }
            set { qualifiedName = value; }
        }

        /// <summary>
        /// Takes precedence over QuantityFamily at creation only when non-null; an empty string
        /// still wins, because the fallback in CreateInternal tests for null only.
        /// </summary>
        public string UnitFamily
        {
            get { return unitFamily; }
            set { unitFamily = value; }
        }

        public string QuantityFamily
        {
            get
            {
                return quantityFamily;
            }

            // quantity cannot be specified without a unit
            set
            {
                // The check reads the base Unit, so Unit has to be assigned on the factory before
                // this property; assigning null is rejected the same way when no unit exists.
                if (Unit == null)
                {
                    throw new ArgumentException("No quantity name specified");
                }
                else
                {
                    quantityFamily = value;
                }
            }
        }
       

        /// <summary>
        /// Creates the specified parameter.
        /// </summary>
        /// <returns>the created parameter</returns>
        /// <exception cref = "System.InvalidOperationException">can be thrown if the parameter is not fully specified</exception>
        /// <exception cref = "System.ArgumentException">can be thrown if one of the supplied parameters is invalid</exception>
        public override IParameterDescription<T> Create()
        {
            // Only the name is checked here; a missing unit or an unsupported T surfaces later as
            // an exception from CreateInternal. DisplayName falls back to Name, e.g. Name "Speed"
            // with no display name yields display name "Speed".
            if (string.IsNullOrEmpty(base.Name))
            {
                throw new InvalidOperationException("Name property not specified");
            }
            
            // The result is a ScriptParameterDescription<T> returned as the interface, which lets
            // a subclass cast it back to the concrete type.
            return CreateInternal(base.Name, 
                                   !string.IsNullOrEmpty(QualifiedName) ? QualifiedName : base.Name, 
                                   BaseType, 
                                   !string.IsNullOrEmpty(base.DisplayName) ? base.DisplayName : base.Name, 
                                   base.AccessLevel, 
                                   base.Visibility, 
                                   base.MinValue, 
                                   base.MaxValue, 
                                   base.DefaultValue, 
                                   base.IncrementValue, 
                                   base.Attributes, 
                                   base.Unit, 
                                   UnitFamily, 
                                   base.Enumeration, 
                                   base.HasBounds, 
                                   base.HasDefault, 
                                   quantityFamily);
            
        }
        /// <summary>
        /// Works like Create() but the argument replaces base.Name, so one configured factory can
        /// produce several descriptions that share all other settings; base.Name is neither read
        /// nor changed.
        /// </summary>
        public ScriptParameterDescription<T> Create(string name)
        {
            // An empty argument raises InvalidOperationException here rather than the
            // ArgumentNullException that CreateInternal would raise.
            if (string.IsNullOrEmpty(name))
            {
                throw new InvalidOperationException("Name property not specified");
            }

            return CreateInternal(name,
                                   !string.IsNullOrEmpty(QualifiedName) ? QualifiedName : name,
                                   BaseType,
                                   !string.IsNullOrEmpty(base.DisplayName) ? base.DisplayName : name,
                                   base.AccessLevel,
                                   base.Visibility,
                                   base.MinValue,
                                   base.MaxValue,
                                   base.DefaultValue,
                                   base.IncrementValue,
                                   base.Attributes,
                                   base.Unit,
                                   UnitFamily,
                                   base.Enumeration,
                                   base.HasBounds,
                                   base.HasDefault,
                                   quantityFamily);

        }



        /// <summary>
        /// Static and stateless: it receives every value explicitly, so both Create overloads share
        /// one validation and construction path.
        /// </summary>
        private static ScriptParameterDescription<T> CreateInternal(string name,
                                                                string qualifiedName, 
                                                                string baseType,
                                                                string displayName,
                                                                AccessLevels accessLevel,
                                                                VisibilityLevels visibility,
                                                                T minValue,
                                                                T maxValue,
                                                                T defaultValue,
                                                                T incrementValue,
                                                                ParameterAttributes attributes,
                                                                Unit unit,
                                                                string unitFamily,
                                                                Enumeration<T> enumeration,
                                                                bool hasBounds,
                                                                bool hasDefault,
                                                                string quantityFamily)
        {
            // name of the parameter has to be of type string
            if (string.IsNullOrEmpty(name))
            {
                // Both public overloads already reject an empty name before calling this method,
                // so in the shown callers this check is not reached.
                throw new ArgumentNullException("name");
            }

            // A unit is required for every parameter, including String and Boolean ones, so Unit
            // has to be set even for values without a physical quantity.
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }

            // check type of parameter  because the parameter is of generic type
            var typeOfT = typeof(T);

            // The allowed types are fixed here rather than in the generic constraint, so a factory
            // for, e.g., Int64 compiles and fails only when Create is called.
            if (typeOfT != typeof(Double) 
                && typeOfT != typeof(Int32) 
                && typeOfT != typeof(Single)
                && typeOfT != typeof(String) 
                && typeOfT != typeof(Boolean) 
                && typeOfT != typeof(MachineObjectReference)
                && typeOfT != typeof(Vector)
                && typeOfT != typeof(DateTime))
            {
                // throw an ArgumentException
                throw new ArgumentException("The parameter type " + typeOfT + " is currently not supported.");
            }



            // The description holds its quantity family as its unit family; the quantity family
            // fills it when no unit family is set.
            ScriptParameterDescription<T> parameterDescription = new ScriptParameterDescription<T>(name, 
                                                                                                   qualifiedName, 
                                                                                                   baseType, 
                                                                                                   displayName, 
                                                                                                   accessLevel, 
                                                                                                   visibility, 
                                                                                                   minValue, 
                                                                                                   maxValue, 
                                                                                                   defaultValue, 
                                                                                                   incrementValue, 
                                                                                                   attributes,
                                                                                                   unit, 
                                                                                                   unitFamily ?? quantityFamily, 
                                                                                                   enumeration, 
                                                                                                   hasBounds, 
                                                                                                   hasDefault);

            // A new description is built on every call; the factory keeps no reference to it.
            return parameterDescription;
        }
    }
}
