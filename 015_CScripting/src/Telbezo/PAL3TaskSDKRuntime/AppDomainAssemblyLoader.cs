/*
 * Resolves assemblies for the current AppDomain by caching each loaded assembly under its simple
 * name and answering resolve requests from that cache, then a redirect table, then the base
 * directory, then a list of extra folders. StartResolver must run first, because it fills the
 * folder list and redirect table and hooks both events. Unload detaches the handlers again. Being
 * a MarshalByRefObject, an instance can be driven from another AppDomain. Reads and writes of the
 * cache happen under a lock on _assemblies.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Telbezo.PAL3TaskSDKRuntime
{
    [Serializable]
    public class AppDomainAssemblyLoader : MarshalByRefObject
    {
        public void StartResolver(IEnumerable<string> locations,
            IDictionary<string, string> smartAssemblyRedirected)
        {
            // Only folders that exist at start are kept, with duplicates removed, though Load
            // still checks each one again before searching it.
            _locations = locations.Where(loc => Directory.Exists(loc)).Distinct().ToList();
            // The redirects are copied, so later changes to the caller's dictionary do not affect
            // lookups.
            _redirected = new Dictionary<string, string>(smartAssemblyRedirected); // strings
            var appDomain = AppDomain.CurrentDomain;
            appDomain.AssemblyLoad += domain_AssemblyLoad;
            appDomain.AssemblyResolve += domain_AssemblyResolve;
        }

        private Assembly domain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            lock (_assemblies)
            {
                Trace.WriteLine(string.Format("domain_AssemblyResolve {0}", args.Name));
                var an = new AssemblyName(args.Name);
                // Resolve requests always take the file-based UnsafeLoadFrom path rather than
                // Assembly.Load.
                return Load(an, unsafeLoad: true);
            }
        }

        private void domain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            lock (_assemblies)
            {
                Trace.WriteLine(string.Format("domain_AssemblyLoad {0}", args.LoadedAssembly));
                // A later load with the same simple name overwrites the earlier cache entry.
                _assemblies[args.LoadedAssembly.GetName().Name] = args.LoadedAssembly;
            }        
        }

        private readonly Dictionary<string, Assembly> _assemblies = new Dictionary<string, Assembly>();

        private Assembly Load(AssemblyName assemblyName, bool unsafeLoad = false)
        {
            var simpleName = assemblyName.Name;
            Trace.WriteLine(string.Format("Load {0}", simpleName));
            Assembly assembly = null;
            lock (_assemblies)
            {
                // The cache is keyed by the requested name, so a hit returns before any redirect
                // is applied.
                if (_assemblies.TryGetValue(simpleName, out assembly))
                {
                    return assembly;
                }
                // The redirect changes only the default probe below; the folder search and the
                // cache key still use the original name.
                if (_redirected.TryGetValue(simpleName, out string rd))
                {
                    simpleName = rd;
                }
            }
           
            // try default probing path
            try
            {
                lock (_assemblies)
                {
                    // With unsafeLoad, the file <BaseDirectory>/<name>.dll is loaded directly;
                    // otherwise the simple name goes through normal Assembly.Load probing.
                    assembly = unsafeLoad
                        ? Assembly.UnsafeLoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, simpleName + ".dll"))
                        : Assembly.Load(simpleName);

                    _assemblies[assemblyName.Name] = assembly;
                    return assembly;
                }
            }
            catch (Exception e)
            {
                // Folders are tried in list order, each with .dll before .exe, and the first
                // existing file wins: for folders A and B and name X, the order is A/X.dll,
                // A/X.exe, B/X.dll, B/X.exe.
                foreach (var location in _locations)
                {
                    if (Directory.Exists(location))
                    {
                        foreach (var extension in new[] { ".dll", ".exe" })
                        {
                            var fullpath = Path.Combine(location, assemblyName.Name + extension);
                            if (File.Exists(fullpath))
                            {
                                lock (_assemblies)
                                {
                                    Trace.WriteLine(string.Format("Load from Location {0}  name={1}", location, assemblyName.Name));
                                    assembly = unsafeLoad ? Assembly.UnsafeLoadFrom(fullpath) : Assembly.Load(fullpath);
                                    _assemblies[assemblyName.Name] = assembly;
                                    return assembly;
                                }
                            }
                        }
                    }
                }
                // If no folder holds a matching file, the exception from the default probe reaches
                // the caller.
                throw e;
            }
        }

        public void Unload()
        {
            var appDomain = AppDomain.CurrentDomain;
            // Only the handlers are detached; assemblies already cached remain in the dictionary.
            appDomain.AssemblyLoad -= domain_AssemblyLoad;
            appDomain.AssemblyResolve -= domain_AssemblyResolve;
        }

        private List<string> _locations;
        private Dictionary<string, string> _redirected;
    }
}
