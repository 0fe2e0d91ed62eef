using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an subset of a quantity type denoter in the abstract syntax tree
    /// </summary>
    internal abstract class Subset : Node
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Subset" /> class.
        /// </summary>
        /// <param name="sourceBounds">The source bounds.</param>
        protected Subset(SourceBounds sourceBounds)
            : base(sourceBounds)
        {
        }
    }
}
