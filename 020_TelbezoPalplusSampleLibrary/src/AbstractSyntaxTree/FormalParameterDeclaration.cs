/*
 * Declares a procedure parameter that may be restricted by a range or a set and may have a default
 * initializer. The constructor splits the single subset argument into OptionalRange or
 * OptionalSet, so checks can test the initializer against whichever restriction applies. The type
 * is left as a placeholder, to be resolved outside this constructor.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal class FormalParameterDeclaration : StorageLocationDeclaration
    {
        #region Properties
        public Range OptionalRange
        {
            get;
            private set;
        }

        public Set OptionalSet
        {
            get;
            private set;
        }

        public Expression OptionalInitializer
        {
            get;
            private set;
        }

        /// <summary>
        /// A parameter without an initializer must be supplied by the caller; one with an
        /// initializer may be omitted.
        /// </summary>
        public bool IsMandatory
        {
            get
            {
                return OptionalInitializer == null;
            }
        }
        #endregion


        #region Construction & Destruction Functions
        public FormalParameterDeclaration(Identifier name, TypeDenoter typeDenoter, 
                                         Subset optionalSubset, Expression optionalInitilizer, SourceBounds bounds)
            : base(name, typeDenoter, true, true, "Formal parameter", bounds)
        {
            // The type starts as Type.Dummy; the constructor does not resolve the type denoter.
            DataType = Type.Dummy;

            // At most one of OptionalRange and OptionalSet is set; both stay null when no subset
            // is given.
            if (optionalSubset == null)
            {
                OptionalRange = null;
                OptionalSet = null;
            }
                
            else if (optionalSubset is Range)
            {
                OptionalRange = (Range)optionalSubset;
                OptionalSet = null;
            }

            else
            {
                // Any subset that is not a Range is cast to Set, so a Subset of any other kind
                // would throw InvalidCastException here.
                OptionalRange = null;
                OptionalSet = (Set)optionalSubset;
            }

            OptionalInitializer = optionalInitilizer;
        }
        #endregion


        #region Public & Internal Functions
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitFormalParameterDeclaration(this, argument);
        }

        /// <summary>
        /// Requires both OptionalRange and OptionalInitializer to be non-null; it tests the
        /// initializer's evaluated Value, not the expression itself.
        /// </summary>
        public bool IsInitializerValueInRange()
        {
            return OptionalRange.IsInRange(OptionalInitializer.Value);
        }

        /// <summary>
        /// Requires OptionalSet and OptionalInitializer to be non-null. Set.Contains matches an
        /// enumeration initializer by element name and any other initializer by element value.
        /// </summary>
        public bool IsInitializerValueInSet()
        {
            return OptionalSet.Contains(OptionalInitializer);
        }

        /// <summary>
        /// Formats with the invariant culture, so the text does not vary with the machine's locale.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} '{1}'", DeclarationTypeName, Name);
        }
        #endregion
    }
}
