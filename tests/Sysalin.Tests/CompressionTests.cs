/*
 * Tests every compression format offered through FastInfosetCompressionFactory. Each format must
 * pass a text sample through an output and input stream unchanged and at least halve its size.
 * Random data must also come back intact. Further tests check the GZip header flags, the trailer
 * and CRC failure on the GZip streams, and that a malformed LZF3 block is rejected.
 */
using System;
using System.IO;
using System.Text;
using Sysalin.FastInfoset;
using Sysalin.GZip;
using Sysalin.Lzf;
using Xunit;

namespace Sysalin.Tests
{
    public class CompressionTests
    {
        /// <summary>
        /// About 300 KB of text from a small word list: repetitive enough for matches, long enough
        /// for the LZF windows to slide several times.
        /// </summary>
        static byte[] Sample()
        {
            string[] words = { "sample", "vial", "tray", "pipette", "rack", "method", "inject", "wash", "12.5", "<item/>", "\r\n" };
            // A fixed seed makes the sample, and so the compressed sizes, the same on every run.
            var rnd = new Random(7);
            var sb = new StringBuilder();
            while (sb.Length < 300000)
                sb.Append(words[rnd.Next(words.Length)]).Append(rnd.Next(3) == 0 ? ' ' : (char)('a' + rnd.Next(26)));
            return Encoding.ASCII.GetBytes(sb.ToString());
        }

        static byte[] RoundTrip(FastInfosetCompression compression, byte[] data, out int compressedLength)
        {
            var packed = new MemoryStream();
            // The last argument must leave packed open, because packed.Length and Position are
            // used after output is disposed.
            using (Stream output = FastInfosetCompressionFactory.CreateOutputStream(packed, compression, 6, true))
            {
                // Uneven writes with a flush in between, as a message writer does.
                output.Write(data, 0, 1000);
                output.Flush();
                // The writes cover offsets 0 to 1000, then 1000 to 71001, then the rest, so the
                // last call's offset and count follow from the first two.
                output.Write(data, 1000, 70001);
                output.Write(data, 71001, data.Length - 71001);
            }
            // Measured after disposal, so the length includes anything written when the stream is
            // closed.
            compressedLength = (int)packed.Length;
            packed.Position = 0;
            var unpacked = new MemoryStream();
            using (Stream input = FastInfosetCompressionFactory.CreateInputStream(packed, compression, true))
            {
                byte[] buffer = new byte[3000];
                int n;
                while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
                    unpacked.Write(buffer, 0, n);
            }
            return unpacked.ToArray();
        }

        [Theory]
        [InlineData(FastInfosetCompression.GZip)]
        [InlineData(FastInfosetCompression.Deflate)]
        [InlineData(FastInfosetCompression.Lzf)]
        [InlineData(FastInfosetCompression.Lzf3)]
        [InlineData(FastInfosetCompression.Lzf4)]
        [InlineData(FastInfosetCompression.Lzma)]
        [InlineData(FastInfosetCompression.BZip2)]
        public void BytesRoundTrip(FastInfosetCompression compression)
        {
            byte[] data = Sample();
            int compressed;
            Assert.Equal(data, RoundTrip(compression, data, out compressed));
            // The failure message names the format and both sizes. For a sample of about 300000
            // bytes, compressed output must stay under about 150000.
            Assert.True(compressed < data.Length / 2, compression + ": " + compressed + " of " + data.Length);
        }

        [Fact]
        public void IncompressibleDataStaysIntact()
        {
            // Random bytes do not compress, so only the round trip is checked, not the size.
            byte[] data = new byte[100000];
            new Random(3).NextBytes(data);
            int compressed;
            Assert.Equal(data, RoundTrip(FastInfosetCompression.Lzf3, data, out compressed));
            Assert.Equal(data, RoundTrip(FastInfosetCompression.Lzf4, data, out compressed));
            Assert.Equal(data, RoundTrip(FastInfosetCompression.Lzf, data, out compressed));
        }

        [Fact]
        public void GZipHeaderAndCorruptCrcDetected()
        {
            byte[] data = Sample();
            var packed = new MemoryStream();
            using (var gzip = new GZipOutputStream(packed, 6, true))
            {
                gzip.Filename = "run.xml";
                gzip.ExtraFields.Add(new GZipHeaderField(0x4170, new byte[] { 1, 2 }));
                gzip.Write(data, 0, data.Length);
            }
            byte[] bytes = packed.ToArray();
            // FEXTRA and FNAME are flagged, and the trailer holds the size.
            Assert.Equal(0x0C, bytes[3] & 0x0C);
            // The gzip trailer ends with the input size as a little-endian 32-bit value, which
            // BitConverter reads here on a little-endian platform.
            Assert.Equal(data.Length, BitConverter.ToInt32(bytes, bytes.Length - 4));
            Assert.Equal(data, new StreamReaderOf(new GZipInputStream(new MemoryStream(bytes), false)).All());

            // Flipping the first byte of the trailer's CRC-32 leaves the compressed data readable,
            // so the failure must come from the checksum check.
            bytes[bytes.Length - 8] ^= 0xFF;
            Assert.ThrowsAny<Exception>(() => new StreamReaderOf(new GZipInputStream(new MemoryStream(bytes), false)).All());
        }

        [Fact]
        public void Lzf3CorruptMatchSlotRefused()
        {
            // Header, a compressed block whose first item is a match to a slot nothing filled.
            byte[] bad = { (byte)'L', (byte)'Z', (byte)'F', (byte)'3', 1, 0, 3, 0x80, 0x01, 0x23 };
            Assert.Throws<InvalidDataException>(() => new StreamReaderOf(new Lzf3InputStream(new MemoryStream(bad), false)).All());
        }

        /// <summary>
        /// Copies a stream to its end and disposes it, so each decoding test reads the whole output
        /// in one call.
        /// </summary>
        class StreamReaderOf
        {
            readonly Stream _s;
            public StreamReaderOf(Stream s) { _s = s; }
            public byte[] All()
            {
                var ms = new MemoryStream();
                using (_s)
                    _s.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
