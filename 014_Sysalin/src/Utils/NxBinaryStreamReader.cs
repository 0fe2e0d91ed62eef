/*
 * Reads binary-encoded values from a Stream through an NxStreamReader, which becomes the base
 * reader's byte source. Stream and SetStream always retarget the wrapper and fStream together.
 */
using System.IO;

namespace Sysalin.Utils
{
	internal sealed class NxBinaryStreamReader : NxBinaryReader
	{
		internal NxStreamReader fStreamReader = null;
		internal Stream fStream = null;

		public NxBinaryStreamReader(Stream stream)
			: base(null)
		{
			this.fStreamReader = new NxStreamReader(stream);
			this.fStream = stream;
			base.mReader = this.fStreamReader;
		}
		public Stream Stream
		{
			get
			{
				return this.fStream;
			}
			set
			{
				this.fStream = value;
				this.fStreamReader.Stream = value;
			}
		}

		public void SetStream(Stream stream)
		{
			this.fStream = stream;
			this.fStreamReader.Stream = stream;
		}
	} // NxBinaryStreamReader
}
