using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an object literal expression in an abstract syntax tree.
    /// </summary>
    internal sealed class ObjectLiteralExpression : LiteralExpression
    {
        /// <summary>
        /// Gets or sets the literal.
        /// </summary>
        /// <value>
        /// The literal.
        /// </value>
        public List<Identifier> Literal { get; private set; }

        /// <summary>
        /// Indicates if the expression is none
        /// </summary>
        /// <value>
        /// <c>true</c> if the expression is none; otherwise, <c>false</c>.
        /// </value>
        public bool IsNone
        {
            get
            {
                // A null list stands for the literal "none".
                return (Literal == null);
            }
        }

        /// <summary>
        /// Indicates if the expression is an implicit object argument parameter
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is implicit object parameter; otherwise, <c>false</c>.
        /// </value>
        private bool isObjectParameter;
        /// <summary>
        /// An implicit object parameter is not constant, so setting this property also flips
        /// IsConstantValue to the opposite value.
        /// </summary>
        public bool IsObjectParameter
        {
            get
            {
                return isObjectParameter;
            }

            set
            {
                isObjectParameter = value;
                IsConstantValue = !value;
            }
        }

        /// <summary>
        /// Gets the the object data (uniform resource identifier) of the expression.
        /// </summary>
        /// <value>
        /// The object data.
        /// </value>
        public IMachineObjectData ObjectData { get; set; }

        /// <summary>
        /// Gets the object parameter description.
        /// </summary>
        /// <value>
        /// The object parameter description.
        /// </value>
        public IParameterDescription ObjectParameterDescription { get; set; }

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
                if (Literal == null)
                {
                    return "none";
                }

                // Parts are joined with dots behind the "pal." prefix. For example, ["a","b"]
                // gives "pal.a.b".
                var objectDataDescripttion = new StringBuilder("pal.");

                for (int index = 0; index < Literal.Count; index++)
                {
                    objectDataDescripttion.Append(Literal[index].String);
                    if (index < Literal.Count - 1)
                    {
                        objectDataDescripttion.Append(".");
                    }
                }

                return objectDataDescripttion.ToString();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectLiteralExpression" /> class.
        /// </summary>
        /// <param name="elementOrList">The element or list.</param>
        /// <param name="bounds">The bounds.</param>
        public ObjectLiteralExpression(Node elementOrList, SourceBounds bounds)
            : base("Object", true, bounds)
        {
            // The input may be null for none, a single Identifier, or a ListNode<Identifier>. Any
            // other node type throws InvalidCastException.
            if (elementOrList == null)
            {
                Literal = null;
            }
            else if (elementOrList is Identifier)
            {
                Literal = new List<Identifier>();
                Literal.Add((Identifier)elementOrList);
            }
            else
            {
                // This keeps the list node's own List and does not copy it.
                Literal = ((ListNode<Identifier>)elementOrList).List;
            }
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
            return visitor.VisitObjectLiteralExpression(this, argument);
        }

        /// <summary>
        /// Converts the literal to a list of string.
        /// </summary>
        /// <returns> The list of literals </returns>
        public List<string> ToStringList()
        {
            // This throws if IsNone is true, because Literal is then null.
            return Literal.Select((Identifier identifier) => identifier.String).ToList();
        }

        #endregion
    }
}
