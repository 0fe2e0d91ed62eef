using System;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	/// <summary>
	/// Provides read-only access to the abstract syntax tree of a S2 script.
	/// </summary>
	public interface ISyntaxTree : IDisposable
	{
		/// <summary>
		/// Gets the root of the tree at the 'Program' node.
		/// </summary>
		INode Root { get; }
	}
}
