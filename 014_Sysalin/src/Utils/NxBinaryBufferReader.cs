/*
 * Reads binary-encoded values from an in-memory byte array. Each constructor wraps or builds a
 * MemoryStream and sets the base reader's mReader to this object, so the inherited Read* methods
 * call the codec, which calls back into Read here. Position, Length and Buffer expose the stream's
 * cursor and its backing array.
 */
using System.IO;

namespace Sysalin.Utils
{
	internal sealed class NxBinaryBufferReader : NxBinaryReader
	{
		internal MemoryStream fBuffer;

		public NxBinaryBufferReader(MemoryStream buffer)
			: base(null)
		{
			this.fBuffer = buffer;
			// The base constructor received null, so this assignment is what gives the inherited
			// readers a byte source.
			base.mReader = this;
		}
		/// <summary>
		/// The MemoryStream is built as publicly visible, so Buffer and GetBuffer can return
		/// its array.
		/// </summary>
		public NxBinaryBufferReader(byte[] buffer, int length)
			: base(null)
		{
			this.fBuffer = new MemoryStream(buffer, 0, length, true, true);
			base.mReader = this;
		}
		public int Position
		{
			get
			{
				return (int)fBuffer.Position;
			}
			set
			{
				fBuffer.Position = (long)value;
			}
		}

		public int Length
		{
			get
			{
				return (int)fBuffer.Length;
			}
		}

		public byte[] Buffer
		{
			get
			{
				return fBuffer.GetBuffer();
			}
		}

		internal void setPosition(int value)
		{
			fBuffer.Position = (long)value;
		}

		internal int getPosition()
		{
			return (int)fBuffer.Position;
		}

		internal byte[] GetBuffer()
		{
			return fBuffer.GetBuffer();
		}

		internal int getLength()
		{
			return (int)fBuffer.Length;
		}

		public void SetBuffer(byte[] buffer, int length)
		{
			fBuffer = new MemoryStream(buffer, 0, length, true, true);
		}

		public override long Available()
		{
			return fBuffer.Length - fBuffer.Position;
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			int numRead = (int)fBuffer.Read(buffer, offset, count);
			// Fewer bytes than requested means the value is cut off. For example, 3 bytes left
			// with count 4 throws, so codec callers never receive a partial value.
			if (numRead < count)
			{
				throw new NxSerializationException();
			}
			return numRead;
		}
	} // NxBinaryBufferReader
}
