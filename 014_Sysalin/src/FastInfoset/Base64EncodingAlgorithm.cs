/*
 * Handles the two built-in algorithms whose primitive is the octet itself. The binary side only
 * copies octets between arrays and streams, so the algorithms differ only in their character form.
 * Base64EncodingAlgorithm converts text with the framework's base64 routines, and
 * HexadecimalEncodingAlgorithm inherits all binary handling and overrides just the two character
 * conversions. ConvertToCharacters delegates to the virtual convertToCharacters, so overriding
 * that one method is enough to change the text a subclass produces.
 */
namespace Sysalin.FastInfoset
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Octets whose character form is base64 (X.891 clause 10.3). The octets are stored as they
    /// are; only the conversion to and from characters uses base64.
    /// </summary>
    internal class Base64EncodingAlgorithm : BuiltInEncodingAlgorithm
    {
        /// <summary>
        /// One octet per primitive, so both length conversions return their argument unchanged.
        /// </summary>
        public override int GetPrimtiveLengthFromOctetLength(int octetLength)
        {
            return octetLength;
        }

        public override int GetOctetLengthFromPrimitiveLength(int primitiveLength)
        {
            return primitiveLength;
        }

        public override object DecodeFromBytes(byte[] b, int start, int length)
        {
            byte[] data = new byte[length];
            Buffer.BlockCopy(b, start, data, 0, length);
            return data;
        }

        public override object DecodeFromStream(Stream s)
        {
            // Reads the stream to its end, and all remaining octets become the value.
            MemoryStream ms = new MemoryStream();
            s.CopyTo(ms);
            return ms.ToArray();
        }

        public override void EncodeToStream(object data, Stream s)
        {
            if (!(data is byte[]))
                throw new ArgumentException("'data' not an instance of byte[]");
            byte[] b = (byte[])data;
            s.Write(b, 0, b.Length);
        }

        public override object ConvertFromCharacters(char[] ch, int start, int length)
        {
            // An empty range returns an empty array before any base64 decoding.
            if (length == 0)
                return new byte[0];
            // Convert.FromBase64String throws FormatException when the remaining characters are
            // not valid base64.
            return Convert.FromBase64String(removeWhitespace(ch, start, length).ToString());
        }

        public override void ConvertToCharacters(object data, StringBuilder s)
        {
            // A null value appends nothing rather than throwing.
            if (data == null)
                return;
            byte[] b = (byte[])data;
            convertToCharacters(b, 0, b.Length, s);
        }

        public virtual void convertToCharacters(byte[] data, int offset, int count, StringBuilder s)
        {
            s.Append(Convert.ToBase64String(data, offset, count));
        }

        public override void EncodeArrayToBytes(object array, int astart, int alength, byte[] b, int start)
        {
            Buffer.BlockCopy((byte[])array, astart, b, start, alength);
        }
    }

    /// <summary>
    /// Octets whose character form is hexadecimal, two digits per octet (X.891 clause 10.2).
    /// </summary>
    internal sealed class HexadecimalEncodingAlgorithm : Base64EncodingAlgorithm
    {
        const string DIGITS = "0123456789ABCDEF";

        public override object ConvertFromCharacters(char[] ch, int start, int length)
        {
            string s = removeWhitespace(ch, start, length).ToString();
            // Two digits make one octet, so an odd count such as "ABC" cannot be split and is
            // rejected. An empty range passes and yields an empty array.
            if (s.Length % 2 != 0)
                throw new EncodingAlgorithmException("'length' of the hexadecimal characters is odd");
            byte[] data = new byte[s.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
            return data;
        }

        public override void convertToCharacters(byte[] data, int offset, int count, StringBuilder s)
        {
            for (int i = offset; i < offset + count; i++)
            {
                // The high nibble comes first and the digits are always uppercase: 0x3C gives '3'
                // then 'C'.
                s.Append(DIGITS[data[i] >> 4]);
                s.Append(DIGITS[data[i] & 0x0F]);
            }
        }
    }
}
