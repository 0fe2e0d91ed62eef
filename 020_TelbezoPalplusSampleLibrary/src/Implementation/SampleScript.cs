using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Execution;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Implementation of <see cref="ISampleScript"/>.
    /// </summary>
    public sealed class SampleScript : ISampleScript
    {
        /// <summary>
        /// Sets and gets the script source.
        /// </summary>
        public IScriptSource Source { get; set; }

        /// <summary>
        /// Sets and gets the complete script as readable plain text.
        /// </summary>
        public string PlainTextScript { get; set; }

        /// <summary>
        /// Gets the name of the selected method.
        /// </summary>
        public string MethodName { get; internal set; }

        /// <summary>
        /// Gets the hash of the script.
        /// </summary>
        public string MethodHash { get; internal set; }

        /// <summary>
        /// Gets the selected method parameters.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IScriptParameter> MethodParameters { get; internal set; }

        /// <summary>
        /// Gets the sample list parameters of the selected method.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IScriptParameter> SampleListParameters { get; internal set; }

        /// <summary>
        /// Gets the result of parsing <see cref="PlainTextScript"/> as AST.
        /// </summary>
        public ParseData ParsedScript { get; internal set; }
        
        /// <summary>
        /// Gets the return value type information of the selected method.
        /// </summary>
        public ScriptReturnValueType ReturnValueType { get; internal set; }

        /// <summary>
        /// Parses the business logic definition (plain text script) into an abstract syntax tree.
        /// </summary>
        /// <param name="sampleContext">The context to parse this sample in.</param>
        /// <returns><b>True</b> if the script was parsed successfully, <b>false</b> otherwise.</returns>
        public bool Parse(ISampleContext sampleContext)
        {
            // The stopwatch is read only on success; on failure it is reset and its time is never
            // logged.
            var swParse = Stopwatch.StartNew();
            ParseData parsedScript;
            // On failure ParsedScript keeps its previous value, so IsParsed may still be true from
            // an earlier successful parse.
            if (ParseScript(sampleContext, out parsedScript))
            {
                ParsedScript = parsedScript;
                ParsedScript.IsParsed = true;

                swParse.Stop();
                sampleContext.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture,
                    "Sample parsed successfully in {0}ms", swParse.ElapsedMilliseconds));

                PerformanceLogger.LogTimeSpan("Sample.Parse", "Sample.Id=" + sampleContext.Sample.SampleId, swParse.Elapsed);
                return true;
            }
            else
            {
                // A failed parse records no timing, so the performance log only ever holds
                // successful parse times.
                swParse.Reset();

                // The fallback text already begins with a space because it is appended right after
                // "failed:".
                var errorReason = 
                    sampleContext.ErrorLogger.ErrorCount > 0 ? 
                    sampleContext.ErrorLogger.LastErrorReason : 
                    " unknown reason.";

                sampleContext.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture,
                    "Sample {0} parsing failed: {1}", sampleContext.Sample.SampleId, errorReason));

                // A parse failure marks the sample with a validation-time error, the same status a
                // failed Validate sets.
                sampleContext.Sample.Status.ValidationTimeError();
                return false;
            }
        }

        /// <summary>
        /// Checks if the parsed script can be executed in the current context.
        /// </summary>
        /// <param name="sampleContext">The context to validate this sample in.</param>
        /// <returns><b>True</b> if the script can be executed successfully, <b>false</b> otherwise.</returns>
        public bool Validate(ISampleContext sampleContext)
        {
            // Validation walks the syntax tree, so it needs a root node and cannot parse on its
            // own.
            if (!IsParsed)
            {
                throw new InvalidOperationException("SampleScript.ParsedScript not set. Call SampleScript.Parse() first.");
            }

            var swValidate = Stopwatch.StartNew();
            // Errors are counted against this snapshot, so errors logged by earlier steps on the
            // same logger do not fail this validation.
            var errorCount = sampleContext.ErrorLogger.ErrorCount;

            var contextVisitor = new ContextVisitor(sampleContext.ParserEnvironment);

            var root = (Node)ParsedScript.SyntaxTree.Root;
            try
            {
                // A PalException thrown by the visitor becomes a logged error and is judged by the
                // error count below; other exception types propagate.
                root.Visit(contextVisitor, null);
            }
            catch (PalException ex)
            {
                sampleContext.ErrorLogger.AddErrorFromException(ex, "SampleScript.Validate");
            }

            swValidate.Stop();
            // Valid means the visit added no errors, whether they were logged directly or
            // converted from an exception.
            var valid = sampleContext.ErrorLogger.ErrorCount == errorCount;
            if (valid)
            {
                ParsedScript.IsValidated = true;

                sampleContext.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture,
                    "Sample {0} validated successfully in {1} ms", sampleContext.Sample.SampleId, swValidate.ElapsedMilliseconds));

                PerformanceLogger.LogTimeSpan("Sample.Validate", "Sample.Id=" + sampleContext.Sample.SampleId, swValidate.Elapsed);

                // A deleted sample keeps its state; only its validated flag on the parse data is
                // set.
                if (sampleContext.Sample.State != SampleState.Deleted)
                {
                    sampleContext.Sample.Status.Validated();
                }
            }
            else if (sampleContext.Sample.State != SampleState.Deleted)
            {
                sampleContext.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture,
                    "Sample {0} validation failed: {1}", sampleContext.Sample.SampleId, sampleContext.ErrorLogger.LastErrorReason));

                sampleContext.Sample.Status.ValidationTimeError();
            }

            return valid;
        }

        /// <summary>
        /// Estimates the timing information and the expected realtime of the executable script based on the parameters selected for sample and method.
        /// </summary>
        /// <param name="sampleContext">The context to analyze this sample in.</param>
        /// <param name="timingInformation">The estimated timing information.</param>
        /// <returns><b>True</b> if the timing information was calculated successfully, <b>false</b> otherwise.</returns>
        /// <exception cref="PalSchedulerException"> is thrown, if the parsing or validation of the sample fails.</exception>
        public bool CalculateTimingInformation(ISampleContext sampleContext, out ISampleTimingInformation timingInformation)
        {
            // Parse and validate run here only when no tree exists yet; an already parsed script
            // is timed without validating again.
            if (!IsParsed)
            {
                if (!Parse(sampleContext))
                {
                    var errString = (sampleContext.ErrorLogger.ErrorCount > 0) ? ": " + sampleContext.ErrorLogger.LastErrorReason : string.Empty;
                    throw new PalSchedulerException("Parsing of sample script failed" + errString);
                }

                if (!Validate(sampleContext))
                {
                    var errString = (sampleContext.ErrorLogger.ErrorCount > 0) ? ": " + sampleContext.ErrorLogger.LastErrorReason : string.Empty;
                    throw new PalSchedulerException("Validation of sample script failed" + errString);
                }
            }

            // Set before the visit so the out parameter is null on every path that returns false.
            timingInformation = null;

            var timingCalculationVisitor = new TimingCalculationVisitor(sampleContext, this);

            try
            {
                // Log entries are suppressed while the visitor simulates the run so estimation
                // does not write execution log lines.
                sampleContext.ExecutionLogger.DisableLogEntries();

                timingCalculationVisitor.Start();
                var root = (Node)ParsedScript.SyntaxTree.Root;
                root.Visit(timingCalculationVisitor, null);
                timingCalculationVisitor.End();
            }
            catch (PalException ex)
            {
                sampleContext.ErrorLogger.AddErrorFromException(ex, "calculating timing information");
                return false;
            }
            finally
            {
                // Log entries are enabled again whether or not the visitor throws.
                sampleContext.ExecutionLogger.EnableLogEntries();
            }

            // The result is read only after End() so the visitor has closed its timing before it
            // is collected.
            timingInformation = timingCalculationVisitor.CalculatedTimingInformation();
            return true;
        }

        #region Internal

        /// <summary>
        /// Gets or sets the flag indicating this script is double processing.
        /// </summary>
        public bool IsDoublePro { get; set; }

        /// <summary>
        /// Checks whether the script for this sample is present in cache.
        /// </summary>
        /// <param name="sampleContext">The context to  hold this sample in.</param>
        /// <returns><b>True</b> if the script is present in cache, <b>false</b>otherwise.</returns>
        public bool IsCached(ISampleContext sampleContext)
        {
            // The cache key is MethodHash, not the script text, so scripts with equal hashes share
            // one entry.
            return sampleContext.ScriptCache.Contains(MethodHash);
        }

        /// <summary>
        /// Checks if the sample script is parsed.
        /// </summary>
        public bool IsParsed
        {
            get
            {
                // A script counts as parsed only when the whole chain down to a root node exists;
                // the IsParsed flag on ParseData is not consulted.
                return ParsedScript != null && ParsedScript.SyntaxTree != null && ParsedScript.SyntaxTree.Root != null;
            }
        }

        /// <summary>
        /// Prints the sample script as readable code.
        /// </summary>
        /// <returns>A string representation of the ast.</returns>
        /// <exception cref="InvalidOperationException"> is thrown, if the script is not parsed.</exception>
        public string Print()
        {
            if (!IsParsed)
            {
                throw new InvalidOperationException("Cannot print unparsed scripts. Call Parse() first.");
            }

            // The invariant culture keeps printed numbers the same whatever the thread culture.
            var writer = new StringWriter(CultureInfo.InvariantCulture);
            var printerVisitor = new PrinterVisitor(writer);

            Node root = (Node)ParsedScript.SyntaxTree.Root;

            root.Visit(printerVisitor, null);
            
            return writer.ToString();
        }

        /// <summary>
        /// parseData stays null whenever false is returned.
        /// </summary>
        bool ParseScript(ISampleContext sampleContext, out ParseData parseData)
        {
            parseData = null;
            SyntaxTree syntaxTree;
            if (!ParseSyntax(PlainTextScript, sampleContext, out syntaxTree)) 
            {
                return false;
            }

            parseData = new ParseData
            {
                SyntaxTree = syntaxTree,
                IsParsed = true
            };

            return true;
        }

        bool ParseSyntax(string scriptSourceCode, ISampleContext sampleContext, out SyntaxTree syntaxTree)
        {
            // Empty text is treated like null and throws instead of returning false, so callers
            // must set PlainTextScript before parsing.
            if (string.IsNullOrEmpty(scriptSourceCode))
            {
                throw new ArgumentNullException("scriptSourceCode", "is null or empty.");
            }

            syntaxTree = null;

            var oldErrorCount = sampleContext.ErrorLogger.ErrorCount;
            var parser = new SyntaxAnalyzer(new StringReader(scriptSourceCode), sampleContext.ErrorLogger);

            Node ast = parser.Parse();
            // A non-null tree is still rejected if the parser logged any new error, since the
            // parser may recover and return a partial tree.
            if (ast == null || oldErrorCount < sampleContext.ErrorLogger.ErrorCount)
            {
                return false;
            }

            syntaxTree = new SyntaxTree { Root = ast };
            return true;
        }

        bool isDisposed;

        /// <summary>
        /// Disposing clears parameter lists that are IList instances, so collections shared with
        /// other owners are emptied too.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (ParsedScript != null)
                {
                    ParsedScript.Dispose();
                }

                // Only list-backed enumerables are cleared; other enumerable types are left as
                // they are.
                if (MethodParameters is IList<IScriptParameter>)
                {
                    ((IList<IScriptParameter>)MethodParameters).Clear();
                }

                if (SampleListParameters is IList<IScriptParameter>)
                {
                    ((IList<IScriptParameter>)SampleListParameters).Clear();
                }

                PlainTextScript = null;
            }

            isDisposed = true;
        }
        #endregion
    }
}
