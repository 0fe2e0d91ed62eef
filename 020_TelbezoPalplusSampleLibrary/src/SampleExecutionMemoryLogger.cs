using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary.DtoImplementation;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// An <see cref="ILogger"/> which stores all log entries in memory. 
    /// The log can be serialized and stored into a file.
    /// </summary>
    public class SampleExecutionMemoryLogger : SampleExecutionLoggerBase
    {
        /// <summary>
        /// log storage
        /// </summary>
        private readonly IList<string> logList = new List<string>();
        /// <summary>
        /// summary list storage
        /// </summary>
        private readonly IList<string> summaryList = new List<string>();

        /// <summary>
        /// Stores errors in report order; entries may have their localization key changed when the
        /// log is closed.
        /// </summary>
        private readonly IList<ILocalizableError> errorList = new List<ILocalizableError>();


        /// <summary>
        /// Measured times of method calls
        /// </summary>
        private readonly Dictionary<string, TimeSpan> times = new Dictionary<string, TimeSpan>();
        /// <summary>
        /// storage capacity (number of entries)
        /// </summary>
        private readonly int capacity;

        /// <summary>
        /// number of oldest log entries dropped because the capacity was reached
        /// </summary>
        private int droppedLineCount;

        /// <summary>
        /// return value of a methid
        /// </summary>
        private object returnValue;

        /// <summary>
        /// final state of script execution
        /// </summary>
        private SampleState finalState;

        /// <summary>
        /// flag indicating if fake injection was performed
        /// </summary>
        private bool fakeInjectionPerformed;

        private bool disposed;

        /// <summary>
        /// Initializes a new instance
        /// </summary>
        /// <param name = "capacity">defines the maximum number of log entries to store in memory (more than capcity log entries will automatically replace older log entries)</param>
        /// <param name="clientId">The Id of the CDS model of the client.</param>
        /// <param name="sampleId">The Id of the executed sample.</param>
        /// <param name="methodName">The name of the executed method.</param>
        /// <param name="executionLogStorageDirectory">execution log storage directory</param>
        /// <param name="executionLogKeepCount">execution log keep count</param>
        /// <param name="logExceptionDetailsToExecutionLog">if set to <c>true</c> exception details are also logged into execution log</param>
        /// <param name="isDebug">Enable debug output into execution log</param>
        /// <exception cref = "System.ArgumentOutOfRangeException"><paramref name = "capacity"/> is smaller than 1</exception>
        public SampleExecutionMemoryLogger(int capacity,  
                                            string clientId, 
                                            string sampleId, 
                                            string methodName,
                                            string executionLogStorageDirectory, 
                                            int executionLogKeepCount,
                                           bool logExceptionDetailsToExecutionLog,
                                           bool isDebug)
            : base(clientId, sampleId, methodName, executionLogStorageDirectory, executionLogKeepCount, logExceptionDetailsToExecutionLog, isDebug)
        {
            // check if capacity is in range
            if (capacity < 1)
            {
                throw new ArgumentOutOfRangeException("capacity", "must be larger 0");
            }

            this.capacity = capacity;
        }

        protected override void DoLogInternal(string logline)
        {
            // Locks on the instance itself; all list access in this class uses the same lock.
            lock (this)
            {
                // if number of log entries exceeds the storage capacity, remove the first log entry (recently added earlier)
                logList.Add(logline);

                // Keeps at most capacity lines by dropping the oldest; a full list is later
                // reported as possibly truncated.
                if (logList.Count > capacity)
                {
                    logList.RemoveAt(0);
                    droppedLineCount++;
                }
            }
        }

        protected override void DoSummaryInternal(string summaryline)
        {
            lock (this)
            {
                summaryList.Add(summaryline);
            }
        }

        protected override FileInfo DoCloseLog(string executionLogFileName)
        {
            // Runs outside the lock, and the error entries are changed in place before they are
            // written.
            SetCorrectInternalErrors(finalState, errorList);

            ExecutionLogData executionLogData;
            XmlTextWriter xmlWriter;

            lock (this)
            {
                executionLogData = new ExecutionLogData(finalState, // now provide final state
                    logList,
                    capacity <= logList.Count,
                    summaryList,
                    hasErrors,
                    errorList,
                    returnValue, 
                    times, 
                    fakeInjectionPerformed,
                    sampleSkipped,
                    sequenceAborted);

                // create new XML log file
                xmlWriter = new XmlTextWriter(executionLogFileName, Encoding.UTF8);



                // write the entire storage into xml log file
                executionLogData.WriteAsXmlDocument(xmlWriter);
                // The writer is not closed if writing throws, and the lists are then not cleared.
                xmlWriter.Close();
            }

            // clear all log stroage
            ClearAll();

            // return reference to XML log file
            return new FileInfo(executionLogFileName);
        }

        private void ClearAll()
        {
            // clear log and summary storage
            logList.Clear();
            droppedLineCount = 0;
            errorList.Clear();
            summaryList.Clear();
            times.Clear();
        }


        private static void SetCorrectInternalErrors(SampleState sampleState, IEnumerable<ILocalizableError> errors)
        {
            if (sampleState == SampleState.Refused)
            {
                foreach (var localizableError in errors)
                {
                    // For a refused sample, the runtime internal error is relabelled as a
                    // validation error.
                    if (localizableError.LocalizationKey == MessagesKeys.Scheduler_InternalErrorDuringRuntime)
                    {
                        // ok, the sample is in state refused, so we have to correct the error which was created
                        // just because the sample tried to execute although it was already refused
                        localizableError.ReplaceLocalizationKey(MessagesKeys.Scheduler_InternalErrorWhileValidation);
                    }
                }
            }
        }

        protected override string DoReadLogContentFrom(int startLine, out int numberOfReadLines)
        {
            var result = new StringBuilder();
            numberOfReadLines = 0;

            int lineCounter;

            lock (this)
            {
                // A startLine at or beyond the total count returns empty text and 0; startLine counts
                // all lines ever logged, including those dropped at capacity.
                int listIndex = startLine - droppedLineCount;
                if (listIndex < 0)
                {
                    numberOfReadLines = -listIndex;
                    listIndex = 0;
                }

                for (lineCounter = listIndex; lineCounter < logList.Count; lineCounter++)
                {
                    numberOfReadLines++;
                    result.AppendLine(logList[lineCounter]);
                }
            }

            return result.ToString();
        }

        protected override void DoReportErrorToUser(LocalizableError localizableError, IEnumerable<string> completeMessage)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var message in completeMessage)
            {
                builder.AppendLine(message);
            }

            // Errors with no localization become plain text errors; the text is the full
            // multi-line message, not only the first line.
            var localizableError2 = localizableError != null
                                   ? new LocalizableError(localizableError.Code, localizableError.LocalizationKey,
                                       localizableError.LocalizationArguments, builder.ToString()) : new LocalizableError(builder.ToString());

            // add to all collected errors
            lock (this)
            {
                errorList.Add(localizableError2);
            }
        }

        /// <summary>
        /// Repeated names are numbered: the first "t" becomes "t1", then the second goes to "t2",
        /// the third to "t3", and so on. This runs outside the lock.
        /// </summary>
        protected override void DoReportTime(string name, TimeSpan time)
        {
            // check if we already have this name in the dictionary; if so append a "1" to the old record and another "2" to the new record
            if (times.Keys.Contains(name))
            {
                // Moves the existing entry under the suffix 1 so that the numbering below starts
                // from a known point.
                times.Add(name + "1", times[name]);
                times.Remove(name);
            }

            // check if we have timings with a number at the end; if so increase this number after them
            if (times.Keys.Contains(name + "1"))
            {
                // find the next free slot
                var index = 1;
                string newName;
                do
                {
                    newName = string.Format(CultureInfo.InvariantCulture, "{0}{1}", name, index);
                    index++;
                } while (times.Keys.Contains(newName));

                name = newName;
            }

            // add timing 
            times.Add(name, time);
        }

        protected override void DoReportReturnValue(object returnValue)
        {
            this.returnValue = returnValue;
        }

        protected override void DoReportFakeInjection()
        {
            fakeInjectionPerformed = true;
        }

        protected override void DoReportFinalState(SampleState finalState)
        {
            this.finalState = finalState;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // delete all log lines
                if (logList != null)
                {
                    // The null checks can never be true because these fields are readonly and
                    // always set at construction.
                    logList.Clear();
                }

                // delete all summaries
                if (summaryList != null)
                {
                    summaryList.Clear();
                }

                // delete all timings
                if (times != null)
                {
                    times.Clear();
                }

                // delete all error messages
                if (errorList != null)
                {
                    errorList.Clear();
                }

                
            }

            disposed = true;
        }

        /// <summary>
        /// Returns a string, which contains the entire stored log.
        /// </summary>
        /// <returns>Stored log</returns>
        public override string ToString()
        {
            var builder = new StringBuilder();
            lock (this)
            {
                // append all summary lines
                if (summaryList.Count > 0)
                {
                    foreach (var line in summaryList)
                    {
                        builder.AppendLine(line);
                    }

                    // An empty line separates the summary lines from the log lines, and it is
                    // added only when there are summaries.
                    builder.AppendLine(string.Empty);
                }

                // append all log lines
                foreach (var line in logList)
                {
                    builder.AppendLine(line);
                }
            }

            return builder.ToString();
        }
    }
}
