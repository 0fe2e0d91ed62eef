using System;
using System.IO;

namespace Sysalin.Utils
{
	#region IO exceptions and abstract base classes 

	/// <summary>
	/// Implements helper IO resources for optional resource tables.
	/// </summary>
	internal  sealed class NxIO
	{
        /// <summary>
        /// Gets or sets Class type has not been registred with the serialization registry
        /// </summary>
        public static string NXCLASSNOTREGISTREDMSG = "Class type has not been registred with the serialization registry";

        /// <summary>
        /// Gets or sets Failed to write requeired number of bytes
        /// </summary>
        public static string NXFAILEDTOWRITEREQBYTES = "Failed to write requeired number of bytes";

        /// <summary>
        /// Gets or sets Failed to read requeired number of bytes
        /// </summary>
        public static string NXFAILEDTOREADREQBYTES = "Failed to read requeired number of bytes";

        /// <summary>
        /// Gets or sets Saved sequence of bytes exceedes the specified maximum length limit
        /// </summary>
        public static string NXSEQUENCEISTOOLONG = "Saved sequence of bytes exceedes the specified maximum length limit";

        /// <summary>
        /// Gets or sets Cannot change capacity of this buffer, it is fixed
        /// </summary>
        public static string NXCANNOTGROWTHISBUFFER = "Cannot change capacity of this buffer, it is fixed";

        /// <summary>
        /// Gets or sets Position is out of buffer boundaries
        /// </summary>
        public static string NXOUTOFBUFFERBOUNDARIES = "Position is out of buffer boundaries";

        /// <summary>
        /// Gets or sets Multibyte integer encoded value cannot be negative
        /// </summary>
        public static string NXNEGATIVEMULTIBYTEINTEGER = "Multibyte integer encoded value cannot be negative";
	}

	/// <summary>
	/// Serialization specific exceptions.
	/// </summary>
	internal  class NxSerializationException : System.Exception
	{
        /// <summary>
        /// Thrown by the data reader and writer when fewer bytes move than were requested.
        /// </summary>
        public NxSerializationException(string msg) : base(msg)
        {
        }

        public NxSerializationException() : base()
        {
        }
	}

	/// <summary>
	/// Data reader base abstract class.
	/// </summary>
	internal  abstract class NxReaderBase
	{
        #region contract

        /// <summary>
        /// Available
        /// </summary>
        /// <returns>
        /// System.Int64
        /// </returns>
        public abstract long Available();

        /// <summary>
        /// Read
        /// </summary>
        /// <param name="buffer">byte[]</param>
        /// <param name="offset">Int32</param>
        /// <param name="count">Int32</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int Read(byte[] buffer, int offset, int count);

        /// <summary>
        /// Read
        /// </summary>
        /// <param name="buffer">byte[]</param>
        /// <param name="count">Int32</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public virtual int Read(byte[] buffer, int count)
        {
            // Convenience overload that always starts at offset 0.
            return Read(buffer, 0, count);
        }

        #endregion 
	}


	/// <summary>
	/// Data writer base abstract class.
	/// </summary>
	internal  abstract class NxWriterBase
	{
        #region contract

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="buffer">byte[]</param>
        /// <param name="offset">Int32</param>
        /// <param name="count">Int32</param>
        /// <returns>
        /// System.Int32
        /// </returns>
		public abstract int Write(byte[] buffer, int offset, int count);

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="buffer">byte[]</param>
        /// <param name="count">Int32</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public virtual int Write(byte[] buffer, int count)
        {
            // Convenience overload that always starts at offset 0.
            return Write(buffer, 0, count);
        }

        #endregion 
	}

	
	/// <summary>
	/// Data stream reader class.
	/// </summary>
	internal  sealed class NxStreamReader : NxReaderBase
	{
        /// <summary>
        /// Not owned: this reader never disposes or closes the stream.
        /// </summary>
        internal Stream mStream;

        public NxStreamReader(Stream stream)
        {
            mStream = stream;
        }

