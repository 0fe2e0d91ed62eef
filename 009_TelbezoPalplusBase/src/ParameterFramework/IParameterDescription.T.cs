using System.Diagnostics.CodeAnalysis;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Interface for a typed parameter description
    /// </summary>
    /// <typeparam name="T">The type of the parameter.</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Extensible framework")]
    public interface IParameterDescription<T> : IParameterDescription where T : System.IComparable<T>, System.IEquatable<T>
    {
        /// <summary>
        /// Gets the minimal value of the store type.
        /// </summary>
        /// <value>The minimal value of the store type.</value>
        new T MinValue { get; }

        /// <summary>
        /// Gets the maximal value or the store type.
        /// </summary>
        /// <value>The maximal value or the store type.</value>
        new T MaxValue { get; }

        /// <summary>
        /// Gets the default value of the store type.
        /// </summary>
        /// <value>The default value of the store type.</value>
        new T DefaultValue { get; }

        /// <summary>
        /// Gets the increment value.
        /// Value is not used.
        /// </summary>
        /// <value>The increment value.</value>
        new T IncrementValue { get; }

        /// <summary>
        /// Gets the enum names of the store type.
        /// </summary>
        /// <value>The enum names.</value>
        new Enumeration<T> EnumValues { get; }

        /// <summary>
        /// Creates a parameter instance.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A new instance of <see cref="Parameter{T}"/>.</returns>
        Parameter<T> CreateParameter(T value);

        /// <summary>
        /// Creates a parameter instance by converting a quantity to the parameter type.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A new instance of <see cref="Parameter{T}"/>.</returns>
        Parameter<double> CreateParameterFromQuantity(Quantity value);

        ///<summary>
        /// Checks if the value is within the parameter bounds. If not an exception is thrown.
        ///</summary>
        ///<param name="value">value to be checked</param>
        void CheckValue(T value);
    }
}
