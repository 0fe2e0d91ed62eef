// Stands in for the GOLD parser builder's LALR(1) construction: LR(0) states with lookaheads
// propagated to a fixed point, then shift, reduce, goto and accept actions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GoldParser.Builder
{
    /// <summary>
    /// Builds LALR(1) tables in its constructor. Nullable symbols and FIRST sets are repeated over
    /// the rules until nothing grows. LR(0) states then grow breadth-first from the added start
    /// item (rule -1, dot 0), with one state per kernel sorted by rule and dot. Lookaheads begin as
    /// the end symbol on that item and are carried through each state's LR(1) closure into the
    /// kernels its transitions reach, until no set grows. Shifts and gotos come from the
    /// transitions, then reduce or accept on each lookahead of a finished item. Every clash with a
    /// different action is collected, and all are thrown as one GrammarException.
    /// </summary>
    internal enum LalrActionKind
    {
        Shift = 1,
        Reduce = 2,
        Goto = 3,
        Accept = 4
    }

    internal sealed class LalrStateData
    {
        public int Index;
        /// <summary>Kernel items as (rule, dot); rule -1 is the added start rule S' ::= &lt;Start&gt;.</summary>
        public List<KeyValuePair<int, int>> Kernel;
        public readonly Dictionary<BuiltSymbol, int> Transitions = new Dictionary<BuiltSymbol, int>();
        public readonly SortedDictionary<int, KeyValuePair<LalrActionKind, int>> Actions = new SortedDictionary<int, KeyValuePair<LalrActionKind, int>>();
    }

    /// <summary>Builds the LALR(1) states; a shift-reduce or reduce-reduce conflict is an error.</summary>
    internal sealed class LalrBuilder
    {
        private readonly SymbolTable symbols;
        private readonly Dictionary<BuiltSymbol, List<BuiltRule>> rulesOf;
        private readonly HashSet<BuiltSymbol> nullable = new HashSet<BuiltSymbol>();
        private readonly Dictionary<BuiltSymbol, HashSet<int>> first = new Dictionary<BuiltSymbol, HashSet<int>>();

        public readonly List<LalrStateData> States = new List<LalrStateData>();

        public LalrBuilder(SymbolTable symbols)
        {
            this.symbols = symbols;
            rulesOf = symbols.Symbols.Where(s => s.Kind == SymbolKind.NonTerminal)
                .ToDictionary(s => s, s => symbols.Rules.Where(r => r.Lhs == s).ToList());
            ComputeFirst();
            BuildStates();
            var lookaheads = ComputeLookaheads();
            BuildActions(lookaheads);
        }

        private BuiltSymbol[] Rhs(int rule)
        {
            return rule < 0 ? new[] { symbols.StartSymbol } : symbols.Rules[rule].Rhs;
        }

        private void ComputeFirst()
        {
            foreach (var symbol in symbols.Symbols)
            {
                first[symbol] = symbol.Kind == SymbolKind.NonTerminal ? new HashSet<int>() : new HashSet<int> { symbol.Index };
            }
            for (bool changed = true; changed; )
            {
                changed = false;
                foreach (var rule in symbols.Rules)
                {
                    foreach (var symbol in rule.Rhs)
                    {
                        int before = first[rule.Lhs].Count;
                        first[rule.Lhs].UnionWith(first[symbol]);
                        changed |= first[rule.Lhs].Count != before;
                        if (!nullable.Contains(symbol))
                        {
                            break;
                        }
                    }
                    if (rule.Rhs.All(nullable.Contains) && nullable.Add(rule.Lhs))
                    {
                        changed = true;
                    }
                }
            }
        }

        /// <summary>The LR(0) closure of a kernel: the kernel items and every rule of a nonterminal after a dot.</summary>
        private List<KeyValuePair<int, int>> Closure(IEnumerable<KeyValuePair<int, int>> kernel)
        {
            var items = new List<KeyValuePair<int, int>>(kernel);
            var added = new HashSet<BuiltSymbol>();
            for (int i = 0; i < items.Count; i++)
            {
                var rhs = Rhs(items[i].Key);
                if (items[i].Value < rhs.Length && rhs[items[i].Value].Kind == SymbolKind.NonTerminal && added.Add(rhs[items[i].Value]))
                {
                    items.AddRange(rulesOf[rhs[items[i].Value]].Select(r => new KeyValuePair<int, int>(r.Index, 0)));
                }
            }
            return items;
        }

        private void BuildStates()
        {
            var index = new Dictionary<string, LalrStateData>();
            Func<List<KeyValuePair<int, int>>, LalrStateData> stateOf = kernel =>
            {
                string key = string.Join(";", kernel.Select(k => k.Key + "." + k.Value));
                LalrStateData state;
                if (!index.TryGetValue(key, out state))
                {
                    state = new LalrStateData { Index = States.Count, Kernel = kernel };
                    index[key] = state;
                    States.Add(state);
                }
                return state;
            };
            stateOf(new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(-1, 0) });
            for (int s = 0; s < States.Count; s++)
            {
                var state = States[s];
                var moves = new List<BuiltSymbol>();
                var kernels = new Dictionary<BuiltSymbol, List<KeyValuePair<int, int>>>();
                foreach (var item in Closure(state.Kernel))
                {
                    var rhs = Rhs(item.Key);
                    if (item.Value >= rhs.Length)
                    {
                        continue;
                    }
                    var symbol = rhs[item.Value];
                    if (!kernels.ContainsKey(symbol))
                    {
                        kernels[symbol] = new List<KeyValuePair<int, int>>();
                        moves.Add(symbol);
                    }
                    kernels[symbol].Add(new KeyValuePair<int, int>(item.Key, item.Value + 1));
                }
                foreach (var symbol in moves)
                {
                    state.Transitions[symbol] = stateOf(kernels[symbol].OrderBy(k => k.Key).ThenBy(k => k.Value).ToList()).Index;
                }
            }
        }

        /// <summary>The LR(1) closure of a state's kernel under the given kernel lookaheads.</summary>
        private Dictionary<KeyValuePair<int, int>, HashSet<int>> Closure(LalrStateData state, Dictionary<KeyValuePair<int, int>, HashSet<int>> kernelLookaheads)
        {
            var items = new Dictionary<KeyValuePair<int, int>, HashSet<int>>();
            var work = new Queue<KeyValuePair<int, int>>();
            foreach (var item in state.Kernel)
            {
                items[item] = new HashSet<int>(kernelLookaheads[item]);
                work.Enqueue(item);
            }
            while (work.Count > 0)
            {
                var item = work.Dequeue();
                var rhs = Rhs(item.Key);
                if (item.Value >= rhs.Length || rhs[item.Value].Kind != SymbolKind.NonTerminal)
                {
                    continue;
                }
                // Lookaheads of B ::= .x for A ::= a.Bb with lookaheads L: FIRST(b), and L when b can be empty.
                var lookahead = new HashSet<int>();
                int i = item.Value + 1;
                for (; i < rhs.Length; i++)
                {
                    lookahead.UnionWith(first[rhs[i]]);
                    if (!nullable.Contains(rhs[i]))
                    {
                        break;
                    }
                }
                if (i == rhs.Length)
                {
                    lookahead.UnionWith(items[item]);
                }
                foreach (var rule in rulesOf[rhs[item.Value]])
                {
                    var next = new KeyValuePair<int, int>(rule.Index, 0);
                    HashSet<int> existing;
                    if (!items.TryGetValue(next, out existing))
                    {
                        items[next] = new HashSet<int>(lookahead);
                        work.Enqueue(next);
                    }
                    else if (!lookahead.IsSubsetOf(existing))
                    {
                        existing.UnionWith(lookahead);
                        work.Enqueue(next);
                    }
                }
            }
            return items;
        }

        private List<Dictionary<KeyValuePair<int, int>, HashSet<int>>> ComputeLookaheads()
        {
            var kernelLookaheads = States.Select(s => s.Kernel.ToDictionary(k => k, k => new HashSet<int>())).ToList();
            kernelLookaheads[0][new KeyValuePair<int, int>(-1, 0)].Add(symbols.End.Index);
            for (bool changed = true; changed; )
            {
                changed = false;
                foreach (var state in States)
                {
                    foreach (var item in Closure(state, kernelLookaheads[state.Index]))
                    {
                        var rhs = Rhs(item.Key.Key);
                        if (item.Key.Value >= rhs.Length)
                        {
                            continue;
                        }
                        var target = kernelLookaheads[state.Transitions[rhs[item.Key.Value]]][new KeyValuePair<int, int>(item.Key.Key, item.Key.Value + 1)];
                        int before = target.Count;
                        target.UnionWith(item.Value);
                        changed |= target.Count != before;
                    }
                }
            }
            return kernelLookaheads;
        }

        private void BuildActions(List<Dictionary<KeyValuePair<int, int>, HashSet<int>>> kernelLookaheads)
        {
            var conflicts = new List<string>();
            foreach (var state in States)
            {
                foreach (var transition in state.Transitions)
                {
                    var kind = transition.Key.Kind == SymbolKind.NonTerminal ? LalrActionKind.Goto : LalrActionKind.Shift;
                    state.Actions[transition.Key.Index] = new KeyValuePair<LalrActionKind, int>(kind, transition.Value);
                }
                foreach (var item in Closure(state, kernelLookaheads[state.Index]))
                {
                    if (item.Key.Value < Rhs(item.Key.Key).Length)
                    {
                        continue;
                    }
                    var action = item.Key.Key < 0
                        ? new KeyValuePair<LalrActionKind, int>(LalrActionKind.Accept, 0)
                        : new KeyValuePair<LalrActionKind, int>(LalrActionKind.Reduce, item.Key.Key);
                    foreach (int lookahead in item.Value.OrderBy(i => i))
                    {
                        KeyValuePair<LalrActionKind, int> existing;
                        if (state.Actions.TryGetValue(lookahead, out existing) && !existing.Equals(action))
                        {
                            conflicts.Add(string.Format("state {0} on {1}: {2} {3} against {4} {5}", state.Index, symbols.Symbols[lookahead].Name,
                                existing.Key, Describe(existing), action.Key, Describe(action)));
                            continue;
                        }
                        state.Actions[lookahead] = action;
                    }
                }
            }
            if (conflicts.Count > 0)
            {
                throw new GrammarException("LALR conflicts:" + Environment.NewLine + string.Join(Environment.NewLine, conflicts));
            }
        }

        private string Describe(KeyValuePair<LalrActionKind, int> action)
        {
            if (action.Key != LalrActionKind.Reduce)
            {
                return action.Value.ToString();
            }
            var rule = symbols.Rules[action.Value];
            return string.Format("<{0}> ::= {1}", rule.Lhs.Name, string.Join(" ", rule.Rhs.Select(s => s.Kind == SymbolKind.NonTerminal ? "<" + s.Name + ">" : s.Name)));
        }
    }
}
