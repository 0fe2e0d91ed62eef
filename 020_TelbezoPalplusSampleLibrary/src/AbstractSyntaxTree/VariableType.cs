using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Base class for type declarations of variables.
    /// </summary>
internal abstract class VariableType : Node
{
    /// <summary>
    /// Initializes a new instance of the <see cref="VariableType"/> class.
    /// </summary>
    /// <param name="typeDenoter">The type denoter.</param>
    /// <param name="sourceBounds">The source bounds.</param>
    protected VariableType(TypeDenoter typeDenoter, SourceBounds sourceBounds)
        : base(sourceBounds)
    {
        // Subclasses share only the type denoter; each adds its own extra parts.
        this.TypeDenoter = typeDenoter;
    }

    /// <summary>
    /// Gets the type denoter.
    /// </summary>
    /// <value>
    /// The type denoter.
    /// </value>
    public TypeDenoter TypeDenoter { get; private set; }
}
}
