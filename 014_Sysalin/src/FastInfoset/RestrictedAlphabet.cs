/*
 * Defines numeric and date-time restricted alphabets with their index numbers, tests whether a
 * string uses only numeric-alphabet characters, and compiles any alphabet into an offset lookup
 * table of character positions.
 */
namespace Sysalin.FastInfoset
{
	using System;
	
	internal class RestrictedAlphabet
	{
		public const System.String NUMERIC_CHARACTERS = "0123456789-+.E ";
		public const int NUMERIC_CHARACTERS_INDEX = 0;
		
		public const System.String DATE_TIME_CHARACTERS = "0123456789-:TZ ";
		public const int DATE_TIME_CHARACTERS_INDEX = 1;
		
		public static bool IsNumericRAEncodable(System.String str)
		{
			// Each character is sought by a linear scan of the alphabet; an empty string returns
			// true.
			for (int i = 0; i < str.Length; i++)
			{
				int j;
				for (j = 0; j < NUMERIC_CHARACTERS.Length; j++)
				{
					if (str[i] == NUMERIC_CHARACTERS[j])
						break;
				}
				if (j == NUMERIC_CHARACTERS.Length)
					return false;
			}
			return true;
		}
		
		public static CompiledAlphabet CompileAlphabet(System.String alphabet)
		{
			// Despite the names, highestValue takes the smallest character code, starting from
			// 0xFF, and lowestValue the largest.
			int highestValue = 0xFF;
			int lowestValue = 0x00;
			
			int c;
			for (int idx = 0; idx < alphabet.Length; idx++)
			{
				c = (int) alphabet[idx];
				
				if (c > lowestValue)
					lowestValue = c;
				if (c < highestValue)
					highestValue = c;
			}
			
			int size = (lowestValue - highestValue + 1);
			short[] table = new short[size];
			
			for (int i = 0; i < size; i++)
			{
				table[i] = ((short) (- 1));
			}
			
			for (int idx = 0; idx < alphabet.Length; idx++)
			{
				c = (int) alphabet[idx];
				c -= highestValue;
				// For the numeric alphabet, space 0x20 to 'E' 0x45 gives size 38; '+' (0x2B, index
				// 11) fills slot 11, and slots with no character keep -1.
				table[c] = (byte) idx;
			}
			
			CompiledAlphabet comp;
			comp.maxValue = lowestValue;
			comp.minValue = highestValue;
			comp.table = table;
			comp.alphabetLength = alphabet.Length; 
			return comp;
		}
	}
}
