/*
 * Static helpers that get samples and procedures ready for validation and then check them, writing
 * the outcome onto the checked object through IsValid and InvalidReason. PrepareAndCheckProcedure
 * has to run first, because it attaches the machine data service, object cache and current
 * scheduler settings to the parser environment that parsing uses. ValidateProcedure parses and
 * then validates, wrapping a plain procedure into a module first, while the size and uniqueness
 * checks report through an ErrorLogger the caller passes in. MaximumScriptSize is shared static
 * state that must be set before any size check.
 */
using System;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using NLog;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    internal static class SampleValidator
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.SampleValidator");
        
        /// <summary>
        /// Write-only from outside; zero means not set and makes ValidateScriptSize throw.
        /// </summary>
        public static long MaximumScriptSize { private get; set; }
        
        public static void ResetStateOfSample(ISample sample)
        {
            if (sample == null)
            {
                throw new ArgumentNullException("sample");
            }

            // Null marks validity as not yet known, distinct from false.
            sample.IsValid = null;
            sample.InvalidReason = string.Empty;
        }

        public static void PrepareAndCheckProcedure(
            IValidatable procedure, IMachineDataService machineDataService, 
            MachineObjectDataCache machineObjectDataCache,
            SchedulerSettings schedulerSettings)
        {
            // An object may be both an IProcedure and an ISample, in which case both branches run.
            var sampleProcedure = procedure as IProcedure;
            if (sampleProcedure != null)
            {
                sampleProcedure.ParserEnvironment.MachineDataService = machineDataService;
                sampleProcedure.ParserEnvironment.MachineObjectCache = machineObjectDataCache;
            }

            var sample = procedure as ISample;
            if (sample != null)
            {
                // A sample not yet prepared for a run gets its environment and machine layer access
                // over the machine data (its expansion reads the paths of its machine objects there).
                if (sample.Context.ParserEnvironment == null)
                {
                    sample.Context.ParserEnvironment = new ParserEnvironment(sample, sample.Context.ErrorLogger, machineObjectDataCache, null, machineDataService, null);
                    sample.ParserEnvironment = sample.Context.ParserEnvironment;
                    sample.Context.MachineLayerAccess = new MachineLayerAccess(machineDataService, null, null);
                }
                // Cache and settings are reassigned on every call even when the environment
                // already exists, so a reused sample sees the current cache and a fresh settings
                // snapshot.
                sample.Context.ParserEnvironment.MachineObjectCache = machineObjectDataCache;
                sample.Context.ParserEnvironment.SchedulerSettings = schedulerSettings.ReadSettings();
            }
        }

        public static bool ValidateScriptSize(ISample sample, ErrorLogger errorLogger)
        {
            if (MaximumScriptSize == 0)
            {
                throw new InvalidOperationException("MaximumScriptSize not set");
            }

            var state = true;
            // Compares the script length with the limit: with a limit of 2000000, a script of
            // length 2000000 passes and one of 2000001 fails. Unlike the uniqueness check, this
            // does not mark the sample invalid.
            if (sample.GetScript().Length > MaximumScriptSize)
            {
                errorLogger.AddSampleTooLargeError(sample.Name, sample.GetScript().Length, MaximumScriptSize);
                state = false;
            }

            return state;
        }

        public static bool ValidateUniquenessOfSampleWithinLocalSampleList(ISample sample, string clientId, LocalSampleList localSampleList, ErrorLogger errorLogger)
        {
            var state = true;
            // Unlike the size check, a duplicate also marks the sample invalid, taking the reason
            // from the error just logged.
            if (!localSampleList.IsSampleUnique(sample, clientId))
            {
                errorLogger.AddDuplicateSampleIdError(sample.Name, clientId, false);
                sample.IsValid = false;
                sample.InvalidReason = errorLogger.LastErrorReason;
                state = false;
            }

            return state;
        }

        public static bool ValidateProcedure(IValidatable scriptToValidate, out ErrorLogger errorLogger)
        {
            errorLogger = new ErrorLogger();

            IValidatable procedureToParse;
            if (scriptToValidate is ISample)
            {
                var sampleToParse = (ISample)scriptToValidate;
                // Parsing a sample goes through a logger that discards everything, so validation
                // leaves no execution log.
                sampleToParse.AssignedExecutionLogger = new NullLogger();
                procedureToParse = sampleToParse;
            }
            else if (scriptToValidate is IProcedure)
            {
                // Scripts starting with "module" are parsed as they are; any other procedure is
                // wrapped into a module first and given the original's machine data service, since
                // the wrapper parses against its own environment.
                if (((IProcedure)scriptToValidate).GetScript().StartsWith("module"))
                {
                    procedureToParse = scriptToValidate;
                }
                else
                {
                    var moduleProcedureToValidate = ScriptFactory.CreateModuleFromProcedure((IProcedure)scriptToValidate);
                    moduleProcedureToValidate.ParserEnvironment.MachineDataService = ((IProcedure)scriptToValidate).ParserEnvironment.MachineDataService;
                    procedureToParse = moduleProcedureToValidate;
                }
            }
            else
            {
                throw new PalOperationFailedException("Type of scriptToValidate unknown");
            }

            // Validate runs only after a successful parse. On either failure the reason is read
            // from the parsed object, which for a wrapped procedure is the wrapper, and copied
            // onto the original.
            if (!procedureToParse.Parse(errorLogger))
            {
                scriptToValidate.IsValid = false;
                scriptToValidate.InvalidReason = procedureToParse.InvalidReason;
                return false;
            }

            if (!procedureToParse.Validate(errorLogger))
            {
                scriptToValidate.IsValid = false;
                scriptToValidate.InvalidReason = procedureToParse.InvalidReason;
                return false;
            }

            // Results found while parsing a wrapper are copied back so the original procedure
            // carries its entry parameters and overlappable flag;
            // ScriptValidatorHelper.GetProcedureParameterDescriptions reads ModuleEntryProcedure
            // from there.
            if (scriptToValidate is IProcedure)
            {
                var entryProcedure = ((IProcedure)procedureToParse).ParserEnvironment.ModuleEntryProcedure;
                ((IProcedure)scriptToValidate).ParserEnvironment.ModuleEntryProcedure = entryProcedure;
                ((IProcedure)scriptToValidate).ParserEnvironment.IsOverlappable = ((IProcedure)procedureToParse).ParserEnvironment.IsOverlappable;
            }

            scriptToValidate.IsValid = true;
            scriptToValidate.InvalidReason = string.Empty;
            return true;
        }
    }
}
