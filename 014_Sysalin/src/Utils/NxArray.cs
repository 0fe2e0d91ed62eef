using System;

namespace Sysalin.Utils
{
    /// <summary>
    /// Array helpers of the binary codec.
    /// </summary>
    internal static class NxArray
    {
        /// <summary>
        /// The number of elements, 0 for null.
        /// </summary>
        public static int Length(Array value)
        {
            return value == null ? 0 : value.Length;
        }
    }
}
