/*
 * Resolves type names read from serialized XML into Type objects and caches each successful
 * lookup. GetType checks a shared cache under a lock and otherwise calls GetTypeInternal, which
 * tries Type.GetType, then the assembly that last resolved a name (seeded by loading a fixed
 * driver assembly), then every loaded assembly. Failures are logged at trace level and return
 * null; nulls are not cached, so later calls retry the search.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NLog;

namespace Telbezo.Palplus.PalPlusApi.Serialization
{
    /// <summary>
    /// Provides Helper methods for Type resolving.
    /// </summary>
    public static class TypeHelper
    {
        static readonly Logger logger = LogManager.GetLogger(typeof(TypeHelper).FullName);

        /// <summary>
        /// Tried first on the next lookup and cleared when it misses, so the full scan runs again;
        /// it is only touched while GetType holds the lock.
        /// </summary>
        static Assembly lastAssemblyUsed = null;
        static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <param name="typeName">Type name.</param>
        /// <returns>Type with Name TypeName.</returns>
        public static Type GetType(string typeName)
        {
            Type result = null;
            // The lock guards both the cache and lastAssemblyUsed, since GetTypeInternal is called
            // only from here.
            lock (_types)
            {
                if (!_types.TryGetValue(typeName, out result))
                {
                    result = GetTypeInternal(typeName);
                    if (result != null)
                        _types[typeName] = result;
                }
            }
            return result;
        }

        private static Type GetTypeInternal(string typeName)
        {
            // This check sits outside the try block, so a null or empty name propagates as an
            // exception instead of returning null.
            if (String.IsNullOrEmpty(typeName))
                throw new ArgumentNullException("typeName");



            Type result = Type.GetType(typeName, false, false);

            if (result != null)
                return result;

            try
            {
                if (lastAssemblyUsed == null)
                {
                    try
                    {
                        if (lastAssemblyUsed == null)
                            lastAssemblyUsed = Assembly.Load("PalPlusDriverObjects");
                    }
                    catch (Exception ex1)
                    {
                        logger.TraceException("Type.GetType(" + typeName + "): Cannot load Assembly PalPlusDriverObjects!", ex1);
                    }

                }
                if (lastAssemblyUsed != null)
                {
                    result = lastAssemblyUsed.GetType(typeName);
                    if (result != null)
                    {
                        return result;
                    }
                    lastAssemblyUsed = null;
                }

                // The first loaded assembly that defines the name wins and is remembered for the
                // next lookup.
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (logger.IsTraceEnabled)
                        logger.Trace("Scan Assembly {0} for Type {1}", assembly.FullName, typeName);
                    result = assembly.GetType(typeName);

                    if (result != null)
                    {
                        lastAssemblyUsed = assembly;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.TraceException("Type.GetType(" + typeName + ")", ex);
                return null;
            }

            return null;
        }
    }
}
