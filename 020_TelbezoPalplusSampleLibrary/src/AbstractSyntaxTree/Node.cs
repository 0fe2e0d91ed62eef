using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using System;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents a node of an abstract syntax tree.
    /// </summary>
    internal abstract class Node : INode, IDisposable
    {
        /// <summary>
        /// Indicates if the object has been disposed
        /// </summary>
        protected bool isDisposed;

        #region Properties

        /// <summary>
        /// Gets or sets the bounds.
        /// </summary>
        /// <value>
        /// The bounds.
        /// </value>
        public SourceBounds Bounds { get; set; }

        /// <summary>
        /// Gets or sets the string.
        /// </summary>
        /// <value>
        /// The string.
        /// </value>
        public virtual string String { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Visits the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="argument">The argument.</param>
        /// <returns>A value obtained by using the visitor.</returns>
        public abstract object Visit(Visitors.IVisitor visitor, object argument);

        /// <summary>
        /// Visits the specified visitor without an argument.
        /// </summary>
        public object Visit(Visitors.IVisitor visitor)
        {
            return Visit(visitor, null);
        }

        #endregion Methods

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        /// <param name="sourceBounds">The source bounds.</param>
        protected Node(SourceBounds sourceBounds)
        {
            // Bounds may be null. The parameterless ListNode constructor passes null here.
            Bounds = sourceBounds;

            // Default value
            String = string.Empty;
        }

        #endregion Constructors

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Subclasses do their cleanup in the virtual overload. The base overload does nothing,
            // so this call only has an effect when an override exists.
            Dispose(true);

            // Node declares no finalizer, so this call does nothing for Node itself. It matters
            // only if a derived type adds a finalizer.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources;<c>false</c> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion IDisposable Members

        /// <summary>
        /// Every node formats with the invariant culture, so numbers render the same on any machine
        /// locale.
        /// </summary>
        public static readonly System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
    }
}
