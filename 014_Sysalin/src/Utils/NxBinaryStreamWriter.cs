/*
 * Writes binary-encoded values to a Stream through an NxStreamWriter, which the constructor
 * installs as the base writer's byte sink.
 */
using System.IO;

namespace Sysalin.Utils
{
	internal sealed class NxBinaryStreamWriter : NxBinaryWriter
	{
		internal NxStreamWriter fStreamWriter = null;
		internal Stream fStream = null;

		public NxBinaryStreamWriter(Stream stream)
			: base(null)
		{
			this.fStreamWriter = new NxStreamWriter(stream);
			// fStream is not set here. Until Stream or SetStream assigns it, Position reads -1,
			// GetPosition reads 0, and the position setters do nothing.
			this.mWriter = this.fStreamWriter;
		}
		public Stream Stream
		{
			get { return this.fStream; }
			set
			{
				this.fStream = value;
				this.fStreamWriter.Stream = value;
			}
		}

		public long Position
		{
			get
			{
				if (this.fStream != null)
				{
					return this.fStream.Position;
				}
				else
					return -1;
			}
			set
			{
				if (this.fStream != null)
				{
					this.fStream.Position = value;
				}
			}
		}

		public long GetPosition()
		{
			long val;
			if (this.fStream != null)
			{
				val = this.fStream.Position;
			}
			else
			{
				val = 0;
			}
			return val;
		}

		public void SetPosition(long aPos)
		{
			if (this.fStream != null)
			{
				this.fStream.Position = aPos;
			}
		}

		/// <summary>
		/// Updates both the field and the wrapper, so Position follows the same stream that
		/// receives the bytes.
		/// </summary>
		public void SetStream(Stream stream)
		{
			this.fStream = stream;
			this.fStreamWriter.Stream = stream;
		}
	} // NxBinaryStreamWriter
}
