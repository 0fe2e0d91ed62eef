using System.Collections.Generic;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Implementing classes are nodes being used in a recursive tree struct
    /// </summary>
    /// <typeparam name="T">Node type to implement</typeparam>
    [PublicAPI]
    // ReSharper disable TypeParameterCanBeVariant
    public interface ITree<T>
    // ReSharper restore TypeParameterCanBeVariant
    {
        /// <summary>
        /// Gets the node.
        /// </summary>
        /// <value>The node.</value>
        T Node { get; }

        /// <summary>
        /// Gets the children.
        /// </summary>
        /// <value>The children.</value>
        IEnumerable<ITree<T>> Children { get; }
    }
}
