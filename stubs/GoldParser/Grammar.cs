// Stands in for the GOLD parser engine's Grammar: reads a compiled grammar table (.cgt, "GOLD Parser Tables/v1.0").
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GoldParser
{
    /// <summary>Kind of a grammar symbol, as the compiled table numbers them.</summary>
    public enum SymbolType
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

    /// <summary>A terminal or nonterminal of the grammar.</summary>
    public class Symbol
    {
        internal Symbol(int index, string name, SymbolType symbolType)
        {
            Index = index;
            Name = name;
            SymbolType = symbolType;
        }

        public int Index { get; private set; }

        public string Name { get; private set; }

        public SymbolType SymbolType { get; private set; }

        public override string ToString()
        {
            return SymbolType == SymbolType.NonTerminal ? "<" + Name + ">" : Name;
        }
    }

    /// <summary>A production: its head and the symbols it reduces.</summary>
    public class Rule
    {
        internal Rule(int index, Symbol lhs, Symbol[] rhs)
        {
            Index = index;
            Lhs = lhs;
            Rhs = rhs;
        }

        public int Index { get; private set; }

        public Symbol Lhs { get; private set; }

        public Symbol[] Rhs { get; private set; }
    }

    internal enum LalrAction
    {
        Shift = 1,
        Reduce = 2,
        Goto = 3,
        Accept = 4
    }

    internal sealed class DfaState
    {
        public int AcceptSymbol = -1;
        public readonly List<KeyValuePair<string, int>> Edges = new List<KeyValuePair<string, int>>();
    }

    internal sealed class LalrState
    {
        public readonly Dictionary<int, KeyValuePair<LalrAction, int>> Actions = new Dictionary<int, KeyValuePair<LalrAction, int>>();
    }

    /// <summary>The tables of a compiled grammar: symbols, character sets, rules, DFA and LALR states.</summary>
    public class Grammar
    {
        private const string Header = "GOLD Parser Tables/v1.0";

        internal Symbol[] Symbols;
        internal string[] CharSets;
        internal Rule[] Rules;
        internal DfaState[] DfaStates;
        internal LalrState[] LalrStates;
        internal int InitialDfaState;
        internal int InitialLalrState;
        internal bool CaseSensitive = true;

        public Grammar(BinaryReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            if (ReadString(reader) != Header)
            {
                throw new InvalidDataException("Not a compiled grammar table");
            }
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                if (reader.ReadByte() != 'M')
                {
                    throw new InvalidDataException("Unknown record type in grammar table");
                }
                int count = reader.ReadUInt16();
                var entries = new object[count];
                for (int i = 0; i < count; i++)
                {
                    entries[i] = ReadEntry(reader);
                }
                ReadRecord(entries);
            }
        }

        private void ReadRecord(object[] e)
        {
            switch ((char)(byte)e[0])
            {
                case 'P':
                    // Only the case-sensitivity flag is kept from the parameter record in this
                    // stub; the name, version, author, about text and start symbol the record also
                    // carries are dropped, unlike the engine's Grammar, which keeps them for its
                    // callers.
                    CaseSensitive = (bool)e[5];
                    break;
                case 'T':
                    Symbols = new Symbol[(int)e[1]];
                    CharSets = new string[(int)e[2]];
                    Rules = new Rule[(int)e[3]];
                    DfaStates = new DfaState[(int)e[4]];
                    LalrStates = new LalrState[(int)e[5]];
                    break;
                case 'C':
                    CharSets[(int)e[1]] = (string)e[2];
                    break;
                case 'S':
                    Symbols[(int)e[1]] = new Symbol((int)e[1], (string)e[2], (SymbolType)(int)e[3]);
                    break;
                case 'R':
                    var rhs = new Symbol[e.Length - 4];
                    for (int i = 0; i < rhs.Length; i++)
                    {
                        rhs[i] = Symbols[(int)e[4 + i]];
                    }
                    Rules[(int)e[1]] = new Rule((int)e[1], Symbols[(int)e[2]], rhs);
                    break;
                case 'I':
                    InitialDfaState = (int)e[1];
                    InitialLalrState = (int)e[2];
                    break;
                case 'D':
                    var dfa = new DfaState { AcceptSymbol = (bool)e[2] ? (int)e[3] : -1 };
                    for (int i = 5; i + 1 < e.Length; i += 3)
                    {
                        dfa.Edges.Add(new KeyValuePair<string, int>(CharSets[(int)e[i]], (int)e[i + 1]));
                    }
                    DfaStates[(int)e[1]] = dfa;
                    break;
                case 'L':
                    var lalr = new LalrState();
                    for (int i = 3; i + 2 < e.Length; i += 4)
                    {
                        lalr.Actions[(int)e[i]] = new KeyValuePair<LalrAction, int>((LalrAction)(int)e[i + 1], (int)e[i + 2]);
                    }
                    LalrStates[(int)e[1]] = lalr;
                    break;
            }
        }

        private static object ReadEntry(BinaryReader reader)
        {
            switch ((char)reader.ReadByte())
            {
                case 'E':
                    return null;
                case 'b':
                    return reader.ReadByte();
                case 'B':
                    return reader.ReadByte() != 0;
                case 'I':
                    return (int)reader.ReadUInt16();
                case 'S':
                    return ReadString(reader);
                default:
                    throw new InvalidDataException("Unknown entry type in grammar table");
            }
        }

        private static string ReadString(BinaryReader reader)
        {
            var text = new StringBuilder();
            for (char c = (char)reader.ReadUInt16(); c != '\0'; c = (char)reader.ReadUInt16())
            {
                text.Append(c);
            }
            return text.ToString();
        }

        internal Symbol SymbolOfType(SymbolType symbolType)
        {
            return Array.Find(Symbols, s => s.SymbolType == symbolType);
        }
    }
}