        public Stream Stream
        {
            get
            {
                return mStream;
            }

            set
            {
                mStream = value;
            }
        }

        #region NxReaderBase imp

        /// <summary>
        /// Available
        /// </summary>
        /// <returns>
        /// System.Int64
        /// </returns>
        public override long Available()
        {
            // Needs a seekable stream; Length and Position throw NotSupportedException on streams
            // that cannot seek.
            return mStream.Length - mStream.Position;
        }

        /// <summary>
        /// Read
        /// </summary>
        /// <param name="buffer">byte[]</param>
        /// <param name="offset">Int32</param>
        /// <param name="count">Int32</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // Returns whatever Stream.Read returns, which may be fewer than count bytes even
            // before the end of the stream.
            return mStream.Read(buffer, offset, count);
        }
        #endregion 
	}

	/// <summary>
	/// Data stream writer class.
	/// </summary>
	internal  sealed class NxStreamWriter : NxWriterBase
	{
        /// <summary>
        /// Not owned: this writer never disposes or closes the stream.
        /// </summary>
        internal Stream mStream;

        public NxStreamWriter(Stream stream)
        {
            mStream = stream;
        }

        public Stream Stream
        {
            get
            {
                return mStream;
            }

            set
            {
                mStream = value;
            }
        }

        #region NxWriterBase imp

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="buffer">byte[]</param>
        /// <param name="offset">Int32</param>
        /// <param name="count">Int32</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public override int Write(byte[] buffer, int offset, int count)
        {
            mStream.Write(buffer, offset, count);
            // Stream.Write returns nothing, so the full count is reported. A failed write surfaces
            // as an exception from the stream rather than a short count.
            return count;
        }
        #endregion 
    }

	#endregion

	#region IO ABC

	/// <summary>
	/// The IO abstract base clases base upon the temlate method desing pattern design,
	/// template methods calls doWrite and doRead to perform executed operation
	/// </summary>
	internal  abstract class NxDataReader : NxReaderBase, INxDataReader
	{
        /// <summary>
        /// The underlying source. Template methods in subclasses read through Read below, which
        /// enforces exact counts.
        /// </summary>
        protected internal NxReaderBase mReader;

        public abstract string ReadString(int maxStringLength, int maxBytesLength);
        public abstract int ReadBytes(byte[] value, int offset, int maxArrayLength);
        public abstract byte[] ReadBytes(int maxSequenceLength);
        public abstract short ReadInt16();
        public abstract int ReadInt32();
        public abstract long ReadInt64();
        public abstract double ReadDouble();
        public abstract float ReadSingle();
        public abstract bool ReadBool();
        public abstract DateTime ReadDateTime();
        public abstract decimal ReadDecimal();

        /// <summary>
        /// The reader is stored as given; nothing here checks it for null.
        /// </summary>
        public NxDataReader(NxReaderBase reader)
        {
            mReader = reader;
        }

        #region NxReaderBase imp

        public override long Available()
        {
            return mReader.Available();
        }

        public virtual byte ReadByte()
        {
            // Relies on Read throwing on a short read, so buffer[0] is never returned unset.
            byte[] buffer = new byte[1];
            Read(buffer, 0, 1);
            return buffer[0];
        }

        public string ReadString()
        {
            // Passes -1 for both limits; how -1 is treated is up to the subclass implementation.
            return ReadString(-1, -1);
        }

        public byte[] ReadBytes()
        {
            return ReadBytes(-1);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Reads from the inner reader repeatedly until count bytes arrive or the source
            // returns no more data, so a source that returns data in smaller pieces is supported.
            int read = 0;
            while (read < count)
            {
                int chunk = mReader.Read(buffer, offset + read, count - read);
                if (chunk <= 0)
                {
                    break;
                }
                read += chunk;
            }

            // Any short read is treated as a failure, so callers can assume the buffer was filled
            // from offset to offset plus count.
            if (read < count)
            {
                throw new NxSerializationException(NxIO.NXFAILEDTOREADREQBYTES);
            }

            return read;
        }
        #endregion
	}
    
    /// <summary>
    /// Abstract base data writer. This class uses template method to implement library IO, user must inheritable methods.
    /// </summary>
    internal  abstract class NxDataWriter : NxWriterBase, INxDataWriter
    {
        /// <summary>
        /// The underlying sink. Template methods in subclasses write through Write below, which
        /// enforces exact counts.
        /// </summary>
        protected internal NxWriterBase mWriter;

        public abstract void WriteString(string value);

        public abstract void WriteBytes(byte[] bytes);
        public abstract void WriteBytes(byte[] value, int offset, int count);
        public abstract void WriteInt16(short value);
        public abstract void WriteInt32(int value);
        public abstract void WriteInt64(long value);
        public abstract void WriteDouble(double value);
        public abstract void WriteDateTime(DateTime value);
        public abstract void WriteDecimal(decimal value);
        public abstract void WriteSingle(float value);
        public abstract void WriteBool(bool value);

        /// <summary>
        /// The writer is stored as given; nothing here checks it for null.
        /// </summary>
        public NxDataWriter(NxWriterBase writer)
        {
            mWriter = writer;
        }

        #region NxWriterBase imp

        public override int Write(byte[] buffer, int offset, int count)
        {
            int written = mWriter.Write(buffer, offset, count);

            // A short write throws an exception that carries no message, unlike the reader, which
            // uses NXFAILEDTOREADREQBYTES.
            if (written < count)
            {
                throw new NxSerializationException();
            }

            return written;
        }

        public virtual void WriteByte(byte value)
        {
            // A one-byte array is allocated per call and goes through the count check in Write.
            byte[] buffer = new byte[1];
            buffer[0] = value;
            Write(buffer, 0, 1);
        }
        #endregion
    }
	#endregion

	#region Codecs

	/// <summary>
	/// Abstract class wrapper for library serialization primitives.
	/// </summary>
	internal  abstract class NxDataCodec
	{
        #region Abstract 

        /// <summary>
        /// Write byte
        /// </summary>
        /// <param name="writer">NxWriterBase</param>
        /// <param name="value">byte</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int WriteByte(NxWriterBase writer, byte value);

        /// <summary>
        /// Write bytes in mood of legacy Byte
        /// </summary>
        /// <param name="writer">NxWriterBase</param>
        /// <param name="value">byte[]</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int WriteBytes(NxWriterBase writer, byte[] value);

        /// <summary>
        /// Write bytes in mood of legacy Byte[].
        /// </summary>
        /// <param name="writer">NxWriterBase</param>
        /// <param name="value">byte[]</param>
        /// <param name="offset">Int32</param>
        /// <param name="count">Int32</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int WriteBytes(NxWriterBase writer, byte[] value, int offset, int count);

        /// <summary>
        /// Write Int16
        /// </summary>
        /// <param name="writer">NxWriterBase</param>
        /// <param name="value">Int16</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int WriteInt16(NxWriterBase writer, Int16 value);

        /// <summary>
        /// Write Int32
        /// </summary>
        /// <param name="writer">NxWriterBase</param>
        /// <param name="value">Int32</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int WriteInt32(NxWriterBase writer, Int32 value);

        /// <summary>
        /// Write Int64
        /// </summary>
        /// <param name="writer">NxWriterBase</param>
        /// <param name="value">Int64</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int WriteInt64(NxWriterBase writer, Int64 value);

        /// <summary>
        /// Write double.
        /// </summary>
        /// <param name="writer">NxWriterBase</param>
        /// <param name="value">Double</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int WriteDouble(NxWriterBase writer, double value);

        /// <summary>
        /// Write Single.
        /// </summary>
        /// <param name="writer">NxWriterBase</param>
        /// <param name="value">Single</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int WriteSingle(NxWriterBase writer, float value);

        /// <summary>
        /// Write bool
        /// </summary>
        /// <param name="writer">NxWriterBase</param>
        /// <param name="value">Boolean</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int WriteBool(NxWriterBase writer, bool value);

        /// <summary>
        /// Write String
        /// </summary>
        /// <param name="writer">NxWriterBase</param>
        /// <param name="value">String</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int WriteString(NxWriterBase writer, string value);

        /// <summary>
        /// Write DateTime
        /// </summary>
        /// <param name="writer">NxWriterBase</param>
        /// <param name="value">DateTime</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int WriteDateTime(NxWriterBase writer, DateTime value);

        /// <summary>
        /// Write decimal.
        /// </summary>
        /// <param name="writer">NxWriterBase</param>
        /// <param name="value">decimal</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int WriteDecimal(NxWriterBase writer, decimal value);

        /// <summary>
        /// Read byte.
        /// </summary>
        /// <param name="reader">NxReaderBase</param>
        /// <param name="value">out byte</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int ReadByte(NxReaderBase reader, out byte value);

        /// <summary>
        /// Read bytes in mood of legacy byte[].
        /// </summary>
        /// <param name="reader">NxReaderBase</param>
        /// <param name="bytes">out byte[]</param>
        /// <param name="maxSequenceLength">Int32</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int ReadBytes(NxReaderBase reader, out byte[] bytes, int maxSequenceLength);

        /// <summary>
        /// Read bytes in mood of legacy byte[].
        /// </summary>
        /// <param name="reader">NxReaderBase</param>
        /// <param name="value">out byte[]</param>
        /// <param name="offset">Int32</param>
        /// <param name="maxSequenceLength">Int32</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int ReadBytes(NxReaderBase reader, ref byte[] value, int offset, int maxSequenceLength);

        /// <summary>
        /// Read Int16
        /// </summary>
        /// <param name="reader">NxReaderBase</param>
        /// <param name="value">out Int16</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int ReadInt16(NxReaderBase reader, out Int16 value);

        /// <summary>
        /// Read Int32
        /// </summary>
        /// <param name="reader">NxReaderBase</param>
        /// <param name="value">out Int32</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int ReadInt32(NxReaderBase reader, out Int32 value);

        /// <summary>
        /// Read Int64
        /// </summary>
        /// <param name="reader">NxReaderBase</param>
        /// <param name="value">out Int64</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int ReadInt64(NxReaderBase reader, out Int64 value);

        /// <summary>
        /// Read double.
        /// </summary>
        /// <param name="reader">NxReaderBase</param>
        /// <param name="value">out double</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int ReadDouble(NxReaderBase reader, out double value);

        /// <summary>
        /// Read Single.
        /// </summary>
        /// <param name="reader">NxReaderBase</param>
        /// <param name="value">out Single</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int ReadSingle(NxReaderBase reader, out float value);

        /// <summary>
        /// Read bool.
        /// </summary>
        /// <param name="reader">NxReaderBase</param>
        /// <param name="value">out Boolean</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int ReadBool(NxReaderBase reader, out bool value);

        /// <summary>
        /// Read String
        /// </summary>
        /// <param name="reader">NxReaderBase</param>
        /// <param name="value">out String</param>
        /// <param name="maxStringLength">Int32</param>
        /// <param name="maxBytesLength">Int32</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int ReadString(NxReaderBase reader, out string value, int maxStringLength, int maxBytesLength);

        /// <summary>
        /// Read DateTime.
        /// </summary>
        /// <param name="reader">NxReaderBase</param>
        /// <param name="value">out DateTime</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int ReadDateTime(NxReaderBase reader, out System.DateTime value);

        /// <summary>
        /// Read decimal.
        /// </summary>
        /// <param name="reader">NxReaderBase</param>
        /// <param name="value">out decimal</param>
        /// <returns>
        /// System.Int32
        /// </returns>
        public abstract int ReadDecimal(NxReaderBase reader, out Decimal value);
        #endregion
	}

	#endregion
}
