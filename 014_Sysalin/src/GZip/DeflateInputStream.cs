namespace Sysalin.GZip
{
	using System.IO;
	using ICSharpCode.SharpZipLib.Zip.Compression;
	using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

	/// <summary>
	/// Reads deflate data (RFC 1951, with zlibFormat RFC 1950) back, handed on to SharpZipLib.
	/// With ForceBuffering a read returns only once the caller's buffer is full or the data ends.
	/// </summary>
	public class DeflateInputStream : InflaterInputStream
	{
		public DeflateInputStream(Stream stream, bool leaveOpen)
			: this(stream, leaveOpen, false)
		{
		}

		public DeflateInputStream(Stream stream, bool leaveOpen, bool zlibFormat)
			: base(stream, new Inflater(!zlibFormat))
		{
			IsStreamOwner = !leaveOpen;
		}

		public bool ForceBuffering { get; set; }

		public override int Read(byte[] buffer, int offset, int count)
		{
			int total = base.Read(buffer, offset, count);
			while (ForceBuffering && total > 0 && total < count)
			{
				int n = base.Read(buffer, offset + total, count - total);
				if (n <= 0)
					break;
				total += n;
			}
			return total;
		}
	}
}
