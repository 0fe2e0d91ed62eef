using System;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects
{
    /// <summary>
    /// Provides convenient access to the parameter of a parameter container defined by its type and name.
    /// </summary>
    /// <typeparam name="T">Type of the parameter.</typeparam>
    public class ParameterAccessor<T> where T : IEquatable<T>, IComparable<T>
    {
        /// <summary>
        /// The accessor keeps no value of its own: every read and write goes to this container, so
        /// it always reflects the current stored state.
        /// </summary>
        private readonly IParameterContainer parameterContainer;
        private readonly string parameterName;

        /// <summary>
        /// Internal, so only this assembly creates accessors. Both arguments are checked here,
        /// which lets the members below use them without null checks.
        /// </summary>
        internal ParameterAccessor(IParameterContainer parameterContainer, string parameterName)
        {
            if (parameterContainer == null) throw new ArgumentNullException("parameterContainer");
            if (parameterName == null) throw new ArgumentNullException("parameterName");

            this.parameterContainer = parameterContainer;
            this.parameterName = parameterName;
        }

        /// <summary>
        /// Gets the name of the parameter.
        /// </summary>
        /// <value>
        /// The name of the parameter.
        /// </value>
        public string Name
        {
            get { return parameterName; }
        }
        
        /// <summary>
        /// Gets the <see cref="IParameterDescription{T}"/> instance describing the parameter.
        /// </summary>
        /// <value>
        /// The parameter description.
        /// </value>
        public IParameterDescription<T> ParameterDescription
        {
            // The description is looked up again on every access and is never cached, so the
            // lookup cost recurs on each read.
            get { return parameterContainer.DescriptionContainer.GetParameterDescription<T>(parameterName); }
        }

        /// <summary>
        /// Gets a value indicating whether a value is stored for the parameter.
        /// </summary>
        /// <value>
        ///   <c>true</c> if a value is stored for the parameter; otherwise, <c>false</c>.
        /// </value>
        public bool HasValue
        {
            get
            {
                T parameterValue;
                // The value read here is discarded; only the success of TryGetValue matters.
                return parameterContainer.TryGetValue(parameterName, out parameterValue);
            }
        }
        
        /// <summary>
        /// Gets the value if available; otherwise, the default value of type T.
        /// </summary>
        /// <value>
        /// The value if available; otherwise, the default value of <see cref="T"/>.
        /// </value>
        public T ValueOrDefault
        {
            // This cannot tell an unset parameter from one stored with default(T). Use HasValue or
            // Value when that difference matters, for example a stored 0 versus no value for an
            // int.
            get
            {
                T parameterValue;
                if (parameterContainer.TryGetValue(parameterName, out parameterValue))
                    return parameterValue;
                return default(T);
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
            // Unlike ValueOrDefault, an unset parameter throws PalResourceNotAvailableException
            // here instead of returning default(T).
            get
            {
                T parameterValue;
                if (parameterContainer.TryGetValue(parameterName, out parameterValue))
                    return parameterValue;

                throw new PalResourceNotAvailableException(string.Format("Parameter '{0}' has not been set.", parameterName));
            }
            set
            {
                parameterContainer.SetValue(parameterName, value);
            }
        }

        /// <summary>
        /// Gets or sets the quantity value. Throws an exception if not available or quantity cannot be converted into value of type <see cref="T"/>.
        /// </summary>
        /// <value>
        /// The quantity value.
        /// </value>
        public Quantity QuantityValue
        {
            // This throws the same exception type whether the parameter is missing or its quantity
            // cannot be produced, so the message covers both cases.
            get
            {
                Quantity quantity;
                if (parameterContainer.TryGetQuantity(parameterName, out quantity))
                    return quantity;

                throw new PalResourceNotAvailableException(string.Format("Parameter '{0}' has not been set or cannot be converted.", parameterName));
            }
            set
            {
                parameterContainer.SetQuantity(parameterName, value);
            }
        }        
    }
}
