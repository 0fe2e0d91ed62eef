// Stands in for the GOLD parser builder's symbol and rule tables: numbers the symbols and rules
// the way the compiled tables number them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GoldParser.Builder
{
    /// <summary>The symbol kinds as the table stores them (the engine's SymbolType).</summary>
    internal enum SymbolKind
    {
        NonTerminal = 0,
        Terminal = 1,
        WhiteSpace = 2,
        End = 3,
        CommentStart = 4,
        CommentEnd = 5,
        CommentLine = 6,
        Error = 7
    }

    internal sealed class BuiltSymbol
    {
        public int Index;
        public string Name;
        public SymbolKind Kind;
        public RegexNode Regex;
    }

    internal sealed class BuiltRule
    {
        public int Index;
        public BuiltSymbol Lhs;
        public BuiltSymbol[] Rhs;
    }

    /// <summary>
    /// The symbols numbered as the tables number them: EOF and Error, the whitespace and comment
    /// symbols, then the terminals, then the nonterminals, each group sorted by name (see
    /// <see cref="Compare"/>). Literals written in rules ('begin', ';') are terminals named by their
    /// text. Rules keep the order they are written in.
    /// </summary>
    internal sealed class SymbolTable
    {
        public readonly List<BuiltSymbol> Symbols = new List<BuiltSymbol>();
        public readonly List<BuiltRule> Rules = new List<BuiltRule>();
        public BuiltSymbol StartSymbol;

        public SymbolTable(GrammarSource source)
        {
            var terminals = new Dictionary<string, BuiltSymbol>(StringComparer.Ordinal);
            terminals["EOF"] = new BuiltSymbol { Name = "EOF", Kind = SymbolKind.End };
            terminals["Error"] = new BuiltSymbol { Name = "Error", Kind = SymbolKind.Error };
            foreach (var definition in source.Terminals)
            {
                terminals[definition.Name] = new BuiltSymbol { Name = definition.Name, Kind = KindOf(definition.Name), Regex = definition.Regex };
            }
            var nonterminals = new Dictionary<string, BuiltSymbol>(StringComparer.Ordinal);
            foreach (var rule in source.Rules)
            {
                if (!nonterminals.ContainsKey(rule.Lhs))
                {
                    nonterminals[rule.Lhs] = new BuiltSymbol { Name = rule.Lhs, Kind = SymbolKind.NonTerminal };
                }
            }
            foreach (var reference in source.Rules.SelectMany(r => r.Rhs).Where(s => s.IsLiteral && !terminals.ContainsKey(s.Name)))
            {
                terminals[reference.Name] = new BuiltSymbol { Name = reference.Name, Kind = SymbolKind.Terminal, Regex = GrammarSource.Literal(reference.Name) };
            }

            Symbols.AddRange(terminals.Values.OrderBy(s => GroupOf(s.Kind)).ThenBy(s => s.Name, Comparer<string>.Create(Compare)));
            Symbols.AddRange(nonterminals.Values.OrderBy(s => s.Name, Comparer<string>.Create(Compare)));
            for (int i = 0; i < Symbols.Count; i++)
            {
                Symbols[i].Index = i;
            }

            foreach (var rule in source.Rules)
            {
                var rhs = rule.Rhs.Select(s =>
                {
                    BuiltSymbol symbol;
                    if (!(s.IsNonterminal ? nonterminals : terminals).TryGetValue(s.Name, out symbol))
                    {
                        throw new GrammarException(string.Format("<{0}> uses undefined symbol {1}", rule.Lhs, s.IsNonterminal ? "<" + s.Name + ">" : s.Name));
                    }
                    return symbol;
                }).ToArray();
                Rules.Add(new BuiltRule { Index = Rules.Count, Lhs = nonterminals[rule.Lhs], Rhs = rhs });
            }

            string start = source.Parameter("Start Symbol").Trim('<', '>', ' ');
            if (!nonterminals.TryGetValue(start, out StartSymbol))
            {
                throw new GrammarException("Start Symbol <" + start + "> has no rules");
            }
        }

        public IEnumerable<BuiltSymbol> Terminals
        {
            get { return Symbols.Where(s => s.Kind != SymbolKind.NonTerminal); }
        }

        public BuiltSymbol End
        {
            get { return Symbols.First(s => s.Kind == SymbolKind.End); }
        }

        private static SymbolKind KindOf(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "WHITESPACE": return SymbolKind.WhiteSpace;
                case "COMMENT START": return SymbolKind.CommentStart;
                case "COMMENT END": return SymbolKind.CommentEnd;
                case "COMMENT LINE": return SymbolKind.CommentLine;
                default: return SymbolKind.Terminal;
            }
        }

        private static int GroupOf(SymbolKind kind)
        {
            switch (kind)
            {
                case SymbolKind.End: return 0;
                case SymbolKind.Error: return 1;
                case SymbolKind.WhiteSpace: return 2;
                case SymbolKind.Terminal: return 4;
                default: return 3;
            }
        }

        /// <summary>
        /// Orders names as the original builder's tables do (Windows' word sort): '-' first, then
        /// the punctuation marks, then the signs + &lt; = &gt;, then digits and letters without
        /// regard to case; a name that is the start of another comes first.
        /// </summary>
        public static int Compare(string a, string b)
        {
            for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
            {
                int difference = Rank(a[i]) - Rank(b[i]);
                if (difference != 0)
                {
                    return difference;
                }
            }
            return a.Length - b.Length;
        }

        private static int Rank(char c)
        {
            if (c == '-')
            {
                return 0;
            }
            if (char.IsLetterOrDigit(c))
            {
                return 0x30000 + char.ToLowerInvariant(c);
            }
            if ("+<=>".IndexOf(c) >= 0)
            {
                return 0x20000 + c;
            }
            return 0x10000 + c;
        }
    }
}
