namespace Sysalin.FastInfoset
{
    /// <summary>
    /// Maps the first octet of an item to the state the reader switches on, after the bit patterns
    /// of ITU-T X.891 annex C as the writer emits them. -1 marks an octet no item can start with.
    /// </summary>
    internal sealed class DecoderStateTables
    {
        // States of EII: a child of the document or of an element.
        public const int EII_INDEX_SMALL = 0;
        public const int EII_INDEX_MEDIUM = 1;
        public const int EII_INDEX_LARGE = 2;
        public const int EII_NAMESPACES = 3;
        public const int EII_LITERAL = 4;
        public const int EII_INDEX_SMALL_W_ATTRIBUTES = 5;
        public const int CII_UTF8_SMALL_LENGTH = 6;
        public const int CII_UTF8_MEDIUM_LENGTH = 7;
        public const int CII_UTF8_LARGE_LENGTH = 8;
        public const int CII_UTF16_SMALL_LENGTH = 9;
        public const int CII_UTF16_MEDIUM_LENGTH = 10;
        public const int CII_UTF16_LARGE_LENGTH = 11;
        public const int CII_RA = 12;
        public const int CII_EA = 13;
        public const int CII_INDEX_SMALL = 14;
        public const int CII_INDEX_MEDIUM = 15;
        public const int CII_INDEX_LARGE_1 = 16;
        public const int CII_INDEX_LARGE_2 = 17;
        public const int COMMENT_II = 18;
        public const int PROCESSING_INSTRUCTION_II = 19;
        public const int DTD_II = 20;
        public const int UNEXPANDED_ENTITY_REFERENCE_II = 21;
        public const int TERMINATOR_SINGLE_OR_NAMESPACES = 22;
        public const int TERMINATOR_DOUBLE = 23;

        public static readonly int[] EII = new int[256];
        /// <summary>0 small index, 1 medium, 2 large, 3 literal name, 4 end of attributes, 5 end of attributes and element.</summary>
        public static readonly int[] AII = new int[256];
        /// <summary>Non-identifying string on the first bit: 0-2 UTF-8 by length form, 3-5 UTF-16, 6 restricted alphabet, 7 algorithm, 8-10 index, 11 empty.</summary>
        public static readonly int[] NISTRING = new int[256];
        /// <summary>Identifying string on the first bit: 0-2 literal by length form, 3-5 index by size.</summary>
        public static readonly int[] ISTRING = new int[256];
        /// <summary>As ISTRING, with the literals of the built-in names apart: 6 length 3 ("xml"), 7 length 5 ("xmlns"), 8 length 29 (xmlns namespace), 9 length 36 (XML namespace), 10 index 0.</summary>
        public static readonly int[] ISTRING_PREFIX_NAMESPACE = new int[256];

        static DecoderStateTables()
        {
            for (int b = 0; b < 256; b++)
            {
                EII[b] = Eii(b);
                AII[b] = Aii(b);
                NISTRING[b] = NonIdentifying(b);
                ISTRING[b] = Identifying(b);
                ISTRING_PREFIX_NAMESPACE[b] = ISTRING[b];
            }
            ISTRING_PREFIX_NAMESPACE[EncodingConstants.XML_NAMESPACE_PREFIX_LENGTH - 1] = 6;
            ISTRING_PREFIX_NAMESPACE[EncodingConstants.XMLNS_NAMESPACE_PREFIX_LENGTH - 1] = 7;
            ISTRING_PREFIX_NAMESPACE[EncodingConstants.XMLNS_NAMESPACE_NAME_LENGTH - 1] = 8;
            ISTRING_PREFIX_NAMESPACE[EncodingConstants.XML_NAMESPACE_NAME_LENGTH - 1] = 9;
            ISTRING_PREFIX_NAMESPACE[0x80] = 10;
        }

        static int Eii(int b)
        {
            if (b < 0x80)
            {
                // Element: bit 2 says attributes follow, the rest is the name on the third bit.
                int n = b & 0x3F;
                if (n < 0x20)
                    return (b & 0x40) > 0 ? EII_INDEX_SMALL_W_ATTRIBUTES : EII_INDEX_SMALL;
                if (n < 0x28)
                    return EII_INDEX_MEDIUM;
                if (n <= 0x30)
                    return EII_INDEX_LARGE;
                if (n == 0x38)
                    return EII_NAMESPACES;
                if (n >= 0x3C)
                    return EII_LITERAL;
                return -1;
            }
            if (b < 0xA0)
            {
                // Character chunk literal: add-to-table bit, encoding in bits 5-6, length on the seventh.
                switch ((b >> 2) & 0x03)
                {
                    case 0:
                        return (b & 0x02) == 0 ? CII_UTF8_SMALL_LENGTH : ((b & 0x03) == 2 ? CII_UTF8_MEDIUM_LENGTH : CII_UTF8_LARGE_LENGTH);
                    case 1:
                        return (b & 0x02) == 0 ? CII_UTF16_SMALL_LENGTH : ((b & 0x03) == 2 ? CII_UTF16_MEDIUM_LENGTH : CII_UTF16_LARGE_LENGTH);
                    case 2:
                        return CII_RA;
                    default:
                        return CII_EA;
                }
            }
            if (b < 0xB0)
                return CII_INDEX_SMALL;
            if (b < 0xB4)
                return CII_INDEX_MEDIUM;
            if (b < 0xB8)
                return CII_INDEX_LARGE_1;
            if (b == 0xB8)
                return CII_INDEX_LARGE_2;
            if ((b & 0xFC) == 0xC4)
                return DTD_II;
            if ((b & 0xFC) == 0xC8)
                return UNEXPANDED_ENTITY_REFERENCE_II;
            if (b == 0xE1)
                return PROCESSING_INSTRUCTION_II;
            if (b == 0xE2)
                return COMMENT_II;
            if (b == 0xF0)
                return TERMINATOR_SINGLE_OR_NAMESPACES;
            if (b == 0xFF)
                return TERMINATOR_DOUBLE;
            return -1;
        }

        static int Aii(int b)
        {
            if (b < 0x40)
                return 0;
            if (b < 0x60)
                return 1;
            if (b < 0x70)
                return 2;
            if (b >= 0x78 && b < 0x7C)
                return 3;
            if (b == 0xF0)
                return 4;
            if (b == 0xFF)
                return 5;
            return -1;
        }

        static int NonIdentifying(int b)
        {
            if ((b & 0x80) == 0)
            {
                int encoding = (b >> 4) & 0x03;
                if (encoding >= 2)
                    return encoding == 2 ? 6 : 7;
                int length = b & 0x0F;
                int form = length < 8 ? 0 : (length == 0x08 ? 1 : (length == 0x0C ? 2 : -1));
                return form < 0 ? -1 : form + encoding * 3;
            }
            if (b == 0xFF)
                return 11;
            if ((b & 0x40) == 0)
                return 8;
            if ((b & 0x20) == 0)
                return 9;
            if ((b & 0x10) == 0)
                return 10;
            return -1;
        }

        static int Identifying(int b)
        {
            if ((b & 0x80) == 0)
            {
                if ((b & 0x40) == 0)
                    return 0;
                return b == 0x40 ? 1 : (b == 0x60 ? 2 : -1);
            }
            if ((b & 0x40) == 0)
                return 3;
            if ((b & 0x20) == 0)
                return 4;
            if ((b & 0x10) == 0)
                return 5;
            return -1;
        }
    }
}
