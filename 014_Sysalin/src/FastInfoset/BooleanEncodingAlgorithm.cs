namespace Sysalin.FastInfoset
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Encodes bool[] one bit per value (X.891 clause 10.7): the first four bits of the first
    /// octet give the number of unused bits in the last octet, the values follow from the fifth
    /// bit on, most significant bit first.
    /// </summary>
    internal sealed class BooleanEncodingAlgorithm : BuiltInEncodingAlgorithm
    {
        public override int GetPrimtiveLengthFromOctetLength(int octetLength)
        {
            // The unused-bit count is in the data; this is the most the octets can hold.
            return octetLength * 8 - 4;
        }

        public override int GetOctetLengthFromPrimitiveLength(int primitiveLength)
        {
            return (primitiveLength + 4 + 7) / 8;
        }

        public override object DecodeFromBytes(byte[] b, int start, int length)
        {
            if (length == 0)
                return new bool[0];
            int unused = (b[start] >> 4) & 0x0F;
            int count = length * 8 - 4 - unused;
            if (count < 0 || unused > 7)
                throw new EncodingAlgorithmException("'length' is too small for the unused bits of the boolean encoding");
            bool[] data = new bool[count];
            for (int i = 0; i < count; i++)
            {
                int bit = i + 4;
                data[i] = (b[start + bit / 8] & (0x80 >> (bit % 8))) != 0;
            }
            return data;
        }

        public override object DecodeFromStream(Stream s)
        {
            MemoryStream ms = new MemoryStream();
            s.CopyTo(ms);
            byte[] b = ms.ToArray();
            return DecodeFromBytes(b, 0, b.Length);
        }

        public override void EncodeToStream(object data, Stream s)
        {
            if (!(data is bool[]))
                throw new ArgumentException("'data' not an instance of bool[]");
            bool[] bdata = (bool[])data;
            byte[] b = new byte[GetOctetLengthFromPrimitiveLength(bdata.Length)];
            EncodeArrayToBytes(bdata, 0, bdata.Length, b, 0);
            s.Write(b, 0, b.Length);
        }

        public override object ConvertFromCharacters(char[] ch, int start, int length)
        {
            List<bool> values = new List<bool>();
            foreach (string word in new string(ch, start, length).Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                values.Add(XmlConvert.ToBoolean(word));
            return values.ToArray();
        }

        public override void ConvertToCharacters(object data, StringBuilder s)
        {
            if (!(data is bool[]))
                throw new ArgumentException("'data' not an instance of bool[]");
            bool[] bdata = (bool[])data;
            for (int i = 0; i < bdata.Length; i++)
            {
                if (i > 0)
                    s.Append(' ');
                s.Append(bdata[i] ? "true" : "false");
            }
        }

        public override void EncodeArrayToBytes(object array, int astart, int alength, byte[] b, int start)
        {
            bool[] bdata = (bool[])array;
            int octets = GetOctetLengthFromPrimitiveLength(alength);
            Array.Clear(b, start, octets);
            b[start] = (byte)((octets * 8 - 4 - alength) << 4);
            for (int i = 0; i < alength; i++)
            {
                int bit = i + 4;
                if (bdata[astart + i])
                    b[start + bit / 8] |= (byte)(0x80 >> (bit % 8));
            }
        }

        /// <summary>
        /// Succeeds only when the octets hold exactly one value.
        /// </summary>
        public bool TryReadBoolean(byte[] b, int start, int length, out bool result)
        {
            result = false;
            if (length != 1 || ((b[start] >> 4) & 0x0F) != 3)
                return false;
            result = (b[start] & 0x08) != 0;
            return true;
        }

        /// <summary>
        /// One value in one octet: three unused bits, then the value on the fifth bit.
        /// </summary>
        public void encode(bool value, byte[] b, int start)
        {
            b[start] = (byte)(0x30 | (value ? 0x08 : 0));
        }
    }
}
