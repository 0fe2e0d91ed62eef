using System;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Generic implementation of IParameter.
    /// </summary>
    /// <typeparam name="T">Type of the parameter's value.</typeparam>
    /// <remarks>
    /// <list type="bullet">
    /// <item>Stores the value and the parameter description.</item>
    /// <item>Keeps the name given for deserialization until the description is set.</item>
    /// <item>Supports partial deserialization.</item>
    /// </list>
    /// </remarks>
    public class Parameter<T> : IParameter, IPartialSerialized
        where T : IComparable<T>, IEquatable<T>
    {
        #region Private attributes

        /// <summary>
        /// The parameter's description, <c>null</c> after deserialization, call <see cref="IPartialSerialized.CompleteDeserialization"/> with the deserialized <see cref="IParameterDescription{T}"/> object to set.
        /// </summary>
        private IParameterDescription<T> parameterDescription;

        /// <summary>
        /// Value of the parameter.
        /// </summary>
        /// <remarks>
        /// Type is object to ensure non-generic compatibility (pointer to an object instead of a copy of T).
        /// </remarks>
        private object value;

        #endregion

        #region Internal attributes

        /// <summary>
        /// The deserialized name of the parameter.
        /// </summary>
        /// <remarks>
        /// Used as the name until the parameter's description is set.
        /// </remarks>
        internal string deserializedName;

        #endregion

        #region Protected Internal Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter{T}"/> class.
        /// </summary>
        /// <param name="parameterDescription">The parameter's description.</param>
        protected internal Parameter(IParameterDescription<T> parameterDescription)
            : this(parameterDescription, parameterDescription.DefaultValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter{T}"/> class.
        /// </summary>
        /// <param name="parameterDescription">The parameter's description.</param>
        /// <param name="value">The parameter's value.</param>
        protected internal Parameter(IParameterDescription<T> parameterDescription, T value)
        {
            if (parameterDescription == null)
            {
                throw new ArgumentNullException("parameterDescription");
            }

            this.parameterDescription = parameterDescription;
            // The description is assigned before the check. If CheckValue throws, the constructor
            // throws and no instance is returned.
            parameterDescription.CheckValue(value);

            this.value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter{T}"/> class (for deserialization).
        /// </summary>
        /// <param name="name">The name of the parameter to deserialize.</param>
        /// <param name="value">The parameter's value.</param>
        protected internal Parameter(string name, T value)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            // No description exists yet, so the value is stored without CheckValue. Name falls
            // back to this field until a description is attached.
            deserializedName = name;
            this.value = value;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                // parameterDescription is null after deserialization
                if (parameterDescription == null)
                {
                    // Only reached while the description is null. Once it is set, the
                    // description's name wins, even if it differs from the deserialized one.
                    return deserializedName;
                }

                return parameterDescription.Name;
            }
        }

        /// <summary>
        /// Gets or sets the parameter's description.
        /// </summary>
        public IParameterDescription<T> Description
        {
            get
            {
                return parameterDescription;
            }

            set
            {
                // Assigns without re-checking the current value. Assigning null makes Name fall
                // back to deserializedName again.
                parameterDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public T Value
        {
            get
            {
                return (T)value;
            }

            set
            {
                // Setting an equal value is a no-op and skips validation. A null stored value or a
                // differing new value triggers the check and the store.
                if (this.value == null || !this.value.Equals(value))
                {
                    // parameterDescription is null after deserialization
                    if (parameterDescription != null)
                    {
                        // Without a description the value is stored unchecked.
                        // CompleteDeserialization does not re-check it later.
                        parameterDescription.CheckValue(value);
                    }

                    this.value = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is quantity].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is quantity]; otherwise, <c>false</c>.
        /// </value>
        public bool IsQuantity
        {
            get
            {
                // Requires the description to be set. Only a value whose runtime type is double
                // counts as a quantity, and a null value never does.
                return ParameterDescription.HasUnit && !object.Equals(Value, null) && Value.GetType() == typeof(double);
            }
        }

        /// <summary>
        /// Gets or sets the quantity value.
        /// </summary>
        /// <value>
        /// The quantity value.
        /// </value>
        /// <remarks>
        /// Throws a <see cref="System.InvalidOperationException"/> if this is not a parameter with a quantity value.
        /// </remarks>
        public Quantity QuantityValue
        {
            get
            {
                if (!IsQuantity)
                {
                    throw new InvalidOperationException("The parameter " + ParameterDescription.Name + " has no quantity value.");
                }

                // The stored double is in SI units and is converted to the description's unit on
                // every read, so changing Description.Unit changes the returned number.
                return new Quantity(Description.Unit.ConvertFromSI(Convert.ToDouble(value)), Description.Unit);
            }

            set
            {
                // Same condition as IsQuantity, written out so the setter reports its own message.
                if (!ParameterDescription.HasUnit || object.Equals(Value, null) || Value.GetType() != typeof(double))
                {
                    throw new InvalidOperationException("The parameter " + ParameterDescription.Name + " does not accept Quantity values.");
                }

                // Stores the SI value directly rather than through the Value setter, after
                // checking it against the description.
                T siValue = (T)(object)value.ValueSI;
                ParameterDescription.CheckValue(siValue);
                this.value = siValue;
            }
        }

        #endregion

        #region Implementation of IParameter

        /// <summary>
        /// Gets the parameter's description.
        /// </summary>
        /// <value>
        /// The parameter's description.
        /// </value>
        IParameterDescription IParameter.ParameterDescription
        {
            get
            {
                return parameterDescription;
            }
        }

        /// <summary>
        /// Gets the parameter's description.
        /// </summary>
        /// <value>
        /// The parameter's description.
        /// </value>
        private IParameterDescription<T> ParameterDescription
        {
            get
            {
                return parameterDescription;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        object IParameter.Value
        {
            get
            {
                return value;
            }

            set
            {
                // Routes through the typed setter so the equality check and validation apply. A
                // value of another type fails at the cast.
                Value = (T)value;
            }
        }

        #endregion

        #region Implementation of IPartialSerialized

        /// <summary>
        /// Sets the parameter's description and completes deserialization.
        /// </summary>
        /// <param name="initializingObjects">An object containing the parameter's description.</param>
        /// <exception cref="System.InvalidOperationException">If the parameter's description is already set.</exception>
        /// <exception cref="System.ArgumentNullException">If <c>initializingObjects</c> is <c>null</c>.</exception>
        /// <exception cref="System.ArgumentException">If <c>initializingObjects</c> is empty or index 0 does not hold a matching parameter description.</exception>
        void IPartialSerialized.CompleteDeserialization(object[] initializingObjects)
        {
            // The already-set check comes first, so a second call fails even with valid arguments.
            if (parameterDescription != null)
            {
                throw new InvalidOperationException("This operation can only be called once and after deserialization.");
            }
            else if (initializingObjects == null)
            {
                throw new ArgumentNullException("initializingObjects");
            }
            else if (initializingObjects.Length < 1)
            {
                // An empty array carries no description, so nothing can be attached.
                throw new ArgumentException("ParameterDescription object not specified");
            }
            else
            {
                // "as" yields null for a description of another type argument, which is reported
                // as an ArgumentException. Only index 0 is read; further elements are ignored.
                IParameterDescription<T> newDescription = initializingObjects[0] as IParameterDescription<T>;

                if (newDescription == null)
                {
                    throw new ArgumentException("Invalid ParameterDescription object specified");
                }
                else
                {
                    parameterDescription = newDescription;
                }
            }
        }

        #endregion
    }
}
