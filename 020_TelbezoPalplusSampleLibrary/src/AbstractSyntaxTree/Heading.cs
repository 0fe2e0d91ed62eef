using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    ///     Represents the heading construct of a PAL source text.
    /// </summary>
    internal class Heading : Node
    {
        #region Properties

        /// <summary>
        ///     Gets the value of the identifier property of the heading node.
        /// </summary>
        public Identifier Identifier { get; private set; }

        /// <summary>
        ///     Gets the value of the formal-parameter-section property of the heading node.
        /// </summary>
        public FormalParameterSection FormalParameterSection { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="Heading"/> class that represents a heading
        ///     construct with the specified source bounds.
        /// </summary>
        /// <param name="identifier">
        ///     The value for the identifier property of the new node.
        /// </param>
        /// <param name="formalParameterSection">
        ///     The value for the formal-parameter-section property of the new node.
        /// </param>
        /// <param name="bounds">
        ///     The source bounds to use for the new node.
        /// </param>
        public Heading(Identifier identifier, FormalParameterSection formalParameterSection, SourceBounds bounds)
            : base(bounds)
        {
            this.Identifier = identifier;
            // The heading keeps a reference to the parameter section it was given and disposes it
            // later, so the caller should not dispose that section separately.
            this.FormalParameterSection = formalParameterSection;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Calls <see cref="IVisitor.VisitHeading"/> to visit the node.
        /// </summary>
        /// <param name="visitor"> The visitor to visit this node. </param>
        /// <param name="argument"> Another visitor-specific value that is passed to the visitor. </param>
        /// <returns> A visitor-specific value that is returned. </returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitHeading(this, argument);
        }

        /// <summary>
        ///     Returns a string that represents the current heading node.
        /// </summary>
        /// <returns>
        ///     A string that represents the current heading node.
        /// </returns>
        public override String ToString()
        {
            // Only the identifier is shown; parameters and result are elided as "(...): ...", and
            // invariant culture keeps the text the same on every machine locale.
            return string.Format(CultureInfo.InvariantCulture, "{0} (...): ...", Identifier);
        }

        #endregion

        #region Dispose

        /// <summary>
        ///     Releases all unmanaged and optionally the managed resources used by the <see cref="Node"/>.
        /// </summary>
        /// <param name="disposing">
        ///     Indicates whether to release managed resources as well.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Repeated calls return here, so the parameter section is disposed at most once
            // through this heading.
            if (isDisposed)
            {
                return;
            }

            // Managed members are released only on an explicit dispose; on the finalizer path they
            // may already have been finalized.
            if (disposing)
            {
                // A heading may have no formal parameter section, so the null check is required
                // before disposing.
                if (FormalParameterSection != null)
                {
                    FormalParameterSection.Dispose();
                }
            }

            // Indicate that dispose operation was run at least once
            isDisposed = true;
        }

        #endregion
    }
}
