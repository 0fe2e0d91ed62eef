// Stands in for the GOLD parser builder's tokenizer construction: the terminals' regular
// expressions become one NFA, and subset construction turns it into the DFA the engine runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GoldParser.Builder
{
    /// <summary>
    /// Builds the tokenizer's DFA. Each terminal with a regular expression becomes an NFA fragment
    /// ending in a state that accepts it, and all fragments are reached by empty moves from one
    /// root. When the grammar is not case sensitive, literal character sets take both cases.
    /// Characters in the same edge sets form one class, and subset construction runs breadth-first
    /// over the classes, with one DFA state per sorted set of NFA ids. A state's edges merge the
    /// classes that lead to the same target, and each edge's text is kept once in CharSets.
    /// AcceptOf keeps only literal terminals when several match, and throws unless one remains.
    /// </summary>
    internal sealed class DfaStateData
    {
        public int Index;
        public BuiltSymbol Accept;
        /// <summary>Each edge: the characters it takes (as one string) and the state it leads to.</summary>
        public readonly List<KeyValuePair<string, int>> Edges = new List<KeyValuePair<string, int>>();
    }

    /// <summary>
    /// Builds the tokenizer's DFA. Where one text matches several terminals, a terminal written as
    /// fixed strings (a keyword, an operator, a unit symbol) wins over one with sets or repetition
    /// (Identifier); any other tie is a lexical conflict.
    /// </summary>
    internal sealed class TokenizerBuilder
    {
        private sealed class NfaState
        {
            public readonly List<KeyValuePair<ISet<char>, NfaState>> Edges = new List<KeyValuePair<ISet<char>, NfaState>>();
            public readonly List<NfaState> Empty = new List<NfaState>();
            public BuiltSymbol Accept;
            public int Id;
        }

        private readonly List<NfaState> nfa = new List<NfaState>();
        private readonly bool caseSensitive;

        public readonly List<DfaStateData> States = new List<DfaStateData>();

        /// <summary>The edges' character sets, each once, in the order they were first used.</summary>
        public readonly List<string> CharSets = new List<string>();

        public TokenizerBuilder(GrammarSource source, SymbolTable symbols)
        {
            caseSensitive = source.CaseSensitive;
            var root = NewState();
            foreach (var terminal in symbols.Terminals.Where(t => t.Regex != null))
            {
                var end = NewState();
                end.Accept = terminal;
                root.Empty.Add(Build(terminal.Regex, end));
            }
            BuildDfa(root);
        }

        private NfaState NewState()
        {
            var state = new NfaState { Id = nfa.Count };
            nfa.Add(state);
            return state;
        }

        /// <summary>Builds the NFA of a regular expression leading to <paramref name="next"/> and returns its start.</summary>
        private NfaState Build(RegexNode node, NfaState next)
        {
            var chars = node as CharNode;
            if (chars != null)
            {
                var start = NewState();
                ISet<char> set = chars.Chars;
                if (!caseSensitive && chars.Literal)
                {
                    set = new SortedSet<char>(set.SelectMany(c => new[] { char.ToLowerInvariant(c), char.ToUpperInvariant(c) }));
                }
                start.Edges.Add(new KeyValuePair<ISet<char>, NfaState>(set, next));
                return start;
            }
            var sequence = node as SequenceNode;
            if (sequence != null)
            {
                for (int i = sequence.Items.Count - 1; i >= 0; i--)
                {
                    next = Build(sequence.Items[i], next);
                }
                return next;
            }
            var alternation = node as AlternationNode;
            if (alternation != null)
            {
                var start = NewState();
                foreach (var choice in alternation.Choices)
                {
                    start.Empty.Add(Build(choice, next));
                }
                return start;
            }
            var repeat = (RepeatNode)node;
            var loop = NewState();
            var body = Build(repeat.Item, repeat.Many ? loop : next);
            loop.Empty.Add(body);
            if (repeat.Optional || repeat.Many)
            {
                loop.Empty.Add(next);
            }
            if (repeat.Optional)
            {
                return loop;
            }
            // x+ : once through the body, then the loop.
            return Build(repeat.Item, loop);
        }

        private static SortedSet<int> Closure(IEnumerable<NfaState> states)
        {
            var result = new SortedSet<int>();
            var work = new Stack<NfaState>(states);
            while (work.Count > 0)
            {
                var state = work.Pop();
                if (result.Add(state.Id))
                {
                    foreach (var next in state.Empty)
                    {
                        work.Push(next);
                    }
                }
            }
            return result;
        }

        private void BuildDfa(NfaState root)
        {
            // Characters that no set tells apart form one class; the DFA is built over the classes.
            var setIds = new Dictionary<ISet<char>, int>();
            foreach (var edge in nfa.SelectMany(s => s.Edges))
            {
                if (!setIds.ContainsKey(edge.Key))
                {
                    setIds[edge.Key] = setIds.Count;
                }
            }
            var classOf = new Dictionary<char, string>();
            foreach (var set in setIds)
            {
                foreach (char c in set.Key)
                {
                    string signature;
                    classOf.TryGetValue(c, out signature);
                    classOf[c] = signature + "," + set.Value;
                }
            }
            var classes = classOf.GroupBy(p => p.Value).Select(g => g.Select(p => p.Key).OrderBy(c => c).ToArray()).ToList();

            var index = new Dictionary<string, DfaStateData>();
            var members = new List<SortedSet<int>>();
            var work = new Queue<DfaStateData>();
            Func<SortedSet<int>, DfaStateData> stateOf = set =>
            {
                string key = string.Join(",", set);
                DfaStateData state;
                if (!index.TryGetValue(key, out state))
                {
                    state = new DfaStateData { Index = States.Count, Accept = AcceptOf(set) };
                    index[key] = state;
                    States.Add(state);
                    members.Add(set);
                    work.Enqueue(state);
                }
                return state;
            };
            stateOf(Closure(new[] { root }));

            var charSetIndex = new Dictionary<string, int>();
            while (work.Count > 0)
            {
                var state = work.Dequeue();
                var targets = new SortedDictionary<int, List<char>>();
                foreach (var chars in classes)
                {
                    char sample = chars[0];
                    var moved = members[state.Index].Select(id => nfa[id])
                        .SelectMany(s => s.Edges).Where(e => e.Key.Contains(sample)).Select(e => e.Value).ToList();
                    if (moved.Count == 0)
                    {
                        continue;
                    }
                    var target = stateOf(Closure(moved));
                    List<char> list;
                    if (!targets.TryGetValue(target.Index, out list))
                    {
                        targets[target.Index] = list = new List<char>();
                    }
                    list.AddRange(chars);
                }
                foreach (var target in targets)
                {
                    string text = new string(target.Value.OrderBy(c => c).ToArray());
                    int set;
                    if (!charSetIndex.TryGetValue(text, out set))
                    {
                        charSetIndex[text] = set = CharSets.Count;
                        CharSets.Add(text);
                    }
                    state.Edges.Add(new KeyValuePair<string, int>(text, target.Key));
                }
            }
        }

        private BuiltSymbol AcceptOf(IEnumerable<int> set)
        {
            var accepted = set.Select(id => nfa[id].Accept).Where(a => a != null).Distinct().ToList();
            if (accepted.Count > 1)
            {
                accepted = accepted.Where(a => a.Regex.IsLiteral).ToList();
                if (accepted.Count != 1)
                {
                    throw new GrammarException("Lexical conflict: one text is accepted by " +
                        string.Join(" and ", set.Select(id => nfa[id].Accept).Where(a => a != null).Select(a => a.Name).Distinct()));
                }
            }
            return accepted.FirstOrDefault();
        }
    }
}
