namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    using System;
    using System.IO;

    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
    using Telbezo.Palplus.SampleLibrary.ContextAnalysis;

    /// <summary>
    /// The scripting methods.
    /// </summary>
    public static class ScriptingMethods
    {
        /// <summary>
        /// Parses the script source.
        /// </summary>
        /// <param name="palScript">
        /// The script source.
        /// </param>
        /// <param name="context">
        /// The PAL context.
        /// </param>
        /// <param name="parsedScript">
        /// The parsed script.
        /// </param>
        /// <returns>
        /// <value>true</value> if successful; otherwise <value>false</value>.
        /// </returns>
        public static bool ParseScript(this IPalScript palScript, IContext context, out ParseData parsedScript)
        {
            // The out value is null on failure, so callers must check the result before using it.
            parsedScript = null;

            SyntaxTree syntaxTree;

            // Syntax errors go to the context's logger; the last reason is copied onto the script
            // so it can be shown.
            if (!ParseSyntax(palScript.PlainTextScript, context.ErrorLogger, out syntaxTree))
            {
                palScript.InvalidReason = context.ErrorLogger.LastErrorReason;
                return false;
            }

            parsedScript = new ParseData
                               {
                                   SyntaxTree = syntaxTree,
                                   IsParsed = true
                               };

            // A successful parse clears any reason left by an earlier failed attempt.
            palScript.InvalidReason = string.Empty;
            return true;
        }

        /// <summary>
        /// Validates the script.
        /// </summary>
        /// <param name="palScript">The script source.</param>
        /// <param name="context">The PAL context.</param>
        /// <returns>
        /// <value>true</value> if successful; otherwise <value>false</value>.
        /// </returns>
        public static bool ValidateScript(this IPalScript palScript, IContext context)
        {
            if (palScript == null)
            {
                throw new ArgumentNullException("palScript");
            }

            if (!palScript.IsParsed)
            {
                throw new InvalidOperationException("Cannot validate script that is not parsed yet.");
            }

            // Success is judged by the logger's error count growing, not by exceptions alone,
            // since the visitor may log errors without throwing.
            var errorCount = context.ErrorLogger.ErrorCount;

            var contextVisitor = new ContextVisitor(context.ParserEnvironment);
            var root = (Node)palScript.ParsedScript.SyntaxTree.Root;

            try
            {
                root.Visit(contextVisitor, null);
            }
            catch (PalException ex)
            {
                // A PalException is logged rather than rethrown, so it makes the result false
                // through the error count.
                context.ErrorLogger.AddErrorFromException(ex, "IPalScript.ValidateScript");
            }

            var successful = context.ErrorLogger.ErrorCount == errorCount;

            palScript.ParsedScript.IsValidated = successful;
            palScript.InvalidReason = successful ? string.Empty : context.ErrorLogger.LastErrorReason;

            return successful;
        }

        /// <summary>
        /// Syntactically parses a script.
        /// </summary>
        /// <param name="plaintextScript">
        /// The plaintext script.
        /// </param>
        /// <param name="errorLogger">
        /// The error logger.
        /// </param>
        /// <param name="syntaxTree">
        /// The resulting syntax tree.
        /// </param>
        /// <returns>
        /// <value>true</value> if successful; otherwise <value>false</value>.
        /// </returns>
        private static bool ParseSyntax(string plaintextScript, ErrorLogger errorLogger, out SyntaxTree syntaxTree)
        {
            syntaxTree = null;
            // The logger is shared and its count may already be above zero, so only errors added
            // during this parse count as failures.
            var errorCount = errorLogger.ErrorCount;
            var analyzer = new SyntaxAnalyzer(new StringReader(plaintextScript), errorLogger);
            var root = analyzer.Parse();

            // A parse that returns a tree but logs errors still counts as a failure.
            if (root == null || errorCount < errorLogger.ErrorCount)
            {
                return false;
            }

            syntaxTree = new SyntaxTree { Root = root };
            return true;
        }
    }
}
