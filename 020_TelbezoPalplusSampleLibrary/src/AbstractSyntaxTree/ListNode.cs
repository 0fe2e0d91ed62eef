using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System.Collections.Generic;
using System.Text;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents a list node in an abstract syntax tree
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal class ListNode<T> : Node where T : Node
    {
        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <value>
        /// The list.
        /// </value>
        public List<T> List { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListNode{T}" /> class.
        /// </summary>
        public ListNode()
            : base(null)
        {
            // An empty list has null bounds until its first element is added.
            List = new List<T>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListNode{T}" /> class.
        /// </summary>
        /// <param name="declaration">The declaration.</param>
        public ListNode(T declaration)
            : base(declaration.Bounds)
        {
            List = new List<T>() { declaration };
        }

        /// <summary>
        /// Adds the specified element to the list node.
        /// </summary>
        /// <param name="element">The element.</param>
        public void Add(T element)
        {
            List.Add(element);
            // The first element takes its own bounds. Each later element widens the bounds to
            // cover the whole span.
            Bounds = (List.Count == 1) ? element.Bounds : new SourceBounds(Bounds, element.Bounds);
        }

        /// <summary>
        /// Visits the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="argument">The argument.</param>
        /// <returns>A value obtained by using the visitor.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitListNode(this, argument);
        }

        /// <summary>
        /// Creates the list.
        /// </summary>
        /// <param name="optionalElementOrList">The element or list.</param>
        /// <returns>The new list.</returns>
        public static ListNode<T> CreateList(Node optionalElementOrList)
        {
            ListNode<T> listNode;
            // The input may be null, giving an empty list, or one T, which is wrapped. A
            // ListNode<T> is returned as the same instance. Anything else throws
            // InvalidCastException.
            if (optionalElementOrList == null)
            {
                listNode = new ListNode<T>();
            }
            else if (optionalElementOrList is T)
            {
                listNode = new ListNode<T>();
                listNode.Add((T)optionalElementOrList);
            }
            else
            {
                listNode = (ListNode<T>)optionalElementOrList;
            }

            return listNode;
        }

        /// <summary>
        /// Creates an empty liste node.
        /// </summary>
        /// <returns>The empty list node.</returns>
        public static ListNode<T> CreateList()
        {
            return CreateList(null);
        }

        /// <summary>
        /// Represents a string that is the concatenation of each string representations of elements separated by the specified separator.
        /// </summary>
        /// <param name="separator">The separator.</param>
        /// <returns>The string representation of a list.</returns>
        public string ToString(string separator)
        {
            var builder = new StringBuilder();

            // No separator follows the last element, so ["a","b"] with ", " gives "a, b".
            for (int i = 0; i < List.Count; i++)
            {
                builder.Append(List[i].String);
                if (i < List.Count - 1)
                {
                    builder.Append(separator);
                }
            }

            return builder.ToString();
        }
    }
}
