using Telbezo.Palplus.Integration.Driver;

namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Represents an item of a methods category group.
    /// </summary>
    public interface IMethodCategoryGroupItem
    {
        /// <summary>
        ///  Gets the name of the method category group item.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        string Name { get; }

        /// <summary>
        ///  Gets the index of the method category group item.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        int Index { get; }

        /// <summary>
        /// Gets a value indicating wether the item is read-only or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        bool IsReadOnly { get; }
    }


}
