/*
 * Collects the execution log of one sample method run and leaves storage to a subclass. Public
 * ILogger calls check their arguments, and most honor the disable switch and the closed state.
 * They format each line with time, tick count, a padded level tag and indentation, and pass it to
 * the abstract Do* hooks, while a shared NLog logger receives every line with the sample context.
 * Errors are expanded with messages from nested Palplus exceptions, written as ERROR lines,
 * reported through DoReportErrorToUser and recorded in hasErrors. CloseLog ends the cycle: it
 * closes the log, prunes old files in the storage directory and has the subclass write
 * ClientId_SampleId.log there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary.DtoImplementation;
using NLog;

namespace Telbezo.Palplus.SampleLibrary
{
    public abstract class SampleExecutionLoggerBase : ILogger
    {
        /// <summary>
        /// Cursor for GetDeltaLog: the count of lines already handed out, advanced by the number
        /// each read reports.
        /// </summary>
        private int logFileReadUntilLine;
        /// <summary>
        /// Set once by CloseLog and never cleared; it turns later line writes and indentation
        /// changes into no-ops.
        /// </summary>
        private bool logClosed;
        /// <summary>
        /// Indentation depth, rendered as two spaces per level in BuildLogLine;
        /// DecreaseIndentationLevel keeps it at or above 0.
        /// </summary>
        private int indentionLevel;
        private readonly string executionLogStorageDirectory;
        private readonly int executionLogKeepCount;
        /// <summary>
        /// While set, most public entry points return early; Debug does not check it, so debug
        /// lines are still logged.
        /// </summary>
        private bool logEntriesDisabled;
        private readonly bool logExceptionDetails;
        /// <summary>
        /// Guards FinalState so it runs once; it is not set when the call returns early because
        /// entries are disabled.
        /// </summary>
        private bool finalStateReported;
        /// <summary>
        /// Set by ErrorInternal after an error has been reported and left for subclasses to read;
        /// it is never reset here.
        /// </summary>
        protected bool hasErrors;
        protected bool isDebugEnabled;
        protected bool sampleSkipped;
        protected bool sequenceAborted;

        /// <summary>
        /// Static, so one NLog logger is shared by all instances; their lines are told apart by the
        /// sample context prefix.
        /// </summary>
        private static readonly NLog.Logger nLogLogger = NLog.LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.ExecutionLogger");

        
        /// <summary>
        /// Gets the client Id.
        /// </summary>
        /// <value>The client id.</value>
        protected internal string ClientId { get; private set; }

        /// <summary>
        /// Gets the sample id.
        /// </summary>
        /// <value>The sample id.</value>
        protected internal string SampleId { get; private set; }

        /// <summary>
        /// Gets the method name.
        /// </summary>
        /// <value>The method name.</value>
        protected internal string MethodName { get; private set; }

        /// <summary>
        /// The hooks below are called only after the base has checked arguments and the disable
        /// switch; DoLogInternal and DoSummaryInternal receive fully formatted lines.
        /// </summary>
        protected abstract void Dispose(bool disposing);
        protected abstract void DoLogInternal(string logline);
        protected abstract void DoSummaryInternal(string summaryLine);
        protected abstract FileInfo DoCloseLog(string executionLogFileName);
        /// <summary>
        /// Must return the log text starting at the given line and report in numberOfReadLines how
        /// far the read cursor should advance.
        /// </summary>
        protected abstract string DoReadLogContentFrom(int startLine, out int numberOfReadLines);
        protected abstract void DoReportErrorToUser(LocalizableError localizableError, IEnumerable<string> completeMessage);
        protected abstract void DoReportTime(string name, TimeSpan time);
        protected abstract void DoReportReturnValue(object returnValue);
        protected abstract void DoReportFakeInjection();
        protected abstract void DoReportFinalState(SampleState finalState);

        /// <summary>
        /// Initializes a new instance
        /// </summary>
        /// <param name="clientId">The Id of the CDS model of the client.</param>
        /// <param name="sampleId">The Id of the executed sample.</param>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="executionLogStorageDirectory">execution log storage directory</param>
        /// <param name="executionLogKeepCount">execution log keep count</param>
        /// <param name="logExceptionDetailsToExecutionLog">if set to <c>true</c> exception details are also logged into execution log</param>
        /// <param name="isDebugEnabled">Enable debug output into execution log</param>
        /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="executionLogKeepCount"/> is out of range</exception>
        protected SampleExecutionLoggerBase(string clientId,
                                           string sampleId, 
                                           string methodName,
                                           string executionLogStorageDirectory, 
                                           int executionLogKeepCount,
                                           bool logExceptionDetailsToExecutionLog,
                                           bool isDebugEnabled)
        {
            // check client Id
            if (string.IsNullOrEmpty(clientId))
            {
                // Client and sample ids must be non-empty because together they form the log file
                // name in CloseLog.
                throw new ArgumentNullException("clientId");
            }

            // check sample Id
            if (string.IsNullOrEmpty(sampleId))
            {
                throw new ArgumentNullException("sampleId");
            }

            // check method
            if (methodName == null)
            {
                // Only null is rejected here; an empty method name is accepted and appears as such
                // in NLog error lines.
                throw new ArgumentNullException("methodName");
            }

            // executionLogStorageDirectory not supplied
            if (string.IsNullOrEmpty(executionLogStorageDirectory))
            {
                throw new ArgumentException("is null or empty", "executionLogStorageDirectory");
            }

            // executionLogKeepCount
            if (executionLogKeepCount < 1)
            {
                // A keep count of at least 1 is required; it is the file limit used by
                // DeleteObsoleteExecutionLogFiles on close.
                throw new ArgumentOutOfRangeException("executionLogKeepCount");
            }

            // create execution log storage directory if it doesn't exist
            if (!Directory.Exists(executionLogStorageDirectory))
            {
                // The directory is created here, so the pruning in CloseLog can enumerate it
                // without checking whether it exists.
                Directory.CreateDirectory(executionLogStorageDirectory);
            }

            ClientId = clientId;
            SampleId = sampleId;
            MethodName = methodName;

            this.executionLogStorageDirectory = executionLogStorageDirectory;
            this.executionLogKeepCount = executionLogKeepCount;
            logExceptionDetails = logExceptionDetailsToExecutionLog;
            this.isDebugEnabled = isDebugEnabled;
        }

        public void DisableLogEntries()
        {
            logEntriesDisabled = true;
        }

        public void EnableLogEntries()
        {
            logEntriesDisabled = false;
        }

        public void Summary(string summaryline)
        {
            if (summaryline == null)
            {
                throw new ArgumentNullException("summaryline");
            }

            if (logEntriesDisabled)
            {
                return;
            }

            // The line goes both to the summary hook and to the regular log as an Info entry, so
            // it appears twice in the stored output.
            SummaryInternal(summaryline);
            LogInternal("Info", summaryline);
            
        }

        public void Debug(string logline)
        {
            if (logline == null)
            {
                throw new ArgumentNullException("logline");
            }
          
            // There is no disable check here: debug lines still reach NLog while entries are
            // disabled, and reach the execution log only when debug output is enabled.
            LogInternal("Debug", logline);
        }

        public void Info(string logline)
        {
            if (logline == null)
            {
                throw new ArgumentNullException("logline");
            }

            if (logEntriesDisabled)
            {
                return;
            }

            LogInternal("Info", logline);
        }

        public void Status(string statusLine)
        {
            if (statusLine == null)
            {
                throw new ArgumentNullException("statusLine");
            }

            if (logEntriesDisabled)
            {
                return;
            }

            // The status line is written one level out from the current indentation, and then the
            // level is restored; at level 0 the decrease is clamped, so the level ends at 1
            // afterwards.
            DecreaseIndentationLevel();
            LogInternal("Status", statusLine);
            IncreaseIndentationLevel();
        }

        public void Warn(string logline)
        {
            if (logline == null)
            {
                throw new ArgumentNullException("logline");
            }

            if (logEntriesDisabled)
            {
                return;
            }

            LogInternal("WARNING", logline);
        }

        public void Error(string logline)
        {
            if (logline == null)
            {
                throw new ArgumentNullException("logline");
            }

             // Passing no LocalizableError leaves the subclass to report the error without a code
             // or localization key.
             ErrorInternal(logline, null, null);
        }

        public void Error(string logline, Exception exceptionToLog)
        {
            if (logline == null)
            {
                throw new ArgumentNullException("logline");
            }

            if (exceptionToLog == null)
            {
                throw new ArgumentNullException("exceptionToLog");
            }

            ErrorInternal(logline, exceptionToLog, null);
        }

        public void Error(int code, string localizationKey, IEnumerable<object> localizationArguments)
        {

            if (localizationKey == null)
            {
                throw new ArgumentNullException("localizationKey");
            }

            if (localizationArguments == null)
            {
                throw new ArgumentNullException("localizationArguments");
            }

            // The English text is the code, a space and the formatted message, or the raw key when
            // formatting returns null; e.g. code 42 with an unformatted key K gives "42 K".
            string pureEnglish = code + " " + (ModelTranslations.FormatMessage(localizationKey, localizationArguments) 
                                ?? localizationKey);

            LocalizableError localizableError = new LocalizableError(code, 
                                                                    localizationKey, 
                                                                    localizationArguments, 
                                                                    pureEnglish);

            ErrorInternal(pureEnglish, null, localizableError);
        }


        /// <summary>
        /// Order matters: lines go to the execution log first, then the context line to NLog, then
        /// the subclass report, and only then is hasErrors set; with entries disabled none of this
        /// happens and hasErrors stays unchanged.
        /// </summary>
        private void ErrorInternal(string logline, Exception exceptionToLog, LocalizableError localizableError)
        {
            if (logEntriesDisabled)
            {
                return;
            }

            IEnumerable<string> completeMessage = BuildCompleteErrorMessage(logline, exceptionToLog);
            LogErrorToExecutionLog(completeMessage, exceptionToLog);

            string line = string.Format(CultureInfo.InvariantCulture, 
                "Executing Sample '{0}' with Method '{1}' from CDS {2}: {3}", SampleId,
                MethodName, 
                ClientId, 
                logline);
            
            if (exceptionToLog != null)
            {
                // With an exception, NLog receives the exception object as well as the context
                // line; the execution log only gets messages.
                nLogLogger.ErrorException(line, exceptionToLog);
            }
            else
            {
                nLogLogger.Error(line);
            }

            DoReportErrorToUser(localizableError, completeMessage);

            hasErrors = true;
        }


        /// <summary>
        /// Builds the complete error message.
        /// </summary>
        /// <param name="logline">The logline.</param>
        /// <param name="exceptionToLog">The exception to log.</param>
        /// <returns>the complete multi line error message</returns>
        private IEnumerable<string> BuildCompleteErrorMessage(string logline, Exception exceptionToLog)
        {
            // The first entry is always the given line; exception entries follow, each prefixed
            // with "   - ".
            IList<string> result = new List<string>();

            result.Add(logline);

            if (exceptionToLog != null)
            {
                // ok, we use also the inner exception messages, because exception message might only display that there was en inner exception
                // we only include Palplus Base exceptions (which contain custom messages), because otherwise the exception messages would be 
                // too technical
                for (Exception exception = exceptionToLog; exception != null; exception = exception.InnerException)
                {
                    // Example: an outer non-Pal exception wrapping a PalException with message M
                    // adds one line, "   - M"; the outer message is skipped.
                    if (exception is PalException)
                    {
                        var message = exception.Message;
                        if (exception is PalActivityRuntimeError)
                        {
                            // Runtime errors get their formatted error code in front, giving
                            // "<code> <message>".
                            message = ((PalActivityRuntimeError)exception).FormattedErrorCode
                                      + " "
                                      + exception.Message;
                        }
                        
                        result.Add("   - " + message);
                    }
                }
            }

            return result;
        }


        private void LogErrorToExecutionLog(IEnumerable<string> message, Exception exceptionToLog)
        {
            foreach (var msg in message)
            {
                LogInternal("ERROR", msg);
            }

            if (logExceptionDetails && exceptionToLog != null)
            {
                // Only the outermost exception's message is added, which repeats a line already
                // produced for it when it is a PalException.
                LogInternal("ERROR", exceptionToLog.Message);
            }
        }

        public void ReturnValue(object returnValue)
        {
            if (logEntriesDisabled)
            {
                return;
            }

            // Unlike line writes, this does not check the closed state; the subclass receives the
            // value even after CloseLog.
            DoReportReturnValue(returnValue);
        }

        public void ReportFakeInjection()
        {
            if (logEntriesDisabled)
            {
                return;
            }

            DoReportFakeInjection();
        }

        public void FinalState(SampleState finalState)
        {
            if (logEntriesDisabled)
            {
                return;
            }

            if (finalStateReported)
            {
                // A second call throws even though the first call was accepted; an earlier call
                // made while entries were disabled does not count.
                throw new InvalidOperationException("FinalState() cannot be called twice");
            }

            finalStateReported = true;

            DoReportFinalState(finalState);
        }

        /// <summary>
        /// Stored for subclasses regardless of the disable switch or the closed state.
        /// </summary>
        public void ReportSampleSkipped(bool sampleSkipped)
        {
            this.sampleSkipped = sampleSkipped;
        }

        public void ReportSequenceAborted(bool sequenceAborted)
        {
            this.sequenceAborted = sequenceAborted;
        }

        public void Time(string name, TimeSpan time)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            if (logEntriesDisabled)
            {
                return;
            }

            DoReportTime(name, time);
        }

        public string GetDeltaLog()
        {
            if (logClosed)
            {
                // After close, this error text is returned instead of an exception, and the cursor
                // is not moved.
                return "ERROR: Log already closed";
            }
            int numberOfReadLines;
            var log = DoReadLogContentFrom(logFileReadUntilLine, out numberOfReadLines);
            // Example: with the cursor at 10 and the hook reading 5 lines, the next call starts at
            // 15.
            logFileReadUntilLine += numberOfReadLines;

            return log;
        }

        public void IncreaseIndentationLevel()
        {
            if (logClosed)
            {
                return;
            }
            indentionLevel++;
        }

        public void DecreaseIndentationLevel()
        {
            if (logClosed)
            {
                return;
            }
            // Clamped at 0 so extra decreases cannot reach BuildLogLine as a negative count, which
            // would make the string constructor throw.
            indentionLevel--;
            if (indentionLevel < 0)
            {
                indentionLevel = 0;
            }
        }

        public void ResetIndentationLevel()
        {
            if (logClosed)
            {
                return;
            }
            indentionLevel = 0;
        }

        /// <summary>
        /// Closes the log.
        /// <note type="note">After a log has been closed it cannot be written to anymore. 
        /// Entries written to a closed log are ignored.</note>
        /// </summary>
        /// <exception cref = "System.InvalidOperationException">can be thrown if the log has already been closed</exception>
        public FileInfo CloseLog()
        {
            // test if log already closed
            if (logClosed)
            {
                throw new InvalidOperationException("Log already closed");
            }
            
            // The log is marked closed before pruning and writing, so any logging triggered during
            // the close is ignored, and a failure below still leaves the log closed.
            logClosed = true;

            // Pruning runs before the new file is written, so the count it sees includes only
            // files already in the directory.
            DeleteObsoleteExecutionLogFiles(executionLogStorageDirectory, executionLogKeepCount);

            // The name depends only on the client and sample ids, so a later run with the same ids
            // writes to the same path.
            string executionLogFileName = ClientId + "_" + SampleId + ".log";
            executionLogFileName = Path.Combine(executionLogStorageDirectory, executionLogFileName);

            return DoCloseLog(executionLogFileName);
        }



        public bool IsClosed()
        {
            return logClosed;
        }

        public bool IsDebugEnabled
        {
            get
            {
                return isDebugEnabled;
            }
        }

        private string SampleContext
        {
            get
            {
                return "Sample " + SampleId;
            }
        }

        private void LogInternal(string prefix, string logline)
        {
            if(prefix == null)
            {
                throw new ArgumentNullException("prefix");
            }

            if (logline == null)
            {
                throw new ArgumentNullException("logline");
            }

            if (logClosed)
            {
                return;
            }

            // Every line reaches NLog at Info level, including Debug and ERROR lines, before the
            // debug filter below is applied.
            nLogLogger.Info(SampleContext + "  " + 
                prefix + "  " +
                logline);


            // Only the execution log drops debug lines when debug output is off.
            if (prefix == "Debug" && !isDebugEnabled)
            {
                return;
            }

            DoLogInternal(BuildLogLine(prefix, logline));
        }

        private void SummaryInternal(string summaryline)
        {
            if (logClosed)
            {
                return;
            }

            // Summary lines are formatted like log lines, with the Summary tag and the current
            // indentation.
            DoSummaryInternal(BuildLogLine("Summary", summaryline));
        }

        /// <summary>
        /// Builds a log line.
        /// </summary>
        /// <param name = "prefix">the prefix</param>
        /// <param name = "logline">the logline</param>
        /// <returns>the log line</returns>
        private string BuildLogLine(string prefix, string logline)
        {
            if(prefix == null)
            {
                throw new ArgumentNullException("prefix");
            }

            if (logline == null)
            {
                throw new ArgumentNullException("logline");
            }

            var builder = new StringBuilder();
            // Local time in invariant culture format, followed by Environment.TickCount in
            // parentheses.
            var now = DateTime.Now;
            builder.Append(now.ToString(CultureInfo.InvariantCulture)).Append(" (").Append(Convert.ToString(Environment.TickCount, CultureInfo.InvariantCulture)).Append(")");
            // The tag is left-aligned in a 7-character field, e.g. "Info" becomes " Info    " and
            // "WARNING" fills it exactly, so the messages line up.
            builder.Append(string.Format(CultureInfo.InvariantCulture, " {0,-7} ", prefix));
            builder.Append(new string(' ', indentionLevel*2));
            builder.Append(logline);
            return (builder.ToString());
        }

        /// <summary>
        /// Deletes the obsolete (old) execution log files because of a specified maximum number of log files.
        /// </summary>
        /// <param name="executionLogStorageDirectory">execution log storage directory</param>
        /// <param name="executionLogKeepCount">Number of execution log files to keep.</param>
        private static void DeleteObsoleteExecutionLogFiles(string executionLogStorageDirectory, int executionLogKeepCount)
        {
            // Counts every file in the directory, not only log files, and prunes only when that
            // count has reached the keep count.
            DirectoryInfo dirInfo = new DirectoryInfo(executionLogStorageDirectory);
            // check if exeuction log directory can contain more files, if not delete obsolete ones (old ones)
            if (dirInfo.GetFiles().GetLength(0) >= executionLogKeepCount)
            {
                FileInfo[] logFiles = dirInfo.GetFiles();

                // order them based on time (respective creation of the files)
                var orderedLogFiles = logFiles.OrderBy(p => p.CreationTime);

                // Starts at the total file count and is reduced after each attempt, so it tracks
                // how many files are assumed to remain.
                int numberOfLogFilesToDelete = orderedLogFiles.Count();

                // now delete all obsolete log files
                foreach (FileInfo fileInfo in orderedLogFiles)
                {
                    try
                    {
                        // A file that throws an IOException on delete is kept but is still counted
                        // as removed.
                        fileInfo.Delete();
                    }
                    catch (IOException)
                    {
                        // file could not be deleted
                    }

                    // delete always the oldest log file
                    numberOfLogFilesToDelete--;

                    // Example: with a keep count of 3 and 5 files, the two oldest are deleted,
                    // stopping when the count reaches 3; with exactly 3 files only the oldest is
                    // deleted, leaving 2.
                    if (numberOfLogFilesToDelete <= executionLogKeepCount)
                    {
                        break;
                    }
                }
            }
        }

        public void Dispose()
        {
            // Lets the subclass release its storage, then skips finalization because cleanup has
            // already run.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
