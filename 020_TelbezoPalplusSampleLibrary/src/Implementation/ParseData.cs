using System;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// The result of parsing a script: its syntax tree and how far it got (parsed, validated).
    /// </summary>
    public class ParseData : IDisposable
    {
        /// <summary>
        /// Gets or sets the syntax tree the parser built.
        /// </summary>
        public SyntaxTree SyntaxTree { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the script was parsed.
        /// </summary>
        public bool IsParsed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parsed script passed the context analysis.
        /// </summary>
        public bool IsValidated { get; set; }

        /// <summary>
        /// Releases the syntax tree.
        /// </summary>
        public void Dispose()
        {
            if (SyntaxTree != null)
            {
                SyntaxTree.Dispose();
                SyntaxTree = null;
            }
        }
    }
}
