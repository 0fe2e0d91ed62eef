namespace Sysalin.BZip2
{
	using System;
	using System.IO;

	/// <summary>
	/// BZip2 compression of what is written, handed on to SharpZipLib. The compression level
	/// (1-9) is the block size in units of 100 000 bytes.
	/// </summary>
	public class BZip2OutputStream : ICSharpCode.SharpZipLib.BZip2.BZip2OutputStream
	{
		public BZip2OutputStream(Stream stream, int compressionLevel, bool leaveOpen)
			: base(stream, Math.Max(1, Math.Min(9, compressionLevel)))
		{
			IsStreamOwner = !leaveOpen;
		}
	}

	/// <summary>
	/// Reads BZip2 data back, handed on to SharpZipLib, which checks the block and stream CRCs.
	/// </summary>
	public class BZip2InputStream : ICSharpCode.SharpZipLib.BZip2.BZip2InputStream
	{
		public BZip2InputStream(Stream stream, bool leaveOpen)
			: base(stream)
		{
			IsStreamOwner = !leaveOpen;
		}
	}
}
