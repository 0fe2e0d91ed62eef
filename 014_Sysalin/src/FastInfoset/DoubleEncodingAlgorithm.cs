/*
 * Turns double arrays into the binary form of a document and into space-separated XML text, and
 * back again. All binary paths rest on the public encode and the static Read, which move the 64
 * IEEE 754 bits most significant octet first whatever the machine's byte order. The array and
 * stream methods either loop over these in steps of DOUBLE_SIZE or buffer the whole stream and
 * delegate. Text goes through XmlConvert, so special values follow XML Schema spelling.
 */
namespace Sysalin.FastInfoset
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Encodes double[] as 8-octet IEEE 754 double values, most significant octet first
    /// (X.891 clause 10.9).
    /// </summary>
    internal sealed class DoubleEncodingAlgorithm : IEEE754FloatingPointEncodingAlgorithm
    {
        public override int GetPrimtiveLengthFromOctetLength(int octetLength)
        {
            // A length that is not a whole number of values throws instead of being truncated.
            // With 8-octet doubles, 16 octets give 2 values and 12 octets throw.
            if (octetLength % DOUBLE_SIZE != 0)
                throw new EncodingAlgorithmException(String.Format("'length' is not a multiple of {0} bytes correspond to the size of the IEEE 754 floating-point \"double format\"", DOUBLE_SIZE));
            return octetLength / DOUBLE_SIZE;
        }

        public override int GetOctetLengthFromPrimitiveLength(int primitiveLength)
        {
            return primitiveLength * DOUBLE_SIZE;
        }

        public override object DecodeFromBytes(byte[] b, int start, int length)
        {
            double[] data = new double[GetPrimtiveLengthFromOctetLength(length)];
            for (int i = 0; i < data.Length; i++, start += DOUBLE_SIZE)
                data[i] = Read(b, start);
            return data;
        }

        public override object DecodeFromStream(Stream s)
        {
            // Drains the stream to its end, so the stream must hold only this value's octets. The
            // buffered bytes then go through DecodeFromBytes and its length check.
            MemoryStream ms = new MemoryStream();
            s.CopyTo(ms);
            byte[] b = ms.ToArray();
            return DecodeFromBytes(b, 0, b.Length);
        }

        public override void EncodeToStream(object data, Stream s)
        {
            if (!(data is double[]))
                throw new ArgumentException("'data' not an instance of double[]");
            double[] ddata = (double[])data;
            byte[] b = new byte[GetOctetLengthFromPrimitiveLength(ddata.Length)];
            EncodeArrayToBytes(ddata, 0, ddata.Length, b, 0);
            s.Write(b, 0, b.Length);
        }

        public override object ConvertFromCharacters(char[] ch, int start, int length)
        {
            List<double> values = new List<double>();
            // Splitting on a null separator list with RemoveEmptyEntries breaks at any whitespace
            // and skips runs of it. So "1.5  -2" gives two values, and a blank range gives an
            // empty array.
            foreach (string word in new string(ch, start, length).Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                values.Add(XmlConvert.ToDouble(word));
            return values.ToArray();
        }

        public override void ConvertToCharacters(object data, StringBuilder s)
        {
            if (!(data is double[]))
                throw new ArgumentException("'data' not an instance of double[]");
            double[] ddata = (double[])data;
            for (int i = 0; i < ddata.Length; i++)
            {
                if (i > 0)
                    s.Append(' ');
                s.Append(XmlConvert.ToString(ddata[i]));
            }
        }

        public override void EncodeArrayToBytes(object array, int astart, int alength, byte[] b, int start)
        {
            double[] ddata = (double[])array;
            for (int i = astart; i < astart + alength; i++, start += DOUBLE_SIZE)
                encode(ddata[i], b, start);
        }

        /// <summary>
        /// Succeeds only when the octets hold exactly one value.
        /// </summary>
        public bool TryReadDouble(byte[] b, int start, int length, out double value)
        {
            // Length is divided as an integer: 8 octets succeed, while 16 or 0 return false with
            // value 0.
            if (length / DOUBLE_SIZE != 1)
            {
                value = 0;
                return false;
            }
            value = Read(b, start);
            return true;
        }

        public void encode(double value, byte[] b, int start)
        {
            // The raw IEEE 754 bits are stored from the last octet backwards, shifting right by 8
            // each time, so the most significant octet lands at start. For example, 1.0 (bits
            // 0x3FF0000000000000) becomes 3F F0 00 00 00 00 00 00.
            long bits = BitConverter.DoubleToInt64Bits(value);
            for (int i = 7; i >= 0; i--, bits >>= 8)
                b[start + i] = (byte)bits;
        }

        static double Read(byte[] b, int start)
        {
            // This is the inverse of encode: each octet is shifted in from the right, most
            // significant first. Because b holds bytes, no sign bits leak into the long.
            long bits = 0;
            for (int i = 0; i < DOUBLE_SIZE; i++)
                bits = (bits << 8) | b[start + i];
            return BitConverter.Int64BitsToDouble(bits);
        }
    }
}
