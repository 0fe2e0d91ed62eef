/*
 * Turns short arrays into two octets each, most significant first, and into space-separated
 * decimal text, and back again. DecodeFromBytes, TryReadInt16 and encode do the octet work.
 * EncodeToStream and DecodeFromStream buffer the whole value and delegate. Every decode path first
 * checks that the octet count is a multiple of SHORT_SIZE.
 */
namespace Sysalin.FastInfoset
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Encodes short[] as 2 octets per value, most significant octet first (X.891 clause 10.4).
    /// </summary>
    internal sealed class ShortEncodingAlgorithm : IntegerEncodingAlgorithm
    {
        public override int GetPrimtiveLengthFromOctetLength(int octetLength)
        {
            // An odd octet count throws rather than dropping the last octet: 6 octets give 3
            // values, and 5 octets throw.
            if (octetLength % SHORT_SIZE != 0)
                throw new EncodingAlgorithmException(String.Format("'length' is not a multiple of {0} bytes correspond to the size of the 'short' primitive type", SHORT_SIZE));
            return octetLength / SHORT_SIZE;
        }

        public override int GetOctetLengthFromPrimitiveLength(int primitiveLength)
        {
            return primitiveLength * SHORT_SIZE;
        }

        public override object DecodeFromBytes(byte[] b, int start, int length)
        {
            short[] data = new short[GetPrimtiveLengthFromOctetLength(length)];
            for (int i = 0; i < data.Length; i++, start += SHORT_SIZE)
                data[i] = (short)((b[start] << 8) | b[start + 1]);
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
            if (!(data is short[]))
                throw new ArgumentException("'data' not an instance of short[]");
            short[] sdata = (short[])data;
            byte[] b = new byte[GetOctetLengthFromPrimitiveLength(sdata.Length)];
            EncodeArrayToBytes(sdata, 0, sdata.Length, b, 0);
            s.Write(b, 0, b.Length);
        }

        public override object ConvertFromCharacters(char[] ch, int start, int length)
        {
            List<short> values = new List<short>();
            // Words are split at any whitespace. Int16.Parse uses the current culture and throws
            // on text that is not a number or lies outside -32768 to 32767, such as "40000".
            foreach (string word in new string(ch, start, length).Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                values.Add(Int16.Parse(word));
            return values.ToArray();
        }

        public override void ConvertToCharacters(object data, StringBuilder s)
        {
            if (!(data is short[]))
                throw new ArgumentException("'data' not an instance of short[]");
            short[] sdata = (short[])data;
            for (int i = 0; i < sdata.Length; i++)
            {
                if (i > 0)
                    s.Append(' ');
                s.Append(Convert.ToString(sdata[i]));
            }
        }

        public override void EncodeArrayToBytes(object array, int astart, int alength, byte[] b, int start)
        {
            short[] sdata = (short[])array;
            for (int i = astart; i < astart + alength; i++, start += SHORT_SIZE)
                encode(sdata[i], b, start);
        }

        /// <summary>
        /// Succeeds only when the octets hold exactly one value.
        /// </summary>
        public bool TryReadInt16(byte[] b, int start, int length, out short result)
        {
            // 2 octets succeed; 0 or 4 octets return false with result 0.
            if (length / SHORT_SIZE != 1)
            {
                result = 0;
                return false;
            }
            result = (short)((b[start] << 8) | b[start + 1]);
            return true;
        }

        public void encode(short value, byte[] b, int start)
        {
            // The shift keeps the sign and each cast keeps the low 8 bits, so -2 is written FF FE,
            // the reverse of DecodeFromBytes.
            b[start] = (byte)(value >> 8);
            b[start + 1] = (byte)value;
        }
    }
}
