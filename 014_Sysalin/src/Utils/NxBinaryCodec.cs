using System;
using System.IO;

namespace Sysalin.Utils
{

	/// <summary>
	/// The single codec that every binary reader and writer calls. Values go out big-endian. Byte
	/// arrays carry a fixed 4-byte length prefix, while strings carry a variable-length one.
	/// </summary>
	internal sealed class NxBinaryCodec : NxDataCodec
	{
		public static NxBinaryCodec Codec = null;

		static NxBinaryCodec()
		{
			Codec = new NxBinaryCodec();
		}

		/// <summary>
		/// Reinterprets the IEEE bits rather than converting the number, e.g. 1.0f gives
		/// 0x3F800000. Int32ToSingle undoes this exactly.
		/// </summary>
		public int SingleToInt32(float value)
		{
			return BitConverter.ToInt32(BitConverter.GetBytes(value), 0);
		}

		public float Int32ToSingle(int value)
		{
			return BitConverter.ToSingle(BitConverter.GetBytes(value), 0);
		}

		/// <summary>
		/// Bit reinterpretation, e.g. 1.0 gives 0x3FF0000000000000. Both directions use the same
		/// machine byte order, so the pair round-trips.
		/// </summary>
		public long DoubleToInt64(double value)
		{
			return BitConverter.ToInt64(BitConverter.GetBytes(value), 0);
		}

		public double Int64ToDouble(long value)
		{
			return BitConverter.ToDouble(BitConverter.GetBytes(value), 0);
		}

		public override int WriteByte(NxWriterBase writer, byte value)
		{
			int val;
			byte[] bytes = new byte[1];
			bytes[0] = value;
			val = writer.Write(bytes, 0, 1);
			return val;
		}

		/// <summary>
		/// Returns only the size of the 4-byte prefix, not the payload. ReadBytes turns the -1
		/// prefix back into null.
		/// </summary>
		public override int WriteBytes(NxWriterBase writer, byte[] value)
		{
			int val;

			// A null array is encoded as a length of -1.
			if (value == null)
			{
				val = WriteInt32(writer, -1);
				return val;
			}

			int length = NxArray.Length(value);

			val = WriteInt32(writer, length);

			// If we couldn't write the length then goodbye.
			if (val <= 0)
			{
				throw new NxSerializationException();
			}

			// There's no need to write a zero length array.
			if (length > 0)
			{
				writer.Write(value, length);
			}

			return val;
		}

		/// <summary>
		/// Returns only the prefix size. The caller must keep offset and count within value.
		/// </summary>
		public override int WriteBytes(NxWriterBase writer, byte[] value, int offset, int count)
		{

			int val = WriteInt32(writer, count);

			// If we couldn't write the length then goodbye.
			if (val <= 0)
			{
				throw new NxSerializationException();
			}

			// There's no need to write a zero length array.
			if (count > 0)
			{
				writer.Write(value, offset, count);
			}

			return val;
		}

		/// <summary>
		/// A partial write is reported as -1, while 0 passes through unchanged.
		/// </summary>
		public override int WriteInt16(NxWriterBase writer, short value)
		{
			int val;
			byte[] bytes = new byte[2];
			for (int i = 1; i >= 0; i--)
			{
				bytes[1 - i] = (byte)((value >> (8 * i)) & 0xFF);
			}
			val = writer.Write(bytes, 0, 2);
			if (val > 0 && val < 2)
				val = -1;
			return val;
		}

		/// <summary>
		/// Writes the most significant byte first, e.g. 0x01020304 goes out as 01 02 03 04.
		/// </summary>
		public override int WriteInt32(NxWriterBase writer, int value)
		{
			int val;
			byte[] bytes = new byte[4];
			for (int i = 3; i >= 0; i--)
			{
				bytes[3 - i] = (byte)((value >> (8 * i)) & 0xFF);
			}
			val = writer.Write(bytes, 0, 4);
			if (val > 0 && val < 4)
				return -1;
			else
				return val;
		}

		// Multibyte int
		public int WriteMBInt(NxWriterBase writer, int value)
		{
			// Things are kind of tricky. We can't determine the size
			// without encoding it but we need the size to know how to encode
			// it correctly.
			if (value < 0)
				throw new System.InvalidOperationException(NxIO.NXNEGATIVEMULTIBYTEINTEGER);

			int val;

			byte[] tempBuf = new byte[5];

			// We can't just encode 0 because then the size would be wrong.
			if (value == 0)
			{
				WriteByte(writer, 0);
				val = 1;
				return val;
			}

			int inxByte = 0;
			int tempValue = value;

			while (inxByte < 5 && tempValue != 0)
			{
				tempBuf[inxByte] = (byte)(tempValue & 0x7f);
				tempValue = tempValue >> 7;

				// Set the high bit on all but the last byte.
				if (inxByte > 0)
					tempBuf[inxByte] |= 0x80;

				inxByte += 1;
			}

			// This is the byte count to return. The bytes are then emitted from tempBuf in
			// reverse, so the group with the clear high bit goes out last.
			val = inxByte;
			do
			{
				inxByte -= 1;
				WriteByte(writer, tempBuf[inxByte]);
			} while (inxByte > 0);

			return val;
		}

