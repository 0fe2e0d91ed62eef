using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represent an expression in an abstract syntax tree
    /// </summary>
    internal abstract class Expression : Node
    {
        /// <summary>
        /// Gets or sets the type of the data.
        /// </summary>
        /// <value>The type of the data.</value>
        public string DataType { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public object Value { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is constant value.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is constant value; otherwise, <c>false</c>.
        /// </value>
        public bool IsConstantValue { get; set; }

        /// <summary>
        /// Gets or sets the global variables.
        /// </summary>
        /// <value>The global variables.</value>
        public List<string> GlobalVariables { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Expression" /> class.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="isConstantValue">if set to <c>true</c> [is constant value].</param>
        /// <param name="sourceBounds">The source bounds.</param>
        protected Expression(string dataType, bool isConstantValue, SourceBounds sourceBounds)
            : base(sourceBounds)
        {
            // DataType may be a placeholder such as "Dummy" until semantic analysis assigns the
            // real type.
            DataType = dataType;
            IsConstantValue = isConstantValue;
            Value = null;
            // The list starts empty rather than null, so callers can add names without a null
            // check.
            GlobalVariables = new List<string>();
        }

        /// <summary>
        /// Determines whether this instance is numeric.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is numeric; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNumeric()
        {
            // The answer depends on DataType, so it is only meaningful after DataType has been
            // resolved.
            return Type.IsNumericType(DataType);
        }

        /// <summary>
        /// Determines whether this instance is the quantity type.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is the quantity type; otherwise, <c>false</c>.
        /// </returns>
        public bool IsQuantity()
        {
            return Type.IsQuantityType(DataType);
        }

        /// <summary>
        /// Returns the value of the expression or none if the value is null, in a string representation
        /// </summary>
        /// <returns>
        /// The string of the value
        /// </returns>
        public string ValueToString()
        {
            // A null Value is shown as the script keyword "none" and never causes an exception.
            if (Value == null)
            {
                return "none";
            }

            // Strings and string-valued enumerations go through the invariant culture. Every other
            // value uses its own ToString.
            if (DataType == "String")
            {
                return string.Format(culture, "{0}", Value);
            }

            if (DataType == "Enumeration" && Value is string)
            {
                return string.Format(culture, "{0}", Value);
            }

            return Value.ToString();
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The doubled braces are literal braces. For example, a Value of 5 gives "5
            // {ClassName}".
            return string.Format(culture, "{0} {{{1}}}", Value == null ? "null" : Value.ToString(), GetType().Name);
        }
    }
}
