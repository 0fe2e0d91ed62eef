namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// The script definition import result.
    /// </summary>
    public class ScriptDefinitionImportResult
    {
        /// <summary>
        /// Gets the job builder.
        /// </summary>
        public IJobBuilder JobBuilder { get; internal set; }

        /// <summary>
        /// Gets the resources.
        /// </summary>
        public IDictionary<string, string> Resources { get; internal set; }

        /// <summary>
        /// Gets the document.
        /// </summary>
        public XDocument Document { get; internal set; }
    }
}