		/// <summary>
		/// Same layout as WriteInt32, over 8 bytes.
		/// </summary>
		public override int WriteInt64(NxWriterBase writer, long value)
		{
			int val;
			byte[] bytes = new byte[8];
			for (int i = 7; i >= 0; i--)
			{
				bytes[7 - i] = (byte)((value >> (8 * i)) & 0xFF);
			}
			val = writer.Write(bytes, 0, 8);
			if (val > 0 && val < 8)
			{
				return -1;
			}
			else
				return val;
		}


		public override int WriteDouble(NxWriterBase writer, double value)
		{
			return WriteInt64(writer, DoubleToInt64(value));
		}

		public override int WriteSingle(NxWriterBase writer, float value)
		{
			int val = WriteInt32(writer, SingleToInt32(value));
			if (val > 0 && val < 4)
			{
				return -1;
			}
			else
				return val;
		}

		public override int WriteBool(NxWriterBase writer, bool value)
		{
			int val;

			if (value)
			{
				val = WriteByte(writer, 1);
			}
			else
			{
				val = WriteByte(writer, 0);
			}

			return val;
		}

		/// <summary>
		/// Null and "" both encode as a single 0 byte, and both read back as "". The prefix counts
		/// UTF-8 bytes, not chars, e.g. "é" has a prefix of 2.
		/// </summary>
		public override int WriteString(NxWriterBase writer, string value)
		{
			int inx;

			byte[] buffer = null;

			// Text is encoded as UTF-8.
			long charBytes;

			if ((object)value == null || value == "")
			{
				inx = Codec.WriteMBInt(writer, 0);
				return inx;
			}

			buffer = System.Text.Encoding.UTF8.GetBytes(value);

			// Encode the length, following by the string bytes.
			if (buffer != null)
			{
				charBytes = buffer.Length;
				inx = Codec.WriteMBInt(writer, (int)(charBytes));
				if (inx <= 0)
				{
					return inx;
				}
				if (buffer != null)
				{
					long write = writer.Write(buffer, 0, (int)(charBytes));
					if (write == 0 || write <= charBytes)
					{
						inx += (int)(write);
					}
				}
			} // value != null
			else
			{
				inx = Codec.WriteMBInt(writer, 0);
			}

			return inx;
		}

		/// <summary>
		/// Only Ticks is stored, so DateTime.Kind is not carried, and reads yield Unspecified.
		/// </summary>
		public override int WriteDateTime(NxWriterBase writer, DateTime value)
		{
			return WriteInt64(writer, value.Ticks);
		}


		/// <summary>
		/// The sign/scale word goes first, then the high, middle and low 32 bits. ReadDecimal fills
		/// bits in the same order. A full write returns 16.
		/// </summary>
		public override int WriteDecimal(NxWriterBase writer, decimal value)
		{
			int[] bits = decimal.GetBits(value);
			int length = 0;
			length += WriteInt32(writer, bits[3]);
			length += WriteInt32(writer, bits[2]);
			length += WriteInt32(writer, bits[1]);
			length += WriteInt32(writer, bits[0]);
			return length;
		}

		/*
		 *  READER
		 */
		public override int ReadByte(NxReaderBase reader, out byte value)
		{
			int val;
			byte[] bytes = new byte[1];
			val = reader.Read(bytes, 0, 1);
			if (val > 0 && val < 1)
			{
				throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);
			}
			value = bytes[0];
			return val;
		}

		/// <summary>
		/// A -1 prefix yields null. maxSequenceLength of 0 or less disables the limit.
		/// </summary>
		public override int ReadBytes(NxReaderBase reader, out byte[] value, int maxSequenceLength)
		{
			int val;

			int length = 0;
			val = ReadInt32(reader, out length);

			if (!(val > 0)) 
				throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);

			if (maxSequenceLength > 0)
			{
				if (length > maxSequenceLength)
				{
					throw new NxSerializationException();
				}
			}

			if (!(length < 0))
			{
				value = ReadSequence(reader, length);
			}
			else
			{
				value = null;
			}

