using System;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents a syntax tree.
    /// </summary>
    public class SyntaxTree : ISyntaxTree, IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the root.
        /// </summary>
        /// <value>The root.</value>
        public INode Root { get; internal set; }

        #endregion Properties

        #region IDisposable Members

        /// <summary>
        /// True if resources have been disposed
        /// </summary> 
        private bool isDisposed;

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources;<c>false</c> to release only unmanaged resources.
        /// </param>
        private void Dispose(bool disposing)
        {
            // The isDisposed flag makes repeated Dispose calls harmless.
            if (isDisposed)
            {
                return;
            }

            // The root is disposed and then released. After that, Root stays null for good.
            if (disposing && Root != null)
            {
                Root.Dispose();
                Root = null;
            }
            isDisposed = true;
        }

        #endregion IDisposable Members
    }
}
