using System.Collections.Generic;

namespace Telbezo.Palplus.Base
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Returns the value stored under <paramref name="key"/>, or the default of <typeparamref name="TValue"/> if there is none.
        /// </summary>
        public static TValue Get<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }

        /// <summary>
        /// Stores <paramref name="value"/> under <paramref name="key"/>, replacing any value stored there.
        /// </summary>
        public static void Put<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
    }
}
