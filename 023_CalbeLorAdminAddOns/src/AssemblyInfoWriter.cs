/*
 * Writes an assembly-info source file by filling the embedded AssemblyVersion.tmpl template with
 * the model's name and version, then saves it to the given path, replacing any existing file.
 */
using System;
using System.Text;
using System.IO;
using CalbeLorAdmin.Util;

namespace CalbeLorAdmin.AddOns
{
    internal static class AssemblyInfoWriter
    {
        internal static void CreateVersionFile(Aggregator model, string outputVersionFilePath)
        {
            string version = "0.0.0.0";
            string fileVersion = "0.0.0.0";
            string product = string.Empty;
            string title = string.Empty;
            if (model != null)
            {
                fileVersion = model.ModelVersion;
                title = model.ModelName;
            }
            else
            {
                throw new ArgumentException("Model not specified in parameter.", "model");
            }
            StringBuilder assemblyInfo = TemplateManager.GetTemplate("AssemblyVersion.tmpl");
            assemblyInfo.Replace("%AssemblyTitle%", title);
            assemblyInfo.Replace("%AssemblyProduct%", product);
            assemblyInfo.Replace("%AssemblyVersion%", version);
            assemblyInfo.Replace("%FileVersion%", fileVersion);
            Stream fileStream = File.Open(outputVersionFilePath, FileMode.Create, FileAccess.Write, FileShare.Read);
            using (StreamWriter sw = new StreamWriter(fileStream))
            {
                sw.Write(assemblyInfo.ToString());
                sw.Close();
            }
        }

    }
}
