/*
 * Records a span of source text as a start position and an end position, which tree nodes carry as
 * their Bounds. The constructors take the start from the first argument and the end from the
 * second. Each argument may be a node (its own Bounds is used), a token (its start or end line and
 * column) or another SourceBounds. This lets a node cover everything from its first part to its
 * last.
 */
using System;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper
{
    internal sealed class SourceBounds : ISourceBounds
    {
        #region Properties
        public SourcePosition Start
        {
            get;
            private set;
        }

        public SourcePosition End
        {
            get;
            private set;
        }

        public static SourceBounds ZeroBounds = new SourceBounds(new SourcePosition(-1, 0), new SourcePosition(0, 0));
        #endregion


        #region Construction & Destruction Functions
        /// <summary>
        /// Leaves Start and End at their default values.
        /// </summary>
        public SourceBounds()
        {
        }

        private SourceBounds(SourcePosition start, SourcePosition end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// Copies both ends of one node's bounds.
        /// </summary>
        public SourceBounds(Node startEnd)
        {
            this.Start = startEnd.Bounds.Start;
            this.End = startEnd.Bounds.End;
        }

        /// <summary>
        /// Spans exactly one token, from its start line and column to its end line and column.
        /// </summary>
        public SourceBounds(Token startEnd)
        {
            this.Start = new SourcePosition(startEnd.StartLine, startEnd.StartColumn);
            this.End = new SourcePosition(startEnd.EndLine, startEnd.EndColumn);
        }

        /// <summary>
        /// Only this overload checks its arguments for null and throws ArgumentNullException; the
        /// others fail when they read a member of a null argument.
        /// </summary>
        public SourceBounds(Node start, Node end)
        {
            if (start == null)
                throw new ArgumentNullException("start");

            if (end == null)
                throw new ArgumentNullException("end");

            this.Start = start.Bounds.Start;
            this.End = end.Bounds.End;
        }

        public SourceBounds(Token start, Node end)
        {
            this.Start = new SourcePosition(start.StartLine, start.StartColumn);
            this.End = end.Bounds.End;
        }

        public SourceBounds(Node start, Token end)
        {
            this.Start = start.Bounds.Start;
            this.End = new SourcePosition(end.EndLine, end.EndColumn);
        }

        public SourceBounds(Token start, Token end)
        {
            this.Start = new SourcePosition(start.StartLine, start.StartColumn);
            this.End = new SourcePosition(end.EndLine, end.EndColumn);
        }

        /// <summary>
        /// Joins two spans: a start span at 3:5–3:9 and an end span at 7:1–7:2 give 3:5 to 7:2, so
        /// the first span's end and the second span's start are ignored.
        /// </summary>
        public SourceBounds(SourceBounds start, SourceBounds end)
        {
            this.Start = start.Start;
            this.End = end.End;
        }
        #endregion


        #region Public & Internal Functions
        /// <summary>
        /// These accessors unpack Start and End into separate line and column numbers.
        /// </summary>
        public int StartLine
        {
            get
            {
                return Start.Line;
            }
        }

        public int StartColumn
        {
            get
            {
                return Start.Column;
            }
        }

        public int EndLine
        {
            get
            {
                return End.Line;
            }
        }

        public int EndColumn
        {
            get
            {
                return End.Column;
            }
        }
        #endregion
    }
}
