namespace Telbezo.Palplus.PalPlusApi.Offline
{
    using System;
    using System.IO;

    /// <summary>
    /// Describes a stream source for reading or writing offline xml.
    /// </summary>
    public interface IPalPlusDataProvider : IDisposable
    {
        /// <summary>
        /// Gets the stream for reading.
        /// </summary>
        /// <returns>The stream for reading or null if the provider doesn't support reading.</returns>
        Stream GetStreamForReading();

        /// <summary>
        /// Gets the stream for writing.
        /// </summary>
        /// <returns>The stream for writing or null if the provider doesn't support writing.</returns>
        Stream GetStreamForWriting();
    }
}
