/*
 * Packs byte arrays into gzip with a 4-byte length header inside the compressed stream, and
 * unpacks them again. `Compress` writes the header using `BitConverter`'s machine byte order.
 * `Decompress` reads that header back and copies at most that many bytes. A null input gives a
 * null result in both directions.
 */
using System;
using System.IO.Compression;
using System.Linq;
using System.IO;

namespace Telbezo.Palplus.Integration.Driver.DataExchange
{
    class ExchangeHelper
    {
        // Ensure consistent byte sizes of content lengths
        internal static byte[] Decompress(byte[] buffer)
        {
            if (buffer == null)
	        {
		        return null;
	        }
            using (var ms = new MemoryStream(buffer))
            using (var zipStream = new GZipStream(ms, CompressionMode.Decompress))
            {
                byte[] lenBytes = new byte[4];
                zipStream.Read(lenBytes, 0, 4);
                // Example: data compressed from a 10-byte array carries a header of 10, so at most
                // 10 bytes are read back. A negative header throws.
                int length = BitConverter.ToInt32(lenBytes, 0);
                if (length < 0)
                    throw new InvalidDataException("Invalid content length.");
                using (var output = new MemoryStream())
                {
                    byte[] chunk = new byte[81920];
                    int remaining = length;
                    // Reads in chunks of up to 80 KiB. If the stream ends early, the loop stops
                    // and returns fewer bytes than the header claimed.
                    while (remaining > 0)
                    {
                        int read = zipStream.Read(chunk, 0, Math.Min(chunk.Length, remaining));
                        if (read == 0)
                            break;
                        output.Write(chunk, 0, read);
                        remaining -= read;
                    }
                    return output.ToArray();
                }
            }
        }

        internal static byte[] Compress(byte[] data)
        {
	        if (data == null)
	        {
		        return null;
	        }
            using (var compressedStream = new MemoryStream())
            {
                using (var zipStream = new GZipStream(compressedStream, CompressionMode.Compress))
                {
                    // Define zip meta with file length
                    byte[] lenBytes = BitConverter.GetBytes(data.Length);
                    zipStream.Write(lenBytes, 0, 4);
                    // Write data
                    zipStream.Write(data, 0, data.Length);
                }
                // The inner `using` has already disposed the `GZipStream`, which finishes the gzip
                // output, so the array holds the complete compressed data.
                return compressedStream.ToArray();
            }
        }
    }
}
