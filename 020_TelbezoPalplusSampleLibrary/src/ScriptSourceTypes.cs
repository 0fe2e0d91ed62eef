using System;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Abstract base class of a StoredScriptSource
    /// </summary>
    public abstract class StoredScriptSource : ScriptSource
    {
        /// <summary>
        /// Stored sources have no entry point; it is always the empty string.
        /// </summary>
        protected StoredScriptSource(Uri localPath)
            : base(String.Empty)
        {
            FilePath = localPath;
        }

        public Uri FilePath { get; private set; }

        #region Overrides of ScriptSource

        /// <summary>
        /// Gets the locally stored data that can be used for hashing.
        /// </summary>
        /// <returns>The UTF-8 bytes of the file path.</returns>
        public override byte[] GetHashableData()
        {
            // The hash is taken over the path text as given, not over the file contents, so two
            // URIs spelling the same file differently hash differently.
            return System.Text.Encoding.UTF8.GetBytes(FilePath.OriginalString);
        }


        /// <summary>
        /// Reads the data from the specified string representation into this object.
        /// </summary>
        /// <param name="reader">String representation of the object.</param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
        }

        /// <summary>
        /// Writes data to the specified string representation.
        /// </summary>
        /// <param name="writer">String representation of the object.</param>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
        }




        #endregion
    }

    /// <summary>
    /// Represents a temporary file containing a script.
    /// </summary>
    public class TempFileScriptSource : StoredScriptSource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Telbezo.Palplus.SampleLibrary.TempFileScriptSource" /> class.
        /// </summary>
        /// <param name="fullFilePath">The full file path.</param>
        public TempFileScriptSource(string fullFilePath)
            : this(new System.Uri("file://" + fullFilePath))
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Telbezo.Palplus.SampleLibrary.TempFileScriptSource" /> class.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public TempFileScriptSource(System.Uri filePath)
            : base(filePath)
        {
        }

        #region IDisposable implementation
        /// <summary>
        /// IDisposable.Dispose() implementation.
        /// <para>Note: We leave this public and virtual to guarantee that user's can override ONLY IDispose.Dispose(bool disposing)</para>
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool isDisposed;

        private void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }
            // Holds no resources of its own; disposal only sets the flag.
            isDisposed = true;
        }
        #endregion
    }

    /// <summary>
    /// Represents a script file stored in the script store.
    /// </summary>
    public class ScriptStoreScriptSource : StoredScriptSource
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Telbezo.Palplus.SampleLibrary.ScriptStoreScriptSource" /> class.
        /// </summary>
        /// <param name="localPath">The local path.</param>
        public ScriptStoreScriptSource(System.Uri localPath)
            : base(localPath)
        {
        }

        #region IDisposable implementation
        /// <summary>
        /// IDisposable.Dispose() implementation.
        /// <para>Note: We leave this public and virtual to guarantee that user's can override ONLY IDispose.Dispose(bool disposing)</para>
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool isDisposed;

        private void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }
            // Holds no resources of its own; disposal only sets the flag.
            isDisposed = true;
        }
        #endregion
    }
}
