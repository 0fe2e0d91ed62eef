using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using GoldParser;
using NLog;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Performs the syntax analysis based on the language grammar.
    /// </summary>
internal sealed class SyntaxAnalyzer
{
    private readonly Parser parser;
    private readonly ReductionHandler reductionHandler;
    private readonly ErrorLogger errorLogger;
    private static Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The grammar and its reader are static and shared by every analyzer, so the grammar tables
    /// are built only once per process.
    /// </summary>
    private static BinaryReader grammarFile;
    private static Grammar grammar;

    /// <summary>
    /// Initializes a new instance of the <see cref="SyntaxAnalyzer"/> class.
    /// </summary>
    /// <param name="source">Stream object from which to read the source code.</param>
    /// <param name="logger">The logger.</param>
    public SyntaxAnalyzer(TextReader source, ErrorLogger logger)
    {
        // Fail early with a clear message instead of handing a null grammar to the parser.
        if (grammar == null)
        {
            throw new InvalidOperationException("Call LoadGrammarAtStartup first");
        }

        // TrimReductions lets the parser skip single-child reductions, so the handler only sees
        // rules that build real nodes.
        this.parser = new Parser(source, grammar) { TrimReductions = true };
        this.reductionHandler = new ReductionHandler(this.parser);
        this.errorLogger = logger;
        // The error logger reads the parser for position details, so it must be bound to this
        // parser before Parse runs.
        this.errorLogger.Parser = this.parser;
    }

    /// <summary>
    /// Load the grammar at client startup because this is a time consumer, which maybe should be available before doing anything else in the system. Especially the first thing to do when watch window update is later done in different thread.
    /// </summary>
    public static void LoadGrammarAtStartup()
    {
        // Repeated calls return at once, so loading is done only the first time.
        if (grammar != null)
        {
            return;
        }

        var sw = Stopwatch.StartNew();
        // The grammar is read from a compiled resource held in memory, not from a file on disk.
        grammarFile = new BinaryReader(new MemoryStream(ScriptingLangageGrammar.ScriptingLanguage));
        grammar = new Grammar(grammarFile);
        sw.Stop();

        logger.Info(CultureInfo.InvariantCulture, "Goldparser grammatics loaded in {0}", sw.Elapsed);
    }

    /// <summary>
    /// Run the parsing algorithm on the open source stream.
    /// </summary>
    /// <returns>
    /// Returns an abstract syntax node or null if object is disposed or exceptions within the code to be parsed occured.
    /// </returns>
    public Node Parse()
    {
        // Each Parse call moves the parser by one step; the loop goes on until an accept or an
        // error ends it.
        while (true)
        {
            ParseMessage response = this.parser.Parse();

            switch (response)
            {
                case ParseMessage.LexicalError:
                    this.errorLogger.AddParserError(ParserErrorCode.LexicalError);
                    // Every error path logs one error code and returns null, so callers must treat
                    // null as a failed parse.
                    return null;

                case ParseMessage.SyntaxError:
                    this.errorLogger.AddParserError(ParserErrorCode.SyntaxError);
                    return null;

                case ParseMessage.CommentError:
                    this.errorLogger.AddParserError(ParserErrorCode.BlockCommentDelimiterMissing);
                    return null;

                case ParseMessage.InternalError:
                    this.errorLogger.AddParserError(ParserErrorCode.InternalParserError);
                    return null;

                case ParseMessage.NotLoadedError:
                    this.errorLogger.AddParserError(ParserErrorCode.GrammarTableNotLoaded);
                    return null;

                case ParseMessage.Reduction:
                    // The node built from the reduction replaces the rule's value on the parser
                    // stack, so the rules above it receive finished nodes.
                    this.parser.TokenSyntaxNode = this.reductionHandler.CreateObject();
                    break;

                case ParseMessage.Accept:
                    // At accept the top value is the root built by the last reduction.
                    return (Node)this.parser.TokenSyntaxNode;

                // Shifting wraps the token text and its position in a Token, so later reductions
                // can get source bounds.
                case ParseMessage.TokenRead:
                    // Shifting, wrap the token text and position information in a C# object
                    this.parser.TokenSyntaxNode =
                        new Token(
                            this.parser.TokenText,
                            this.parser.TokenLineNumber,
                            this.parser.TokenLinePosition,
                            this.parser.TokenLength,
                            this.parser.TokenSymbol);
                    break;
            }
        }
    }
}
}
