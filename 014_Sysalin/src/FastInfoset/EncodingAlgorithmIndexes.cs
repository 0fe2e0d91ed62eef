/*
 * Gives the ten built-in encoding algorithms fixed integer indexes from 0 to 9, as compile-time
 * constants for code that picks an algorithm by number.
 */
using Sysalin.FastInfoset;

namespace Sysalin.FastInfoset
{
	internal class EncodingAlgorithmIndexes
	{
		public const int HEXADECIMAL = 0;
		public const int BASE64 = 1;
		public const int SHORT = 2;
		public const int INT = 3;
		public const int LONG = 4;
		public const int BOOLEAN = 5;
		public const int FLOAT = 6;
		public const int DOUBLE = 7;
		public const int UUID = 8;
		public const int CDATA = 9;
	}
}
