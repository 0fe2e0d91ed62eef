/*
 * Converter formats DateTime, int and long values as XSD-style text into byte or char arrays, and
 * parses dateTime, long and decimal values back out of char arrays. Every routine works on a
 * caller-supplied buffer at an offset and returns the count of positions written or consumed. The
 * digit writers fill slots from the right end, then pad, trim or shift the result into place, so
 * callers must leave room past the offset. BuiltInRestrictedAlphabets builds two fixed alphabets
 * once, in its static constructor, in three parallel forms. The file also declares the vocabulary
 * callback and the format and compression choices.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.XPath;
using System.Runtime.Remoting.Messaging;
using System.Xml.Serialization;
using Sysalin.Utils;
using System.Security.Cryptography;
using System.ServiceModel.Dispatcher;
using Sysalin.GZip;
using Sysalin.FastInfoset;
using System.Timers;
using System.ServiceModel.Web;
using Sysalin.ServiceModel.Web;

namespace Sysalin.FastInfoset
{
    /// <summary>
    /// Callback contract that is handed a URI string together with the XmlFastInfosetReader it
    /// concerns.
    /// </summary>
    public interface IVocabularyProvider
    {
        void ProvideVocabulary(string uri, XmlFastInfosetReader reader);
    }
    /// <summary>
    /// Stateless static helpers. None of them checks buffer bounds, so an undersized array surfaces
    /// as an IndexOutOfRangeException.
    /// </summary>
    internal class Converter
    {
        /// <summary>
        /// Records which of year, month and day ToDateTime actually read, so that its switch can
        /// fill in the missing parts.
        /// </summary>
        [Flags]
        private enum DateTimeFlags : int
        {
            NONE = 0,
            YEAR = 0x0001,
            MONTH = 0x0002,
            DAY = 0x0004
        }

        /// <summary>
        /// Writes value as CCYY-MM-DDThh:mm:ss, then an optional fraction and a zone suffix, one
        /// byte per character, following the same steps as ToChars, and returns the byte count. The
        /// buffer needs up to 33 free bytes: 19 for the fixed fields, 8 for the fraction and 6 for
        /// a Local offset.
        /// </summary>
        public static int ToBytes(DateTime value, byte[] chars, int offset)
        {
            int valueOff = offset;

            TimeSpan offs;
            offset += ToBytesD4(value.Year, chars, offset);
            chars[offset++] = 0x2d;
            offset += ToBytesD2(value.Month, chars, offset);
            chars[offset++] = 0x2d;
            offset += ToBytesD2(value.Day, chars, offset);
            chars[offset++] = 0x54;
            offset += ToBytesD2(value.Hour, chars, offset);
            chars[offset++] = 0x3a;
            offset += ToBytesD2(value.Minute, chars, offset);
            chars[offset++] = 0x3a;
            offset += ToBytesD2(value.Second, chars, offset);
            // Ticks modulo TicksPerSecond leaves the sub-second part in 100-nanosecond units, 0 to
            // 9,999,999, and a whole second writes no fraction. Example: 1,500,000 ticks are
            // written as a point followed by 15.
            int fraction = (int)(value.Ticks % TimeSpan.TicksPerSecond);
            if (fraction != 0)
            {
                chars[offset++] = 0x2e;
                offset += ToBytesD7(fraction, chars, offset);
            }
            // Unspecified adds no suffix, and Utc adds the one marker ToChars writes as 'Z'. Local
            // adds the current time zone's offset for this instant. Any other Kind value throws.
            switch (value.Kind)
            {
                case DateTimeKind.Unspecified:
                    break;
                case DateTimeKind.Utc:
                    chars[offset++] = 0x5a;
                    break;
                case DateTimeKind.Local:
                    offs = TimeZone.CurrentTimeZone.GetUtcOffset(value);
                    if (offs.Ticks < 0)
                        chars[offset++] = 0x2d;
                    else
                        chars[offset++] = 0x2b;
                    // For a negative offset, Hours and Minutes are both negative, so Math.Abs is
                    // applied to each after the sign is written. An offset of -5:30 becomes a
                    // minus sign, 05, a separator and 30.
                    offset += ToBytesD2(Math.Abs(offs.Hours), chars, offset);
                    chars[offset++] = 0x3a;
                    offset += ToBytesD2(Math.Abs(offs.Minutes), chars, offset);
                    break;
                default:
                    throw new InvalidOperationException();

            }
            return offset - valueOff;
        }

        /// <summary>
        /// Writes only the tail of a dateTime, the fraction and the zone suffix, for a caller that
        /// has already written the fixed fields. The fraction comes from the fractions argument,
        /// not from value, and zero or negative fractions write none. Returns the count written.
        /// </summary>
        public static int DateTimePart2ToBytes(DateTime value, int fractions, byte[] chars, int offset)
        {
            int valueOff = offset;
            if (fractions > 0)
            {
                chars[offset++] = 0x2e;
                offset += ToBytesD7(fractions, chars, offset);
            }
            switch (value.Kind)
            {
                case DateTimeKind.Unspecified:
                    break;
                case DateTimeKind.Utc:
                    chars[offset++] = 0x5a;
                    break;
                case DateTimeKind.Local:
                    TimeSpan offs = TimeZone.CurrentTimeZone.GetUtcOffset(value);

                    if (offs.Ticks < 0)
                        chars[offset++] = 0x2d;
                    else
                        chars[offset++] = 0x2b;
                    offset += ToBytesD2(Math.Abs(offs.Hours), chars, offset);
                    chars[offset++] = 0x3a;
                    offset += ToBytesD2(Math.Abs(offs.Minutes), chars, offset);
                    break;
                default:
                    throw new InvalidOperationException();

            }
            return offset - valueOff;
        }
        #region nested routines

        /// <summary>
        /// Writes exactly two digits and always returns 2. The value must be 0 to 99, because a
        /// larger value puts a non-digit in the first position.
        /// </summary>
        static int ToBytesD2(int value, byte[] chars, int offset)
        {
            if (value < 10)
            {
                chars[offset] = (byte)'0';
                chars[offset + 1] = (byte)(0x30 + value);
            }
            else
            {
                int hvalue = value / 10;

                chars[offset] = (byte)(0x30 + hvalue);
                chars[offset + 1] = (byte)(0x30 + value - (hvalue * 10));
            }
            return 2;
        }

        /// <summary>
        /// Splits the value into two pairs, so 5 becomes 0005. Expects 0 to 9999.
        /// </summary>
        static int ToBytesD4(int value, byte[] chars, int offset)
        {
            ToBytesD2(value / 100, chars, offset);
            ToBytesD2(value % 100, chars, offset + 2);
            return 4;
        }

        /// <summary>
        /// Writes a 7-digit sub-second fraction, keeping leading zeros and dropping trailing zeros,
        /// and returns the number of digits kept. ToBytesR fills the slots ending at offset + 7
        /// from the right, the loop zero-pads the front, and nlen then shrinks past trailing zeros.
        /// Example: 50 becomes 0000050, of which the 6 digits 000005 are kept. All 7 slots are
        /// written whatever the return value, so the buffer needs all of them.
        /// </summary>
        static int ToBytesD7(int value, byte[] chars, int offset)
        {
            int volume = ToBytesR(value, chars, offset + 7);// len + sign

            for (int i = 0; i < (7 - volume); i++)
            {
                chars[offset + i] = 0x30;
            }
            int nlen = 7;
            while (nlen > 0)
            {
                if (chars[offset + nlen - 1] != 0x30)
                    break;
                nlen--;
            }

            return nlen;
        }

        /// <summary>
        /// Writes the decimal digits of value backward, ending just before offset, and returns the
        /// count of characters written, sign included. Negative values are split using negative
        /// remainders, so Int32.MinValue never has to be negated. Example: -123 writes 3, 2, 1 and
        /// then the minus sign, and returns 4.
        /// </summary>
        static int ToBytesR(int value, byte[] chars, int offset)
        {
            int len = 0;

            if (value < 0)
            {
                while (value <= -10)
                {
                    int tmp = value / 10;
                    len++;
                    chars[--offset] = (byte)(0x30 - (value - (tmp * 10)));
                    value = tmp;
                }
                chars[--offset] = (byte)(0x30 - value);
                chars[--offset] = (byte)('-');
                len += 2;
            }
            else
            {
                while (value >= 10)
                {
                    int tmp = value / 10;
                    len++;
                    chars[--offset] = (byte)(0x30 + (value - (tmp * 10)));
                    value = tmp;
                }
                chars[--offset] = (byte)(0x30 + value);
                len++;
            }
            return len;
        }

        /// <summary>
        /// Peels low digits off until the rest fits in an int, then passes that rest to the int
        /// overload, which writes the leading digits and any sign; the two lengths are added. For
        /// negative values the remainder is negative and is subtracted from the zero digit, as in
        /// the int overload.
        /// </summary>
        public static int ToBytesR(long value, byte[] chars, int offset)
        {
            int len = 0;

            if (value < Int32.MinValue)
            {
                while (value < Int32.MinValue)
                {
                    long tmp = value / 10;
                    len++;
                    chars[--offset] = (byte)(0x30 - (value - (tmp * 10)));
                    value = tmp;
                }
            }
            else
            {
                while (value > Int32.MaxValue)
                {
                    long tmp = value / 10;
                    len++;
                    chars[--offset] = (byte)(0x30 + (value - (tmp * 10)));
                    value = tmp;
                }
            }
            return len + ToBytesR((int)value, chars, offset);
        }

        /// <summary>
        /// Renders value right-aligned in a 16-slot scratch area that starts at offset, then moves
        /// the digits down to offset. The buffer needs 16 positions from offset even though at most
        /// 11 are kept.
        /// </summary>
        public static int ToBytes(int value, byte[] chars, int offset)
        {
            int len = ToBytesR(value, chars, offset + 16);

            Buffer.BlockCopy(chars, offset + 16 - len, chars, offset, len);
            return len;
        }

        /// <summary>
        /// Same approach with a 32-slot scratch area, since a long needs at most 20 characters.
        /// </summary>
        public static int ToBytes(long value, byte[] chars, int offset)
        {
            int len = ToBytesR(value, chars, offset + 32);

            Buffer.BlockCopy(chars, offset + 32 - len, chars, offset, len);
            return len;
        }
        #endregion

        /// <summary>
        /// Writes a DateTime as XSD dateTime characters.
        /// </summary>
        /// <param name="value">date to write</param>
        /// <returns>number of characters written</returns>
        public static int ToChars(DateTime value, char[] chars, int offset)
        {
            int valueOff = offset;

            TimeSpan offs;
            offset += ToCharsD4(value.Year, chars, offset);
            chars[offset++] = '-';
            offset += ToCharsD2(value.Month, chars, offset);
            chars[offset++] = '-';
            offset += ToCharsD2(value.Day, chars, offset);
            chars[offset++] = 'T';
            offset += ToCharsD2(value.Hour, chars, offset);
            chars[offset++] = ':';
            offset += ToCharsD2(value.Minute, chars, offset);
            chars[offset++] = ':';
            offset += ToCharsD2(value.Second, chars, offset);
            // Same fraction rule and 7-digit format as the byte version, and the char array needs
            // the same 33 positions.
            int fraction = (int)(value.Ticks % TimeSpan.TicksPerSecond);
            if (fraction != 0)
            {
                chars[offset++] = '.';
                offset += ToCharsD7(fraction, chars, offset);
            }
            switch (value.Kind)
            {
                case DateTimeKind.Unspecified:
                    break;
                case DateTimeKind.Utc:
                    chars[offset++] = 'Z';
                    break;
                case DateTimeKind.Local:
                    offs = TimeZone.CurrentTimeZone.GetUtcOffset(value);
                    if (offs.Ticks < 0)
                        chars[offset++] = '-';
                    else
                        chars[offset++] = '+';
                    offset += ToCharsD2(Math.Abs(offs.Hours), chars, offset);
                    chars[offset++] = ':';
                    offset += ToCharsD2(Math.Abs(offs.Minutes), chars, offset);
                    break;
                default:
                    throw new InvalidOperationException();

            }
            return offset - valueOff;
        }

        #region nested routines

        /// <summary>
        /// Char twins of ToBytesD2, ToBytesD4, ToBytesD7 and ToBytesR, with identical ranges,
        /// padding and return values.
        /// </summary>
        static int ToCharsD2(int value, char[] chars, int offset)
        {
            if (value < 10)
            {
                chars[offset] = '0';
                chars[offset + 1] = (char)(0x30 + value);
            }
            else
            {
                int hvalue = value / 10;

                chars[offset] = (char)(0x30 + hvalue);
                chars[offset + 1] = (char)(0x30 + value - (hvalue * 10));
            }
            return 2;
        }

        static int ToCharsD4(int value, char[] chars, int offset)
        {
            ToCharsD2(value / 100, chars, offset);
            ToCharsD2(value % 100, chars, offset + 2);
            return 4;
        }

        static int ToCharsD7(int value, char[] chars, int offset)
        {
            int volume = ToCharsR(value, chars, offset + 7);// len + sign

            for (int i = 0; i < (7 - volume); i++)
            {
                chars[offset + i] = '0';
            }
            int nlen = 7;
            while (nlen > 0)
            {
                if (chars[offset + nlen - 1] != '0')
                    break;
                nlen--;
            }

            return nlen;
        }

        static int ToCharsR(int value, char[] chars, int offset)
        {
            int len = 0;

            if (value < 0)
            {
                while (value <= -10)
                {
                    int tmp = value / 10;
                    len++;
                    chars[--offset] = (char)(0x30 - (value - (tmp * 10)));
                    value = tmp;
                }
                chars[--offset] = (char)(0x30 - value);
                chars[--offset] = (char)('-');
                len += 2;
            }
            else
            {
                while (value >= 10)
                {
                    int tmp = value / 10;
                    len++;
                    chars[--offset] = (char)(0x30 + (value - (tmp * 10)));
                    value = tmp;
                }
                chars[--offset] = (char)(0x30 + value);
                len++;
            }
            return len;
        }
        #endregion


        //Date pattern: year[-month-day]
        //Time pattern: hour:minute:second.timezone
        // CCYY-MM-DDThh:mm:ss[.sss][Z][+-hh:mm]
        public static int ToDateTime(char[] buffer, int offset, int length, out DateTime value)
        {
            // Returns how many characters were consumed from the original offset, leading
            // whitespace included. Parts that are absent keep their defaults: day 1, time zero, no
            // fraction and Unspecified kind.
            DateTimeFlags flags = DateTimeFlags.NONE;
            int checkOffset = offset;

            long year = 0, month = 0, day = 1;
            long hour = 0, min = 0, sec = 0, msec = 0;
            long offh = 0, offm = 0;
            double floatpart = 0;
            DateTimeKind ktype = DateTimeKind.Unspecified;
            int readed;
            long numberLong;
            int limit = offset + length;


            while (Char.IsWhiteSpace(buffer[offset]) && offset < limit)
                offset++;

            // A leading double dash marks a form without a year. Only one dash is skipped here;
            // the second is examined by the month test below.
            if (buffer[offset] == '-' && buffer[offset + 1] == '-')
            {
                offset++;
            }
            else
            {
                readed = ToLong(buffer, offset, limit - offset, out year);
                offset += readed;
                flags |= DateTimeFlags.YEAR;

            }

            // The month test both checks for a dash and, through ++offset, steps past it. For
            // CCYY-MM-DD, the year stops on the dash and ++ moves onto the month. For --MM-DD,
            // offset sits on the second dash, ++ reaches the month digits, and month then day are
            // read, giving MONTH|DAY. For ---DD both tested characters are dashes, so the month is
            // skipped and only the day is read, giving DAY.
            if (offset + 2 < limit)
            {
                if (buffer[offset] != '-' || buffer[++offset] != '-')
                {
                    readed = ToLong(buffer, offset, 2, out month);
                    offset += readed;
                    flags |= DateTimeFlags.MONTH;
                }

                if (offset + 2 < limit && buffer[offset] == '-')
                {
                    offset++;
                    readed = ToLong(buffer, offset, 2, out day);
                    offset += readed;
                    flags |= DateTimeFlags.DAY;
                }
            }

            // A year alone gets month 1. A month alone takes the current local year. A day alone
            // takes the current year and month 1. Month with day gets year 1904. Year with month
            // keeps day 1, and a full date is left as it is.
            switch (flags)
            {
                case DateTimeFlags.YEAR:
                    month = 1;
                    break;
                case DateTimeFlags.MONTH:
                    year = DateTime.Now.Year;
                    break;
                case DateTimeFlags.DAY | DateTimeFlags.MONTH:
                    year = 1904;
                    break;
                case DateTimeFlags.DAY:
                    year = DateTime.Now.Year;
                    month = 1;
                    break;
            }

            // The time part is read only after a 'T' and stops at the first missing separator, so
            // hh, hh:mm and hh:mm:ss are all accepted.
            if (offset < limit && buffer[offset] == 'T')
            {
                offset++;
                readed = ToLong(buffer, offset, 2, out hour);
                offset += readed;
                if (offset < limit && buffer[offset] == ':')
                {
                    offset++;
                    readed = ToLong(buffer, offset, 2, out min);
                    offset += readed;
                    if (offset < limit && buffer[offset] == ':')
                    {
                        offset++;
                        readed = ToLong(buffer, offset, 2, out sec);
                        offset += readed;
                        if (offset < limit && buffer[offset] == '.')
                        {
                            offset++;
                            // The fraction digits are read as one integer over the rest of the
                            // input, then divided by 10 once per character read. So .25 gives 25
                            // and then 0.25 seconds.
                            readed = ToLong(buffer, offset, limit - offset, out numberLong);
                            offset += readed;
                            floatpart = numberLong;

                            while (readed-- > 0) floatpart /= 10;
                        }
                    }
                }
            }

            // A sign starts a numeric offset. ToLong reads the sign and two hour digits together,
            // and the minutes take the hour's sign so that both parts move the same way. Example:
            // -03:30 gives offh -3 and offm -30. msec holds the total offset in ticks.
            if (offset < limit)
            {
                if (buffer[offset] == '+' || buffer[offset] == '-')
                {
                    offh = offm = 0;
                    readed = ToLong(buffer, offset, 3, out offh);
                    offset += readed;
                    if (offset + 2 < limit && buffer[offset] == ':')
                    {
                        offset++;
                        readed = ToLong(buffer, offset, 2, out offm);
                        offset += readed;
                    }
                    if (offh < 0)
                        offm *= -1;

                    msec = offh * TimeSpan.TicksPerHour + offm * TimeSpan.TicksPerMinute;
                    ktype = DateTimeKind.Local;
                }
                else
                {
                    if (buffer[offset] == 'Z')
                    {
                        ktype = DateTimeKind.Utc;
                        offset++;
                    }
                }
            }

            // With an offset, the fields are taken as UTC, the offset is subtracted to reach true
            // UTC, and the fraction is added. The result is then converted to the machine's local
            // time, so the returned Kind is Local. Example: 10:00+02:00 becomes 08:00 UTC before
            // conversion.
            if (ktype == DateTimeKind.Local)//converting received date into local depending of local date system
            {
                value = new DateTime(
                    (int)year,
                    (int)month,
                    (int)day,
                    (int)hour,
                    (int)min,
                    (int)sec, DateTimeKind.Utc);

                value = value.AddTicks(-msec);
                value = value.AddTicks((long)Math.Round(10000000 * floatpart));
                value = TimeZone.CurrentTimeZone.ToLocalTime(value);
            }
            else
            {
                // With 'Z' or no zone, the fields are kept as written and the fraction is rounded
                // to whole ticks. Out-of-range fields, such as month 13, make the DateTime
                // constructor throw ArgumentOutOfRangeException.
                value = new DateTime(
                 (int)year,
                 (int)month,
                 (int)day,
                 (int)hour,
                 (int)min,
                 (int)sec, ktype);
                value = value.AddTicks((long)Math.Round(10000000 * floatpart));
            }



            return offset - checkOffset;
        }


        /// <summary>
        /// Reads an optional sign and decimal digits, stopping at the first non-digit or at offset
        /// + length. Returns the characters consumed, including leading whitespace and the sign.
        /// Digits build up in a ulong with no range check, and a sign with no digits yields 0. A
        /// lone "0" with length 1 returns at once.
        /// </summary>
        public static int ToLong(char[] buffer, int offset, int length, out long value)
        {
            bool minus = false;
            ulong number = 0;
            int savedOff = offset;
            int limit = savedOff + length;
            int data;

            while (Char.IsWhiteSpace(buffer[offset]) && offset < limit)
                offset++;

            if (buffer[offset] == '0' && length == 1)
            {
                value = 0;
                return 1;
            }

            if (buffer[offset] == '-')
            {
                minus = true;
                offset++;
            }
            else if (buffer[offset] == '+')
            {
                offset++;
            }

            while (offset < limit)
            {
                data = buffer[offset++];
                if (data >= '0' && data <= '9')
                    number = (number * 10) + (ulong)(data - '0');
                else
                {
                    offset--;
                    break;
                }

            }

            if (minus)
                value = ((long)number) * -1;
            else
                value = (long)number;

            return offset - savedOff;
        }

        /// <summary>
        /// Builds the 96-bit decimal mantissa in three 32-bit words, with acc1 lowest. Each digit
        /// multiplies all three words by 10 and carries the bits above 32 upward. flags holds the
        /// sign in bit 31 and the scale in bits 16 to 20, the layout the decimal(int[]) constructor
        /// takes.
        /// </summary>
        public static int ToDecimal(char[] buffer, int offset, int length, out decimal value)
        {
            long tmp = 0;
            ulong acc3, acc2, acc1 = (ulong)tmp;
            acc3 = (ulong)tmp;
            acc2 = (ulong)tmp;
            int flags = 0;
            int savedOff = offset;
            int limit = savedOff + length;

            while (Char.IsWhiteSpace(buffer[offset]) && offset < limit)
                offset++;

            if (buffer[offset] == '0' && length == 1)
            {
                value = 0;
                return 1;
            }

            if (buffer[offset] == '-')
            {
                flags |= (1 << 31);
                offset++;
            }
            else if (buffer[offset] == '+')
            {
                offset++;
            }

            const int decpoint = '.';
            int decdigts = -1;

            while (offset < limit)
            {
                int b = buffer[offset++];

                if (b >= '0' && b <= '9')
                {
                    acc1 = (acc1 * 10) + (ulong)(b - '0');
                    acc2 *= 10;
                    acc3 *= 10;
                    if (acc1 > 0xffffffff)
                    {
                        acc2 += acc1 >> 32;
                        acc1 &= 0xffffffff;
                    }
                    if (acc2 > 0xffffffff)
                    {
                        acc3 += acc2 >> 32;
                        acc2 &= 0xffffffff;
                    }
                }
                else if (b == decpoint)
                {
                    // Records the position just past the point, so every digit read after it
                    // counts toward the scale. Example: -12.5 gives mantissa 125, scale 1 and the
                    // sign bit, which is -12.5.
                    decdigts = offset;
                }
                else
                {
                    offset--;
                    break;
                }
            }

            if (decdigts > 0)
            {
                // The mask keeps the scale within its five bits of flags.
                flags |= ((offset - decdigts) & 0x1F) << 16;
            }

            value = new decimal(new int[] { ((int)acc1), ((int)acc2), ((int)acc3), flags });

            return offset - savedOff;
        }
    }

    /// <summary>
    /// Two built-in restricted alphabets, each held as a char array, a string and a compiled form.
    /// The three arrays are filled once by the static constructor and share the same indexes, 0 and
    /// 1.
    /// </summary>
    internal class BuiltInRestrictedAlphabets
    {
        public static readonly string[] tableStrings;
        public static readonly char[][] table;
        public static readonly CompiledAlphabet[] compiledTable;

        static BuiltInRestrictedAlphabets()
        {
            table = new char[2][];
            tableStrings = new string[2];
            compiledTable = new CompiledAlphabet[2];

            // NumericAlphabet
            table[0] = "0123456789-+.E ".ToCharArray();
            tableStrings[0] = "0123456789-+.E ";
            compiledTable[0] = RestrictedAlphabet.CompileAlphabet(tableStrings[0]);

            // DateTimeAlphabet
            table[1] = "0123456789-:TZ ".ToCharArray();
            tableStrings[1] = "0123456789-:TZ ";
            compiledTable[1] = RestrictedAlphabet.CompileAlphabet(tableStrings[1]);
        }
    }
    /// <summary>
    /// Mutable struct: copying an element out of compiledTable copies the scalar fields, while the
    /// table array is shared by reference.
    /// </summary>
    internal struct CompiledAlphabet
    {
        public int minValue;
        public int maxValue;
        public short[] table;
        public int alphabetLength;
    }
    /// <summary>
    /// Member values are given explicitly, so reordering the members keeps their numbers.
    /// </summary>
    public enum XmlFastInfosetFormat
    {
        Literal = 0,
        LiteralNoIndex = 1,
        RestrictedAlphabet = 2,
        RestrictedAlphabetNoIndex = 3,
        Binary = 4,
        DotNet = 5
    }
    /// <summary>
    /// No explicit values are given, so each number follows declaration order starting at 0 with
    /// Deflate, and inserting a member renumbers those after it.
    /// </summary>
    public enum FastInfosetCompression
    {
        Deflate,
        GZip,
        Lzma,
        BZip2,
        Lzf,
        Lzf3,
        Lzf4
    }
}
