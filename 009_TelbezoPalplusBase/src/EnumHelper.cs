using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base
{
    public static class EnumHelper
    {
        /// <summary>
        /// Returns the values of the enum <typeparamref name="T"/>.
        /// </summary>
        public static IEnumerable<T> GetEnumValues<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }
}