			return val;
		}

		// Reads a byte sequence in blocks so that memory grows only with the data actually received.
		private static byte[] ReadSequence(NxReaderBase reader, int length)
		{
			const int blockSize = 0x8000;
			if (length <= blockSize)
			{
				byte[] small = new byte[length];
				reader.Read(small, length);
				return small;
			}

			using (MemoryStream collected = new MemoryStream(blockSize))
			{
				byte[] block = new byte[blockSize];
				int remaining = length;
				while (remaining > 0)
				{
					int count = remaining < blockSize ? remaining : blockSize;
					int read = reader.Read(block, 0, count);
					if (read < count)
						throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);
					collected.Write(block, 0, count);
					remaining -= count;
				}
				return collected.ToArray();
			}
		}

		/// <summary>
		/// The caller's array must hold length bytes from offset. Returns length when it is
		/// positive, otherwise the prefix size.
		/// </summary>
		public override int ReadBytes(NxReaderBase reader, ref byte[] value, int offset, int maxSequenceLength)
		{
			int val;

			int length = 0;
			val = ReadInt32(reader, out length);
			if (!(val > 0))
				throw new NxSerializationException();

			if (maxSequenceLength > 0)
			{
				if (length > maxSequenceLength)
				{
					throw new NxSerializationException();
				}
			}

			if (length > 0)
			{
				if (reader.Read(value, offset, length) < length)
					throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);
				val = length;
			}
			return val;
		}

		/// <summary>
		/// maxStringLength counts chars and maxBytesLength counts encoded bytes. Either one at 0 or
		/// less is unchecked. An empty string returns the prefix size; otherwise the payload byte
		/// count is returned.
		/// </summary>
		public override int ReadString(NxReaderBase reader, out string value, int maxStringLength, int maxBytesLength)
		{
			int val;

			int length = 0;
			val = ReadMBInt(reader, out length);
			if (!(val > 0))
				throw new NxSerializationException();

			if (maxBytesLength > 0)
			{
				if (length > maxBytesLength)
					throw new NxSerializationException();
			}

			if (length == 0)
			{
				value = "";
				return val;
			}

			val = 0;

			// Decode strings with a smaller read buffer
			int bufferSize = 0x8000;
			// Each read is capped at the declared length, so no bytes of the next field are
			// consumed.
			if (bufferSize > length)
				bufferSize = length;
			byte[] buffer = new byte[bufferSize];
			char[] charBuffer = new char[System.Text.Encoding.UTF8.GetMaxCharCount(bufferSize)];
			// One decoder for all blocks, so a character split across blocks is kept whole.
			System.Text.Decoder decoder = System.Text.Encoding.UTF8.GetDecoder();

			//it stores the numbers of chars that have been resolved
			int charNumbers = 0;


			//the resolved result string
			System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

			if ((maxStringLength > 0) && (maxStringLength < length))
			{
				// The length of the byte sequence is greater than the maximum allowed
				// string length. A single character takes at most six bytes under
				// UTF-8 encoding rules. If the byte sequence length is more than six
				// times the maximum allowed string length, then we know a bad string
				// length has been sent and we bail immediately.
				if ((maxStringLength * 6) < length)
					throw new NxSerializationException(NxIO.NXSEQUENCEISTOOLONG);

				//
				// This parameter holds the number of characters, as opposed to the
				// number of bytes, allocated for the resulting string. We need to get a
				// count on the actual number of characters being decoded, and we can
				// terminate before reading the entire byte sequence if this character
				// count exceeds the maximum allowed string length.
				int stringLength = 0;
				do
				{

					// We try to read enough to fill in the read buffer.
					long read = reader.Read(buffer, 0, bufferSize);

					// If we don't read in a full buffer something is wrong.
					if (read < bufferSize)
						throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);

					// charNumbers counts bytes consumed, not chars, and drives the loop end.
					charNumbers += (int)(read);

					// The shared decoder carries any partial character into the next block.

					// Like above, this parameter holds the number of characters, as
					// opposed to the number of bytes, in the resulting string. If the
					// character length exceeds the maximum allowed string length, then
					// we'll kill this thing here.
					stringLength += decoder.GetCharCount(buffer, 0, (int)read);
					if (stringLength > maxStringLength)
						throw new NxSerializationException(NxIO.NXSEQUENCEISTOOLONG);

					// Get the chars from the bytes we just read
					int numberOfCharDecoded = decoder.GetChars(buffer, 0, (int)read, charBuffer, 0);
					if (!(numberOfCharDecoded > 0))
						throw new NxSerializationException();

					// Add them.
					sBuilder.Append(charBuffer, 0, numberOfCharDecoded);

					// Make sure we don't read past the end.
					bufferSize = length - charNumbers;
					if (bufferSize > buffer.Length)
						bufferSize = buffer.Length;
				} while (charNumbers < length);

			}
			else
			{
				// We just read and decode 'till the cows come home.
				do
				{
					// We try to read enough to fill in the read buffer.
					long read = reader.Read(buffer, 0, bufferSize);

					// If we don't read in a full buffer something is wrong.
					if (read < bufferSize)
						throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);

					charNumbers += (int)(read);

					// The shared decoder carries any partial character into the next block.

					int charDecoded = decoder.GetChars(buffer, 0, (int)read, charBuffer, 0);

					// Decoding should never result in preventing any chars from being decoded.
					if (charDecoded == 0)
						throw new System.Exception("Invalid octet sequence in UTF8-encoded string?");

					// Add them.
					sBuilder.Append(charBuffer, 0, charDecoded);

					// Make sure we don't read past the end.
					bufferSize = length - charNumbers;
					if (bufferSize > buffer.Length)
						bufferSize = buffer.Length;
				} while (charNumbers < length);
			}

			value = sBuilder.ToString();

			val = charNumbers;

			return val;
		}

		public override int ReadInt16(NxReaderBase reader, out short value)
		{
			int val;

			byte[] bytes = new byte[2];
			val = reader.Read(bytes, 0, 2);
			if (val < 2)
				throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);
			value = 0;
			// The ushort casts keep the sign bit of bytes[0] from being extended before the short
			// is rebuilt.
			value = (short)((ushort)value | ((ushort)(bytes[0]) << 8));
			value = (short)((ushort)value | (ushort)(bytes[1]));
			return val;
		}

		public override int ReadInt32(NxReaderBase reader, out int value)
		{
			int val;

			byte[] bytes = new byte[4];
			val = reader.Read(bytes, 0, 4);
			if (val < 4)
				throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);
			value = 0;
			// A high bit in bytes[0] lands in the int sign bit, which restores negative values
			// such as the -1 null-array marker.
			value = value | bytes[0] << 24;
			value = value | bytes[1] << 16;
			value = value | bytes[2] << 8;
			value = value | bytes[3];
			return val;
		}

		public override int ReadInt64(NxReaderBase reader, out long value)
		{
			int val;

			byte[] bytes = new byte[8];
			val = reader.Read(bytes, 0, 8);
			if (val < 8)
				throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);
			value = 0;
			// The long cast is required: an int shift count is masked to 5 bits, so << 56 on an
			// int would act as << 24.
			value = value | (long)bytes[0] << 56;
			value = value | (long)bytes[1] << 48;
			value = value | (long)bytes[2] << 40;
			value = value | (long)bytes[3] << 32;
			value = value | (long)bytes[4] << 24;
			value = value | (long)bytes[5] << 16;
			value = value | (long)bytes[6] << 8;
			value = value | bytes[7];
			return val;
		}

		// Multibyte int
		public int ReadMBInt(NxReaderBase reader, out int value)
		{
			int val;

			byte t = 0;
			int b = 0;
			val = 0;
			value = b;
			do
			{
				b = b << 7;
				int valRead = ReadByte(reader, out t);
				if (!(valRead > 0))
				{
					return valRead;
				}
				val += valRead;
				b = b | (t & 0x7f);
			} while (t > 0x7f);
			value = b;
			return val;
		}

		public override int ReadDouble(NxReaderBase reader, out double value)
		{
			int val;
			long bits = 0;
			val = ReadInt64(reader, out bits);

			if (val == 8)
			{
				value = Int64ToDouble(bits);
			}
			else
				throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);
			return val;
		}

		public override int ReadSingle(NxReaderBase reader, out float value)
		{
			int val;
			int bits = 0;
			val = ReadInt32(reader, out bits);
			if (val != 4 && val > 0)
			{
				throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);
			}
			value = Int32ToSingle(bits);

			return val;
		}

		public override int ReadBool(NxReaderBase reader, out bool value)
		{
			int val;
			byte[] bytes = new byte[1];
			val = reader.Read(bytes, 0, 1);
			if (bytes[0] == 1)
			{
				value = true;
			}
			else
			{
				value = false;
			}
			if (val > 0 && val < 1)
				throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);
			return val;
		}

		public override int ReadDateTime(NxReaderBase reader, out DateTime value)
		{
			int val;
			long bits = 0;
			val = ReadInt64(reader, out bits);

			if (val == 8)
			{
				value = new DateTime(bits);
			}
			else
				throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);
			return val;
		}

		public override int ReadDecimal(NxReaderBase reader, out decimal value)
		{
			int[] bits = new int[4];
			int length = 0;
			length += ReadInt32(reader, out bits[3]);
			length += ReadInt32(reader, out bits[2]);
			length += ReadInt32(reader, out bits[1]);
			length += ReadInt32(reader, out bits[0]);
			value = new Decimal(bits);
			return length;
		}
	}
}
