using System;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// A node of the abstract syntax tree as seen from outside the library; the library casts it
    /// back to <see cref="Node"/> to visit it.
    /// </summary>
    public interface INode : IDisposable
    {
    }
}
