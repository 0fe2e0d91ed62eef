/*
 * Reads and writes the provider's data as one file at a fixed path. Reading returns null when the
 * file is missing, and writing creates the file or truncates an existing one.
 */
using System;
using System.IO;

namespace Telbezo.Palplus.PalPlusApi.Offline
{
    public class FilePalPlusDataProvider : IPalPlusDataProvider, IDisposable
    {
        readonly string filePath;
        public FilePalPlusDataProvider(string filePath)
        {
            // An empty path is rejected too, with the same exception type as null.
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            this.filePath = filePath;
        }

        public Stream GetStreamForReading()
        {
            if (File.Exists(filePath))
            {
                return new FileStream(filePath, FileMode.Open, FileAccess.Read);
            }

            return null;
        }

        public Stream GetStreamForWriting()
        {
            return new FileStream(filePath, FileMode.Create, FileAccess.Write);
        }

        public void Dispose()
        {
        }
    }
}
