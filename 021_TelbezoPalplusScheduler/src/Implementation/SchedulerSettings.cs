/*
 * Singleton that loads, hands out and saves the scheduler's changeable settings, kept in an XML
 * file named Scheduler.config in the object data store. The constructor makes sure a readable file
 * exists, writing defaults when it is missing or cannot be deserialized, and keeps the loaded
 * PersistentSchedulerSettings as the one copy later calls work on. ReadSettings wraps that copy
 * for callers, and WriteSettings checks the buffer time, copies the changeable fields into it and
 * saves the whole object back to the file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using NLog;


namespace Telbezo.Palplus.Scheduler.Implementation
{
    internal class SchedulerSettings
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.SchedulerSettings");
        private static readonly SchedulerSettings instance = new SchedulerSettings();
        private const int BufferTimeLowerLimit = 0;
        private const int BufferTimeUpperLimit = 3600;
        
        private readonly PersistentSchedulerSettings persistentSchedulerSettings;
        /// <summary>
        /// One serializer is reused for loading and saving the settings type.
        /// </summary>
        private readonly XmlSerializer settingsSerializer = new XmlSerializer(typeof(PersistentSchedulerSettings));
        private readonly string settingsFilename = System.IO.Path.Combine(AppEnvironment.ObjectDataStorePath, "Scheduler.config");

        public static SchedulerSettings Instance()
        {
            return instance;
        }

        private SchedulerSettings()
        {
            // A missing file is written with defaults first, so the read below finds a file to
            // open.
            if (!File.Exists(this.settingsFilename))
            {
                logger.Warn(string.Format(CultureInfo.InvariantCulture, "No configuration file found. Create standard confguration file: {0}.", this.settingsFilename));

                this.persistentSchedulerSettings = new PersistentSchedulerSettings();
                SaveSettings();
            }

            var fileReader = new FileInfo(this.settingsFilename);
            var attribute = fileReader.Attributes;
            // The bit was just checked to be set, so XOR clears it, letting SaveSettings overwrite
            // the file later.
            if ((attribute & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                fileReader.Attributes = attribute ^ FileAttributes.ReadOnly;
            }

            // The file is read even right after defaults were written, so the kept object comes
            // from deserializing in both cases.
            using (var streamReader = new StreamReader(File.OpenRead(this.settingsFilename), Encoding.UTF8))
            {
                try
                {
                    this.persistentSchedulerSettings = (PersistentSchedulerSettings)this.settingsSerializer.Deserialize(streamReader);
                }
                catch (InvalidOperationException ex)
                {
                    // XmlSerializer reports malformed content as InvalidOperationException; in
                    // that case the file is replaced with defaults.
                    logger.ErrorException(string.Format(CultureInfo.InvariantCulture, "Could not deserialize settings file. Create standard settings file: {0}.", this.settingsFilename), ex);

                    // The reader is closed first so the file is no longer held open when
                    // SaveSettings overwrites it.
                    streamReader.Close();
                    this.persistentSchedulerSettings = new PersistentSchedulerSettings();
                    SaveSettings();
                }
            }
        }

        public ISchedulerSettings ReadSettings()
        {
            // Each call builds a new SchedulerSettingsData around the stored object.
            return new SchedulerSettingsData(this.persistentSchedulerSettings);
        }

        public ISchedulerSettings WriteSettings(ISchedulerSettings newSettings)
        {
            CheckNewSettings(newSettings);

            // Only these nine fields are taken over; ScriptSyntaxVersion and MaximumScriptSize
            // keep their stored values.
            this.persistentSchedulerSettings.AutomaticResetOnAbort = newSettings.AutomaticResetOnAbort;
            this.persistentSchedulerSettings.AutomaticResetOnError = newSettings.AutomaticResetOnError;
            this.persistentSchedulerSettings.BufferTime = newSettings.BufferTime;
            this.persistentSchedulerSettings.AccessMode = newSettings.AccessMode;
            this.persistentSchedulerSettings.ErrorReactionMode = newSettings.ErrorReactionMode;
            this.persistentSchedulerSettings.ResetRobotWhenGoingIdle = newSettings.ResetRobotWhenGoingIdle;
            this.persistentSchedulerSettings.TemporarySuppressResetRobot = newSettings.TemporarySuppressResetRobot;
            this.persistentSchedulerSettings.EnableDebugInExecutionLog = newSettings.EnableDebugInExecutionLog;
            this.persistentSchedulerSettings.DisableTerminalStopDuringRun = newSettings.DisableTerminalStopDuringRun;

            SaveSettings();

            // Returns the stored object itself, not a wrapper as ReadSettings does.
            return this.persistentSchedulerSettings;
        }

        private static void CheckNewSettings(ISchedulerSettings newSettings)
        {
            // Bounds are inclusive and in seconds: 0 and 3600 pass, -1 or 3601 throw. The check
            // runs before any field is copied, so a rejected call changes nothing in memory or on
            // disk.
            if (newSettings.BufferTime < BufferTimeLowerLimit || newSettings.BufferTime > BufferTimeUpperLimit)
            {
                throw new PalOperationFailedException(string.Format(
                    CultureInfo.InvariantCulture,
                    "Buffer time must be inbetween {0} and {1} seconds",
                    BufferTimeLowerLimit,
                    BufferTimeUpperLimit));
            }
        }

        private void SaveSettings()
        {
            // Nothing to save before a settings object exists.
            if (this.persistentSchedulerSettings == null)
            {
                return;
            }

            try
            {
                // The file is overwritten rather than appended to, in UTF-8.
                using (var streamWriter = new StreamWriter(this.settingsFilename, false, Encoding.UTF8))
                {
                    this.settingsSerializer.Serialize(streamWriter, this.persistentSchedulerSettings);
                }
            }
            catch (InvalidOperationException ex)
            {
                logger.ErrorException("Could not save configuration file.", ex);
            }
            catch (IOException ex)
            {
                logger.ErrorException("Could not save configuration file.", ex);
            }
        }
    }
}
