namespace Telbezo.Palplus.Scheduler {
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Scheduler.DtoImplementation;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.Scheduler.Implementation;
    using Telbezo.Palplus.PalPlusApi;    
    
    
    /// <summary>
    /// Builds procedures, methods and samples from SDS scripts and validates them. Each validation
    /// method has an overload without clientId that the contract marks as identical to the clientId
    /// form.
    /// </summary>
    public interface ISampleCreationService : IService {
        
        /// <summary>
        /// Creates an SDS procedure using its name, the script as XML string and its formal parameters.
        /// </summary>
        /// <param name="procedureEntryPoint"> Name of the SDS procedure </param>
        /// <param name="procedureScript"> String with the script as XML</param>
        IProcedure CreateProcedure(string procedureEntryPoint, string procedureScript);
        
        /// <summary>
        /// Creates an SDS procedure from a list of subprocedures (reference or inline subprocedures) using its name and
        /// its formal parameters.
        /// All parameter validations are disabled for the created procedure - even if the same subprocedure
        /// would fail on validation with the sample list service.
        /// </summary>
        /// <param name="enclosingProcedureName"> Name of the SDS procedure </param>
        /// <param name="enclosingProcedureParameters"> List of the formal parameters of the SDS procedure </param>
        /// <param name="subProceduresParameterValues"> List of parameter values for each subProcedure. If the procedure 
        /// is inline, the dictionary will be used otherwise ignored. A null value will be treated as empty dictionary.</param>
        /// <param name="returnValueTypes"> List of the return types of each subprocedure</param>
        /// <param name="subProcedures"> List of subprocedures </param>
        IProcedure CreateProcedureFromSubprocedures(
            string enclosingProcedureName, 
            IEnumerable<IParameterDescription> enclosingProcedureParameters, 
            IEnumerable<IDictionary<string, object>> subProceduresParameterValues, 
            IEnumerable<ScriptReturnValueType> returnValueTypes, 
            IEnumerable<IProcedure> subProcedures);  
        
        /// <summary>
        /// Creates a method directly from its entry point name and its script XML, as the
        /// CreateProcedure overload does for procedures.
        /// </summary>
        IMethod CreateMethod(string methodEntryPoint, string methodScript);
        
        /// <summary>
        /// Creates a method script using the method EntryPoint name, the parameter list of the SDS sample-list calling it,
        /// a dictionary with the method parameter values, the type of the return value and the procedure extended.
        /// </summary>
        /// <param name="methodEntryPoint"> SDS Entry Point </param>
        /// <param name="sampleListParameters"> Description of the SDS method parameter based on the procedure </param>
        /// <param name="methodParameterValues"> Dictionary with method parameters' value </param>
        /// <param name="returnValueType"> Specifies the type of the return value. Throws exception if 
        /// this type is not defined in the procedure. </param>
        /// <param name="procedure"> SDS Procedure </param>
        IMethod CreateMethod(string methodEntryPoint, IEnumerable<IParameterDescription> sampleListParameters, 
            IDictionary<string, object> methodParameterValues, ScriptReturnValueType returnValueType, IProcedure procedure);

        /// <summary>
        /// Creates a sample script using a JobBuilder, a jobId and a displayName.
        /// </summary>
        /// <param name="jobBuilder"> Building and validating element of the sample </param>
        /// <param name="jobId"> The job identifier </param>
        /// <param name="displayName"> An optional display name for the script. Is used in the user interfaces 
        /// to name each sample in the sequence </param>
        ISample CreateSample (IJobBuilder jobBuilder, string jobId, string displayName);
        
        /// <summary>
        /// Validates the sample for the Sample Creation Service. This service validates all parameter of type
        /// boolean, int, float, double and string based on rules contained in the ScriptType object. If no error
        /// was logged true will be returned.
        /// Types: protected critical actions (PCA), latching range protection (LRP) and cell communication timeout (CCT)
        /// will be checked. If one of the protection does not match the settings contained in the ScriptType object,
        /// validation will be stopped and false returned.
        /// </summary>
        /// <param name="clientId">Client ID of the user.</param>
        /// <param name="sampleToValidate">Sample to be validated.</param>
        /// <param name="errorLogger">Error logger for the validation process.</param>
        bool ValidateSample (string clientId, ISample sampleToValidate, out ErrorLogger errorLogger);
        
        /// <summary>
        /// Method will be deprecated in the next major release.
        /// Identical to ValidateSample (string clientId, ISample sampleToValidate, out ErrorLogger errorLogger)
        /// </summary>
        bool ValidateSample (ISample sampleToValidate, out ErrorLogger errorLogger);
        
