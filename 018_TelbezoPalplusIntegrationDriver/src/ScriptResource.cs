using System;
using System.Collections.Generic;
using System.Reflection;

namespace Telbezo.Palplus.Integration.Driver {
  /// <summary>
  /// Object from which extension script resource object can be instantiated with script resource and name. 
  /// </summary>
  /// <remarks>
  /// To initialize script resources: 
  /// 1) Extend Driver with extension script resource object provider, to be able to initialize script resource objects. 
  /// 2) Implement <see cref="IScriptExtensionProvider"/> and implement IEnumerable&lt;ScriptResource&gt; Scripts { get; }.  
  /// </remarks>
  public class ScriptResource {

    /// <summary>
    /// Initializes a new instance of the <see cref="ScriptResource"/> class with the assembly name of the executing assembly. 
    /// </summary>
    /// <param name="name">Name of the script resource.</param>
    /// <param name="script">The script of the resource.</param>
    public ScriptResource(string name, string script)
      : this(name, script, Assembly.GetExecutingAssembly().GetName().Name) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ScriptResource"/> class with the given assembly name.
    /// </summary>
    /// <param name="name">Name of the script resource.</param>
    /// <param name="script">The script of the resource.</param>
    /// <param name="assemblyName">
    /// The name of the originating assembly. If the script is provided from code in an assembly, the assembly name must be sent. 
    /// This assembly name is used to keep track of and unload scripts from a process.
    /// </param>
    public ScriptResource(string name, string script, string assemblyName) {
      Name = name;
      Script = script;
      AssemblyName = assemblyName;
    }

    /// <summary>
    /// Name of the script
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// The script and it's content
    /// </summary>
    public string Script { get; private set; }

    /// <summary>
    /// Name of the originating assembly.
    /// </summary>
    public string AssemblyName { get; private set; }

    /// <summary>
    /// Gets script resources from an assembly.
    /// </summary>
    /// <param name="assemblyName">Name of the assembly to get script resources from.</param>
    /// <param name="assemblyFile">The file to load the assembly from, only used if the assembly is not already loaded.</param>
    /// <param name="forecLoad">
    /// If true, the assembly is loaded from <paramref name="assemblyFile"/> when it is not already loaded.
    /// </param>
    public static IEnumerable<IScriptExtensionProvider> GetScriptProvidersFromAssembly(string assemblyName, string assemblyFile, bool forecLoad) {
      // The method is an iterator, so the lookup, the file load and any exception run only when
      // the result is first enumerated, not at the call.
      Assembly assembly = null;
      // A null name skips the loaded-assembly search, so only the file can supply the assembly.
      if (assemblyName != null) {
        foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies()) {
          // The match is on the case-sensitive simple name, and the first loaded assembly with
          // that name wins.
          if (asm.GetName().Name.Equals(assemblyName)) {
            assembly = asm;
            break;
          }
        }
      }

      // The file is loaded only as a fallback: the assembly was not found, loading is requested
      // and a path is given. Otherwise the result is empty.
      if ((assembly == null) && forecLoad && (assemblyFile != null)) {
        if (!System.IO.File.Exists(assemblyFile)) {
          throw new System.IO.FileNotFoundException(assemblyFile);
        }
        assembly = Assembly.LoadFrom(assemblyFile);
      }

      if (assembly != null) {
        // GetTypes throws ReflectionTypeLoadException if any type in the assembly cannot be
        // loaded.
        foreach (var type in assembly.GetTypes()) {
          // The match is by interface name only.
          Type providerInterface = type.GetInterface(typeof(IScriptExtensionProvider).Name);
          if (providerInterface != null) {
            // Each matching type needs a public parameterless constructor. A new instance is
            // created on every enumeration.
            yield return (IScriptExtensionProvider)Activator.CreateInstance(type);
          }
        }
      }
    }
  }
}
