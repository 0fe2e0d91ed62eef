using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    ///     Represents the cycle-body construct of a PAL source text.
    /// </summary>
    internal sealed class CycleBody : Node
    {
        #region Properties

        /// <summary>
        ///     Gets the value of the declaration-section property of the cycle-body node.
        /// </summary>
        public Node DeclarationSection { get; private set; }

        /// <summary>
        ///     Gets the value of the statement-body property of the cycle-body node.
        /// </summary>
        public StatementBody StatementBody { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="CycleBody"/> class that represents a
        ///     cycle-body construct with the specified source bounds.
        /// </summary>
        /// <param name="statementBody">
        ///     The value for the statement-body property of the new node.
        /// </param>
        /// <param name="bounds">
        ///     The source bounds to use for the new node.
        /// </param>
        public CycleBody(StatementBody statementBody, SourceBounds bounds) : base(bounds)
        {
            // This constructor leaves DeclarationSection null, so visitors must treat a null
            // declaration section as a body without declarations.
            this.StatementBody = statementBody;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="CycleBody"/> class that represents a
        ///     cycle-body construct with the specified source bounds.
        /// </summary>
        /// <param name="declarations">
        ///     The value for the declaration-section property of the new node.
        /// </param>
        /// <param name="statementBody">
        ///     The value for the statement-body property of the new node.
        /// </param>
        /// <param name="bounds">
        ///     The source bounds to use for the new node.
        /// </param>
        public CycleBody(Node declarations, StatementBody statementBody, SourceBounds bounds)
            : base(bounds)
        {
            // The declaration section is typed as the base Node rather than a specific section
            // class, so any node kind built by the parser can stand here; it is stored as given,
            // null included.
            this.DeclarationSection = declarations;
            this.StatementBody = statementBody;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Calls <see cref="IVisitor.VisitCycleBody"/> to visit the node.
        /// </summary>
        /// <param name="visitor">
        ///     The visitor to visit this node.
        /// </param>
        /// <param name="argument">
        ///     Another visitor-specific value that is passed to the visitor.
        /// </param>
        /// <returns>
        ///     A visitor-specific value that is returned.
        /// </returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            // Double dispatch: the override picks the visitor method for this concrete node type,
            // and the argument and result pass through unchanged.
            return visitor.VisitCycleBody(this, argument);
        }

        #endregion
    }
}
