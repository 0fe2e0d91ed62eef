/*
 * Holds the list of procedure declarations in a declaration part and dispatches to
 * VisitProcedureDeclarationSection. It owns its declarations: disposing the section disposes each
 * one and then empties the list.
 */
using System.Collections.Generic;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class ProcedureDeclarationSection : Node
    {
        public ListNode<ProcedureDeclaration> ProcedureDeclarationList
        {
            get;
            private set;
        }

        public ProcedureDeclarationSection(ListNode<ProcedureDeclaration> list, SourceBounds bounds)
            : base(bounds)
        {
            ProcedureDeclarationList = list;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitProcedureDeclarationSection(this, argument);
        }

        /// <summary>
        /// The list work is skipped when disposing is false or when the wrapper or its inner list
        /// is null. isDisposed is set in every case, so a repeat call returns at once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (isDisposed)
                return;

            if (disposing
                && ProcedureDeclarationList != null
                && ProcedureDeclarationList.List != null)
            {
                foreach (Node item in ProcedureDeclarationList.List)
                    item.Dispose();

                // Cleared after disposal, so the section no longer hands out declarations that
                // have already been disposed.
                ProcedureDeclarationList.List.Clear();
            }

            isDisposed = true;
        }
    }
}
