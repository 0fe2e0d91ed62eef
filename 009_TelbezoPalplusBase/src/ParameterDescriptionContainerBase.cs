using System.Collections.Generic;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Encapsulates a collection of parameter descriptions.
    /// </summary>
    public abstract class ParameterDescriptionContainerBase : IParameterDescriptionContainer
    {
        /// <summary>
        /// Clears all parameterDescriptions in parameterDescriptionContainer
        /// </summary>
        protected void ClearParameterDescriptions( ) {
            // Descriptions only; any parameter values held elsewhere under these names are left
            // untouched.
            parameterDescriptions.Clear ( );
        }

        /// <summary>
        /// Adds a parameter description to the description container.
        /// </summary>
        /// <remarks>This function is meant to be called during init of the parent activity.</remarks>
        /// <param name="parameterDescription">A parameter description to set as parameter description.</param>
        protected void AddParameterDescription(IParameterDescription parameterDescription)
        {
            // A null description or a name already present is ignored, so the first description
            // added under a name wins and later ones are dropped.
            if (parameterDescription != null && !parameterDescriptions.ContainsKey(parameterDescription.Name))
            {
                parameterDescriptions.Add(parameterDescription.Name, parameterDescription);
            }
        }

        /// <summary>
        /// Remote a parameter description to the description container.
        /// </summary>
        /// <remarks>This function is meant to be called during init of the parent activity.</remarks>
        /// <param name="parameterDescription">A parameter description to set as parameter description.</param>
        protected void RemoteParameterDescription( IParameterDescription parameterDescription ) {
            if ( parameterDescription != null ) {
                // Removal goes by name only, so it removes whatever description is stored under
                // that name, even if it is a different instance; an unknown name is ignored.
                parameterDescriptions.Remove ( parameterDescription.Name );
            }
        }


        /// <summary>
        /// Gets all parameter descriptions stored in this container.
        /// </summary>
        /// <returns>An enumerable with all parameter descriptions.</returns>
        public IEnumerable<IParameterDescription> ParameterDescriptions
        {
            // This is a live view of the dictionary, so adding or removing descriptions while a
            // caller enumerates it makes that enumeration throw.
            get { return parameterDescriptions.Values; }
        }

        /// <summary>
        /// Gets the number of parameters in the container.
        /// </summary>
        /// <value>A positive value describing the number of parameters or zero if no parameters exist.</value>
        public int ParameterCount
        {
            get { return parameterDescriptions.Count; }
        }

        /// <summary>
        /// Gets the description for the requested parameter.
        /// </summary>
        /// <param name="parameterName">The name of the parameter.</param>
        /// <returns>A <see cref="IParameterDescription" /> instance containing information about a parameter of the
        /// requested name.</returns>
        public IParameterDescription GetParameterDescription(string parameterName)
        {
            // Throws for a null, empty or unknown name instead of the dictionary's
            // KeyNotFoundException, so callers see the framework's own exceptions.
            CheckParameter(parameterName);

            return parameterDescriptions[parameterName];
        }

        /// <summary>
        /// Determines if a parameter with the specified name exists.
        /// </summary>
        /// <param name="parameterName">The name of the parameter which is checked for existence.</param>
        /// <returns><c>true</c> if the parameter exists, <c>false</c> if no such parameter exists.</returns>
        public bool HasParameter(string parameterName)
        {
            // A null name makes the dictionary throw ArgumentNullException here; CheckParameter
            // tests for null and empty first, so it never reaches this with null.
            return parameterDescriptions.ContainsKey(parameterName);
        }
        /// <summary>
        /// Stores all parameter descriptions.
        /// </summary>
        /// <remarks>Thread safe because <see cref="Dictionary{TKey,TValue}"/> is thread safe for multiple read operations.</remarks>
        private readonly Dictionary<string, IParameterDescription> parameterDescriptions = new Dictionary<string, IParameterDescription>();

        /// <summary>
        /// Retrieves the parameter description for the specified parameter name as parameter description of type <see cref="T" />.
        /// </summary>
        /// <param name="parameterName">The parameter name to request the parameter description for.</param>
        /// <returns>A parameter description containing a parameter with the specified name and the specified data type.</returns>
        public IParameterDescription<T> GetParameterDescription<T>( string parameterName )
            where T : System.IComparable<T>, System.IEquatable<T>
        {
            // Type check runs first, so a mismatch surfaces as PalInvalidResourceException instead
            // of a silent null from the cast below.
            CheckParameter( parameterName, typeof( T ) );

            // Null is still possible if ValueType matches T but the stored object does not
            // implement IParameterDescription<T>.
            return parameterDescriptions[ parameterName ] as IParameterDescription<T>;
        }

        /// <summary>
        /// Checks if the specified parameter and if it exists within this container.
        /// </summary>
        /// <param name="parameterName">The parameter name to check.</param>
        /// <exception cref="ArgumentException">if the parameter name is empty.</exception>
        /// <exception cref="PalResourceNotAvailableException">if the parameter name is not part of this description container.</exception>
        protected void CheckParameter( string parameterName )
        {
            // Null and empty names are rejected before any lookup, because an empty name can never
            // have been registered meaningfully.
            if ( string.IsNullOrEmpty( parameterName ) )
            {
                throw new System.ArgumentException( "Invalid parameter name specified." );
            }

            if ( !HasParameter( parameterName ) )
            {
                throw new PalResourceNotAvailableException( parameterName );
            }
        }

        /// <summary>
        /// Checks if the specified parameter and if it exists within this container and is of the specified type.
        /// </summary>
        /// <param name="parameterName">The parameter name to check.</param>
        /// <param name="type">The type of the parameter to check against.</param>
        /// <exception cref="ArgumentException">if the parameter name is empty.</exception>
        /// <exception cref="PalResourceNotAvailableException">if the parameter name is not part of this description container.</exception>
        /// <exception cref="PalInvalidResourceException">if the parameter does not use the specified type.</exception>
        protected void CheckParameter( string parameterName, System.Type type )
        {
            if ( string.IsNullOrEmpty( parameterName ) )
            {
                throw new System.ArgumentException( "Invalid parameter name specified." );
            }

            if ( !HasParameter( parameterName ) )
            {
                throw new PalResourceNotAvailableException( parameterName );
            }

            // The comparison is exact Type equality: a description of a derived or convertible
            // type does not match.
            if ( GetParameterDescription( parameterName ).ValueType != type )
            {
                throw new PalInvalidResourceException( "The parameter is not of the specified type" );
            }
        }
        /// <summary>
        /// Gets the declared name of this ParameterDescriptionContainer and therefore of the enclosing configurable which can be used to inject its
        /// value.
        /// </summary>
        /// <value>A <typeparamref name="string"/> containing the declared name of this ParameterDescriptionContainer or <c>null</c> if there
        /// is no such declared name.</value>
        public abstract string DescriptionName { get; }
    }
}
