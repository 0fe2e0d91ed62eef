using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents type denoter in the abstract syntax tree
    /// </summary>
    internal sealed class TypeDenoter : Node
    {
        /// <summary>
        /// Gets the literal.
        /// </summary>
        /// <value>
        /// The literal.
        /// </value>
        public ListNode<Identifier> Denoter { get; private set; }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <value>
        /// The string.
        /// </value>
        public override string String
        {
            get
            {
                // Identifier parts are joined with dots, for example "a.b".
                return Denoter.ToString(".");
            }
        }

        /// <summary>
        /// Gets or sets the type of the data.
        /// </summary>
        /// <value>
        /// The type of the data.
        /// </value>
        public string DataType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeDenoter" /> class.
        /// </summary>
        /// <param name="denoter">The literal.</param>
        public TypeDenoter(ListNode<Identifier> denoter)
            : base(new SourceBounds(denoter))
        {
            Denoter = denoter;
            // "Dummy" is a placeholder until the type is resolved.
            DataType = "Dummy";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeDenoter"/> class.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        public TypeDenoter(string dataType)
            : base(new SourceBounds())
        {
            // A name-only denoter is built from a synthetic token at zero position.
            Denoter = new ListNode<Identifier>();
            Denoter.Add(new Identifier(new Token(dataType, 0, 0, 0, null)));
            DataType = dataType;
        }

        #region Methods ...

        /// <summary>
        /// Visits the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="argument">The argument.</param>
        /// <returns>A value obtained by using the visitor.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitTypeDenoter(this, argument);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return String;
        }

        #endregion
    }
}
