/*
 * Wraps one launched app process. The constructor checks that the executable exists in the
 * service's install folder, starts it with the remote address URI as its only argument, and hooks
 * its exit. Exit, Close, Kill and WaitForFinish each hand the instance back to the launching
 * service to be removed from its running list. A manual reset event lets WaitForFinish block until
 * the process has exited or been closed.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Apps;
using System.Diagnostics;
using System.IO;
using System.Threading;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Apps
{
    internal class PalPlusAppInfo : IPalApp
    {
        /// <summary>
        /// Starts unset and is signalled on process exit or in Close. Once either happens,
        /// WaitForFinish returns and stays released for later calls.
        /// </summary>
        private readonly ManualResetEvent _waitHandler = new ManualResetEvent(false);
        private static readonly Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly PalPlusAppsService launcher;
        private readonly Process process;

        internal PalPlusAppInfo(PalPlusAppsService launcher, string appName)
        {
            this.launcher = launcher;
            Name = appName;
            // When the service has no install folder, FileName is null and File.Exists returns
            // false, so this throws as well. Either way, no process is created when the check
            // fails.
            VerifyAppWasInstalled();
            var remoteAddress = launcher.RemoteAddress;
            var info = new ProcessStartInfo(FileName)
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Normal,
                Arguments = remoteAddress.ToUri().ToString(),
            };
            process = new Process() { StartInfo = info, EnableRaisingEvents = true };
            // Exited fires only because EnableRaisingEvents is set. The finally sets the wait
            // handle and removes the app even if a Finished subscriber throws.
            process.Exited += (sender, args) =>
            {
                try
                {
                    if (Finished != null)
                    {
                        Finished(sender, args);
                    }
                }
                finally
                {
                    _waitHandler.Set();
                    launcher.Remove(this);
                }
            };
            process.ErrorDataReceived += (sender, args) =>
            {
                logger.Error("Error data " + args.Data);
            };
            process.Start();
        }

        internal string FileName
        {
            get
            {
                return launcher.GetFilePath(Name);
            }
        }

        public event EventHandler Finished;

        public string MainWindowTitle
        {
            get
            {
                process.WaitForInputIdle();
                return process.MainWindowTitle;
            }
        }

        public string Name { get; private set; }

        public void Close()
        {
            if (!HasFinished)
            {
                try
                {
                    process.CloseMainWindow();
                    // Waits at most 10 seconds for the process to exit after asking its main
                    // window to close. Close then releases the process handle whether or not it
                    // exited.
                    process.WaitForExit(10000);
                    process.Close();
                }
                finally
                {
                    _waitHandler.Set();
                }
            }
            // Runs even when the process had already finished, so a closed app is always dropped
            // from the service.
            launcher.Remove(this);
        }

        public bool HasFinished
        {
            get
            {
                return process.HasExited;
            }
        }

        public void WaitForInputIdle()
        {
            process.WaitForInputIdle();
        }
        public void WaitForInputIdle(int miliseconds)
        {
            // Any exception, such as for a process without a graphical interface, is swallowed, so
            // this wait is best-effort.
            try
            {
                if (process.HasExited)
                {
                    return;
                }
                process.WaitForInputIdle(miliseconds);
            }
            catch (Exception)
            { }
        }

        public void WaitForFinish()
        {
            try
            {
                _waitHandler.WaitOne();
            }
            finally
            {
                launcher.Remove(this);
            }
        }

        private void VerifyAppWasInstalled()
        {
            if (!File.Exists(FileName))
            {
                throw new FileNotFoundException(Name + " does not exist!");
            }
        }

        public override string ToString()
        {
            return string.Format("PalPlusApp: {0}", Name);
        }

        internal void Kill()
        {
            try
            {
                process.Kill();
            }
            finally
            {
                launcher.Remove(this);
            }
        }
    }
}
