/*
 * Immutable value holder for a source span, given as start and end line and column and exposed
 * through ISourceBounds; the four values are fixed at construction and only read afterwards.
 */
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.DtoImplementation
{
    /// <summary> contains description of source bounds </summary>
    public class SourceBoundsData : ISourceBounds
    {
        private readonly int startLine;
        private readonly int startColumn;
        private readonly int endLine;
        private readonly int endColumn;

        /// <summary>
        /// Stores the four values as given, with no check that the end lies after the start or that
        /// any value is positive.
        /// </summary>
        public SourceBoundsData(int startLine, int startColumn, int endLine, int endColumn)
        {
            this.startLine = startLine;
            this.startColumn = startColumn;
            this.endLine = endLine;
            this.endColumn = endColumn;
        }

        public int StartLine
        {
            get { return startLine; }
        }

        public int StartColumn
        {
            get { return startColumn; }
        }

        public int EndLine
        {
            get { return endLine; }
        }
        
        public int EndColumn
        {
            get { return endColumn; }
        }
    }
}
