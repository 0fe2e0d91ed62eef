using System;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// The interface for a non-typed parameter description
    /// </summary>
    public interface IParameterDescription
    {
        /// <summary>
        /// Gets the type of data the parameter stores.
        /// </summary>
        /// <value>The type of data the parameter stores.</value>
        Type ValueType { get; }

        /// <summary>
        /// Gets the minimal value of the store type.
        /// </summary>
        /// <value>The minimal value of the store type.</value>
        object MinValue { get; }

        /// <summary>
        /// Gets a value indicating whether the underlying value of the <see cref="Parameter{T}"/> is persisted in a permanent storage.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the value is persistent; otherwise, <c>false</c>.
        /// </value>
        bool IsPersistent { get; }

        /// <summary>
        /// Gets the client access level required to set and get the values of the underlying value of the Parameter.
        /// </summary>
        /// <value>The client access.</value>
        AccessLevels AccessLevel { get; }

        /// <summary>
        /// Gets or sets the requested visibility level.
        /// </summary>
        /// <value>The requested visibility level.</value>
        VisibilityLevels Visibility { get; set; }

        /// <summary>
        /// Gets a value indicating whether this value is just a user parameter or it's mapped to the hardware.
        /// </summary>
        /// <value><c>true</c> if this value is mapped to hardware; otherwise, <c>false</c>.</value>
        bool IsHardwareBased { get; }

        /// <summary>
        /// Gets the maximal value or the store type.
        /// </summary>
        /// <value>The maximal value or the store type.</value>
        object MaxValue { get; }

        /// <summary>
        /// Gets the default value of the store type.
        /// </summary>
        /// <value>The default value of the store type.</value>
        object DefaultValue { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the underlying value of the <see cref="Parameter{T}"/> is set to its
        /// default value on server start up.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if default is available; otherwise, <c>false</c>.
        /// </value>
        bool HasDefault { get; set; }

        /// <summary>
        /// Check if the userRole has correct permissions.
        /// </summary>
        /// <param name="userRole">the user role to be tested.</param>
        /// <returns>true if user can use the parameter.</returns>
        bool HasPermission(AccessLevels userRole);

        /// <summary>
        /// Gets the increment value. Value is not used.
        /// </summary>
        /// <value>The increment value.</value>
        object IncrementValue { get; }

        /// <summary>
        /// Gets a value indicating whether underlying value of this parameter has bounds.
        /// </summary>
        /// <value><c>true</c> if underlying value of this parameter has bounds; otherwise, <c>false</c>.</value>
        bool HasBounds { get; }

        /// <summary>
        /// Gets the name of this parameter.
        /// </summary>
        /// <value>The name of this parameter.</value>
        string Name { get; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        string DisplayName { get; }

        /// <summary>
        /// Gets the enum values of the store type.
        /// </summary>
        /// <value>The enum names.</value>
        IEnumeration EnumValues { get; }

        /// <summary>
        /// Gets the parameter description attributes.
        /// </summary>
        /// <value>The parameter description attributes.</value>
        ParameterAttributes Attributes { get; }
        /// <summary>
        /// Gets a value indicating whether this value is mandatory. A mandatory parameter always must have a value. In most
        /// cases this is the default value.
        /// </summary>
        /// <value><c>true</c> if this instance is mandatory; otherwise, <c>false</c>.</value>
        bool IsMandatory { get; }

        /// <summary>
        /// Gets a value indicating whether this value is read only.
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        bool IsReadOnly { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is client accessible.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is client accessible; otherwise, <c>false</c>.
        /// </value>
        bool IsClientAccessible { get; }

        /// <summary>
        /// Gets a value indicating whether this value is self initialized (from the HardwareAccess Layer).
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is self initialized; otherwise, <c>false</c>.
        /// </value>
        bool IsSelfInitialized { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is documented with a user tooltip.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is documented; otherwise, <c>false</c>.
        /// </value>
        bool IsDocumented { get; }

        /// <summary>
        /// Gets a value indicating whether this value uses relative precision.
        /// </summary>
        /// <value><c>true</c> if this instance uses relative precision; otherwise, <c>false</c>.</value>
        bool IsRelativePrecision { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is dataloggable.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is dataloggable; otherwise, <c>false</c>.
        /// </value>
        bool IsDataLoggable { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is versionable. false if not
        /// </summary>
        /// <value><c>true</c> if this instance is versionable; otherwise, <c>false</c>.</value>
        bool IsVersionable { get; }

        /// <summary>
        /// Gets a value indicating whether this value is enumeration.
        /// </summary>
        /// <value><c>true</c> if this instance is enumeration; otherwise, <c>false</c>.</value>
        bool IsEnumeration { get; }

        /// <summary>
        /// Gets the unit of the underlying value of the <see cref="Parameter{T}"/>.
        /// </summary>
        /// <value>The unit of the underlying value of the <see cref="Parameter{T}"/>.</value>
        Unit Unit { get; }

        /// <summary>
        /// Gets a value indicating whether the underlying value of the <see cref="Parameter{T}"/> has a unit.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if unit is available; otherwise, <c>false</c>.
        /// </value>
        bool HasUnit { get; }

        /// <summary>
        /// Gets the direction of the parameter.
        /// </summary>
        /// <value>The direction of the parameter.</value>
        ParameterDirection Direction { get; }

        /// <summary>
        /// Gets the property dependency.
        /// </summary>
        /// <param name="parameterProperty">The parameter property.</param>
        /// <returns>The name of the dependent property or null.</returns>
        string GetPropertyDependency(ParameterProperty parameterProperty);

        /// <summary>
        /// Determines whether a dependency exists between this parameter
        /// and another parameter.
        /// </summary>
        /// <param name="parameterProperty">The parameter property.</param>
        /// <returns>
        /// 	<c>true</c> if this dependency exists; otherwise, <c>false</c>.
        /// </returns>
        bool HasPropertyDependency(ParameterProperty parameterProperty);

        /// <summary>
        /// Creates a new instance based on this description.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A new instance of <see cref="IParameter"/>.</returns>
        IParameter CreateParameterFromObject(object value);

        /// <summary>
        /// Checks the value object.
        /// </summary>
        /// <param name="value">The value.</param>
        void CheckValueObject(object value);
    }
}
