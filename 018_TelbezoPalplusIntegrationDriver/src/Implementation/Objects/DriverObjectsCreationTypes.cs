using System;
using NLog;
using System.Reflection;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    /// <summary>
    /// Provides helper functions to solve value types names
    /// </summary>
    internal static class TypeHelper
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Caches the assembly that last resolved a name, so repeated lookups skip the full scan.
        /// It is shared by all callers and has no lock.
        /// </summary>
        private static Assembly lastAssemblyUsed = null;

        /// <summary>
        /// Returns the type for the type name.
        /// </summary>
        /// <param name="typeName">Type Name</param>
        /// <returns>If the type could not be resolved null is returned.</returns>
        public static Type GetType(string typeName)
        {
            if(string.IsNullOrEmpty(typeName))
            {
                throw new ArgumentNullException("typeName");
            }

            // first try the simple variant
            Type t = Type.GetType(typeName, false, false);
            if (t != null)
                return t;

            // now try to look in all loaded assemblies
            try
            {

                // The load is tried again on each call while the cache is empty, so a missing
                // assembly costs a failed load every time.
                if (lastAssemblyUsed == null )
                {
                    // try to laod the generated assembly with the objets
                    try
                    {
                        if (lastAssemblyUsed == null)
                            lastAssemblyUsed =  Assembly.Load("PalPlusDriverObjects");
                    }
                    catch (Exception e)
                    {
                        logger.TraceException("Type.GetType(" + typeName + "): Cannot load Assembly PalPlusDriverObjects!", e);
                    }
                }

                if (lastAssemblyUsed != null)
                {
                    t = lastAssemblyUsed.GetType(typeName);
                    if (t != null)
                        return t; // OK - type is resolved

                    // Clears the cache on a miss so that the scan below can replace it with the
                    // assembly that does hold the type.
                    lastAssemblyUsed = null; // the type could not be found
                }

                // Scans in the order AppDomain returns the assemblies; if two assemblies define
                // the same name, the first one wins.
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (logger.IsTraceEnabled)
                        logger.Trace("Scan Assembly {0} for Type {1}", a.FullName, typeName);
                    t = a.GetType(typeName);
                    if (t != null)
                    {
                        lastAssemblyUsed = a; // found it
                        return t;
                    }
                }
            }
            catch (Exception e)
            {
                logger.TraceException("Type.GetType(" + typeName + ")", e);
                return null;
            }
            return null;
        }
    }

    public static class DriverObjectsCreationNamespaces
    {
        public static readonly string ModuleNamespace = "Telbezo.Palplus.Integration.Driver.Objects.Modules";
        public static readonly string ActivityNamespace = "Telbezo.Palplus.Integration.Driver.Objects.Activities";
    }
}
