using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Representation of user introduced variable at the beginning of statement.
    /// </summary>
internal sealed class VariableStructure : Node
{
    /// <summary>
    /// Initializes a new instance of the <see cref="VariableStructure"/> class.
    /// </summary>
    /// <param name="typeDenoter">The type denoter.</param>
    /// <param name="optionalSubset">Optional subset of names variables.</param>
    /// <param name="optionalInitializer">The optional initializer.</param>
    /// <param name="sourceBounds">The source bounds.</param>
    public VariableStructure(TypeDenoter typeDenoter, Subset optionalSubset, Expression optionalInitializer, SourceBounds sourceBounds)
        : base(sourceBounds)
    {
        // Subset and initializer may be null, because the grammar allows both to be left out.
        this.TypeDenoter = typeDenoter;
        this.OptionalSubset = optionalSubset;
        this.OptionalInitializer = optionalInitializer;
    }

    /// <summary>
    /// Gets the variable's type denoter.
    /// </summary>
    /// <value>The type denoter.</value>
    public TypeDenoter TypeDenoter { get; private set; }

    /// <summary>
    /// Gets the optional subset of names variables.
    /// </summary>
    /// <value>The subset variables.</value>
    public Subset OptionalSubset { get; private set; }

    /// <summary>
    /// Gets the optional initializer.
    /// </summary>
    /// <value>The initializer.</value>
    public Expression OptionalInitializer { get; private set; }

    #region Node methods

    /// <summary>
    /// Accepts a visiting visitor.
    /// </summary>
    /// <param name="visitor">The visitor that visits this code node.</param>
    /// <param name="argument">The argument.</param>
    /// <returns>
    /// Result of the visit
    /// </returns>
    public override object Visit(IVisitor visitor, object argument)
    {
        // Visitors must check OptionalSubset and OptionalInitializer for null themselves.
        return visitor.VisitVariableStructure(this, argument);
    }

    #endregion
}
}
