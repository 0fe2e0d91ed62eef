/*
 * Turns the codec's out-parameter read methods into methods that return the value. Each method
 * passes this object as the byte source to the shared NxBinaryCodec.Codec and drops the byte count
 * the codec reports. Fixed-size numbers are big-endian, and strings are UTF-8 after a multibyte
 * length. Subclasses pass null to the base constructor and then set mReader.
 */
using System;

namespace Sysalin.Utils
{
	internal class NxBinaryReader : NxDataReader
	{
		public NxBinaryReader(NxReaderBase reader)
			: base(reader)
		{
		}

		public override bool ReadBool()
		{
			bool value = false;
			NxBinaryCodec.Codec.ReadBool(this, out value);
			return value;
		}

		/// <summary>
		/// A negative length prefix such as -1 yields null. A positive maxSequenceLength caps the
		/// length, and zero or less means no cap.
		/// </summary>
		public override byte[] ReadBytes(int maxSequenceLength)
		{
			byte[] value = null;
			NxBinaryCodec.Codec.ReadBytes(this, out value, maxSequenceLength);
			return value;
		}

		/// <summary>
		/// This returns the data length when it is positive; otherwise it returns the 4 bytes of
		/// the prefix and leaves value untouched.
		/// </summary>
		public override int ReadBytes(byte[] value, int offset, int maxSequenceLength)
		{
			return NxBinaryCodec.Codec.ReadBytes(this, ref value, offset, maxSequenceLength);
		}

		public override double ReadDouble()
		{
			double value = 0;
			NxBinaryCodec.Codec.ReadDouble(this, out value);
			return value;
		}

		public override float ReadSingle()
		{
			float value = 0;
			NxBinaryCodec.Codec.ReadSingle(this, out value);
			return value;
		}

		public override int ReadInt32()
		{
			int value = 0;
			NxBinaryCodec.Codec.ReadInt32(this, out value);
			return value;
		}

		public override long ReadInt64()
		{
			long value = 0;
			NxBinaryCodec.Codec.ReadInt64(this, out value);
			return value;
		}

		/// <summary>
		/// Each byte carries 7 bits, most significant group first, and a set high bit means more
		/// bytes follow. For example, 0x82 0x2C decodes as 2&lt;&lt;7 | 44 = 300.
		/// </summary>
		public int ReadMBInt()
		{
			int value = 0;
			NxBinaryCodec.Codec.ReadMBInt(this, out value);
			return value;
		}

		public override short ReadInt16()
		{
			short value = 0;
			NxBinaryCodec.Codec.ReadInt16(this, out value);
			return value;
		}

		/// <summary>
		/// A zero length gives "", not null. maxBytesLength limits the byte count and
		/// maxStringLength the decoded character count, each only when positive.
		/// </summary>
		public override string ReadString(int maxStringLength, int maxBytesLength)
		{
			string value = null;
			NxBinaryCodec.Codec.ReadString(this, out value, maxStringLength, maxBytesLength);
			return value;
		}

		public override DateTime ReadDateTime()
		{
			DateTime value;
			NxBinaryCodec.Codec.ReadDateTime(this, out value);
			return value;
		}

		public override decimal ReadDecimal()
		{
			decimal value;
			NxBinaryCodec.Codec.ReadDecimal(this, out value);
			return value;
		}
	} // NxBinaryReader
}
