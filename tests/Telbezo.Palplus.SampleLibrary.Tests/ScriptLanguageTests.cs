/*
 * Checks the script language itself: that the compiled grammar table numbers its symbols and rules
 * the way the reduction handler template's enums do, that scripts parse into the expected tree and
 * report syntax, lexical and comment errors at their line and column, and that a printed script
 * prints back unchanged. Parse and Print both load the grammar and wrap the text as a method named
 * M before parsing it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GoldParser;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Xunit;

namespace Telbezo.Palplus.SampleLibrary.Tests
{
    /// <summary>
    /// The grammar table the build makes from ScriptingLanguage.grm, read by the parser the way
    /// the library loads it.
    /// </summary>
    public class ScriptLanguageTests
    {
        // A procedure in most of the language's constructs.
        internal const string Everything = @"program Everything() : Time
const
   wait: Time = 10 s
var
   a, b: Integer
procedure Inc(x: Integer [1 .. 10] = 2, mode: String { ""a"" = 1, ""b"" }) : Integer
begin
   return x + 1
end;
procedure Other()
var k: Integer
begin
   /* a block
      comment */
   for k = 1 to 10 step 2 do
      a = Inc(x = k, mode = ""a"");
   end
   // a line comment
   if a >= 3 and not (b == 2) or a <> 1 xor true then
      b = -a * 2 mod 3 / 1
   else
      ;
   end
   do
      raise Problem with ""bad \""one\""""
   on Problem, Other do
      a = pal.Tray1.Slot1[2]
   on exception do
      a = 'Fast'
   end
   a = 5.5e1 ms + 2 min
end
begin
   Other()
   return wait
end";

        /// <summary>
        /// Returns null when parsing fails and leaves the errors in the caller's log; tests reuse
        /// one log across several parses and read its last entry.
        /// </summary>
        internal static Node Parse(string script, ErrorLogger log)
        {
            ScriptFactory.LoadGrammar();
            var method = (ParserValidator)ScriptFactory.CreateMethodFromScript("M", script);
            return method.Parse(log) ? method.ParsedScript : null;
        }

        private static string Print(string script)
        {
            ScriptFactory.LoadGrammar();
            var method = (ParserValidator)ScriptFactory.CreateMethodFromScript("M", script);
            // Print asserts that the parse succeeded, so a script that doesn't parse fails the
            // test here instead of returning text.
            Assert.True(method.Parse(new ErrorLogger()));
            return method.Print();
        }

        /// <summary>
        /// Maps a grammar symbol name to the spelling of the template's enum members: punctuation
        /// gets a fixed word, and any other name loses its spaces and keeps only its first letter
        /// upper case, so 'Statement Body' becomes 'Statementbody'. An empty name throws at its
        /// first character.
        /// </summary>
        private static string TemplateName(string name)
        {
            var punctuation = new Dictionary<string, string>
            {
                { "-", "Minus" }, { "(", "Lparan" }, { ")", "Rparan" }, { "*", "Times" }, { ",", "Comma" }, { ".", "Dot" },
                { "..", "Dotdot" }, { "/", "Div" }, { ":", "Colon" }, { ";", "Semi" }, { "[", "Lbracket" }, { "]", "Rbracket" },
                { "{", "Lbrace" }, { "}", "Rbrace" }, { "+", "Plus" }, { "<", "Lt" }, { "<=", "Lteq" }, { "<>", "Ltgt" },
                { "=", "Eq" }, { "==", "Eqeq" }, { ">", "Gt" }, { ">=", "Gteq" }
            };
            string word;
            if (punctuation.TryGetValue(name, out word))
            {
                return word;
            }
            name = name.Replace(" ", string.Empty);
            return char.ToUpperInvariant(name[0]) + name.Substring(1).ToLowerInvariant();
        }

        [Fact]
        public void GrammarTableNumbersSymbolsAndRulesAsTheReductionHandlerExpects()
        {
            var grammar = new Grammar(new BinaryReader(new MemoryStream(ScriptingLangageGrammar.ScriptingLanguage)));
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // Symbols and Rules are read by reflection from Grammar's non-public instance fields.
            var symbols = (GoldParser.Symbol[])typeof(Grammar).GetField("Symbols", flags).GetValue(grammar);
            var rules = (GoldParser.Rule[])typeof(Grammar).GetField("Rules", flags).GetValue(grammar);

            // Names as the reduction handler template spells them: a nonterminal named like a
            // terminal takes a 2; a rule is its head and its terminals, numbered when repeated.
            var terminalNames = symbols.Where(s => s.SymbolType != SymbolType.NonTerminal).Select(s => TemplateName(s.Name)).ToList();
            var symbolNames = symbols.Select(s => TemplateName(s.Name) +
                (s.SymbolType == SymbolType.NonTerminal && terminalNames.Contains(TemplateName(s.Name)) ? "2" : string.Empty));
            var seen = new Dictionary<string, int>();
            var ruleNames = rules.Select(r =>
            {
                // A rule is named from its head and its terminals only, so two rules that differ
                // only in nonterminals become Name and Name2, and a third one Name3.
                string name = TemplateName(r.Lhs.Name) + string.Concat(r.Rhs.Where(s => s.SymbolType != SymbolType.NonTerminal).Select(s => TemplateName(s.Name)));
                seen[name] = seen.ContainsKey(name) ? seen[name] + 1 : 1;
                // seen fills up only as Assert.Equal enumerates ruleNames; enumerating the
                // sequence a second time would keep counting from where it stopped.
                return seen[name] == 1 ? name : name + seen[name];
            });

            var template = typeof(ReductionHandlerTemplate);
            // Assert.Equal compares position by position, so the enums must list their names in
            // the table's index order.
            Assert.Equal(Enum.GetNames(template.GetNestedType("Symbol", BindingFlags.NonPublic)), symbolNames);
            Assert.Equal(Enum.GetNames(template.GetNestedType("Rule", BindingFlags.NonPublic)), ruleNames);
        }

        [Fact]
        public void ParsesAScriptAndReportsSyntaxAndLexicalErrorsWithTheirPosition()
        {
            var log = new ErrorLogger();
            var program = (Program)Parse(Everything, log);
            Assert.Equal(0, log.ErrorCount);
            Assert.Equal("Everything", program.Heading.Identifier.String);
            var procedures = ((DeclarationSection)program.OptionalDeclarationSection).OptionalProcedureSection as ProcedureDeclarationSection;
            Assert.Equal(new[] { "Inc", "Other" }, procedures.ProcedureDeclarationList.List.Select(p => p.Heading.Identifier.String));
            // The main body holds two statements, the call to Other and the return.
            Assert.Equal(2, program.StatementBody.Statements.List.Count);

            Assert.Null(Parse("program P()\nbegin\n   a = 1 +\nend", log));
            var entry = log.ToArray().Last();
            Assert.Equal(4, entry.SelectionStartScriptLine);
            Assert.Equal(1, entry.SelectionStartScriptColumn);
            Assert.Contains("Syntax error: Invalid token 'end'", entry.ErrorText);

            Assert.Null(Parse("program P()\nbegin\n   a = 1 # 2\nend", log));
            entry = log.ToArray().Last();
            // '#' is not a token of the language; column 10 is its place in '   a = 1 # 2'.
            Assert.Equal(new[] { 3, 10 }, new[] { entry.SelectionStartScriptLine, entry.SelectionStartScriptColumn });
            Assert.Contains("Lexical error", entry.ErrorText);

            Assert.Null(Parse("program P()\nbegin\n /* open", log));
            // An unclosed block comment is reported through LastErrorReason, giving the line where
            // the comment opened.
            Assert.EndsWith("Block comment delimiter missing at line 3", log.LastErrorReason);
        }

        [Fact]
        public void ParsesACallWhoseOnlyArgumentIsAVariableOrACall()
        {
            var log = new ErrorLogger();
            // Inc(a) and Other(Inc(a)) give their argument without a name, unlike the name = value
            // form used elsewhere.
            var program = (Program)Parse("program P()\nvar a: Integer\nbegin\n   a = Inc(a)\n   Other(Inc(a))\nend", log);
            Assert.Equal(0, log.ErrorCount);
            Assert.Equal(2, program.StatementBody.Statements.List.Count);
        }

        [Fact]
        public void PrintedScriptParsesAgainToTheSameTree()
        {
            string printed = Print(Everything);
            // The escaped quotes in the raise message survive printing as backslash sequences.
            Assert.Contains("raise Problem with \"bad \\\"one\\\"\"", printed);
            // A number with an exponent and the time units keep their written form.
            Assert.Contains("a = 5.5e1 ms + 2 min", printed);
            // Printing the printed text again must return it unchanged.
            Assert.Equal(printed, Print(printed));
        }
    }
}
