/*
 * Encodes arrays of 64-bit signed integers for Fast Infoset as eight big-endian bytes each, and
 * converts them to and from whitespace-separated decimal text. Byte-array decoding first turns the
 * octet length into an element count, which must be a multiple of eight, then unpacks each group.
 * Stream decoding reads eight-byte groups until the stream ends. Encoding writes the same layout
 * to a stream or into a caller-supplied byte array, and TryReadInt64 and encode handle a single
 * value. Text conversion parses each word found by the shared word matcher and prints values
 * separated by single spaces.
 */
namespace Sysalin.FastInfoset
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    internal class LongEncodingAlgorithm : IntegerEncodingAlgorithm
    {
        public override int GetPrimtiveLengthFromOctetLength(int octetLength)
        {
            // Example: 24 octets give 3 longs, while 20 octets throw because the 4 trailing bytes
            // cannot form a value.
            if ((octetLength % 8) != 0)
            {
                throw new EncodingAlgorithmException("'length' is not a multiple of " + 8 + " bytes correspond to the size of the 'long' primitive type");
            }
            return octetLength / 8;
        }

        public override int GetOctetLengthFromPrimitiveLength(int primitiveLength)
        {
            // The inverse of the conversion above: 3 longs need 24 octets.
            return primitiveLength * 8;
        }

        public override Object DecodeFromBytes(byte[] b, int start, int length)
        {
            // The count check runs before allocation, so a bad length throws before any byte is
            // read.
            long[] data = new long[GetPrimtiveLengthFromOctetLength(length)];
            decodeFromBytesToLongArray(data, 0, b, start, length);
            return data;
        }

        public override Object DecodeFromStream(Stream s)
        {
            return decodeFromInputStreamToIntArray(s);
        }

        public override void EncodeToStream(Object data, Stream s)
        {
            if (!(data is long[]))
                throw new ArgumentException("'data' not an instance of long[]");

            long[] ldata = (long[])data;
            encodeToOutputStreamFromLongArray(ldata, s);
        }

        public override Object ConvertFromCharacters(char[] ch, int start, int length)
        {
            string cb = new string(ch, start, length);

            List<long> longList = new List<long>();
            // The listener is a struct, but it holds a reference to longList, so words added
            // through any copy of it land in the same list. Text such as " 5 -12" yields [5, -12].
            // long.Parse throws FormatException for a non-numeric word and OverflowException for a
            // word beyond the long range.
            BuiltInEncodingAlgorithm.MatchWhiteSpaceDelimnatedWords(cb, new AnonymousClassWordListener(cb, start, longList, this));

            return generateArrayFromList(longList);
        }

        private struct AnonymousClassWordListener : BuiltInEncodingAlgorithm.IWordListener
        {
            private string cb;
            private int start;
            private List<long> longList;
            private LongEncodingAlgorithm enclosingInstance;
            public AnonymousClassWordListener(string cb, int start, List<long> longList, LongEncodingAlgorithm enclosingInstance)
            {
                this.cb = cb;
                this.start = start;
                this.longList = longList;
                this.enclosingInstance = enclosingInstance;
            }
            public LongEncodingAlgorithm Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }

            }
            /// <summary>
            /// start and end index into cb with end exclusive, so the word length is end - start.
            /// </summary>
            public void word(int start, int end)
            {
                string s = cb.Substring(start, end - start);
                longList.Add(long.Parse(s));
            }
        }

        public override void ConvertToCharacters(object data, StringBuilder s)
        {
            if (!(data is long[]))
                throw new ArgumentException("'data' not an instance of long[]");

            long[] ldata = (long[])data;
            convertToCharactersFromLongArray(ldata, s);
        }

        /// <summary>
        /// The cast throws InvalidCastException for anything but a long[], and b must have 8 *
        /// alength bytes free from start.
        /// </summary>
        public override void EncodeArrayToBytes(Object array, int astart, int alength, byte[] b, int start)
        {
            encodeToBytesFromLongArray((long[])array, astart, alength, b, start);
        }

        public bool TryReadInt64(byte[] b, int start, int length, out long result)
        {
            // Succeeds only when length / 8 equals 1. Otherwise result is zeroed and false is
            // returned without touching b. On success exactly eight bytes are read from start,
            // most significant first.
            int i = length / 8;
            if (i != 1)
            {
                result = 0;
                return false;
            }

            // The top byte goes into bits 56 to 63 without a mask, so its high bit becomes the
            // sign. Bytes 00 00 00 00 00 00 01 02 give 258, and FF in every position gives -1.
            result =
                (((long)b[start++] & 0xFF) << 56) |
                ((((long)b[start++] & 0xFF) << 48) & 0x00FF000000000000) |
                ((((long)b[start++] & 0xFF) << 40) & 0x0000FF0000000000) |
                ((((long)b[start++] & 0xFF) << 32) & 0x000000FF00000000) |
                ((((long)b[start++] & 0xFF) << 24) & 0x00000000FF000000) |
                ((((long)b[start++] & 0xFF) << 16) & 0x0000000000FF0000) |
                ((((long)b[start++] & 0xFF) << 8) & 0x000000000000FF00) |
                (((long)b[start++] & 0xFF) & 0x00000000000000FF);

            return true;
        }

        /// <summary>
        /// Writes the inverse of TryReadInt64: eight bytes from start, most significant first, so b
        /// needs eight free bytes. For example, 258 is written as 00 00 00 00 00 00 01 02.
        /// </summary>
        public void encode(long value, byte[] b, int start)
        {
            long ivalue = value;
            b[start++] = (byte)((ivalue >> 56) & 0xFF);
            b[start++] = (byte)((ivalue >> 48) & 0xFF);
            b[start++] = (byte)((ivalue >> 40) & 0xFF);
            b[start++] = (byte)((ivalue >> 32) & 0xFF);
            b[start++] = (byte)((ivalue >> 24) & 0xFF);
            b[start++] = (byte)((ivalue >> 16) & 0xFF);
            b[start++] = (byte)((ivalue >> 8) & 0xFF);
            b[start++] = (byte)(ivalue & 0xFF);
        }

        private void decodeFromBytesToLongArray(long[] ldata, int istart, byte[] b, int start, int length)
        {
            // Bytes past the last full group of eight are ignored; DecodeFromBytes has already
            // rejected such lengths.
            int size = length / 8;
            for (int i = 0; i < size; i++)
            {
                ldata[istart++] =
                    (((long)b[start++] & 0xFF) << 56) |
                    ((((long)b[start++] & 0xFF) << 48) & 0x00FF000000000000) |
                    ((((long)b[start++] & 0xFF) << 40) & 0x0000FF0000000000) |
                    ((((long)b[start++] & 0xFF) << 32) & 0x000000FF00000000) |
                    ((((long)b[start++] & 0xFF) << 24) & 0x00000000FF000000) |
                    ((((long)b[start++] & 0xFF) << 16) & 0x0000000000FF0000) |
                    ((((long)b[start++] & 0xFF) << 8) & 0x000000000000FF00) |
                    (((long)b[start++] & 0xFF) & 0x00000000000000FF);
            }
        }

        private long[] decodeFromInputStreamToIntArray(Stream s)
        {
            List<long> list = new List<long>();

            // One eight-byte buffer is reused for every value.
            byte[] b = new byte[8];
            while (true)
            {
                int m = SupportClass.ReadInput(s, b, 0, b.Length);
                // A full read yields one value directly. A result of -1 marks the end of the
                // stream, which is accepted only at a value boundary.
                if (m == 8)
                {
                    // b holds unsigned bytes, so each cast to long is non-negative and needs no
                    // mask; only b[0] reaches the sign bit.
                    long l = ((long)b[0] << 56) | ((long)b[1] << 48) | ((long)b[2] << 40) | ((long)b[3] << 32) |
                             ((long)b[4] << 24) | ((long)b[5] << 16) | ((long)b[6] << 8) | b[7];
                    list.Add(l);
                    continue;
                }
                else if (m == -1)
                {
                    break;
                }

                // A short read leaves m bytes in b. This loop requests the remaining 8 - m bytes
                // at offset m until the value is whole, and reaching the end of the stream inside
                // a value throws EndOfStreamException.
                while (m != 8)
                {
                    int len = SupportClass.ReadInput(s, b, m, 8 - m);
                    if (len == -1)
                    {
                        throw new EndOfStreamException();
                    }
                    m += len;
                }
                long i = ((long)b[0] << 56) | ((long)b[1] << 48) | ((long)b[2] << 40) | ((long)b[3] << 32) |
                         ((long)b[4] << 24) | ((long)b[5] << 16) | ((long)b[6] << 8) | b[7];

                list.Add(i);
            }

            return generateArrayFromList(list);
        }

        private void encodeToOutputStreamFromLongArray(long[] ldata, Stream s)
        {
            // Bytes are written one at a time in the same big-endian order the byte-array encoder
            // uses, so DecodeFromStream can read the output back.
            for (int i = 0; i < ldata.Length; i++)
            {
                long d = ldata[i];
                s.WriteByte((byte)((d >> 56) & 0xFF));
                s.WriteByte((byte)((d >> 48) & 0xFF));
                s.WriteByte((byte)((d >> 40) & 0xFF));
                s.WriteByte((byte)((d >> 32) & 0xFF));
                s.WriteByte((byte)((d >> 24) & 0xFF));
                s.WriteByte((byte)((d >> 16) & 0xFF));
                s.WriteByte((byte)((d >> 8) & 0xFF));
                s.WriteByte((byte)(d & 0xFF));
            }
        }

        private void encodeToBytesFromLongArray(long[] ldata, int lstart, int llength, byte[] b, int start)
        {
            // Only the elements from lstart to lstart + llength - 1 are encoded, each taking eight
            // bytes of b.
            int end = lstart + llength;
            for (int i = lstart; i < end; i++)
            {
                long d = ldata[i];
                b[start++] = (byte)((d >> 56) & 0xFF);
                b[start++] = (byte)((d >> 48) & 0xFF);
                b[start++] = (byte)((d >> 40) & 0xFF);
                b[start++] = (byte)((d >> 32) & 0xFF);
                b[start++] = (byte)((d >> 24) & 0xFF);
                b[start++] = (byte)((d >> 16) & 0xFF);
                b[start++] = (byte)((d >> 8) & 0xFF);
                b[start++] = (byte)(d & 0xFF);
            }
        }

        private void convertToCharactersFromLongArray(long[] ldata, System.Text.StringBuilder s)
        {
            // i is the last index. An empty array gives -1, so the loop is skipped and nothing is
            // appended. Values [1, -2] append "1 -2" with no trailing space.
            int i = ldata.Length - 1;
            for (int n = 0; n <= i; n++)
            {
                s.Append((System.Convert.ToString(ldata[n])));
                if (n != i)
                {
                    s.Append(' ');
                }
            }
        }

        /// <summary>
        /// Returns a new array holding the list's elements in order.
        /// </summary>
        protected long[] generateArrayFromList(List<long> array)
        {
            return array.ToArray();
        }
    }
}
