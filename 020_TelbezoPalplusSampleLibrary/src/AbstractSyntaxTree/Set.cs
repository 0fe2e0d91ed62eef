using System;
using System.Collections.Generic;
using System.CodeDom;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Execution;
using Telbezo.Palplus.SampleLibrary.Visitors;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Set literal used as a subset constraint; the elements are constants, named constants or type
    /// names, as the Style values below show.
    /// </summary>
    internal sealed class Set : Subset
    {
        #region Construction & Destruction Functions

        public Set(Node optionalElementOrList, SourceBounds bounds) : base(bounds)
        {
            // CreateList accepts either a single element or a list node, so one constructor serves
            // both grammar forms.
            Elements = ListNode<SetElement>.CreateList(optionalElementOrList);
        }
        public Style SetStyle
        {
            get;
            set;
        }

        public ListNode<SetElement> Elements
        {
            get;
            private set;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitSet(this, argument);
        }

        /// <summary>
        /// Sets are allowed only for simple, quantity or machine-object types; the object check
        /// asks the machine data service.
        /// </summary>
        public bool Supports(string type)
        {
            return (Type.IsSimpleType(type))
                || (Type.IsQuantityType(type))
                || (Type.IsObjectType(type));
        }

        public List<SetElement> FindAll(Expression expression)
        {
            // Enumeration values match element names, not element values; for example, Low matches
            // the element named Low in { Low = 10 }.
            if (expression.DataType == Type.Enumeration)
                return Elements.List.FindAll(e => (e.OptionalName != null) && (e.OptionalName.Value.Equals(expression.Value)));
            else return Elements.List.FindAll(e => (e.IsExpression) && (e.Expression.DataType != Type.None) && (e.Expression.Value.Equals(expression.Value)));
        }

        /// <summary>
        /// True when at least one element matches, under the same rules as FindAll.
        /// </summary>
        public bool Contains(Expression expression)
        {
            return FindAll(expression).Count > 0;
        }

        #endregion

        #region Public Enumerations

        public enum Style
        {
            /// <summary>
            /// Explicitly marks or indicates unset style or configuration as erroneous.
            /// </summary>
            Erroneous,
            /// <summary>
            /// Unnamed constants.
            /// <example>
            ///   <c>{ 10, 20 }</c>
            ///   <c>in { i:1 .. 3 }</c>
            ///   <c>{ Low, 10, High }</c>
            ///   <c>in { High, Low)</c>
            ///   <c>{ Gripper::Pin1::OpenClose, Gripper::Pin2::OpenClose }</c>
            /// </example>
            /// </summary>
            Constant,
            /// <summary>
            /// Named constants.
            /// <example>
            ///   { UpperGripper = 100, LowerGripper = 200 }
            ///   { Gripper::UpperGripper, Gripper::LowerGripper }
            /// </example>
            /// </summary>
            NamedConstant,
            /// <summary>
            /// Types.
            /// <example>
            ///   { Time, Length, Speed }
            ///   { Frentoth, Gripper }
            /// </example>
            /// </summary>
            Type
        }

        #endregion
    }
}
