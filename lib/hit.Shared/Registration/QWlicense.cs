using System.Diagnostics;

namespace hit.Shared.Registration
{
    /// <summary>
    /// The running QuoteWerks program the licence is held against: its key, user, seats and install folder.
    /// QuoteWerks' automation object (which holds key, user and seat count) can't be reached here, so those read empty.
    /// </summary>
    public class QWlicense
    {
        private const string pcProcessName = "QuoteWerks";

        private readonly string installPath = "";

        public QWlicense()
        {
            Process[] running = Process.GetProcessesByName(pcProcessName);
            IsRunning = running.Length > 0;
            if (IsRunning)
            {
                try { installPath = System.IO.Path.GetDirectoryName(running[0].MainModule.FileName); }
                catch (System.Exception) { installPath = ""; }
            }
        }

        /// <summary>True when QuoteWerks runs on this machine.</summary>
        public bool IsRunning { get; private set; }

        /// <summary>The QuoteWerks automation object (none here).</summary>
        public object BackEndApi { get; private set; }

        public string getLicenseKey() { return ""; }

        public string getLoggedUser() { return ""; }

        public int getQWUserCount() { return 0; }

        public string getInstallPath() { return installPath; }
    }
}
