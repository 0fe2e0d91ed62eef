namespace Telbezo.Palplus.PalPlusApi.Offline
{
using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// Reads and writes an offline package to the supplied stream, using GZip compression.
/// </summary>
public class GZipOfflineDataProvider : IPalPlusDataProvider, IDisposable
{
    private readonly Stream inner;
    /// <summary>
    /// Holds the current compression stream so Flush can finish the gzip footer.
    /// </summary>
    private GZipStream innerZipWrite;

    /// <summary>
    /// Creates an new GZip provider on a given underlying stream.
    /// </summary>
    /// <param name="inner">Underlying stream.</param>
    public GZipOfflineDataProvider(Stream inner)
    {
        if (inner == null)
        {
            throw new ArgumentNullException("inner");
        }

        this.inner = inner;
    }

    /// <summary>
    /// Closing all open streams.
    /// </summary>
    public void Dispose()
    {
        // Flush must run first: disposing the gzip stream writes its trailer before the underlying
        // stream is closed.
        this.Flush();
        this.inner.Close();
    }

    /// <summary>
    /// Gets the one and only stream holding all files, used for reading them back.
    /// </summary>
    /// <returns></returns>
    public Stream GetStreamForReading()
    {
        // The caller owns this stream; it is not tracked, and disposing it also closes the inner
        // stream.
        return new GZipStream(this.inner, CompressionMode.Decompress);
    }

    /// <summary>
    /// Gets the one and only stream holding all files, used for writing files.
    /// </summary>
    /// <returns></returns>
    public Stream GetStreamForWriting()
    {
        // A second call replaces the field, so only the latest writer is finished by Flush.
        this.innerZipWrite = new GZipStream(this.inner, CompressionMode.Compress);
        return this.innerZipWrite;
    }

    /// <summary>
    /// Ensures that the offline archive is complete & consistent.
    /// </summary>
    public void Flush()
    {
        if (this.innerZipWrite != null)
        {
            // Disposing is what completes gzip output; without it the archive lacks its trailer
            // and is unreadable.
            this.innerZipWrite.Dispose();
            this.innerZipWrite = null;
        }
    }
}
}
