/*
 * Implements ILogger with methods that discard every entry, so code that needs a logger can run
 * without producing output. SampleValidator assigns it as a sample's execution logger before
 * parsing, which keeps validation from writing an execution log. CloseLog is the one method with
 * an effect: it makes sure an empty file exists in the temp folder and returns it, so a caller
 * that expects a log file still receives one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    internal class NullLogger : ILogger
    {        
        /// <summary>
        /// Fixed path shared by every instance; CloseLog creates the file on demand and never
        /// writes to it.
        /// </summary>
        private readonly string LogFileName = Path.Combine(Path.GetTempPath(), "EmptyLogFile.txt");


        public void DisableLogEntries()
        {
        }

        public void EnableLogEntries()
        {
        }

        public void Summary(string summaryline)
        {
        }

        public void Debug(string logline)
        {
        }

        public void Info(string logline)
        {
        }

        public void Status(string statusLine)
        {
        }

        public void Warn(string logline)
        {
        }

        public void Error(string logline)
        {
        }

        public void Error(string logline, Exception exceptionToLog)
        {
        }

        public void Error(int code, string localizationKey, IEnumerable<object> localizationArguments)
        {
        }

        public void ReturnValue(object returnValue)
        {
        }

        public void ReportFakeInjection()
        {
        }

        public void FinalState(SampleState finalState)
        {
        }

        public void ReportSampleSkipped(bool sampleSkipped)
        {
        }

        public void ReportSequenceAborted(bool sampleSkipped)
        {
        }

        public void Time(string name, TimeSpan time)
        {
        }

        public string GetDeltaLog()
        {
            // No entries are ever kept, so the delta is always empty.
            return string.Empty;
        }

        public void IncreaseIndentationLevel()
        {
        }

        public void DecreaseIndentationLevel()
        {
        }

        public void ResetIndentationLevel()
        {
        }

        public FileInfo CloseLog()
        {
            // The file is created only when absent; an existing file at this path is returned as
            // it is.
            if (!File.Exists(this.LogFileName))
            {
                var stream = File.CreateText(this.LogFileName);
                if (!File.Exists(this.LogFileName))
                {
                    throw new InvalidOperationException("Cannot create file " + this.LogFileName);
                }

                // Closing the writer right away leaves a zero-length file and releases the handle
                // before the FileInfo is built.
                stream.Close();
            }

            return new FileInfo(this.LogFileName);
        }

        public bool IsClosed()
        {
            // Never reports closed, even after CloseLog.
            return false;
        }

        public void Dispose()
        {
        }
    }
}
