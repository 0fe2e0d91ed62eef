/*
 * Exception types for the FastInfoset code: FastInfosetException carries a message, an inner
 * exception or both, and EncodingAlgorithmException derives from it with the same three
 * constructors.
 */
using System;

namespace Sysalin.FastInfoset
{
	internal class FastInfosetException : Exception
	{
		public FastInfosetException(string message)
			: base(message)
		{}

		public FastInfosetException(string message, Exception e)
			: base(message, e)
		{}

		/// <summary>
		/// This reuses the inner exception's message, so a null e throws NullReferenceException
		/// before the base constructor runs.
		/// </summary>
		public FastInfosetException(Exception e)
			: base(e.Message, e)
		{}
	}

    internal class EncodingAlgorithmException : FastInfosetException
    {
        public EncodingAlgorithmException(string message)
            : base(message)
        { }

        public EncodingAlgorithmException(string message, Exception e)
            : base(message, e)
		{}

        public EncodingAlgorithmException(Exception e)
            : base(e)
        { }
    }
}
