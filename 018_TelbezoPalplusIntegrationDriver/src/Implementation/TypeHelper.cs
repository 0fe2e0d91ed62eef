using System;
using System.Reflection;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
  /// <summary>
  /// Resolves type names that Type.GetType alone cannot find because they live in assemblies other
  /// than mscorlib and the executing one.
  /// </summary>
  static class TypeHelper
  {
    private static readonly Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Caches the assembly where the last lookup succeeded; shared static state without locking, so
    /// concurrent callers may overwrite it.
    /// </summary>
    private static Assembly lastAssemblyUsed = null;

    /// <summary>
    /// Returns the System.Type object for the specified name specified as string, case-sensitive.
    /// </summary>
    /// <param name="typeName">The type string extracted from the server using the Type.GetType() method (form Type.
    /// AssemblyQualifiedName). This string is always of the form
    /// 
    ///  {0} [, {1}]
    /// where {0} is generating by calling the method Type.FullName. {1} reperesents the type's assembly name if the type
    /// is not in the currently executiong assembly or in mscorlib.dll. {1} has the form of the property Assembly.FullName
    /// (see member details in MSDN).
    /// </param>
    /// <returns>An instance of the type for the specified type string</returns>
    public static Type GetType(string typeName)
    {
      // An empty name is rejected with ArgumentNullException as well, not only null.
      if (string.IsNullOrEmpty(typeName))
      {
        throw new ArgumentNullException(nameof(typeName));
      }

      // Fast path: assembly-qualified names and types in mscorlib or the executing assembly
      // resolve here without scanning.
      Type retval = Type.GetType(typeName, false);

      if (retval != null) return retval;

      try
      {
        if (lastAssemblyUsed == null)
        {
          try
          {
            // it is cheaper to load the same assembly multiple times than searching over & over again in all assemblies
            if (lastAssemblyUsed == null)
              lastAssemblyUsed = Assembly.Load("PalPlusDriverObjects");
          }
          catch (Exception exc)
          {
            // A failed load is only traced; the lookup falls through to the full scan of loaded
            // assemblies.
            logger.TraceException("Type.GetType(" + typeName + "): Cannot load Assembly PalPlusDriverObjects!", exc);
          }
        }

        if (lastAssemblyUsed != null)
        {
          // Case-sensitive lookup by full name in the cached assembly.
          retval = lastAssemblyUsed.GetType(typeName);
          if (retval != null)
            return retval;

          // didn't find it here! assemblies should not contain objects of mixed types!
          lastAssemblyUsed = null;
        }

        // Scans only assemblies already loaded into the AppDomain; a type in an unloaded assembly
        // returns null. Example: a miss in the cache clears it, and a hit in assembly X makes X
        // the new cache.
        foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
        {
          if(logger.IsTraceEnabled) logger.Trace("Scan Assembly {0} for Type {1}", asm.FullName, typeName);
          retval = asm.GetType(typeName);
          if (retval != null)
          {
            lastAssemblyUsed = asm;
            return retval;
          }
        }
      }
      catch (Exception exc)
      {
        // Any failure during the search is traced and reported as null, so callers must handle
        // null rather than an exception.
        logger.TraceException("Type.GetType(" + typeName + ")", exc);
        return null;
      }

      return null;
    }
  }
}
