using System;
using System.IO;
using System.Xml;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Extension methods for the script source. Not part of the ScriptSource class since it is internally used.
    /// </summary>
    public static class ScriptSourceExtensionMethods
    {
        /// <summary>
        /// Writes the script source into a temporary disk file.
        /// </summary>
        /// <param name="scriptSource">The script source.</param>
        /// <param name="fullFilePath">The full file path.</param>
        public static void WriteTempFile(this IScriptSource scriptSource, String fullFilePath)
        {
            // A null encoding makes XmlTextWriter write UTF-8 without an encoding declaration.
            using (XmlTextWriter writer = new XmlTextWriter(fullFilePath, null))
            {
                scriptSource.WriteXml(writer);
                // The explicit Close is redundant with the using block, which also closes the
                // writer.
                writer.Close();
            }
        }

        /// <summary>
        /// Reads the script source from a temporary disk file.
        /// </summary>
        /// <param name="scriptSource">The script source.</param>
        /// <param name="fullFilePath">The full file path.</param>
        /// <returns></returns>
        public static IScriptSource ReadTempFile(this IScriptSource scriptSource, String fullFilePath)
        {
            // FileShare.Read lets other readers open the file while it is being parsed.
            FileStream fileStream = new FileStream(fullFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            using (XmlTextReader reader = new XmlTextReader(fileStream))
            {
                // A null resolver stops the reader from fetching external DTDs or entities
                // referenced in the file.
                reader.XmlResolver = null;
                // The incoming scriptSource is only used as the extension target and is replaced
                // by the parsed result, which may be null.
                scriptSource = ScriptSource.FromXml(reader);
                reader.Close();
            }
            return scriptSource;
        }
    }
}
