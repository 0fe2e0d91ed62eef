/*
 * Carries each UUID as two ulongs, high half first, in both binary and in-memory form, so the
 * primitive count is in ulongs, not UUIDs. Binary data is checked to hold whole 16-octet UUIDs but
 * is counted and written as 8-octet ulongs, most significant octet first. Text is one hyphenated
 * 8-4-4-4-12 hexadecimal word per UUID, split into its two halves on reading and rebuilt from
 * consecutive pairs on writing.
 */
namespace Sysalin.FastInfoset
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// UUIDs as pairs of 8-octet values, most significant first (X.891 clause 10.10). The writer
    /// gives each UUID as two ulongs in text order, high half first; the character form is the
    /// usual 8-4-4-4-12 hexadecimal text, one UUID per word.
    /// </summary>
    internal sealed class UUIDEncodingAlgorithm : BuiltInEncodingAlgorithm
    {
        const int UUID_SIZE = 16;

        public override int GetPrimtiveLengthFromOctetLength(int octetLength)
        {
            // The length is checked against whole UUIDs but counted in ulongs: 32 octets give 4
            // values (two UUIDs), while 24 octets throw.
            if (octetLength % UUID_SIZE != 0)
                throw new EncodingAlgorithmException(String.Format("'length' is not a multiple of {0} bytes correspond to the size of the UUID primitive type", UUID_SIZE));
            return octetLength / 8;
        }

        public override int GetOctetLengthFromPrimitiveLength(int primitiveLength)
        {
            return primitiveLength * 8;
        }

        public override object DecodeFromBytes(byte[] b, int start, int length)
        {
            ulong[] data = new ulong[GetPrimtiveLengthFromOctetLength(length)];
            // Eight octets are shifted into each ulong from the left, so the first octet read is
            // the most significant.
            for (int i = 0; i < data.Length; i++)
                for (int j = 0; j < 8; j++)
                    data[i] = (data[i] << 8) | b[start++];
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
            ulong[] udata = (ulong[])data;
            byte[] b = new byte[GetOctetLengthFromPrimitiveLength(udata.Length)];
            EncodeArrayToBytes(udata, 0, udata.Length, b, 0);
            s.Write(b, 0, b.Length);
        }

        public override object ConvertFromCharacters(char[] ch, int start, int length)
        {
            List<ulong> values = new List<ulong>();
            foreach (string word in new string(ch, start, length).Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                // Hyphens are removed wherever they appear, and exactly 32 hex digits must remain.
                // For example, "00112233-4455-6677-8899-aabbccddeeff" gives 0x0011223344556677
                // then 0x8899AABBCCDDEEFF. Non-hex digits make Convert.ToUInt64 throw
                // FormatException.
                string hex = word.Replace("-", "");
                if (hex.Length != 32)
                    throw new EncodingAlgorithmException("Not a UUID: " + word);
                values.Add(Convert.ToUInt64(hex.Substring(0, 16), 16));
                values.Add(Convert.ToUInt64(hex.Substring(16), 16));
            }
            return values.ToArray();
        }

        public override void ConvertToCharacters(object data, StringBuilder s)
        {
            ulong[] udata = (ulong[])data;
            for (int i = 0; i + 1 < udata.Length; i += 2)
            {
                if (i > 0)
                    s.Append(' ');
                // "x16" pads each half to 16 lowercase digits, so the slices at 8, 12, 16 and 20
                // always fall on the 8-4-4-4-12 groups.
                string hex = udata[i].ToString("x16") + udata[i + 1].ToString("x16");
                s.Append(hex, 0, 8).Append('-').Append(hex, 8, 4).Append('-').Append(hex, 12, 4)
                    .Append('-').Append(hex, 16, 4).Append('-').Append(hex, 20, 12);
            }
        }

        public override void EncodeArrayToBytes(object array, int astart, int alength, byte[] b, int start)
        {
            ulong[] udata = (ulong[])array;
            for (int i = astart; i < astart + alength; i++)
                for (int j = 7; j >= 0; j--)
                    b[start++] = (byte)(udata[i] >> (8 * j));
        }
    }
}
