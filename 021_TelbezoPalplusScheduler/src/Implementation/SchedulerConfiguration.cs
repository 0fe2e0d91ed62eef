/*
 * Singleton holding the scheduler's fixed configuration: storage directories, file extensions, the
 * maximum script size and related limits. The single instance is built when the type is first
 * used; its constructor sets every value, creates the storage directories it needs and then pulls
 * out-of-range values back into bounds, logging a warning for each correction. All values are
 * read-only afterwards, and other classes read them through Instance(), as
 * PersistentSchedulerSettings does for its default script size.
 */
using System;
using Telbezo.Palplus.Base;
using NLog;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    internal class SchedulerConfiguration
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.SchedulerConfiguration");
        /// <summary>
        /// Created in a static initializer, so an exception in the constructor, such as a failed
        /// directory creation, surfaces as a TypeInitializationException on first use.
        /// </summary>
        private static readonly SchedulerConfiguration instance = new SchedulerConfiguration();
        /// <summary>
        /// Extensions are returned as they stand, leading dot included.
        /// </summary>
        private const string SampleFileExtensionName = ".sample";
        private const string MethodFileExtensionName = ".method";
        private const string CycleFileExtensionName = ".cycle";
        private const string MaximumScriptSizeSettingName = "SchedulerMaximumScriptSize";
        private const string MustRemainFreeDiskSpaceSettingName = "SchedulerMustRemainFreeDiskSpace";
        private const string StoreExecutionLogCountSettingName = "SchedulerExecutionLogStoreCount";
        private const string TimingInformationStoreMaxCountSettingName = "SchedulerTimingInformationStoreMaxCount";
        private const string MaxNumberOfConnectedCdsSettingName = "SchedulerMaxNumberOfConnectedCds";
        private const string ExecutionLogExceptionDetailsSettingName = "SchedulerLogExceptionDetails";

        /// <summary>
        /// These field initializers run first, but the constructor assigns every directory again
        /// under the local application data folder.
        /// </summary>
        private readonly string sampleListStorageDirectory = System.IO.Path.Combine(AppEnvironment.TempPath, "SchedulerSampleList");
        private readonly string scriptStorageDirectory = System.IO.Path.Combine(AppEnvironment.ObjectDataStorePath, "SchedulerScriptStorage");
        private readonly string executionLogStorageDirectory = System.IO.Path.Combine(AppEnvironment.ObjectDataStorePath, "SchedulerExecutionLogStorage");
        private readonly string timingInformationStorageDirectory = System.IO.Path.Combine(AppEnvironment.ObjectDataStorePath, "SchedulerTimingInformationStorage");
        private readonly int timingInformationStoreMaxCount = 100;
        private readonly int executionLogStoreCount = 5;
        private readonly int maxNumberOfConnectedCds = 2;

        private readonly long maximumScriptSize;
        private readonly long mustRemainFreeDiskSpace;
        private readonly bool executionLogExceptionDetails;

        public static SchedulerConfiguration Instance()
        {
            return instance;
        }

        private SchedulerConfiguration()
        {
            string folderStorage = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            folderStorage = System.IO.Path.Combine(folderStorage, "Pal3UnitTest");

            sampleListStorageDirectory = System.IO.Path.Combine(folderStorage, "SampleListStorage");
            // CreateDirectory does nothing when the folder already exists, so this step is
            // repeatable on every start.
            System.IO.Directory.CreateDirectory(sampleListStorageDirectory);

            scriptStorageDirectory = System.IO.Path.Combine(folderStorage, "ScriptStorage");
            System.IO.Directory.CreateDirectory(scriptStorageDirectory);

            executionLogStorageDirectory = System.IO.Path.Combine(folderStorage, "ExecutionLogStorage");
            System.IO.Directory.CreateDirectory(executionLogStorageDirectory);

            // Unlike the other three directories, this one is not created here.
            timingInformationStorageDirectory = System.IO.Path.Combine(folderStorage, "TimingInformationStorage");

            maximumScriptSize = 2000000L;
            // Kept above twice the script size: 2 × 2000000 + 1 = 4000001.
            mustRemainFreeDiskSpace = (maximumScriptSize * 2) + 1;
            maxNumberOfConnectedCds = 2;
            executionLogStoreCount = 10;
            executionLogExceptionDetails = false;

            // Only takes effect if the values above are set to break the rule; with the current
            // numbers 4000001 is greater than 4000000, so nothing is adjusted.
            if (MustRemainFreeDiskSpace <= (2 * MaximumScriptSize))
            {
                logger.Warn(@"MustRemainFreeDiskSpace must be larger than 2*MaximumScriptSize. Adapting MustRemainFreeDiskSpace!");
                mustRemainFreeDiskSpace = (2 * MaximumScriptSize) + 1;
            }

            // The valid range is 1 to 100 inclusive; a value outside it falls back to 5, while the
            // current 10 is kept.
            if (executionLogStoreCount < 1 || executionLogStoreCount > 100)
            {
                logger.Warn(@"SchedulerExecutionLogStoreCountexceeds valid range. Reset to default");
                executionLogStoreCount = 5;
            }
        }

        public long MaximumScriptSize
        {
            get { return maximumScriptSize; }
        }

        public long MustRemainFreeDiskSpace
        {
            get { return mustRemainFreeDiskSpace; }
        }
        
        public string SampleListStorageDirectory 
        { 
            get { return sampleListStorageDirectory; }
        }

        public string MethodFileExtension
        {
            get { return MethodFileExtensionName; }
        }

        public string CycleFileExtension
        {
            get { return CycleFileExtensionName; }
        }

        public string SampleFileExtension
        {
            get { return SampleFileExtensionName; }
        }
        
        public string ScriptStorageDirectory
        {
            get { return scriptStorageDirectory; }
        }
        
        public string ExecutionLogStorageDirectory
        {
            get { return executionLogStorageDirectory; }
        }
        
        public string TimingInformationStorageDirectory
        {
            get { return timingInformationStorageDirectory; }
        }
        
        public int TimingInformationStoreMaxCount
        {
            get { return timingInformationStoreMaxCount; }
        }

        public int MaxNumberOfConnectedCds
        {
            get { return maxNumberOfConnectedCds; }
        }

        public int ExecutionLogStoreCount
        {
            get { return executionLogStoreCount; }
        }

        public bool ExecutionLogExceptionDetails
        {
            get { return executionLogExceptionDetails; }
        }
    }
}
