using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Telbezo.Palplus.Integration.Driver.Exceptions
{
	/// <summary>
	/// Aggregates several failures into one driver exception; the inner list is fixed at
	/// construction and never changes afterwards.
	/// </summary>
	public class DriverAggregateException : DriverException
    {
        private readonly ReadOnlyCollection<Exception> m_innerExceptions;

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverAggregateException"/> class.
        /// </summary>
        public DriverAggregateException()
            : base("One or more errors occurred.")
        {
            // Empty, never null, so InnerExceptions can be enumerated without checks.
            m_innerExceptions = new ReadOnlyCollection<Exception>(new Exception[0]);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverAggregateException"/> class.
        /// </summary>
        /// <param name="innerExceptions">The exceptions.</param>
        public DriverAggregateException(IEnumerable<Exception> innerExceptions)
            : this("One or more errors occurred.", innerExceptions)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverAggregateException"/> class.
        /// </summary>
        /// <param name="innerExceptions">The exceptions.</param>
        public DriverAggregateException(params Exception[] innerExceptions)
            : this("One or more errors occurred.", innerExceptions)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverAggregateException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public DriverAggregateException(string message)
            : base(message)
        {
            m_innerExceptions = new ReadOnlyCollection<Exception>(new Exception[0]);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverAggregateException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerExceptions">The exceptions.</param>
        public DriverAggregateException(string message, IEnumerable<Exception> innerExceptions)
            : this(message, (innerExceptions == null) ? null : new List<Exception>(innerExceptions))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverAggregateException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The exception.</param>
        public DriverAggregateException(string message, Exception innerException)
            : base(message, innerException)
        {
            // A single inner exception must be given; this overload does not accept null.
            if (innerException == null)
            {
                throw new ArgumentNullException("innerException");
            }
            m_innerExceptions = new ReadOnlyCollection<Exception>(new Exception[] { innerException });
        }

        /// <summary>
        /// All list-taking constructors end here; the first element also becomes the base
        /// InnerException, so GetBaseException and standard handlers see it.
        /// </summary>
        private DriverAggregateException(string message, IList<Exception> innerExceptions)
            : base(message, ((innerExceptions != null) && (innerExceptions.Count > 0)) ? innerExceptions[0] : null)
        {
            if (innerExceptions == null)
            {
                throw new ArgumentNullException("innerExceptions");
            }

            // Copies into a private array so later changes to the caller's list cannot alter this
            // exception, and rejects null entries up front.
            Exception[] copies = new Exception[innerExceptions.Count];
            for (int i = 0; i < copies.Length; i++)
            {
                copies[i] = innerExceptions[i];
                if (copies[i] == null)
                {
                    throw new ArgumentException("An element of innerExceptions was null.");
                }
            }
            m_innerExceptions = new ReadOnlyCollection<Exception>(copies);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverAggregateException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerExceptions">The exceptions.</param>
        public DriverAggregateException(string message, params Exception[] innerExceptions)
            : this(message, (IList<Exception>)innerExceptions)
        {
        }

        /// <summary>
        /// Flattens this instance.
        /// </summary>
        /// <returns></returns>
        public DriverAggregateException Flatten()
        {
            List<Exception> innerExceptions = new List<Exception>();
            List<DriverAggregateException> aggregates = new List<DriverAggregateException>() { this };
            int index = 0;

            // Breadth-first walk: nested aggregates are appended to the queue, so every depth is
            // unwrapped without recursion; leaves keep their order.
            while (aggregates.Count > index)
            {
                IList<Exception> currentInner = aggregates[index++].InnerExceptions;
                for (int i = 0; i < currentInner.Count; i++)
                {
                    Exception item = currentInner[i];
                    if (item != null)
                    {
                        DriverAggregateException aggregate = item as DriverAggregateException;
                        if (aggregate != null)
                        {
                            aggregates.Add(aggregate);
                        }
                        else
                        {
                            innerExceptions.Add(item);
                        }
                    }
                }
            }
            // Flatten keeps this message and always returns a new instance, even when nothing was
            // nested.
            return new DriverAggregateException(Message, innerExceptions);
        }

        /// <summary>
        /// Returns the <see cref="T:System.Exception"/> that is the root cause of this exception.
        /// </summary>
        /// <returns>
        /// Returns the <see cref="T:System.Exception"/> that is the root cause of this exception.
        /// </returns>
        public override Exception GetBaseException()
        {
            Exception innerException = this;
            DriverAggregateException aggregate = this;
            // Descends only while an aggregate holds exactly one inner exception; with zero or
            // several it stops and returns that aggregate.
            while ((aggregate != null) && (aggregate.InnerExceptions.Count == 1))
            {
                // For a single-item aggregate the base InnerException equals that item, set by the
                // private constructor.
                innerException = innerException.InnerException;
                aggregate = innerException as DriverAggregateException;
            }
            return innerException;
        }

        /// <summary>
        /// Handles the specified predicate.
        /// </summary>
        /// <param name="predicate">The predicate.</param>
        /// <exception cref="DriverAggregateException"/>
        public void Handle(Func<Exception, bool> predicate)
        {
            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }

            List<Exception> unhandled = null;
            for (int i = 0; i < m_innerExceptions.Count; i++)
            {
                // Inner exceptions the predicate accepts count as handled; the rest are collected
                // and rethrown together.
                if (!predicate(m_innerExceptions[i]))
                {
                    if (unhandled == null)
                    {
                        unhandled = new List<Exception>();
                    }
                    unhandled.Add(m_innerExceptions[i]);
                }
            }
            // Nothing is thrown when every exception was handled or the list is empty.
            if (unhandled != null)
            {
                throw new DriverAggregateException(Message, unhandled);
            }
        }

        /// <summary>
        /// Creates and returns a string representation of the current exception.
        /// </summary>
        /// <returns>
        /// A string representation of the current exception.
        /// </returns>
        public override string ToString()
        {
            string text = base.ToString();
            for (int i = 0; i < m_innerExceptions.Count; i++)
            {
                object[] args = new object[] { text, Environment.NewLine, i, m_innerExceptions[i], "<---", Environment.NewLine };
                // Invariant culture keeps the index formatting stable across locales; each inner
                // exception is appended with its position.
                text = string.Format(CultureInfo.InvariantCulture, "{0}{1}---> (Inner Exception #{2}) {3}{4}{5}", args);
            }
            return text;
        }

        /// <summary>
        /// Gets the inner exceptions.
        /// </summary>
        /// <value>The inner exceptions.</value>
        public ReadOnlyCollection<Exception> InnerExceptions
        {
            get { return m_innerExceptions; }
        }
    }
}
