using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    ///  Represents a formal parameter type in an abstract syntax tree
    /// </summary>
    internal abstract class ParameterType : Node
    {
        /// <summary>
        /// Gets or sets the type denoter.
        /// </summary>
        /// <value>The type denoter.</value>
        public TypeDenoter TypeDenoter { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterType" /> class.
        /// </summary>
        /// <param name="sourceBounds">The source bounds.</param>
        protected ParameterType(SourceBounds sourceBounds)
            : base(sourceBounds)
        {
        }
    }
}
