using System;
using GoldParser;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Wrapper class providing a Token's position and other useful information for defining source code position.
    /// </summary>
internal sealed class Token
{
    private readonly int line;
    private readonly int column;
    private readonly int length;
    private readonly Symbol symbol;

    /// <summary>
    /// Initializes a new instance of the <see cref="Token"/> class.
    /// </summary>
    /// <param name="text">The text.</param>
    /// <param name="line">The line.</param>
    /// <param name="column">The column.</param>
    /// <param name="length">The length.</param>
    /// <param name="symbol">The symbol.</param>
    public Token(string text, int line, int column, int length, Symbol symbol)
    {
        this.String = text;
        this.symbol = symbol;
        this.length = length;
        this.column = column;
        this.line = line;
    }

    /// <summary>
    /// Gets the token's text.
    /// </summary>
    /// <value>
    /// Source code text.
    /// </value>
    public string String { get; private set; }

    /// <summary>
    /// Gets the token's symbol.
    /// </summary>
    /// <value>The symbol.</value>
    public Symbol Symbol
    {
        get
        {
            return this.symbol;
        }
    }

    /// <summary>
    /// Gets the token's starting line.
    /// </summary>
    /// <value>The line of first character.</value>
    public int StartLine
    {
        get
        {
            return this.line;
        }
    }

    /// <summary>
    /// Gets the tokens starting column.
    /// </summary>
    /// <value>
    /// The column of first character.
    /// </value>
    public int StartColumn
    {
        get
        {
            return this.column;
        }
    }

    /// <summary>
    /// Gets the token's ending line.
    /// </summary>
    /// <value>The line of the last character.</value>
    public int EndLine
    {
        get
        {
            // A token never spans lines, so its ending line is always its starting line.
            return this.StartLine;
        }
    }

    /// <summary>
    /// Gets the token's ending column.
    /// </summary>
    /// <value>The column of the last character.</value>
    public int EndColumn
    {
        get
        {
            // Column after the last character: a token at column 4 with length 3 gives 7.
            return this.column + this.length;
        }
    }
}
}
