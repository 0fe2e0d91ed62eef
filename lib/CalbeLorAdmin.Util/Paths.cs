using System;
using System.Configuration;
using System.IO;

namespace CalbeLorAdmin.Util
{
    /// <summary>
    /// Where the data models are built: one folder per model under the models folder (the "ModelsPath" setting,
    /// by default Models beside the program), with the compiled assembly in its bin folder.
    /// </summary>
    public static partial class Paths
    {
        public static string GetCommonModelsRootPath()
        {
            return ConfigurationManager.AppSettings["ModelsPath"] ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Models");
        }

        public static string GetModelRootPath(string modelName)
        {
            return Path.Combine(GetCommonModelsRootPath(), modelName);
        }

        public static string GetModelCompiledPath(string modelName)
        {
            return Path.Combine(GetModelRootPath(modelName), "bin");
        }

        /// <summary>Where the report spool keeps the reports' files: the "SpoolPath" setting, by default Spool beside the program.</summary>
        public static string GetSpoolPath()
        {
            return ConfigurationManager.AppSettings["SpoolPath"] ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spool");
        }
    }

    /// <summary>Where the server runs: cloud-hosted sites (the "CloudHosted" setting) get the size limits and package checks.</summary>
    public static class HostEnvironment
    {
        public static bool IsCloudHosted
        {
            get
            {
                bool cloud;
                return bool.TryParse(ConfigurationManager.AppSettings["CloudHosted"], out cloud) && cloud;
            }
        }
    }
}
