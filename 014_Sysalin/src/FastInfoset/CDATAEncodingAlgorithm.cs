/*
 * Converts CDATA content between characters and UTF-8 bytes for Fast Infoset encoding. Character
 * data is encoded to UTF-8 on output, and decoding turns a byte range back into a char array.
 * ConvertFromCharacters produces bytes, and ConvertToCharacters accepts either a char array or
 * such bytes. Stream decoding and both length conversions between octets and primitives throw
 * NotSupportedException, because UTF-8 takes one to four bytes per character and so has no fixed
 * ratio.
 */
namespace Sysalin.FastInfoset
{
    using System;
    using System.IO;
    using System.Text;

    internal class CDATAEncodingAlgorithm : BuiltInEncodingAlgorithm
    {
        #region Implementation of EncodingAlgorithm

        public override Object DecodeFromBytes(byte[] b, int start, int length)
        {
            // The returned object is a char[], the same form that EncodeToStream and
            // ConvertToCharacters accept.
            return Encoding.UTF8.GetChars(b, start, length);
        }

        public override Object DecodeFromStream(Stream s)
        {
            throw new NotSupportedException("Not implemented");
        }

        public override void EncodeToStream(object data, Stream s)
        {
            if (!(data is char[]))
                throw new ArgumentException("'data' is not an instance of char[]");

            char[] cdata = (char[])data;
            byte[] b = Encoding.UTF8.GetBytes(cdata, 0, cdata.Length);
            s.Write(b, 0, b.Length);
        }

        #endregion

        #region Implementation of BuiltInEncodingAlgorithm

        public override Object ConvertFromCharacters(char[] ch, int start, int length)
        {
            // An empty range yields an empty byte array without calling the encoder.
            if (length == 0)
            {
                return new byte[0];
            }
            else
                return Encoding.UTF8.GetBytes(ch, start, length);
        }

        public override void ConvertToCharacters(object data, StringBuilder s)
        {
            if (data == null) return;
            // A char[] is appended as it is. Any other non-null value must be a byte[], or the
            // cast throws InvalidCastException. An empty byte array appends nothing.
            char[] c = data as char[];
            if (c != null) { s.Append(c); return; }
            byte[] b = (byte[])data;
            if (b.Length == 0) return;
            convertToCharacters(b, 0, b.Length, s);
        }

        public void convertToCharacters(byte[] data, int offset, int count, StringBuilder s)
        {
            char[] c = Encoding.UTF8.GetChars(data, offset, count);
            s.Append(c);
        }

        public override int GetPrimtiveLengthFromOctetLength(int octetLength)
        {
            throw new NotSupportedException();
        }

        public override int GetOctetLengthFromPrimitiveLength(int primitiveLength)
        {
            throw new NotSupportedException();
        }

        public override void EncodeArrayToBytes(Object array, int astart, int alength, byte[] b, int start)
        {
            if (!(array is char[]))
                throw new ArgumentException("'data' is not an instance of char[]");
            if (array == null) throw new ArgumentNullException("array");

            // b must have room from start for the UTF-8 bytes of the alength characters, otherwise
            // Encoding.GetBytes throws ArgumentException.
            Encoding.UTF8.GetBytes((char[])array, astart, alength, b, start);
        }
        #endregion
    }
}
