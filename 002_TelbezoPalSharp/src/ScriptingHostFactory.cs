/*
 * Builds the scripting host by reflection: it finds the runtime SDK assembly among those already
 * loaded, or loads it by name, picks a type in it that implements the requested interface, and
 * constructs that type with the caller's arguments. The found assembly and type sit in static
 * fields shared by every call.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using JaldaVo.Chronos.Plugin;

namespace Telbezo.PalSharp
{
    public static class ScriptingHostFactory
    {
        private const string AssemblySDKName = "PAL3TaskSDKRuntime";

        static Assembly runTime = null;
        static Type hostType = null;
        /// <summary>
        /// Passes palServices as the only constructor argument, so the host type needs a public
        /// constructor that accepts it.
        /// </summary>
        public static IPALSharpScriptingHost CreateHostObject(IPAL3Services palServices)
        {
            return CreateHostObject<IPALSharpScriptingHost>(palServices);
        }

        public static T CreateHostObject<T>(params object[] args)
        {
            // The assembly and host type are resolved and cached in static fields. The search is
            // repeated when no type is cached or the cached type does not implement T.
            if (runTime == null || hostType == null || hostType.GetInterface(typeof(T).Name) == null)
            {

                runTime = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == AssemblySDKName);

                if(runTime == null)
                {
                    runTime = Assembly.Load(AssemblySDKName);
                }


                if (runTime == null)
                {
                    throw new MissingSatelliteAssemblyException(AssemblySDKName);
                }

                else
                {
                    // Cleared before the scan so that, if no type matches, the return below yields
                    // default(T).
                    hostType = null;
                    var types = runTime.GetTypes();
                    foreach(Type t in types)
                    {
                        // Matches on the interface's simple name only; the first match in GetTypes
                        // order wins.
                        if(t.GetInterface(typeof(T).Name) != null)
                        {
                            hostType = t;
                            break;
                        }
                    }
                }
            }

            if (hostType != null)
            {

                return (T)Activator.CreateInstance(hostType, args);
            }

            // For an interface such as IPALSharpScriptingHost this is null, not an exception.
            return default(T);
        }
    }
}
