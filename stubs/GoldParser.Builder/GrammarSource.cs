// Stands in for the GOLD parser builder's reader of the grammar meta-language (.grm): parameters,
// character sets, terminal definitions (regular expressions) and rules.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GoldParser.Builder
{
    /// <summary>A regular expression of a terminal definition.</summary>
    internal abstract class RegexNode
    {
        /// <summary>Whether the expression only spells fixed strings (no sets, no repetition).</summary>
        public abstract bool IsLiteral { get; }
    }

    /// <summary>One character out of a set; a literal character is a set of one.</summary>
    internal sealed class CharNode : RegexNode
    {
        public CharNode(ISet<char> chars, bool literal)
        {
            Chars = chars;
            Literal = literal;
        }

        public ISet<char> Chars { get; private set; }

        public bool Literal { get; private set; }

        public override bool IsLiteral { get { return Literal; } }
    }

    internal sealed class SequenceNode : RegexNode
    {
        public readonly List<RegexNode> Items = new List<RegexNode>();

        public override bool IsLiteral { get { return Items.All(i => i.IsLiteral); } }
    }

    internal sealed class AlternationNode : RegexNode
    {
        public readonly List<RegexNode> Choices = new List<RegexNode>();

        public override bool IsLiteral { get { return Choices.All(c => c.IsLiteral); } }
    }

    /// <summary>x* (Optional and Many), x+ (Many) or x? (Optional).</summary>
    internal sealed class RepeatNode : RegexNode
    {
        public RegexNode Item;
        public bool Optional;
        public bool Many;

        public override bool IsLiteral { get { return false; } }
    }

    internal sealed class TerminalDefinition
    {
        public string Name;
        public RegexNode Regex;
    }

    /// <summary>A symbol as a rule names it: &lt;Nonterminal&gt;, 'literal' or a terminal's name.</summary>
    internal sealed class SymbolReference
    {
        public bool IsNonterminal;
        public bool IsLiteral;
        public string Name;
    }

    internal sealed class RuleDefinition
    {
        public string Lhs;
        public List<SymbolReference> Rhs;
    }

    /// <summary>The content of a grammar source file.</summary>
    internal sealed class GrammarSource
    {
        public readonly Dictionary<string, string> Parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly List<TerminalDefinition> Terminals = new List<TerminalDefinition>();
        public readonly List<RuleDefinition> Rules = new List<RuleDefinition>();
        private readonly Dictionary<string, ISet<char>> sets = new Dictionary<string, ISet<char>>(StringComparer.OrdinalIgnoreCase);

        private GrammarSource()
        {
            // Only these few character sets are predefined here; the GOLD builder predefines many
            // more, and naming one of those in a grammar ends here in an "Undefined set" error
            // from ReadSetOperand.
            AddRange("HT", 9, 9);
            AddRange("LF", 10, 10);
            AddRange("VT", 11, 11);
            AddRange("FF", 12, 12);
            AddRange("CR", 13, 13);
            AddRange("Space", 32, 32);
            AddRange("NBSP", 160, 160);
            AddRange("Digit", '0', '9');
            AddRange("Letter", 'a', 'z');
            AddRange("Letter", 'A', 'Z');
            AddRange("Printable", 32, 126);
            AddRange("Printable", 160, 255);
            AddRange("Whitespace", 9, 13);
            AddRange("Whitespace", 32, 32);
            AddRange("Whitespace", 160, 160);
            sets["AlphaNumeric"] = new SortedSet<char>(sets["Letter"].Concat(sets["Digit"]));
        }

        public bool CaseSensitive
        {
            get
            {
                string value;
                // A grammar with no "Case Sensitive" parameter is read as case-sensitive in this
                // stub, whereas the GOLD builder treats a missing parameter as False.
                return !Parameters.TryGetValue("Case Sensitive", out value) || value.Equals("True", StringComparison.OrdinalIgnoreCase);
            }
        }

        public string Parameter(string name)
        {
            string value;
            return Parameters.TryGetValue(name, out value) ? value : string.Empty;
        }

        public static GrammarSource Read(string text)
        {
            var source = new GrammarSource();
            foreach (string statement in Statements(text))
            {
                source.ReadStatement(statement);
            }
            return source;
        }

        private void AddRange(string name, int first, int last)
        {
            ISet<char> set;
            if (!sets.TryGetValue(name, out set))
            {
                sets[name] = set = new SortedSet<char>();
            }
            for (int c = first; c <= last; c++)
            {
                set.Add((char)c);
            }
        }

        /// <summary>Splits the text into definitions: comments dropped, lines starting with '|' joined to the one before.</summary>
        private static IEnumerable<string> Statements(string text)
        {
            var lines = new List<string>();
            bool inBlockComment = false;
            foreach (string raw in text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = raw;
                if (inBlockComment)
                {
                    int end = line.IndexOf("*!", StringComparison.Ordinal);
                    if (end < 0)
                    {
                        continue;
                    }
                    line = line.Substring(end + 2);
                    inBlockComment = false;
                }
                line = StripComment(line, ref inBlockComment).Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                if (line[0] == '|' && lines.Count > 0)
                {
                    lines[lines.Count - 1] += " " + line;
                }
                else
                {
                    lines.Add(line);
                }
            }
            return lines;
        }

        private static string StripComment(string line, ref bool inBlockComment)
        {
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '\'')
                {
                    quoted = !quoted;
                }
                else if (line[i] == '!' && !quoted)
                {
                    inBlockComment = i + 1 < line.Length && line[i + 1] == '*' && line.IndexOf("*!", i + 2, StringComparison.Ordinal) < 0;
                    return line.Substring(0, i);
                }
            }
            return line;
        }

        private void ReadStatement(string statement)
        {
            if (statement[0] == '"')
            {
                int close = statement.IndexOf('"', 1);
                string value = AfterOperator(statement.Substring(close + 1), "=").Trim();
                Parameters[statement.Substring(1, close - 1)] = value.Length > 1 && value[0] == '\'' ? value.Substring(1, value.Length - 2) : value;
            }
            else if (statement[0] == '{')
            {
                int close = statement.IndexOf('}');
                sets[statement.Substring(1, close - 1).Trim()] = ReadSetExpression(AfterOperator(statement.Substring(close + 1), "="));
            }
            else if (statement[0] == '<')
            {
                int close = statement.IndexOf('>');
                string lhs = statement.Substring(1, close - 1).Trim();
                foreach (string alternative in SplitAlternatives(AfterOperator(statement.Substring(close + 1), "::=")))
                {
                    Rules.Add(new RuleDefinition { Lhs = lhs, Rhs = ReadRuleSymbols(alternative) });
                }
            }
            else
            {
                int equals = statement.IndexOf('=');
                if (equals <= 0)
                {
                    throw new GrammarException("Not a definition: " + statement);
                }
                int position = 0;
                string regex = statement.Substring(equals + 1);
                var node = ReadAlternation(regex, ref position);
                if (position < regex.Length)
                {
                    throw new GrammarException("Unexpected '" + regex.Substring(position) + "' in " + statement);
                }
                Terminals.Add(new TerminalDefinition { Name = statement.Substring(0, equals).Trim(), Regex = node });
            }
        }

        private static string AfterOperator(string text, string op)
        {
            text = text.TrimStart();
            if (!text.StartsWith(op, StringComparison.Ordinal))
            {
                throw new GrammarException("'" + op + "' expected before " + text);
            }
            return text.Substring(op.Length);
        }

        private static IEnumerable<string> SplitAlternatives(string text)
        {
            var current = new StringBuilder();
            bool quoted = false;
            foreach (char c in text)
            {
                if (c == '\'')
                {
                    quoted = !quoted;
                }
                if (c == '|' && !quoted)
                {
                    yield return current.ToString();
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }
            yield return current.ToString();
        }

        private static List<SymbolReference> ReadRuleSymbols(string text)
        {
            var symbols = new List<SymbolReference>();
            int i = 0;
            while (true)
            {
                while (i < text.Length && char.IsWhiteSpace(text[i]))
                {
                    i++;
                }
                if (i >= text.Length)
                {
                    return symbols;
                }
                if (text[i] == '<')
                {
                    int close = text.IndexOf('>', i);
                    symbols.Add(new SymbolReference { IsNonterminal = true, Name = text.Substring(i + 1, close - i - 1).Trim() });
                    i = close + 1;
                }
                else if (text[i] == '\'')
                {
                    symbols.Add(new SymbolReference { IsLiteral = true, Name = ReadQuoted(text, ref i) });
                }
                else
                {
                    int start = i;
                    while (i < text.Length && !char.IsWhiteSpace(text[i]))
                    {
                        i++;
                    }
                    symbols.Add(new SymbolReference { Name = text.Substring(start, i - start) });
                }
            }
        }

        /// <summary>Reads 'text' from the quote at position; '' inside stands for one quote, and '' alone is the quote character.</summary>
        private static string ReadQuoted(string text, ref int position)
        {
            var value = new StringBuilder();
            for (position++; position < text.Length; position++)
            {
                if (text[position] == '\'')
                {
                    if (position + 1 < text.Length && text[position + 1] == '\'')
                    {
                        value.Append('\'');
                        position++;
                        continue;
                    }
                    position++;
                    return value.Length == 0 ? "'" : value.ToString();
                }
                value.Append(text[position]);
            }
            throw new GrammarException("Unclosed quote in " + text);
        }

        private ISet<char> ReadSetExpression(string text)
        {
            var result = new SortedSet<char>();
            bool subtract = false;
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '+' || c == '-')
                {
                    subtract = c == '-';
                    i++;
                }
                else
                {
                    var operand = ReadSetOperand(text, ref i);
                    if (subtract)
                    {
                        result.ExceptWith(operand);
                    }
                    else
                    {
                        result.UnionWith(operand);
                    }
                }
            }
            return result;
        }

        /// <summary>{Name}, {#code} or [chars] (quotes inside brackets keep ] and the like literal).</summary>
        private ISet<char> ReadSetOperand(string text, ref int i)
        {
            if (text[i] == '{')
            {
                int close = text.IndexOf('}', i);
                string name = text.Substring(i + 1, close - i - 1).Trim();
                i = close + 1;
                ISet<char> set;
                // Only decimal {#n} codes are read here; the GOLD builder also accepts hexadecimal
                // {&hh} codes, which this stub looks up as set names and so rejects with an
                // "Undefined set" error.
                if (name.StartsWith("#", StringComparison.Ordinal))
                {
                    return new SortedSet<char> { (char)int.Parse(name.Substring(1)) };
                }
                if (!sets.TryGetValue(name, out set))
                {
                    throw new GrammarException("Undefined set {" + name + "}");
                }
                return set;
            }
            if (text[i] == '[')
            {
                var set = new SortedSet<char>();
                bool quoted = false;
                for (i++; i < text.Length && (quoted || text[i] != ']'); i++)
                {
                    if (text[i] == '\'')
                    {
                        if (i + 1 < text.Length && text[i + 1] == '\'')
                        {
                            set.Add('\'');
                            i++;
                        }
                        else
                        {
                            quoted = !quoted;
                        }
                    }
                    else
                    {
                        set.Add(text[i]);
                    }
                }
                i++;
                return set;
            }
            throw new GrammarException("Set expected at " + text.Substring(i));
        }

        private RegexNode ReadAlternation(string text, ref int i)
        {
            var alternation = new AlternationNode();
            alternation.Choices.Add(ReadSequence(text, ref i));
            while (i < text.Length && text[i] == '|')
            {
                i++;
                alternation.Choices.Add(ReadSequence(text, ref i));
            }
            return alternation.Choices.Count == 1 ? alternation.Choices[0] : alternation;
        }

        private RegexNode ReadSequence(string text, ref int i)
        {
            var sequence = new SequenceNode();
            while (true)
            {
                while (i < text.Length && char.IsWhiteSpace(text[i]))
                {
                    i++;
                }
                if (i >= text.Length || text[i] == '|' || text[i] == ')')
                {
                    return sequence;
                }
                RegexNode item;
                char c = text[i];
                if (c == '(')
                {
                    i++;
                    item = ReadAlternation(text, ref i);
                    if (i >= text.Length || text[i] != ')')
                    {
                        throw new GrammarException("')' expected in " + text);
                    }
                    i++;
                }
                else if (c == '{' || c == '[')
                {
                    item = new CharNode(ReadSetOperand(text, ref i), false);
                }
                else
                {
                    string literal;
                    if (c == '\'')
                    {
                        literal = ReadQuoted(text, ref i);
                    }
                    else
                    {
                        int start = i;
                        while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_'))
                        {
                            i++;
                        }
                        if (start == i)
                        {
                            throw new GrammarException("Unexpected '" + c + "' in " + text);
                        }
                        literal = text.Substring(start, i - start);
                    }
                    item = Literal(literal);
                }
                if (i < text.Length && (text[i] == '*' || text[i] == '+' || text[i] == '?'))
                {
                    item = new RepeatNode { Item = item, Optional = text[i] != '+', Many = text[i] != '?' };
                    i++;
                }
                sequence.Items.Add(item);
            }
        }

        public static RegexNode Literal(string text)
        {
            var sequence = new SequenceNode();
            foreach (char c in text)
            {
                sequence.Items.Add(new CharNode(new SortedSet<char> { c }, true));
            }
            return sequence;
        }
    }
}
