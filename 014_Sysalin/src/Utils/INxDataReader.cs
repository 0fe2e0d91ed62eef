/*
 * Contract for reading primitives, strings, DateTime, decimal and byte arrays from a source, with
 * length-capped overloads and an Available count.
 */
using System;

namespace Sysalin.Utils
{
    internal interface INxDataReader
    {
        long Available();
        Byte ReadByte();
        String ReadString();
        String ReadString(int maxStringLength, int maxBytesLength);
        Byte[] ReadBytes();
        int ReadBytes(byte[] value, int offset, int maxArrayLength);
        Byte[] ReadBytes(int maxSequenceLength);
        Int16 ReadInt16();
        Int32 ReadInt32();
        Int64 ReadInt64();
        Double ReadDouble();
        Single ReadSingle();
        Boolean ReadBool();
        DateTime ReadDateTime();
        decimal ReadDecimal();
        int Read(byte[] buffer, int offset, int count);
    }
}
