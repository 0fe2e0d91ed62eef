using System.Collections.Generic;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// The interface for an enumeration parameter.
    /// </summary>
    public interface IEnumeration
    {
        /// <summary>
        /// Gets the values of <see cref="Enumeration{T}"/>.
        /// </summary>
        /// <value>The enumeration values.</value>
        IEnumerable<object> EnumValues { get; }

        /// <summary>
        /// Gets the names of the the enumeration values.
        /// </summary>
        /// <value>The enumeration names.</value>
        IEnumerable<string> EnumNames { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this value is allowing "None" as index.
        /// </summary>
        /// <value><c>true</c> if "None" is allowed; otherwise, <c>false</c>.</value>
        bool IsNoneAllowed { get; set; }

        /// <summary>
        /// Gets the enum value by index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <value>The value</value>
        object GetEnumValue(int index);

        /// <summary>
        /// Gets the name of the option from the enum.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The name from enum.</returns>
        string GetEnumOptionName(int index);

        /// <summary>
        /// Gets the value of the option from the enum by its name.
        /// </summary>
        /// <param name="enumOptionName">Name of the enum option.</param>
        /// <returns>The name from enum.</returns>
        object GetValueByOptionName(string enumOptionName);                

        /// <summary>
        /// Total enumeration item count
        /// </summary>
        /// <value>The count.</value>
        int Count { get; }

        /// <summary>
        /// Returns the index of a value
        /// </summary>
        int IndexOf(object value);
    }
}
