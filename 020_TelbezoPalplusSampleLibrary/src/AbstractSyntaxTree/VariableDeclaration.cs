/*
 * Declares a variable as a storage location that starts unassigned and with a Dummy type.
 * IsAssigned can be changed from outside, for tracking whether the variable has received a value.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal class VariableDeclaration : StorageLocationDeclaration
    {
        public bool IsAssigned
        {
            get;
            set;
        }

        public VariableDeclaration(Identifier name, TypeDenoter typeDenoter, SourceBounds bounds)
            : base(name, typeDenoter, false, false, "Variable", bounds)
        {
            IsAssigned = false;
            // The constructor does not resolve the type denoter; Type.ToDataType(Declaration)
            // returns Dummy until DataType is set.
            DataType = Type.Dummy;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitVariableDeclaration(this, argument);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} '{1}'", DeclarationTypeName, Name);
        }
    }
}
