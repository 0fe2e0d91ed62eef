using System;
using System.Collections;

namespace Sysalin.FastInfoset
{
	
	/// <summary>
	/// Contains conversion support elements such as classes, interfaces and static methods.
	/// </summary>
	internal sealed class SupportClass
	{
		/// <summary>
		/// Converts a string to an array of bytes
		/// </summary>
		/// <param name="sourceString">The string to be converted</param>
		/// <returns>The new array of bytes</returns>
		public static byte[] ToByteArray(System.String sourceString)
		{
			byte[] byteArray = new byte[sourceString.Length];
			for (int index = 0; index < sourceString.Length; index++)
				byteArray[index] = (byte) sourceString[index];

			return byteArray;
		}

		/// <summary>
		/// Converts an array of object-type instances to a byte-type array.
		/// </summary>
		/// <param name="tempObjectArray">Array to convert.</param>
		/// <returns>An array of byte type elements.</returns>
		public static byte[] ToByteArray(System.Object[] tempObjectArray)
		{
			byte[] byteArray = new byte[tempObjectArray.Length];
			for (int index = 0; index < tempObjectArray.Length; index++)
				byteArray[index] = (byte) tempObjectArray[index];
			return byteArray;
		}

		/// <summary>
		/// Reads a number of characters from the current source Stream and writes the data to the target array at the specified index.
		/// </summary>
		/// <param name="target">Array to contains the bytes readed</param>
		/// <param name="start">Look off the array at which copy begins</param>
		/// <param name="count">Number of bytes to copy</param>
		/// <param name="sourceStream">Stream to read</param>
		/// <returns>The number of bytes readed</returns>
		public static int ReadInput(System.IO.Stream sourceStream, byte[] target, int start, int count)
		{
			// Returns 0 if there is nothing to read into.
            if (target.Length == 0 || count <= 0)
                return 0;			

			int bytesRead;			
			int readCount = 0;
			
			do
			{
                // Stream.Read may return fewer bytes than requested, so the loop keeps reading
                // until count is filled or Read returns 0 at end of stream.
                bytesRead = sourceStream.Read(target, start, count);
				if (bytesRead>0)
				{
					start += bytesRead;
					count -= bytesRead;				
					readCount += bytesRead;
                }
                else
                {
                    break;
                }
			}
			while (count>0);
			
			if (readCount == 0)
			{
				return 0;
			}

			// May be less than count when the stream ends early. Returns 0 when nothing was read.
			return readCount;
		}

		/// <summary>
		/// Copies an array of chars obtained from a String into a specified array of chars
		/// </summary>
		/// <param name="sourceString">The String to get the chars from</param>
		/// <param name="sourceStart">Position of the string of which the characters will be copied</param>
		/// <param name="sourceEnd">Position of the string in which chars copy will end</param>
		/// <param name="destinationArray">Array to contain the chars</param>
		/// <param name="destinationStart">Starting index of the destination array</param>
		public static void GetCharsFromString(String sourceString, int sourceStart, int sourceEnd, char[] destinationArray, int destinationStart)
		{
			int sourceCounter = sourceStart;
			int destinationCounter = destinationStart;

			// The end index is exclusive, so sourceEnd - sourceStart chars are copied. Nothing is
			// copied when sourceEnd <= sourceStart.
			while(sourceCounter < sourceEnd)
			{
				destinationArray[destinationCounter] = sourceString[sourceCounter];
				sourceCounter++;
				destinationCounter++;
			}
			
		}

		/// <summary>
		/// Identity class for the long, ulong, float and double types
		/// </summary>
		/// <param name="literal"></param>
		public static long Identity(long literal)
		{
			return literal;
		}
		
		public static ulong Identity(ulong literal)
		{
			return literal;
		}
		
		public static float Identity(float literal)
		{
			return literal;
		}
		
		public static double Identity(double literal)
		{
			return literal;
		}

		/// <summary>
		/// The given portion of the StackTrace is written to the given stream
		/// </summary>
		/// <param name="throwable">Exception to get the stack trace</param>		
		/// <param name="stream">Stream to write the stack trace</param>
		public static void WriteStackTrace(System.Exception throwable, System.IO.TextWriter stream)
		{
			stream.Write(throwable.StackTrace);
			stream.Flush();
		}

		/// <summary>
		/// The actual element is put in the collection and the old element is returned
		/// </summary>
		/// <param name="collection">The collection of the elements</param>
		/// <param name="key">The key to obtain the element from the collection</param>
		/// <param name="newValue">The new element</param>
		/// <returns>The previous element in the collection</returns>
		public static System.Object PutElement(System.Collections.IDictionary collection, System.Object key, System.Object newValue)
		{
			// Read before the write so the earlier value can be returned. A missing key yields
			// whatever the dictionary's indexer gives for an absent key, such as null for
			// Hashtable.
			System.Object element = collection[key];
			collection[key] = newValue;
			return element;			
		}
		
		internal class ArraysSupport 
		{
			public static bool IsArrayEqual(System.Array array1,System.Array array2)
			{
				// Arrays of different length are unequal without looking at elements. After that,
				// comparison uses each element's Equals, so a null element in array1 throws.
				if(array1.Length != array2.Length)
					return false;
				for(int i=0 ; i< array1.Length ; i++)
					if(!array1.GetValue(i).Equals(array2.GetValue(i)))
						return false;
				return true;
			}
		}
	}
}
