using System.Text.RegularExpressions;
using System.Text;
using System;
namespace Sysalin.FastInfoset
{
    /// <summary>
    /// A base class that provides implementations that support the built-in algorithms.
    /// </summary>
    /// <remarks>
    /// The built-in algorithms support conversion between an octet stream and
    /// array of primitives values. Therefore the methods may be more optimal and 
    /// avoid the need to allocate an array.
    /// </remarks>
    internal abstract class BuiltInEncodingAlgorithm : EncodingAlgorithm
    {
        /// <summary>
        /// Matches a single whitespace character, so a run of spaces gives one match per character.
        /// </summary>
        internal static readonly Regex SPACE_PATTERN = new Regex("\\s");

        // The methods must be defined by specializations in subclasses
        public abstract int GetPrimtiveLengthFromOctetLength(int octetLength);
        public abstract int GetOctetLengthFromPrimitiveLength(int primitiveLength);
        public abstract void EncodeArrayToBytes(object array, int astart, int alength, byte[] b, int start);

        /// <summary>
        /// Reports each non-empty word as start-inclusive, end-exclusive offsets into cb. Example:
        /// "12  -3 " gives word(0,2) and word(4,6). An empty or all-whitespace string gives no
        /// calls.
        /// </summary>
        public static void MatchWhiteSpaceDelimnatedWords(string cb, IWordListener wl)
        {
            Match m = SPACE_PATTERN.Match(cb);
            int offset = 0;
            while (m.Success)
            {
                int subOffset = m.Index;
                // Equal offsets mean adjacent whitespace or leading whitespace, and such empty
                // words are skipped.
                if (subOffset != offset)
                {
                    wl.word(offset, subOffset);
                }
                offset = m.Index + m.Length;
                m = m.NextMatch();
            }
            // The last word has no whitespace after it, so the loop never reports it.
            if (offset < cb.Length)
                wl.word(offset, cb.Length);
        }

        /// <summary>
        /// Returns a copy of ch[start, start + length) with every whitespace character dropped.
        /// Example: "a b\tc" gives "abc". Zero length gives an empty builder.
        /// </summary>
        protected StringBuilder removeWhitespace(char[] ch, int start, int length)
        {
            StringBuilder cb = new StringBuilder();

            int s = start;

            int end = start + length;
            for (int i = start; i < end; i++)
            {
                if (Char.IsWhiteSpace(ch[i]))
                {
                    if (s < i)
                    {
                        cb.Append(ch, s, i - s);
                    }

                    // Moving s past each whitespace character drops whole runs, because a run
                    // never reaches the Append.
                    s = i + 1;
                }
            }

            if (s < end)
            {
                cb.Append(ch, s, end - s);
            }

            return cb;
        }

        public virtual int ConvertFromCharacters(char[] ch, ref int start, int length, object output, int outputIndex, int outputCount)
        {
            throw new System.NotSupportedException();
        }

        public virtual int DecodeFromBytes(byte[] source, ref int sourceOffset, int sourceCount, object output, int outputIndex, int outputCount)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Built-in algorithms write octets through EncodeArrayToBytes. This overload throws unless
        /// a subclass overrides it, and IntEncodingAlgorithm does not.
        /// </summary>
        public override void EncodeToBytes(object data, byte[] buffer, int offset, int length)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// False unless a subclass overrides it.
        /// </summary>
        public virtual bool CanStream
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// start is inclusive and end is exclusive, both offsets into the string being scanned.
        /// </summary>
        internal interface IWordListener
        {
            void word(int start, int end);
        }
    }

    /// <summary>
    /// A base class that support integer built-in algorithms
    /// </summary>
    internal abstract class IntegerEncodingAlgorithm : BuiltInEncodingAlgorithm
    {
        /// <summary>
        /// The number of octets in a SHORT primitive type. 
        /// </summary>
        public const int SHORT_SIZE = 2;
        /// <summary>
        /// The number of octets in a INT primitive type. 
        /// </summary>
        public const int INT_SIZE = 4;
        /// <summary>
        /// The number of octets in a LONG primitive type. 
        /// </summary>
        public const int LONG_SIZE = 8;

        /// <summary>
        /// The maximum number of characters in an unsigned integer representation
        /// for the SHORT primitive type.
        /// <para >
        /// The maximum number of characters is 6: 32767, -32768.
        /// </para>
        /// </summary>
        public const int SHORT_MAX_CHARACTER_SIZE = 6;

        /// <summary>
        /// The maximum number of characters in an unsigned integer representation
        /// for the INT primitive type.
        /// <para >
        /// The maximum number of characters is 11: 2147483647, -2147483648. 
        /// </para>
        /// </summary>
        public const int INT_MAX_CHARACTER_SIZE = 11;

        /// <summary>
        /// The maximum number of characters in an unsigned integer representation
        /// for the LONG primitive type.
        /// <para >
        /// The maximum number of characters is 20: 
        /// 9223372036854775807, -9223372036854775808. 
        /// </para>
        /// </summary>
        public const int LONG_MAX_CHARACTER_SIZE = 20;

    }
}
