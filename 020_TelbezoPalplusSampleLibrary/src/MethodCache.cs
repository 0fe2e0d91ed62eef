using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// A method cache to avoid the re-definition of type methods (even after a resend).
    /// </summary>
    public class MethodCache
    {
        /// <summary>
        /// This plain Dictionary has no locking, so concurrent use needs outside synchronization.
        /// The entries survive until Clear is called.
        /// </summary>
        private readonly IDictionary<string, object> cache = new Dictionary<String, Object>();

        /// <summary>
        /// Adds a method script (CIL or IL script) to the cache.
        /// </summary>
        /// <param name="hash">A hashcode to identify the method (method name // return type attribute // attributes attributes attributes)</param>
        /// <param name="data">The CIL script for the method.</param>
        public void Add(string hash, object data)
        {
            // An empty hash is rejected with ArgumentNullException, the same as null.
            if (string.IsNullOrEmpty(hash))
            {
                throw new ArgumentNullException("hash");
            }
            // First write wins: adding an existing hash keeps the old script and ignores the new
            // data without an error.
            if (!cache.ContainsKey(hash))
            {
                cache.Add(hash, data);
            }
        }

        /// <summary>
        /// Retrieves a method script (CIL or IL script) using the given hash. 
        /// </summary>
        /// <param name="hash">The method's hash to identify the method (method name // return type attribute // attributes attributes attributes).</param>
        /// <returns>The script object for the given hash.</returns>
        public object GetMethodScript(string hash)
        {
            if (string.IsNullOrEmpty(hash))
            {
                throw new ArgumentNullException("hash");
            }
            // A miss returns null, which cannot be told apart from a hash that was cached with
            // null data; use Contains for that.
            if (!cache.ContainsKey(hash))
            {
                return null;
            }
            return cache[hash];
        }

        /// <summary>
        /// Checks if a method script was already added.
        /// </summary>
        /// <param name="hash">A hashcode to identify the method (method name // return type attribute // attributes attributes attributes)</param>
        /// <returns>True if the method was cached.</returns>
        public bool Contains(string hash)
        {
            if (string.IsNullOrEmpty(hash))
            {
                throw new ArgumentNullException("hash");
            }
            return cache.ContainsKey(hash);
        }

        /// <summary>
        /// Clears the cached methods.
        /// </summary>
        public void Clear()
        {
            cache.Clear();
        }
    }
}
