using System;
using System.Diagnostics.CodeAnalysis;
using NLog;
using Telbezo.Palplus.Base.ParameterFramework.Formatters;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
       /// <summary>
        /// Abstract base class for parameter creation
        /// </summary>
        /// <remarks>
        /// For creation of parameters use parameter factory instead of direct constructor call!
        /// </remarks>
        public abstract class AbstractParameterFactory<T> : IParameterFactory 
            where T : IComparable<T>, IEquatable<T>
        {
            /// <summary>
            /// The has* flags record whether a value was set explicitly, since default(T) cannot
            /// tell an unset value from a set one.
            /// </summary>
            private T minValue;
            private T maxValue;
            private T defaultValue;
            private T incrementValue;

            private string name;
            private string displayName;
            private ParameterAttributes attributes;
            private ParameterDirection direction;
            private Enumeration<T> enumeration;
            /// <summary>
            /// Defaults to the empty-symbol unit, and the Unit setter falls back to the same unit
            /// on null, so Unit is never null.
            /// </summary>
            private Unit unit = UnitPool.GetUnit("");
            private AccessLevels accessLevel = AccessLevels.All;
            private VisibilityLevels visibility = VisibilityLevels.Public;

            // bool values to indicate, if value is set      
            private bool hasBounds;
            private bool hasDefault;
            private bool hasIncrement;

            /// <summary>
            /// Creates a parameter using the current settings from the factory.
            /// </summary>
            /// <returns>a new parameter instance</returns>
            [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Member", Justification = "item is an instance id")]
            public abstract IParameterDescription<T> Create();
                        
            /// <summary>
            /// Creates a parameter using the current settings from the factory.
            /// </summary>
            /// <returns>a new parameter instance</returns>
            [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Member", Justification = "item is an instance id")]
            IParameterDescription IParameterFactory.Create() {
                return Create();
            }

            /// <summary>
            /// Rejects both null and empty strings; a factory that was never assigned a name still
            /// returns null.
            /// </summary>
            public string Name {
                get {
                    return name;
                }
                set {
                    if (string.IsNullOrEmpty(value))
                    {
                        throw new ArgumentException("Invalid name specified");
                    }
                    name = value;
                }
            }

            public ParameterDirection Direction {
                get {
                    return direction;
                }
                set {
                    direction = value;
                }
            }

            public string DisplayName {
                get {
                    return displayName;
                }
                set {
                    if (string.IsNullOrEmpty(value)) {
                        throw new ArgumentException("Invalid name specified");
                    }
                    displayName = value;
                }
            }
           
            /// <summary>
            /// Gets or sets the Min Value
            /// </summary>
            public T MinValue {
                get {
                    return minValue;
                }
                // Setting either bound turns HasBounds on, even if the other bound keeps
                // default(T).
                set {
                     hasBounds = true;
                     minValue = value;                    
                }
            } 

            /// <summary>
            /// Gets or sets the Max Value
            /// </summary>
                 
            public T MaxValue {
                get {
                    return maxValue;
                }
                set {
                    hasBounds = true;
                    maxValue = value;
                }
            }

            /// <summary>
            /// Gets or sets the Increment Value
            /// </summary>
            public T IncrementValue {
                // Without an explicit increment, int uses 1 and double uses the unit's Factor,
                // unless the unit is NoUnit. For example, a unit with Factor 0.001 gives a step of
                // 0.001. Other types return default(T).
                get {
                    T result = this.incrementValue;
                    if (!hasIncrement)
                    {
                        if (typeof(T) == typeof(int))
                        {
                            object o = 1;
                            // Boxing then unboxing is needed because an int cannot be cast
                            // directly to a generic T.
                            result = (T)o;
                        }
                        else
                        {
                            if (typeof(T) == typeof(double) && this.Unit != UnitPool.NoUnit)
                            {
                                object o = this.Unit.Factor;
                                result = (T)o;
                            }
                        }
                    }
                    return result;
                }
                set {
                    hasIncrement = true;
                    incrementValue = value;
                }
            }

            /// <summary>
            /// Gets or sets the Default Value
            /// </summary>
            public T DefaultValue {
                get {
                    return defaultValue;
                }
                set {
                    hasDefault = true;
                    defaultValue = value;
                }  
            }
            
            /// <summary>
            /// Gets or sets the Access Level
            /// </summary>
            public AccessLevels AccessLevel {
                get {
                    return accessLevel;
                }
                set {
                    accessLevel = value;
                }
            }
          
            /// <summary>
            /// Gets or sets the Visibility Level
            /// </summary>
            public VisibilityLevels Visibility {
                get {
                    return visibility;
                }
                set {
                    visibility = value;
                }
            }

            /// <summary>
            /// Gets or sets the Attributes
            /// </summary>
            public ParameterAttributes Attributes {
                get {
                    return attributes;
                }
                set {
                    attributes = value;
                }
            }

            /// <summary>
            /// Gets or sets the Unit
            /// </summary>
            public Unit Unit {
                get {
                    return unit;
                }
                set {
                    unit = value ?? UnitPool.GetUnit("");
                }
            }

            /// <summary>
            /// Gets or sets the Enumeration
            /// </summary>
            public Enumeration<T> Enumeration {
                get {
                    return enumeration;
                }
                set {
                    this.enumeration = value;
                }
            }

            /// <summary>
            /// Gets or sets if the parameter instance should have any bounds
            /// </summary>
            public bool HasBounds
            {
                get {
                    return hasBounds;
                }
                // Setting this to false keeps the stored bounds but marks them as unused.
                set {
                    hasBounds = value;
                }
            }

            /// <summary>
            /// Gets or sets if the parameter instance should have a default value
            /// </summary>
            public bool HasDefault
            {
                get {
                    return hasDefault;
                }
                set {
                    hasDefault = value;
                }
            }
        }
}
