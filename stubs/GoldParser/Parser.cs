// Stands in for the GOLD parser engine's Parser: a DFA tokenizer and LALR(1) driver over a loaded Grammar.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GoldParser
{
    /// <summary>What one call of <see cref="Parser.Parse"/> ended with.</summary>
    public enum ParseMessage
    {
        Empty,
        TokenRead,
        Reduction,
        Accept,
        NotLoadedError,
        LexicalError,
        SyntaxError,
        CommentError,
        InternalError
    }

    /// <summary>Reads tokens from a text and reports each token read and each reduction to the caller.</summary>
    public class Parser
    {
        private sealed class Token
        {
            public Symbol Symbol;
            public string Text;
            public int Line;
            public int Column;
            public int State;
            public object SyntaxNode;
        }

        private readonly string text;
        private readonly Grammar grammar;
        private readonly Stack<Token> stack = new Stack<Token>();
        private readonly Stack<Token> input = new Stack<Token>();
        private int position;
        private int line = 1;
        private int column = 1;
        private Token token;
        private object[] reductionNodes = new object[0];

        public Parser(TextReader source, Grammar grammar)
        {
            this.text = source.ReadToEnd();
            this.grammar = grammar;
            stack.Push(new Token { State = grammar.InitialLalrState });
        }

        /// <summary>Gets or sets whether a rule reducing to one nonterminal is passed over silently.</summary>
        public bool TrimReductions { get; set; }

        public string TokenText { get { return token.Text; } }

        public int TokenLineNumber { get { return token.Line; } }

        public int TokenLinePosition { get { return token.Column; } }

        public int TokenLength { get { return token.Text == null ? 0 : token.Text.Length; } }

        public Symbol TokenSymbol { get { return token.Symbol; } }

        /// <summary>Gets or sets the caller's node for the token just read or the rule just reduced.</summary>
        public object TokenSyntaxNode
        {
            get { return token.SyntaxNode; }
            set { token.SyntaxNode = value; }
        }

        public Rule ReductionRule { get; private set; }

        public int ReductionCount { get { return reductionNodes.Length; } }

        public object GetReductionSyntaxNode(int index)
        {
            return reductionNodes[index];
        }

        /// <summary>The terminals the parser would have taken in its present state.</summary>
        public Symbol[] GetExpectedTokens()
        {
            return grammar.LalrStates[stack.Peek().State].Actions.Keys
                .Select(i => grammar.Symbols[i])
                .Where(s => s.SymbolType == SymbolType.Terminal || s.SymbolType == SymbolType.End)
                .ToArray();
        }

        public ParseMessage Parse()
        {
            while (true)
            {
                if (input.Count == 0)
                {
                    token = ReadToken();
                    switch (token.Symbol.SymbolType)
                    {
                        case SymbolType.WhiteSpace:
                            continue;
                        case SymbolType.CommentLine:
                            SkipTo("\n", false);
                            continue;
                        case SymbolType.CommentStart:
                            if (!SkipBlockComment())
                            {
                                return ParseMessage.CommentError;
                            }
                            continue;
                        case SymbolType.Error:
                            return ParseMessage.LexicalError;
                    }
                    input.Push(token);
                    return ParseMessage.TokenRead;
                }

                token = input.Peek();
                KeyValuePair<LalrAction, int> action;
                if (!grammar.LalrStates[stack.Peek().State].Actions.TryGetValue(token.Symbol.Index, out action))
                {
                    return ParseMessage.SyntaxError;
                }
                switch (action.Key)
                {
                    case LalrAction.Shift:
                        token.State = action.Value;
                        stack.Push(input.Pop());
                        break;
                    case LalrAction.Accept:
                        token = stack.Peek();
                        return ParseMessage.Accept;
                    case LalrAction.Reduce:
                        Rule rule = grammar.Rules[action.Value];
                        Token head;
                        bool trimmed = TrimReductions && rule.Rhs.Length == 1 && rule.Rhs[0].SymbolType == SymbolType.NonTerminal;
                        if (trimmed)
                        {
                            Token single = stack.Pop();
                            head = new Token { SyntaxNode = single.SyntaxNode, Line = single.Line, Column = single.Column };
                        }
                        else
                        {
                            reductionNodes = new object[rule.Rhs.Length];
                            for (int i = rule.Rhs.Length - 1; i >= 0; i--)
                            {
                                reductionNodes[i] = stack.Pop().SyntaxNode;
                            }
                            head = new Token();
                        }
                        head.Symbol = rule.Lhs;
                        KeyValuePair<LalrAction, int> jump;
                        if (!grammar.LalrStates[stack.Peek().State].Actions.TryGetValue(rule.Lhs.Index, out jump))
                        {
                            return ParseMessage.InternalError;
                        }
                        head.State = jump.Value;
                        stack.Push(head);
                        if (!trimmed)
                        {
                            ReductionRule = rule;
                            token = head;
                            return ParseMessage.Reduction;
                        }
                        break;
                    default:
                        return ParseMessage.InternalError;
                }
            }
        }

        /// <summary>Runs the DFA from the current position and takes the longest accepted match.</summary>
        private Token ReadToken()
        {
            var result = new Token { Line = line, Column = column };
            if (position >= text.Length)
            {
                result.Symbol = grammar.SymbolOfType(SymbolType.End);
                result.Text = string.Empty;
                return result;
            }
            int state = grammar.InitialDfaState;
            int acceptSymbol = -1;
            int acceptLength = 0;
            for (int length = 0; ; length++)
            {
                if (grammar.DfaStates[state].AcceptSymbol >= 0)
                {
                    acceptSymbol = grammar.DfaStates[state].AcceptSymbol;
                    acceptLength = length;
                }
                if (position + length >= text.Length)
                {
                    break;
                }
                char c = text[position + length];
                int next = -1;
                foreach (var edge in grammar.DfaStates[state].Edges)
                {
                    if (edge.Key.IndexOf(c) >= 0 || (!grammar.CaseSensitive && edge.Key.IndexOf(char.ToLowerInvariant(c)) >= 0))
                    {
                        next = edge.Value;
                        break;
                    }
                }
                if (next < 0)
                {
                    break;
                }
                state = next;
            }
            if (acceptSymbol < 0)
            {
                result.Symbol = grammar.SymbolOfType(SymbolType.Error);
                acceptLength = 1;
            }
            else
            {
                result.Symbol = grammar.Symbols[acceptSymbol];
            }
            result.Text = text.Substring(position, acceptLength);
            Advance(acceptLength);
            return result;
        }

        /// <summary>Reads tokens on inside a block comment up to its end symbol; false when the text ends first.</summary>
        private bool SkipBlockComment()
        {
            for (Token inner = ReadToken(); inner.Symbol.SymbolType != SymbolType.CommentEnd; inner = ReadToken())
            {
                if (inner.Symbol.SymbolType == SymbolType.End)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Skips past the next occurrence of the marker; false when the text ends first.</summary>
        private bool SkipTo(string marker, bool required)
        {
            int index = text.IndexOf(marker, position, StringComparison.Ordinal);
            if (index < 0)
            {
                Advance(text.Length - position);
                return !required;
            }
            Advance(index + marker.Length - position);
            return true;
        }

        private void Advance(int count)
        {
            for (int i = 0; i < count; i++, position++)
            {
                if (text[position] == '\n')
                {
                    line++;
                    column = 1;
                }
                else
                {
                    column++;
                }
            }
        }
    }
}
