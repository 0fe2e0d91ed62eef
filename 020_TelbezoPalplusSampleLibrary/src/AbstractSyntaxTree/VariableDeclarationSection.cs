/*
 * Holds the variable declaration groups of a declaration part. It builds its list through
 * ListNode.CreateList from the parsed element or list node, dispatches to
 * VisitVariableDeclarationSection, and on disposal disposes each group and empties the list.
 */
using System.Collections.Generic;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class VariableDeclarationSection : Node
    {
        public ListNode<VariableDeclarationGroup> VariableDeclarations
        {
            get;
            private set;
        }

        public VariableDeclarationSection(Node optionalElementOrList, SourceBounds bounds)
            : base(bounds)
        {
            VariableDeclarations = ListNode<VariableDeclarationGroup>.CreateList(optionalElementOrList);
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitVariableDeclarationSection(this, argument);
        }

        protected override void Dispose(bool disposing)
        {
            if (isDisposed)
                return;

            // The groups are released only when disposing is true and both the wrapper and its
            // inner list exist; otherwise only the flag is set.
            if (disposing
                && VariableDeclarations != null
                && VariableDeclarations.List != null)
            {
                foreach (VariableDeclarationGroup item in VariableDeclarations.List)
                    item.Dispose();

                // Cleared after each group is disposed, so no disposed group stays reachable
                // through the section.
                VariableDeclarations.List.Clear();
            }

            isDisposed = true;
        }
    }
}
