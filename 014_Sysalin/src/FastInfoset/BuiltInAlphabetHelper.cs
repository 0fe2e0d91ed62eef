namespace Sysalin.FastInfoset
{
    using System;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// The built-in restricted alphabets of X.891 clause 9, by identifier.
    /// </summary>
    internal enum BuiltInAlphabetIdentifier
    {
        NumericCharacters = RestrictedAlphabet.NUMERIC_CHARACTERS_INDEX,
        DateTimeCharacters = RestrictedAlphabet.DATE_TIME_CHARACTERS_INDEX
    }

    /// <summary>
    /// Packs characters of a built-in alphabet two to an octet, high nibble first; an odd count
    /// ends with the nibble 0xF, which the reader takes as the end. Each method returns the number
    /// of octets written.
    /// </summary>
    internal static class BuiltInAlphabetHelper
    {
        public static int Encode(int id, string s, byte[] buffer, int offset)
        {
            return Encode(id, s.ToCharArray(), 0, s.Length, buffer, offset);
        }

        public static int Encode(int id, char[] ch, int start, int length, byte[] buffer, int offset)
        {
            string alphabet = BuiltInRestrictedAlphabets.tableStrings[id];
            int octets = (length + 1) / 2;
            for (int i = 0; i < octets; i++)
            {
                int high = Index(alphabet, ch[start + 2 * i]);
                int low = 2 * i + 1 < length ? Index(alphabet, ch[start + 2 * i + 1]) : 0x0F;
                buffer[offset + i] = (byte)((high << 4) | low);
            }
            return octets;
        }

        /// <summary>
        /// The octets hold characters, one per octet.
        /// </summary>
        public static int Encode(int id, byte[] bytes, int start, int length, byte[] buffer, int offset)
        {
            char[] ch = new char[length];
            for (int i = 0; i < length; i++)
                ch[i] = (char)bytes[start + i];
            return Encode(id, ch, 0, length, buffer, offset);
        }

        /// <summary>
        /// A whole number in numeric characters; maxOctets is the room the caller made.
        /// </summary>
        public static int Encode(long value, byte[] buffer, int offset, int maxOctets)
        {
            return EncodeNumeric(value.ToString(CultureInfo.InvariantCulture), buffer, offset, maxOctets);
        }

        public static int Encode(decimal value, byte[] buffer, int offset, int maxOctets)
        {
            return EncodeNumeric(XmlConvert.ToString(value), buffer, offset, maxOctets);
        }

        /// <summary>
        /// The date and time to the second in date-time characters, with "Z" when withZone is
        /// set; the writer sends fraction and zone of other values as a chunk of their own.
        /// </summary>
        public static int Encode(DateTime value, byte[] buffer, int offset, bool withZone)
        {
            string s = value.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
            if (withZone)
                s += "Z";
            return Encode((int)BuiltInAlphabetIdentifier.DateTimeCharacters, s, buffer, offset);
        }

        static int EncodeNumeric(string s, byte[] buffer, int offset, int maxOctets)
        {
            if ((s.Length + 1) / 2 > maxOctets)
                throw new ArgumentOutOfRangeException("maxOctets");
            return Encode((int)BuiltInAlphabetIdentifier.NumericCharacters, s, buffer, offset);
        }

        static int Index(string alphabet, char c)
        {
            int i = alphabet.IndexOf(c);
            if (i < 0)
                throw new EncodingAlgorithmException("Character '" + c + "' is not in the restricted alphabet \"" + alphabet + "\"");
            return i;
        }
    }

    /// <summary>
    /// XML character classes the reader needs.
    /// </summary>
    internal static class XMLChar
    {
        /// <summary>
        /// The white space of XML 1.0 production 3: space, tab, carriage return, line feed.
        /// </summary>
        public static bool isSpace(int c)
        {
            return c == 0x20 || c == 0x09 || c == 0x0D || c == 0x0A;
        }
    }
}