        /// <summary>
        /// Validates the method for the Sample Creation Service. This service validates all parameter of type
        /// boolean, int, float, double and string based on rules contained in the ScriptType object. If no error
        /// was logged true will be returned.
        /// Types: protected critical actions (PCA), latching range protection (LRP) and cell communication timeout (CCT)
        /// will be checked. If one of the protection does not match the settings contained in the ScriptType object,
        /// validation will be stopped and false returned.
        /// </summary>
        /// <param name="clientId">Client ID of the user.</param>
        /// <param name="methodToValidate">Method to be validated.</param>
        /// <param name="errorLogger">Error logger for the validation process.</param>
        bool ValidateMethod (string clientId, IMethod methodToValidate, out ErrorLogger errorLogger);
        
        /// <summary>
        /// Method will be deprecated in the next major release.
        /// Identical to ValidateMethod (string clientId, IMethod methodToValidate, out ErrorLogger errorLogger)
        /// </summary>
        bool ValidateMethod (IMethod methodToValidate, out ErrorLogger errorLogger);
        
        /// <summary>
        /// Validates the procedure for the Sample Creation Service. This service validates all parameter of type
        /// boolean, int, float, double and string based on rules contained in the ScriptType object. If no error
        /// was logged true will be returned.
        /// Types: protected critical actions (PCA), latching range protection (LRP) and cell communication timeout (CCT)
        /// will be checked. If one of the protection does not match the settings contained in the ScriptType object,
        /// validation will be stopped and false returned.
        /// Proceduress will also be validated.
        /// </summary>
        /// <param name="clientId">Client ID of the user.</param>
        /// <param name="procedureToValidate">Procedure to be validated.</param>
        /// <param name="errorLogger">Error logger for the validation process.</param>
        bool ValidateProcedure (string clientId, IProcedure procedureToValidate, out ErrorLogger errorLogger);
        
        /// <summary>
        /// Method will be deprecated in the next major release.
        /// Identical to ValidateProcedure (string clientId, IProcedure procedureToValidate, out ErrorLogger errorLogger).
        /// </summary>
        bool ValidateProcedure (IProcedure procedureToValidate, out ErrorLogger errorLogger);
        
        /// <summary>
        /// Analyses the procedure and returns all parameters in a list of IParameterDescription object. This might be
        /// usefull to show all parameters with their type and possible additional information to the user.
        /// </summary>
        List<IParameterDescription> GetProcedureParameterDescriptions (IProcedure procedure);
        
        /// <summary>
        /// Kept only for existing callers. The attribute makes every use produce a compiler
        /// warning.
        /// </summary>
        [Obsolete]
        SampleExecutionInformation CurrentlyRunningSample (string clientId);
        
        /// <summary>
        /// Executes an sample.
        /// 
        /// This method doesn't work with a call synchronization and doesn't perform scheduling.
        /// 
        /// While the Scheduler Testing Service is a service to measure and cache timing information so that the scheduling can be done
        /// correctly, this service shall be used to ensure that the measurement contains no other applications that would corrupt the timing
        /// measurement. It is also useful to measure 'worst case' timing information that can be imported so the scheduling is safe.
        /// </summary>
        /// <param name="clientId"> Client identification chosen by attachee </param>
        /// <param name="sample"> The sample object the execution is based on </param>
        /// <param name="executeStepwise">true --> Attachee waits until stepwise execution is triggered</param>
        /// <param name="suppressAnyCleanupAndReset"> If set, the schedulder will not delete all timing information nor will it try to set all STATES into an ready state </param>
        void ExecuteSampleForTesting (string clientId, ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset);
        
        /// <summary>
        /// Executes an sample.
        /// 
        /// This method doesn't work with a call synchronization and doesn't perform scheduling.
        /// 
        /// While the Scheduler Testing Service is a service to measure and cache timing information so that the scheduling can be done
        /// correctly, this service shall be used to ensure that the measurement contains no other applications that would corrupt the timing
        /// measurement. It is also useful to measure 'worst case' timing information that can be imported so the scheduling is safe.
        /// </summary>
        /// <param name="sample"> The sample object the execution is based on </param>
        /// <param name="executeStepwise">true --> Attachee waits until stepwise execution is triggered</param>
        /// <param name="suppressAnyCleanupAndReset"> If set, the schedulder will not delete all timing information nor will it try to set all STATES into an ready state </param>
        void ExecuteSampleForTesting (ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset);
        
        /// <summary>
        /// Step the sample execution to the next activity.
        /// This method is used only for stepwise execution.
        /// </summary>
        void StepToNextActivity();
        
        /// <summary>
        /// Notifies if the execution was stopped at the next activity.
        /// </summary>
        event EventHandler<StoppedAtNextActivityEventArgs> StoppedAtNextActivity;
        
        /// <summary>
        /// This method disables the stepwise execution and continues the execution of a sample without stopping at each step.
        /// In order to stop an execution at each step, the ExecuteSampleForTesting method must be called with the parameter
        /// executeStepwise.
        /// </summary>
        void DisableStepwiseExecution();
    }
}
