/*
 * Creates and validates samples, methods and procedures without a live scheduler. The constructor
 * needs a data service, builds a ScriptValidatorHelper around it with the scheduler settings and a
 * new machine object cache, and loads the ScriptFactory grammar. The Create methods then pass
 * straight through to ScriptFactory's static factory methods, and the Validate methods go to the
 * helper. Each Validate overload without a client id forwards to its counterpart with the shared
 * DefaultClientId.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using System.Collections.Generic;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Scheduler.Offline 
{
	public class OfflineSampleCreationService : ISampleCreationService, IService
	{
		/// <summary>
		/// Every Validate overload and the procedure parameter lookup go through this helper. Its
		/// machine object cache is created for this instance alone and is not shared with other
		/// services.
		/// </summary>
		private readonly ScriptValidatorHelper scriptValidatorHelper;
		
		/// <summary>
		/// Generated once when the type is initialized, so every validation call without a client
		/// id in the process uses the same random id. The value differs from one run to the next.
		/// </summary>
		private static readonly string DefaultClientId = Guid.NewGuid().ToString();

		/// <summary>
		/// Rejected here, before the validator helper is built around the data service.
		/// </summary>
		public OfflineSampleCreationService(IMachineDataService dataService) {
			if (dataService == null) {
				throw new ArgumentNullException("dataService");
			}
			this.scriptValidatorHelper = new ScriptValidatorHelper(dataService,
			                                                       SchedulerSettings.Instance(),
			                                                       new MachineObjectDataCache());
			// The grammar is loaded during construction, so the ScriptFactory calls in the methods
			// below run only after it. The load is repeated for every new instance.
			ScriptFactory.LoadGrammar();
		}

		/// <summary>
		/// Construction is left entirely to the builder. This method adds no checks of its own, and
		/// a null builder throws NullReferenceException.
		/// </summary>
		public ISample CreateSample(IJobBuilder builder, string jobId, string displayName) {
			return(builder.Create(jobId, displayName));
		}

		public IProcedure CreateProcedureFromSubprocedures(string enclosingProcedureName,
		                                                   IEnumerable<IParameterDescription> enclosingProcedureParameters,
		                                                   IEnumerable<IDictionary<string, object>> subProceduresParameterValues,
		                                                   IEnumerable<ScriptReturnValueType> returnValueTypes,
		                                                   IEnumerable<IProcedure> subProcedures) {
			// Pure delegation to the static ScriptFactory: no state of this instance is read or
			// changed.
			return ScriptFactory.
				CreateProcedureFromSubprocedures(enclosingProcedureName,
				                                 enclosingProcedureParameters,
				                                 subProceduresParameterValues,
				                                 returnValueTypes,
				                                 subProcedures);
		}

		/// <summary>
		/// This overload builds a method from script text, while the next one builds it from an
		/// already built procedure and its parameter values.
		/// </summary>
		public IMethod CreateMethod(string methodEntryPoint,
		                            string methodScript) {
			return (ScriptFactory.CreateMethodFromScript(methodEntryPoint, methodScript));
		}

		public IMethod CreateMethod(string methodEntryPoint, IEnumerable<IParameterDescription> sampleListParameters,
		                            IDictionary<string, object> methodParameterValues,
		                            ScriptReturnValueType returnValueType, IProcedure procedure) {
			return (ScriptFactory.CreateMethodFromProcedure(methodEntryPoint, sampleListParameters,
			                                                methodParameterValues, returnValueType, procedure));
		}

		public IProcedure CreateProcedure(string procedureEntryPoint,
		                                  string procedureScript) {
			return (ScriptFactory.CreateProcedureFromScript(procedureEntryPoint, procedureScript));
		}


		/// <summary>
		/// The client id is written onto the sample itself before validation. The caller's sample
		/// therefore keeps that id afterwards, and keeps DefaultClientId when the shorter overload
		/// is used.
		/// </summary>
		public bool ValidateSample(string clientId,
		                           ISample sampleToValidate,
		                           out ErrorLogger errorLogger) {

			// set the client id
			sampleToValidate.AssignedClientId = clientId;
			return scriptValidatorHelper.ValidateScript(sampleToValidate, out errorLogger);
		}

		public bool ValidateSample(ISample sampleToValidate, out ErrorLogger errorLogger) {
			return ValidateSample(DefaultClientId, sampleToValidate, out errorLogger);
		}

		/// <summary>
		/// clientId is accepted but not passed on, so a method or procedure is validated the same
		/// way whatever id is given.
		/// </summary>
		public bool ValidateMethod(string clientId, IMethod methodToValidate, out ErrorLogger errorLogger) {
			return scriptValidatorHelper.ValidateScript(methodToValidate, out errorLogger);
		}

		public bool ValidateMethod(IMethod methodToValidate, out ErrorLogger errorLogger) {
			return ValidateMethod(DefaultClientId, methodToValidate, out errorLogger);
		}

		public bool ValidateProcedure(string clientId, IProcedure procedureToValidate, out ErrorLogger errorLogger) {
			return scriptValidatorHelper.ValidateScript(procedureToValidate, out errorLogger);
		}

		public bool ValidateProcedure(IProcedure procedureToValidate, out ErrorLogger errorLogger) {
			return ValidateProcedure(DefaultClientId, procedureToValidate, out errorLogger);
		}

		/// <summary>
		/// Parameter descriptions come from the validator helper rather than from ScriptFactory.
		/// </summary>
		public List<IParameterDescription> GetProcedureParameterDescriptions(IProcedure procedure) {
			return scriptValidatorHelper.GetProcedureParameterDescriptions(procedure); 
		}

		#region Implementation of ISchedulerTestingService

		/// <summary>
		/// Gets the currently running sample job.
		/// </summary>
		public DtoImplementation.SampleExecutionInformation CurrentlyRunningSample(string clientId) {
			throw new NotImplementedException();
		}

		/// <summary>
		/// Executes the specified sample list.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <param name="sample">The sample.</param>
		/// <param name="executeStepwise">Whether to execute the sample stepwise.</param>
		/// <param name="suppressAnyCleanupAndReset">Clears the job after execution.</param>
		public void ExecuteSampleForTesting(string clientId, ISample sample, bool executeStepwise,
		                                    bool suppressAnyCleanupAndReset) {
			throw new NotImplementedException();
		}

		/// <summary>
		/// Executes the specified sample list.
		/// </summary>
		/// <param name="sample">The sample.</param>
		/// <param name="executeStepwise">Whether to execute the sample stepwise.</param>
		/// <param name="suppressAnyCleanupAndReset">Clears the job after execution.</param>
		public void ExecuteSampleForTesting(ISample sample, bool executeStepwise,
		                                    bool suppressAnyCleanupAndReset) {
			throw new NotImplementedException();
		}

		/// <summary>
		/// Occurs when execution stops at the next activity.
		/// </summary>
		public event EventHandler<StoppedAtNextActivityEventArgs> StoppedAtNextActivity;

		public void StepToNextActivity() {
			throw new NotImplementedException();
		}


		public void DisableStepwiseExecution() {
			throw new NotImplementedException();
		}

		#endregion
	}
}
