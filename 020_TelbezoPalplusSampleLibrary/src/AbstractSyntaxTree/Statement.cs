using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Execution;
using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an statement in an abstract syntax tree.
    /// </summary>
    internal abstract class Statement : Node
    {
        /// <summary>
        /// Gets or sets the global variables.
        /// </summary>
        /// <value>The global variables.</value>
        public List<string> GlobalVariables { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Statement"/> class.
        /// </summary>
        /// <param name="sourceBounds">The source bounds.</param>
        protected Statement(SourceBounds sourceBounds)
            : base(sourceBounds)
        {
            // The list starts empty rather than null, and Dispose clears it.
            GlobalVariables = new List<string>();
        }

        #region IDisposable Members

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources;<c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The isDisposed flag makes repeated Dispose calls harmless. It does not call the base
            // overload, because the base does nothing.
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (GlobalVariables != null)
                {
                    GlobalVariables.Clear();
                }
            }
            isDisposed = true;
        }

        #endregion IDisposable Members
    }
}
