/*
 * Binds the machine data service, scheduler settings and object cache once, so callers can
 * validate a sample or procedure and later ask a validated procedure for its parameter
 * descriptions. Validation runs SampleValidator's preparation before its parse-and-validate step,
 * and the descriptions come from what a successful validation stored on the procedure.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    internal class ScriptValidatorHelper
    {
        private readonly IMachineDataService machineDataService;
        private readonly SchedulerSettings schedulerSettings;
        private readonly MachineObjectDataCache machineObjectDataCache;

        public ScriptValidatorHelper(IMachineDataService machineDataService, SchedulerSettings schedulerSettings, 
                MachineObjectDataCache machineObjectDataCache)
        {
            if (machineDataService == null)
            {
                throw new ArgumentNullException("machineDataService");
            }

            if (schedulerSettings == null)
            {
                throw new ArgumentNullException("schedulerSettings");
            }

            if (machineObjectDataCache == null)
            {
                throw new ArgumentNullException("machineObjectDataCache");
            }

            this.machineDataService = machineDataService;
            this.schedulerSettings = schedulerSettings;
            this.machineObjectDataCache = machineObjectDataCache;
        }

        public bool ValidateScript(IValidatable procedureToValidate, out ErrorLogger errorLogger)
        {
            if (procedureToValidate == null)
            {
                throw new ArgumentNullException("procedureToValidate");
            }

            // Preparation must come first: parsing relies on the environment, cache and settings
            // it attaches.
            SampleValidator.PrepareAndCheckProcedure(procedureToValidate, this.machineDataService, this.machineObjectDataCache, this.schedulerSettings);
            return SampleValidator.ValidateProcedure(procedureToValidate, out errorLogger);
        }

        public List<IParameterDescription> GetProcedureParameterDescriptions(IProcedure procedure)
        {
            if (procedure == null)
            {
                throw new ArgumentNullException("procedure");
            }

            // Both an unknown (null) and a false validity throw, so the procedure must have passed
            // ValidateScript.
            if (!procedure.IsValid.GetValueOrDefault() || !procedure.IsValid.HasValue)
            {
                throw new PalOperationFailedException("Script not valid");
            }

            // ModuleEntryProcedure is filled in by SampleValidator.ValidateProcedure when
            // validation succeeds.
            return procedure.ParserEnvironment.ModuleEntryProcedure;
        }
    }
}
