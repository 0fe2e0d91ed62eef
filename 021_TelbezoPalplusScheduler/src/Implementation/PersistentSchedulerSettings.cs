/*
 * Holds the scheduler settings that SchedulerSettings saves to and loads from its XML config file,
 * with defaults set in the constructor. XmlSerializer creates the object through this
 * parameterless constructor and then sets only the elements present in the file, so any setting
 * missing from a stored file keeps the default shown here.
 */
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    public class PersistentSchedulerSettings : ISchedulerSettings
    {
        public PersistentSchedulerSettings()
        {
            // Zero is the lower end of the 0 to 3600 second range that SchedulerSettings checks on
            // write.
            BufferTime = 0;
            AccessMode = SchedulerAccessMode.Normal;
            ResetRobotWhenGoingIdle = true;
            TemporarySuppressResetRobot = false;
            AutomaticResetOnAbort = true;
            AutomaticResetOnError = true;
            ErrorReactionMode = ErrorReaction.KeepSchedulerRunning;
            ScriptSyntaxVersion = "0.1";
            // Taken from the configuration singleton, 2000000 with its current values;
            // WriteSettings never copies this field, so it changes only through the stored file.
            MaximumScriptSize = SchedulerConfiguration.Instance().MaximumScriptSize;
            EnableDebugInExecutionLog = false;
            DisableTerminalStopDuringRun = false;
        }

        public int BufferTime { get; set; }
        public SchedulerAccessMode AccessMode { get; set; }
        public bool ResetRobotWhenGoingIdle { get; set; }
        public bool TemporarySuppressResetRobot { get; set; }
        public bool AutomaticResetOnAbort { get; set; }
        public bool AutomaticResetOnError { get; set; }
        public ErrorReaction ErrorReactionMode { get; set; }
        public string ScriptSyntaxVersion { get; set; }
        public long MaximumScriptSize { get; set; }
        public bool EnableDebugInExecutionLog { get; set; }
        public bool DisableTerminalStopDuringRun { get; set; }
    }
}
