/*
 * Gives static access to extensibility plugins through a single PluginsHolder created on demand.
 * The first access to Current creates the instance and then runs Initialise followed by
 * InitialiseBuiltInPlugins. DownloadPlugin fetches a plugin's assembly bytes by file name from the
 * server and loads them into the current application domain. PluginItem pairs a loaded assembly
 * with a plugin object.
 */
using System;
using System.Collections.Generic;
using Sage.Common.Logging;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.Extensibility;
using CalbeLorAdmin.Kernel;
using System.Reflection;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Plugin holder.
    /// </summary>
    public class PluginsHolder
    {
        private static PluginsHolder _holder;
        private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();
        
        private PluginsHolder() { }

        /// <summary>
        /// Initialise a list of handlers on demand.
        /// </summary>
        protected static PluginsHolder Current
        {
            get
            {
                if (_holder == null)
                {
                    _holder = new PluginsHolder();
                    _holder.Initialise();
                    _holder.InitialiseBuiltInPlugins();
                }
                return _holder;
            }
        }

        private void Initialise()
        {
        }

        private void InitialiseBuiltInPlugins() 
        {            
        }
        
        private static Assembly DownloadPlugin(string filename)
        {            
            try
            {
                byte[] pluginNetAssemblyBytes;
                // The bytes returned by the service are loaded directly as an assembly, and
                // failures from the download or the load propagate.
                SrvcAcc.AlertDownloadPlugin(null, filename, out pluginNetAssemblyBytes);
                return Assembly.Load(pluginNetAssemblyBytes);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Retrieve a list of plugins based on a type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static List<T> RetrieveAll<T>() where T : ISAAExtensibilityPlugin
        {
            List<T> pluginList = new List<T>();


            return pluginList;
        }

        /// <summary>
        /// Retrieve a plugin by type name.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pluginName"></param>
        /// <returns></returns>
        public static T Retrieve<T>(string pluginName) where T : ISAAExtensibilityPlugin
        {
            return default(T);
        }

        public static bool Contains<T>(string pluginName) where T : ISAAExtensibilityPlugin
        {
            // True when Retrieve gives a non-null plugin for the name.
            return Retrieve<T>(pluginName) != null;
        }
    }

    public class PluginItem
    {
        private Assembly _Assembly;
        private object _Plugin;

        public Assembly Assembly
        {
            set { _Assembly = value; }
            get { return _Assembly; }
        }

        public object Plugin
        {
            set { _Plugin = value; }
            get { return _Plugin; }
        }
    }
}
