/*
 * Turns the codec's write methods into void methods. Each passes this object as the byte sink to
 * the shared NxBinaryCodec.Codec and drops the byte count it returns. Subclasses pass null to the
 * base constructor and then set mWriter.
 */
using System;

namespace Sysalin.Utils
{
	internal class NxBinaryWriter : Sysalin.Utils.NxDataWriter
	{
		public NxBinaryWriter(Sysalin.Utils.NxWriterBase writer)
			: base(writer)
		{
		}

		/// <summary>
		/// null is written as length -1 and an empty array as length 0 alone, so ReadBytes gives
		/// back null and an empty array respectively.
		/// </summary>
		public override void WriteBytes(byte[] value)
		{
			NxBinaryCodec.Codec.WriteBytes(this, value);
		}

		public override void WriteBytes(byte[] value, int offset, int count)
		{
			NxBinaryCodec.Codec.WriteBytes(this, value, offset, count);
		}

		public override void WriteBool(bool value)
		{
			NxBinaryCodec.Codec.WriteBool(this, value);
		}

		public override void WriteDouble(double value)
		{
			NxBinaryCodec.Codec.WriteDouble(this, value);
		}

		public override void WriteSingle(float value)
		{
			NxBinaryCodec.Codec.WriteSingle(this, value);
		}

		public override void WriteInt32(int value)
		{
			NxBinaryCodec.Codec.WriteInt32(this, value);
		}

		public override void WriteInt64(long value)
		{
			NxBinaryCodec.Codec.WriteInt64(this, value);
		}

		/// <summary>
		/// Negative values throw InvalidOperationException. For example, 300 is written as 0x82
		/// 0x2C.
		/// </summary>
		public void WriteMBInt(int value)
		{
			NxBinaryCodec.Codec.WriteMBInt(this, value);
		}

		public override void WriteInt16(short value)
		{
			NxBinaryCodec.Codec.WriteInt16(this, value);
		}

		/// <summary>
		/// null and "" are both written as a single zero byte, so ReadString returns "" for either.
		/// </summary>
		public override void WriteString(string value)
		{
			NxBinaryCodec.Codec.WriteString(this, value);
		}

		/// <summary>
		/// Only Ticks are stored as an Int64, so the DateTime's Kind is not kept.
		/// </summary>
		public override void WriteDateTime(DateTime value)
		{
			NxBinaryCodec.Codec.WriteDateTime(this, value);
		}

		public override void WriteDecimal(decimal value)
		{
			NxBinaryCodec.Codec.WriteDecimal(this, value);
		}
	} // NxBinaryWriter
}
