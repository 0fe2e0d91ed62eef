using System.Reflection;
using NLog;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Logs which build of a component runs, when a service or driver starts.
    /// </summary>
    public static class ServiceLogging
    {
        public static void LogComponentInformation(Logger logger, string componentName, Assembly assembly)
        {
            AssemblyName assemblyName = assembly.GetName();
            logger.Info("{0}: {1} {2} ({3})", componentName, assemblyName.Name, assemblyName.Version, assembly.Location);
        }
    }
}
