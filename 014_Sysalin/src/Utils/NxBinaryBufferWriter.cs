/*
 * Collects binary-encoded values into a MemoryStream. Each constructor sets mWriter to this
 * object, so the inherited Write* methods go through the codec and back into Write here. Buffer
 * returns the whole backing array, which can be longer than Length, so callers should copy only
 * Length bytes.
 */
using System;
using System.IO;

namespace Sysalin.Utils
{
	internal sealed class NxBinaryBufferWriter : Sysalin.Utils.NxBinaryWriter
	{
		private MemoryStream fBuffer = null;

		public NxBinaryBufferWriter()
			: base(null)
		{
			this.fBuffer = new MemoryStream();
			// The stream starts with room for 2048 bytes and grows when writes go past that.
			this.fBuffer.Capacity = 2048;
			mWriter = this;
		}

		public NxBinaryBufferWriter(MemoryStream buffer)
			: base(null)
		{
			this.fBuffer = buffer;
			mWriter = this;
		}

		public NxBinaryBufferWriter(byte[] buffer)
			: base(null)
		{
			this.fBuffer = new MemoryStream(buffer);
			mWriter = this;
		}

		public long Position
		{
			get
			{
				return GetPosition();
			}
			set
			{
				SetPosition(value);
			}
		}

		public long Length
		{
			get
			{
				return GetLength();
			}
		}

		public byte[] Buffer
		{
			get
			{
				return fBuffer.GetBuffer();
			}
		}

		public void SetPosition(long value)
		{
			fBuffer.Position = value;
		}

		public long GetPosition()
		{
			return fBuffer.Position;
		}

		public long GetLength()
		{
			return fBuffer.Length;
		}

		public byte[] GetBuffer()
		{
			return fBuffer.GetBuffer();
		}

		public override int Write(byte[] buffer, int offset, int count)
		{
			// A zero count returns before the stream is touched.
			if (count == 0)
			{
				return 0;
			}

			try
			{
				fBuffer.Write(buffer, offset, count);
				return count;
			}
			catch (IOException ioException)
			{
				// The IOException is rethrown as NxSerializationException with the same message.
				throw new NxSerializationException(ioException.Message);
			}
		}

		public void Reset()
		{
			fBuffer.Position = 0;
			// Resetting the length to zero empties the stream, but MemoryStream keeps its
			// allocated capacity for reuse.
			fBuffer.SetLength(0);
		}
	} // NxBinaryBufferWriter
}
