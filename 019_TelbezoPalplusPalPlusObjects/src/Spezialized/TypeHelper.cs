/*
 * Resolves a type from its name by trying, in turn, Type.GetType, one cached assembly and then
 * every assembly loaded in the application domain. The cache starts as the assembly loaded by the
 * name PalPlusDriverObjects. After that it holds whichever assembly last resolved a name, so
 * repeated lookups of types from the same assembly skip the full scan.
 */
using System;
using System.Runtime.CompilerServices;
using System.Reflection;
using NLog;

namespace Telbezo.Palplus.PalPlusObjects.Spezialized
   {
   public static class TypeHelper
      {
      private static readonly Logger logger = LogManager.GetCurrentClassLogger();

      /// <summary>
      /// Shared by all calls. When it is null, the next call first tries to load
      /// PalPlusDriverObjects again.
      /// </summary>
      private static Assembly lastAssemblyUsed = null;


      public static Type GetType(string typeName)
         {
         if (string.IsNullOrEmpty(typeName))
            throw new ArgumentNullException("typeName");

         // Covers assembly-qualified names and types in the calling assembly or the core library,
         // case-sensitive, and returns null instead of throwing on a miss.
         Type type = Type.GetType(typeName, false, false);

         if (type != null)
            return type;

         try
            {
            if (lastAssemblyUsed == null)
               {
               try
                  {
                  if (lastAssemblyUsed == null)
                     {
                     lastAssemblyUsed = Assembly.Load("PalPlusDriverObjects");
                     }
                  }
               catch (Exception ex)
                  {
                  logger.TraceException("Type.GetType(" + typeName + "): Cannot load Assembly PalPlusDriverObjects!", ex);
                  }
               }

            if (lastAssemblyUsed != null)
               {
               type = lastAssemblyUsed.GetType(typeName);
               if (type != null)
                  return type;

               // A miss clears the cache so that the scan below can replace it with the assembly
               // that does hold the type.
               lastAssemblyUsed = null;
               }


            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

            foreach (Assembly assembly in assemblies)
               {
               if (logger.IsTraceEnabled)
                  {
                  logger.Trace("Scan Assembly {0} for Type {1}", assembly.FullName, typeName);
                  }

               type = assembly.GetType(typeName);
               if (type != null)
                  {
                  lastAssemblyUsed = assembly;
                  return type;
                  }
               }
            }
         catch (Exception ex)
            {
            // Any failure during loading or scanning is logged at trace level and reported as
            // null, the same result as a type that is not found.
            logger.TraceException("Type.GetType(" + typeName + ")", ex);
            return null;
            }


         return null;
         }

      }
   }
