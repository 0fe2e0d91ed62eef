using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Provides a method category group.
    /// </summary>
    public interface IMethodCategoryGroup : IEnumerable<IMethodCategoryGroupItem>
    {
        /// <summary>
        /// Gets the name of the group.
        /// </summary>
        /// <value>
        /// The name of the group.
        /// </value>
        string GroupName { get; }

        /// <summary>
        /// Gets the description of the group.
        /// </summary>
        /// <value>
        /// The description of the group.
        /// </value>
        string Description { get; }

        /// <summary>
        /// Gets the index of the group.
        /// </summary>
        /// <value>
        /// The index of the group.
        /// </value>
        int Index { get; }

        /// <summary>
        /// Indicates whether the group is expanded or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if the group is expanded; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// Default is <c>false</c>.
        /// </remarks>
        bool IsExpanded { get; }

        /// <summary>
        /// Gets the method category group items graphed in the group.
        /// </summary>
        /// <value>
        /// The method category group items graphed in the group.
        /// </value>
        IEnumerable<IMethodCategoryGroupItem> MethodGroupItems { get; }
    }
}
