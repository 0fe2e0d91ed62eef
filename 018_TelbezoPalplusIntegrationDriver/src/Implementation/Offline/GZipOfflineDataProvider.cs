/*
 * Wraps a caller-supplied stream as a gzip data provider. Reading returns a decompressing view of
 * it, writing returns a compressing view, and disposing closes the wrapped stream.
 */
using System;
using System.IO;
using System.IO.Compression;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Offline
{
    internal class GZipOfflineDataProvider : IPalPlusDataProvider, IDisposable
    {
        private readonly Stream inner;

        public GZipOfflineDataProvider(Stream inner)
        {
            if (inner == null) throw new ArgumentNullException("inner");
            this.inner = inner;
        }

        public void Dispose ()
        {
            inner.Close();
        }

        /// <summary>
        /// Each call creates a new GZipStream over the same inner stream. Disposing that GZipStream
        /// also closes the inner stream, because this constructor does not leave it open.
        /// </summary>
        public Stream GetStreamForReading()
        {
            return new GZipStream(inner, CompressionMode.Decompress);
        }

        public Stream GetStreamForWriting()
        {
            return new GZipStream(inner, CompressionMode.Compress);
        }
    }
}
