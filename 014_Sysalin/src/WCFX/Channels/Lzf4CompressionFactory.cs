/*
 * Supplies the "x-lzf4" content encoding by wrapping output streams in Lzf4OutputStream and input
 * streams in Lzf4InputStream, passing leaveOpen through unchanged.
 */
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Sysalin.Lzf;
namespace Sysalin.WCFX.Channels
{
	sealed class Lzf4CompressionFactory : ContentEncoding
	{
		public Lzf4CompressionFactory()
		{
		}
		public override string MediaType
		{
			get
			{
				return "x-lzf4";
			}
		}
		public override Stream CreateEncodingStream(Stream output, bool leaveOpen)
		{ 
			return new Lzf4OutputStream(output, leaveOpen);
		}
		public override Stream CreateDecodingStream(Stream input, bool leaveOpen)
		{ 
			return new Lzf4InputStream(input, leaveOpen);
		}
	}
}
