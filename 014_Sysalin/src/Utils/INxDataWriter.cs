/*
 * Write-side counterpart of INxDataReader, with one method per primitive, string, byte array,
 * DateTime and decimal, plus a raw Write that returns an int.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;


namespace Sysalin.Utils
{
    internal interface INxDataWriter
    {
        int Write(byte[] buffer, int offset, int count);
        void WriteByte(Byte value);
        void WriteString(String value);
        void WriteBytes(Byte[] bytes);
        void WriteBytes(byte[] value, int offset, int count);
        void WriteInt16(Int16 value);
        void WriteInt32(Int32 value);
        void WriteInt64(Int64 value);
        void WriteDouble(Double value);
        void WriteDateTime(DateTime value);
        void WriteDecimal(decimal value);
        void WriteSingle(Single value);
        void WriteBool(Boolean value);
    }
}
