using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Interface for all parameter factories.
    /// </summary>
    public interface IParameterFactory
    {
        /// <summary>
        /// Creates parameter instance.
        /// </summary>
        /// <returns>The parameter instance.</returns>
        IParameterDescription Create();

        /// <summary>
        /// Gets/sets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; set; }

        /// <summary>
        /// Gets/sets the unit.
        /// </summary>
        /// <value>The unit.</value>
        Unit Unit { get; set; }

        /// <summary>
        /// Gets/sets the display name.
        /// </summary>
        /// <value>The display name.</value>
        string DisplayName { get; set; }		

        /// <summary>
        /// Gets the parameter description attributes.
        /// </summary>
        /// <value>The parameter description attributes.</value>
        ParameterAttributes Attributes { get; set; }

        /// <summary>
        /// Gets a value indicating whether underlying value of this parameter has bounds.
        /// </summary>
        /// <value><c>true</c> if underlying value of this parameter has bounds; otherwise, <c>false</c>.</value>
        bool HasBounds { get; set; }

        /// <summary>
        /// Gets a value indicating whether the underlying value of the <see cref="Parameter{T}"/> is set to its
        /// default value on server start up.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if default is available; otherwise, <c>false</c>.
        /// </value>
        bool HasDefault { get; set; }
    }
}
