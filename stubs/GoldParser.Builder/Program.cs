// Stands in for the GOLD parser builder's command line: GoldParser.Builder <grammar.grm> <table.cgt>.
using System;
using System.IO;

namespace GoldParser.Builder
{
    /// <summary>
    /// Compiles the grammar file named first into the table file named second, and returns 2 on
    /// wrong usage, 1 on a GrammarException, else 0.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: GoldParser.Builder <grammar.grm> <table.cgt>");
                return 2;
            }
            try
            {
                var source = GrammarSource.Read(File.ReadAllText(args[0]));
                var symbols = new SymbolTable(source);
                var tokenizer = new TokenizerBuilder(source, symbols);
                var lalr = new LalrBuilder(symbols);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[1])));
                using (var output = new BinaryWriter(File.Create(args[1])))
                {
                    TableWriter.Write(output, source, symbols, tokenizer, lalr);
                }
                Console.WriteLine("{0}: {1} symbols, {2} rules, {3} DFA states, {4} LALR states -> {5}",
                    args[0], symbols.Symbols.Count, symbols.Rules.Count, tokenizer.States.Count, lalr.States.Count, args[1]);
                return 0;
            }
            catch (GrammarException ex)
            {
                Console.Error.WriteLine("{0}: error: {1}", args[0], ex.Message);
                return 1;
            }
        }
    }

    /// <summary>A fault in the grammar source: a syntax error, an undefined name, a lexical or LALR conflict.</summary>
    internal sealed class GrammarException : Exception
    {
        public GrammarException(string message) : base(message)
        {
        }
    }
}
