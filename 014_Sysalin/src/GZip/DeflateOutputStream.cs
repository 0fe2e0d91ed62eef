namespace Sysalin.GZip
{
	using System.IO;
	using ICSharpCode.SharpZipLib.Zip.Compression;
	using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

	/// <summary>
	/// Deflate (RFC 1951) compression of what is written, handed on to SharpZipLib; with
	/// zlibFormat the data gets the zlib wrapper (RFC 1950). Finish ends the compressed data
	/// without closing the inner stream.
	/// </summary>
	public class DeflateOutputStream : DeflaterOutputStream
	{
		public DeflateOutputStream(Stream stream, int compressionLevel, bool leaveOpen)
			: this(stream, compressionLevel, leaveOpen, false)
		{
		}

		public DeflateOutputStream(Stream stream, int compressionLevel, bool leaveOpen, bool zlibFormat)
			: base(stream, new Deflater(compressionLevel, !zlibFormat))
		{
			IsStreamOwner = !leaveOpen;
		}
	}
}
