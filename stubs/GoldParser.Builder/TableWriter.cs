// Stands in for the GOLD parser builder's table writer: the compiled grammar table format
// ("GOLD Parser Tables/v1.0") that GoldParser.Grammar reads.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GoldParser.Builder
{
    /// <summary>
    /// Writes the header string, then records: each is 'M', the number of entries, and the entries
    /// (b byte, B boolean, I 16-bit integer, S UTF-16 string ending in 0, E empty). Records:
    /// P parameters, T table counts, C character sets, S symbols, R rules, I initial states,
    /// D DFA states, L LALR states.
    /// </summary>
    internal static class TableWriter
    {
        public static void Write(BinaryWriter output, GrammarSource source, SymbolTable symbols, TokenizerBuilder tokenizer, LalrBuilder lalr)
        {
            WriteString(output, "GOLD Parser Tables/v1.0");
            Record(output, 'P', source.Parameter("Name"), source.Parameter("Version"), source.Parameter("Author"), source.Parameter("About"),
                source.CaseSensitive, symbols.StartSymbol.Index);
            Record(output, 'T', symbols.Symbols.Count, tokenizer.CharSets.Count, symbols.Rules.Count, tokenizer.States.Count, lalr.States.Count);
            for (int i = 0; i < tokenizer.CharSets.Count; i++)
            {
                Record(output, 'C', i, tokenizer.CharSets[i]);
            }
            foreach (var symbol in symbols.Symbols)
            {
                Record(output, 'S', symbol.Index, symbol.Name, (int)symbol.Kind);
            }
            foreach (var rule in symbols.Rules)
            {
                Record(output, new object[] { 'R', rule.Index, rule.Lhs.Index, null }.Concat(rule.Rhs.Select(s => (object)s.Index)).ToArray());
            }
            Record(output, 'I', 0, 0);
            foreach (var state in tokenizer.States)
            {
                var entries = new List<object> { 'D', state.Index, state.Accept != null, state.Accept != null ? state.Accept.Index : 0, null };
                foreach (var edge in state.Edges)
                {
                    entries.AddRange(new object[] { tokenizer.CharSets.IndexOf(edge.Key), edge.Value, null });
                }
                Record(output, entries.ToArray());
            }
            foreach (var state in lalr.States)
            {
                var entries = new List<object> { 'L', state.Index, null };
                foreach (var action in state.Actions)
                {
                    entries.AddRange(new object[] { action.Key, (int)action.Value.Key, action.Value.Value, null });
                }
                Record(output, entries.ToArray());
            }
        }

        private static void Record(BinaryWriter output, params object[] entries)
        {
            output.Write((byte)'M');
            output.Write((ushort)entries.Length);
            foreach (object entry in entries)
            {
                if (entry == null)
                {
                    output.Write((byte)'E');
                }
                else if (entry is char)
                {
                    output.Write((byte)'b');
                    output.Write((byte)(char)entry);
                }
                else if (entry is bool)
                {
                    output.Write((byte)'B');
                    output.Write((byte)((bool)entry ? 1 : 0));
                }
                else if (entry is int)
                {
                    output.Write((byte)'I');
                    output.Write((ushort)(int)entry);
                }
                else
                {
                    output.Write((byte)'S');
                    WriteString(output, (string)entry);
                }
            }
        }

        private static void WriteString(BinaryWriter output, string text)
        {
            foreach (char c in text)
            {
                output.Write((ushort)c);
            }
            output.Write((ushort)0);
        }
    }
}
