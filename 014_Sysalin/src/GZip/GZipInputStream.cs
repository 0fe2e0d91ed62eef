namespace Sysalin.GZip
{
	using System.IO;

	/// <summary>
	/// Reads a gzip stream (RFC 1952) back, as GZipOutputStream writes it, handed on to
	/// SharpZipLib, which checks the CRC-32 and size of each member against its trailer.
	/// </summary>
	public class GZipInputStream : ICSharpCode.SharpZipLib.GZip.GZipInputStream
	{
		public GZipInputStream(Stream stream, bool leaveOpen)
			: base(stream)
		{
			IsStreamOwner = !leaveOpen;
		}

		public GZipInputStream(Stream stream)
			: this(stream, false)
		{
		}
	}
}
