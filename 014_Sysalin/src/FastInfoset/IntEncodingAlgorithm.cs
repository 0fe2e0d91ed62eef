/*
 * Converts int arrays to and from a big-endian byte form of four octets per value, and to and from
 * space-separated decimal text. Byte decoding first asks GetPrimtiveLengthFromOctetLength for the
 * element count, which rejects lengths that are not a multiple of four, then builds each int from
 * four bytes, most significant first; the encoders write the bytes in that same order. Text is
 * split on whitespace by the base class's word matcher, whose listener struct parses each word
 * into a shared list that is then copied to an array.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
namespace Sysalin.FastInfoset
{
    internal sealed class IntEncodingAlgorithm : IntegerEncodingAlgorithm
    {
        /// <summary>
        /// Counts whole ints in a byte length: 12 gives 3, while 10 throws
        /// EncodingAlgorithmException.
        /// </summary>
        public override int GetPrimtiveLengthFromOctetLength(int octetLength)
        {
            if (octetLength % INT_SIZE != 0)
            {
                throw new EncodingAlgorithmException(String.Format("'length' is not a multiple of {0} bytes correspond to the size of the 'int' primitive type", INT_SIZE));
            }

            return octetLength / INT_SIZE;
        }

        public override int GetOctetLengthFromPrimitiveLength(int primitiveLength)
        {
            // Four octets per int, so 3 values need 12 bytes.
            return primitiveLength * 4;
        }

        public override object DecodeFromBytes(byte[] b, int start, int length)
        {
            // The element count comes from the checked conversion, so a length that is not a
            // multiple of four fails before any array is allocated.
            int[] idata = new int[GetPrimtiveLengthFromOctetLength(length)];
            decodeFromBytesToIntArray(idata, 0, b, start, length);
            return idata;
        }

        public override object DecodeFromStream(Stream s)
        {
            // Reads to the end of the stream, so the stream must hold nothing after the ints.
            return decodeFromInputStreamToIntArray(s);
        }

        public override void EncodeToStream(object data, Stream s)
        {
            if (!(data is int[]))
            {
                throw new System.ArgumentException("'data' not an instance of int[]");
            }
            int[] idata = (int[])data;
            encodeToOutputStreamFromIntArray(idata, s);
        }

        public override object ConvertFromCharacters(char[] ch, int start, int length)
        {
            // The listener receives this substring, so the offsets it gets are relative to s, not
            // to ch.
            String s = new String(ch, start, length);

            List<int> integerList = new List<int>();

            // Each word goes through Int32.Parse, so a word such as "x" or a value beyond the int
            // range throws instead of being skipped.
            MatchWhiteSpaceDelimnatedWords(s, new AnonymousClassWordListener(s, start, integerList, this));

            return generateArrayFromList(integerList);
        }

        public override void ConvertToCharacters(object data, StringBuilder s)
        {
            if (!(data is int[]))
            {
                throw new System.ArgumentException("'data' not an instance of int[]");
            }
            int[] idata = (int[])data;
            convertToCharactersFromIntArray(idata, s);
        }

        public bool TryReadInt32(byte[] b, int start, int length, out Int32 result)
        {
            // The division truncates, so any length from 4 to 7 passes and only the first four
            // bytes are read; other lengths return false with result 0.
            int intLength = length / IntEncodingAlgorithm.INT_SIZE;
            if (intLength != 1)
            {
                result = 0;
                return false;
            }

            // Big-endian: bytes 00 00 01 02 give 258.
            result =
                ((b[start++] & 0xFF) << 24) |
                ((b[start++] & 0xFF) << 16) |
                ((b[start++] & 0xFF) << 8) |
                ((b[start++] & 0xFF));

            return true;
        }

        public override void EncodeArrayToBytes(object array, int astart, int alength, byte[] b, int start)
        {
            // The array must be an int[]; b needs 4 * alength bytes from start.
            encodeToBytesFromIntArray((int[])array, astart, alength, b, start);
        }

        /// <summary>
        /// Writes value big-endian into b[start] to b[start + 3]; 258 becomes 00 00 01 02.
        /// </summary>
        public void encode(int value, byte[] b, int start)
        {
            int i = value;
            b[start++] = (byte)(i >> 24);
            b[start++] = (byte)(i >> 16);
            b[start++] = (byte)(i >> 8);
            b[start++] = (byte)i;
        }
        // internal implementation methods

        private void decodeFromBytesToIntArray(int[] idata, int istart, byte[] b, int start, int length)
        {
            // Bytes past the last whole group of four are ignored; idata needs ilength free slots
            // from istart.
            int ilength = length / INT_SIZE;

            for (int i = 0; i < ilength; i++)
            {
                idata[istart++] =
                    ((b[start++] & 0xFF) << 24) |
                    ((b[start++] & 0xFF) << 16) |
                    ((b[start++] & 0xFF) << 8) |
                    ((b[start++] & 0xFF));
            }
        }

        /// <summary>
        /// A -1 from SupportClass.ReadInput ends the stream; a short read is topped up by further
        /// reads until four bytes are in b.
        /// </summary>
        private int[] decodeFromInputStreamToIntArray(Stream s)
        {
            List<int> idataList = new List<int>();

            byte[] b = new byte[4];
            while (true)
            {
                int n = SupportClass.ReadInput(s, b, 0, b.Length);
                if (n != INT_SIZE)
                {
                    // Only an end of stream at the start of a group ends cleanly; an end inside a
                    // group throws EndOfStreamException.
                    if (n == -1) break;

                    while (n != INT_SIZE)
                    {
                        int m = SupportClass.ReadInput(s, b, n, (INT_SIZE - n));
                        if (m == -1)
                        {
                            throw new System.IO.EndOfStreamException();
                        }
                        n += m;
                    }
                }

                // Same big-endian assembly as the array decoder, on the reused four-byte buffer.
                int i =
                    ((b[0] & 0xFF) << 24) |
                    ((b[1] & 0xFF) << 16) |
                    ((b[2] & 0xFF) << 8) |
                    ((b[3] & 0xFF));

                idataList.Add(i);
            }

            return generateArrayFromList(idataList);
        }

        /// <summary>
        /// Writes four bytes per value one at a time, with no flush.
        /// </summary>
        private void encodeToOutputStreamFromIntArray(int[] idata, Stream s)
        {
            for (int i = 0; i < idata.Length; i++)
            {
                int v = idata[i];
                s.WriteByte((byte)(v >> 24));
                s.WriteByte((byte)(v >> 16));
                s.WriteByte((byte)(v >> 8));
                s.WriteByte((byte)v);
            }
        }

        /// <summary>
        /// Encodes ilength values starting at idata[istart]; b needs 4 * ilength bytes from start.
        /// </summary>
        private void encodeToBytesFromIntArray(int[] idata, int istart, int ilength, byte[] b, int start)
        {
            int end = istart + ilength;
            for (int i = istart; i < end; i++)
            {
                int v = idata[i];
                b[start++] = (byte)(v >> 24);
                b[start++] = (byte)(v >> 16);
                b[start++] = (byte)(v >> 8);
                b[start++] = (byte)v;
            }
        }

        /// <summary>
        /// Values are joined by single spaces with none trailing: {1, -2, 3} gives "1 -2 3"; an
        /// empty array sets end to -1 and appends nothing.
        /// </summary>
        private void convertToCharactersFromIntArray(int[] idata, StringBuilder s)
        {
            int end = idata.Length - 1;
            for (int i = 0; i <= end; i++)
            {
                s.Append(Convert.ToString(idata[i]));
                if (i != end)
                    s.Append(' ');
            }
        }

        private int[] generateArrayFromList(List<int> integerList)
        {
            return integerList.ToArray();
        }

        /// <summary>
        /// A struct, but it holds a reference to the caller's List, so words added through the
        /// boxed copy still reach ConvertFromCharacters.
        /// </summary>
        struct AnonymousClassWordListener : BuiltInEncodingAlgorithm.IWordListener
        {
            string cb;
            int start;
            List<int> integerList;
            IntEncodingAlgorithm enclosingInstance;

            public AnonymousClassWordListener(string cb, int start, List<int> integerList, IntEncodingAlgorithm enclosingInstance)
            {
                this.cb = cb;
                this.start = start;
                this.integerList = integerList;
                this.enclosingInstance = enclosingInstance;
            }

            public IntEncodingAlgorithm Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }
            }

            /// <summary>
            /// start and end are offsets into cb with end exclusive; the parameter start hides the
            /// field of the same name.
            /// </summary>
            public void word(int start, int end)
            {
                String s = cb.Substring(start, end - start);
                integerList.Add(System.Int32.Parse(s));
            }
        }
    }

}
